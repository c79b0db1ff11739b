namespace SSMSettingTool.View
{
    partial class SSIDSearchDialog
    {
        private System.Windows.Forms.PictureBox iconPictureBox;
        private System.Windows.Forms.Label OperationLabel1;
        private System.Windows.Forms.Button NoButton;
        private System.Windows.Forms.Button YesButton;
        private System.Windows.Forms.PictureBox ConnectTestPictureBox;
        private System.Windows.Forms.Label OperationLabel2;

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.iconPictureBox = new System.Windows.Forms.PictureBox();
            this.OperationLabel1 = new System.Windows.Forms.Label();
            this.NoButton = new System.Windows.Forms.Button();
            this.YesButton = new System.Windows.Forms.Button();
            this.ConnectTestPictureBox = new System.Windows.Forms.PictureBox();
            this.OperationLabel2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectTestPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // iconPictureBox
            // 
            this.iconPictureBox.Location = new System.Drawing.Point(30, 15);
            this.iconPictureBox.Name = "iconPictureBox";
            this.iconPictureBox.Size = new System.Drawing.Size(50, 50);
            this.iconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.iconPictureBox.TabIndex = 31;
            this.iconPictureBox.TabStop = false;
            // 
            // OperationLabel1
            // 
            this.OperationLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OperationLabel1.AutoSize = true;
            this.OperationLabel1.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OperationLabel1.Location = new System.Drawing.Point(90, 20);
            this.OperationLabel1.Name = "OperationLabel1";
            this.OperationLabel1.Size = new System.Drawing.Size(0, 13);
            this.OperationLabel1.TabIndex = 1;
            // 
            // NoButton
            // 
            this.NoButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.NoButton.Location = new System.Drawing.Point(360, 133);
            this.NoButton.Name = "NoButton";
            this.NoButton.Size = new System.Drawing.Size(100, 25);
            this.NoButton.TabIndex = 4;
            this.NoButton.Text = "いいえ";
            this.NoButton.UseVisualStyleBackColor = true;
            this.NoButton.Click += new System.EventHandler(this.NoButton_Click);
            // 
            // YesButton
            // 
            this.YesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.YesButton.Location = new System.Drawing.Point(250, 133);
            this.YesButton.Name = "YesButton";
            this.YesButton.Size = new System.Drawing.Size(100, 25);
            this.YesButton.TabIndex = 3;
            this.YesButton.Text = "はい";
            this.YesButton.UseVisualStyleBackColor = true;
            this.YesButton.Click += new System.EventHandler(this.YesButton_Click);
            // 
            // ConnectTestPictureBox
            // 
            this.ConnectTestPictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ConnectTestPictureBox.Location = new System.Drawing.Point(110, 58);
            this.ConnectTestPictureBox.Name = "ConnectTestPictureBox";
            this.ConnectTestPictureBox.Size = new System.Drawing.Size(120, 100);
            this.ConnectTestPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ConnectTestPictureBox.TabIndex = 40;
            this.ConnectTestPictureBox.TabStop = false;
            // 
            // OperationLabel2
            // 
            this.OperationLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OperationLabel2.AutoSize = true;
            this.OperationLabel2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OperationLabel2.Location = new System.Drawing.Point(90, 40);
            this.OperationLabel2.Name = "OperationLabel2";
            this.OperationLabel2.Size = new System.Drawing.Size(0, 13);
            this.OperationLabel2.TabIndex = 2;
            // 
            // SSIDSearchDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.OperationLabel2);
            this.Controls.Add(this.ConnectTestPictureBox);
            this.Controls.Add(this.NoButton);
            this.Controls.Add(this.YesButton);
            this.Controls.Add(this.OperationLabel1);
            this.Controls.Add(this.iconPictureBox);
            this.Name = "SSIDSearchDialog";
            this.Size = new System.Drawing.Size(480, 180);
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectTestPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
