/*
 * Shows the application name and version, using names and a version format read from App.config
 * and the running assembly's version, plus a drawn information icon.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace SSMSettingTool.View
{
    /// <summary>
    /// バージョン情報ダイアログです。
    /// </summary>
    public partial class CommonDialog2 : Form
    {
        #region 定数
        /// <summary>バージョン情報ダイアログ　名称キー</summary>
        private const string KeyVersionInfoMenu = "VersionInfoMenu";
        /// <summary>アプリケーション名のキー</summary>
        private const string KeyAppName = "AppName";
        /// <summary>バージョン表示書式のキー</summary>
        private const string KeyVersionInfoVersion = "VersionInfoVersion";
        #endregion

        #region コンストラクタ
        /// <summary>
        /// バージョン情報ダイアログの新しいインスタンスを初期化します。
        /// </summary>
        public CommonDialog2()
        {
            InitializeComponent();

            this.Icon = MainForm.GetFormIcon();
            this.Text = ConfigurationSettings.AppSettings[KeyVersionInfoMenu];

            // 情報アイコンの配置
            Bitmap map = new Bitmap(40, 40);
            // The system information icon is drawn into a 40×40 bitmap, and the Graphics object is
            // disposed once the drawing is done.
            Graphics g = Graphics.FromImage(map);
            g.DrawIcon(SystemIcons.Information, 0, 0);
            g.Dispose();
            iconPictureBox.Image = map;

            // アプリケーション名とバージョン
            this.AppNameLabel.Text = ConfigurationSettings.AppSettings[KeyAppName];
            // The configured text is a format string whose {0} receives the assembly version.
            this.VersionLabel.Text = string.Format(ConfigurationSettings.AppSettings[KeyVersionInfoVersion],
                Assembly.GetExecutingAssembly().GetName().Version);

            // Gives the OK button focus, so Enter closes the dialog.
            OKButton.Select();
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// OKボタン押下時にダイアログを閉じます。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void OKButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        #endregion
    }
}
