/*
 * BaseView is the shared WinForms base control for the tool's screens: it owns the log manager,
 * utility helpers, the HID sensor link and the SensorManager built on it, and it can run a
 * background thread that watches the USB connection. The constructor opens the HID device with
 * vendor and product IDs from appSettings, then hands the communicator to a new SensorManager. A
 * navigator passes parameters and the source view ID to a view, then calls CreatUsbMonitor to
 * start polling. The thread and the UI share the StopUsbMonitor and PauseUsbMonitor flags. When a
 * different sensor is plugged in, the thread reads its server address, checks it against the ini
 * file and routes to the next screen through Invoke on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Diagnostics;
using System.Configuration;
using SSMSettingTool.Utility;
using SSMSettingTool.Manager;
using SSMSettingTool.Navigator;


namespace SSMSettingTool.View
{
    /// <summary>
    /// すべてのViewControllerの基底クラスです。
    /// </summary>
    public class BaseView : System.Windows.Forms.UserControl, IBaseView
    {
        /// <summary>
        /// Keys looked up in appSettings: the monitor poll interval in milliseconds, the HID vendor
        /// and product IDs passed to HIDOpen, and the ini file name that is appended to
        /// ConstValue.AppDataPath.
        /// </summary>
        private const string KeyIntervalUsbMonitor = "IntervalUsbMonitor";
        private const string KeyHIDVID = "HIDVID";
        private const string KeyHIDPID = "HIDPID";
        private const string KeyIniFileName = "IniFileName";
        #region フィールド

        private SensorManager sensorManager = null;
        private SensorCommunicator sensorCommunicator = null;
        private DateTime appStartTime;
        /// <summary>
        /// 画面遷移オブジェクト
        /// </summary>
        private Navigator.Navigator navigatorValue = null;

        /// <summary>
        /// ログ管理オブジェクト
        /// </summary>
        private LogManager logManagerValue = null;

        /// <summary>
        /// ユーティリティツール
        /// </summary>
        private UtilityTools utilityValue = null;

        /// <summary>
        /// 本体設定ツール時、有効
        /// </summary>
        private bool isForUser = false;
        /// <summary>
        /// Ends the monitor loop once set; the thread checks it only after each sleep, so it stops
        /// within one poll interval.
        /// </summary>
        private bool stopUsbMonitor = false;
        /// <summary>
        /// Starts true, so a freshly started monitor thread only sleeps and does not poll until
        /// something clears this flag.
        /// </summary>
        private bool pauseUsbMonitor = true;
        /// <summary>
        /// Assigned only through SetParameters; this class never reads it, so subclass overrides
        /// decide what it holds.
        /// </summary>
        private object[] parameters;
        /// <summary>
        /// Set by the monitor thread when a sensor with a different ID than before is connected.
        /// </summary>
        private string sensorID;

        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        #endregion  フィールド
        
        #region コンストラクタ
        /// <summary>
        /// BaseViewのコンストラクタ
        /// </summary>
        public BaseView()
        {
            // Designer setup runs first so the control exists even if the sensor setup below
            // fails.
            this.InitializeComponent();
            // A failure in any step is logged and swallowed, so the view still constructs; every
            // field meant to be created after the failing step stays null.
            try
            {
                this.logManager = new LogManager();
                this.utility = new UtilityTools(this.logManager);
                this.sensorCommunicator = new SensorCommunicator(this.logManager);
                this.sensorCommunicator.HIDOpen(ConfigurationSettings.AppSettings[KeyHIDVID], ConfigurationSettings.AppSettings[KeyHIDPID]);
                // GetViewIds is virtual, so a subclass override runs here, before that subclass's
                // own constructor body.
                this.sensorManager = new SensorManager(this.sensorCommunicator, this.logManager, this.GetViewIds());
            }
            catch (Exception ex)
            {
                // If LogManager itself failed to construct there is nowhere to log, and the
                // exception is dropped.
                if (null != this.logManager)
                {
                    this.logManager.WriteLog(TraceLevel.Error, LogTypes.Other, ex.ToString(), true);
                }
            }

        }
        #endregion コンストラクタ

        #region プロパティ
        /// <summary>
        /// 画面遷移オブジェクトを取得、設定します。
        /// </summary>
        protected Navigator.Navigator navigator
        {
            get
            {
                return this.navigatorValue;
            }
            set
            {
                this.navigatorValue = value;
            }
        }
        /// <summary>
        /// ログ管理オブジェクトを取得、設定します。
        /// </summary>
        protected LogManager logManager
        {
            get
            {
                return this.logManagerValue;
            }
            set
            {
                this.logManagerValue = value;            
            }
        }

        /// <summary>
        /// Public face of the protected logManager property; both read and write the same backing
        /// field.
        /// </summary>
        public LogManager LogManager
        {
            get
            {
                return this.logManager;
            }
            set
            {
                this.logManager = value;
            }
        }

        /// <summary>
        /// ユーティリティを取得、設定します。
        /// </summary>
        protected SSMSettingTool.Utility.UtilityTools utility
        {
            get
            {
                return this.utilityValue;
            }
            set
            {
                this.utilityValue = value;
            }
        }

        /// <summary>
        /// 本体設定ツールの場合、有効になる。
        /// </summary>
        protected bool IsForUser
        {
            get
            {
                return this.isForUser;
            }
            set
            {
                this.isForUser = value;
            }
        }

        public SensorManager SensorManager
        {
            get
            {
                return sensorManager;
            }
            set
            {
                sensorManager = value;
            }
        }
        public SensorCommunicator SensorCommunicator
        {
            get
            {
                return sensorCommunicator;
            }
            set
            {
                sensorCommunicator = value;
            }
        }
        public bool StopUsbMonitor
        {
            get
            {
                return this.stopUsbMonitor;
            }
            set
            {
                this.stopUsbMonitor = value;
            }
        }
        public bool PauseUsbMonitor
        {
            get
            {
                return this.pauseUsbMonitor;
            }
            set
            {
                this.pauseUsbMonitor = value;
            }
        }
        public DateTime AppStartTime
        {
            get
            {
                return this.appStartTime;
            }
            set
            {
                this.appStartTime = value;
            }
        }

        /// <summary>
        /// The setter is private, so SetParameters is the only way to change the value from
        /// outside.
        /// </summary>
        public object[] Parameters
        {
            get
            {
                return this.parameters;
            }
            private set
            {
                this.parameters = value;
            }
        }

        public string SensorID
        {
            get
            {
                return sensorID;
            }
            set
            {
                sensorID = value;
            }
        }
        #endregion プロパティ

        #region メソッド

        /// <summary>
        /// 他画面の時
        /// 画面遷移オブジェクトを設定します。
        /// </summary>
        /// <param name="navigator">画面遷移オブジェクト</param>
        /// <returns>なし</returns>
        public void SetNavigator(SSMSettingTool.Navigator.Navigator navigator)
        {
            this.navigator = navigator;
        }

        /// <summary>
        /// Viewの引数を設定します。
        /// </summary>
        /// <param name="parameters">パラメータ</param>
        public void SetParameters(object[] parameters)
        {
            // Should be called before ReflectionParameters so that an override of
            // ExecReflectionParameters sees the new values.
            this.Parameters = parameters;
        }

        /// <summary>
        /// Viewの引数による初期動作を実行
        /// </summary>
        public void ReflectionParameters()
        {
            // Template hook: the base ExecReflectionParameters does nothing, and subclasses
            // override it to act on Parameters.
            this.ExecReflectionParameters();
        }

        /// <summary>
        /// 遷移元Viewが何かを設定する
        /// </summary>
        public void SetSrcViewID(object srcid)
        {
            // srcid is unboxed to ViewIds; a null argument throws NullReferenceException and a
            // boxed value of an unrelated type throws InvalidCastException.
            this.ExecSetSrcViewID((ViewIds)srcid);
        }

        /// <summary>
        /// USB監視スレッドを開始
        /// </summary>
        public void CreatUsbMonitor(object destid)
        {
            ViewIds id = (ViewIds)destid;
            // No monitor is started when the destination is the UsbDetecte screen.
            if (ViewIds.UsbDetecte == id)
            {
                return;
            }

            // Each call starts its own thread; all such threads share the same stop and pause
            // flags of this view.
            Thread usbMonitorThread = new Thread(UsbMonitor);
            // Outside BSL mode the sensor ID is read now, so SensorManager.SensorID holds the
            // baseline that UsbMonitor later saves as preID and compares after a reconnect.
            if (!(this.sensorCommunicator.USBConnectInfo() == ConstValue.C_CONNECT_BSL))
            {
                this.sensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadSensorID, string.Empty);
            }

            // A background thread does not keep the process alive when the forms close.
            usbMonitorThread.IsBackground = true;
            usbMonitorThread.Start();
        }

        public void SetManager(SensorManager sensorManager)
        {
            if (sensorManager != null)
            {
                // The given manager's settings are copied into this view's own SensorManager
                // rather than replacing it; a null argument is ignored.
                this.sensorManager.SetSensorSetting(sensorManager);
            }
        }

        /// <summary>
        /// ViewIdsを返却する。
        /// </summary>
        /// <returns>ViewIds</returns>
        public virtual SSMSettingTool.Navigator.ViewIds GetViewIds()
        {
            // Used as this view's own ID: passed to SensorManager, to CommonDialog and as the
            // source ID in every Navigate call below.
            return ViewIds.Unknown;
        }

        /// <summary>
        /// メニューリソースを返却する。
        /// </summary>
        /// <param name="id">ビューID</param>
        /// <returns>メニューリソース</returns>
        public virtual string GetMenuString(SSMSettingTool.Navigator.ViewIds id)
        {
            return string.Empty;
        }

        /// <summary>
        /// モデルを返却する。
        /// </summary>
        /// <returns>モデル</returns>
        public virtual string GetModel()
        {
            return string.Empty;
        }

        /// <summary>
        /// バージョンを返却する。
        /// </summary>
        /// <returns>バージョン</returns>
        public virtual string GetVersion()
        {
            return string.Empty;
        }

        /// <summary>
        /// Viewの引数による初期動作をViewで実行
        /// </summary>
        public virtual void ExecReflectionParameters()
        {
            //何もしない
        }

        /// <summary>
        /// ViewIds所属位置別の動作
        /// </summary>
        /// <param name="srcid">動作させたい遷移元ＩＤ</param>
        public virtual void ExecSetSrcViewID(SSMSettingTool.Navigator.ViewIds srcid)
        {
            //何もしない
        }

        /// <summary>
        /// USBコネクト情報を監視し無線接続を喪失したらＢＳＬモードに切り替える
        /// </summary>
        public void UsbMonitor()
        {
            // A missing or non-numeric interval setting leaves 0, so Thread.Sleep(0) only yields
            // and the loop polls as fast as it can.
            int usbMonitorInterval = 0;
            int.TryParse(ConfigurationSettings.AppSettings[KeyIntervalUsbMonitor], out usbMonitorInterval);

            // This first reading is overwritten before any use by the read inside the loop.
            int beforeUsbConnectInfo = this.sensorCommunicator.USBConnectInfo();

            while (!this.StopUsbMonitor)
            {
                Thread.Sleep(usbMonitorInterval);
                // While paused the thread keeps sleeping and checking the stop flag, but does not
                // touch the device.
                if (!this.PauseUsbMonitor)
                {
                    beforeUsbConnectInfo = this.sensorCommunicator.USBConnectInfo();
                    // BSL mode and HID/CDC mode both count as connected; any other value is
                    // treated as a lost connection.
                    if (ConstValue.C_CONNECT_BSL == beforeUsbConnectInfo || ConstValue.C_CONNECT_HID_CDC == beforeUsbConnectInfo) { }
                    else
                    {
                        this.logManager.WriteLog(TraceLevel.Warning, LogTypes.USB, "USB接続喪失検出", true);
                        this.logManager.WriteLogSetting(this.SensorManager);
                        // Set before the dialog and cleared again only on a successful HID/CDC
                        // reconnect.
                        this.SensorManager.SettingLogOutputFlag = true;
                        // The dialog is built and shown on this worker thread, not through Invoke,
                        // and blocks the loop until it closes.
                        CommonDialog commonDialog = new CommonDialog(ViewIds.Unknown, this.logManager, new object[] { this.navigator });
                        commonDialog.ShowDialog();
                        int afterUsbConnectInfo = this.sensorCommunicator.USBConnectInfo();
                        // Recovery continues only if the sensor came back in HID/CDC mode;
                        // otherwise the loop goes on polling and can raise the dialog again.
                        if (ConstValue.C_CONNECT_HID_CDC == afterUsbConnectInfo)
                        {
                            // The previous sensor's ID is saved before the re-read below
                            // overwrites SensorManager.SensorID.
                            string preID = this.SensorManager.SensorID;
                            this.SensorManager.SettingLogOutputFlag = false;
                            this.sensorCommunicator.HIDOpen(ConfigurationSettings.AppSettings[KeyHIDVID], ConfigurationSettings.AppSettings[KeyHIDPID]);
                            // If the ID read fails the method returns, ending the thread, while
                            // StopUsbMonitor stays false.
                            if (!(this.sensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadSensorID, string.Empty) == ConstValue.C_GET_NORMAL))
                            {
                                return;
                            }
                            // Reconnecting the same sensor changes nothing and the loop resumes;
                            // only a different ID leads to the checks below.
                            if (preID != this.sensorManager.SensorID) //接続センサー検出監視中に別のセンサーを接続する
                            {
                                this.SensorID = sensorManager.SensorID;
                                // Stops the loop; every branch below either returns or falls
                                // through to the loop test, so this is the last pass.
                                this.StopUsbMonitor = true;

                                // Reads the firmware version and then the server address, because
                                // the address type (IP or URL) depends on the firmware; the
                                // success flag is not checked.
                                this.ExecSendServerAddress();

                                string id = string.Empty;
                                string addr = string.Empty;
                                // The result message is not used; if the ini file is missing or
                                // invalid, addr stays empty and an empty address is stored next.
                                string result = this.ReadIniFile(ref id, ref addr);
                                this.SetTemporaryIniServerAddress(addr);
                                // Compares two build constants; when they match, an error dialog
                                // is shown and the application exits, and no other screen is
                                // reached.
                                if (ConstValue.C_USER_SWITCH == ConstValue.C_FOR_USER)
                                {
                                    // Invoke runs the delegate on the UI thread and blocks this
                                    // worker thread until it returns.
                                    this.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                                    {
                                        this.DisplayErrorDialog(NotifyResultTypes.SensorIdError, string.Empty);
                                    });
                                    return;
                                }

                                //接続したセンサーにセンサーIDが未採番
                                if (string.IsNullOrEmpty(this.sensorManager.SensorID) || this.IsSensorServerAddressEmptyOrInit())
                                {
                                    //未採番センサー警告画面に遷移
                                    this.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                                    {
                                        // Taken when the new sensor has no ID, or when its server
                                        // address is empty or still the initial value.
                                        this.navigator.Navigate(this.GetViewIds(), ViewIds.SensorInfoChange);
                                    });
                                    return;
                                }

                                // The C_FOR_USER case has already returned above, so only the
                                // address comparison decides here.
                                if (ConstValue.C_USER_SWITCH != ConstValue.C_FOR_USER && !this.IsServerAddressEqual(addr))
                                {
                                    this.logManager.WriteControlLog(TraceLevel.Error, LogTypes.Status, "サーバアドレス異常");
                                    this.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                                    {
                                        // The dialog is owned by this view and is modal, so the
                                        // navigation below waits until the user closes it.
                                        CommonDialog serverIpErrorDialog = new CommonDialog(this.GetViewIds(),  this.logManager, new object[] { NotifyResultTypes.ServerIPError, string.Empty });
                                        serverIpErrorDialog.ShowDialog(this);
                                        this.StopUsbMonitor = true;
                                        navigator.Navigate(this.GetViewIds(), ViewIds.SensorInfoDisp);
                                    });
                                    return;
                                }
                                //接続したセンサーにセンサーIDがあればセンサー情報表示んい遷移
                                this.Invoke((System.Windows.Forms.MethodInvoker)delegate()
                                {
                                    // Reached when the new sensor has an ID and a server address
                                    // that matches the ini file.
                                    navigator.Navigate(this.GetViewIds(), ViewIds.SensorInfoDisp);
                                });
                            }
                        }
                    }
                }
            }            
        }

        /// <summary>
        /// 表示するエラーダイアログの種類を指定
        /// </summary>
        private void DisplayErrorDialog(NotifyResultTypes type, string err)
        {
            // Always called through Invoke, so it runs on the UI thread; after the modal dialog it
            // stops the monitor and asks the navigator to exit the application.
            CommonDialog commonDialog = new CommonDialog(this.GetViewIds(), this.logManager, new object[] { type, string.Empty });
            commonDialog.ShowDialog(this);
            this.StopUsbMonitor = true;
            this.navigator.Exit();
        }

        /// <summary>
        /// 初期設定ファイルを読込み
        /// </summary>
        private string ReadIniFile(ref string id, ref string addr)
        {
            // The path is plain concatenation of AppDataPath and the configured file name, with no
            // separator added.
            string iniPath = ConstValue.AppDataPath;
            if (ConstValue.C_USER_SWITCH == ConstValue.C_FOR_USER)
            {
                // In the user build no ini file is read, and id and addr keep their incoming
                // values.
                return string.Empty;
            }
            if (!System.IO.File.Exists(iniPath + ConfigurationSettings.AppSettings[KeyIniFileName]))//初期設定ファイル読込
            {
                return "初期設定ファイルがありません。";
            }
            List<string> resultData = new List<string>();
            string resultline = string.Empty;
            //読み込めるところまで読む
            using (System.IO.StreamReader reader = new System.IO.StreamReader(iniPath + ConfigurationSettings.AppSettings[KeyIniFileName], System.Text.Encoding.Default))
            {
                // Every line of the file is read; Encoding.Default is the system's ANSI code page
                // on the .NET Framework.
                while ((resultline = reader.ReadLine()) != null)
                {
                    resultData.Add(resultline);
                }
            }

            // Needs at least five lines; the first line is not checked, the second must be exactly
            // "A", the third is the sensor ID, the fourth the IP address and the fifth the URL.
            if (resultData.Count < 5 || resultData[1] != "A")
            {
                return "初期設定ファイルのフォーマットが不正です。";
            }
            if (resultData[2].Length > ConstValue.C_ID_LENGTH)
            {
                return "初期設定ファイルのセンサIDが不正です。";
            }
            if (resultData[3].Length < 6 || resultData[3].Length > 15)
            {
                return "初期設定ファイルのIPアドレスが不正です。";
            }
            if (!(this.utility.RegexIpAddress(resultData[3])))
            {
                return "初期設定ファイルのIPアドレスが不正です。";
            }
            if(!(this.utility.RegexUrlAddress(resultData[4])))
            {
                return "初期設定ファイルのURLアドレスが不正です。";
            }

            // id and addr are written only after every check passes; on any error message both
            // keep their incoming values.
            id = resultData[2];
            // Picks the IP or URL line according to the firmware version SensorManager currently
            // holds, which ExecSendServerAddress refreshes before this is called from the monitor.
            if (ConstValue.C_SERVER_ADDRTYPE_IP == this.utility.GetServerAddrType(this.SensorManager.BodyFirmwareVersion))
            {
                addr = resultData[3];
            }
            else
            {
                addr = resultData[4];
            }
            return string.Empty;
        }


        /// <summary>
        /// 初期設定ファイルの内容をSensorManagerに一時保存
        /// </summary>
        public void SetTemporaryIniServerAddress(string addr)
        {
            if (ConstValue.C_SERVER_ADDRTYPE_IP == this.utility.GetServerAddrType(this.SensorManager.BodyFirmwareVersion))
            {
                this.SensorManager.ServerAddressIniFile = addr.Replace(".", "");
            }
            else
            {
                this.SensorManager.ServerAddressIniFile = addr;
            }
        }


        /// <summary>
        /// センサに登録されているサーバアドレスがデフォルトまたは未登録状態か判定する
        /// </summary>
        public bool IsSensorServerAddressEmptyOrInit()
        {
            bool ret = false;

            // For IP-type firmware both an empty address and the initial value C_IP_INIT count as
            // unset; for URL-type firmware only an empty address does.
            if (ConstValue.C_SERVER_ADDRTYPE_IP == this.utility.GetServerAddrType(this.SensorManager.BodyFirmwareVersion))
            {
                if (string.IsNullOrEmpty(this.SensorManager.ServerAddress)|| ConstValue.C_IP_INIT == this.SensorManager.ServerAddress)
                {
                    ret = true;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(this.SensorManager.ServerAddress))
                {
                    ret = true;
                }
            }
            return ret;
        }


        /// <summary>
        /// センサに登録されているサーバアドレスとiniファイルに記載されているサーバアドレスが同一か判定する
        /// </summary>
        public bool IsServerAddressEqual(string addr)
        {
            bool ret = false;

            if (ConstValue.C_SERVER_ADDRTYPE_IP == this.utility.GetServerAddrType(this.SensorManager.BodyFirmwareVersion))
            {
                if (this.SensorManager.ServerAddress == addr.Replace(".", ""))
                {
                    ret = true;
                }
            }
            else
            {
                if (this.SensorManager.ServerAddress == addr)
                {
                    ret = true;
                }
            }
            return ret;
        }


        /// <summary>
        /// センサに登録されているサーバアドレスがデフォルトまたは未登録状態ではないか判定する
        /// </summary>
        public bool IsNotSensorServerAddressEmptyOrInit()
        {
            bool ret = false;

            // Returns the opposite of IsSensorServerAddressEmptyOrInit for both address types.
            if (ConstValue.C_SERVER_ADDRTYPE_IP == this.utility.GetServerAddrType(this.SensorManager.BodyFirmwareVersion))
            {
                if (!string.IsNullOrEmpty(this.SensorManager.ServerAddress) && ConstValue.C_IP_INIT != this.SensorManager.ServerAddress)
                {
                    ret = true;
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(this.SensorManager.ServerAddress))
                {
                    ret = true;
                }
            }
            return ret;
        }


        /// <summary>
        /// 本体設定情報取得
        /// </summary>
        private bool ExecSendServerAddress()
        {
            // The firmware version is read first because GetServerAddrType needs it to choose
            // which address command to send next.
            if (!(this.SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadFwVersion, string.Empty) == ConstValue.C_GET_NORMAL))
            {
                return false;
            }
            // Exactly one address read follows, IP or URL; the method returns false at the first
            // read that does not report C_GET_NORMAL.
            if (ConstValue.C_SERVER_ADDRTYPE_IP == this.utility.GetServerAddrType(this.SensorManager.BodyFirmwareVersion))
            {
                if (!(this.SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadServerAddress, string.Empty) == ConstValue.C_GET_NORMAL))
                {
                    return false;
                }
            }
            else
            {
                if (!(this.SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadServerAddressUrl, string.Empty) == ConstValue.C_GET_NORMAL))
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary> 
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not when called from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // BaseView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "BaseView";
            this.Size = new System.Drawing.Size(490, 320);
            this.ResumeLayout(false);

        }

        #endregion メソッド

    }
}
