namespace SSMSettingTool.View
{
    partial class SSIDMenu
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
            this.SSIDListView = new System.Windows.Forms.ListView();
            this.SSIDColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.ChannelColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.RSSIColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.BaudRateColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.EncryptTypeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.SelectButton = new System.Windows.Forms.Button();
            this.BackButton = new System.Windows.Forms.Button();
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
            // SSIDListView
            // 
            this.SSIDListView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SSIDListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.SSIDColumnHeader,
            this.ChannelColumnHeader,
            this.RSSIColumnHeader,
            this.BaudRateColumnHeader,
            this.EncryptTypeColumnHeader});
            this.SSIDListView.FullRowSelect = true;
            this.SSIDListView.GridLines = true;
            this.SSIDListView.HideSelection = false;
            this.SSIDListView.Location = new System.Drawing.Point(15, 40);
            this.SSIDListView.MultiSelect = false;
            this.SSIDListView.Name = "SSIDListView";
            this.SSIDListView.Size = new System.Drawing.Size(460, 215);
            this.SSIDListView.TabIndex = 1;
            this.SSIDListView.UseCompatibleStateImageBehavior = false;
            this.SSIDListView.View = System.Windows.Forms.View.Details;
            this.SSIDListView.SelectedIndexChanged += new System.EventHandler(this.SSIDListView_SelectedIndexChanged);
            // 
            // SSIDColumnHeader
            // 
            this.SSIDColumnHeader.Width = 130;
            // 
            // ChannelColumnHeader
            // 
            this.ChannelColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.ChannelColumnHeader.Width = 65;
            // 
            // RSSIColumnHeader
            // 
            this.RSSIColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.RSSIColumnHeader.Width = 85;
            // 
            // BaudRateColumnHeader
            // 
            this.BaudRateColumnHeader.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.BaudRateColumnHeader.Width = 70;
            // 
            // EncryptTypeColumnHeader
            // 
            this.EncryptTypeColumnHeader.Width = 105;
            // 
            // SelectButton
            // 
            this.SelectButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.SelectButton.Enabled = false;
            this.SelectButton.Location = new System.Drawing.Point(375, 265);
            this.SelectButton.Name = "SelectButton";
            this.SelectButton.Size = new System.Drawing.Size(100, 25);
            this.SelectButton.TabIndex = 2;
            this.SelectButton.Text = "選択";
            this.SelectButton.UseVisualStyleBackColor = true;
            this.SelectButton.Click += new System.EventHandler(this.SelectButton_Click);
            // 
            // BackButton
            // 
            this.BackButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.BackButton.Location = new System.Drawing.Point(15, 265);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(100, 25);
            this.BackButton.TabIndex = 3;
            this.BackButton.Text = "戻る";
            this.BackButton.UseVisualStyleBackColor = true;
            this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // SSIDMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.BackButton);
            this.Controls.Add(this.SelectButton);
            this.Controls.Add(this.SSIDListView);
            this.Controls.Add(this.OperationLabel);
            this.Name = "SSIDMenu";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label OperationLabel;
        private System.Windows.Forms.ListView SSIDListView;
        private System.Windows.Forms.ColumnHeader SSIDColumnHeader;
        private System.Windows.Forms.ColumnHeader ChannelColumnHeader;
        private System.Windows.Forms.ColumnHeader RSSIColumnHeader;
        private System.Windows.Forms.ColumnHeader BaudRateColumnHeader;
        private System.Windows.Forms.ColumnHeader EncryptTypeColumnHeader;
        private System.Windows.Forms.Button SelectButton;
        private System.Windows.Forms.Button BackButton;
    }
}
