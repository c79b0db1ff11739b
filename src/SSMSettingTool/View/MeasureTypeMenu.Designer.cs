namespace SSMSettingTool.View
{
    partial class MeasureTypeMenu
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
            this.MeasureTypeGroupBox = new System.Windows.Forms.GroupBox();
            this.ConnectFrontRadioButton = new System.Windows.Forms.RadioButton();
            this.ConnectEndRadioButton = new System.Windows.Forms.RadioButton();
            this.NothingRadioButton = new System.Windows.Forms.RadioButton();
            this.RegistButton = new System.Windows.Forms.Button();
            this.BackButton = new System.Windows.Forms.Button();
            this.MeasureTypeGroupBox.SuspendLayout();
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
            // MeasureTypeGroupBox
            // 
            this.MeasureTypeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MeasureTypeGroupBox.Controls.Add(this.ConnectFrontRadioButton);
            this.MeasureTypeGroupBox.Controls.Add(this.ConnectEndRadioButton);
            this.MeasureTypeGroupBox.Controls.Add(this.NothingRadioButton);
            this.MeasureTypeGroupBox.Location = new System.Drawing.Point(40, 45);
            this.MeasureTypeGroupBox.Name = "MeasureTypeGroupBox";
            this.MeasureTypeGroupBox.Size = new System.Drawing.Size(285, 110);
            this.MeasureTypeGroupBox.TabIndex = 1;
            this.MeasureTypeGroupBox.TabStop = false;
            this.MeasureTypeGroupBox.Text = "計測タイプ";
            // 
            // ConnectFrontRadioButton
            // 
            this.ConnectFrontRadioButton.AutoSize = true;
            this.ConnectFrontRadioButton.Location = new System.Drawing.Point(15, 80);
            this.ConnectFrontRadioButton.Name = "ConnectFrontRadioButton";
            this.ConnectFrontRadioButton.Size = new System.Drawing.Size(14, 13);
            this.ConnectFrontRadioButton.TabIndex = 4;
            this.ConnectFrontRadioButton.UseVisualStyleBackColor = true;
            this.ConnectFrontRadioButton.CheckedChanged += new System.EventHandler(this.MeasureTypeRadioButton_CheckedChanged);
            // 
            // ConnectEndRadioButton
            // 
            this.ConnectEndRadioButton.AutoSize = true;
            this.ConnectEndRadioButton.Location = new System.Drawing.Point(15, 50);
            this.ConnectEndRadioButton.Name = "ConnectEndRadioButton";
            this.ConnectEndRadioButton.Size = new System.Drawing.Size(14, 13);
            this.ConnectEndRadioButton.TabIndex = 3;
            this.ConnectEndRadioButton.UseVisualStyleBackColor = true;
            this.ConnectEndRadioButton.CheckedChanged += new System.EventHandler(this.MeasureTypeRadioButton_CheckedChanged);
            // 
            // NothingRadioButton
            // 
            this.NothingRadioButton.AutoSize = true;
            this.NothingRadioButton.Location = new System.Drawing.Point(15, 20);
            this.NothingRadioButton.Name = "NothingRadioButton";
            this.NothingRadioButton.Size = new System.Drawing.Size(14, 13);
            this.NothingRadioButton.TabIndex = 2;
            this.NothingRadioButton.UseVisualStyleBackColor = true;
            this.NothingRadioButton.CheckedChanged += new System.EventHandler(this.MeasureTypeRadioButton_CheckedChanged);
            // 
            // RegistButton
            // 
            this.RegistButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.RegistButton.Enabled = false;
            this.RegistButton.Location = new System.Drawing.Point(375, 265);
            this.RegistButton.Name = "RegistButton";
            this.RegistButton.Size = new System.Drawing.Size(100, 25);
            this.RegistButton.TabIndex = 6;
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
            this.BackButton.TabIndex = 5;
            this.BackButton.Text = "戻る";
            this.BackButton.UseVisualStyleBackColor = true;
            this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // MeasureTypeMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BackButton);
            this.Controls.Add(this.RegistButton);
            this.Controls.Add(this.MeasureTypeGroupBox);
            this.Controls.Add(this.OperationLabel);
            this.Name = "MeasureTypeMenu";
            this.MeasureTypeGroupBox.ResumeLayout(false);
            this.MeasureTypeGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label OperationLabel;
        private System.Windows.Forms.GroupBox MeasureTypeGroupBox;
        private System.Windows.Forms.RadioButton NothingRadioButton;
        private System.Windows.Forms.RadioButton ConnectEndRadioButton;
        private System.Windows.Forms.RadioButton ConnectFrontRadioButton;
        private System.Windows.Forms.Button RegistButton;
        private System.Windows.Forms.Button BackButton;
    }
}
