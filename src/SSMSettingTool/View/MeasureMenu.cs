/*
 * Shows the sensor's current measurement type and the current direction of four channels, then
 * sends the user on to other screens. The constructor first asks SensorManager for the measurement
 * type and the current direction, then reads SensorManager's static properties and turns each
 * value into display text taken from AppSettings. Every label and message comes from the
 * application configuration by key, so text changes need no code changes. Each of the three button
 * handlers disables its own button, sets StopUsbMonitor, writes a control log line and navigates
 * to the measurement type screen, the current direction screen or the top menu.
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
    /// 計測設定メニュー画面
    /// </summary>
    [View(ViewIds.MeasureMenu)]
    public partial class MeasureMenu : BaseView
    {
        #region 定数
        /// <summary>
        ///  計測設定メニュー画面　名称キー
        /// </summary>
        private const string KeyMeasureMenu = "MeasureMenu";
        /// <summary>
        ///  計測設定メニュー画面　メッセージ表示エリアキー
        /// </summary>
        private const string KeyMeasureMenuOperation = "MeasureMenuOperation";
        /// <summary>
        ///  計測設定メニュー画面　現在計測タイプ_表示用キー
        /// </summary>
        private const string KeyMeasureTypeDescription = "MeasureTypeDescription";
        /// <summary>
        ///  計測設定メニュー画面　現在電流値確認_表示用キー
        /// </summary>
        private const string KeyCurrentDirectDescription = "CurrentDirectDescription";
        /// <summary>
        ///  計測設定メニュー画面　系統-L1_キー
        /// </summary>
        private const string KeyCurrentL1 = "CurrentL1";
        /// <summary>
        ///  計測設定メニュー画面　系統-L2_キー
        /// </summary>
        private const string KeyCurrentL2 = "CurrentL2";
        /// <summary>
        ///  計測設定メニュー画面　PV-U_キー
        /// </summary>
        private const string KeySolarPowerU = "SolarPowerU";
        /// <summary>
        ///  計測設定メニュー画面　PV-W_キー
        /// </summary>
        private const string KeySolarPowerM = "SolarPowerM";
        /// <summary>
        ///  計測設定メニュー画面　反転なし_キー
        /// </summary>
        private const string KeyNormalDirect = "NormalDirect";
        /// <summary>
        ///  計測設定メニュー画面　反転あり_キー
        /// </summary>
        private const string KeyReverseDirect = "ReverseDirect";
        /// <summary>
        ///  計測設定メニュー画面　機器未設定_キー
        /// </summary>
        private const string KeyMeasureTypeDescription0 = "MeasureTypeDescription0";
        /// <summary>
        ///  計測設定メニュー画面　CT未設置_キー
        /// </summary>
        private const string KeyMeasureTypeDescription1 = "MeasureTypeDescription1";
        /// <summary>
        ///  計測設定メニュー画面　負荷側設置_キー
        /// </summary>
        private const string KeyMeasureTypeDescription2 = "MeasureTypeDescription2";
        /// <summary>
        ///  計測設定メニュー画面　系統側設置_キー
        /// </summary>
        private const string KeyMeasureTypeDescription3 = "MeasureTypeDescription3";
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクター
        /// </summary>
        public MeasureMenu()
        {
            // Sets the default arrow cursor for this view before its controls are built.
            Cursor = Cursors.Default;
            // Must run before anything below, because it creates every control the constructor
            // fills in; touching a label before this call would hit a null field.
            InitializeComponent();

            // USBデバイス監視停止フラグをオフ
            PauseUsbMonitor = false;

            // 計測設定情報取得
            SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadMeasurementType, string.Empty);
            // The display code below reads SensorManager's measurement type and four direction
            // properties only after these two read commands, so keep both calls ahead of it.
            SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadCurrentDirection, string.Empty);

            // ラベル設定
            OperationLabel.Text = ConfigurationSettings.AppSettings[KeyMeasureMenuOperation];
            // A key missing from AppSettings yields null, which leaves the label empty instead of
            // throwing.
            MeasureTypeLabel.Text = ConfigurationSettings.AppSettings[KeyMeasureTypeDescription];
            CurrentDirectLabel.Text = ConfigurationSettings.AppSettings[KeyCurrentDirectDescription];
            // The channel name is wrapped in brackets; if the CurrentL1 setting were "L1" the
            // label would read "[L1]", and a missing key gives just "[]".
            CurrentL1Label.Text = "[" + ConfigurationSettings.AppSettings[KeyCurrentL1] + "]";
            CurrentL2Label.Text = "[" + ConfigurationSettings.AppSettings[KeyCurrentL2] + "]";
            SolarPowerULabel.Text = "[" + ConfigurationSettings.AppSettings[KeySolarPowerU] + "]";
            SolarPowerMLabel.Text = "[" + ConfigurationSettings.AppSettings[KeySolarPowerM] + "]";

            // 現状取得結果表示
            CurrentDirectButton.Enabled = true;
            // The check for null or empty comes first, so Equals is never called on a null value;
            // such a value is treated like the not-set constant, which is the only case that
            // disables the direction button. A value matching none of the four constants leaves
            // the text box empty and the button enabled.
            if (string.IsNullOrEmpty(SensorManager.MeasurementType) || SensorManager.MeasurementType.Equals(ConstValue.C_MEASURE_TYPE_NOTSET))
            {
                // 機器未設定の場合
                MeasureTypeTextBox.Text = ConfigurationSettings.AppSettings[KeyMeasureTypeDescription0];
                // 機器未設定の場合は電流方向取得エリア非活性化
                CurrentDirectButton.Enabled = false;
            }
            else if (SensorManager.MeasurementType.Equals(ConstValue.C_MEASURE_TYPE_NOTHING))
            {
                // CT未設置の場合
                MeasureTypeTextBox.Text = ConfigurationSettings.AppSettings[KeyMeasureTypeDescription1];
            }
            else if (SensorManager.MeasurementType.Equals(ConstValue.C_MEASURE_TYPE_CONNECT_END))
            {
                // 負荷側設置の場合
                MeasureTypeTextBox.Text = ConfigurationSettings.AppSettings[KeyMeasureTypeDescription2];
            }
            else if (SensorManager.MeasurementType.Equals(ConstValue.C_MEASURE_TYPE_CONNECT_FRONT))
            {
                // 系統側設置の場合
                MeasureTypeTextBox.Text = ConfigurationSettings.AppSettings[KeyMeasureTypeDescription3];
            }
            
            // Each direction is checked for null before Equals is called, so a missing reading
            // blanks the box instead of throwing.
            if (SensorManager.CurrentDirectionL1 == null)
            {
                // 電流方向-L1が取得できない場合
                CurrentL1TextBox.Text = "";
            }
            else
            {
                // Only an exact match with the reverse constant shows the reverse text; any other
                // non-null value, including an empty string, falls through to the normal-direction
                // text.
                if (SensorManager.CurrentDirectionL1.Equals(ConstValue.C_CURRENT_REVERSE))
                {
                    // 反転ありの場合
                    CurrentL1TextBox.Text = ConfigurationSettings.AppSettings[KeyReverseDirect];
                }
                else
                {
                    // 反転なしの場合
                    CurrentL1TextBox.Text = ConfigurationSettings.AppSettings[KeyNormalDirect];
                }
            }

            // Same null-then-reverse rule as L1, applied to the L2 direction.
            if (SensorManager.CurrentDirectionL2 == null)
            {
                // 電流方向-L2が取得できない場合
                CurrentL2TextBox.Text = "";
            }
            else
            {
                // As with L1, only the reverse constant selects the reverse text.
                if (SensorManager.CurrentDirectionL2.Equals(ConstValue.C_CURRENT_REVERSE))
                {
                    // 反転ありの場合
                    CurrentL2TextBox.Text = ConfigurationSettings.AppSettings[KeyReverseDirect];
                }
                else
                {
                    // 反転なしの場合
                    CurrentL2TextBox.Text = ConfigurationSettings.AppSettings[KeyNormalDirect];
                }
            }

            // Same null-then-reverse rule, applied to the U direction.
            if (SensorManager.CurrentDirectionU == null)
            {
                // 電流方向-PV-Uが取得できない場合
                SolarPowerUTextBox.Text = "";
            }
            else
            {
                // Any non-null value other than the reverse constant shows the normal-direction
                // text.
                if (SensorManager.CurrentDirectionU.Equals(ConstValue.C_CURRENT_REVERSE))
                {
                    // 反転ありの場合
                    SolarPowerUTextBox.Text = ConfigurationSettings.AppSettings[KeyReverseDirect];
                }
                else
                {
                    // 反転なしの場合
                    SolarPowerUTextBox.Text = ConfigurationSettings.AppSettings[KeyNormalDirect];
                }
            }

            // Same null-then-reverse rule, applied to the M direction. The four direction boxes
            // and their group box are hidden by the designer settings, and nothing in this file
            // makes them visible, so this text reaches the user only through the log lines written
            // below.
            if (SensorManager.CurrentDirectionM == null)
            {
                // 電流方向-PV-Wが取得できない場合
                SolarPowerMTextBox.Text = "";
            }
            else
            {
                // Any non-null value other than the reverse constant shows the normal-direction
                // text.
                if (SensorManager.CurrentDirectionM.Equals(ConstValue.C_CURRENT_REVERSE))
                {
                    // 反転ありの場合
                    SolarPowerMTextBox.Text = ConfigurationSettings.AppSettings[KeyReverseDirect];
                }
                else
                {
                    // 反転なしの場合
                    SolarPowerMTextBox.Text = ConfigurationSettings.AppSettings[KeyNormalDirect];
                }
            }
            
			//ログ出力
            //計測設定画面
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "計測設定画面 遷移");
            //[現在の計測タイプ]
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "[現在の計測タイプ] " + MeasureTypeTextBox.Text);
            //[系統-L1][系統-L2][PV-U][PV-W]
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "[系統-L1] " + CurrentL1TextBox.Text + " [系統-L2] " + CurrentL2TextBox.Text + " [PV-U] " + SolarPowerUTextBox.Text + " [PV-W] " + SolarPowerMTextBox.Text);
        }
        #endregion

        #region オーバーライド
        /// <summary>
        /// 計測設定メニュー画面　識別子取得
        /// </summary>
        /// <returns>計測設定メニュー画面　識別子</returns>
        public override ViewIds GetViewIds()
        {
            // Returns the same identifier given in this class's View attribute; the two should
            // name the same view.
            return ViewIds.MeasureMenu;
        }

        /// <summary>
        ///  計測設定メニュー画面　メッセージ表示エリア文言取得
        /// </summary>
        /// <param name="id">ビュー識別子</param>
        /// <returns>言語情報に乗っ取った文言</returns>
        public override string GetMenuString(ViewIds id)
        {
            // Ignores the id argument and always returns the configured MeasureMenu text, or null
            // if that key is missing.
            return ConfigurationSettings.AppSettings[KeyMeasureMenu];
        }
        #endregion

        #region イベントハンドラ
        #region 計測タイプ設定ボタン押下 イベントハンドラ
        /// <summary>
        /// 計測タイプ設定ボタン押下 イベントハンドラ
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントデータ</param>
        private void MeasureTypeButton_Click(object sender, EventArgs e)
        {
            // ボタンを押下不可にする
            MeasureTypeButton.Enabled = false;

            // USBデバイス監視停止フラグをオン
            StopUsbMonitor = true;
			
            //「計測設定画面」 > 「計測タイプ設定」ボタン
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "計測設定画面 計測タイプ設定ボタン押下");

            // 画面遷移：計測タイプ設定画面
            navigator.Navigate(ViewIds.MeasureType);
        }
        #endregion

        #region 現在電流値確認ボタン押下 イベントハンドラ
        /// <summary>
        /// 現在電流値確認ボタン押下 イベントハンドラ
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントデータ</param>
        private void CurrentDirectButton_Click(object sender, EventArgs e)
        {
            // ボタンを押下不可にする
            CurrentDirectButton.Enabled = false;

            // USBデバイス監視停止フラグをオン
            StopUsbMonitor = true;
			
            //「計測設定画面」 > 「現在電流値確認」ボタン
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "計測設定画面 現在電流値確認ボタン押下");

            // 画面遷移：電流方向確認画面
            navigator.Navigate(ViewIds.CurrentDirection);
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
			
            //「計測設定画面」 > 「戻る」ボタン
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "計測設定画面 戻るボタン押下");

            // USBデバイス監視停止フラグをオン
            StopUsbMonitor = true;

            // 画面遷移：トップメニュー画面
            navigator.Navigate(ViewIds.TopMenu);
        }
        #endregion
        #endregion
    }
}
