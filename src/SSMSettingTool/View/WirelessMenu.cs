/*
 * Runs the wireless settings screen. It reads the network and wireless-security settings from the
 * device through SensorManager, shows them, checks what the user types for SSID and passphrase,
 * and writes them back to the device as one fixed-layout string. DrowView fills the controls from
 * the device; it runs at construction and again after each write. ExecReflectionParameters and
 * UpdateWirelessMenuView then lay values handed over by navigation on top of that. IsRegist
 * decides whether the register button is enabled, and the handlers call it after each change.
 * Passphrase entry depends on the shared fields oldPassPhrase, PassPhraseChangeFlg and
 * ExecPassPhraseCheckFlg, which the text, key and combo-box handlers read and reset, so the order
 * in which those fields are set matters.
 */
using System;
using System.Configuration;
using System.Text;
using System.Timers;
using System.Threading;
using System.Windows.Forms;

using SSMSettingTool.Manager;
using SSMSettingTool.Navigator;
using SSMSettingTool.Utility;

namespace SSMSettingTool.View
{
    /// <summary>
    /// 無線メニュー画面
    /// </summary>
    [View(ViewIds.WirelessMenu)]
    public partial class WirelessMenu : BaseView
    {
        //-------------------------------------------
        // 定数定義
        //-------------------------------------------
        /// <summary>
        /// 無線メニュー画面 キー(画面名)
        /// </summary>
        private const string KeyWirelessMenu = "WirelessMenu";

        /// <summary>
        /// 操作説明1(キー)
        /// </summary>
        private const string KeyWirelessMenuOperation1 = "WirelessMenuOperation1";

        /// <summary>
        /// 操作説明2(キー)
        /// </summary>
        private const string KeyWirelessMenuOperation2 = "WirelessMenuOperation2";

        /// <summary>
        /// 操作説明3(キー)
        /// </summary>
        private const string KeyWirelessMenuOperation3 = "WirelessMenuOperation3";

        /// <summary>
        /// 設定状態(キー)
        /// </summary>
        private const string KeySettingStatus = "SettingStatus";

        /// <summary>
        /// ネットワーク(キー)
        /// </summary>
        private const string KeyAddressInfo = "AddressInfo";

        /// <summary>
        /// SSID(キー)
        /// </summary>
        private const string KeySSIDInfo = "SSIDInfo";

        /// <summary>
        /// 暗号化タイプ(キー)
        /// </summary>
        private const string KeyEncryptType = "EncryptType";

        /// <summary>
        /// パスフレーズ(キー)
        /// </summary>
        private const string KeyPassPhrase = "PassPhrase";

        /// <summary>
        /// 暗号化タイプ数(キー)
        /// </summary>
        private const string KeyEncryptNum = "EncryptNum";

        /// <summary>
        /// 入力タイプ(キー)
        /// </summary>
        private const string KeyInputType = "InputType";

        /// <summary>
        /// WPSの状態(キー)
        /// </summary>
        private const string KeyIsWPS = "IsWPS";

        /// <summary>
        /// 手動の状態(キー)
        /// </summary>
        private const string KeyIsNotWPS = "IsNotWPS";

        /// <summary>
        /// DHCPの状態(キー)
        /// </summary>
        private const string KeyIsDHCP = "IsDHCP";

        /// <summary>
        /// 固定IPの状態(キー)
        /// </summary>
        private const string KeyIsNotDHCP = "IsNotDHCP";
        //-------------------------------------------

        //-------------------------------------------
        // メンバ変数
        //-------------------------------------------
        /// <summary>
        /// 暗号化タイプComboBox 選択値
        /// </summary>
        private int selectIndex = 0;

        /// <summary>
        /// 遷移元画面ID
        /// </summary>
        private ViewIds srcid = ViewIds.None;

        /// <summary>
        /// SSID
        /// </summary>
        private String Ssid = null;

        /// <summary>
        /// パスフレーズ
        /// </summary>
        private String PassPhrase = null;

        /// <summary>
        /// パスフレーズ変更判定
        /// </summary>
        private Boolean PassPhraseChangeFlg = false;

        /// <summary>
        /// パスフレーズ実行判定
        /// </summary>
        private Boolean ExecPassPhraseCheckFlg = false;

        /// <summary>
        /// 入力タイプComboBox 選択値
        /// </summary>
        private int InputTypeSelectIndex = 0;

        /// <summary>
        /// 入力タイプにてAsciiで入力した場合のPassPhraseの最大入力値
        /// </summary>
        private System.Collections.Generic.List<int> asciiMaxtbl = null;

        /// <summary>
        /// 入力タイプにてHexで入力した場合のPassPhraseの最大入力値
        /// </summary>
        private System.Collections.Generic.List<int> hexMaxtbl = null;

        /// <summary>
        /// 過去のSSID
        /// </summary>
        private String oldSsid;

        /// <summary>
        /// 過去のパスフレーズ文字列
        /// </summary>
        private String oldPassPhrase;

        /// <summary>
        /// UtilityTools
        /// </summary>
        private SSMSettingTool.Utility.UtilityTools utilityTools = null;
        //-------------------------------------------

        /// <summary>
        /// 無線メニュー画面
        /// </summary>
        public WirelessMenu()
        {
            //-------------------------------------------
            // マウスカーソル設定
            //-------------------------------------------
            this.Cursor = Cursors.Default;

            //-------------------------------------------
            // 初期化
            //-------------------------------------------
            InitializeComponent();
            // UtilityTools is built with the logManager member. In this class utilityTools is used
            // only for the ASCII test on the passphrase read from the device; the character checks
            // on typed text go through utility.
            utilityTools = new UtilityTools(logManager);

            PauseUsbMonitor = false;
            // These are per-encryption-index limits for PassPhraseTextBox.MaxLength, looked up by
            // ClearPassPhrase with the selected encryption index. Each list has six entries, so
            // the encryption list must not offer more than six items. Index 1 allows 13 ASCII or
            // 26 hex characters. Every other index allows 63 ASCII or 64 hex characters, the same
            // upper lengths IsRegist accepts for nonzero indexes.
            this.asciiMaxtbl = new System.Collections.Generic.List<int>() { 63, 13, 63, 63, 63, 63 };
            this.hexMaxtbl = new System.Collections.Generic.List<int>() { 64, 26, 64, 64, 64, 64 };

            //-------------------------------------------
            // View描画
            //-------------------------------------------
            this.DrowView();

            //-------------------------------------------
            // ログ
            //-------------------------------------------
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status, "無線設定画面 遷移");
            // Logs the values DrowView has just loaded from the device, so the log records the
            // state shown on entry.
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status, "[設定状態] " + this.SettingStatusTextBox.Text);
            // Flattens the multi-line address box for the log: tabs and spaces are removed, each
            // line break becomes two spaces, and the leading spaces left by the initial blank line
            // are trimmed. A box of "\r\nIPアドレス\t    ：a.b.c.d\r\n…" logs as "IPアドレス：a.b.c.d  …".
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status, "[ネットワーク] " + this.DHCPTextBox.Text + "(" +
                                                                                            this.AddressInfoTextBox.Text.Replace("\t", "").Replace(" ", "").Replace("\r\n", "  ").TrimStart(' ') + ")");
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status, "[SSID] " + this.SSIDInfoTextBox.Text);
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status, "[暗号化タイプ]" + EncryptTypeComboBox.Text);
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status, "[入力タイプ] " + InputTypeComboBox.Text);

            // RegistButton_Click and SSIDSearchButton_Click also select this button when they
            // finish, so focus returns to the same place after each action.
            SSIDSearchButton.Focus();
            
            InputTypeComboBox.TextChanged += delegate(object s, EventArgs e)
            {

            };

            EncryptTypeComboBox.TextChanged += delegate(object s, EventArgs e)
            {

            };
        }


        /// <summary>
        /// 画面IDを取得する
        /// </summary>
        /// <returns></returns>
        public override ViewIds GetViewIds()
        {
            return ViewIds.WirelessMenu;
        }

        /// <summary>
        /// メニュー文字列を取得する
        /// </summary>
        /// <returns></returns>
        public override string GetMenuString(ViewIds id)
        {
            // The menu text comes from the "WirelessMenu" app setting whatever id is passed. A
            // missing key gives null.
            return ConfigurationSettings.AppSettings[WirelessMenu.KeyWirelessMenu];
        }

        /// <summary>
        /// 遷移元IDセット
        /// 本画面へ遷移する際の前画面のViewIdが渡されるため、トラッキング等に使用可能
        /// </summary>
        /// <returns></returns>
        public override void ExecSetSrcViewID(ViewIds srcid)
        {
            //本クラスで処理を記述
            this.srcid = srcid;

            // The SSID box is overwritten only when a non-empty SSID arrived through
            // ExecReflectionParameters; otherwise the value DrowView read stays. Setting the text
            // runs SSIDInfoTextBox_TextChanged, which validates it and updates the register
            // button.
            if ((this.Ssid == null) || (String.IsNullOrEmpty(this.Ssid))) { }
            else {
                this.SSIDInfoTextBox.Text = this.Ssid;
            }
            // Re-applies the stored encryption index. If it differs from the current selection,
            // EncryptTypeComboBox_SelectedIndexChanged runs and ClearPassPhrase resets the
            // passphrase limit and text. selectIndex must be a valid item index, or the setter or
            // the table lookup throws.
            this.EncryptTypeComboBox.SelectedIndex = this.selectIndex;
        }

        /// <summary>
        /// パラメータ反映メソッド
        /// このメソッドは画面遷移した際にオブジェクトの変更値を反映します。
        /// </summary>
        public override void ExecReflectionParameters()
        {
            // Without parameters the screen keeps what DrowView read, and UpdateWirelessMenuView
            // is not run.
            if (this.Parameters == null)
                return;

            //本クラスで処理を記述
            this.Ssid = this.Parameters[0].ToString();
            // Parameters[1] is the encryption index. If it does not parse, TryParse leaves
            // selectIndex at 0, the index IsRegist treats as needing no passphrase.
            int.TryParse(this.Parameters[1].ToString(), out this.selectIndex);
            
            // Four parameters come in the order AddressInfoButton_Click passes them: SSID,
            // encryption index, input-type index, passphrase. With two parameters,
            // InputTypeSelectIndex and PassPhrase keep their earlier values.
            if (this.Parameters.Length == 4) { 
                int.TryParse(this.Parameters[2].ToString(), out InputTypeSelectIndex);
                this.PassPhrase = this.Parameters[3].ToString();
            }
            
            this.UpdateWirelessMenuView();
        }
        
        #region 描画関連

        /// <summary>
        /// View描画
        /// </summary>
        private void DrowView()
        {
            //-------------------------------------------
            // 共通読み込み
            //-------------------------------------------
            this.SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadNetwork, string.Empty);

            // An empty IsWps or the manual-setting value counts as manual mode; any other value
            // counts as WPS, and the input fields get the Control background colour. In both
            // branches the SSID box stays enabled and editable.
            if (string.IsNullOrEmpty(this.SensorManager.IsWps) || this.SensorManager.IsWps.Equals(ConstValue.C_MANUAL_SETTING))
            {
                this.SettingStatusTextBox.Text = ConfigurationSettings.AppSettings[WirelessMenu.KeyIsNotWPS];

                //-------------------------------------------
                // 無線機能のView状態を設定
                //-------------------------------------------
                this.DHCPTextBox.Enabled = true;
                this.SSIDInfoTextBox.Enabled = true;
                this.SSIDInfoTextBox.ReadOnly = false;
                // In manual mode the address box is enabled only when DHCP is empty or
                // C_INVALID_DHCP. This is the same test that picks the fixed-IP caption further
                // down.
                if (string.IsNullOrEmpty(this.SensorManager.IsDHCP) || this.SensorManager.IsDHCP.Equals(ConstValue.C_INVALID_DHCP))
                {
                    this.AddressInfoTextBox.Enabled = true;
                }
                else
                {
                    this.AddressInfoTextBox.Enabled = false;
                }

                this.SSIDInfoTextBox.BackColor = System.Drawing.SystemColors.Window;
                this.EncryptTypeComboBox.BackColor = System.Drawing.SystemColors.Window;
                this.InputTypeComboBox.BackColor = System.Drawing.SystemColors.Window;
                this.PassPhraseTextBox.BackColor = System.Drawing.SystemColors.Window;
            }
            else
            {
                this.SettingStatusTextBox.Text = ConfigurationSettings.AppSettings[WirelessMenu.KeyIsWPS];

                //-------------------------------------------
                // 有線機能のView状態を設定
                //-------------------------------------------
                this.AddressInfoTextBox.Enabled = false;
                this.DHCPTextBox.Enabled = false;
                this.SSIDInfoTextBox.Enabled = true;
                this.SSIDInfoTextBox.ReadOnly = false;

                this.SSIDInfoTextBox.BackColor = System.Drawing.SystemColors.Control;
                this.EncryptTypeComboBox.BackColor = System.Drawing.SystemColors.Control;
                this.InputTypeComboBox.BackColor = System.Drawing.SystemColors.Control;
                this.PassPhraseTextBox.BackColor = System.Drawing.SystemColors.Control;

            }


            if (string.IsNullOrEmpty(this.SensorManager.IsDHCP) || this.SensorManager.IsDHCP.Equals(ConstValue.C_INVALID_DHCP))
            {
                this.DHCPTextBox.Text = ConfigurationSettings.AppSettings[WirelessMenu.KeyIsNotDHCP];
            }
            else
            {
                this.DHCPTextBox.Text = ConfigurationSettings.AppSettings[WirelessMenu.KeyIsDHCP];
            }

            // The address text starts with a line break, so the first address line sits one row
            // down inside the box.
            this.AddressInfoTextBox.Text = "\r\n";

            string appendStr = "";
            if (string.IsNullOrEmpty(this.SensorManager.IpAddress))
            {
                AddressInfoTextBox.Text += "IPアドレス	    ：" + string.Empty + "\r\n";
            }
            else
            {
                // IpAddress is read as four 3-character groups, so it must hold at least 12
                // characters or Substring throws. Each group passes through ReplaceZero and gets a
                // dot, giving "r1.r2.r3.r4."; the trailing dot is cut off when the line is
                // written.
                for (int loop = 0; loop < 4; loop++)
                {
                    appendStr += utility.ReplaceZero(this.SensorManager.IpAddress.Substring(loop * 3, 3)) + ".";
                }
                // If all four groups come back as "0", the line is written with an empty value,
                // the same as a missing address.
                if (appendStr == "0.0.0.0.")
                {
                    AddressInfoTextBox.Text += "IPアドレス	    ：\r\n";
                }
                else
                {
                    AddressInfoTextBox.Text += "IPアドレス	    ：" + appendStr.Substring(0, appendStr.Length - 1) + "\r\n";
                }
            }

            appendStr = "";
            // Uses the same 12-character, four-group conversion as the IP address.
            if (string.IsNullOrEmpty(this.SensorManager.SubNetMask))
            {
                this.AddressInfoTextBox.Text += "サブネットマスク ：" + string.Empty + "\r\n";
            }
            else
            {
                for (int loop = 0; loop < 4; loop++)
                {
                    appendStr += utility.ReplaceZero(this.SensorManager.SubNetMask.Substring(loop * 3, 3)) + ".";
                }
                if (appendStr == "0.0.0.0.")
                {
                    AddressInfoTextBox.Text += "サブネットマスク ：\r\n";
                }
                else
                {
                    AddressInfoTextBox.Text += "サブネットマスク ：" + appendStr.Substring(0, appendStr.Length - 1) + "\r\n";
                }
            }

            appendStr = "";
            // Same conversion again. The gateway line is the last one and gets no line break.
            if (string.IsNullOrEmpty(this.SensorManager.DeffaultGateway))
            {
                this.AddressInfoTextBox.Text += "ゲートウェイ	    ：";
            }
            else
            {
                for (int loop = 0; loop < 4; loop++)
                {
                    appendStr += utility.ReplaceZero(this.SensorManager.DeffaultGateway.Substring(loop * 3, 3)) + ".";
                }
                if (appendStr == "0.0.0.0.")
                {
                    this.AddressInfoTextBox.Text += "ゲートウェイ	    ：";
                }
                else
                {
                    this.AddressInfoTextBox.Text += "ゲートウェイ	    ：" + appendStr.Substring(0, appendStr.Length - 1);
                }
            }

            // All captions come from app settings, so a missing key leaves that caption empty.
            this.Operation1Label.Text = ConfigurationSettings.AppSettings[WirelessMenu.KeyWirelessMenuOperation1];
            this.Operation2Label.Text = ConfigurationSettings.AppSettings[WirelessMenu.KeyWirelessMenuOperation2];
            this.Operation3Label.Text = ConfigurationSettings.AppSettings[WirelessMenu.KeyWirelessMenuOperation3];
            this.SettingStatusLabel.Text = ConfigurationSettings.AppSettings[WirelessMenu.KeySettingStatus];
            this.AddressInfoLabel.Text = ConfigurationSettings.AppSettings[WirelessMenu.KeyAddressInfo];
            this.SSIDInfoLabel.Text = ConfigurationSettings.AppSettings[WirelessMenu.KeySSIDInfo];
            this.EncryptTypeLabel.Text = ConfigurationSettings.AppSettings[WirelessMenu.KeyEncryptType];
            this.PassPhraseLabel.Text = ConfigurationSettings.AppSettings[WirelessMenu.KeyPassPhrase];
            this.InputTypeLabel.Text = ConfigurationSettings.AppSettings[WirelessMenu.KeyInputType];

            //-------------------------------------------
            // ComboBox
            //-------------------------------------------
            this.InputTypeComboBox.Items.Clear();
            // Exactly two input types are loaded, from InputType0 and InputType1. Everywhere in
            // this class index 0 means ASCII entry and any other index means hex entry.
            for (int loop = 0; loop < 2; loop++)
            {
                this.InputTypeComboBox.Items.Add(ConfigurationSettings.AppSettings[WirelessMenu.KeyInputType + loop]);
            }
            // When this actually changes the selection, InputTypeComboBox_SelectedIndexChanged
            // runs ClearPassPhrase and leaves the passphrase unmasked and flagged as changed,
            // until the device values below reset those flags.
            this.InputTypeComboBox.SelectedIndex = 0;
            this.InputTypeComboBox.Update();
            InputTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

            int encryptTypeCount = 0;
            // A missing or non-numeric EncryptNum leaves the count at 0 and the list empty. The
            // count must not exceed six, the length of asciiMaxtbl and hexMaxtbl, because
            // ClearPassPhrase indexes them by the selected item.
            int.TryParse(ConfigurationSettings.AppSettings[WirelessMenu.KeyEncryptNum], out encryptTypeCount);

            this.EncryptTypeComboBox.Items.Clear();
            for (int loop = 0; loop < encryptTypeCount; loop++)
            {
                this.EncryptTypeComboBox.Items.Add(ConfigurationSettings.AppSettings[WirelessMenu.KeyEncryptType + loop]);
            }

            // If the security read does not return C_GET_NORMAL, the SSID, encryption and
            // passphrase controls keep their current contents. Only the register button state is
            // recomputed.
            if (this.SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadWirelessSecurity, string.Empty) != ConstValue.C_GET_NORMAL)
            {
                this.IsRegist();
            }
            else
            {
                // Null characters in the device SSID are removed before display. The text change
                // runs the SSID validation.
                this.SSIDInfoTextBox.Text = this.SensorManager.Ssid.Replace("\0", string.Empty);
                // EncryptionType is parsed straight into selectIndex. On failure TryParse sets it
                // to 0, and the combo box selection is left as it was.
                if (!int.TryParse(this.SensorManager.EncryptionType, out this.selectIndex))
                {
                    this.IsRegist();
                }
                else
                {
                    // This can fire EncryptTypeComboBox_SelectedIndexChanged, whose
                    // ClearPassPhrase empties the passphrase box. That is why the device
                    // passphrase is written into the box only after this line. The parsed value
                    // must be a valid item index or the setter throws.
                    this.EncryptTypeComboBox.SelectedIndex = this.selectIndex;
                    this.EncryptTypeComboBox.Update();
                    EncryptTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;

                    // oldPassPhrase is set before the box text, so PassPhraseTextBox_TextChanged
                    // compares against the device value and not a stale one.
                    this.oldPassPhrase = this.SensorManager.PassPhrase;
                    // An empty or all-ASCII device passphrase is shown as it is, in ASCII mode.
                    // Otherwise the input type switches to hex, which runs its own
                    // ClearPassPhrase, and the hex form from PassPhraseHex is shown.
                    if ((this.SensorManager.PassPhrase == "") || (this.SensorManager.PassPhrase == String.Empty)
                        || utilityTools.isAsciiAll(SensorManager.PassPhrase))
                    {
                        this.PassPhraseTextBox.Text = this.SensorManager.PassPhrase;
                    }
                    else
                    {
                        this.InputTypeComboBox.SelectedIndex = 1;
                        this.PassPhraseTextBox.Text = this.SensorManager.PassPhraseHex;
                    }
                    // Whatever the handlers fired above have done, the passphrase ends masked and
                    // flagged unchanged. The first key press then replaces it through
                    // PassPhraseTextBox_KeyPress instead of editing the hidden value.
                    this.ExecPassPhraseCheckFlg = true;
                    this.PassPhraseChangeFlg = false;
                    this.PassPhraseTextBox.PasswordChar = '*';
                    IsRegist();
                }
            }
        }

        /// <summary>
        /// 無線設定画面更新
        /// 前画面(無線SSID選択画面）から受け取ったパラメータで表示を更新する
        /// </summary>
        private void UpdateWirelessMenuView()
        {
            int encryptionTypeInt = 0;
            string valueStr;

            // With no parameters the SSID and passphrase are taken from SensorManager and shown
            // masked and flagged unchanged.
            if (this.Parameters == null)
            {
                this.SSIDInfoTextBox.Text = SensorManager.Ssid;
                // The chained assignment runs right to left. oldPassPhrase is set first, so the
                // TextChanged fired by the box assignment already sees the new value as the last
                // good one.
                valueStr = PassPhraseTextBox.Text = this.oldPassPhrase = SensorManager.PassPhrase;
                PassPhraseTextBox.PasswordChar = '*';
                ExecPassPhraseCheckFlg = true;
                PassPhraseChangeFlg = false;
            }
            else
            {
                if (this.Parameters.Length == 2)
                {
                    encryptionTypeInt = 0;
                    int.TryParse(this.Parameters[1].ToString(), out encryptionTypeInt);
                    // Only indexes 0 to 5 are applied, matching the six entries of the MaxLength
                    // tables; any other value leaves the current selection.
                    if (encryptionTypeInt >= 0 && encryptionTypeInt <= 5)
                        this.EncryptTypeComboBox.SelectedIndex = encryptionTypeInt;
                    this.SSIDInfoTextBox.Text = this.Parameters[0].ToString();
                    // A network passed with only SSID and encryption index starts with an empty
                    // passphrase, masked and flagged unchanged.
                    valueStr = this.PassPhraseTextBox.Text = this.oldPassPhrase = string.Empty;
                    ExecPassPhraseCheckFlg = true;
                    PassPhraseTextBox.PasswordChar = '*';
                    PassPhraseChangeFlg = false;
                }
                else if (this.Parameters.Length == 4)
                {
                    // This can fire InputTypeComboBox_SelectedIndexChanged, whose ClearPassPhrase
                    // already writes PassPhrase into the box, unmasks it and flags it changed. The
                    // masking and flag are decided again below.
                    this.InputTypeComboBox.SelectedIndex = InputTypeSelectIndex;                    
                    ExecPassPhraseCheckFlg = true;
                    PassPhraseChangeFlg = true;
                    // pass is the box text before PassPhrase is written. If it already equals
                    // PassPhrase, for example after the ClearPassPhrase above, the value is masked
                    // and flagged unchanged. Otherwise it stays visible and editable.
                    String pass = PassPhraseTextBox.Text;
                    valueStr = this.PassPhraseTextBox.Text = this.oldPassPhrase = PassPhrase;
                    if (pass == PassPhrase)
                    {
                        this.PassPhraseTextBox.PasswordChar = '*';
                        this.PassPhraseChangeFlg = false;
                    }
                    else
                    {
                        this.PassPhraseTextBox.PasswordChar = '\0';
                        this.PassPhraseChangeFlg = true;
                    }
                }
            }
            EncryptTypeComboBox.Update();
        }

        #endregion

        #region イベント関連

        /// <summary>
        /// 登録ボタン押下可能判定
        /// </summary>
        /// <returns></returns>
        private Boolean IsRegist()
        {
            // An empty SSID always disables registering, and encryption index 0 enables it
            // whatever the passphrase holds. Every other index depends on the passphrase length
            // for the current input type.
            if (!(this.SSIDInfoTextBox.Text.Length > 0))
            {
                this.RegistButton.Enabled = false;
                return false;
            }
            else if (this.selectIndex == 0)
            {
                this.RegistButton.Enabled = true;
                return true;
            }
            else {
                // Only lengths are checked here; the character rules are applied while typing in
                // PassPhraseTextBox_TextChanged. Examples: ASCII with index 1 accepts 5 or 13
                // characters; ASCII with index 2 accepts 8 to 63. Hex with index 1 accepts 10 or
                // 26, twice the ASCII lengths, and hex with any other index needs exactly 64.
                if (this.InputTypeComboBox.SelectedIndex == 0)
                {
                    if (this.selectIndex == 1)
                    {
                        if (this.PassPhraseTextBox.Text.Length == 5 || this.PassPhraseTextBox.Text.Length == 13)
                        {
                            this.RegistButton.Enabled = true;
                            return true;
                        }
                    }
                    else
                    {
                        if (this.PassPhraseTextBox.Text.Length >= 8 && this.PassPhraseTextBox.Text.Length <= 63)
                        {
                            this.RegistButton.Enabled = true;
                            return true;
                        }
                    }
                }
                else
                {
                    if (this.selectIndex == 1)
                    {
                        if (this.PassPhraseTextBox.Text.Length == 10 || this.PassPhraseTextBox.Text.Length == 26)
                        {
                            this.RegistButton.Enabled = true;
                            return true;
                        }
                    }
                    else
                    {
                        if (this.PassPhraseTextBox.Text.Length == 64)
                        {
                            this.RegistButton.Enabled = true;
                            return true;
                        }
                    }

                }
            }
            // Any length that matched no rule falls through to here and disables the button.
            this.RegistButton.Enabled = false;            
            return false;
        }

        /// <summary>
        /// 暗号化タイプの変更に伴う入力タイプ・パスフレーズの入力クリア
        /// </summary>
        /// <param name="index">暗号化タイプインデックス</param>
        private void ClearPassPhrase(int index) {
            // index must be 0 to 5. A value of -1 (nothing selected) or a larger index makes the
            // list lookup throw. Input type 0 takes the ASCII limit; any other input type takes
            // the hex limit.
            if (InputTypeComboBox.SelectedIndex == 0)
                this.PassPhraseTextBox.MaxLength = this.asciiMaxtbl[index];
            else
                this.PassPhraseTextBox.MaxLength = this.hexMaxtbl[index];
            // The box is emptied and then refilled with PassPhrase, the value received through
            // ExecReflectionParameters, when that value is non-empty. MaxLength limits only what
            // is typed, so a longer PassPhrase is still shown in full.
            this.PassPhraseTextBox.Text = String.Empty;
            if (!String.IsNullOrEmpty(PassPhrase))
                this.PassPhraseTextBox.Text = PassPhrase;
            this.PassPhraseTextBox.Update();
            IsRegist();
        }

        /// <summary>
        /// 戻るボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void BackButton_Click(object sender, EventArgs e)
        {
            // The back button stays disabled and the cursor stays as a wait cursor, because the
            // screen is being left.
            StopUsbMonitor = true;

            //-------------------------------------------
            // 画面遷移中の多重操作禁止
            //-------------------------------------------
            this.BackButton.Enabled = false;

            //-------------------------------------------
            // マウスカーソル設定
            //-------------------------------------------
            this.Cursor = Cursors.WaitCursor;

            //-------------------------------------------
            // 遷移ログ
            //-------------------------------------------
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status, "無線設定画面 戻るボタン押下");

            //-------------------------------------------
            // 画面遷移
            //-------------------------------------------
            this.navigator.Navigate(ViewIds.TopMenu);
        }

        /// <summary>
        /// 登録ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RegistButton_Click(object sender, EventArgs e)
        {
            //-------------------------------------------
            // 画面遷移中の多重操作禁止
            //-------------------------------------------
            this.RegistButton.Enabled = false;

            //-------------------------------------------
            // マウスカーソル設定
            //-------------------------------------------
            this.Cursor = Cursors.WaitCursor;

            //-------------------------------------------
            // 遷移元ログ
            //-------------------------------------------
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status, "無線設定画面 遷移");
            // Logs the same values as the constructor, so the log records what is about to be
            // written.
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status, "[設定状態] " + this.SettingStatusTextBox.Text);
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status, "[ネットワーク] " + this.DHCPTextBox.Text + "(" +
                                                                                            this.AddressInfoTextBox.Text.Replace("\t", "").Replace(" ", "").Replace("\r\n", "  ").TrimStart(' ') + ")");
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status, "[SSID] " + this.SSIDInfoTextBox.Text);
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status, "[暗号化タイプ]" + EncryptTypeComboBox.Text);
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status, "[入力タイプ] " + InputTypeComboBox.Text);

            // SettingTime is set before the write, whether or not the write succeeds.
            SensorManager.SettingTime = DateTime.Now;

            NotifyResultTypes eNotifyTypes;

            //SSID
            string securityData = "";
            // The SSID is followed by 32 C_COMPLETION_NULL characters and cut to 32, so it always
            // takes exactly 32 characters. A 4-character SSID becomes those 4 characters plus 28
            // fill characters; any longer text is cut at 32.
            byte[] ssidPadding = new byte[32];
            for (int i = 0; i < 32; i++)
            {
               ssidPadding[i] = ConstValue.C_COMPLETION_NULL;
            }

            string rawData = SSIDInfoTextBox.Text + System.Text.Encoding.ASCII.GetString(ssidPadding);
            securityData = rawData.Substring(0, 32);

            //暗号化方式
            int encryptTypeCount = 0;
            int.TryParse(ConfigurationSettings.AppSettings[WirelessMenu.KeyEncryptNum], out encryptTypeCount);

            // The code is found by matching the combo box text against EncryptType0 to
            // EncryptTypeN-1 and taking EncryptTypeCode with the same number. If no item matches,
            // two spaces are sent.
            string encryptTypeCode = "  ";
            for (int loop = 0; loop < encryptTypeCount; loop++)
            {
                string encryptConfKey = WirelessMenu.KeyEncryptType + loop.ToString();
                if (EncryptTypeComboBox.Text.Equals(ConfigurationSettings.AppSettings[encryptConfKey]))
                {
                    string encryptCodeKey = "EncryptTypeCode" + loop.ToString();
                    encryptTypeCode = ConfigurationSettings.AppSettings[encryptCodeKey];
                    break;
                }
            }
            securityData += encryptTypeCode;
            

            //暗号鍵
            byte[] keyBytes = new byte[65];
            byte[] passPhraseBytes = new byte[64];

            string value = "";
            value = PassPhraseTextBox.Text;
            // ASCII layout: the length byte is 0 for empty text, the text length up to 63, or 63
            // for 64 or more characters. Up to 63 passphrase characters follow, and the result is
            // cut to 64 characters. For example "password1" gives a length byte of 9, its 9
            // characters and 54 fill characters.
            if (this.InputTypeComboBox.SelectedIndex == 0){
                for (int i = 0; i < 64; i++)
                {
                    if (i == 0)
                    {
                        if (value.Length == 0)
                        {
                            keyBytes[i] = byte.Parse("0");
                        }
                        else if (!(value.Length < 64))
                        {
                            keyBytes[i] = byte.Parse("63");
                        }
                        else
                        {
                            keyBytes[i] = byte.Parse(value.Length.ToString());
                        }
                    }
                    else
                    {
                        keyBytes[i] = ConstValue.C_COMPLETION_NULL;
                    }
                }                
                // CopyTo needs the encoded bytes to fit in the 64 slots after slot 0. Cutting to
                // 63 characters keeps ASCII text within that.
                passPhraseBytes = System.Text.Encoding.Default.GetBytes(value.Length >= 64 ? value.Substring(0, 63) : value); 
                passPhraseBytes.CopyTo(keyBytes, 1);
                securityData += System.Text.Encoding.Default.GetString(keyBytes).Substring(0, 64);
            }
            else
            {
                // Hex layout: the length byte is half the digit count (32 for 64 or more digits),
                // so 26 digits give 13. Up to 64 digit characters follow. Here 65 characters are
                // taken, so slot 64 is included, and the marker "HEX" is appended. A shorter key
                // sends slot 64 as zero, not as a fill character.
                for (int i = 0; i < 64; i++)
                {
                    if (i == 0)
                    {
                        if (value.Length == 0)
                        {
                            keyBytes[i] = byte.Parse("0");
                        }
                        else if (!(value.Length < 64))
                        {
                            keyBytes[i] = byte.Parse("32");
                        }
                        else
                        {
                            keyBytes[i] = byte.Parse((value.Length / 2).ToString());
                        }
                    }
                    else
                    {
                        keyBytes[i] = ConstValue.C_COMPLETION_NULL;
                    }
                }
                passPhraseBytes = System.Text.Encoding.Default.GetBytes(value.Length >= 64 ? value.Substring(0, 64) : value);
                passPhraseBytes.CopyTo(keyBytes, 1);
                securityData += System.Text.Encoding.Default.GetString(keyBytes).Substring(0, 65);
                securityData += "HEX";
            }
                        
            // The whole string goes to the device in one SensorInstruct call. Any result other
            // than C_GET_NORMAL is reported as a failure.
            if (this.SensorManager.SensorInstruct(ConstValue.C_COMMAND_WRITE, ConstValue.WriteWirelessSecurity, securityData) == ConstValue.C_GET_NORMAL)
            {
                eNotifyTypes = NotifyResultTypes.RegistSuccess;
            }
            else
            {
                eNotifyTypes = NotifyResultTypes.RegistFailure;
            }

            // The passphrase returns to the masked, unchanged state only on success; after a
            // failure the typed value stays visible until DrowView runs.
            if (eNotifyTypes == NotifyResultTypes.RegistSuccess) { 
                PassPhraseTextBox.PasswordChar = '*';
                PassPhraseChangeFlg = false;
                ExecPassPhraseCheckFlg = true;
            }

            CommonDialog dialog = new CommonDialog(this.GetViewIds(), this.logManager, eNotifyTypes, this.SensorManager);
            dialog.ShowDialog(this);
            this.IsRegist();
            // DrowView re-reads the device. When that read succeeds, the fields show what the
            // device now reports, not what was typed.
            this.DrowView();            

            this.RegistButton.Enabled = true;
            this.SSIDSearchButton.Select();

            //-------------------------------------------
            // マウスカーソル設定
            //-------------------------------------------
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// ネットワーク設定ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AddressInfoButton_Click(object sender, EventArgs e)
        {
            // The four current values go to the network screen in the order
            // ExecReflectionParameters reads them from four parameters. This lets SSID,
            // encryption, input type and passphrase come back unchanged after the round trip.
            StopUsbMonitor = true;

            //-------------------------------------------
            // 画面遷移中の多重操作禁止
            //-------------------------------------------
            this.AddressInfoButton.Enabled = false;

            //-------------------------------------------
            // マウスカーソル設定
            //-------------------------------------------
            this.Cursor = Cursors.WaitCursor;

            //-------------------------------------------
            // 遷移ログ
            //-------------------------------------------
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status, "無線設定画面 ネットワーク設定ボタン押下");

            //-------------------------------------------
            // 画面遷移
            //-------------------------------------------
            this.navigator.Navigate(this.GetViewIds(), ViewIds.Network, SSIDInfoTextBox.Text, 
                                        EncryptTypeComboBox.SelectedIndex, InputTypeComboBox.SelectedIndex, PassPhraseTextBox.Text);
        }

        /// <summary>
        /// SSIDの検索ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SSIDSearchButton_Click(object sender, EventArgs e)
        {
            //-------------------------------------------
            // 画面遷移中の多重操作禁止
            //-------------------------------------------
            this.SSIDSearchButton.Enabled = false;

            //-------------------------------------------
            // 遷移ログ
            //-------------------------------------------
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status, "無線設定画面 検索ボタン押下");


            // The SSID search runs as a modal dialog that is given the navigator. This handler
            // resumes only after the dialog closes, then re-enables the button and sets
            // StopUsbMonitor.
            CommonDialog dialog = new CommonDialog(this.GetViewIds(), this.logManager, ViewIds.SSID, this.SensorManager, this.navigator);
            dialog.ShowDialog(this);

            this.SSIDSearchButton.Enabled = true;
            StopUsbMonitor = true;
            this.SSIDSearchButton.Select();

            //-------------------------------------------
            // マウスカーソル設定
            //-------------------------------------------
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// 暗号化タイプComboBox 変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EncryptTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox dashSender = sender as ComboBox;
            if (dashSender == null)
                return;
            
            // selectIndex is refreshed first because IsRegist and ClearPassPhrase read it. A
            // selection of -1 would reach ClearPassPhrase and fail the table lookup.
            this.selectIndex = dashSender.SelectedIndex;
            ClearPassPhrase(this.selectIndex);
        }

        /// <summary>
        /// 入力タイプComboBox 変更時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InputTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox dashSender = sender as ComboBox;
            if (dashSender == null)
                return;

            // Changing the input type keeps the encryption index but switches to the other
            // MaxLength table. The passphrase is then shown unmasked and flagged changed, so the
            // next key press edits it instead of clearing it.
            ClearPassPhrase(this.selectIndex);
            PassPhraseTextBox.PasswordChar = '\0';
            PassPhraseChangeFlg = true;
            ExecPassPhraseCheckFlg = true;
        }

        /// <summary>
        /// SSID文字チェック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SSIDInfoTextBox_TextChanged(object sender, EventArgs e)
        {
            TextBox s = sender as TextBox;

            // Empty text is always accepted and recorded as the last good SSID. Non-empty text
            // must be ASCII and pass IsInRange with C_COMPLETION_SPACE and C_COMPLETION_7E;
            // otherwise the box is reverted to oldSsid.
            if (s == null || String.IsNullOrEmpty(s.Text))
            {
                //何も書いてないとき
            }
            else
            {
                //入力文字種別およびASCIIコードチェック
                if (s == null || !utility.isAsciiAll(s.Text) || !utility.IsInRange(s.Text, ConstValue.C_COMPLETION_SPACE, ConstValue.C_COMPLETION_7E))
                {
                    // Assigning the old text runs this handler again, which records the value and
                    // runs IsRegist, so this call returns at once.
                    s.Text = this.oldSsid;
                    return;
                }
            }

            this.oldSsid = s.Text;

            IsRegist();
            
        }

        /// <summary>
        /// パスフレーズ文字チェック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PassPhraseTextBox_TextChanged(object sender, EventArgs e)
        {
            TextBox s = sender as TextBox;
            // Any text change unmasks the box. DrowView, UpdateWirelessMenuView and a successful
            // write set the mask again after writing text.
            PassPhraseTextBox.PasswordChar = '\0';

            //化け文字を除去するためにオリジナル動作
            if (!this.PassPhraseChangeFlg)
            {   
                // Unchanged mode: the box holds a stored value, so the first change replaces it
                // instead of editing it. Shorter or empty text clears the box. Otherwise the first
                // character that differs from oldPassPhrase is kept, or the last character if the
                // old text was only extended. Old "abc" with new "abXc" leaves "X"; old "abc" with
                // new "abcd" leaves "d". oldPassPhrase must not be null here.
                this.PassPhraseChangeFlg = true;
                int oldtextlength = oldPassPhrase.Length;
                int newtextlength = s.Text.Length;

                if (s == null || String.IsNullOrEmpty(s.Text) || newtextlength < oldtextlength)
                    s.Text = String.Empty;
                else
                {
                    string appendStr = "";
                    for (int i = 0; i < oldtextlength; i++) {
                        if (oldPassPhrase.Substring(i, 1) != s.Text.Substring(i, 1))
                        {
                            appendStr = s.Text.Substring(i, 1);
                            break;
                        }
                    }
                    if (appendStr == "")
                    {
                        appendStr = s.Text.Substring(s.Text.Length - 1, 1);
                    }

                    // This assignment runs the handler again with PassPhraseChangeFlg already
                    // true, so the kept character goes through the normal character checks.
                    s.Text = appendStr;
                }
                PassPhraseTextBox.SelectionStart = s.Text.Length;
                PassPhraseTextBox.SelectionLength = 0;
                this.oldPassPhrase = s.Text;
                IsRegist(); 
            }
            else if (s == null || String.IsNullOrEmpty(s.Text))
            {
                // Emptying the box in changed mode resets the last good value to empty, so a later
                // rejected entry reverts to an empty box.
                this.oldPassPhrase = string.Empty;
                IsRegist();
            }
            else
            {
                //入力文字種別およびASCIIコードチェックのオリジナル処理
                if (!utility.isAsciiAll(s.Text)) { 
                    // Non-ASCII text is reverted to the last good value and the caret moves to the
                    // end. The nested TextChanged from this assignment checks the old value again.
                    s.Text = this.oldPassPhrase;
                    PassPhraseTextBox.SelectionStart = s.Text.Length;
                }
                else
                {
                    if (this.InputTypeComboBox.SelectedIndex == 0)
                    {
                        // ASCII mode accepts only text that passes IsInRange with
                        // C_COMPLETION_SPACE and C_COMPLETION_7E; any other text is reverted.
                        if (!utility.IsInRange(s.Text, ConstValue.C_COMPLETION_SPACE, ConstValue.C_COMPLETION_7E))
                        {
                            s.Text = this.oldPassPhrase;
                            PassPhraseTextBox.SelectionStart = s.Text.Length;
                            return;
                        }
                    }
                    else
                    {
                        // Hex characters are checked with IsHexString only while
                        // ExecPassPhraseCheckFlg is true. With the flag false, any ASCII text
                        // passes in hex mode.
                        if (ExecPassPhraseCheckFlg)
                        {
                            if (!utility.IsHexString(s.Text))
                            {
                                s.Text = this.oldPassPhrase;
                                PassPhraseTextBox.SelectionStart = s.Text.Length;
                                return;
                            }
                        }
                    }



                    // Only accepted text becomes the last good value that later rejects revert to.
                    this.oldPassPhrase = s.Text;
                    IsRegist();
                }
            }
        }
        
        /// <summary>
        /// パスフレーズ文字チェック処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PassPhraseTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            TextBox s = sender as TextBox;
            // In unchanged mode the first key press empties the box before the character is
            // inserted. The TextChanged that follows switches to changed mode with oldPassPhrase
            // empty, so the typed character is checked as the start of a new passphrase. For
            // example, a masked 12-character stored passphrase followed by the key "a" leaves just
            // "a".
            if (!this.PassPhraseChangeFlg)
            {
                s.Text = "";
            }
        }

        #endregion
    }
}
