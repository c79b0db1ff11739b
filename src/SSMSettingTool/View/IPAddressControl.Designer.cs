namespace SSMSettingTool.View
{
    partial class IPAddressControl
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
            this.Part1TextBox = new System.Windows.Forms.TextBox();
            this.Dot1Label = new System.Windows.Forms.Label();
            this.Part2TextBox = new System.Windows.Forms.TextBox();
            this.Dot2Label = new System.Windows.Forms.Label();
            this.Part3TextBox = new System.Windows.Forms.TextBox();
            this.Dot3Label = new System.Windows.Forms.Label();
            this.Part4TextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // Part1TextBox
            // 
            this.Part1TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Part1TextBox.Location = new System.Drawing.Point(1, 2);
            this.Part1TextBox.MaxLength = 3;
            this.Part1TextBox.Name = "Part1TextBox";
            this.Part1TextBox.Size = new System.Drawing.Size(32, 12);
            this.Part1TextBox.TabIndex = 0;
            this.Part1TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Part1TextBox.TextChanged += new System.EventHandler(this.PartTextBox_TextChanged);
            this.Part1TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PartTextBox_KeyPress);
            // 
            // Dot1Label
            // 
            this.Dot1Label.Location = new System.Drawing.Point(33, 0);
            this.Dot1Label.Name = "Dot1Label";
            this.Dot1Label.Size = new System.Drawing.Size(8, 17);
            this.Dot1Label.TabIndex = 1;
            this.Dot1Label.Text = ".";
            this.Dot1Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Part2TextBox
            // 
            this.Part2TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Part2TextBox.Location = new System.Drawing.Point(41, 2);
            this.Part2TextBox.MaxLength = 3;
            this.Part2TextBox.Name = "Part2TextBox";
            this.Part2TextBox.Size = new System.Drawing.Size(32, 12);
            this.Part2TextBox.TabIndex = 2;
            this.Part2TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Part2TextBox.TextChanged += new System.EventHandler(this.PartTextBox_TextChanged);
            this.Part2TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PartTextBox_KeyPress);
            // 
            // Dot2Label
            // 
            this.Dot2Label.Location = new System.Drawing.Point(73, 0);
            this.Dot2Label.Name = "Dot2Label";
            this.Dot2Label.Size = new System.Drawing.Size(8, 17);
            this.Dot2Label.TabIndex = 3;
            this.Dot2Label.Text = ".";
            this.Dot2Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Part3TextBox
            // 
            this.Part3TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Part3TextBox.Location = new System.Drawing.Point(81, 2);
            this.Part3TextBox.MaxLength = 3;
            this.Part3TextBox.Name = "Part3TextBox";
            this.Part3TextBox.Size = new System.Drawing.Size(32, 12);
            this.Part3TextBox.TabIndex = 4;
            this.Part3TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Part3TextBox.TextChanged += new System.EventHandler(this.PartTextBox_TextChanged);
            this.Part3TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PartTextBox_KeyPress);
            // 
            // Dot3Label
            // 
            this.Dot3Label.Location = new System.Drawing.Point(113, 0);
            this.Dot3Label.Name = "Dot3Label";
            this.Dot3Label.Size = new System.Drawing.Size(8, 17);
            this.Dot3Label.TabIndex = 5;
            this.Dot3Label.Text = ".";
            this.Dot3Label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Part4TextBox
            // 
            this.Part4TextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.Part4TextBox.Location = new System.Drawing.Point(121, 2);
            this.Part4TextBox.MaxLength = 3;
            this.Part4TextBox.Name = "Part4TextBox";
            this.Part4TextBox.Size = new System.Drawing.Size(32, 12);
            this.Part4TextBox.TabIndex = 6;
            this.Part4TextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.Part4TextBox.TextChanged += new System.EventHandler(this.PartTextBox_TextChanged);
            this.Part4TextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.PartTextBox_KeyPress);
            // 
            // IPAddressControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.Controls.Add(this.Part4TextBox);
            this.Controls.Add(this.Dot3Label);
            this.Controls.Add(this.Part3TextBox);
            this.Controls.Add(this.Dot2Label);
            this.Controls.Add(this.Part2TextBox);
            this.Controls.Add(this.Dot1Label);
            this.Controls.Add(this.Part1TextBox);
            this.Name = "IPAddressControl";
            this.Size = new System.Drawing.Size(158, 21);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TextBox Part1TextBox;
        private System.Windows.Forms.Label Dot1Label;
        private System.Windows.Forms.TextBox Part2TextBox;
        private System.Windows.Forms.Label Dot2Label;
        private System.Windows.Forms.TextBox Part3TextBox;
        private System.Windows.Forms.Label Dot3Label;
        private System.Windows.Forms.TextBox Part4TextBox;
    }
}
