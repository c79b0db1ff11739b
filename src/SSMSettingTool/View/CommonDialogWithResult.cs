/*
 * Shows a Yes/No confirmation form. The constructor picks the window icon from MainForm's
 * resources, reads the title and the one visible caption line from application settings, and draws
 * a question icon. Each button carries a DialogResult, so a click sets the form's result to Yes or
 * No before its Click handler calls Exit, which closes the form.
 */
using System;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using SSMSettingTool.Utility;
using SSMSettingTool.Navigator;

namespace SSMSettingTool.View
{
    /// <summary>
    /// 確認ダイアログです。
    /// </summary>
    public partial class CommonDialogWithResult : Form
    {
        // ユーザー選択肢
        private const string KeyConfirmationExecution   = "ConfirmationExecution";
        private const string KeyConfirmationDescription1= "ConfirmationDescription1";

        private const string KeyAppNameUser = "AppNameUser";
        private const string KeyAppName     = "AppName";

        private ViewIds viewid;

        /// <summary>
        /// 確認ダイアログの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="viewid">ビューID</param>
        /// <param name="parameters">viewIDに対応したパラメーター</param>
        public CommonDialogWithResult(ViewIds viewid, params object[] parameters)
        {
            InitializeComponent();

            this.viewid = viewid;

            // Icons come from MainForm's resource file, not this form's, so all three icon keys
            // must exist there; the last branch takes any switch value other than the first two.
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));

            if (ConstValue.C_USER_SWITCH == ConstValue.C_FOR_USER)
            {
                this.Icon = (System.Drawing.Icon)resources.GetObject("$this.IconU");        // ユーザー用
            }
            else if (ConstValue.C_USER_SWITCH == ConstValue.C_FOR_DIST)
            {
                this.Icon = (System.Drawing.Icon)resources.GetObject("$this.IconS");        // サービス用
            }
            else
            {
                this.Icon = (System.Drawing.Icon)resources.GetObject("$this.IconB");        // BX-U100
            }

            // フォーム固有の設定
            this.Text = string.Format("{0}", ConfigurationSettings.AppSettings[KeyConfirmationExecution]);

            //警告ボタンの配置
            Bitmap map = new Bitmap(40, 40);
            // The 40x40 bitmap is stretched into the 50x50 picture box by its StretchImage mode.
            Graphics g = Graphics.FromImage(map);
            g.DrawIcon(SystemIcons.Question, 0, 0);
            g.Dispose();
            iconPictureBox.Image = map;
            iconPictureBox.Image = map;
            iconPictureBox.Update();
            // Only the second caption line gets text; the other labels are blanked so their
            // designer placeholder text does not show.
            this.Caption1Label.Text = "";
            this.Caption2Label.Text = ConfigurationSettings.AppSettings[KeyConfirmationDescription1];
            this.Caption3Label.Text = "";
            this.Caption4Label.Text = "";

            // With these set, the chosen value is stored in the form's DialogResult before Exit
            // closes the form.
            YesButton.DialogResult = DialogResult.Yes;
            NoButton.DialogResult = DialogResult.No;
            // Initial focus is on No, so pressing Enter or Space at once answers No.
            NoButton.Select();
        }

        /// <summary>
        /// 確認ダイアログを閉じる処理を行います。
        /// </summary>
        public void Exit()
        {
            this.Close();
        }

        #region イベントハンドラ
        // OKボタン選択時処理
        private void YesButton_Click(object sender, EventArgs e)
        {
            this.Exit();
        }

        // キャンセルボタン選択時処理
        private void noButton_Click(object sender, EventArgs e)
        {
            this.Exit();
        }
        #endregion
    }
}
