/*
 * Asks, inside a CommonDialog, whether to run the wireless LAN connection test. Choosing Yes shows
 * an animated progress image and starts a background thread that sends the connect instruction
 * through the SensorManager. That thread marshals the outcome back to the UI thread to set the
 * message, the icon and a single confirm button. The result field carries the instruction's return
 * code from the worker to that UI code. The No button, relabeled after the test, always hands
 * control to the parent dialog's Exit.
 */
using SSMSettingTool.Manager;
using System;
using System.Configuration;
using System.Drawing;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SSMSettingTool.Utility;

namespace SSMSettingTool.View
{
    /// <summary>
    /// 無線LAN接続確認ダイアログのコントロールです。
    /// </summary>
	public class ConnectTestDialog : System.Windows.Forms.UserControl
	{
        /// <summary>共通ダイアログ</summary>
        private CommonDialog parent;
        /// <summary>センサーアクセスマネージャ</summary>
        private SensorManager sensormgr;
        /// <summary>ワーカースレッド</summary>
        private Thread workerThread;
        /// <summary> 必要なデザイナ変数です。</summary>
		private System.ComponentModel.IContainer components = null;
        /// <summary>無線LAN接続確認ダイアログアイコン</summary>
        private System.Windows.Forms.PictureBox iconPictureBox;
        /// <summary>無線LAN接続確認ダイアログ１行目</summary>
        private System.Windows.Forms.Label OperationLabel1;
        /// <summary>無線LAN接続確認ダイアログ「いいえ」ボタン</summary>
        private System.Windows.Forms.Button NoButton;
        /// <summary>無線LAN接続確認ダイアログ「はい」ボタン</summary>
        private System.Windows.Forms.Button YesButton;
        /// <summary>無線LAN接続確認ダイアログ接続確認中画像</summary>
        private System.Windows.Forms.PictureBox ConnectTestPictureBox;
        /// <summary>戻り値\n
        /// 0：正常\n
        /// 99：エラー
        /// </summary>
        private int result = ConstValue.C_GET_NORMAL;
        /// <summary>無線LAN接続確認ダイアログ２行目</summary>
        private System.Windows.Forms.Label OperationLabel2;

        /// <summary>
        /// 無線LAN接続確認ダイアログのコンストラクタです。
        /// </summary>
        /// <param name="parent">共通ダイアログ</param>
        /// <param name="mgr">センサーアクセスマネージャ</param>
        public ConnectTestDialog(CommonDialog parent, SensorManager mgr)
		{
            // このメソッドのコールは、Windows フォーム デザイナで必要です。
            InitializeComponent();

            this.parent = parent;
            
            // センサーアクセスマネージャを取得します。
            this.sensormgr = mgr;

            // The parent's title, like the messages, comes from appSettings, so a missing key
            // yields null and an empty caption.
            this.parent.Text = ConfigurationSettings.AppSettings["ConnectTestMenu"];

            // コントロールの表示を設定します。
            this.SetCtrlView();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if( disposing )
			{
                if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
        }

        #region コントロール初期化 (InitializeComponent)
        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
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
            this.OperationLabel1.Location = new System.Drawing.Point(90, 25);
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
            this.ConnectTestPictureBox.Location = new System.Drawing.Point(150, 60);
            this.ConnectTestPictureBox.Name = "ConnectTestPictureBox";
            this.ConnectTestPictureBox.Size = new System.Drawing.Size(240, 50);
            this.ConnectTestPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.ConnectTestPictureBox.TabIndex = 40;
            this.ConnectTestPictureBox.TabStop = false;
            // 
            // OperationLabel2
            // 
            this.OperationLabel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.OperationLabel2.AutoSize = true;
            this.OperationLabel2.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.OperationLabel2.Location = new System.Drawing.Point(90, 45);
            this.OperationLabel2.Name = "OperationLabel2";
            this.OperationLabel2.Size = new System.Drawing.Size(0, 13);
            this.OperationLabel2.TabIndex = 2;
            // 
            // ConnectTestDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.OperationLabel2);
            this.Controls.Add(this.ConnectTestPictureBox);
            this.Controls.Add(this.NoButton);
            this.Controls.Add(this.YesButton);
            this.Controls.Add(this.OperationLabel1);
            this.Controls.Add(this.iconPictureBox);
            this.Name = "ConnectTestDialog";
            this.Size = new System.Drawing.Size(480, 180);
            ((System.ComponentModel.ISupportInitialize)(this.iconPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ConnectTestPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        /// <summary>
        /// 無線LAN接続確認ダイアログ\n
        /// コントロールの表示を設定します。
        /// </summary>
        private void SetCtrlView()
        {
            // Both description lines come from appSettings, and the progress image stays hidden
            // until Yes is clicked.
            this.OperationLabel1.Text = ConfigurationSettings.AppSettings["ConnectTestDescription1"];
            this.OperationLabel2.Text = ConfigurationSettings.AppSettings["ConnectTestDescription2"];

            // 画像を非表示にします。
            this.ConnectTestPictureBox.Visible = false;

            this.CreateIcon();
        }

        /// <summary>
        /// 情報アイコンを作成するメソッドです。
        /// </summary>
        private void CreateIcon()
        {
            // アイコンをBitmapに変換
            Bitmap bitmap = new Bitmap(40, 40);
            Graphics g = Graphics.FromImage(bitmap);
            g.DrawIcon(SystemIcons.Information, 0, 0);
            // The Graphics is disposed once drawing is done, while the bitmap lives on as the
            // picture box image; the 40x40 bitmap is stretched into the 50x50 box.
            g.Dispose();
            this.iconPictureBox.Image = bitmap;
            this.iconPictureBox.Update();
        }

        /// <summary>
        /// 無線LAN接続確認ダイアログ\n
        /// 無線LAN接続確認の結果を表示するメソッドです。
        /// </summary>
        private void DisplayUpdate()
        {
            bool processFlg;
            Action action = null;

            // オペレーション切替(無線LAN接続確認)
            for (processFlg = false; !processFlg; processFlg = true)
            {
                // This runs on the worker thread, so the UI keeps painting while it is in
                // progress; the return code lands in result and the connect outcome in
                // ResultConnect, and the UI code below reads both.
                result = this.sensormgr.SensorInstruct(ConstValue.C_COMMAND_ORDER, ConstValue.OpConnectWireless, string.Empty);
            }

            // UIスレッド以外からの呼び出しであれば
            if (this.InvokeRequired)
            {
                // The lambda runs on the UI thread, and Invoke waits for it to finish, so the
                // controls are changed from their own thread and result is already set when the
                // lambda reads it.
                if (action == null) action = () =>
                {
                    string strResult;
                    Bitmap bitmap;
                    Graphics g;
                    
                    // 戻り値が正常であれば
                    if (result == ConstValue.C_GET_NORMAL)
                    {
                        // Only C_CONNECT_RESULT00 counts as success and keeps the information
                        // icon; RESULT10, RESULT11 and RESULT12 pick the SSID, security and
                        // network failure messages, and any other code falls back to the generic
                        // failure text, each failure with an error icon.
                        strResult = string.Empty;
                        // 無線LAN接続確認成功
                        if (this.sensormgr.ResultConnect == ConstValue.C_CONNECT_RESULT00)
                        {
                            strResult = ConfigurationSettings.AppSettings["ConnectTestSuccess"];
                        }
                        else
                        {
                            // 画像を非表示にします。
                            this.ConnectTestPictureBox.Visible = false;

                            // 無線LAN接続確認失敗
                            if (this.sensormgr.ResultConnect == ConstValue.C_CONNECT_RESULT10)
                            {
                                strResult = ConfigurationSettings.AppSettings["ConnectTestFailSSID"];
                            }
                            else if (this.sensormgr.ResultConnect == ConstValue.C_CONNECT_RESULT11)
                            {
                                strResult = ConfigurationSettings.AppSettings["ConnectTestFailSecurity"];
                            }
                            else if (this.sensormgr.ResultConnect == ConstValue.C_CONNECT_RESULT12)
                            {
                                strResult = ConfigurationSettings.AppSettings["ConnectTestFailNetwork"];
                            }
                            else
                            {
                                strResult = ConfigurationSettings.AppSettings["ConnectTestFail"];
                            }

                            // エラーアイコンを作成
                            bitmap = new Bitmap(40, 40);
                            g = Graphics.FromImage(bitmap);
                            g.DrawIcon(SystemIcons.Error, 0, 0);
                            g.Dispose();
                            this.iconPictureBox.Image = bitmap;
                            this.iconPictureBox.Update();
                        }

                        this.OperationLabel1.Text = strResult;
                    }
                    else
                    {
                        // 画像を非表示にします。
                        this.ConnectTestPictureBox.Visible = false;

                        // When the instruction itself does not return the normal code,
                        // ResultConnect is ignored and the generic failure text and error icon are
                        // shown.
                        strResult = string.Empty;
                        strResult = ConfigurationSettings.AppSettings["ConnectTestFail"];

                        // エラーアイコンを作成
                        bitmap = new Bitmap(40, 40);
                        g = Graphics.FromImage(bitmap);
                        g.DrawIcon(SystemIcons.Error, 0, 0);
                        g.Dispose();
                        this.iconPictureBox.Image = bitmap;
                        this.iconPictureBox.Update();

                        this.OperationLabel1.Text = strResult;
                    }

                    // 画像を非表示にします。
                    this.ConnectTestPictureBox.Visible = false;

                    // 「確認」ボタンを表示します。
                    this.NoButton.Visible = true;
                    // The No button becomes the only way out after the test; its click handler is
                    // unchanged, so it still calls the parent's Exit.
                    this.NoButton.Text = "確認";
                };
                this.Invoke(action);
            }
            // スレッドを終了させます。
            this.workerThread.Abort();
        }

        /// <summary>
        /// 無線LAN接続確認ダイアログ\n
        /// 「はい」ボタンクリック時のイベントです。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void YesButton_Click(object sender, EventArgs e)
        {
            this.OperationLabel1.Text = ConfigurationSettings.AppSettings["ConnectTestMessage"];
            this.OperationLabel2.Text = string.Empty;

            // 画像を表示します。
            this.ConnectTestPictureBox.Visible = true;

            // The animated image is read by its manifest name from this assembly's embedded
            // resources; a name that does not match yields no stream, and the Bitmap cannot be
            // built.
            this.ConnectTestPictureBox.Image = new Bitmap(
                Assembly.GetExecutingAssembly().GetManifestResourceStream(
                "SSMSettingTool.Resources.wlan_test.gif"));
            // Update repaints the image right away, before the worker starts.
            this.ConnectTestPictureBox.Update();

            // ワーカースレッドを作成
            this.workerThread = new Thread(new ThreadStart(this.DisplayUpdate));
            // バックグラウンドスレッドを設定
            this.workerThread.IsBackground = true;
            // スレッドを開始
            this.workerThread.Start();

            // The test runs on a background thread, so the UI thread can keep painting the
            // progress image and the thread does not hold the process open at exit; hiding both
            // buttons stops a second test from starting, and the No button returns only when the
            // result is shown.
            this.YesButton.Visible = false;
            this.NoButton.Visible = false;
        }

        /// <summary>
        /// 無線LAN接続確認ダイアログ\n
        /// 「いいえ」ボタンクリック時のイベントです。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void NoButton_Click(object sender, EventArgs e)
        {
            // This handler serves both to decline the test and, as the relabeled confirm button,
            // to leave after it.
            this.parent.Exit();
        }

    }
}
