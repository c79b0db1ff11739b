/*
 * Hosts every screen of the tool inside one window and keeps a second copy from running. The
 * constructor first takes a named system mutex; if another instance already holds it, a dialog is
 * shown, error is set and construction stops before any navigation is prepared. Otherwise it sets
 * the icon and title, builds the navigator over the menu, view panel, model and version controls,
 * registers the screens of this assembly, listens for the navigator's close request and opens the
 * USB detection screen. Closing writes the setting log through the navigator, and Dispose frees
 * the mutex so a later start can take it.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SSMSettingTool.Manager;
using SSMSettingTool.Navigator;
using SSMSettingTool.Utility;
using SSMSettingTool.ViewControl;

namespace SSMSettingTool.View
{
    /// <summary>
    /// メイン画面です。各画面（ビュー）を表示する枠となります。
    /// </summary>
    public partial class MainForm : Form
    {
        #region 定数
        /// <summary>アプリケーション名のキー</summary>
        private const string KeyAppName = "AppName";
        /// <summary>二重起動防止用ミューテックス名</summary>
        private const string MutexName = "SSMSettingTool";
        #endregion

        #region フィールド
        /// <summary>二重起動防止用ミューテックス</summary>
        private Mutex mutex;
        /// <summary>画面遷移オブジェクト</summary>
        private Navigator.Navigator navigator;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// メイン画面の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="error">二重起動の時 true を返します。</param>
        public MainForm(ref bool error)
        {
            InitializeComponent();

            // 二重起動チェック
            bool createdNew;
            // Asks for initial ownership; createdNew is false when a mutex of this name already
            // exists, meaning another running instance holds it, and in that case this thread is
            // not given ownership.
            this.mutex = new Mutex(true, MutexName, out createdNew);
            if (!createdNew)
            {
                // Closed without ReleaseMutex because this thread never owned it, and releasing an
                // unowned mutex throws.
                this.mutex.Close();
                this.mutex = null;

                CommonDialog dialog = new CommonDialog(ViewIds.NoView, new LogManager(), NotifyResultTypes.DoubleStart);
                dialog.ShowDialog();
                error = true;
                return;
            }

            this.Icon = MainForm.GetFormIcon();
            this.Text = ConfigurationSettings.AppSettings[KeyAppName];

            // 画面遷移の準備
            ControlProvider provider = new ControlProvider(this.MenuLabel, this.ViewPanel, this.ModelLabel, this.VersionLabel);
            this.navigator = new Navigator.Navigator(provider);
            // Screen classes such as MeasureTypeMenu carry a View attribute holding the same
            // identifier that Navigate is later called with.
            this.navigator.RegistAllView(Assembly.GetExecutingAssembly());
            // Subscribed before the first Navigate so a close request from any screen, the first
            // one included, reaches Navigator_CloseEvent.
            this.navigator.CloseEvent += this.Navigator_CloseEvent;

            // USB検出画面へ遷移
            this.navigator.Navigate(ViewIds.UsbDetecte);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 各フォームに表示するアイコンを取得します。
        /// </summary>
        /// <returns>アイコン</returns>
        public static Icon GetFormIcon()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));

            // A constant comparison picks the icon: two values select their own resource and any
            // other value falls through to the third.
            if (ConstValue.C_USER_SWITCH == ConstValue.C_FOR_USER)
            {
                return (Icon)resources.GetObject("$this.IconU");        // ユーザー用
            }
            else if (ConstValue.C_USER_SWITCH == ConstValue.C_FOR_DIST)
            {
                return (Icon)resources.GetObject("$this.IconS");        // サービス用
            }
            else
            {
                return (Icon)resources.GetObject("$this.IconB");        // BX-U100
            }
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップし、二重起動防止用ミューテックスを解放します。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Only a mutex created by the constructor is left in the field, so only that one is
            // released; clearing the field keeps a repeated Dispose from releasing it twice.
            if (disposing && (this.mutex != null))
            {
                this.mutex.ReleaseMutex();
                this.mutex.Close();
                this.mutex = null;
            }
            base.Dispose(disposing);
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// 画面遷移の終了時にメイン画面を閉じます。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void Navigator_CloseEvent(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// メイン画面を閉じる時に設定確認ログを書き込みます。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // ダイアログ表示中の Application.Exit では、ダイアログを閉じてからメイン画面を閉じる
            // （Mono ではダイアログの中の終了要求でメイン画面のメッセージループが終わらないため）
            if (e.CloseReason == CloseReason.ApplicationExitCall && Application.OpenForms.Count > 1)
            {
                e.Cancel = true;
                // A copy is iterated because closing a form removes it from Application.OpenForms,
                // which would change the collection during the loop.
                foreach (Form form in new List<Form>(Application.OpenForms.Cast<Form>()))
                {
                    if (form != this)
                    {
                        form.Close();
                    }
                }
                // The timer closes the main window once the dialogs are gone; that later Close is
                // not an Application.Exit call, so it passes the check above and writes the log.
                this.ExitTimer.Start();
                return;
            }

            this.navigator.FormClosing_SettingLogWrite();
        }

        /// <summary>
        /// ダイアログが閉じた後にメイン画面を閉じます。
        /// </summary>
        /// <param name="sender">イベント発生オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void ExitTimer_Tick(object sender, EventArgs e)
        {
            // Stopped first so the tick fires only once.
            this.ExitTimer.Stop();
            this.Close();
        }

        #endregion
    }
}
