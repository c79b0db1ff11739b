/*
 * The top menu screen. Its constructor fills the description labels from application settings and
 * hides the measurement entry in user mode. It then reads the model, body firmware version and
 * wireless firmware version from the sensor through SensorManager, and GetModel and GetVersion
 * format the values SensorManager holds after those reads. The wireless, measurement and
 * firmware-update buttons each set StopUsbMonitor, disable themselves, show a wait cursor, log the
 * press and ask the navigator for their view. The version button only opens a modal dialog, and
 * Exit writes a closing log before leaving through the navigator.
 */
namespace SSMSettingTool.View
{
    using System;
    using System.Diagnostics;
    using System.Windows.Forms;
    using SSMSettingTool.Navigator;
    using SSMSettingTool.Manager;
    using System.Configuration;
    using SSMSettingTool.Utility;
    using System.ComponentModel;

    /// <summary>
    /// トップメニュー画面クラスです。
    /// </summary>
    [View(ViewIds.TopMenu)]
    public class TopMenu : BaseView
    {
        #region 定数
        ///<summary>トップメニューのキー</summary>
        private const string KeyTopMenu = "TopMenu";
        ///<summary>表示文言のキー</summary>
        private const string KeyTopMenuOperation = "TopMenuOperation";
        ///<summary>無線設定の表示文言のキー</summary>
        private const string KeyWirelessDescription = "WirelessDescription";
        ///<summary>計測設定の表示文言のキー</summary>
        private const string KeyMeasureDescription = "MeasureDescription";
        ///<summary>ファームウェア更新の表示文言のキー</summary>
        private const string KeyFWUpdateDescription = "FWUpdateDescription";
        ///<summary>バージョン情報の表示文言のキー</summary>
        private const string KeyVersionInfoDescription = "VersionInfoDescription";
        ///<summary>初期設定の表示文言のキー</summary>
        private const string KeyInitialSettingDescription = "InitialSettingDescription";
        #endregion

        #region メンバ変数
        private System.ComponentModel.IContainer components = null;
        private Label OperationLabel;
        private Button WirelessButton;
        private Label WirelessLabel;
        private Button MeasureButton;
        private Label MeasureLabel;
        private Button FWUpdateButton;
        private Label FWUpdateLabel;
        private Button ExitButton;
        private Label SeparatorLabel;
        private Label SeparatorLabel2;
        private Button VersionInfoButton;
        private Label VersionInfoLabel;
        #endregion

        #region コンストラクタ

        /// <summary>コンストラクタです。</summary>
        public TopMenu()
        {
            this.Cursor = Cursors.Default;
            InitializeComponent();
            // The exit button stays disabled until the sensor reads in ExecSendCmd have finished,
            // and is enabled again at the end of the constructor.
            ExitButton.Enabled = false;
            // The USB detection screen sets this flag to true; the top menu sets it to false, so
            // the USB monitor is not paused here.
            PauseUsbMonitor = false;
            // Both sides are constants, so this choice is the same for every instance: in user
            // mode the measurement button is hidden and its label is blanked, and in any other
            // mode the label gets its configured text.
            if (ConstValue.C_USER_SWITCH == ConstValue.C_FOR_USER)
            {
                MeasureButton.Visible = false;
                MeasureLabel.Text = string.Empty;
            }
            else
            {
                MeasureLabel.Text = ConfigurationSettings.AppSettings[KeyMeasureDescription];
            }
            OperationLabel.Text = ConfigurationSettings.AppSettings[KeyTopMenuOperation];
            WirelessLabel.Text = ConfigurationSettings.AppSettings[KeyWirelessDescription];
            FWUpdateLabel.Text = ConfigurationSettings.AppSettings[KeyFWUpdateDescription];
            VersionInfoLabel.Text = ConfigurationSettings.AppSettings[KeyVersionInfoDescription];
            
            // コマンド送信
            this.ExecSendCmd();

            // This is reached whether ExecSendCmd returned true or false, because its result is
            // not checked.
            ExitButton.Enabled = true;
        }
        #endregion

        #region オーバーライドメソッド

        /// <summary>ビューIDを取得します。</summary>
        /// <returns>ビューIDを返します。</returns>
        public override ViewIds GetViewIds()
        {
            return ViewIds.TopMenu;
        }

        /// <summary>メニューの文字列を取得します。</summary>
        /// <param name="id">ビューID。</param>
        /// <returns>メニューの文字列を返します。</returns>
        public override string GetMenuString(ViewIds id)
        {
            // The id argument is not used, so every call returns the same TopMenu setting.
            return System.Configuration.ConfigurationSettings.AppSettings[KeyTopMenu];
        }

        /// <summary>センサ形式を、文字列整形して取得する。</summary>
        /// <returns>センサ形式。</returns>
        public override string GetModel()
        {
            // A null sensor type becomes an empty string, so the Replace below never runs on null.
            string sensorType = (SensorManager.SensorType != null) ? SensorManager.SensorType : string.Empty;

            // All spaces are removed before formatting: a stored type of "X 10" is shown as
            // "接続センサー形式 ： X10".
            return string.Format("接続センサー形式 ： {0}", sensorType.Replace(" ", string.Empty));
        }

        /// <summary>ファームウェアバージョン情報を、整形して取得する。</summary>
        /// <returns>ファームウェアバージョン情報</returns>
        public override string GetVersion()
        {
            string body = (SensorManager.BodyFirmwareVersion != null) ? SensorManager.BodyFirmwareVersion : string.Empty;
            string wireless = (SensorManager.WirelessFirmwareVersion != null) ? SensorManager.WirelessFirmwareVersion : string.Empty;

            // Both versions are null-guarded first, so EditVersion always receives two strings,
            // possibly empty, and its combined result follows the label.
            return string.Format("ファームウェアバージョン ： {0}", utility.EditVersion(body, wireless));
        }
        #endregion

        #region メソッド

        /// <summary>センサ接続後のコマンド送信を行う。</summary>
        private bool ExecSendCmd()
        {
            // 型式のデータを取得。
            if (SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadKatashiki, string.Empty) != ConstValue.C_GET_NORMAL)
            {
                // The three reads run in order and stop at the first result that is not
                // C_GET_NORMAL, so later reads are not attempted.
                return false;
            }

            // ファームウェアバージョンのデータを取得。
            if (SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadFwVersion, string.Empty) != ConstValue.C_GET_NORMAL)
            {
                return false;
            }

            // 無線FWバージョンのデータを取得。
            if (SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadWirelessVersion, string.Empty) != ConstValue.C_GET_NORMAL)
            {
                return false;
            }

            // This is reached only when all three reads returned C_GET_NORMAL.
            return true;
        }

        #endregion

        #region イベントハンドラメソッド
        /// <summary> 無線設定ボタン押下 </summary>
        private void WirelessButton_Click(object sender, EventArgs e)
        {
            // USB monitoring is stopped before navigating. Disabling the button keeps a second
            // click from starting another navigation while this one runs.
            this.StopUsbMonitor = true;
            this.WirelessButton.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            this.logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "メニュー画面 無線設定ボタン押下");
            this.navigator.Navigate(ViewIds.WirelessMenu);
        }

        /// <summary> 計測設定ボタン押下 </summary>
        private void MeasureButton_Click(object sender, EventArgs e)
        {
            // This follows the same sequence as the wireless button, but targets the measurement
            // menu. The button is hidden in user mode, so this handler runs only in other modes.
            this.StopUsbMonitor = true;
            this.MeasureButton.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            this.logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "メニュー画面 計測設定ボタン押下");
            this.navigator.Navigate(ViewIds.MeasureMenu);
        }

        /// <summary> ファームウェア更新ボタン押下</summary>
        private void FWUpdateButton_Click(object sender, EventArgs e)
        {
            // This follows the same sequence as the other navigation buttons, with the firmware
            // update view as the target.
            this.StopUsbMonitor = true;
            this.FWUpdateButton.Enabled = false;
            this.Cursor = Cursors.WaitCursor;
            this.logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "メニュー画面 ファームウェア更新ボタン押下");
            this.navigator.Navigate(ViewIds.SoftVersionUp);
        }

        /// <summary> バージョン情報ボタン押下 </summary>
        private void VersionInfoButton_Click(object sender, EventArgs e)
        {
            // USB monitoring is left untouched and the view does not change: the version dialog is
            // modal and control returns here when it closes.
            this.logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "メニュー画面 バージョン情報ボタン押下");
            var dialog = new CommonDialog2();
            dialog.ShowDialog(this);
        }

        /// <summary> 終了ボタン押下 </summary>
        private void ExitButton_Click(object sender, EventArgs e)
        {
            this.logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "メニュー画面 終了ボタン押下");
            // The closing log is written before monitoring stops and the navigator exits.
            navigator.FormClosing_SettingLogWrite();
            this.StopUsbMonitor = true;
            this.navigator.Exit();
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

        #region デザイナ生成コード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.OperationLabel = new System.Windows.Forms.Label();
            this.WirelessButton = new System.Windows.Forms.Button();
            this.WirelessLabel = new System.Windows.Forms.Label();
            this.MeasureButton = new System.Windows.Forms.Button();
            this.MeasureLabel = new System.Windows.Forms.Label();
            this.FWUpdateButton = new System.Windows.Forms.Button();
            this.FWUpdateLabel = new System.Windows.Forms.Label();
            this.ExitButton = new System.Windows.Forms.Button();
            this.SeparatorLabel = new System.Windows.Forms.Label();
            this.SeparatorLabel2 = new System.Windows.Forms.Label();
            this.VersionInfoButton = new System.Windows.Forms.Button();
            this.VersionInfoLabel = new System.Windows.Forms.Label();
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
            // WirelessButton
            // 
            this.WirelessButton.Location = new System.Drawing.Point(300, 40);
            this.WirelessButton.Name = "WirelessButton";
            this.WirelessButton.Size = new System.Drawing.Size(140, 30);
            this.WirelessButton.TabIndex = 2;
            this.WirelessButton.Text = "無線設定";
            this.WirelessButton.UseVisualStyleBackColor = true;
            this.WirelessButton.Click += new System.EventHandler(this.WirelessButton_Click);
            // 
            // WirelessLabel
            // 
            this.WirelessLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.WirelessLabel.AutoSize = true;
            this.WirelessLabel.Location = new System.Drawing.Point(40, 50);
            this.WirelessLabel.Name = "WirelessLabel";
            this.WirelessLabel.Size = new System.Drawing.Size(0, 12);
            this.WirelessLabel.TabIndex = 1;
            this.WirelessLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MeasureButton
            // 
            this.MeasureButton.Location = new System.Drawing.Point(300, 85);
            this.MeasureButton.Name = "MeasureButton";
            this.MeasureButton.Size = new System.Drawing.Size(140, 30);
            this.MeasureButton.TabIndex = 4;
            this.MeasureButton.Text = "計測設定";
            this.MeasureButton.UseVisualStyleBackColor = true;
            this.MeasureButton.Click += new System.EventHandler(this.MeasureButton_Click);
            // 
            // MeasureLabel
            // 
            this.MeasureLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MeasureLabel.AutoSize = true;
            this.MeasureLabel.Location = new System.Drawing.Point(40, 95);
            this.MeasureLabel.Name = "MeasureLabel";
            this.MeasureLabel.Size = new System.Drawing.Size(0, 12);
            this.MeasureLabel.TabIndex = 3;
            this.MeasureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // FWUpdateButton
            // 
            this.FWUpdateButton.Location = new System.Drawing.Point(300, 145);
            this.FWUpdateButton.Name = "FWUpdateButton";
            this.FWUpdateButton.Size = new System.Drawing.Size(140, 30);
            this.FWUpdateButton.TabIndex = 6;
            this.FWUpdateButton.Text = "ファームウェア更新";
            this.FWUpdateButton.UseVisualStyleBackColor = true;
            this.FWUpdateButton.Click += new System.EventHandler(this.FWUpdateButton_Click);
            // 
            // FWUpdateLabel
            // 
            this.FWUpdateLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FWUpdateLabel.AutoSize = true;
            this.FWUpdateLabel.Location = new System.Drawing.Point(40, 155);
            this.FWUpdateLabel.Name = "FWUpdateLabel";
            this.FWUpdateLabel.Size = new System.Drawing.Size(0, 12);
            this.FWUpdateLabel.TabIndex = 5;
            this.FWUpdateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ExitButton
            // 
            this.ExitButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ExitButton.Location = new System.Drawing.Point(375, 265);
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.Size = new System.Drawing.Size(100, 25);
            this.ExitButton.TabIndex = 99;
            this.ExitButton.Text = "終了";
            this.ExitButton.UseVisualStyleBackColor = true;
            this.ExitButton.Click += new System.EventHandler(this.ExitButton_Click);
            // 
            // SeparatorLabel
            // 
            this.SeparatorLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SeparatorLabel.Location = new System.Drawing.Point(40, 130);
            this.SeparatorLabel.Name = "SeparatorLabel";
            this.SeparatorLabel.Size = new System.Drawing.Size(430, 2);
            this.SeparatorLabel.TabIndex = 8;
            // 
            // SeparatorLabel2
            // 
            this.SeparatorLabel2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SeparatorLabel2.Location = new System.Drawing.Point(40, 190);
            this.SeparatorLabel2.Name = "SeparatorLabel2";
            this.SeparatorLabel2.Size = new System.Drawing.Size(430, 2);
            this.SeparatorLabel2.TabIndex = 9;
            // 
            // VersionInfoButton
            // 
            this.VersionInfoButton.Location = new System.Drawing.Point(300, 205);
            this.VersionInfoButton.Name = "VersionInfoButton";
            this.VersionInfoButton.Size = new System.Drawing.Size(140, 30);
            this.VersionInfoButton.TabIndex = 11;
            this.VersionInfoButton.Text = "バージョン情報";
            this.VersionInfoButton.UseVisualStyleBackColor = true;
            this.VersionInfoButton.Click += new System.EventHandler(this.VersionInfoButton_Click);
            // 
            // VersionInfoLabel
            // 
            this.VersionInfoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.VersionInfoLabel.AutoSize = true;
            this.VersionInfoLabel.Location = new System.Drawing.Point(40, 215);
            this.VersionInfoLabel.Name = "VersionInfoLabel";
            this.VersionInfoLabel.Size = new System.Drawing.Size(0, 12);
            this.VersionInfoLabel.TabIndex = 10;
            this.VersionInfoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TopMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.SeparatorLabel);
            this.Controls.Add(this.SeparatorLabel2);
            this.Controls.Add(this.ExitButton);
            this.Controls.Add(this.FWUpdateLabel);
            this.Controls.Add(this.FWUpdateButton);
            this.Controls.Add(this.MeasureLabel);
            this.Controls.Add(this.MeasureButton);
            this.Controls.Add(this.WirelessLabel);
            this.Controls.Add(this.WirelessButton);
            this.Controls.Add(this.OperationLabel);
            this.Controls.Add(this.VersionInfoLabel);
            this.Controls.Add(this.VersionInfoButton);
            this.Name = "TopMenu";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
