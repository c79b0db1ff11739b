/*
 * This screen waits for the sensor to appear on USB and routes to the next screen based on how it
 * is connected. The constructor pauses the USB monitor, loads the image resource and starts a
 * background thread running UsbConnecting. That thread polls the connection once a second and
 * animates the searching text on the UI thread. When a boot-loader connection is found, it goes to
 * the recovery view. When an HID+CDC connection is found, it opens HID, reads status, ID, firmware
 * and server address through ExecSendCmd, and checks the ini file in development mode. It then
 * navigates to sensor info change, sensor info display or the top menu. All post-detection work
 * runs inside one Invoke on the UI thread.
 */
namespace SSMSettingTool.View
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Configuration;
    using System.Diagnostics;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;
    using SSMSettingTool.Manager;
    using SSMSettingTool.Navigator;
    using SSMSettingTool.Utility;

    ///<summary>USB検出画面クラスです。</summary>
    [View(ViewIds.UsbDetecte)]
    public class UsbDetection : BaseView
    {
        #region 定数
        ///<summary>アプリケーション名（ユーザ）のキー</summary>
        private const string KeyAppNameUser = "AppNameUser";
        ///<summary>アプリケーション名のキー</summary>
        private const string KeyAppName = "AppName";
        ///<summary>メニューの文字列のキー</summary>
        private const string KeyUsbDetectionDispMenu = "UsbDetectionDispMenu";
        ///<summary>表示文字列のキー</summary>
        private const string KeyUsbDetectionOperation = "UsbDetectionOperation";
        ///<summary>HIDのベンダーIDのキー</summary>
        private const string KeyHIDVID = "HIDVID";
        ///<summary>HIDのプロダクトIDのキー</summary>
        private const string KeyHIDPID = "HIDPID";
        ///<summary>USBが検出されましたのキー</summary>
        private const string KeyUsbDetected = "UsbDetected";
        ///<summary>iniファイル名のキー</summary>
        private const string KeyIniFileName = "IniFileName";
        #endregion

        #region メンバ変数
        /// <summary>
        /// This thread runs UsbConnecting. It is marked as a background thread, so it does not keep
        /// the process alive if the application exits while still waiting.
        /// </summary>
        private Thread workerThread;
        /// <summary>
        /// These are the four animation frames, shown one per poll in order and then repeated from
        /// the first.
        /// </summary>
        private string[] searchingTexts = { "検索中", "検索中.", "検索中..", "検索中..." };
        /// <summary>
        /// This index selects the next frame in searchingTexts and stays within 0 to 3 because of
        /// the wrap check in UsbConnecting.
        /// </summary>
        private int searchingTextIndex;
        private System.ComponentModel.IContainer components = null;
        private Label OperationLabel;
        private Label ConnectingLabel;
        private PictureBox UsbImage;
        #endregion

        #region コンストラクタ

        /// <summary>コンストラクタです。</summary>
        public UsbDetection()
        {
            InitializeComponent();
            // 監視停止フラグをオンにする。
            PauseUsbMonitor = true;
            // The monitor pause is set before the worker starts, so it is already in effect during
            // the whole wait.
            this.OperationLabel.Text = System.Configuration.ConfigurationSettings.AppSettings[KeyUsbDetectionOperation];

            // 画像データの配置
            UsbImage.Image = new Bitmap(Assembly.GetExecutingAssembly().GetManifestResourceStream("SSMSettingTool.Resources.usb_insert.gif"));

            // Usb接続待機処理のスレッド生成
            this.workerThread = new Thread(this.UsbConnecting);
            // As a background thread, the polling loop, which has no timeout, is ended by process
            // exit instead of blocking it.
            this.workerThread.IsBackground = true;
            this.workerThread.Start();
            // This field would be 0 by default anyway. The worker first touches it only after its
            // one-second sleep.
            this.searchingTextIndex = 0;
        }
        #endregion

        #region オーバーライドメソッド

        /// <summary>ビューIDを取得します。</summary>
        /// <returns>ビューIDを返します。</returns>
        public override ViewIds GetViewIds()
        {
            // This ID is also passed as the source view in every Navigate call below.
            return ViewIds.UsbDetecte;
        }

        /// <summary>メニューの文字列を取得します。</summary>
        /// <param name="id">ビューID。</param>
        /// <returns>メニューの文字列を返します。</returns>
        public override string GetMenuString(ViewIds id)
        {
            // The id argument is not used.
            return System.Configuration.ConfigurationSettings.AppSettings[KeyUsbDetectionDispMenu];
        }
        #endregion

        #region メソッド

        #region センサ接続
        /// <summary>センサ接続後のコマンド送信を行う。</summary>
        /// <returns>True:成功、False:失敗</returns>
        private bool ExecSendCmd()
        {
            // 動作状態情報のデータを取得。
            if (SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadOperatingStatus, string.Empty) != ConstValue.C_GET_NORMAL)
            {
                // The reads stop at the first result that is not C_GET_NORMAL; the caller then
                // returns without navigating.
                return false;
            }

            // センサーIDのデータを取得。
            if (SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadSensorID, string.Empty) != ConstValue.C_GET_NORMAL)
            {
                return false;
            }

            // ファームウェアバージョンのデータを取得。
            if (SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadFwVersion, string.Empty) != ConstValue.C_GET_NORMAL)
            {
                // The firmware read must come before the branch below, because GetServerAddrType
                // decides from the BodyFirmwareVersion that this read fills in. The type it
                // returns selects either the IP address read or the URL read.
                return false;
            }

            // 本体FWバージョンによって通信コマンドを切り替える。
            if (ConstValue.C_SERVER_ADDRTYPE_IP == utility.GetServerAddrType(SensorManager.BodyFirmwareVersion)) // IPアドレスの場合
            {
                // サーバアドレスのデータを取得。
                if (SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadServerAddress, string.Empty) != ConstValue.C_GET_NORMAL)
                {
                    return false;
                }
            }
            else // IPアドレス以外の場合
            {
                // URLアドレスのデータを取得
                if (SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadServerAddressUrl, string.Empty) != ConstValue.C_GET_NORMAL)
                {
                    return false;
                }
            }

            // This is reached only when all four reads returned C_GET_NORMAL.
            return true;
        }

        /// <summary>エラーダイアログ表示</summary>
        private void DisplayErrorDialog(NotifyResultTypes type, string err)
        {
            // The dialog is modal, so the monitor stop and application exit below happen only
            // after the user closes it. The err argument is not passed on.
            var dialog = new CommonDialog(this.GetViewIds(), logManager, type, string.Empty);
            dialog.ShowDialog(this);

            this.StopUsbMonitor = true;
            this.navigator.Exit();
        }
        #endregion

        /// <summary>USBが接続されるまで待機します。</summary>
        private void UsbConnecting()
        {
            bool usbDetected = false;
            int checkUSB = 0;
            // The loop has no timeout. Only a boot-loader result or an HID+CDC result ends it; any
            // other value from USBConnectInfo polls again after another second.
            while (!usbDetected)
            {
                //アニメーション開始
                Thread.Sleep(1000);

                // For 文言【検索中】の降下
                if (this.InvokeRequired)
                {
                    // If the form has no window handle yet, InvokeRequired is false and this
                    // tick's animation is skipped, while the USB poll below still runs.
                    this.Invoke((Action)(() =>
                    {
                        ConnectingLabel.Text = this.searchingTexts[this.searchingTextIndex]; this.searchingTextIndex++;
                        // This is the wrap check: after "検索中..." is shown, the index becomes 4,
                        // which is not below the count of 4, so it resets to 0.
                        if (!(this.searchingTextIndex < this.searchingTexts.Count())) this.searchingTextIndex = 0;
                        ConnectingLabel.Update();
                    }));
                }

                checkUSB = SensorCommunicator.USBConnectInfo();
                if (checkUSB == ConstValue.C_CONNECT_BSL)
                {
                    usbDetected = true;
                    // A boot-loader connection writes only the general log; an HID+CDC connection
                    // also writes the control log.
                    logManager.WriteLog(TraceLevel.Info, LogTypes.USB, "HID(Boot Strap Loader)検出", true);
                }
                else if (checkUSB == ConstValue.C_CONNECT_HID_CDC)
                {
                    usbDetected = true;
                    logManager.WriteLog(TraceLevel.Info, LogTypes.USB, "HID + CDC検出", false);
                    logManager.WriteControlLog(TraceLevel.Info, LogTypes.USB, "USB検出");
                }
            }

            // The whole follow-up runs on the UI thread. If InvokeRequired is false at this point,
            // none of it runs.
            if (this.InvokeRequired)
                this.Invoke((Action)(() =>
                {
                    // For 文言 【USBが検出されました】の表示
                    ConnectingLabel.Location = new Point(158, 75);
                    // The label is moved and widened from its designer position so the longer
                    // detected message is centred above the image.
                    ConnectingLabel.Size = new Size(175, 15);
                    ConnectingLabel.TextAlign = ContentAlignment.MiddleCenter;
                    ConnectingLabel.Text = System.Configuration.ConfigurationSettings.AppSettings[KeyUsbDetected];
                    ConnectingLabel.Update();
                    // This sleep runs on the UI thread, so the detected message stays visible for
                    // two seconds while the form does not respond.
                    System.Threading.Thread.Sleep(2000);

                    // checkUSB holds the value that ended the polling loop, so exactly one of
                    // these two branches runs.
                    if (checkUSB.Equals(ConstValue.C_CONNECT_BSL))
                    {
                        this.StopUsbMonitor = true;
                        // A boot-loader connection skips the sensor reads and the ini file and
                        // goes straight to the recovery view.
                        navigator.Navigate(this.GetViewIds(), ViewIds.SoftRecover);
                    }
                    else if (checkUSB.Equals(ConstValue.C_CONNECT_HID_CDC))
                    {
                        // HID接続、オープン
                        this.SensorCommunicator.HIDOpen(System.Configuration.ConfigurationSettings.AppSettings[KeyHIDVID], System.Configuration.ConfigurationSettings.AppSettings[KeyHIDPID]);

                        // センサ接続後のコマンド送信を行う
                        if (!ExecSendCmd())
                        {
                            // If a read fails, this return leaves the screen on the detected
                            // message with no navigation and skips the cursor reset at the end.
                            return;
                        }

                        // iniファイル読込
                        string id = string.Empty;
                        string addr = string.Empty;
                        // An empty result means success. In user mode ReadIniFile returns empty
                        // without reading, so id and addr stay empty.
                        string res = this.ReadIniFile(ref id,ref addr);

                        // iniファイル読込がエラーの場合はエラー表示
                        if (!res.Equals(string.Empty))
                        {
                            logManager.WriteLog(TraceLevel.Error, LogTypes.Other, res, true);
                            CommonDialog dialog = new CommonDialog(ViewIds.NoView, logManager, NotifyResultTypes.InitialFileError);
                            dialog.ShowDialog(this);
                            // An ini error stops the flow here after the dialog: the error is
                            // logged, nothing is stored, and no navigation happens.
                            return;
                        }

                        // iniファイルのサーバアドレスを一時保存
                        SetTemporaryIniServerAddress(addr);

                        // センサーIDを保存
                        this.SensorID = SensorManager.SensorID;

                        // センサ情報の確認日時を更新
                        SensorManager.SensorIDGetTime = DateTime.Now;
                        // Both timestamps are set to the time of this check, just before the
                        // routing decision below.
                        SensorManager.SettingTime = DateTime.Now;

                        // サーバアドレスが空欄または初期値の場合
                        if ((string.IsNullOrEmpty(SensorManager.SensorID)) || (IsSensorServerAddressEmptyOrInit()))
                        {
                            // ユーザモードの場合はダイアログ表示
                            if (ConstValue.C_USER_SWITCH == ConstValue.C_FOR_USER)
                            {
                                // In user mode, an empty sensor ID or an empty or initial server
                                // address first shows the sensor ID error through
                                // DisplayErrorDialog, which itself stops monitoring and calls
                                // navigator.Exit. The sensor info change navigation follows in
                                // every mode.
                                DisplayErrorDialog(NotifyResultTypes.SensorIdError, string.Empty);
                            }

                            this.StopUsbMonitor = true;
                            navigator.Navigate(this.GetViewIds(), ViewIds.SensorInfoChange);
                        }
                        else
                        {
                            // 開発モード場合のみサーバIPアドレス異常チェック
                            if (ConstValue.C_USER_SWITCH != ConstValue.C_FOR_USER)
                            {
                                // サーバIPアドレスが不一致
                                if (!IsServerAddressEqual(addr))
                                {
                                    // In development mode only, a mismatch between the sensor's
                                    // server address and the ini address shows a modal error. The
                                    // user is then sent to sensor info display and the mode-based
                                    // routing below is skipped.
                                    logManager.WriteControlLog(TraceLevel.Error, LogTypes.Status, "サーバアドレス異常");
                                    CommonDialog dialog = new CommonDialog(this.GetViewIds(), logManager, NotifyResultTypes.ServerIPError, string.Empty);
                                    dialog.ShowDialog(this);

                                    this.StopUsbMonitor = true;
                                    navigator.Navigate(this.GetViewIds(), ViewIds.SensorInfoDisp);
                                    return;
                                }
                            }

                            // When the sensor has an ID and a valid address, user mode goes to the
                            // top menu and development mode goes to sensor info display.
                            if (ConstValue.C_USER_SWITCH == ConstValue.C_FOR_USER)
                            {
                                this.StopUsbMonitor = true;
                                navigator.Navigate(this.GetViewIds(), ViewIds.TopMenu);
                            }
                            else
                            {
                                this.StopUsbMonitor = true;
                                navigator.Navigate(this.GetViewIds(), ViewIds.SensorInfoDisp);
                            }
                        }
                    }
                    // The cursor is reset only on paths that did not return earlier.
                    this.Cursor = Cursors.Default;
                }));
        }


        #region iniファイル

        /// <summary>iniファイル読込</summary>
        private string ReadIniFile(ref string id, ref string addr)
        {
            // The ini file name is appended directly to this path with no separator added.
            string filepath = ConstValue.AppDataPath;

            // In user mode no file is read and id and addr are left as the caller passed them.
            if (ConstValue.C_USER_SWITCH == ConstValue.C_FOR_USER)
                return string.Empty;

            // ファイル存在チェック
            if (!File.Exists(filepath + System.Configuration.ConfigurationSettings.AppSettings[KeyIniFileName]))
            {
                return "初期設定ファイルがありません。";
            }

            // ファイルを読込
            List<string> lines = new List<string>();
            string line = string.Empty;

            // Encoding.Default decodes the file with the system's ANSI code page.
            using (StreamReader lineReader = new StreamReader(filepath + System.Configuration.ConfigurationSettings.AppSettings[KeyIniFileName], Encoding.Default))
            {
                while ((line = lineReader.ReadLine()) != null)
                {
                    lines.Add(line);
                }
            }

            // 行数チェック
            if (lines.Count() < 5)
            {
                return "初期設定ファイルのフォーマットが不正です。";
            }

            // 2行目チェック
            if (lines[1] != "A")
            {
                return "初期設定ファイルのフォーマットが不正です。";
            }

            // センサーIDの文字数
            if (lines[2].Length > ConstValue.C_ID_LENGTH)
            {
                // A sensor ID longer than C_ID_LENGTH is rejected; an empty one passes this check.
                return "初期設定ファイルのセンサIDが不正です。";
            }

            // IPアドレスの入力チェック
            if ((lines[3].Length < 6) || lines[3].Length > 15)
            {
                return "初期設定ファイルのIPアドレスが不正です。";
            }

            if (!utility.RegexIpAddress(lines[3]))
            {
                return "初期設定ファイルのIPアドレスが不正です。";
            }

            // URLアドレスの形式チェック
            if (!utility.RegexUrlAddress(lines[4]))
            {
                return "初期設定ファイルのURLアドレスが不正です。";
            }

            // id and addr are assigned only after every check has passed, so on any error message
            // both keep their incoming values.
            id = lines[2];

            // 本体FWバージョンによってIPアドレスかURLアドレスかを決める。
            if (ConstValue.C_SERVER_ADDRTYPE_IP == utility.GetServerAddrType(SensorManager.BodyFirmwareVersion)) // IPアドレスの場合
            {
                addr = lines[3];
            }
            else // IPアドレス以外の場合
            {
                addr = lines[4];
            }

            // 異常なし
            return string.Empty;
        }
        #endregion

        #region IDisposable Support

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on an explicit dispose and only when it was created; the
            // base class is always disposed afterwards.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.OperationLabel = new System.Windows.Forms.Label();
            this.ConnectingLabel = new System.Windows.Forms.Label();
            this.UsbImage = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.UsbImage)).BeginInit();
            this.SuspendLayout();
            // 
            // OperationLabel
            // 
            this.OperationLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OperationLabel.AutoSize = true;
            this.OperationLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OperationLabel.Location = new System.Drawing.Point(15, 15);
            this.OperationLabel.Name = "OperationLabel";
            this.OperationLabel.Size = new System.Drawing.Size(0, 12);
            this.OperationLabel.TabIndex = 0;
            // 
            // ConnectingLabel
            // 
            this.ConnectingLabel.AutoSize = true;
            this.ConnectingLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ConnectingLabel.Location = new System.Drawing.Point(210, 77);
            this.ConnectingLabel.Name = "ConnectingLabel";
            this.ConnectingLabel.Size = new System.Drawing.Size(0, 13);
            this.ConnectingLabel.TabIndex = 1;
            this.ConnectingLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // UsbImage
            // 
            this.UsbImage.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.UsbImage.Location = new System.Drawing.Point(155, 100);
            this.UsbImage.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.UsbImage.Name = "UsbImage";
            this.UsbImage.Size = new System.Drawing.Size(180, 150);
            this.UsbImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.UsbImage.TabIndex = 2;
            this.UsbImage.TabStop = false;
            // 
            // UsbDetection
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.UsbImage);
            this.Controls.Add(this.ConnectingLabel);
            this.Controls.Add(this.OperationLabel);
            this.Name = "UsbDetection";
            ((System.ComponentModel.ISupportInitialize)(this.UsbImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
