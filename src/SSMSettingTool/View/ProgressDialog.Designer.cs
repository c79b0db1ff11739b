namespace SSMSettingTool.View
{
    /// <summary>
    /// プログレスダイアログビュークラス
    /// </summary>
    public partial class ProgressDialog
    {
        private System.Windows.Forms.PictureBox iconPictureBox;
        private System.Windows.Forms.Label Operation1Label;
        private System.Windows.Forms.Label Operation2Label;
        private System.Windows.Forms.Label Operation3Label;
        private System.Windows.Forms.Label Operation4Label;
        private System.Windows.Forms.ProgressBar FWUpdateProgressBar;
        private System.Windows.Forms.Button NoButton;
        private System.Windows.Forms.Button YesButton;
        private System.Windows.Forms.Button CloseButton;
        private System.Windows.Forms.Label PercentageLabel;
        
        /// <summary>
        /// 必要なデザイナ変数。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposeを実行すると、このユーザーコントロールのカスタム構造定義と
        /// 不要な生存データをクリアします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合はtrue、破棄されない場合はfalse</param>
        protected override void Dispose ( bool disposing )
        {
            if ( disposing && ( null != components) )
            {
                components.Dispose ();
            }
            base.Dispose ( disposing );
        }
        
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。 
        /// </summary>
        private void InitializeComponent ()
        {
            this.iconPictureBox = new System.Windows.Forms.PictureBox ();
            this.Operation1Label = new System.Windows.Forms.Label ();
            this.Operation2Label = new System.Windows.Forms.Label ();
            this.Operation3Label = new System.Windows.Forms.Label ();
            this.Operation4Label = new System.Windows.Forms.Label ();
            this.FWUpdateProgressBar = new System.Windows.Forms.ProgressBar ();
            this.NoButton = new System.Windows.Forms.Button ();
            this.YesButton = new System.Windows.Forms.Button ();
            this.CloseButton = new System.Windows.Forms.Button();
            this.PercentageLabel = new System.Windows.Forms.Label ();
            ( ( System.ComponentModel.ISupportInitialize ) ( this.iconPictureBox ) ).BeginInit ();
            this.SuspendLayout ();
            // 
            // iconPictureBox
            // 
            this.iconPictureBox.Location = new System.Drawing.Point ( 10, 30 );
            this.iconPictureBox.Name = "iconPictureBox";
            this.iconPictureBox.Size = new System.Drawing.Size ( 50, 50 );
            this.iconPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.iconPictureBox.TabIndex = 30;
            this.iconPictureBox.TabStop = false;
            // 
            // Operation1Label
            // 
            this.Operation1Label.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.Operation1Label.AutoSize = true;
            this.Operation1Label.Font = new System.Drawing.Font ( "MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 128 ) ) );
            this.Operation1Label.Location = new System.Drawing.Point ( 60, 25 );
            this.Operation1Label.Margin = new System.Windows.Forms.Padding ( 1, 0, 1, 0 );
            this.Operation1Label.Name = "Operation1Label";
            this.Operation1Label.Size = new System.Drawing.Size ( 40, 13 );
            this.Operation1Label.TabIndex = 0;
            this.Operation1Label.Text = "注意：";
            // 
            // Operation2Label
            // 
            this.Operation2Label.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.Operation2Label.AutoSize = true;
            this.Operation2Label.Font = new System.Drawing.Font ( "MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 128 ) ) );
            this.Operation2Label.Location = new System.Drawing.Point ( 60, 45 );
            this.Operation2Label.Margin = new System.Windows.Forms.Padding ( 1, 0, 1, 0 );
            this.Operation2Label.Name = "Operation2Label";
            this.Operation2Label.Size = new System.Drawing.Size ( 0, 13 );
            this.Operation2Label.TabIndex = 1;
            // 
            // Operation3Label
            // 
            this.Operation3Label.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.Operation3Label.AutoSize = true;
            this.Operation3Label.Font = new System.Drawing.Font ( "MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 128 ) ) );
            this.Operation3Label.Location = new System.Drawing.Point ( 60, 65 );
            this.Operation3Label.Margin = new System.Windows.Forms.Padding ( 1, 0, 1, 0 );
            this.Operation3Label.Name = "Operation3Label";
            this.Operation3Label.Size = new System.Drawing.Size ( 0, 13 );
            this.Operation3Label.TabIndex = 2;
            // 
            // Operation4Label
            // 
            this.Operation4Label.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.Operation4Label.AutoSize = true;
            this.Operation4Label.Font = new System.Drawing.Font ( "MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 128 ) ) );
            this.Operation4Label.Location = new System.Drawing.Point ( 60, 90 );
            this.Operation4Label.Margin = new System.Windows.Forms.Padding ( 1, 0, 1, 0 );
            this.Operation4Label.Name = "Operation4Label";
            this.Operation4Label.Size = new System.Drawing.Size ( 0, 13 );
            this.Operation4Label.TabIndex = 3;
            // 
            // FWUpdateProgressBar
            // 
            this.FWUpdateProgressBar.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.FWUpdateProgressBar.Location = new System.Drawing.Point ( 15, 90 );
            this.FWUpdateProgressBar.Name = "FWUpdateProgressBar";
            this.FWUpdateProgressBar.Size = new System.Drawing.Size ( 445, 20 );
            this.FWUpdateProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.FWUpdateProgressBar.TabIndex = 4;
            this.FWUpdateProgressBar.Visible = false;
            // 
            // NoButton
            // 
            this.NoButton.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.NoButton.Location = new System.Drawing.Point ( 350, 125 );
            this.NoButton.Name = "NoButton";
            this.NoButton.Size = new System.Drawing.Size ( 100, 25 );
            this.NoButton.TabIndex = 7;
            this.NoButton.Text = "いいえ";
            this.NoButton.UseVisualStyleBackColor = true;
            this.NoButton.Click += new System.EventHandler ( NoButton_Click );
            // 
            // YesButton
            // 
            this.YesButton.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.YesButton.Location = new System.Drawing.Point ( 240, 125 );
            this.YesButton.Name = "YesButton";
            this.YesButton.Size = new System.Drawing.Size ( 100, 25 );
            this.YesButton.TabIndex = 6;
            this.YesButton.Text = "はい";
            this.YesButton.UseVisualStyleBackColor = true;
            this.YesButton.Click += new System.EventHandler ( YesButton_Click );
            // 
            // CloseButton
            // 
            this.CloseButton.Anchor = ( ( System.Windows.Forms.AnchorStyles ) ( ( System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.CloseButton.Location = new System.Drawing.Point ( 350, 125 );
            this.CloseButton.Name = "CloseButton";
            this.CloseButton.Size = new System.Drawing.Size ( 100, 25 );
            this.CloseButton.TabIndex = 8;
            this.CloseButton.Text = "終了";
            this.CloseButton.UseVisualStyleBackColor = true;
            this.CloseButton.Visible = false;
            this.CloseButton.Click += new System.EventHandler ( CloseButton_Click );
            // 
            // PercentageLabel
            // 
            this.PercentageLabel.Font = new System.Drawing.Font ( "Arial", 9F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ( ( byte ) ( 0 ) ) );
            this.PercentageLabel.Location = new System.Drawing.Point ( 391, 71 );
            this.PercentageLabel.Name = "PercentageLabel";
            this.PercentageLabel.Size = new System.Drawing.Size ( 60, 16 );
            this.PercentageLabel.TabIndex = 5;
            this.PercentageLabel.TextAlign = System.Drawing.ContentAlignment.BottomRight;

            // 
            // ProgressDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF ( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add ( this.PercentageLabel );
            this.Controls.Add ( this.NoButton );
            this.Controls.Add ( this.YesButton );
            this.Controls.Add ( this.CloseButton );
            this.Controls.Add ( this.FWUpdateProgressBar );
            this.Controls.Add ( this.Operation4Label );
            this.Controls.Add ( this.Operation3Label );
            this.Controls.Add ( this.Operation2Label );
            this.Controls.Add ( this.Operation1Label );
            this.Controls.Add ( this.iconPictureBox );
            this.Name = "ProgressDialog";
            this.Size = new System.Drawing.Size ( 480, 180 );
            ( ( System.ComponentModel.ISupportInitialize ) ( this.iconPictureBox ) ).EndInit ();
            this.ResumeLayout ( false );
            this.PerformLayout ();

        }

    }
}
