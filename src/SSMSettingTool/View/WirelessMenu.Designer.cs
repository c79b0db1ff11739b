namespace SSMSettingTool.View
{
    partial class WirelessMenu
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.Operation1Label = new System.Windows.Forms.Label();
            this.Operation2Label = new System.Windows.Forms.Label();
            this.Operation3Label = new System.Windows.Forms.Label();
            this.AddressInfoLabel = new System.Windows.Forms.Label();
            this.AddressInfoButton = new System.Windows.Forms.Button();
            this.SSIDInfoLabel = new System.Windows.Forms.Label();
            this.SSIDInfoTextBox = new System.Windows.Forms.TextBox();
            this.SSIDSearchButton = new System.Windows.Forms.Button();
            this.EncryptTypeLabel = new System.Windows.Forms.Label();
            this.EncryptTypeComboBox = new System.Windows.Forms.ComboBox();
            this.PassPhraseLabel = new System.Windows.Forms.Label();
            this.PassPhraseTextBox = new System.Windows.Forms.TextBox();
            this.BackButton = new System.Windows.Forms.Button();
            this.RegistButton = new System.Windows.Forms.Button();
            this.InputTypeComboBox = new System.Windows.Forms.ComboBox();
            this.InputTypeLabel = new System.Windows.Forms.Label();
            this.SettingStatusLabel = new System.Windows.Forms.Label();
            this.SettingStatusTextBox = new System.Windows.Forms.TextBox();
            this.AddressInfoTextBox = new System.Windows.Forms.TextBox();
            this.DHCPTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // Operation1Label
            // 
            this.Operation1Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Operation1Label.AutoSize = true;
            this.Operation1Label.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Operation1Label.Location = new System.Drawing.Point(15, 10);
            this.Operation1Label.Name = "Operation1Label";
            this.Operation1Label.Size = new System.Drawing.Size(0, 12);
            this.Operation1Label.TabIndex = 80;
            // 
            // Operation2Label
            // 
            this.Operation2Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Operation2Label.AutoSize = true;
            this.Operation2Label.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Operation2Label.Location = new System.Drawing.Point(15, 30);
            this.Operation2Label.Name = "Operation2Label";
            this.Operation2Label.Size = new System.Drawing.Size(0, 12);
            this.Operation2Label.TabIndex = 81;
            // 
            // Operation3Label
            // 
            this.Operation3Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Operation3Label.AutoSize = true;
            this.Operation3Label.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Operation3Label.Location = new System.Drawing.Point(15, 50);
            this.Operation3Label.Name = "Operation3Label";
            this.Operation3Label.Size = new System.Drawing.Size(0, 12);
            this.Operation3Label.TabIndex = 82;
            // 
            // AddressInfoLabel
            // 
            this.AddressInfoLabel.AutoSize = true;
            this.AddressInfoLabel.Location = new System.Drawing.Point(35, 98);
            this.AddressInfoLabel.Name = "AddressInfoLabel";
            this.AddressInfoLabel.Size = new System.Drawing.Size(0, 12);
            this.AddressInfoLabel.TabIndex = 84;
            // 
            // AddressInfoButton
            // 
            this.AddressInfoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.AddressInfoButton.Location = new System.Drawing.Point(375, 94);
            this.AddressInfoButton.Name = "AddressInfoButton";
            this.AddressInfoButton.Size = new System.Drawing.Size(100, 25);
            this.AddressInfoButton.TabIndex = 9;
            this.AddressInfoButton.Text = "ネットワーク設定";
            this.AddressInfoButton.UseVisualStyleBackColor = true;
            this.AddressInfoButton.Click += new System.EventHandler(this.AddressInfoButton_Click);
            // 
            // SSIDInfoLabel
            // 
            this.SSIDInfoLabel.AutoSize = true;
            this.SSIDInfoLabel.Location = new System.Drawing.Point(35, 164);
            this.SSIDInfoLabel.Name = "SSIDInfoLabel";
            this.SSIDInfoLabel.Size = new System.Drawing.Size(0, 12);
            this.SSIDInfoLabel.TabIndex = 85;
            // 
            // SSIDInfoTextBox
            // 
            this.SSIDInfoTextBox.BackColor = System.Drawing.SystemColors.Window;
            this.SSIDInfoTextBox.Location = new System.Drawing.Point(115, 160);
            this.SSIDInfoTextBox.MaxLength = 32;
            this.SSIDInfoTextBox.Name = "SSIDInfoTextBox";
            this.SSIDInfoTextBox.Size = new System.Drawing.Size(250, 19);
            this.SSIDInfoTextBox.TabIndex = 10;
            this.SSIDInfoTextBox.TextChanged += new System.EventHandler(this.SSIDInfoTextBox_TextChanged);
            // 
            // SSIDSearchButton
            // 
            this.SSIDSearchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SSIDSearchButton.Location = new System.Drawing.Point(375, 158);
            this.SSIDSearchButton.Name = "SSIDSearchButton";
            this.SSIDSearchButton.Size = new System.Drawing.Size(100, 25);
            this.SSIDSearchButton.TabIndex = 0;
            this.SSIDSearchButton.Text = "検索";
            this.SSIDSearchButton.UseVisualStyleBackColor = true;
            this.SSIDSearchButton.Click += new System.EventHandler(this.SSIDSearchButton_Click);
            // 
            // EncryptTypeLabel
            // 
            this.EncryptTypeLabel.AutoSize = true;
            this.EncryptTypeLabel.Location = new System.Drawing.Point(35, 188);
            this.EncryptTypeLabel.Name = "EncryptTypeLabel";
            this.EncryptTypeLabel.Size = new System.Drawing.Size(0, 12);
            this.EncryptTypeLabel.TabIndex = 86;
            // 
            // EncryptTypeComboBox
            // 
            this.EncryptTypeComboBox.FormattingEnabled = true;
            this.EncryptTypeComboBox.Location = new System.Drawing.Point(115, 185);
            this.EncryptTypeComboBox.MaxDropDownItems = 6;
            this.EncryptTypeComboBox.Name = "EncryptTypeComboBox";
            this.EncryptTypeComboBox.Size = new System.Drawing.Size(140, 20);
            this.EncryptTypeComboBox.TabIndex = 1;
            this.EncryptTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.EncryptTypeComboBox_SelectedIndexChanged);
            // 
            // PassPhraseLabel
            // 
            this.PassPhraseLabel.AutoSize = true;
            this.PassPhraseLabel.Location = new System.Drawing.Point(35, 239);
            this.PassPhraseLabel.Name = "PassPhraseLabel";
            this.PassPhraseLabel.Size = new System.Drawing.Size(0, 12);
            this.PassPhraseLabel.TabIndex = 88;
            // 
            // PassPhraseTextBox
            // 
            this.PassPhraseTextBox.Location = new System.Drawing.Point(115, 235);
            this.PassPhraseTextBox.MaxLength = 64;
            this.PassPhraseTextBox.Name = "PassPhraseTextBox";
            this.PassPhraseTextBox.PasswordChar = '*';
            this.PassPhraseTextBox.Size = new System.Drawing.Size(250, 19);
            this.PassPhraseTextBox.TabIndex = 3;
            this.PassPhraseTextBox.TextChanged += new System.EventHandler(this.PassPhraseTextBox_TextChanged);
            this.PassPhraseTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PassPhraseTextBox_KeyPress);
            // 
            // BackButton
            // 
            this.BackButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BackButton.Location = new System.Drawing.Point(15, 265);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(100, 25);
            this.BackButton.TabIndex = 4;
            this.BackButton.Text = "戻る";
            this.BackButton.UseVisualStyleBackColor = true;
            this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // RegistButton
            // 
            this.RegistButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.RegistButton.Location = new System.Drawing.Point(375, 265);
            this.RegistButton.Name = "RegistButton";
            this.RegistButton.Size = new System.Drawing.Size(100, 25);
            this.RegistButton.TabIndex = 5;
            this.RegistButton.Text = "登録";
            this.RegistButton.UseVisualStyleBackColor = true;
            this.RegistButton.Click += new System.EventHandler(this.RegistButton_Click);
            // 
            // InputTypeComboBox
            // 
            this.InputTypeComboBox.FormattingEnabled = true;
            this.InputTypeComboBox.Location = new System.Drawing.Point(115, 210);
            this.InputTypeComboBox.MaxDropDownItems = 2;
            this.InputTypeComboBox.Name = "InputTypeComboBox";
            this.InputTypeComboBox.Size = new System.Drawing.Size(80, 20);
            this.InputTypeComboBox.TabIndex = 2;
            this.InputTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.InputTypeComboBox_SelectedIndexChanged);
            // 
            // InputTypeLabel
            // 
            this.InputTypeLabel.AutoSize = true;
            this.InputTypeLabel.Location = new System.Drawing.Point(35, 213);
            this.InputTypeLabel.Name = "InputTypeLabel";
            this.InputTypeLabel.Size = new System.Drawing.Size(0, 12);
            this.InputTypeLabel.TabIndex = 87;
            // 
            // SettingStatusLabel
            // 
            this.SettingStatusLabel.AutoSize = true;
            this.SettingStatusLabel.Location = new System.Drawing.Point(35, 72);
            this.SettingStatusLabel.Name = "SettingStatusLabel";
            this.SettingStatusLabel.Size = new System.Drawing.Size(0, 12);
            this.SettingStatusLabel.TabIndex = 83;
            // 
            // SettingStatusTextBox
            // 
            this.SettingStatusTextBox.Location = new System.Drawing.Point(115, 70);
            this.SettingStatusTextBox.MaxLength = 32;
            this.SettingStatusTextBox.Name = "SettingStatusTextBox";
            this.SettingStatusTextBox.ReadOnly = true;
            this.SettingStatusTextBox.Size = new System.Drawing.Size(140, 19);
            this.SettingStatusTextBox.TabIndex = 6;
            this.SettingStatusTextBox.TabStop = false;
            // 
            // AddressInfoTextBox
            // 
            this.AddressInfoTextBox.AcceptsReturn = true;
            this.AddressInfoTextBox.AcceptsTab = true;
            this.AddressInfoTextBox.Location = new System.Drawing.Point(115, 97);
            this.AddressInfoTextBox.Multiline = true;
            this.AddressInfoTextBox.Name = "AddressInfoTextBox";
            this.AddressInfoTextBox.ReadOnly = true;
            this.AddressInfoTextBox.Size = new System.Drawing.Size(250, 55);
            this.AddressInfoTextBox.TabIndex = 7;
            this.AddressInfoTextBox.TabStop = false;
            // 
            // DHCPTextBox
            // 
            this.DHCPTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.DHCPTextBox.Location = new System.Drawing.Point(118, 100);
            this.DHCPTextBox.MaxLength = 32;
            this.DHCPTextBox.Name = "DHCPTextBox";
            this.DHCPTextBox.ReadOnly = true;
            this.DHCPTextBox.Size = new System.Drawing.Size(245, 12);
            this.DHCPTextBox.TabIndex = 8;
            this.DHCPTextBox.TabStop = false;
            // 
            // WirelessMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DHCPTextBox);
            this.Controls.Add(this.SettingStatusTextBox);
            this.Controls.Add(this.SettingStatusLabel);
            this.Controls.Add(this.InputTypeLabel);
            this.Controls.Add(this.InputTypeComboBox);
            this.Controls.Add(this.RegistButton);
            this.Controls.Add(this.BackButton);
            this.Controls.Add(this.PassPhraseTextBox);
            this.Controls.Add(this.PassPhraseLabel);
            this.Controls.Add(this.EncryptTypeComboBox);
            this.Controls.Add(this.EncryptTypeLabel);
            this.Controls.Add(this.SSIDSearchButton);
            this.Controls.Add(this.SSIDInfoTextBox);
            this.Controls.Add(this.SSIDInfoLabel);
            this.Controls.Add(this.AddressInfoButton);
            this.Controls.Add(this.AddressInfoTextBox);
            this.Controls.Add(this.AddressInfoLabel);
            this.Controls.Add(this.Operation3Label);
            this.Controls.Add(this.Operation2Label);
            this.Controls.Add(this.Operation1Label);
            this.Name = "WirelessMenu";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label Operation1Label;
        private System.Windows.Forms.Label Operation2Label;
        private System.Windows.Forms.Label Operation3Label;
        private System.Windows.Forms.Label AddressInfoLabel;
        private System.Windows.Forms.Button AddressInfoButton;
        private System.Windows.Forms.Label SSIDInfoLabel;
        private System.Windows.Forms.TextBox SSIDInfoTextBox;
        private System.Windows.Forms.Button SSIDSearchButton;
        private System.Windows.Forms.Label EncryptTypeLabel;
        private System.Windows.Forms.ComboBox EncryptTypeComboBox;
        private System.Windows.Forms.Label PassPhraseLabel;
        private System.Windows.Forms.TextBox PassPhraseTextBox;
        private System.Windows.Forms.Button BackButton;
        private System.Windows.Forms.Button RegistButton;
        private System.Windows.Forms.ComboBox InputTypeComboBox;
        private System.Windows.Forms.Label InputTypeLabel;
        private System.Windows.Forms.Label SettingStatusLabel;
        private System.Windows.Forms.TextBox SettingStatusTextBox;
        private System.Windows.Forms.TextBox AddressInfoTextBox;
        private System.Windows.Forms.TextBox DHCPTextBox;
    }
}
