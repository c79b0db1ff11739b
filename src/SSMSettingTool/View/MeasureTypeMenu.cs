/*
 * Shows the measurement type stored in the sensor and lets the user write a new one. The
 * constructor sends a read command, then checks the radio button whose constant equals
 * SensorManager.MeasurementType and logs the current type by that button's text. Changing the
 * choice enables Register; Register maps the checked button back to its constant, sends a write
 * command, shows a success or failure dialog and, on success only, moves to the measurement menu.
 * Back moves to the same menu without writing. Both ways out set StopUsbMonitor, while the
 * constructor clears PauseUsbMonitor.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Configuration;

using SSMSettingTool.Navigator;
using SSMSettingTool.Manager;
using SSMSettingTool.Utility;

namespace SSMSettingTool.View
{
    /// <summary>
    /// 計測タイプ設定画面
    /// </summary>
    [View(ViewIds.MeasureType)]
    public partial class MeasureTypeMenu : BaseView
    {
        #region 定数
        /// <summary>
        ///  計測タイプ設定画面　名称キー
        /// </summary>
        private const string KeyMeasureTypeMenu = "MeasureTypeMenu";
        /// <summary>
        ///  計測タイプ設定画面　メッセージ表示エリアキー
        /// </summary>
        private const string KeyMeasureTypeMenuOperation = "MeasureTypeMenuOperation";
        /// <summary>
        ///  計測タイプ設定画面　未使用_キー
        /// </summary>
        private const string KeyMeasureTypeDescription1 = "MeasureTypeDescription1";
        /// <summary>
        ///  計測タイプ設定画面　結線試験(終端位置)_キー
        /// </summary>
        private const string KeyMeasureTypeDescription2 = "MeasureTypeDescription2";
        /// <summary>
        ///  計測タイプ設定画面　結線試験(先頭位置)_キー
        /// </summary>
        private const string KeyMeasureTypeDescription3 = "MeasureTypeDescription3";
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクター
        /// </summary>
        public MeasureTypeMenu()
        {
            Cursor = Cursors.Default;
            InitializeComponent();

            // USBデバイス監視停止フラグをオフ
            PauseUsbMonitor = false;

            // 計測タイプ取得
            SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadMeasurementType, string.Empty);

            // ラベル設定
            OperationLabel.Text = ConfigurationSettings.AppSettings[KeyMeasureTypeMenuOperation];
            // Radio texts come from application settings, so both the labels shown and the wording
            // written to the log follow the configured text.
            NothingRadioButton.Text = ConfigurationSettings.AppSettings[KeyMeasureTypeDescription1];
            ConnectEndRadioButton.Text = ConfigurationSettings.AppSettings[KeyMeasureTypeDescription2];
            // If the value read back equals none of the three constants, no button is checked and
            // the log below records an empty type.
            ConnectFrontRadioButton.Text = ConfigurationSettings.AppSettings[KeyMeasureTypeDescription3];

            // 現状取得結果表示
            if (SensorManager.MeasurementType.Equals(ConstValue.C_MEASURE_TYPE_NOTHING))
            {
                // 未使用の場合
                NothingRadioButton.Checked = true;
            }
            else if (SensorManager.MeasurementType.Equals(ConstValue.C_MEASURE_TYPE_CONNECT_END))
            {
                // 結線試験(終端位置)の場合
                ConnectEndRadioButton.Checked = true;
            }
            else if (SensorManager.MeasurementType.Equals(ConstValue.C_MEASURE_TYPE_CONNECT_FRONT))
            {
                // 結線試験(先頭位置)の場合
                ConnectFrontRadioButton.Checked = true;
            }

            //ログ出力
            //計測タイプ設定画面
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "計測タイプ設定画面 遷移");
            //[現在の計測タイプ]
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "[現在の計測タイプ] " + GetCheckedRadioButtonText());
        }
        #endregion

        #region オーバーライド
        /// <summary>
        /// 計測タイプ設定画面　識別子取得
        /// </summary>
        /// <returns>計測タイプ設定画面　識別子</returns>
        public override ViewIds GetViewIds()
        {
            // Returns the same identifier as the View attribute on this class; it is also passed
            // to the dialogs this screen opens.
            return ViewIds.MeasureType;
        }

        /// <summary>
        ///  計測タイプ設定画面　メッセージ表示エリア文言取得
        /// </summary>
        /// <param name="id">ビュー識別子</param>
        /// <returns>言語情報に乗っ取った文言</returns>
        public override string GetMenuString(ViewIds id)
        {
            // The id argument is ignored; the text always comes from the MeasureTypeMenu setting.
            return ConfigurationSettings.AppSettings[KeyMeasureTypeMenu];
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 選択中の計測タイプの表示文言を取得
        /// </summary>
        /// <returns>選択中の計測タイプの表示文言（未選択の場合は空文字）</returns>
        private string GetCheckedRadioButtonText()
        {
            // Checks in a fixed order and returns the first checked button's text, or an empty
            // string when none is checked, as after a read value that matched no constant.
            if (NothingRadioButton.Checked)
            {
                return NothingRadioButton.Text;
            }
            else if (ConnectEndRadioButton.Checked)
            {
                return ConnectEndRadioButton.Text;
            }
            else if (ConnectFrontRadioButton.Checked)
            {
                return ConnectFrontRadioButton.Text;
            }
            return string.Empty;
        }
        #endregion

        #region イベントハンドラ
        #region 計測タイプ選択変更 イベントハンドラ
        /// <summary>
        /// 計測タイプ選択変更 イベントハンドラ
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントデータ</param>
        private void MeasureTypeRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // 計測タイプが選択されたら登録ボタンを押下可能にする
            RegistButton.Enabled = true;
        }
        #endregion

        #region 登録ボタン押下 イベントハンドラ
        /// <summary>
        /// 登録ボタン押下 イベントハンドラ
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントデータ</param>
        private void RegistButton_Click(object sender, EventArgs e)
        {
            // ボタンを押下不可にする
            RegistButton.Enabled = false;
            // The wait cursor covers the synchronous write and stays until the result dialog is
            // closed.
            this.Cursor = Cursors.WaitCursor;

            //「計測タイプ設定画面」 > 「登録」ボタン
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "計測タイプ設定画面 登録ボタン押下");
            //[計測タイプ]
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "[計測タイプ] " + GetCheckedRadioButtonText());

            // 選択された計測タイプ
            string measurementType = ConstValue.C_MEASURE_TYPE_NOTHING;
            // Starts from the unused type, so when neither connection-test button is checked the
            // unused constant is sent, which is also the value for the unused button.
            if (ConnectEndRadioButton.Checked)
            {
                measurementType = ConstValue.C_MEASURE_TYPE_CONNECT_END;
            }
            else if (ConnectFrontRadioButton.Checked)
            {
                measurementType = ConstValue.C_MEASURE_TYPE_CONNECT_FRONT;
            }

            // 計測タイプ設定の送信
            int setResult = SensorManager.SensorInstruct(ConstValue.C_COMMAND_WRITE, ConstValue.WriteMeasurementType, measurementType);

            // 登録成功と登録失敗のダイアログ表示
            CommonDialog cd;
            // Only the C_GET_NORMAL return counts as success; every other value from the write
            // shows the failure dialog.
            if (setResult == ConstValue.C_GET_NORMAL)
            {
                cd = new CommonDialog(this.GetViewIds(), this.logManager, NotifyResultTypes.RegistSuccess, string.Empty);
            }
            else
            {
                cd = new CommonDialog(this.GetViewIds(), this.logManager, NotifyResultTypes.RegistFailure, string.Empty);
            }
            // Modal with this screen as owner, so the steps below wait until the user dismisses
            // the dialog.
            cd.ShowDialog(this);

            // Restored before the branch so both outcomes leave the normal cursor.
            this.Cursor = Cursors.Default;

            // On failure the screen stays, Register is enabled again for a retry and Back is left
            // as it was.
            if (setResult != ConstValue.C_GET_NORMAL)
            {
                // 登録失敗の場合は再度登録可能にする
                RegistButton.Enabled = true;
                return;
            }

            // USBデバイス監視停止フラグをオン
            StopUsbMonitor = true;
            // Back is disabled too, so neither button can start a second transition while
            // navigation to the measurement menu runs.
            BackButton.Enabled = false;

            // 画面遷移：計測設定メニュー画面
            navigator.Navigate(ViewIds.MeasureMenu);
        }
        #endregion

        #region 戻るボタン押下 イベントハンドラ
        /// <summary>
        /// 戻るボタン押下 イベントハンドラ
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントデータ</param>
        private void BackButton_Click(object sender, EventArgs e)
        {
            // ボタンを押下不可にする
            BackButton.Enabled = false;

            //「計測タイプ設定画面」 > 「戻る」ボタン
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "計測タイプ設定画面 戻るボタン押下");

            // USBデバイス監視停止フラグをオン
            StopUsbMonitor = true;

            // 画面遷移：計測設定メニュー画面
            navigator.Navigate(ViewIds.MeasureMenu);
        }
        #endregion
        #endregion
    }
}
