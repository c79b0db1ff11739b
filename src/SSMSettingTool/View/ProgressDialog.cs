/*
 * Runs either an SSID scan or a sensor firmware update from a user control hosted in a
 * CommonDialog, driving the device through SensorManager. The constructor asks the manager which
 * firmware parts have an update file, sums matching flags into fwUpdateTarget and sets the
 * parent's title by mode. SetCtrlView then fills the labels from appSettings and offers Yes/No.
 * Yes hides those buttons, shows the progress bar and either sends the SSID scan and navigates to
 * the SSID view, or runs FwUpdating and reports the result with an icon and the Close button.
 * UpdateProgress is the single path for moving the bar, and it pumps the message loop so the
 * dialog repaints during the blocking work on the UI thread.
 */
using SSMSettingTool.Manager;
using SSMSettingTool.Navigator;
using SSMSettingTool.Utility;
using System;
using System.Configuration;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace SSMSettingTool.View
{
    /// <summary>
    /// プログレスダイアログビュークラス
    /// </summary>
    public partial class ProgressDialog : UserControl
    {
        //------------------------------------------------------------
        #region プロパティの定義

        /// <summary>
        /// Navigatorを取得
        /// </summary>
        protected Navigator.Navigator navigator { get; set; }

        /// <summary>
        /// Keys looked up in the application's appSettings for titles, label texts and the wait
        /// interval; a missing key yields null, which a Label shows as empty text.
        /// </summary>
        const string KeyFWUpdateMenu = "FWUpdateMenu";
        const string KeySSIDSearchingMenu = "SSIDSearchingMenu";
        const string KeyFWUpdateMessage1 = "FWUpdateMessage1";
        const string KeyFWUpdateMessage2 = "FWUpdateMessage2";
        const string KeyFWUpdateMessage3 = "FWUpdateMessage3";
        const string KeyFWUpdateMessage4 = "FWUpdateMessage4";
        const string KeyFWUpdateMessage5 = "FWUpdateMessage5";
        const string KeyFWUpdateMessage6 = "FWUpdateMessage6";
        const string KeyFWUpdateMessage7 = "FWUpdateMessage7";
        const string KeySSIDSearchingFailed = "SSIDSearchingFailed";
        const string KeyConfirmMessage = "ConfirmMessage";
        const string KeyCloseMessage = "CloseMessage";
        const string KeyHIDVID = "HIDVID";
        const string KeyHIDPID = "HIDPID";
        const string KeyWaitMigrationInterval = "WaitMigrationInterval";
        #endregion

        //------------------------------------------------------------
        #region メンバ変数定義

        // 親
        private CommonDialog parent;
        // 画面ID
        private ViewIds viewid;
        // センサコントローラ
        private SensorManager sensormgr;
        // FW更新対象
        private int fwUpdateTarget;
        #endregion

        //------------------------------------------------------------
        #region コンストラクタ

        /// <summary>
        /// メインビュークラスのコンストラクタ
        /// </summary>
        /// <param name="mgr">SensorManagerの参照</param>
        public ProgressDialog ( CommonDialog parent, ViewIds viewid, SensorManager mgr, SSMSettingTool.Navigator.Navigator navigator )
        {
            // Must run first, because the rest of the constructor and SetCtrlView write to the
            // controls it creates.
            InitializeComponent ();
            this.parent = parent;
            this.viewid = viewid;
            sensormgr = mgr;
            this.navigator = navigator;

            //FW更新対象の取得
            string sensorFW = string.Empty;
            // Both strings are filled by reference by GetFWUpdataTarget; an empty or null result
            // means that part has nothing to update.
            string wirelessFW = string.Empty;
            // Flags are summed onto C_FW_NOTHING, and FwUpdating compares the sum with C_FW_ALL,
            // C_FW_BODY and C_FW_WIRELESS, so those constants must equal the sum of one or both
            // flags for any update step to run.
            fwUpdateTarget = ConstValue.C_FW_NOTHING;
            sensormgr.GetFWUpdataTarget ( ref sensorFW, ref wirelessFW );
            if ( !string.IsNullOrEmpty ( sensorFW ) )
            {
                fwUpdateTarget += ConstValue.C_FW_BODY;
            }
            if ( !string.IsNullOrEmpty ( wirelessFW ) )
            {
                fwUpdateTarget += ConstValue.C_FW_WIRELESS;
            }
            //Mode
            if ( this.viewid.Equals ( ViewIds.WirelessMenu ) )
                this.parent.Text = ConfigurationSettings.AppSettings [ KeySSIDSearchingMenu ];
            else
                this.parent.Text = ConfigurationSettings.AppSettings [ KeyFWUpdateMenu ];
            // Titles are set before this call, so the dialog shows the right mode from the first
            // paint.
            SetCtrlView ();
        }
        #endregion

        //------------------------------------------------------------
        #region 制御関数

        /// <summary>
        /// コントロールの表示位置の設定
        /// </summary>
        private void SetCtrlView ()
        {
            // Wireless mode uses only Operation2Label; the other lines are cleared so the designer
            // text "注意：" does not show.
            if ( viewid.Equals ( ViewIds.WirelessMenu ) )
            {
                // SSID問い合わせモード
                Operation1Label.Text = Operation3Label.Text = Operation4Label.Text = string.Empty;
                Operation2Label.Text = ConfigurationSettings.AppSettings [ KeyFWUpdateMessage3 ];
            }
            else
            {
                // FW更新モード
                Operation2Label.Text = ConfigurationSettings.AppSettings [ KeyFWUpdateMessage1 ];
                // Firmware mode shows three message lines from appSettings above the Yes/No
                // buttons.
                Operation3Label.Text = ConfigurationSettings.AppSettings [ KeyFWUpdateMessage2 ];
                Operation4Label.Text = ConfigurationSettings.AppSettings [ KeyFWUpdateMessage3 ];
            }
            // Draws the warning icon; success and failure icons replace it later in
            // YesButton_Click.
            CreateIcon ();

            // CloseButton sits at the same location as NoButton, so it stays hidden while the
            // Yes/No choice is offered.
            CloseButton.Visible = false;

            YesButton.Visible = true;
            YesButton.Enabled = true;
            NoButton.Visible = true;
            NoButton.Enabled = true;
        }

        /// <summary>
        /// 警告アイコンの表示
        /// </summary>
        private void CreateIcon ()
        {
            // Create a Bitmap 40 x 40 pixels.
            Bitmap bmp = new Bitmap ( 40, 40 );
            // The Graphics is released right after drawing, while the bitmap lives on as the
            // PictureBox image.
            Graphics graphics = Graphics.FromImage ( bmp );
            graphics.DrawIcon ( SystemIcons.Warning, 0, 0 );
            graphics.Dispose ();
            // Insert the icon into the Image area of the PictureBox.
            iconPictureBox.Image = bmp;
            // Forces an immediate repaint of the icon instead of waiting for the next paint
            // message.
            iconPictureBox.Update ();
        }

        /// <summary>
        /// FW更新処理起動処理
        /// </summary>
        /// <returns>
        /// 処理結果
        /// </returns>
        private bool FwUpdating ()
        {
            int wait = 0;
            // The value is used as milliseconds for every Thread.Sleep below; when the key is
            // missing or not an integer, TryParse leaves wait at 0 and the pauses do not wait.
            int.TryParse ( ConfigurationSettings.AppSettings [ KeyWaitMigrationInterval ], out wait );

            // Once a step sets status to false, every later step guarded by it is skipped, but the
            // progress calls outside those guards still run, so the bar keeps advancing to 100.
            bool status = true;
            // Compares the enum member's name as text, so renaming that ViewIds member changes
            // which branch runs.
            if ( viewid.ToString () == "SoftVersionUp" )
            {
                // In this mode the wireless part is updated first, then the body; on full success
                // the bar passes 5, 10, 30, 40, 45, 50, 60, 70, 90, 95 and 100.
                if ( fwUpdateTarget == ConstValue.C_FW_ALL || fwUpdateTarget == ConstValue.C_FW_WIRELESS )
                {
                    //ソフトバージョンアップモードに移行
                    if ( status )
                    {
                        // Asks the sensor to switch into wireless update mode; only C_GET_NORMAL
                        // counts as success.
                        int ret = sensormgr.SensorInstruct ( ConstValue.C_COMMAND_ORDER , ConstValue.OpTransitionFUpW , string.Empty );
                        if ( ConstValue.C_GET_NORMAL == ret )
                        {
                            UpdateProgress ( 5 );
                            
                            // Gives the device time to change mode before the wireless update
                            // starts.
                            Thread.Sleep ( wait );
                        }
                        else
                        {
                            status = false;
                        }
                        // Reported whether or not the mode change succeeded.
                        UpdateProgress ( 10 );
                    }
                    //無線通信のファームアップ
                    if ( status )
                    {
                        if ( !sensormgr.ExecWirelessFWUpdate () )
                        {
                            status = false;
                        }
                        UpdateProgress ( 30 );
                        Thread.Sleep ( wait );
                    }
                    UpdateProgress ( 40 );
                }
                // Body update: a mode-change command followed by the BSL steps connect, erase data
                // segment, send text file and reset, each depending on the previous one.
                if ( fwUpdateTarget == ConstValue.C_FW_ALL || fwUpdateTarget == ConstValue.C_FW_BODY )
                {
                    //ソフトバージョンアップモードへ移行
                    if ( status )
                    {
                        int ret = sensormgr.SensorInstruct ( ConstValue.C_COMMAND_ORDER , ConstValue.OpTransitionFUp , string.Empty );
                        if ( ConstValue.C_GET_NORMAL == ret )
                        {
                            UpdateProgress ( 45 );
                            Thread.Sleep ( wait );
                        }
                        else
                        {
                            status = false;
                        }
                    }
                    // Reached even if the mode change failed, so the bar still moves.
                    UpdateProgress ( 50 );
                    //HEXファーム更新
                    //BSL-Connect
                    if ( status )
                    {
                        // Opens the BSL connection that the erase, file transfer and reset steps
                        // below use.
                        if ( !sensormgr.ExecBSLConnect () )
                        {
                            status = false;
                        }
                    }
                    UpdateProgress ( 60 );
                    //BSLEraseDataSemgment
                    if ( status )
                    {
                        if ( !sensormgr.ExecBSLEraseDataSegmentFile () )
                        {
                            status = false;
                        }
                    }
                    UpdateProgress ( 70 );
                    //BSL-RxTextFile
                    if ( status )
                    {
                        if ( !sensormgr.ExecBSLRXTxtFile () )
                        {
                            status = false;
                        }
                    }
                    UpdateProgress ( 90 );
                    //BSL-Reset
                    if ( status )
                    {
                        // Only a successful reset shows 95 and reopens the HID connection, after
                        // the wait lets the device restart.
                        if ( sensormgr.ExecBSLReset () )
                        {
                            UpdateProgress ( 95 );
                            Thread.Sleep ( wait );
                            sensormgr.HIDReOpen ();
                        }
                        else
                        {
                            status = false;
                        }
                    }
                }
            }
            else
            {
                // Outside SoftVersionUp the body is written first, with no mode-change command,
                // and the wireless part second; full success passes 20, 30, 50, 55, 60, 70, 90, 95
                // and 100.
                if ( fwUpdateTarget == ConstValue.C_FW_ALL || fwUpdateTarget == ConstValue.C_FW_BODY )
                {
                    //HEXファーム更新
                    //BSL-Connect
                    if ( status )
                    {
                        if ( !sensormgr.ExecBSLConnect () )
                        {
                            status = false;
                        }
                    }
                    UpdateProgress ( 20 );
                    //BSLEraseDataSemgment
                    if ( status )
                    {
                        if ( !sensormgr.ExecBSLEraseDataSegmentFile () )
                        {
                            status = false;
                        }
                    }
                    UpdateProgress ( 30 );
                    //BSL-RxTextFile
                    if ( status )
                    {
                        if ( !sensormgr.ExecBSLRXTxtFile () )
                        {
                            status = false;
                        }
                    }
                    UpdateProgress ( 50 );
                    //BSL-Reset
                    if ( status )
                    {
                        if ( sensormgr.ExecBSLReset () )
                        {
                            Thread.Sleep ( wait );
                            sensormgr.HIDReOpen ();
                        }
                        else
                        {
                            status = false;
                        }
                        // Inside the status guard, so 55 is shown only when the reset step was
                        // attempted.
                        UpdateProgress ( 55 );
                    }
                }
                // Shown for every target, including a wireless-only update.
                UpdateProgress ( 60 );
                if ( fwUpdateTarget == ConstValue.C_FW_ALL || fwUpdateTarget == ConstValue.C_FW_WIRELESS )
                {
                    //ソフトバージョンアップモードに移行
                    if ( status )
                    {
                        int ret = sensormgr.SensorInstruct ( ConstValue.C_COMMAND_ORDER , ConstValue.OpTransitionFUpW , string.Empty );
                        if ( ConstValue.C_GET_NORMAL == ret )
                        {
                            Thread.Sleep ( wait );
                        }
                        else
                        {
                            status = false;
                        }
                        UpdateProgress ( 70 );
                    }
                    //無線通信のファームアップ
                    if ( status )
                    {
                        if ( !sensormgr.ExecWirelessFWUpdate () )
                        {
                            status = false;
                        }
                    }
                    UpdateProgress ( 90 );
                    // This reset command is not guarded by status, so it is sent after a failed
                    // wireless step as well; a non-normal reply also makes the whole update report
                    // failure.
                    int resetResult = sensormgr.SensorInstruct ( ConstValue.C_COMMAND_ORDER , ConstValue.OpReset , string.Empty );
                    if ( ConstValue.C_GET_NORMAL == resetResult )
                    {
                        Thread.Sleep ( wait );
                        sensormgr.HIDReOpen ();
                    }
                    else
                    {
                        status = false;
                    }
                    UpdateProgress ( 95 );
                }
            }
            // Always shown before returning, so the bar ends full on both success and failure; the
            // caller decides the message from the return value.
            UpdateProgress ( 100 );
            return status;
        }

        /// <summary>
        /// 進捗状況プログレスバーの更新
        /// </summary>
        /// <param name="progress">進捗値</param>
        private void UpdateProgress ( int progress )
        {
            // The designer leaves Minimum and Maximum at their defaults of 0 and 100, so only
            // values in that range are accepted here; the manager's callback must also stay within
            // it.
            FWUpdateProgressBar.Value = progress;
            FWUpdateProgressBar.Update ();
            this.Refresh ();
            // Pumps pending window messages so the bar and labels repaint while the caller keeps
            // the UI thread busy with device commands.
            System.Windows.Forms.Application.DoEvents ();
        }
        #endregion

        //------------------------------------------------------------
        #region イベントハンドラ
        /// <summary>
        /// 更新開始ボタンのクリックイベント
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">発生元イベント引数</param>
        private void YesButton_Click ( object sender, EventArgs e )
        {
            // Operation2Label becomes the status line while the work runs.
            Operation2Label.Text = ConfigurationSettings.AppSettings [ KeyFWUpdateMessage3 ];
            Operation3Label.Text = Operation4Label.Text = string.Empty;

            // Refresh paints the bar and the hidden buttons before the blocking work starts.
            FWUpdateProgressBar.Visible = true;

            YesButton.Visible = false;
            NoButton.Visible = false;
            this.Refresh ();

            // Lets the manager report scan progress through UpdateProgress while the scan command
            // runs.
            if ( viewid.Equals ( ViewIds.WirelessMenu ) )
            {
                // SSID情報取得処理起動
                sensormgr.RegistProgressHandler ( UpdateProgress );
                // Starts the bar at 40 before the scan command is sent.
                UpdateProgress ( 40 );
                // SSID情報問い合わせ
                if ( ConstValue.C_GET_NORMAL != sensormgr.SensorInstruct ( ConstValue.C_COMMAND_ORDER , ConstValue.OpSSIDScan , string.Empty ) )
                {
                    // On failure the dialog stays open with an error icon, and NoButton is
                    // relabelled as the confirm button; its click navigates back to WirelessMenu.
                    Operation1Label.Text = string.Empty;
                    Operation2Label.Text = ConfigurationSettings.AppSettings [ KeySSIDSearchingFailed ];
                    // Create a Bitmap 40 x 40 pixels.
                    Bitmap bmp = new Bitmap ( 40 , 40 );
                    Graphics graphics = Graphics.FromImage ( bmp );
                    graphics.DrawIcon ( SystemIcons.Error , 0 , 0 );
                    graphics.Dispose (); 
                    // Insert the icon into the Image area of the PictureBox.
                    iconPictureBox.Image = bmp;
                    iconPictureBox.Update ();

                    NoButton.Text = ConfigurationSettings.AppSettings [ KeyConfirmMessage ];
                    NoButton.Visible = true;
                    // The handler is removed on both outcomes, so later manager work does not
                    // update this dialog.
                    sensormgr.RemoveProgressHandler ();
                    UpdateProgress ( 100 );
                }
                else
                {
                    // On success the dialog closes itself and navigates to the SSID view, passing
                    // the manager's access point list as the argument.
                    UpdateProgress ( 100 );

                    sensormgr.RemoveProgressHandler ();
                    this.parent.Exit ();
                    navigator.Navigate ( null, ViewIds.SSID, new object [] { sensormgr.AccessPointInfos } );
                }
            }
            else
            {
                //FW更新モード
                if ( FwUpdating () )
                {
                    // Success shows FWUpdateMessage4 with the information icon; failure shows
                    // FWUpdateMessage5 with the error icon, and both add FWUpdateMessage7.
                    Operation1Label.Text = ConfigurationSettings.AppSettings [ KeyFWUpdateMessage4 ];
                    Operation2Label.Text = ConfigurationSettings.AppSettings [ KeyFWUpdateMessage7 ];
                    // 更新成功
                    // Create a Bitmap 40 x 40 pixels.
                    Bitmap bmp = new Bitmap ( 40 , 40 );
                    Graphics graphics = Graphics.FromImage ( bmp );
                    graphics.DrawIcon ( SystemIcons.Information , 0 , 0 );
                    graphics.Dispose ();
                    // Insert the icon into the Image area of the PictureBox.
                    iconPictureBox.Image = bmp;
                    iconPictureBox.Update ();
                }
                else
                {
                    Operation1Label.Text = ConfigurationSettings.AppSettings [ KeyFWUpdateMessage5 ];
                    Operation2Label.Text = ConfigurationSettings.AppSettings [ KeyFWUpdateMessage7 ];
                    // Create a Bitmap 40 x 40 pixels.
                    Bitmap bmp = new Bitmap ( 40 , 40 );
                    Graphics graphics = Graphics.FromImage ( bmp );
                    graphics.DrawIcon ( SystemIcons.Error , 0 , 0 );
                    graphics.Dispose ();
                    // Insert the icon into the Image area of the PictureBox.
                    iconPictureBox.Image = bmp;
                    iconPictureBox.Update ();
                }
                // CloseButton takes NoButton's place, leaving Close as the only way out after an
                // update attempt.
                CloseButton.Visible = true;
                CloseButton.Enabled = true;
                YesButton.Visible = false;
                NoButton.Visible = false;
            }
        }

        /// <summary>
        /// 更新終了ボタンのクリックイベント
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">発生元イベント引数</param>
        private void NoButton_Click ( object sender, EventArgs e )
        {
            // Disabled first so a second click cannot navigate or exit twice.
            NoButton.Enabled = false;
            // SSID問い合わせ処理から遷移
            if ( viewid.Equals ( ViewIds.WirelessMenu ) )
            {
                // 無線メニューに遷移
                navigator.Navigate ( ViewIds.WirelessMenu );
            }
            // In wireless mode this runs after the navigation back to the wireless menu.
            this.parent.Exit ();
        }

        /// <summary>
        /// 終了ボタンプッシュ
        /// </summary>
        /// <param name="sender">呼出し元オブジェクト</param>
        /// <param name="e">発生元イベント引数</param>
        private void CloseButton_Click ( object sender, EventArgs e )
        {
            // Ends the whole application, not only this dialog.
            CloseButton.Enabled = false;
            System.Windows.Forms.Application.Exit ();
        }
        #endregion
    }
}
