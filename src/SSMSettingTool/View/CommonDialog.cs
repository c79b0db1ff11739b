/*
 * Hosts one of several dialog user controls in a common form, picking the control by the runtime
 * type of the first constructor parameter, and sizes the form to fit that control. The controls
 * get this form so they can close it through Exit.
 */
using System;
using System.Windows.Forms;
using SSMSettingTool.Manager;
using SSMSettingTool.Navigator;

namespace SSMSettingTool.View
{
    /// <summary>
    /// 共通ダイアログです。
    /// パラメーターに応じたダイアログコントロールを表示します。
    /// </summary>
    public partial class CommonDialog : Form
    {
        #region コンストラクタ
        /// <summary>
        /// 共通ダイアログの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="viewid">呼出し元のビューID</param>
        /// <param name="logManager">ログ管理オブジェクト</param>
        /// <param name="parameters">
        /// (通知タイプ, …) : 結果通知ダイアログ（登録成功, センサーマネージャー の時は無線LAN接続確認ダイアログ）\n
        /// (ViewIds.SSID, センサーマネージャー, ナビゲーター) : AP情報検索ダイアログ\n
        /// (センサーマネージャー) : ファームウェア更新ダイアログ\n
        /// (ナビゲーター) : USB接続喪失の通知ダイアログ
        /// </param>
        public CommonDialog(ViewIds viewid, LogManager logManager, params object[] parameters)
        {
            InitializeComponent();

            this.Icon = MainForm.GetFormIcon();

            // パラメーターに応じたダイアログコントロールを配置
            UserControl control = this.CreateDialogControl(viewid, parameters);
            // The form takes its client size from the control, so each dialog keeps its designed
            // size.
            this.ClientSize = control.Size;
            this.Controls.Add(control);
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 共通ダイアログを閉じる処理を行います。
        /// </summary>
        public void Exit()
        {
            this.Close();
        }

        /// <summary>
        /// パラメーターに応じたダイアログコントロールを生成します。
        /// </summary>
        /// <param name="viewid">呼出し元のビューID</param>
        /// <param name="parameters">パラメーター</param>
        /// <returns>ダイアログコントロール</returns>
        private UserControl CreateDialogControl(ViewIds viewid, object[] parameters)
        {
            // parameters must have at least one element, because its first element alone decides
            // which control is built.
            if (parameters[0] is NotifyResultTypes)
            {
                NotifyResultTypes type = (NotifyResultTypes)parameters[0];
                // The type is removed and the remaining arguments are passed on, so
                // (RegistSuccess, sensorManager) hands sensorManager to the connection test.
                object[] rest = new object[parameters.Length - 1];
                Array.Copy(parameters, 1, rest, 0, rest.Length);

                // 無線設定の登録成功時は無線LAN接続確認
                if (type == NotifyResultTypes.RegistSuccess && rest.Length > 0 && rest[0] is SensorManager)
                {
                    // A registration success that carries a SensorManager opens the wireless LAN
                    // connection test instead of a plain result message.
                    return new ConnectTestDialog(this, (SensorManager)rest[0]);
                }
                return new NotifyResultDialog(this, type, rest);
            }
            else if (parameters[0] is ViewIds)
            {
                // AP情報検索
                return new SSIDSearchDialog(this, viewid, (SensorManager)parameters[1], (Navigator.Navigator)parameters[2]);
            }
            else if (parameters[0] is SensorManager)
            {
                // ファームウェア更新
                return new ProgressDialog(this, viewid, (SensorManager)parameters[0], null);
            }
            else
            {
                // USB接続喪失（ナビゲーター）
                return new NotifyResultDialog(this, NotifyResultTypes.UnKnown);
            }
        }
        #endregion
    }
}
