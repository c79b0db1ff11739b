/*
 * Reads a connected sensor's details and shows its sensor ID and server address, then sends the
 * user either to the top menu (Confirm) or to the change screen (Change). The constructor sends a
 * fixed series of read commands through SensorManager and then fills the read-only boxes from the
 * values SensorManager holds afterwards. The firmware version read in that series decides, through
 * utility.GetServerAddrType, whether the address is an IP shown in the IPAddressControl or a URL
 * shown in a plain text box. The same test is repeated when reading, displaying and logging, so
 * the three stay in step. On Enter, an address from the ini file that differs from the one read
 * forces the Change path.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Configuration;
using System.Diagnostics;
using SSMSettingTool.Navigator;
using SSMSettingTool.Utility;
using SSMSettingTool.Manager;

namespace SSMSettingTool.View
{
    /// <summary>
    /// センサ情報表示画面クラス
    /// </summary>
    [View(ViewIds.SensorInfoDisp)]
    public class SensorInfoDispMenu : BaseView
    {
        // サーバアドレス異常フラグ
        private bool SrvAddressChk = false;

        /// <summary>
        /// Keys into appSettings that supply this screen's menu text, instructions, field labels
        /// and Change button caption.
        /// </summary>
        private const string KeySensorInfoDispMenu = "SensorInfoDispMenu";
        private const string KeySensorInfoDispOperation1 = "SensorInfoDispOperation1";
        private const string KeySensorInfoDispOperation3 = "SensorInfoDispOperatio3";
        private const string KeyUnitID = "UnitID";
        private const string KeyDestInfo = "DestInfo";
        private const string KeyServerAddress = "ServerAddress";
        private const string KeySensorInfoChange = "SensorInfoChange";

        private const string KeyIniFileName = "IniFileName";

        /// <summary>
        /// View ID passed in through ExecSetSrcViewID.
        /// </summary>
        ViewIds srcid;

        private System.Windows.Forms.Label Operation1Label;
        private System.Windows.Forms.Label Operation2Label;
        private System.Windows.Forms.Label Operation3Label;
        private System.Windows.Forms.Label UnitIDLabel;
        private System.Windows.Forms.TextBox UnitIDTextBox;
        private System.Windows.Forms.Button ConfirmButton;
        private System.Windows.Forms.Button ChangeButton;
        private System.Windows.Forms.Label ServerAddressLabel;
        /// <summary>
        /// IP-mode address display; it sits at the same location as ServerAddressUrlTextBox, and
        /// the constructor hides whichever one the firmware's address type does not use.
        /// </summary>
        private IPAddressControl ServerAddressTextBox;
        // サーバアドレス（URL指定用）
        private System.Windows.Forms.TextBox ServerAddressUrlTextBox;


        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SensorInfoDispMenu()
        {
            // カーソルをデフォルトに戻す
            this.Cursor = System.Windows.Forms.Cursors.Default;

            // Must run before any label text is set below, because the controls are created inside
            // InitializeComponent and would still be null before it.
            InitializeComponent();

            // クラス共通変数(USB監視フラグ)を更新(OFF)する
            PauseUsbMonitor = false;

            // テキストの設定
            Operation1Label.Text = ConfigurationSettings.AppSettings[KeySensorInfoDispOperation1];
            // The second instruction line takes the text stored under the Operation3 key, and the
            // third line is left blank.
            Operation2Label.Text = ConfigurationSettings.AppSettings[KeySensorInfoDispOperation3];
            Operation3Label.Text = "";
            ChangeButton.Text = ConfigurationSettings.AppSettings[KeySensorInfoChange];

            UnitIDLabel.Text = ConfigurationSettings.AppSettings[KeyUnitID];
            ServerAddressLabel.Text = ConfigurationSettings.AppSettings[KeyServerAddress];

            // サーバアドレスは編集不可
            ServerAddressTextBox.SetReadOnly(true);

            // センサ情報を表示用単位毎に再加工して取得
            if (!ExecSendCmd())
                return;

            // Reached only when every command in ExecSendCmd returned the normal status. On
            // failure the constructor has already returned, leaving the ID and address boxes at
            // their designer defaults, the Change button visible and no transition log written.
            if (SensorManager.SensorID != null)
            {
                UnitIDTextBox.Text = SensorManager.SensorID;
            }

            // The firmware version fetched by ExecSendCmd picks the display mode here, so this
            // branch matches the address command that was actually sent.
            if (ConstValue.C_SERVER_ADDRTYPE_IP == utility.GetServerAddrType(SensorManager.BodyFirmwareVersion))
            {
                // IP指定
                ServerAddressUrlTextBox.Visible = false;
                ServerAddressTextBox.SetReadOnly(true);

                if (SensorManager.ServerAddress != null)
                {
                    // ドットを入れる
                    string serverAddr = "";
                    for (int i = 0; i < SensorManager.ServerAddress.Length; i++)
                    {
                        if (i > 0 && i % 3 == 0)
                        {
                            serverAddr += ".";
                        }
                        serverAddr += SensorManager.ServerAddress.Substring(i, 1);
                    }
                    // The dotted string is handed to the IP control as a whole.
                    ServerAddressTextBox.IpText = serverAddr;
                }
            }
            else
            {
                // URL指定
                ServerAddressTextBox.Visible = false;
                // In URL mode the raw address string is shown unchanged in a read-only box, and
                // the IP control is hidden.
                ServerAddressUrlTextBox.ReadOnly = true;
                ServerAddressUrlTextBox.Text = SensorManager.ServerAddress;
            }

            // フォーカス選択
            ConfirmButton.Focus();

            // DLで設定が異なる場所はユーザー切換画面で切り分ける
            if (ConstValue.C_USER_SWITCH != ConstValue.C_FOR_DIST)
            {
                // [変更]ボタンを非表示
                ChangeButton.Visible = false;
            }
            
            //ログを出力
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "センサ情報表示画面 遷移");
            // The logged values come from the on-screen controls, so they show the dotted or URL
            // form the user sees rather than SensorManager's raw value.
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "[センサID] " + UnitIDTextBox.Text);
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "[サーバアドレス] " + GetServerAddressTextBox());
        }

        /// <summary>
        /// この View を一意に特定する列挙(ViewIds)を返す
        /// </summary>
        public override ViewIds GetViewIds()
        {
            // Identifies this screen to the navigation code; it matches the ViewIds value in the
            // class's View attribute.
            return ViewIds.SensorInfoDisp;
        }

        /// <summary>
        /// メニューの文字列を返す
        /// </summary>
        public override string GetMenuString(ViewIds id)
        {
            // The id argument is ignored; the text under the SensorInfoDispMenu key is returned
            // every time.
            return ConfigurationSettings.AppSettings[KeySensorInfoDispMenu];
        }

        /// <summary>
        /// 形式を返す
        /// </summary>
        public override string GetModel()
        {
            // A null sensor type gives "形式：" with nothing after it.
            return string.Format("形式：{0}", (SensorManager.SensorType != null ? SensorManager.SensorType : string.Empty));
        }

        /// <summary>
        /// バージョンを返す
        /// </summary>
        public override string GetVersion()
        {
            // Same null handling as GetModel, applied to the firmware version read by ExecSendCmd.
            return string.Format("バージョン：{0}", (SensorManager.BodyFirmwareVersion != null ? SensorManager.BodyFirmwareVersion : string.Empty));
        }

        /// <summary>
        /// 遷移先元のViewID設定
        /// </summary>
        /// <param name="srcid"></param>
        public override void ExecSetSrcViewID(ViewIds srcid)
        {
            // Stores the ID of the screen this one was reached from.
            this.srcid = srcid;
        }

        /// <summary>
        /// 情報取得コマンド送受信処理
        /// </summary>
        /// <returns>true:送受信OK, false:送受信NG</returns>
        bool ExecSendCmd()
        {
            // 形式取得
            var result = SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ,
                                                  ConstValue.ReadKatashiki,
                                                  string.Empty);
            // Each command is checked at once, and the first non-normal result ends the sequence
            // with false, so no later reads or writes are sent.
            if (result != ConstValue.C_GET_NORMAL)
                return false;

            // The firmware version has to be read before the server address step, because
            // GetServerAddrType below branches on it.
            result = SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ,
                                                  ConstValue.ReadFwVersion,
                                                  string.Empty);
            if (result != ConstValue.C_GET_NORMAL)
                return false;

            result = SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ,
                                                  ConstValue.ReadWirelessVersion,
                                                  string.Empty);
            if (result != ConstValue.C_GET_NORMAL)
                return false;

            result = SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ,
                                                  ConstValue.ReadSensorID,
                                                  string.Empty);
            if (result != ConstValue.C_GET_NORMAL)
                return false;

            // Only one of the two address formats is read: the IP read or the URL read, never
            // both.
            if (ConstValue.C_SERVER_ADDRTYPE_IP == utility.GetServerAddrType(SensorManager.BodyFirmwareVersion))
            {
                // IP指定時のみサーバアドレスを取得
                result = SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ,
                                                      ConstValue.ReadServerAddress,
                                                      string.Empty);
                if (result != ConstValue.C_GET_NORMAL)
                    return false;
            }
            else
            {
                // URL指定時はURL指定用読み込み
                result = SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ,
                                                      ConstValue.ReadServerAddressUrl,
                                                      string.Empty);
                if (result != ConstValue.C_GET_NORMAL)
                    return false;
            }

            result = SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ,
                                                  ConstValue.ReadMeasurementType,
                                                  string.Empty);
            if (result != ConstValue.C_GET_NORMAL)
                return false;

            // ロガー電流正負反転セット値取得
            result = SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ,
                                                  ConstValue.ReadCurrentDirection,
                                                  string.Empty);
            // The current-direction values tested next are only meaningful after this read
            // succeeds.
            if (result != ConstValue.C_GET_NORMAL)
                return false;
            // 取得に成功した場合に、全てが順流(反転なし)ではない場合はｾｯﾄ
            if (SensorManager.CurrentDirectionL1 != ConstValue.C_CURRENT_NOT_REVERSE ||
                SensorManager.CurrentDirectionL2 != ConstValue.C_CURRENT_NOT_REVERSE ||
                SensorManager.CurrentDirectionU != ConstValue.C_CURRENT_NOT_REVERSE ||
                SensorManager.CurrentDirectionM != ConstValue.C_CURRENT_NOT_REVERSE)
            {
                // すべて順流(反転無し)をセットする。正常ｽﾃｰﾀｽが戻らない場合のみﾘﾀｰﾝ
                result = SensorManager.SensorInstruct(ConstValue.C_COMMAND_WRITE,
                                                      ConstValue.WriteCurrentDirection,
                                                      "0000");
                // A failed write ends the sequence just like a failed read.
                if (result != ConstValue.C_GET_NORMAL)
                    return false;
            }

            result = SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ,
                                                  ConstValue.ReadNetwork,
                                                  string.Empty);
            if (result != ConstValue.C_GET_NORMAL)
                return false;

            result = SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ,
                                                  ConstValue.ReadWirelessSecurity,
                                                  string.Empty);
            if (result != ConstValue.C_GET_NORMAL)
                return false;

            // True only after every read, and the conditional direction write, has returned the
            // normal status.
            return true;
        }

        /// <summary>
        /// 変更ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ChangeButton_Click(object sender, EventArgs e)
        {
            // クラス共通変数(USB監視停止フラグ)を更新(ON)する
            StopUsbMonitor = true;

            // ボタン表示無効
            ChangeButton.Enabled = false;

            // カーソルを砂時計にする
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // The flag chooses which of the two status messages heads the log lines below.
            if (SrvAddressChk)
            {
                // ログを出力
                logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "センサ情報表示画面 サーバアドレス異常");
            }
            else
            {
                // ログを出力
                logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "センサ情報表示画面 変更ボタン押下");
            }
            // The ID and address are logged again at the moment of the click, in the same format
            // as the constructor's transition log.
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "[センサID] " + UnitIDTextBox.Text);
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "[サーバアドレス] " + GetServerAddressTextBox());

            // センサ情報変更画面へ遷移
            // サーバアドレスの選択が同じでもパラメータファイルは強制更新する
            navigator.Navigate(ViewIds.SensorInfoChange);
        }

        /// <summary>
        /// 確認ボタン押下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ConfirmButton_Click(object sender, EventArgs e)
        {
            // クラス共通変数(USB監視停止フラグ)を更新(ON)する
            StopUsbMonitor = true;

            // ボタン非活性
            ConfirmButton.Enabled = false;

            // カーソルを砂時計にする
            this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            // ログを出力
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "センサ情報表示画面 確認ボタン押下");
            // Same ID and address log lines as the constructor and Change click, so each exit from
            // this screen records what was shown.
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "[センサID] " + UnitIDTextBox.Text);
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "[サーバアドレス] " + GetServerAddressTextBox());

            // ﾊﾟﾗﾒｰﾀﾌｧｲﾙをDLへ送信する為の日時保存
            SensorManager.SettingTime = System.DateTime.Now;
            

            // トップメニューへ遷移
            navigator.Navigate(ViewIds.TopMenu);
        }

        /// <summary>
        /// 画面のフォーカスが当たる前に呼ばれます
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SensorInfoDispMenu_Enter(object sender, EventArgs e)
        {
            // 画面表示時に読み込んだサーバアドレスか、サーバアドレス変更によるiniファイルから取得した
            // サーバアドレスかの確認
            if (SensorManager.ServerAddressIniFile != SensorManager.ServerAddress)
            {
                // 変更ボタンを表示にする
                ChangeButton.Visible = true;
                // This overrides the constructor's hiding of the Change button under the
                // user-switch setting, and disabling Confirm leaves Change as the only way forward
                // once the addresses differ.
                ChangeButton.Enabled = true;
                // 確認ボタンは非活性に
                ConfirmButton.Enabled = false;
            }
        }

        /// <summary>
        /// アドレス/URLの文字列取得
        /// </summary>
        private string GetServerAddressTextBox()
        {
            // Stays empty only if the chosen control's text is empty.
            string serverAddr = "";
            // Uses the same firmware test as the constructor, so the text comes from whichever
            // control is visible.
            if (ConstValue.C_SERVER_ADDRTYPE_IP == utility.GetServerAddrType(SensorManager.BodyFirmwareVersion))
            {
                // IPアドレス
                serverAddr = ServerAddressTextBox.IpText;
            }
            else
            {
                // URL
                serverAddr = ServerAddressUrlTextBox.Text;
            }
            return serverAddr;
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only on an explicit dispose, not during
            // finalization; the base class then releases the control itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.Operation1Label = new System.Windows.Forms.Label();
            this.Operation2Label = new System.Windows.Forms.Label();
            this.Operation3Label = new System.Windows.Forms.Label();
            this.UnitIDLabel = new System.Windows.Forms.Label();
            this.UnitIDTextBox = new System.Windows.Forms.TextBox();
            this.ConfirmButton = new System.Windows.Forms.Button();
            this.ChangeButton = new System.Windows.Forms.Button();
            this.ServerAddressLabel = new System.Windows.Forms.Label();
            this.ServerAddressTextBox = new SSMSettingTool.View.IPAddressControl();
            this.ServerAddressUrlTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // Operation1Label
            // 
            this.Operation1Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.Operation1Label.AutoSize = true;
            this.Operation1Label.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Operation1Label.Location = new System.Drawing.Point(15, 15);
            this.Operation1Label.Name = "Operation1Label";
            this.Operation1Label.Size = new System.Drawing.Size(0, 12);
            this.Operation1Label.TabIndex = 1;
            // 
            // Operation2Label
            // 
            this.Operation2Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.Operation2Label.AutoSize = true;
            this.Operation2Label.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Operation2Label.Location = new System.Drawing.Point(15, 35);
            this.Operation2Label.Name = "Operation2Label";
            this.Operation2Label.Size = new System.Drawing.Size(0, 12);
            this.Operation2Label.TabIndex = 2;
            // 
            // Operation3Label
            // 
            this.Operation3Label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)); 
            this.Operation3Label.AutoSize = true;
            this.Operation3Label.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Operation3Label.Location = new System.Drawing.Point(15, 55);
            this.Operation3Label.Name = "Operation3Label";
            this.Operation3Label.Size = new System.Drawing.Size(0, 12);
            this.Operation3Label.TabIndex = 3;
            // 
            // UnitIDLabel
            // 
            this.UnitIDLabel.AutoSize = true;
            this.UnitIDLabel.Location = new System.Drawing.Point(50, 100);
            this.UnitIDLabel.Name = "UnitIDLabel";
            this.UnitIDLabel.Size = new System.Drawing.Size(0, 12);
            this.UnitIDLabel.TabIndex = 4;
            // 
            // UnitIDTextBox
            // 
            this.UnitIDTextBox.Location = new System.Drawing.Point(130, 100);
            this.UnitIDTextBox.MaxLength = 12; 
            this.UnitIDTextBox.Name = "UnitIDTextBox";
            this.UnitIDTextBox.ReadOnly = true;
            this.UnitIDTextBox.Size = new System.Drawing.Size(250, 19);
            this.UnitIDTextBox.TabIndex = 5;
            // 
            // ConfirmButton
            // 
            this.ConfirmButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ConfirmButton.Location = new System.Drawing.Point(375, 265);
            this.ConfirmButton.Name = "ConfirmButton";
            this.ConfirmButton.Size = new System.Drawing.Size(100, 25);
            this.ConfirmButton.TabIndex = 0;
            this.ConfirmButton.Text = "確認";
            this.ConfirmButton.UseVisualStyleBackColor = true;
            this.ConfirmButton.Click += new System.EventHandler(this.ConfirmButton_Click);
            // 
            // ChangeButton
            // 
            this.ChangeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ChangeButton.Location = new System.Drawing.Point(195, 265);
            this.ChangeButton.Name = "ChangeButton";
            this.ChangeButton.Size = new System.Drawing.Size(100, 25);
            this.ChangeButton.TabIndex = 8;
            this.ChangeButton.Text = "変更";
            this.ChangeButton.UseVisualStyleBackColor = true;
            this.ChangeButton.Click += new System.EventHandler(this.ChangeButton_Click);
            // 
            // ServerAddressLabel
            // 
            this.ServerAddressLabel.AutoSize = true;
            this.ServerAddressLabel.Location = new System.Drawing.Point(50, 150);
            this.ServerAddressLabel.Name = "ServerAddressLabel";
            this.ServerAddressLabel.Size = new System.Drawing.Size(0, 12);
            this.ServerAddressLabel.TabIndex = 6;
            // 
            // ServerAddressTextBox
            // 
            this.ServerAddressTextBox.IpText = "...";
            this.ServerAddressTextBox.Location = new System.Drawing.Point(130, 145);
            this.ServerAddressTextBox.Name = "ServerAddressTextBox";
            this.ServerAddressTextBox.Size = new System.Drawing.Size(158, 21);
            this.ServerAddressTextBox.TabIndex = 7;
            this.ServerAddressTextBox.Tag = "0";
            // 
            // ServerAddressUrlTextBox
            // 
            this.ServerAddressUrlTextBox.Location = new System.Drawing.Point(130, 145);
            this.ServerAddressUrlTextBox.Name = "ServerAddressUrlTextBox";
            this.ServerAddressUrlTextBox.Size = new System.Drawing.Size(300, 19);
            this.ServerAddressUrlTextBox.TabIndex = 12;
            // 
            // SensorInfoDispMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ServerAddressTextBox);
            this.Controls.Add(this.ServerAddressLabel);
            this.Controls.Add(this.ChangeButton);
            this.Controls.Add(this.ConfirmButton);
            this.Controls.Add(this.UnitIDTextBox);
            this.Controls.Add(this.UnitIDLabel);
            this.Controls.Add(this.Operation3Label);
            this.Controls.Add(this.Operation2Label);
            this.Controls.Add(this.Operation1Label);
            this.Controls.Add(this.ServerAddressUrlTextBox);
            this.Name = "SensorInfoDispMenu";
            this.Enter += new System.EventHandler(this.SensorInfoDispMenu_Enter);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
