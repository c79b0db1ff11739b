using System;
using System.Configuration;
using SSMSettingTool.Navigator;
using System.Windows.Forms;
using SSMSettingTool.Utility;
using SSMSettingTool.Manager;

namespace SSMSettingTool.View
{
	/// <summary>
	/// ネットワーク設定画面
	/// </summary>
	[View(ViewIds.Network)]
	public class NetworkMenu : BaseView
	{
        #region レヴェル、クラス変数、インスタンス
		private const string KeyNetworkMenu = "NetworkMenu";

		private const string KeyNetworkMenuOperation = "NetworkMenuOperation";
		private const string KeyAutoIPDescription = "AutoIPDescription";
		private const string KeyManualIPDescription = "ManualIPDescription";
		private const string KeyIPAddress = "IPAddress";
		private const string KeySubNetMask = "SubNetMask";
		private const string KeyGateway = "Gateway";
		private const string KeyAutoDNSDescription = "AutoDNSDescription";
		private const string KeyManualDNSDescription = "ManualDNSDescription";
		private const string KeyDNSServer = "DNSServer";
		private const string KeyIPNotEntered = "IPNotEntered";
		private const string KeySNMNotEntered = "SNMNotEntered";
		private const string KeyDGWNotEntered = "DGWNotEntered";
		private const string KeyDNSNotEntered = "DNSNotEntered";
		private object[] parameters;
        #endregion
        #region コントロール
		private System.Windows.Forms.Label OperationLabel;
		private System.Windows.Forms.RadioButton AutoIPRadioButton;
		private System.Windows.Forms.GroupBox ManualIPGroupBox;
		private System.Windows.Forms.Label IPAddressLabel;
		private System.Windows.Forms.Label SubNetMaskLabel;
		private System.Windows.Forms.Label GatewayLabel;
		private System.Windows.Forms.GroupBox ManualDNSGroupBox;
		private System.Windows.Forms.Label ManualDNSLabel;
		private System.Windows.Forms.Button ReadButton;
		private System.Windows.Forms.Button RegistButton;
		private System.Windows.Forms.Button BackButton;
		private System.Windows.Forms.Panel IPAddressPanel;
		private System.Windows.Forms.RadioButton ManualIPRadioButton;
		private System.Windows.Forms.Panel DNSPanel;
		private System.Windows.Forms.RadioButton ManualDNSRadioButton;
		private System.Windows.Forms.RadioButton AutoDNSRadioButton;
		private IPAddressControl SubNetMaskTextBox;
		private IPAddressControl IPAddressTextBox;
		private IPAddressControl GatewayTextBox;
		private IPAddressControl ManualDNSTextBox;

		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
        #endregion
        #region パブリックメソッド
        /// <summary>
        /// /init
        /// </summary>
        public NetworkMenu()
		{
            this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            //
            // 必要なデザイナ サポートです。
            //
            InitializeComponent();

            // USBの監視を中断しない
            this.PauseUsbMonitor = false;

            // 操作
            this.OperationLabel.Text = ConfigurationSettings.AppSettings[KeyNetworkMenuOperation];

            // DHCP有効ｘDNS有効
            this.AutoIPRadioButton.Text = string.Format("{0}(&O)",
                            ConfigurationSettings.AppSettings[KeyAutoIPDescription]);
            // Both automatic buttons start unchecked. They stay that way if the read below fails,
            // because ExecSendCmd sets them only on a normal response.
            this.AutoIPRadioButton.Checked = false;
            this.ManualIPRadioButton.Text = string.Format("{0}(&S)",
                            ConfigurationSettings.AppSettings[KeyManualIPDescription]);
            this.IPAddressLabel.Text = string.Format("{0}(&I)",
                            ConfigurationSettings.AppSettings[KeyIPAddress]);
            this.SubNetMaskLabel.Text = string.Format("{0}(&U)",
                            ConfigurationSettings.AppSettings[KeySubNetMask]);
            this.GatewayLabel.Text = string.Format("{0}(&D)",
                            ConfigurationSettings.AppSettings[KeyGateway]);
            this.AutoDNSRadioButton.Text = string.Format("{0}(&B)",
                            ConfigurationSettings.AppSettings[KeyAutoDNSDescription]);
            this.AutoDNSRadioButton.Checked = false;
            this.ManualDNSRadioButton.Text = string.Format("{0}(&E)",
                            ConfigurationSettings.AppSettings[KeyManualDNSDescription]);
            this.ManualDNSLabel.Text = string.Format("{0}(&P)",
                            ConfigurationSettings.AppSettings[KeyDNSServer]);

            // パネルの背景色の設定
            this.IPAddressPanel.BackColor = System.Drawing.Color.Transparent;

            // 読み出し命令送信
            this.ExecSendCmd();

            // 登録ボタンの活性化設定
            this.IsRegist();

            // 読み出しボタンを無効化し、非表示とする。
            this.ReadButton.Enabled = false;
            // The view reads the sensor once, in the constructor. ReadButton_Click is reachable
            // only if this button is shown again.
            this.ReadButton.Visible = false;

            // テキストボックスのイベントの登録
            this.RegistTextChangedCallback();

            // 遷移ログ
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status,
                                                                "ネットワーク設定画面 遷移");

            // These lines log the values just loaded from the sensor, or the defaults if the read
            // failed.
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status,
                                                 "[DHCP] " + (AutoIPRadioButton.Checked ? "ON" : "OFF"));
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status,
                                                 "[IPアドレス] " + IPAddressTextBox.IpText);
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status,
                                                 "[サブネットマスク] " + SubNetMaskTextBox.IpText);
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status,
                                                 "[デフォルトゲートウェイ] " + GatewayTextBox.IpText);
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status,
                                                 "[DNS] " + (AutoDNSRadioButton.Checked ? "ON" : "OFF"));
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status,
                                                 "[DNSサーバ] " + ManualDNSTextBox.IpText);
        }

        /// <summary>
        /// returns the ViewIds of the view
        /// </summary>
        /// <returns></returns>
        public override ViewIds GetViewIds()
		{
			return ViewIds.Network;
		}

        /// <summary>
        /// returns the string needed by the menu function
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public override string GetMenuString(ViewIds id)
		{
			// The menu text is the same for every id.
			return ConfigurationSettings.AppSettings[KeyNetworkMenu];
		}

        /// <summary>
        /// exec the Reflection.
        /// </summary>
        public override void ExecReflectionParameters()
        {
            // A null Parameters keeps the earlier array. The stored array is passed back unchanged
            // when navigating to WirelessMenu.
            if (this.Parameters == null) return;
            this.parameters = this.Parameters;
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// IPテキスト変更通知処理
        /// </summary>
        private void IPTextChangedCallback()
        {
            // This runs for text changes in any of the four address boxes.
            this.IsRegist();
        }

        /// <summary>
        /// DHCP設定状態のIPアドレス操作画面を設定する。
        /// </summary>
        /// <param name="value"> </param>
        private void SetDHCPAddressCtrlEnabled(bool value)
        {
            // A value of true makes all three manual IP boxes read-only; false makes them
            // editable.
            this.IPAddressTextBox.SetReadOnly(value);
            this.SubNetMaskTextBox.SetReadOnly(value);
            this.GatewayTextBox.SetReadOnly(value);
        }

        /// <summary>
        /// テキストボックスのイベントの登録
        /// </summary>
        private void RegistTextChangedCallback()
        {
            // Callbacks are keyed by each control's Name. RemoveTextChangedCallback must use the
            // same names to detach them.
            this.IPAddressTextBox.RegistTextChangedCallback(this.IPAddressTextBox.Name,
                                               new System.Action(this.IPTextChangedCallback));
            this.SubNetMaskTextBox.RegistTextChangedCallback(this.SubNetMaskTextBox.Name,
                                               new System.Action(this.IPTextChangedCallback));
            this.GatewayTextBox.RegistTextChangedCallback(this.GatewayTextBox.Name,
                                               new System.Action(this.IPTextChangedCallback));
            this.ManualDNSTextBox.RegistTextChangedCallback(this.ManualDNSTextBox.Name,
                                               new System.Action(this.IPTextChangedCallback));
        }

        /// <summary>
        /// テキストボックスのイベントの削除
        /// </summary>
        private void RemoveTextChangedCallback()
        {
            this.IPAddressTextBox.RemoveTextChangedCallback(this.IPAddressTextBox.Name);
            this.SubNetMaskTextBox.RemoveTextChangedCallback(this.SubNetMaskTextBox.Name);
            this.GatewayTextBox.RemoveTextChangedCallback(this.GatewayTextBox.Name);
            this.ManualDNSTextBox.RemoveTextChangedCallback(this.ManualDNSTextBox.Name);
        }
       
        /// <summary>
        ///  センサからの手動設定/WPS設定フラグ取得
        /// </summary>
        /// <returns></returns>
        private bool IsWPS()
        {
            // A null value from the sensor counts as WPS. RegistButton_Click then sends
            // C_WPS_SETTING as the mode, whatever the radio buttons show.
            if (SensorManager.IsWps == null ||
                SensorManager.IsWps.Equals(ConstValue.C_WPS_SETTING))
                return true;

            return false;
        }

        /// <summary>
        ///  センサからのDHCP設定フラグ取得
        /// </summary>
        /// <returns></returns>
        private bool IsDHCP()
        {
            // A null DHCP flag from the sensor is treated as DHCP enabled, so the address boxes
            // start read-only.
            if (SensorManager.IsDHCP == null || 
                SensorManager.IsDHCP.Equals(ConstValue.C_VALID_DHCP))
                return true;

            return false;
        }

        /// <summary>
        ///  センサからのDNS設定フラグ取得
        /// </summary>
        /// <returns></returns>
        private bool IsDNS()
        {
            // A null DNS flag from the sensor is treated as automatic DNS, so the DNS box starts
            // read-only.
            if (SensorManager.IsDNS == null || 
                SensorManager.IsDNS.Equals(ConstValue.C_VALID_DNS))
                return true;

            return false;
        }

        /// <summary>
        /// 登録ボタンの有効、無効の判定
        /// 
        /// **IPAdressテキストボックス・SubNetMaskテキストボックス・Gatewayテキストボックスは、
        ///   手動IP有効の時だけデータチェックを実施する。（DHCPの場合は不要）
        /// **ManualDNSテキストボックスは、手動DNS有効の時だけチェックを実施する。（ｵｰﾄDNSの場合は不要）
        /// 
        /// [!]手動IP有効の時
        ///        IPAdressテキストボックス・SubNetMaskテキストボックス・Gatewayテキストボックスの入力内容チェック
        ///                １）空白入力チェック
        ///                ２）IPアドレスフォーマットチェック
        ///                ３）IPアドレス数チェック
        /// 
        /// [!]手動DSN有効の時
        ///        ManualDNSテキストボックスの入力内容チェック
        ///                １）空白入力チェック
        ///                ２）IPアドレスフォーマットチェック
        ///　        　 ３）IPアドレス数チェック
        /// 
        /// </summary>
        /// <returns></returns>
        private bool IsRegist()
        {
            // The two flags are independent. The button is enabled only when both the IP part and
            // the DNS part pass.
            bool ipFinishFlg = false;
            bool dnsFinishFlg = false;

            // When neither IP radio button is checked, for example after a failed read, this falls
            // through to the manual-IP checks.
            if (AutoIPRadioButton.Checked)
            {
                ipFinishFlg = true;
            }
            else // 手動IP有効の時
            {
                if (utility.RegexIpAddress(this.IPAddressTextBox.IpText) &&
                    utility.RegexIpAddress(this.SubNetMaskTextBox.IpText) &&
                    utility.RegexIpAddress(this.GatewayTextBox.IpText) &&
                    this.IPAddressTextBox.IsAllInput &&
                    this.SubNetMaskTextBox.IsAllInput &&
                    this.GatewayTextBox.IsAllInput)
                {
                    ipFinishFlg = true;
                }
            }

            if (AutoDNSRadioButton.Checked)
            {
                dnsFinishFlg = true;
            }
            else　// 手動DNS有効
            {
                // In manual DNS mode, the button is also allowed when
                // ManualDNSTextBox.IsNotAllInput is true. The click handler still rejects a DNS
                // address whose zero-padded length is not C_ADDRESS_LENGTH.
                if (utility.RegexIpAddress(this.ManualDNSTextBox.IpText) &&
                    this.ManualDNSTextBox.IsAllInput)
                {
                    dnsFinishFlg = true;
                }
                else if (this.ManualDNSTextBox.IsNotAllInput)
                {
                    dnsFinishFlg = true;
                }
            }

            // The return value mirrors the button's Enabled state.
            if (ipFinishFlg && dnsFinishFlg)
            {
                this.RegistButton.Enabled = true;
                return true;
            }

            this.RegistButton.Enabled = false;
            return false;
        }
        #endregion

        #region 読出し

        /// <summary>
        /// 読み出しコマンド送信処理 DHCP/DNS/IPAddress
        /// </summary>
        /// <returns></returns>
        private bool ExecSendCmd()
        {
            // 読み出し命令送信
            if (SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadNetwork,
                                                 string.Empty) == ConstValue.C_GET_NORMAL)
            {
                string wkStr = "";

                // IPアドレスタイプ
                if (this.IsDHCP())
                {
                    // Setting Checked here raises the CheckedChanged handlers. As a result, a
                    // manual-IP reading also disables AutoDNS and checks ManualDNS before the DNS
                    // type is applied below.
                    this.AutoIPRadioButton.Checked = true;
                    this.ManualIPRadioButton.Checked = false;

                    // IPアドレス操作画面を非活性化
                    this.SetDHCPAddressCtrlEnabled(true);
                }
                else
                {
                    this.AutoIPRadioButton.Checked = false;
                    this.ManualIPRadioButton.Checked = true;

                    // IPアドレス操作画面を活性化
                    this.SetDHCPAddressCtrlEnabled(false);
                }

                // IPアドレス
                wkStr = "";
                for (int i = 0; i < SensorManager.IpAddress.Length; i++)
                {
                    if (i > 0 && i % 3 == 0)
                    {
                        wkStr += ".";
                    }

                    wkStr += SensorManager.IpAddress.Substring(i, 1);
                }

                this.IPAddressTextBox.IpText = wkStr;

                // サブネットマスク
                wkStr = "";
                for (int i = 0; i < SensorManager.SubNetMask.Length; i++)
                {
                    if (i > 0 && i % 3 == 0)
                    {
                        wkStr += ".";
                    }

                    wkStr += SensorManager.SubNetMask.Substring(i, 1);
                }

                this.SubNetMaskTextBox.IpText = wkStr;

                // デフォルトゲートウェイ
                wkStr = "";
                for (int i = 0; i < SensorManager.DeffaultGateway.Length; i++)
                {
                    if (i > 0 && i % 3 == 0)
                    {
                        wkStr += ".";
                    }

                    wkStr += SensorManager.DeffaultGateway.Substring(i, 1);
                }

                this.GatewayTextBox.IpText = wkStr;

                // DNSタイプ
                if (this.IsDNS())
                {
                    this.AutoDNSRadioButton.Checked = true;
                    this.ManualDNSRadioButton.Checked = false;
                    this.ManualDNSTextBox.SetReadOnly(true);
                }
                else
                {
                    this.AutoDNSRadioButton.Checked = false;
                    this.ManualDNSRadioButton.Checked = true;
                    this.ManualDNSTextBox.SetReadOnly(false);
                }

                // DNSアドレス
                wkStr = "";
                for (int i = 0; i < SensorManager.DnsAddress.Length; i++)
                {
                    if (i > 0 && i % 3 == 0)
                    {
                        wkStr += ".";
                    }

                    wkStr += SensorManager.DnsAddress.Substring(i, 1);
                }

                this.ManualDNSTextBox.IpText = wkStr;
            }
            else // エラー時
            {
                return false;
            }

            return true;
        }
        #endregion

        #region UI操作
        /// <summary>
        /// DHCP(IPアドレス自動)の選択を行います
        /// DHCPを選択することで登録ボタンを活性化できます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AutoIPRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Only a RadioButton sender is handled; any other sender is ignored.
            RadioButton button = sender as RadioButton;
            if (button == null) return;

            // CheckedChanged fires on both check and uncheck, so this makes the address boxes
            // read-only in both cases. Only the Checked branch re-enables automatic DNS.
            this.SetDHCPAddressCtrlEnabled(true);

            if (button.Checked)
            {
                AutoDNSRadioButton.Enabled = true;
            }

            this.IsRegist();
        }

        /// <summary>
        /// Manual(IPアドレス手動)の選択を行います
        /// Manualを選択した場合、Auto DNS(DNSサーバー自動)の選択を行えなくします
        /// IPとDNSのアドレスが正しく入っていれば登録ボタンを活性化できます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ManualIPRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton button = sender as RadioButton;
            if (button == null) return;

            // This runs on uncheck too, so the address boxes are made editable whenever this
            // button's state changes.
            this.SetDHCPAddressCtrlEnabled(false);
            
            if (button.Checked)
            {
                // Manual IP forces manual DNS: automatic DNS is disabled and the manual DNS button
                // is checked.
                AutoDNSRadioButton.Enabled = false;
                ManualDNSRadioButton.Checked = true;
            }

            this.IsRegist();
        }

        /// <summary>
        /// DHCP DNS(DNSサーバー自動)の選択を行います
        /// Auto DNSを選択した場合Manualをで入力した内容を一時的に無効化となります
        /// DHCPとAutoDNSを選択することで登録ボタンを活性化できます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AutoDNSRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton button = sender as RadioButton;
            if (button == null) return;

            // Only checking applies read-only. The box is made editable again by the ManualDNS
            // handler, which fires when that button's state changes.
            if (button.Checked)
            {
                ManualDNSTextBox.SetReadOnly(button.Checked);
            }

            this.IsRegist();
        }

        /// <summary>
        /// Manual DNS(DNSサーバー手動)の選択を行います
        /// IPとDNSのアドレスが入っていれば登録ボタンを活性化できます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ManualDNSRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // This has no sender or Checked test, so any state change of the manual DNS button
            // leaves the DNS box editable.
            this.ManualDNSTextBox.SetReadOnly(false);

            this.IsRegist();
        }

        /// <summary>
        /// 読出しボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ReadButton_Click(object sender, System.EventArgs e)
        {
            // 読み出し命令送信
            this.ReadButton.Enabled = false;
            this.ExecSendCmd();
            this.ReadButton.Enabled = true;
        }

        /// <summary>
        /// 戻るボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackButton_Click(object sender, System.EventArgs e)
        {
            // The order matters: disable the button, stop USB monitoring, detach the text
            // callbacks, and only then navigate away.
            this.BackButton.Enabled = false;

            this.StopUsbMonitor = true;
            
            this.RemoveTextChangedCallback();

            // 無線メニューへ遷移
            this.navigator.Navigate(this.GetViewIds(), ViewIds.WirelessMenu, this.parameters);
        }

        /// <summary>
        /// 登録ボタン
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RegistButton_Click(object sender, System.EventArgs e)
        {
            // Disabling at the start blocks a second write while the dialog is pending. Validation
            // early-returns leave the button disabled until a text change re-runs IsRegist.
            this.RegistButton.Enabled = false;

            NotifyResultTypes result = NotifyResultTypes.UnKnown;

            // 手動IP有効
            if (this.ManualIPRadioButton.Checked)
            {
                // Enabling the button does not guarantee these lengths, so each manual field is
                // checked again here. An empty or short zero-padded value shows the matching
                // message and stops before anything is sent.
                if (string.IsNullOrEmpty(IPAddressTextBox.IpTextZeroPadding) ||
                    IPAddressTextBox.IpTextZeroPadding.Length != ConstValue.C_ADDRESS_LENGTH)
                {
                    // An empty message is shown if the key is absent from AppSettings.
                    MessageBox.Show(ConfigurationSettings.AppSettings[KeyIPNotEntered]);
                    return;
                }

                if (string.IsNullOrEmpty(SubNetMaskTextBox.IpTextZeroPadding) ||
                    SubNetMaskTextBox.IpTextZeroPadding.Length != ConstValue.C_ADDRESS_LENGTH)
                {
                    MessageBox.Show(ConfigurationSettings.AppSettings[KeySNMNotEntered]);
                    return;
                }

                if (string.IsNullOrEmpty(GatewayTextBox.IpTextZeroPadding) ||
                    GatewayTextBox.IpTextZeroPadding.Length != ConstValue.C_ADDRESS_LENGTH)
                {
                    MessageBox.Show(ConfigurationSettings.AppSettings[KeyDGWNotEntered]);
                    return;
                }
            }

            // 手動DNS有効
            if (this.ManualDNSRadioButton.Checked)
            {
                if (string.IsNullOrEmpty(ManualDNSTextBox.IpTextZeroPadding) ||
                    ManualDNSTextBox.IpTextZeroPadding.Length != ConstValue.C_ADDRESS_LENGTH)
                {
                    MessageBox.Show(ConfigurationSettings.AppSettings[KeyDNSNotEntered]);
                    return;
                }
            }

            // センサーへの指示文字列の作成
            string networkData = "";

            // The write payload is built in a fixed order: setting mode, DHCP flag, IP address,
            // subnet mask, gateway, DNS flag, then DNS address. The address fields are appended
            // even when DHCP or automatic DNS is selected.
            if (this.IsWPS())
            {
                // WPSによる設定
                networkData = ConstValue.C_WPS_SETTING;
            }
            else
            {
                // 手動設定
                networkData = ConstValue.C_MANUAL_SETTING;
            }

            // DHCPの指示部分
            if (this.AutoIPRadioButton.Checked)
            {
                networkData += ConstValue.C_VALID_DHCP;
            }
            else
            {
                networkData += ConstValue.C_INVALID_DHCP;
            }

            // IPアドレス指示部分
            networkData += IPAddressTextBox.IpTextZeroPadding;
            networkData += SubNetMaskTextBox.IpTextZeroPadding;
            networkData += GatewayTextBox.IpTextZeroPadding;

            // DNSの指示部分
            if (this.AutoDNSRadioButton.Checked)
            {
                networkData += ConstValue.C_VALID_DNS;
            }
            else
            {
                networkData += ConstValue.C_INVALID_DNS;
            }

            networkData += ManualDNSTextBox.IpTextZeroPadding;

            // 書き込み命令送信
            if (SensorManager.SensorInstruct(ConstValue.C_COMMAND_WRITE, ConstValue.WriteNetwork,
                                             networkData) == ConstValue.C_GET_NORMAL)
            {
                // A success depends only on the sensor returning C_GET_NORMAL for the write
                // command.
                result = NotifyResultTypes.RegistSuccess;
            }
            else // エラー時
            {
                result = NotifyResultTypes.RegistFailure;
            }


            // 登録ログ
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status,
                                                                "ネットワーク設定画面 登録ボタン押下");

            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status,
                                                 "[DHCP] " + (this.AutoIPRadioButton.Checked ? "ON" : "OFF"));
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status,
                                                 "[IPアドレス] " + this.IPAddressTextBox.IpText);
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status,
                                                 "[サブネットマスク] " + this.SubNetMaskTextBox.IpText);
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status,
                                                 "[デフォルトゲートウェイ] " + this.GatewayTextBox.IpText);
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status,
                                                 "[DNS] " + (this.AutoDNSRadioButton.Checked ? "ON" : "OFF"));
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status,
                                                 "[DNSサーバ] " + this.ManualDNSTextBox.IpText);

            // 設定サービスを開始してからの時間保持
            SensorManager.SettingTime = DateTime.Now;

            // 成功/失敗をユーザに通知する
            CommonDialog dlg = new CommonDialog(this.GetViewIds(), this.logManager, result);
            // The dialog is modal, so navigation below happens only after the user closes it.
            dlg.ShowDialog(this);

            // On success the view leaves the same way BackButton_Click does, keeping its
            // parameters.
            if (result == NotifyResultTypes.RegistSuccess)
            {
                this.BackButton.Enabled = false;

                this.StopUsbMonitor = true;
               
                this.RemoveTextChangedCallback();

                // メニュー画面へ遷移
                this.navigator.Navigate(this.GetViewIds(), ViewIds.WirelessMenu, this.parameters);
            }
            else
            {
                // The button is re-enabled only after a failed write, so the user can retry.
                this.RegistButton.Enabled = true;
            }

        }
        #endregion

        #region removeメソッド (designerのメソッド)
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here; base.Dispose handles the controls.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
        #endregion

        #region デザイナーメソッド (designerのメソッド)
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.OperationLabel = new System.Windows.Forms.Label();
            this.AutoIPRadioButton = new System.Windows.Forms.RadioButton();
            this.ManualIPGroupBox = new System.Windows.Forms.GroupBox();
            this.GatewayTextBox = new SSMSettingTool.View.IPAddressControl();
            this.SubNetMaskTextBox = new SSMSettingTool.View.IPAddressControl();
            this.IPAddressTextBox = new SSMSettingTool.View.IPAddressControl();
            this.GatewayLabel = new System.Windows.Forms.Label();
            this.SubNetMaskLabel = new System.Windows.Forms.Label();
            this.IPAddressLabel = new System.Windows.Forms.Label();
            this.ManualDNSGroupBox = new System.Windows.Forms.GroupBox();
            this.ManualDNSTextBox = new SSMSettingTool.View.IPAddressControl();
            this.ManualDNSLabel = new System.Windows.Forms.Label();
            this.ReadButton = new System.Windows.Forms.Button();
            this.RegistButton = new System.Windows.Forms.Button();
            this.BackButton = new System.Windows.Forms.Button();
            this.IPAddressPanel = new System.Windows.Forms.Panel();
            this.ManualIPRadioButton = new System.Windows.Forms.RadioButton();
            this.DNSPanel = new System.Windows.Forms.Panel();
            this.ManualDNSRadioButton = new System.Windows.Forms.RadioButton();
            this.AutoDNSRadioButton = new System.Windows.Forms.RadioButton();
            this.ManualIPGroupBox.SuspendLayout();
            this.ManualDNSGroupBox.SuspendLayout();
            this.IPAddressPanel.SuspendLayout();
            this.DNSPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // OperationLabel
            // 
            this.OperationLabel.Anchor = ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right);
            this.OperationLabel.AutoSize = true;
            this.OperationLabel.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte) (128)));
            this.OperationLabel.Location = new System.Drawing.Point(15, 15);
            this.OperationLabel.Name = "OperationLabel";
            this.OperationLabel.Size = new System.Drawing.Size(0, 12);
            this.OperationLabel.TabIndex = 0;
            // 
            // AutoIPRadioButton
            // 
            this.AutoIPRadioButton.AutoSize = true;
            this.AutoIPRadioButton.BackColor = System.Drawing.SystemColors.Control;
            this.AutoIPRadioButton.Location = new System.Drawing.Point(5, 10);
            this.AutoIPRadioButton.Name = "AutoIPRadioButton";
            this.AutoIPRadioButton.Size = new System.Drawing.Size(14, 13);
            this.AutoIPRadioButton.TabIndex = 2;
            this.AutoIPRadioButton.TabStop = true;
            this.AutoIPRadioButton.UseVisualStyleBackColor = false;
            this.AutoIPRadioButton.CheckedChanged += new System.EventHandler(this.AutoIPRadioButton_CheckedChanged);
            // 
            // ManualIPGroupBox
            // 
            this.ManualIPGroupBox.Controls.Add(this.GatewayTextBox);
            this.ManualIPGroupBox.Controls.Add(this.SubNetMaskTextBox);
            this.ManualIPGroupBox.Controls.Add(this.IPAddressTextBox);
            this.ManualIPGroupBox.Controls.Add(this.GatewayLabel);
            this.ManualIPGroupBox.Controls.Add(this.SubNetMaskLabel);
            this.ManualIPGroupBox.Controls.Add(this.IPAddressLabel);
            this.ManualIPGroupBox.Location = new System.Drawing.Point(40, 59);
            this.ManualIPGroupBox.Name = "ManualIPGroupBox";
            this.ManualIPGroupBox.Size = new System.Drawing.Size(361, 109);
            this.ManualIPGroupBox.TabIndex = 4;
            this.ManualIPGroupBox.TabStop = false;
            // 
            // GatewayTextBox
            // 
            this.GatewayTextBox.IpText = "...";
            this.GatewayTextBox.Location = new System.Drawing.Point(180, 78);
            this.GatewayTextBox.Name = "GatewayTextBox";
            this.GatewayTextBox.Size = new System.Drawing.Size(159, 21);
            this.GatewayTextBox.TabIndex = 10;
            this.GatewayTextBox.Tag = "0";
            // 
            // SubNetMaskTextBox
            // 
            this.SubNetMaskTextBox.IpText = "...";
            this.SubNetMaskTextBox.Location = new System.Drawing.Point(180, 50);
            this.SubNetMaskTextBox.Name = "SubNetMaskTextBox";
            this.SubNetMaskTextBox.Size = new System.Drawing.Size(159, 21);
            this.SubNetMaskTextBox.TabIndex = 8;
            this.SubNetMaskTextBox.Tag = "0";
            // 
            // IPAddressTextBox
            // 
            this.IPAddressTextBox.IpText = "...";
            this.IPAddressTextBox.Location = new System.Drawing.Point(180, 22);
            this.IPAddressTextBox.Name = "IPAddressTextBox";
            this.IPAddressTextBox.Size = new System.Drawing.Size(159, 21);
            this.IPAddressTextBox.TabIndex = 6;
            this.IPAddressTextBox.Tag = "0";
            // 
            // GatewayLabel
            // 
            this.GatewayLabel.AutoSize = true;
            this.GatewayLabel.Location = new System.Drawing.Point(15, 82);
            this.GatewayLabel.Name = "GatewayLabel";
            this.GatewayLabel.Size = new System.Drawing.Size(0, 12);
            this.GatewayLabel.TabIndex = 9;
            // 
            // SubNetMaskLabel
            // 
            this.SubNetMaskLabel.AutoSize = true;
            this.SubNetMaskLabel.Location = new System.Drawing.Point(15, 52);
            this.SubNetMaskLabel.Name = "SubNetMaskLabel";
            this.SubNetMaskLabel.Size = new System.Drawing.Size(0, 12);
            this.SubNetMaskLabel.TabIndex = 7;
            // 
            // IPAddressLabel
            // 
            this.IPAddressLabel.AutoSize = true;
            this.IPAddressLabel.Location = new System.Drawing.Point(15, 25);
            this.IPAddressLabel.Name = "IPAddressLabel";
            this.IPAddressLabel.Size = new System.Drawing.Size(0, 12);
            this.IPAddressLabel.TabIndex = 5;
            // 
            // ManualDNSGroupBox
            // 
            this.ManualDNSGroupBox.Controls.Add(this.ManualDNSTextBox);
            this.ManualDNSGroupBox.Controls.Add(this.ManualDNSLabel);
            this.ManualDNSGroupBox.Location = new System.Drawing.Point(40, 201);
            this.ManualDNSGroupBox.Name = "ManualDNSGroupBox";
            this.ManualDNSGroupBox.Size = new System.Drawing.Size(361, 52);
            this.ManualDNSGroupBox.TabIndex = 14;
            this.ManualDNSGroupBox.TabStop = false;
            // 
            // ManualDNSTextBox
            // 
            this.ManualDNSTextBox.IpText = "...";
            this.ManualDNSTextBox.Location = new System.Drawing.Point(180, 22);
            this.ManualDNSTextBox.Name = "ManualDNSTextBox";
            this.ManualDNSTextBox.Size = new System.Drawing.Size(159, 21);
            this.ManualDNSTextBox.TabIndex = 16;
            this.ManualDNSTextBox.Tag = "0";
            // 
            // ManualDNSLabel
            // 
            this.ManualDNSLabel.AutoSize = true;
            this.ManualDNSLabel.Location = new System.Drawing.Point(15, 25);
            this.ManualDNSLabel.Name = "ManualDNSLabel";
            this.ManualDNSLabel.Size = new System.Drawing.Size(0, 12);
            this.ManualDNSLabel.TabIndex = 15;
            // 
            // ReadButton
            // 
            this.ReadButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.ReadButton.Location = new System.Drawing.Point(265, 265);
            this.ReadButton.Name = "ReadButton";
            this.ReadButton.Size = new System.Drawing.Size(100, 25);
            this.ReadButton.TabIndex = 18;
            this.ReadButton.Text = "読出し";
            this.ReadButton.UseVisualStyleBackColor = true;
            this.ReadButton.Click += new System.EventHandler(this.ReadButton_Click);
            // 
            // RegistButton
            // 
            this.RegistButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.RegistButton.Location = new System.Drawing.Point(375, 265);
            this.RegistButton.Name = "RegistButton";
            this.RegistButton.Size = new System.Drawing.Size(100, 25);
            this.RegistButton.TabIndex = 19;
            this.RegistButton.Text = "登録";
            this.RegistButton.UseVisualStyleBackColor = true;
            this.RegistButton.Click += new System.EventHandler(this.RegistButton_Click);
            // 
            // BackButton
            // 
            this.BackButton.Anchor = ((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.BackButton.Location = new System.Drawing.Point(15, 265);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(100, 25);
            this.BackButton.TabIndex = 17;
            this.BackButton.Text = "戻る";
            this.BackButton.UseVisualStyleBackColor = true;
            this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // IPAddressPanel
            // 
            this.IPAddressPanel.BackColor = System.Drawing.Color.Transparent;
            this.IPAddressPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.IPAddressPanel.Controls.Add(this.ManualIPRadioButton);
            this.IPAddressPanel.Controls.Add(this.AutoIPRadioButton);
            this.IPAddressPanel.Location = new System.Drawing.Point(50, 28);
            this.IPAddressPanel.Name = "IPAddressPanel";
            this.IPAddressPanel.Size = new System.Drawing.Size(190, 50);
            this.IPAddressPanel.TabIndex = 1;
            // 
            // ManualIPRadioButton
            // 
            this.ManualIPRadioButton.AutoSize = true;
            this.ManualIPRadioButton.BackColor = System.Drawing.SystemColors.Control;
            this.ManualIPRadioButton.Location = new System.Drawing.Point(5, 30);
            this.ManualIPRadioButton.Name = "ManualIPRadioButton";
            this.ManualIPRadioButton.Size = new System.Drawing.Size(14, 13);
            this.ManualIPRadioButton.TabIndex = 3;
            this.ManualIPRadioButton.TabStop = true;
            this.ManualIPRadioButton.UseVisualStyleBackColor = false;
            this.ManualIPRadioButton.CheckedChanged += new System.EventHandler(this.ManualIPRadioButton_CheckedChanged);
            // 
            // DNSPanel
            // 
            this.DNSPanel.BackColor = System.Drawing.Color.Transparent;
            this.DNSPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.DNSPanel.Controls.Add(this.ManualDNSRadioButton);
            this.DNSPanel.Controls.Add(this.AutoDNSRadioButton);
            this.DNSPanel.Location = new System.Drawing.Point(50, 170);
            this.DNSPanel.Name = "DNSPanel";
            this.DNSPanel.Size = new System.Drawing.Size(240, 50);
            this.DNSPanel.TabIndex = 11;
            // 
            // ManualDNSRadioButton
            // 
            this.ManualDNSRadioButton.AutoSize = true;
            this.ManualDNSRadioButton.BackColor = System.Drawing.SystemColors.Control;
            this.ManualDNSRadioButton.Location = new System.Drawing.Point(5, 30);
            this.ManualDNSRadioButton.Name = "ManualDNSRadioButton";
            this.ManualDNSRadioButton.Size = new System.Drawing.Size(14, 13);
            this.ManualDNSRadioButton.TabIndex = 13;
            this.ManualDNSRadioButton.TabStop = true;
            this.ManualDNSRadioButton.UseVisualStyleBackColor = false;
            this.ManualDNSRadioButton.CheckedChanged += new System.EventHandler(this.ManualDNSRadioButton_CheckedChanged);
            // 
            // AutoDNSRadioButton
            // 
            this.AutoDNSRadioButton.AutoSize = true;
            this.AutoDNSRadioButton.BackColor = System.Drawing.SystemColors.Control;
            this.AutoDNSRadioButton.Location = new System.Drawing.Point(5, 10);
            this.AutoDNSRadioButton.Name = "AutoDNSRadioButton";
            this.AutoDNSRadioButton.Size = new System.Drawing.Size(14, 13);
            this.AutoDNSRadioButton.TabIndex = 12;
            this.AutoDNSRadioButton.TabStop = true;
            this.AutoDNSRadioButton.UseVisualStyleBackColor = false;
            this.AutoDNSRadioButton.CheckedChanged += new System.EventHandler(this.AutoDNSRadioButton_CheckedChanged);
            // 
            // NetworkMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DNSPanel);
            this.Controls.Add(this.IPAddressPanel);
            this.Controls.Add(this.RegistButton);
            this.Controls.Add(this.BackButton);
            this.Controls.Add(this.ReadButton);
            this.Controls.Add(this.ManualDNSGroupBox);
            this.Controls.Add(this.OperationLabel);
            this.Controls.Add(this.ManualIPGroupBox);
            this.Name = "NetworkMenu";
            this.ManualIPGroupBox.ResumeLayout(false);
            this.ManualIPGroupBox.PerformLayout();
            this.ManualDNSGroupBox.ResumeLayout(false);
            this.ManualDNSGroupBox.PerformLayout();
            this.IPAddressPanel.ResumeLayout(false);
            this.IPAddressPanel.PerformLayout();
            this.DNSPanel.ResumeLayout(false);
            this.DNSPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
