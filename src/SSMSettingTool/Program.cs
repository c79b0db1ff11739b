/*
 * Starts the Windows Forms application and records the start time in the settings. It builds
 * MainForm, which reports a setup failure through a ref flag, and runs the message loop only when
 * that flag stays false. An unhandled exception on the UI thread is shown in a message box, and
 * then the application ends.
 */
using SSMSettingTool.View;
using System;
using System.Threading;
using System.Windows.Forms;
using SSMSettingTool.Utility;

namespace SSMSettingTool
{
    /// <summary>
    /// プログラムのエントリーポイントクラスです。
    /// </summary>
	static class Program
    {
        /// <summary>
        /// アプリケーションのメイン エントリ ポイント。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // アプリケーションの起動時刻の取得
            Properties.Settings.Default.ApplicationStartTime = System.DateTime.Now;

            bool error = false;

            // 初期処理
            MainForm form = new MainForm(ref error);

            if (!error)
            {
                // スレッド処理での例外報告のイベントハンドラ
                Application.ThreadException += new ThreadExceptionEventHandler(delegate(object s, ThreadExceptionEventArgs e)
                {
                    // The finally block ends the application even if showing the message fails.
                    try
                    {
                        MessageBox.Show(string.Format("例外が発生しました。{0}", e.Exception.Message), "例外");
                    }
                    finally
                    {
                        Application.Exit();
                    }
                });

                // 通知エリア、メインフォームの表示あり
                Application.Run(form);
            }
            else
            {
                // 通知エリア、メインフォームの表示なし
                Application.Exit();
            }
        }

    }
}
