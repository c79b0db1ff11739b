/*
 * Shows an "AP search in progress" panel inside a CommonDialog host while a background thread asks
 * the SensorManager for an SSID scan. The thread starts only once the control has a window handle.
 * It marshals the result back to the UI thread with Invoke. On success the host is exited and the
 * navigator opens the SSID view with the manager's AccessPointInfos. On failure the panel switches
 * to error messages, an error icon and one button that exits the host.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Threading;
using SSMSettingTool.Navigator;
using SSMSettingTool.Manager;
using SSMSettingTool.Utility;

namespace SSMSettingTool.View
{
    /// <summary>
    /// AP情報検索情報ダイアログクラス
    /// </summary>
    public partial class SSIDSearchDialog : UserControl
    {
        private const string KeySSIDSearchDialogMenu = "SSIDSearchDialogMenu";
        private const string KeySSIDSearchDialogMessage1 = "SSIDSearchDialogMessage1";
        private const string KeySSIDSearchDialogMessage2 = "SSIDSearchDialogMessage2";
        private const string KeySSIDSearchDialogMessage3 = "SSIDSearchDialogMessage3";
        private const string KeySSIDSearchDialogMessage4 = "SSIDSearchDialogMessage4";
        private const string KeySSIDSearchDialogMessage5 = "SSIDSearchDialogMessage5";

        private CommonDialog parent;
        private ViewIds viewid;

        private SensorManager sensormgr;
        private Thread workerThread;
        /// <summary>
        /// Scan result code, written by the worker and read inside the synchronous Invoke, so the
        /// UI thread sees the value just set.
        /// </summary>
        private int result = ConstValue.C_GET_NORMAL;

        /// <summary>
        /// AP情報検索情報ダイアログクラスの新しいインスタンスを初期化しまます
        /// </summary>
        /// <param name="parent">コモンダイアログ</param>
        /// <param name="viewid">ビューID</param>
        /// <param name="mgr">センサーマネージャーインスタンス</param>
        /// <param name="navigator">ナビゲーターインスタンス</param>
        public SSIDSearchDialog(CommonDialog parent, ViewIds viewid, SensorManager mgr, Navigator.Navigator navigator)
        {
            InitializeComponent();

            this.parent = parent;
            this.viewid = viewid;
            this.sensormgr = mgr;
            this.navigator = navigator;

            // 画面名設定
            this.parent.Text = ConfigurationSettings.AppSettings[KeySSIDSearchDialogMenu];
            // 画面初期化
            SetCtrlView();
        }

        #region 各更新処理

        /// <summary>
        /// ナビゲーター
        /// </summary>
        protected Navigator.Navigator navigator { get; set; }

        #endregion

        #region 画面制御

        /// <summary>
        /// コントロールの初期化を行います。
        /// </summary>
        private void SetCtrlView()
        {
            // アイコン生成
            CreateIcon();

            OperationLabel1.Text = ConfigurationSettings.AppSettings[KeySSIDSearchDialogMessage2];
            OperationLabel2.Text = ConfigurationSettings.AppSettings[KeySSIDSearchDialogMessage3];
            // Both buttons stay hidden and disabled while the scan runs, so neither can be pressed
            // until a result arrives.
            YesButton.Enabled = false;
            NoButton.Enabled = false;
            YesButton.Visible = false;
            NoButton.Visible = false;
            // 送受信中画像
            ConnectTestPictureBox.Visible = true;
            // The GIF is read from the assembly's embedded resources, and PictureBox animates it
            // while the scan is running.
            ConnectTestPictureBox.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("SSMSettingTool.Resources.SSID_search.gif"));
            ConnectTestPictureBox.Update();
            // 画面更新用スレッド生成
            this.workerThread = new Thread(DisplayUpdate);
            this.workerThread.IsBackground = true;
            // Starting on HandleCreated ensures the control has a handle, so the worker's
            // InvokeRequired check is true and Invoke can run. As a background thread, it does not
            // keep the process alive.
            this.HandleCreated += (sender, e) => workerThread.Start();
        }

        /// <summary>
        /// 画面アイコンを生成します。
        /// </summary>
        private void CreateIcon()
        {
            Bitmap map = new Bitmap(40, 40);
            Graphics g = Graphics.FromImage(map);
            g.DrawIcon(SystemIcons.Information, 0, 0);
            g.Dispose();
            iconPictureBox.Image = map;
            iconPictureBox.Update();
        }

        /// <summary>
        /// 送受信完了時の画面制御を行います。
        /// </summary>
        private void DisplayUpdate()
        {
            // Runs on the worker thread and blocks it until the sensor command returns. The UI
            // thread stays responsive meanwhile.
            result = sensormgr.SensorInstruct(ConstValue.C_COMMAND_ORDER, ConstValue.OpSSIDScan, string.Empty);
            // If the control has no handle at this point, the check is false and the result is
            // never shown.
            if (this.InvokeRequired)
            {
                this.Invoke(new Action(() =>
                {
                    // Only the exact C_GET_NORMAL code counts as success. Any other value takes
                    // the error branch.
                    if (result == ConstValue.C_GET_NORMAL)
                    {
                        parent.Exit();
                        // The host is exited before navigating, and the scan results go to the
                        // SSID view through the manager's AccessPointInfos.
                        navigator.Navigate(null, ViewIds.SSID, sensormgr.AccessPointInfos);
                    }
                    else
                    {
                        // SSID情報の取得に失敗しました。再度実行してください。
                        OperationLabel1.Text = ConfigurationSettings.AppSettings[KeySSIDSearchDialogMessage4];
                        OperationLabel2.Text = ConfigurationSettings.AppSettings[KeySSIDSearchDialogMessage5];

                        // The error icon replaces the information icon in the same 40x40 way as
                        // CreateIcon.
                        Bitmap map = new Bitmap(40, 40);
                        Graphics g = Graphics.FromImage(map);
                        g.DrawIcon(SystemIcons.Error, 0, 0);
                        g.Dispose();
                        iconPictureBox.Image = map;
                        iconPictureBox.Update();
                        YesButton.Enabled = false;
                        NoButton.Enabled = true;
                        YesButton.Visible = false;
                        NoButton.Visible = true;
                        NoButton.Text = "確認";
                        // Only the re-labelled No button remains, and its click exits the host.
                        ConnectTestPictureBox.Visible = false;
                    }
                }));
            }

            // スレッド消去
            this.workerThread.Abort();
        }
        #endregion

        #region イベントハンドラー

        /// <summary>
        /// YesButton(OK)のボタン押下ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void YesButton_Click(object sender, EventArgs e)
        {
            /* なし */
        }

        /// <summary>
        /// NoButton(OK)のボタン押下ハンドラー
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NoButton_Click(object sender, EventArgs e)
        {
            // Both the failure confirmation and any other No click close the host dialog.
            parent.Exit();
        }

        #endregion
    }
}
