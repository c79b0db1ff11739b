/*
 * Runs a screen that reads a connected sensor's ID and server address, lets the user edit the ID,
 * and either writes both back or sends the shipping-state initialization order. The constructor
 * sends a batch of read commands through SensorManager. It then fills the fields from the sensor,
 * or from the settings file parsed by ReadIniFile when the sensor's ID or server address is empty
 * or unset. Throughout, GetServerAddrType on the firmware version decides whether the address
 * lives in the IP control or the URL text box. Both controls sit at the same spot, and one is
 * hidden. IsRegist keeps the register button's enabled state in step with the inputs.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Windows.Forms;
using System.IO;
using System.Text;

using SSMSettingTool.Utility;
using SSMSettingTool.Manager;

using ViewIds = SSMSettingTool.Navigator.ViewIds;
using ViewAttribute = SSMSettingTool.Navigator.ViewAttribute;
using System.Diagnostics;

namespace SSMSettingTool.View
{
    /// <summary>
    /// センサ情報変更メニュー画面
    /// </summary>
    [ViewAttribute(ViewIds.SensorInfoChange)]
    public partial class SensorInfoChangeMenu : BaseView
    {
        //キー
        private const string KeySensorInfoChangeMenu = "SensorInfoChangeMenu";
        /// <summary>
        /// These keys are looked up in the appSettings section for label and button texts and for
        /// the settings file name, so each value must exist there under exactly this spelling.
        /// </summary>
        private const string KeySensorInfoChangeOperation1 = "SensorInfoChangeOperation1";
        private const string KeySensorInfoChangeOperation3 = "SensorInfoChangeOperatio3";
        private const string KeyUnitID = "UnitID";
        private const string KeyDestInfo = "DestInfo";
        private const string KeyServerAddress = "ServerAddress";
        private const string KeySensorInfoInitGuide = "SensorInfoInitGuide";
        private const string KeySensorInfoInit= "SensorInfoInit";
        private const string KeyIniFileName = "IniFileName";
        private const string KeyConfirmationExecution = "ConfirmationExecution";
        private const string KeyConfirmationDescription1 = "ConfirmationDescription1";


        /// <summary>
        /// Remembers which screen navigated here, as passed in by ExecSetSrcViewID.
        /// </summary>
        private ViewIds srcid;
        /// <summary>
        /// Records the source view and shows the Back button unless the screen was reached from the
        /// USB detection view, so that path offers no way back.
        /// </summary>
        public override void ExecSetSrcViewID(SSMSettingTool.Navigator.ViewIds srcid)
        {
            this.srcid = srcid;
            if (this.srcid.Equals(ViewIds.UsbDetecte))
                this.BackButton.Visible = false;
            else
                this.BackButton.Visible = true;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SensorInfoChangeMenu()
        {
            // The cursor is reset to the default, since the previous screen may have left a wait
            // cursor after navigating.
            this.Cursor = Cursors.Default;

            // Controls must be created before any label text or field value below is assigned.
            InitializeComponent();

            // USB抜け監視を動作させる
            PauseUsbMonitor = false;

            // 操作ラベル
            Operation1Label.Text = ConfigurationSettings.AppSettings[KeySensorInfoChangeOperation1];
            // The second operation label gets the text stored under KeySensorInfoChangeOperation3,
            // and the third label is blanked.
            Operation2Label.Text = ConfigurationSettings.AppSettings[KeySensorInfoChangeOperation3];
            Operation3Label.Text = "";

            //出荷状態へ
            InitialButton.Text = ConfigurationSettings.AppSettings[KeySensorInfoInit];

            // センサID
            UnitIDLabel.Text = ConfigurationSettings.AppSettings[KeyUnitID];
            // サーバアドレス
            ServerAddressLabel.Text = ConfigurationSettings.AppSettings[KeyServerAddress];

            // 出荷状態へ初期化ガイド
            InitialButtonlabel.Text = ConfigurationSettings.AppSettings[KeySensorInfoInitGuide];

            //センサコマンド送信実施1
            if(this.ExecSendReadCmd1() == false)
            {
                // If any read command fails, construction stops here, so the fields keep their
                // designer defaults and IsRegist is never run.
                return;
            }

            // These locals collect the values to display, whether they come from the sensor or
            // from the settings file.
            string sensorId = string.Empty;
            string serverAddr = string.Empty;
            //センサIDかサーバアドレスが空かサーバアドレスが「...」の場合、対象ファイルから値を取得
            if (String.IsNullOrEmpty(SensorManager.SensorID) || this.IsSensorServerAddressEmptyOrInit())
            {
                // The settings file is parsed before any sensor value is preferred, because it
                // supplies the temporary server address even when the sensor already has an ID.
                string result = ReadIniFile(ref sensorId, ref serverAddr);
                if (!result.Equals(String.Empty))
                {
                    // A parse failure is logged with its message, then reported in a dialog tied
                    // to the USB detection view, and construction ends without filling the fields.
                    logManager.WriteLog(TraceLevel.Error, LogTypes.Other, result, true);

                    // The dialog is modal, so the constructor waits until the user dismisses it.
                    CommonDialog cd = new CommonDialog(ViewIds.UsbDetecte, logManager, NotifyResultTypes.InitialFileError);
                    cd.ShowDialog(this);
                    return;
                }
                // 仮初期化用のサーバアドレスはIniファイルから読み込んだ値
                this.SetTemporaryIniServerAddress(serverAddr);

                // センサIDが登録されているならセンサからIDを読み込む
                if (!String.IsNullOrEmpty(SensorManager.SensorID))
                {
                    // A sensor ID already on the sensor overrides the one read from the file; only
                    // missing values fall back to the file.
                    sensorId = SensorManager.SensorID;
                }
                // サーバアドレスが「...」以外ならセンサから読み込んだ値を設定
                if (this.IsNotSensorServerAddressEmptyOrInit())
                {
                    // Likewise, a server address already set on the sensor wins over the file's
                    // address.
                    serverAddr = SensorManager.ServerAddress;
                }
            }
            else
            {
                // センサID・サーバアドレスが初期化されてなければ、センサから読み込んだ値を設定
                sensorId = SensorManager.SensorID;
                // Both values are present on the sensor, so the settings file is not read at all
                // on this path.
                serverAddr = SensorManager.ServerAddress;
            }

            // センサ情報
            UnitIDTextBox.Text = sensorId;
            // Putting a zero-length selection at the end of the text leaves the caret after the
            // last character, with nothing highlighted.
            UnitIDTextBox.Select(UnitIDTextBox.Text.Length, 0);

            // Ver1.2.0
            if (ConstValue.C_SERVER_ADDRTYPE_IP == this.utility.GetServerAddrType(SensorManager.BodyFirmwareVersion))
            {
                // In IP mode the URL box is hidden, because both controls share the location
                // (130,145). The address stays read-only, so only the sensor ID can be edited.
                ServerAddressUrlTextBox.Visible = false;
                // Only the sensor ID is editable; the address shown is whatever the sensor or file
                // supplied.
                ServerAddressTextBox.SetReadOnly(true);
                // This assignment comes before the callback is registered below.
                ServerAddressTextBox.IpText = serverAddr;

                // Add TextChanged to ServerAddressTextBox and check regist button status
                ServerAddressTextBox.RegistTextChangedCallback(ServerAddressTextBox.Name, IPTextChangedCallback);
            }
            // Ver1.3.0
            else
            {
                // In URL mode the IP control is hidden instead, and the URL box is made read-only.
                ServerAddressTextBox.Visible = false;
                ServerAddressUrlTextBox.ReadOnly = true;
                ServerAddressUrlTextBox.Text = serverAddr;
            }

            //センサID、サーバアドレスのログ出力
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "センサ情報変更画面 遷移");
            // The logged values are read back from the controls, so they show what the user
            // actually sees.
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "[センサID] " + this.UnitIDTextBox.Text);
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "[サーバアドレス] " + GetServerAddressTextBox());

            // 登録ボタン活性状態
            this.IsRegist();

            //センサコマンド送信実施
            if (this.ExecSendReadCmd2() == false)
            {
                // The result of this second read is not acted on, because the constructor ends
                // here either way.
                return;
            }			
        }

        /// <summary>
        /// 指定IDの取得（必須オーバーライド）
        /// </summary>
        /// <returns>指定ID</returns>
        public override ViewIds GetViewIds()
        {
            // Identifies this screen to the navigator and to the dialogs it opens, as passed in
            // GetViewIds() calls below.
            return ViewIds.SensorInfoChange;
        }

        /// <summary>
        /// メニュー文字列取得（必須オーバーライド）
        /// </summary>
        /// <param name="id">指定ID。</param>
        /// <returns>指定IDに紐づくメニュー文字列。</returns>
        public override string GetMenuString(ViewIds id)
        {
            // The id argument is ignored; the same menu text is always returned.
            return ConfigurationSettings.AppSettings[KeySensorInfoChangeMenu];
        }

        /// <summary>
        /// 機種情報取得
        /// </summary>
        /// <returns>機種情報</returns>
        public override string GetModel()
        {
            // A null sensor type shows as an empty value after the prefix, giving just "形式：".
            return string.Format("形式：{0}", SensorManager.SensorType != null ? SensorManager.SensorType : string.Empty);
        }

        /// <summary>
        /// バージョン情報取得
        /// </summary>
        /// <returns>バージョン情報</returns>
        public override string GetVersion()
        {
            // A null firmware version shows as an empty value after the prefix.
            return string.Format("バージョン：{0}", SensorManager.BodyFirmwareVersion != null ? SensorManager.BodyFirmwareVersion : string.Empty);
        }

        /// <summary>
        /// センサー初期化ファイル読み込み処理メソッド
        /// </summary>
        /// <param name="id">IDを格納する変数</param>
        /// <param name="addr">アドレスを格納する変数</param>
        /// <returns>エラーメッセージ、ただし正常に読みこめた場合はString.Empty</returns>
        private string ReadIniFile(ref string id, ref string addr)
        {
            // ファイルパスを取得
            string StrPath = ConstValue.AppDataPath;

            // 対象のファイルが存在するか
            if (!File.Exists(StrPath + ConfigurationSettings.AppSettings[KeyIniFileName]))
            {
                // Each failure returns a message rather than throwing, and the id and addr
                // arguments are left untouched.
                return "初期設定ファイルがありません。";
            }
            
            // The file is read whole into memory, one entry per line, before any check runs.
            List<String> SettingList = new List<string>();
            //指定したファイルを開く
            string StrLine = string.Empty;
            // The file is decoded with the system's default ANSI code page, not UTF-8.
            using (StreamReader sr
                  = new StreamReader(StrPath + ConfigurationSettings.AppSettings[KeyIniFileName], Encoding.Default))
            {
                // データの<一行>を読み込む
                while ((StrLine = sr.ReadLine()) != null)
                {
                    // Listに追加
                    SettingList.Add(StrLine);
                }
            }

            // フォーマットが正しいか
            if(SettingList.Count < 5 || SettingList[1] != "A")
            {
                // At least five lines are required, and the second line must be exactly "A". Index
                // 0 is never checked, index 2 holds the ID, index 3 the IP address, and index 4
                // the URL.
                return "初期設定ファイルのフォーマットが不正です。";
            }
			
            // センサIDが12バイト以下か
            if (SettingList[2].Length > ConstValue.C_ID_LENGTH)
            {
                // An ID longer than C_ID_LENGTH is rejected, but a shorter or empty one passes
                // here. IsRegist later keeps the register button off until the length matches
                // exactly.
                return "初期設定ファイルのセンサIDが不正です。";
            }
			
            // サーバ(IP) が15以下か
            if(SettingList[3].Length < 6 || SettingList[3].Length > 15)
            {
                // The IP line must be 6 to 15 characters long before the regex check runs. For
                // example, a 5-character line is rejected here.
                return "初期設定ファイルのIPアドレスが不正です。";
            }

            // サーバIPが正しく入力させているのをチェック
            if(this.utility.RegexIpAddress(SettingList[3]) == false)
            {
                // The IP line is checked even when the sensor will use the URL.
                return "初期設定ファイルのIPアドレスが不正です。";
            }
			
            // The URL line is validated in every mode as well, so both address lines must be well
            // formed for the file to be accepted.
            if (this.utility.RegexUrlAddress(SettingList[4]) == false)
            {
                // Any one bad line fails the whole file.
                return "初期設定ファイルのURLアドレスが不正です。";
            }
			
            // 値を格納
            id = SettingList[2];
            // Only the address matching the sensor's address type is handed back.
            if (ConstValue.C_SERVER_ADDRTYPE_IP == this.utility.GetServerAddrType(SensorManager.BodyFirmwareVersion))
            {
                // In IP mode the caller receives the IP line.
                addr = SettingList[3];
            }
            else
            {
                // Otherwise the caller receives the URL line.
                addr = SettingList[4];
            }
            // 正常
            return String.Empty;
        }

        /// <summary>
        /// 登録ボタンの活性制御
        /// </summary>
        /// <returns>true=OK false=NG</returns>
        private bool IsRegist()
        {
            // 12ケタ以外はNG
            if (this.UnitIDTextBox.Text.Length != ConstValue.C_ID_LENGTH)
            {
                // For example, an 11-character ID disables the button no matter what the address
                // holds.
                this.RegistButton.Enabled = false;
                // A false return also means the button is now disabled; callers do not need to
                // check the value.
                return false;
            }

            // Ver1.2.0
            // Ver1.3.0 サーバアドレスがIP or URLアドレスでNGの場合OFF
            if (ConstValue.C_SERVER_ADDRTYPE_IP == this.utility.GetServerAddrType(SensorManager.BodyFirmwareVersion))
            {
                // An IP address must pass the regex and also have every part filled, as reported
                // by IsAllInput.
                if (!this.utility.RegexIpAddress(this.ServerAddressTextBox.IpText) || !this.ServerAddressTextBox.IsAllInput)
                {
                    // Either check failing turns the button off.
                    this.RegistButton.Enabled = false;
                    return false;
                }
                // Reached only when the ID length matches and the IP passes both checks.
                this.RegistButton.Enabled = true;
            }
            else
            {
                // In URL mode only the regex decides.
                if (!this.utility.RegexUrlAddress(this.ServerAddressUrlTextBox.Text))
                {
                    // A URL that fails the regex disables the button.
                    this.RegistButton.Enabled = false;
                    return false;
                }
                // The button is enabled once the URL passes.
                this.RegistButton.Enabled = true;
            }
            // True means the button was left enabled.
            return true;
        }

        /// <summary>
        /// IPAddressControlのTextChanged発生時に呼ばれるコールバック
        /// </summary>
        private void IPTextChangedCallback()
        {
            // Runs each time the IP control's text changes, while the callback is registered.
            this.IsRegist();
        }

        /// <summary>
        /// センサー情報、バージョン情報読込メソッド
        /// </summary>
        /// <returns>true=正常終了 false=異常終了</returns>
        private bool ExecSendReadCmd1()
        {   
            //センサ機種取得
            if (ConstValue.C_GET_NORMAL != this.SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadKatashiki, string.Empty))
            {
                // Each command is sent only if the previous one returned C_GET_NORMAL; the first
                // failure stops the sequence, and later commands are never sent.
                return false;
            }
            //ファームウェアバージョン
            if (ConstValue.C_GET_NORMAL != this.SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadFwVersion, string.Empty))
            {
                // The firmware version read comes before the address branch below, which consults
                // BodyFirmwareVersion.
                return false;
            }
            //中継器バージョン
            if (ConstValue.C_GET_NORMAL != this.SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadWirelessVersion, string.Empty))
            {
                // A failure here also ends the whole sequence.
                return false;
            }
            //センサ情報
            if (ConstValue.C_GET_NORMAL != this.SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadSensorID, string.Empty))
            {
                // The sensor ID read is followed by the server address read.
                return false;
            }    

            //サーバアドレス
            if (ConstValue.C_SERVER_ADDRTYPE_IP == this.utility.GetServerAddrType(SensorManager.BodyFirmwareVersion))
            {
                // The address command is chosen to match the firmware's address type.
                if (ConstValue.C_GET_NORMAL != this.SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadServerAddress, string.Empty))
                {
                    // Any failure ends the sequence with false.
                    return false;
                }
            }
            else
            {
                // URL-type firmware gets the URL read command instead.
                if (ConstValue.C_GET_NORMAL != this.SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadServerAddressUrl, string.Empty))
                {
                    // Any failure ends the sequence with false.
                    return false;
                }
            }       
				
            //オペレータ計測方式
            if (ConstValue.C_GET_NORMAL != this.SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadMeasurementType, string.Empty))
            {
                // Any failure ends the sequence with false.
                return false;
            } 
			
            //電流方向
            if (ConstValue.C_GET_NORMAL != this.SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadCurrentDirection, string.Empty))
            {
                // Any failure ends the sequence with false.
                return false;
            }            

            //オペレータ方向が正常ではない場合は登録時「方向反転無効」へ戻す
            if (!(
			 		SensorManager.CurrentDirectionL1 == ConstValue.C_CURRENT_NOT_REVERSE &&
					SensorManager.CurrentDirectionL2 == ConstValue.C_CURRENT_NOT_REVERSE &&
					SensorManager.CurrentDirectionU == ConstValue.C_CURRENT_NOT_REVERSE &&
					SensorManager.CurrentDirectionM == ConstValue.C_CURRENT_NOT_REVERSE))
            {
                // If any of the four directions L1, L2, U or M differs from C_CURRENT_NOT_REVERSE,
                // "0000" is written to the sensor. This is a write, unlike every other command
                // here.
                if (ConstValue.C_GET_NORMAL != this.SensorManager.SensorInstruct(ConstValue.C_COMMAND_WRITE, ConstValue.WriteCurrentDirection, "0000"))
                {
                    // A failed write ends the sequence like a failed read.
                    return false;
                }
            }      
     
            //ネットワーク
            if (ConstValue.C_GET_NORMAL != this.SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadNetwork, string.Empty))
            {
                // Any failure ends the sequence with false.
                return false;
            }
            
            //無線セキュリティ
            if (ConstValue.C_GET_NORMAL != this.SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadWirelessSecurity, string.Empty))
            {
                // Any failure ends the sequence with false.
                return false;
            }
            
            // Reached only when every command succeeded.
            return true;
        }

        /// <summary>
        /// センサー情報、バージョン情報。ファームウェアバージョンを利用して初期化の有効か判定用
        /// </summary>
        /// <returns>true=正常終了 false=異常終了</returns>
        private bool ExecSendReadCmd2()
        {
            //センサ機種取得
            if (ConstValue.C_GET_NORMAL != this.SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadKatashiki, string.Empty))
            {
                // Sends only the model and firmware reads, stopping at the first one that does not
                // return C_GET_NORMAL.
                return false;
            }
            //ファームウェアバージョン
            if (ConstValue.C_GET_NORMAL != this.SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadFwVersion, string.Empty))
            {
                // A failed firmware read also returns false.
                return false;
            }

            // Both reads succeeded.
            return true;

        }
        /// <summary>
        /// センサー情報、バージョン情報書込メソッド
        /// </summary>
        /// <returns>true=正常終了 false=異常終了</returns>
        private bool ExecSendCmd()
        {
            //センサＩＤ書込
            if (ConstValue.C_GET_NORMAL != this.SensorManager.SensorInstruct(ConstValue.C_COMMAND_WRITE, ConstValue.WriteSensorID, this.UnitIDTextBox.Text))
            {
                // The ID is written first. If this fails the address is not sent, and if the
                // address write fails the new ID is already on the sensor.
                return false;
            }

            //サーバアドレス
            if (ConstValue.C_SERVER_ADDRTYPE_IP == this.utility.GetServerAddrType(SensorManager.BodyFirmwareVersion))
            {
                // The IP is sent in its zero-padded form from IpTextZeroPadding, not as typed.
                if (ConstValue.C_GET_NORMAL != this.SensorManager.SensorInstruct(ConstValue.C_COMMAND_WRITE, ConstValue.WriteServerAddress, this.ServerAddressTextBox.IpTextZeroPadding))
                {
                    // A failed address write returns false.
                    return false;
                }
            }
            else
            {
                // The URL is right-padded with spaces to C_ADDRESS_URL_LENGTH. Text already that
                // long or longer is sent unchanged.
                if (ConstValue.C_GET_NORMAL != this.SensorManager.SensorInstruct(ConstValue.C_COMMAND_WRITE, ConstValue.WriteServerAddressUrl, ServerAddressUrlTextBox.Text.PadRight(ConstValue.C_ADDRESS_URL_LENGTH)))
                {
                    // A failed URL write returns false.
                    return false;
                }
            }
            
            // Both writes succeeded.
            return true;
        }

        /// <summary>
        /// 戻るボタンイベント
        /// </summary>
        /// <param name="sender">戻るボタン</param>
        /// <param name="e">イベント引数</param>
        private void BackButton_Click(object sender, EventArgs e)
        {
            // USB抜け監視を止める
            if (ConstValue.C_SERVER_ADDRTYPE_IP == this.utility.GetServerAddrType(SensorManager.BodyFirmwareVersion))
            {
                // The callback is removed before leaving, so the IP control stops calling IsRegist
                // on this screen.
                ServerAddressTextBox.RemoveTextChangedCallback(ServerAddressTextBox.Name);
            }
            // USB monitoring is stopped and the button is disabled, so the screen cannot react
            // while navigation is in progress.
            StopUsbMonitor = true;
            // Disabling Back blocks a second click during navigation.
            BackButton.Enabled = false;
            // The wait cursor shows while navigation runs.
            this.Cursor = Cursors.WaitCursor;

            // センサ情報変更画面戻るボタン押下ログ記録
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "センサ情報変更画面 戻るボタン押下");

            // 画面遷移
            navigator.Navigate(ViewIds.SensorInfoDisp);
        }

        /// <summary>
        /// 初期化ボタンイベント
        /// </summary>
        /// <param name="sender">初期化ボタン</param>
        /// <param name="e">イベント引数</param>
        private void InitialButton_Click(object sender, EventArgs e)
        {
            // 初期化ボタンを押下できないとする
            this.InitialButton.Enabled = false;

			// The button stays disabled for the whole operation, including the confirmation
			// dialog.
			this.Cursor = Cursors.WaitCursor;

            // 処理実行確認ダイアログで'はい'の場合
            if(new CommonDialogWithResult(this.GetViewIds(), string.Empty).ShowDialog() == DialogResult.Yes)
            {
                // 出荷状態へ初期化を送信
                if(ConstValue.C_GET_NORMAL != this.SensorManager.SensorInstruct(ConstValue.C_COMMAND_ORDER, ConstValue.OpInitial, string.Empty))
                {
                    // 初期化ボタンを押下可能とする
                    this.InitialButton.Enabled = true;
                    // On a failed order the button and cursor are restored before the failure
                    // dialog, and the return skips the rest.
                    this.Cursor = Cursors.Default;

                    // センサ情報変更画面初期化失敗ログ記録
                    CommonDialog cd = new CommonDialog(this.GetViewIds(), logManager, NotifyResultTypes.InitializeFailure, string.Empty);
                    // The failure dialog is modal.
                    cd.ShowDialog(this);
                    // The remaining steps are skipped after a failed order.
                    return;
                }
                else
                {
                    // 報知ダイアログを表示
                    // センサ情報変更画面初期化成功ログ記録
                    CommonDialog cd = new CommonDialog(this.GetViewIds(), logManager, NotifyResultTypes.InitializeSuccess, string.Empty);
                    // The success dialog is shown before the sensor is read again.
                    cd.ShowDialog(this);

                    // This runs before the fields are refilled below. Setting UnitIDTextBox.Text
                    // later raises TextChanged, which runs IsRegist again against the new ID.
                    this.IsRegist();

                    //センサコマンド送信実施1
                    this.ExecSendReadCmd1();

                    //センサ─初期化ファイルからセンサID・サーバアドレスを取得する
                    string sensorId = string.Empty;
                    // Holds the address that ReadIniFile hands back.
                    string addr = string.Empty;
                    // The result message is not examined. If the file fails to parse, the locals
                    // stay empty, and so do both fields.
                    string result = ReadIniFile(ref sensorId, ref addr);

                    // センサ情報をINIファイルから取れた値で表示
                    UnitIDTextBox.Text = sensorId;
                    // The caret is placed after the last character, as in the constructor.
                    UnitIDTextBox.Select(UnitIDTextBox.Text.Length, 0);
                    //Ver1.2.0
                    this.BackButton.Visible = false;
                    // The file's address goes into whichever control matches the address type.
                    if (ConstValue.C_SERVER_ADDRTYPE_IP == this.utility.GetServerAddrType(SensorManager.BodyFirmwareVersion))
                    {
                        // In IP mode the address goes into the IP control.
                        ServerAddressTextBox.IpText = addr;
                    }
                    else
                    {
                        // Otherwise it goes into the URL box.
                        ServerAddressUrlTextBox.Text = addr;
                    }

                    //センサID、サーバアドレスのログ出力
                    logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "センサ情報変更画面 初期化ボタン押下");
                    // The logged values are the ones now shown in the fields.
                    logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "[センサID] " + this.UnitIDTextBox.Text);
                    // The address is read back from the visible control.
                    logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "[サーバアドレス] " + GetServerAddressTextBox());

                    //出荷状態への初期化ボタンが押下後にSettingTimeを更新させる
                    this.SensorManager.SettingTime = DateTime.Now;
                }
            }

            // 初期化ボタンを押下可能とする
            this.InitialButton.Enabled = true;
            // Reached both after a successful order and when the user declines the confirmation.
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 登録ボタンイベント
        /// </summary>
        /// <param name="sender">登録ボタン</param>
        /// <param name="e">イベント引数</param>
        private void RegistButton_Click(object sender, EventArgs e)
        {
            // センサIDが未入力の場合
            if(UnitIDTextBox.Text.Length != ConstValue.C_ID_LENGTH)
            {
                // This re-checks the ID length even though IsRegist normally keeps the button
                // disabled in this case.
                MessageBox.Show("12桁のセンサIDを入力してください。");
                return;
            }

            //Ver1.2.0
            if (ConstValue.C_SERVER_ADDRTYPE_IP == this.utility.GetServerAddrType(SensorManager.BodyFirmwareVersion))
            {
                // サーバアドレスが未入力の場合
                if (!this.utility.RegexIpAddress(ServerAddressTextBox.IpText))
                {
                    // The IP is checked by regex alone here; IsAllInput is consulted only by
                    // IsRegist.
                    MessageBox.Show("サーバアドレスが不正です。");
                    // No write is attempted after this message.
                    return;
                }
            }
            else
            {
                // サーバアドレスが未入力の場合
                if (!this.utility.RegexUrlAddress(ServerAddressUrlTextBox.Text))
                {
                    // The URL box gets the same regex check that IsRegist uses.
                    MessageBox.Show("サーバアドレスが不正です。");
                    // No write is attempted after this message.
                    return;
                }
            }

            // Register is disabled and the wait cursor is shown while the commands run.
            RegistButton.Enabled = false;
            // The wait cursor stays until the result dialog closes.
            this.Cursor = Cursors.WaitCursor;

            //ログに出力
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "センサ情報変更画面 登録ボタン押下");
            // The values are logged before they are written.
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "[センサID] " + this.UnitIDTextBox.Text);
            // The address comes from the visible control.
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "[サーバアドレス] " + GetServerAddressTextBox());

            // センサ情報を更新
            bool ret = this.ExecSendCmd();

            // 報知ダイアログ再表示
            // ダイアログ
            CommonDialog cd;
            // The dialog type follows the write result.
            if (ret == true)
            {
                //センサ情報変更画面登録成功ログ記録
                cd = new CommonDialog(this.GetViewIds(), logManager, NotifyResultTypes.RegistSuccess, string.Empty);

            }
            else
            {
                //センサ情報変更画面登録失敗ログ記録
                cd = new CommonDialog(this.GetViewIds(), logManager, NotifyResultTypes.RegistFailure, string.Empty);
            }
            // The modal dialog holds the flow until it is dismissed.
            cd.ShowDialog(this);

            // Re-enables Register from the current field values, so the user can retry after a
            // failure.
            this.IsRegist();
            // Resetting the cursor here matters on failure, since the screen stays open.
            this.Cursor = Cursors.Default;


            // USB抜け監視を止める
            if (ret == true)
            {
                // On success the screen is left the same way as with Back: the callback is
                // removed, monitoring is stopped, and the button is disabled.
                if (ConstValue.C_SERVER_ADDRTYPE_IP == this.utility.GetServerAddrType(SensorManager.BodyFirmwareVersion))
                {
                    // Removing the callback stops IsRegist from running on this screen.
                    ServerAddressTextBox.RemoveTextChangedCallback(ServerAddressTextBox.Name);
                }
                // USB monitoring stops before leaving.
                StopUsbMonitor = true;
                // Disabling Back blocks clicks during navigation.
                BackButton.Enabled = false;
                // The wait cursor shows again while navigation runs.
                this.Cursor = Cursors.WaitCursor;

                //登録ボタンが押下後にSettingTimeを更新させる
                this.SensorManager.SettingTime = DateTime.Now;

                // 画面遷移
                navigator.Navigate(ViewIds.SensorInfoDisp);
            }
        }

        

        /// <summary>
        /// センサーIDテキストボックスイベント
        /// </summary>
        /// <param name="sender">センサーIDテキストボックス</param>
        /// <param name="e">イベント引数</param>
        private void UnitIDTextBox_TextChanged(object sender, EventArgs e)
        {
            // Any non-ASCII character or character outside C_COMPLETION_SPACE to C_COMPLETION_7E
            // clears the whole entry, not just the offending character.
            TextBox tb = sender as TextBox;
            // Clearing the text raises TextChanged again for the empty string, and that pass also
            // ends in IsRegist.
            if (tb == null || this.utility.isAsciiAll(tb.Text) == false || this.utility.IsInRange(tb.Text, ConstValue.C_COMPLETION_SPACE, ConstValue.C_COMPLETION_7E) == false)
            {
                // 半角英数記号以外は空を設定
                tb.Text = string.Empty;
            }

            // サーバアドレスが有効か判定
            this.IsRegist();
        }

        /// <summary>
        /// サーバアドレス取得
        /// </summary>
        /// <returns>サーバアドレス</returns>
        private string GetServerAddressTextBox()
        {
            // Returns the text of whichever address control is in use, for logging.
            string serverAddress = "";

            // サーバアドレスタイプによって取得内容を変える
            if (ConstValue.C_SERVER_ADDRTYPE_IP == this.utility.GetServerAddrType(SensorManager.BodyFirmwareVersion))
            {
                // IP
                serverAddress = this.ServerAddressTextBox.IpText;
            }
            else
            {
                // Otherwise the URL box's text is used.
                serverAddress = this.ServerAddressUrlTextBox.Text;
            }
            // The value comes back exactly as displayed, with no zero padding or space padding.
            return serverAddress;
        }
	}
}
