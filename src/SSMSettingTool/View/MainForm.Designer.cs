namespace SSMSettingTool.View
{
    partial class MainForm
    {
        /// <summary>操作表示ラベル（画面名）</summary>
        private System.Windows.Forms.Label MenuLabel;
        /// <summary>作業パネル（ビューの表示領域）</summary>
        private System.Windows.Forms.Panel ViewPanel;
        /// <summary>形式表示ラベル</summary>
        private System.Windows.Forms.Label ModelLabel;
        /// <summary>バージョン表示ラベル</summary>
        private System.Windows.Forms.Label VersionLabel;
        /// <summary>終了待ちタイマー（ダイアログからの終了要求後にメイン画面を閉じる）</summary>
        private System.Windows.Forms.Timer ExitTimer;

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.MenuLabel = new System.Windows.Forms.Label();
            this.ViewPanel = new System.Windows.Forms.Panel();
            this.ModelLabel = new System.Windows.Forms.Label();
            this.VersionLabel = new System.Windows.Forms.Label();
            this.components = new System.ComponentModel.Container();
            this.ExitTimer = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // MenuLabel
            // 
            this.MenuLabel.BackColor = System.Drawing.SystemColors.ControlDark;
            this.MenuLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.MenuLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.MenuLabel.Location = new System.Drawing.Point(0, 0);
            this.MenuLabel.Name = "MenuLabel";
            this.MenuLabel.Padding = new System.Windows.Forms.Padding(10, 0, 0, 0);
            this.MenuLabel.Size = new System.Drawing.Size(490, 35);
            this.MenuLabel.TabIndex = 0;
            this.MenuLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ViewPanel
            // 
            this.ViewPanel.Location = new System.Drawing.Point(0, 35);
            this.ViewPanel.Name = "ViewPanel";
            this.ViewPanel.Size = new System.Drawing.Size(490, 320);
            this.ViewPanel.TabIndex = 1;
            // 
            // ModelLabel
            // 
            this.ModelLabel.AutoSize = true;
            this.ModelLabel.Location = new System.Drawing.Point(15, 362);
            this.ModelLabel.Name = "ModelLabel";
            this.ModelLabel.Size = new System.Drawing.Size(0, 12);
            this.ModelLabel.TabIndex = 2;
            // 
            // VersionLabel
            // 
            this.VersionLabel.AutoSize = true;
            this.VersionLabel.Location = new System.Drawing.Point(240, 362);
            this.VersionLabel.Name = "VersionLabel";
            this.VersionLabel.Size = new System.Drawing.Size(0, 12);
            this.VersionLabel.TabIndex = 3;
            // 
            // ExitTimer
            // 
            this.ExitTimer.Interval = 100;
            this.ExitTimer.Tick += new System.EventHandler(this.ExitTimer_Tick);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(490, 385);
            this.Controls.Add(this.VersionLabel);
            this.Controls.Add(this.ModelLabel);
            this.Controls.Add(this.ViewPanel);
            this.Controls.Add(this.MenuLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
