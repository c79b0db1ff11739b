namespace SSMSettingTool.View
{
    partial class MeasureMenu
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.OperationLabel = new System.Windows.Forms.Label();
            this.MeasureTypeButton = new System.Windows.Forms.Button();
            this.MeasureTypeLabel = new System.Windows.Forms.Label();
            this.MeasureTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.MeasureTypeTextBox = new System.Windows.Forms.TextBox();
            this.CurrentDirectButton = new System.Windows.Forms.Button();
            this.CurrentDirectLabel = new System.Windows.Forms.Label();
            this.CurrentDirectGroupBox = new System.Windows.Forms.GroupBox();
            this.SolarPowerMTextBox = new System.Windows.Forms.TextBox();
            this.SolarPowerMLabel = new System.Windows.Forms.Label();
            this.SolarPowerUTextBox = new System.Windows.Forms.TextBox();
            this.SolarPowerULabel = new System.Windows.Forms.Label();
            this.CurrentL2TextBox = new System.Windows.Forms.TextBox();
            this.CurrentL2Label = new System.Windows.Forms.Label();
            this.CurrentL1TextBox = new System.Windows.Forms.TextBox();
            this.CurrentL1Label = new System.Windows.Forms.Label();
            this.BackButton = new System.Windows.Forms.Button();
            this.CurrentDirectGroupBox.SuspendLayout();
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
            // MeasureTypeButton
            // 
            this.MeasureTypeButton.Location = new System.Drawing.Point(345, 35);
            this.MeasureTypeButton.Name = "MeasureTypeButton";
            this.MeasureTypeButton.Size = new System.Drawing.Size(100, 25);
            this.MeasureTypeButton.TabIndex = 2;
            this.MeasureTypeButton.Text = "計測タイプ設定";
            this.MeasureTypeButton.UseVisualStyleBackColor = true;
            this.MeasureTypeButton.Click += new System.EventHandler(this.MeasureTypeButton_Click);
            // 
            // MeasureTypeLabel
            // 
            this.MeasureTypeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MeasureTypeLabel.AutoSize = true;
            this.MeasureTypeLabel.Location = new System.Drawing.Point(40, 40);
            this.MeasureTypeLabel.Name = "MeasureTypeLabel";
            this.MeasureTypeLabel.Size = new System.Drawing.Size(0, 12);
            this.MeasureTypeLabel.TabIndex = 1;
            this.MeasureTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MeasureTypeGroupBox
            // 
            this.MeasureTypeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MeasureTypeGroupBox.Location = new System.Drawing.Point(40, 62);
            this.MeasureTypeGroupBox.Name = "MeasureTypeGroupBox";
            this.MeasureTypeGroupBox.Size = new System.Drawing.Size(285, 45);
            this.MeasureTypeGroupBox.TabIndex = 3;
            this.MeasureTypeGroupBox.TabStop = false;
            this.MeasureTypeGroupBox.Text = "現在の計測タイプ";
            // 
            // MeasureTypeTextBox
            // 
            this.MeasureTypeTextBox.Location = new System.Drawing.Point(50, 80);
            this.MeasureTypeTextBox.MaxLength = 128;
            this.MeasureTypeTextBox.Name = "MeasureTypeTextBox";
            this.MeasureTypeTextBox.ReadOnly = true;
            this.MeasureTypeTextBox.Size = new System.Drawing.Size(265, 19);
            this.MeasureTypeTextBox.TabIndex = 4;
            this.MeasureTypeTextBox.TabStop = false;
            // 
            // CurrentDirectButton
            // 
            this.CurrentDirectButton.Location = new System.Drawing.Point(345, 115);
            this.CurrentDirectButton.Name = "CurrentDirectButton";
            this.CurrentDirectButton.Size = new System.Drawing.Size(100, 25);
            this.CurrentDirectButton.TabIndex = 6;
            this.CurrentDirectButton.Text = "現在電流値確認";
            this.CurrentDirectButton.UseVisualStyleBackColor = true;
            this.CurrentDirectButton.Click += new System.EventHandler(this.CurrentDirectButton_Click);
            // 
            // CurrentDirectLabel
            // 
            this.CurrentDirectLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CurrentDirectLabel.AutoSize = true;
            this.CurrentDirectLabel.Location = new System.Drawing.Point(40, 120);
            this.CurrentDirectLabel.Name = "CurrentDirectLabel";
            this.CurrentDirectLabel.Size = new System.Drawing.Size(0, 12);
            this.CurrentDirectLabel.TabIndex = 5;
            this.CurrentDirectLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CurrentDirectGroupBox
            // 
            this.CurrentDirectGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.CurrentDirectGroupBox.Controls.Add(this.SolarPowerMTextBox);
            this.CurrentDirectGroupBox.Controls.Add(this.SolarPowerMLabel);
            this.CurrentDirectGroupBox.Controls.Add(this.SolarPowerUTextBox);
            this.CurrentDirectGroupBox.Controls.Add(this.SolarPowerULabel);
            this.CurrentDirectGroupBox.Controls.Add(this.CurrentL2TextBox);
            this.CurrentDirectGroupBox.Controls.Add(this.CurrentL2Label);
            this.CurrentDirectGroupBox.Controls.Add(this.CurrentL1TextBox);
            this.CurrentDirectGroupBox.Controls.Add(this.CurrentL1Label);
            this.CurrentDirectGroupBox.Location = new System.Drawing.Point(40, 142);
            this.CurrentDirectGroupBox.Name = "CurrentDirectGroupBox";
            this.CurrentDirectGroupBox.Size = new System.Drawing.Size(285, 116);
            this.CurrentDirectGroupBox.TabIndex = 7;
            this.CurrentDirectGroupBox.TabStop = false;
            this.CurrentDirectGroupBox.Text = "現在の電流方向";
            this.CurrentDirectGroupBox.Visible = false;
            // 
            // SolarPowerMTextBox
            // 
            this.SolarPowerMTextBox.Location = new System.Drawing.Point(175, 90);
            this.SolarPowerMTextBox.MaxLength = 64;
            this.SolarPowerMTextBox.Name = "SolarPowerMTextBox";
            this.SolarPowerMTextBox.ReadOnly = true;
            this.SolarPowerMTextBox.Size = new System.Drawing.Size(100, 19);
            this.SolarPowerMTextBox.TabIndex = 15;
            this.SolarPowerMTextBox.TabStop = false;
            this.SolarPowerMTextBox.Text = "反転なし";
            this.SolarPowerMTextBox.Visible = false;
            // 
            // SolarPowerMLabel
            // 
            this.SolarPowerMLabel.AutoSize = true;
            this.SolarPowerMLabel.Location = new System.Drawing.Point(15, 92);
            this.SolarPowerMLabel.Name = "SolarPowerMLabel";
            this.SolarPowerMLabel.Size = new System.Drawing.Size(0, 12);
            this.SolarPowerMLabel.TabIndex = 14;
            // 
            // SolarPowerUTextBox
            // 
            this.SolarPowerUTextBox.Location = new System.Drawing.Point(175, 65);
            this.SolarPowerUTextBox.MaxLength = 64;
            this.SolarPowerUTextBox.Name = "SolarPowerUTextBox";
            this.SolarPowerUTextBox.ReadOnly = true;
            this.SolarPowerUTextBox.Size = new System.Drawing.Size(100, 19);
            this.SolarPowerUTextBox.TabIndex = 13;
            this.SolarPowerUTextBox.TabStop = false;
            this.SolarPowerUTextBox.Text = "反転なし";
            this.SolarPowerUTextBox.Visible = false;
            // 
            // SolarPowerULabel
            // 
            this.SolarPowerULabel.AutoSize = true;
            this.SolarPowerULabel.Location = new System.Drawing.Point(15, 67);
            this.SolarPowerULabel.Name = "SolarPowerULabel";
            this.SolarPowerULabel.Size = new System.Drawing.Size(0, 12);
            this.SolarPowerULabel.TabIndex = 12;
            // 
            // CurrentL2TextBox
            // 
            this.CurrentL2TextBox.Location = new System.Drawing.Point(175, 40);
            this.CurrentL2TextBox.MaxLength = 64;
            this.CurrentL2TextBox.Name = "CurrentL2TextBox";
            this.CurrentL2TextBox.ReadOnly = true;
            this.CurrentL2TextBox.Size = new System.Drawing.Size(100, 19);
            this.CurrentL2TextBox.TabIndex = 11;
            this.CurrentL2TextBox.TabStop = false;
            this.CurrentL2TextBox.Text = "反転なし";
            this.CurrentL2TextBox.Visible = false;
            // 
            // CurrentL2Label
            // 
            this.CurrentL2Label.AutoSize = true;
            this.CurrentL2Label.Location = new System.Drawing.Point(15, 42);
            this.CurrentL2Label.Name = "CurrentL2Label";
            this.CurrentL2Label.Size = new System.Drawing.Size(0, 12);
            this.CurrentL2Label.TabIndex = 10;
            // 
            // CurrentL1TextBox
            // 
            this.CurrentL1TextBox.Location = new System.Drawing.Point(175, 15);
            this.CurrentL1TextBox.MaxLength = 64;
            this.CurrentL1TextBox.Name = "CurrentL1TextBox";
            this.CurrentL1TextBox.ReadOnly = true;
            this.CurrentL1TextBox.Size = new System.Drawing.Size(100, 19);
            this.CurrentL1TextBox.TabIndex = 9;
            this.CurrentL1TextBox.TabStop = false;
            this.CurrentL1TextBox.Text = "反転なし";
            this.CurrentL1TextBox.Visible = false;
            // 
            // CurrentL1Label
            // 
            this.CurrentL1Label.AutoSize = true;
            this.CurrentL1Label.Location = new System.Drawing.Point(15, 20);
            this.CurrentL1Label.Name = "CurrentL1Label";
            this.CurrentL1Label.Size = new System.Drawing.Size(0, 12);
            this.CurrentL1Label.TabIndex = 8;
            // 
            // BackButton
            // 
            this.BackButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BackButton.Location = new System.Drawing.Point(15, 265);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(100, 25);
            this.BackButton.TabIndex = 16;
            this.BackButton.Text = "戻る";
            this.BackButton.UseVisualStyleBackColor = true;
            this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // MeasureMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BackButton);
            this.Controls.Add(this.CurrentDirectGroupBox);
            this.Controls.Add(this.CurrentDirectLabel);
            this.Controls.Add(this.CurrentDirectButton);
            this.Controls.Add(this.MeasureTypeTextBox);
            this.Controls.Add(this.MeasureTypeGroupBox);
            this.Controls.Add(this.MeasureTypeLabel);
            this.Controls.Add(this.MeasureTypeButton);
            this.Controls.Add(this.OperationLabel);
            this.Name = "MeasureMenu";
            this.CurrentDirectGroupBox.ResumeLayout(false);
            this.CurrentDirectGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label OperationLabel;
        private System.Windows.Forms.Button MeasureTypeButton;
        private System.Windows.Forms.Label MeasureTypeLabel;
        private System.Windows.Forms.GroupBox MeasureTypeGroupBox;
        private System.Windows.Forms.TextBox MeasureTypeTextBox;
        private System.Windows.Forms.Button CurrentDirectButton;
        private System.Windows.Forms.Label CurrentDirectLabel;
        private System.Windows.Forms.GroupBox CurrentDirectGroupBox;
        private System.Windows.Forms.Button BackButton;
        private System.Windows.Forms.TextBox SolarPowerMTextBox;
        private System.Windows.Forms.Label SolarPowerMLabel;
        private System.Windows.Forms.TextBox SolarPowerUTextBox;
        private System.Windows.Forms.Label SolarPowerULabel;
        private System.Windows.Forms.TextBox CurrentL2TextBox;
        private System.Windows.Forms.Label CurrentL2Label;
        private System.Windows.Forms.TextBox CurrentL1TextBox;
        private System.Windows.Forms.Label CurrentL1Label;
    }
}
