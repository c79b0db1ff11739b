namespace SSMSettingTool.View
{
    partial class SensorInfoChangeMenu
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.Operation1Label = new System.Windows.Forms.Label();
            this.Operation2Label = new System.Windows.Forms.Label();
            this.Operation3Label = new System.Windows.Forms.Label();
            this.UnitIDLabel = new System.Windows.Forms.Label();
            this.UnitIDTextBox = new System.Windows.Forms.TextBox();
            this.ServerAddressLabel = new System.Windows.Forms.Label();
            this.InitialButton = new System.Windows.Forms.Button();
            this.RegistButton = new System.Windows.Forms.Button();
            this.BackButton = new System.Windows.Forms.Button();
            this.ServerAddressTextBox = new IPAddressControl();
            this.InitialButtonlabel = new System.Windows.Forms.Label();
            this.ServerAddressUrlTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // Operation1Label
            // 
            this.Operation1Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Operation1Label.AutoSize = true;
            this.Operation1Label.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Operation1Label.Location = new System.Drawing.Point(15, 15);
            this.Operation1Label.Name = "Operation1Label";
            this.Operation1Label.Size = new System.Drawing.Size(0, 12);
            this.Operation1Label.TabIndex = 0;
            // 
            // Operation2Label
            // 
            this.Operation2Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Operation2Label.AutoSize = true;
            this.Operation2Label.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Operation2Label.Location = new System.Drawing.Point(15, 35);
            this.Operation2Label.Name = "Operation2Label";
            this.Operation2Label.Size = new System.Drawing.Size(0, 12);
            this.Operation2Label.TabIndex = 1;
            // 
            // Operation3Label
            // 
            this.Operation3Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Operation3Label.AutoSize = true;
            this.Operation3Label.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Operation3Label.Location = new System.Drawing.Point(15, 55);
            this.Operation3Label.Name = "Operation3Label";
            this.Operation3Label.Size = new System.Drawing.Size(0, 12);
            this.Operation3Label.TabIndex = 2;
            // 
            // UnitIDLabel
            // 
            this.UnitIDLabel.AutoSize = true;
            this.UnitIDLabel.Location = new System.Drawing.Point(50, 100);
            this.UnitIDLabel.Name = "UnitIDLabel";
            this.UnitIDLabel.Size = new System.Drawing.Size(0, 12);
            this.UnitIDLabel.TabIndex = 3;
            // 
            // UnitIDTextBox
            // 
            this.UnitIDTextBox.Location = new System.Drawing.Point(130, 100);
            this.UnitIDTextBox.MaxLength = 12;
            this.UnitIDTextBox.Name = "UnitIDTextBox";
            this.UnitIDTextBox.Size = new System.Drawing.Size(250, 19);
            this.UnitIDTextBox.TabIndex = 4;
            this.UnitIDTextBox.TextChanged += new System.EventHandler(this.UnitIDTextBox_TextChanged);
            // 
            // ServerAddressLabel
            // 
            this.ServerAddressLabel.AutoSize = true;
            this.ServerAddressLabel.Location = new System.Drawing.Point(50, 150);
            this.ServerAddressLabel.Name = "ServerAddressLabel";
            this.ServerAddressLabel.Size = new System.Drawing.Size(0, 12);
            this.ServerAddressLabel.TabIndex = 5;
            // 
            // InitialButton
            // 
            this.InitialButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.InitialButton.Location = new System.Drawing.Point(350, 220);
            this.InitialButton.Name = "InitialButton";
            this.InitialButton.Size = new System.Drawing.Size(125, 25);
            this.InitialButton.TabIndex = 8;
            this.InitialButton.Text = "出荷状態へ初期化";
            this.InitialButton.UseVisualStyleBackColor = true;
            this.InitialButton.Click += new System.EventHandler(this.InitialButton_Click);
            // 
            // RegistButton
            // 
            this.RegistButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.RegistButton.Location = new System.Drawing.Point(375, 265);
            this.RegistButton.Name = "RegistButton";
            this.RegistButton.Size = new System.Drawing.Size(100, 25);
            this.RegistButton.TabIndex = 9;
            this.RegistButton.Text = "登録";
            this.RegistButton.UseVisualStyleBackColor = true;
            this.RegistButton.Click += new System.EventHandler(this.RegistButton_Click);
            // 
            // BackButton
            // 
            this.BackButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BackButton.Location = new System.Drawing.Point(15, 265);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(100, 25);
            this.BackButton.TabIndex = 7;
            this.BackButton.Text = "戻る";
            this.BackButton.UseVisualStyleBackColor = true;
            this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // ServerAddressTextBox
            // 
            this.ServerAddressTextBox.IpText = "...";
            this.ServerAddressTextBox.Location = new System.Drawing.Point(130, 145);
            this.ServerAddressTextBox.Name = "ServerAddressTextBox";
            this.ServerAddressTextBox.Size = new System.Drawing.Size(158, 21);
            this.ServerAddressTextBox.TabIndex = 6;
            this.ServerAddressTextBox.Tag = "0";
            // 
            // InitialButtonlabel
            // 
            this.InitialButtonlabel.AutoSize = true;
            this.InitialButtonlabel.Location = new System.Drawing.Point(210, 225);
            this.InitialButtonlabel.Name = "InitialButtonlabel";
            this.InitialButtonlabel.Size = new System.Drawing.Size(0, 12);
            this.InitialButtonlabel.TabIndex = 10;
            // 
            // ServerAddressUrlTextBox
            // 
            this.ServerAddressUrlTextBox.Location = new System.Drawing.Point(130, 145);
            this.ServerAddressUrlTextBox.Name = "ServerAddressUrlTextBox";
            this.ServerAddressUrlTextBox.Size = new System.Drawing.Size(300, 19);
            this.ServerAddressUrlTextBox.TabIndex = 11;
            // 
            // SensorInfoChangeMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.InitialButtonlabel);
            this.Controls.Add(this.ServerAddressTextBox);
            this.Controls.Add(this.InitialButton);
            this.Controls.Add(this.RegistButton);
            this.Controls.Add(this.BackButton);
            this.Controls.Add(this.ServerAddressLabel);
            this.Controls.Add(this.UnitIDTextBox);
            this.Controls.Add(this.UnitIDLabel);
            this.Controls.Add(this.Operation3Label);
            this.Controls.Add(this.Operation2Label);
            this.Controls.Add(this.Operation1Label);
            this.Controls.Add(this.ServerAddressUrlTextBox);
            this.Name = "SensorInfoChangeMenu";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label Operation1Label;
        private System.Windows.Forms.Label Operation2Label;
        private System.Windows.Forms.Label Operation3Label;
        private System.Windows.Forms.Label UnitIDLabel;
        private System.Windows.Forms.TextBox UnitIDTextBox;
        private System.Windows.Forms.Label ServerAddressLabel;
        private System.Windows.Forms.Button InitialButton;
        private System.Windows.Forms.Button RegistButton;
        private System.Windows.Forms.Button BackButton;
        private IPAddressControl ServerAddressTextBox;
        private System.Windows.Forms.Label InitialButtonlabel;
        private System.Windows.Forms.TextBox ServerAddressUrlTextBox;
    }
}
