namespace SSMSettingTool.View
{
    partial class CommonDialogWithResult
    {
        private System.Windows.Forms.Panel ViewPanel;
        private System.Windows.Forms.Label Caption4Label;
        private System.Windows.Forms.Label Caption3Label;
        private System.Windows.Forms.Label Caption2Label;
        private System.Windows.Forms.Label Caption1Label;
        private System.Windows.Forms.Button NoButton;
        private System.Windows.Forms.Button YesButton;
        private System.Windows.Forms.PictureBox iconPictureBox;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.ViewPanel = new System.Windows.Forms.Panel();
            this.Caption4Label = new System.Windows.Forms.Label();
            this.Caption3Label = new System.Windows.Forms.Label();
            this.Caption2Label = new System.Windows.Forms.Label();
            this.Caption1Label = new System.Windows.Forms.Label();
            this.NoButton = new System.Windows.Forms.Button();
            this.YesButton = new System.Windows.Forms.Button();
            this.iconPictureBox = new System.Windows.Forms.PictureBox();
            this.ViewPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // ViewPanel
            // 
            this.ViewPanel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ViewPanel.Controls.Add(this.iconPictureBox);
            this.ViewPanel.Controls.Add(this.Caption4Label);
            this.ViewPanel.Controls.Add(this.Caption3Label);
            this.ViewPanel.Controls.Add(this.Caption2Label);
            this.ViewPanel.Controls.Add(this.Caption1Label);
            this.ViewPanel.Controls.Add(this.NoButton);
            this.ViewPanel.Controls.Add(this.YesButton);
            this.ViewPanel.Location = new System.Drawing.Point(0, 0);
            this.ViewPanel.Name = "ViewPanel";
            this.ViewPanel.Size = new System.Drawing.Size(470, 165);
            this.ViewPanel.TabIndex = 0;
            // 
            // Caption4Label
            // 
            this.Caption4Label.AutoSize = true;
            this.Caption4Label.Location = new System.Drawing.Point(100, 90);
            this.Caption4Label.Name = "Caption4Label";
            this.Caption4Label.Size = new System.Drawing.Size(35, 12);
            this.Caption4Label.TabIndex = 5;
            this.Caption4Label.Text = "label4";
            // 
            // Caption3Label
            // 
            this.Caption3Label.AutoSize = true;
            this.Caption3Label.Location = new System.Drawing.Point(100, 70);
            this.Caption3Label.Name = "Caption3Label";
            this.Caption3Label.Size = new System.Drawing.Size(35, 12);
            this.Caption3Label.TabIndex = 4;
            this.Caption3Label.Text = "label3";
            // 
            // Caption2Label
            // 
            this.Caption2Label.AutoSize = true;
            this.Caption2Label.Location = new System.Drawing.Point(100, 50);
            this.Caption2Label.Name = "Caption2Label";
            this.Caption2Label.Size = new System.Drawing.Size(35, 12);
            this.Caption2Label.TabIndex = 3;
            this.Caption2Label.Text = "label2";
            // 
            // Caption1Label
            // 
            this.Caption1Label.AutoSize = true;
            this.Caption1Label.Location = new System.Drawing.Point(100, 30);
            this.Caption1Label.Name = "Caption1Label";
            this.Caption1Label.Size = new System.Drawing.Size(35, 12);
            this.Caption1Label.TabIndex = 2;
            this.Caption1Label.Text = "label1";
            // 
            // NoButton
            // 
            this.NoButton.Location = new System.Drawing.Point(240, 125);
            this.NoButton.Name = "NoButton";
            this.NoButton.Size = new System.Drawing.Size(100, 25);
            this.NoButton.TabIndex = 1;
            this.NoButton.Text = "いいえ";
            this.NoButton.UseVisualStyleBackColor = true;
            this.NoButton.Click += new System.EventHandler(this.noButton_Click);
            // 
            // YesButton
            // 
            this.YesButton.Location = new System.Drawing.Point(130, 125);
            this.YesButton.Name = "YesButton";
            this.YesButton.Size = new System.Drawing.Size(100, 25);
            this.YesButton.TabIndex = 0;
            this.YesButton.Text = "はい";
            this.YesButton.UseVisualStyleBackColor = true;
            this.YesButton.Click += new System.EventHandler(this.YesButton_Click);
            // 
            // iconPictureBox
            // 
            this.iconPictureBox.BackColor = System.Drawing.SystemColors.Control;
            this.iconPictureBox.Location = new System.Drawing.Point(30, 30);
            this.iconPictureBox.Name = "iconPictureBox";
            this.iconPictureBox.Size = new System.Drawing.Size(50, 50);
            this.iconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.iconPictureBox.TabIndex = 33;
            this.iconPictureBox.TabStop = false;
            // 
            // CommonDialogWithResult
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(472, 173);
            this.Controls.Add(this.ViewPanel);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(480, 200);
            this.MinimumSize = new System.Drawing.Size(480, 200);
            this.Name = "CommonDialogWithResult";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ViewPanel.ResumeLayout(false);
            this.ViewPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
