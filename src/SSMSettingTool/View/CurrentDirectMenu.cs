/*
 * Shows live readings for four current channels (L1, L2, U, M) and four power figures taken from
 * SensorManager, and lets the user flip the stored current direction of chosen channels. The
 * constructor builds the controls, asks the sensor for the direction and a first measurement,
 * fills captions from AppSettings, paints once through SetItems, then starts CountUp on a
 * background thread. CountUp waits for SensorManager.TakingOverFlag, reads the measurement type,
 * then on each interval marshals UpdateValue onto the UI thread, which measures again and
 * repaints. Two volatile flags link the threads: RegistButton_Click pauses the loop with
 * sleepCountUp, and BackButton_Click ends it with exitCountUp and waits for the thread to finish
 * before navigating away.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using SSMSettingTool.Manager;
using SSMSettingTool.Navigator;
using SSMSettingTool.Utility;

namespace SSMSettingTool.View
{
    /// <summary>
    /// 現在測定値確認画面
    /// </summary>
    [SSMSettingTool.Navigator.View(ViewIds.CurrentDirection)]
    public class CurrentDirectMenu : BaseView
    {
        /// <summary>タイトル文字列</summary>
        private const string KeyCurrentDirectMenu = "CurrentDirectMenu";
        /// <summary>設定値を格納しているキーの定数</summary>
        private const string KeyCurrentDirectMenuOperation = "CurrentDirectMenuOperation";
        /// <summary>
        /// Keys looked up in AppSettings. NameValueCollection returns null for a missing key, which
        /// leaves the target caption empty.
        /// </summary>
        private const string KeyTitleA = "TitleA";
        private const string KeyTitleB = "TitleB";
        /// <summary>
        /// Group captions for the two channels in section A (L1, L2) and the two in section B (U,
        /// M).
        /// </summary>
        private const string KeyCL1 = "CL1";
        private const string KeyCL2 = "CL2";
        private const string KeyPVU = "PVU";
        private const string KeyPVW = "PVW";
        /// <summary>
        /// Unit captions shown beside each current value; the designer text "(A)" holds until the
        /// constructor overwrites it.
        /// </summary>
        private const string KeyL1Unit = "L1Unit";
        private const string KeyL2Unit = "L2Unit";
        private const string KeyUUnit = "UUnit";
        private const string KeyWUnit = "WUnit";
        /// <summary>
        /// Direction words written to each channel's text box by SetItems, chosen by comparing the
        /// channel's direction with C_CURRENT_REVERSE.
        /// </summary>
        private const string KeyNormalDirect = "NormalDirect";
        private const string KeyReverseDirect = "ReverseDirect";
        /// <summary>
        /// One caption shared by all four direction checkboxes.
        /// </summary>
        private const string KeyCurrentChange = "CurrentChange";
        /// <summary>
        /// Poll interval in milliseconds. CountUp reads it with TryParse, so a bad value becomes 0,
        /// but RegistButton_Click uses int.Parse, which throws on a missing or non-integer value.
        /// </summary>
        private const string KeyUpdateInterval = "UpdateInterval";

        //以下追加ここから
        private const string KeyCurrentTabName = "CurrentTabName";
        /// <summary>
        /// Captions for the two tabs and for the four power boxes and their units on the second
        /// tab.
        /// </summary>
        private const string KeyConvertTabName = "ConvertTabName";
        private const string KeyPurchased = "Purchased";
        private const string KeySelling = "Selling";
        private const string KeyConsume = "Consume";
        private const string KeyGenerate = "Generate";
        private const string KeyUnitPurchased = "PurchasedUnit";
        private const string KeyUnitSelling = "SellingUnit";
        private const string KeyUnitConsume = "ConsumeUnit";
        private const string KeyUnitGenerate = "GenerateUnit";
        //以下追加ここまで

        /// <summary>測定確認スレッド</summary>
        private Thread workerThread;
        /// <summary>ビューラベル</summary>
        private Label OperationLabel;
        /// <summary>登録ボタン</summary>
        private Button RegistButton;
        /// <summary>戻るボタン</summary>
        private Button BackButton;
        /// <summary>テキストボックス</summary>
        private TextBox CautionTextBox;

        // メインデータタブ
        private TabControl tabControl;
        /// <summary>
        /// tabPage1 holds sections A and B with the four current channels; tabPage2 holds the four
        /// power boxes.
        /// </summary>
        private TabPage tabPage1;
        private TabPage tabPage2;

        /// <summary>評価系統（L1）グループボックス</summary>
        private GroupBox CurrentL1GroupBox;
        /// <summary> 指示ラベル（L1）</summary>
        private Label CurrentL1Label;
        /// <summary>反転ラベル（L1）</summary>
        private TextBox CurrentL1TextBox;
        /// <summary>評価系統（L1）チェックボックス</summary>
        private CheckBox CurrentL1CheckBox;
        /// <summary>測定電流単位ラベル</summary>
        private Label L1UnitLabel;
        /// <summary>評価系統（L2）グループボックス</summary>
        private GroupBox CurrentL2GroupBox;
        /// <summary>指示ラベル（L2）</summary>
        private Label CurrentL2Label;
        /// <summary>反転ラベル（L2）</summary>
        private TextBox CurrentL2TextBox;
        /// <summary>評価系統（L2）チェックボックス</summary>
        private CheckBox CurrentL2CheckBox;
        /// <summary>測定電流単位ラベル</summary>
        private Label L2UnitLabel;
        /// <summary>PV（U）グループボックス</summary>
        private GroupBox SolarPowerUGroupBox;
        /// <summary>指示ラベル（U）</summary>
        private Label SolarPowerULabel;
        /// <summary>反転ラベル（U）</summary>
        private TextBox SolarPowerUTextBox;
        /// <summary>PV（U）チェックボックス</summary>
        private CheckBox SolarPowerUCheckBox;
        /// <summary>測定電流単位ラベル（U）</summary>
        private Label UUnitLabel;
        /// <summary>PV（M）グループボックス</summary>
        private GroupBox SolarPowerMGroupBox;
        /// <summary>指示ラベル（M）</summary>
        private Label SolarPowerMLabel;
        /// <summary>反転ラベル（M）</summary>
        private TextBox SolarPowerMTextBox;
        /// <summary>PV（M）チェックボックス</summary>
        private CheckBox SolarPowerMCheckBox;
        /// <summary>測定電流単位（M）ラベル</summary>
        private Label WUnitLabel;
        /// <summary>Aグループボックス</summary>
        private GroupBox AGroupBox;
        /// <summary>Aタイトルラベル</summary>
        private Label CurrentTitleLabel;
        /// <summary>Bグループボックス</summary>
        private GroupBox BGroupBox;
        /// <summary>Bタイトルラベル</summary>
        private Label SolarPowerTitleLabel;
        //以下追加ここから
        /// <summary>PP</summary>
        private GroupBox PPBox;
        // 指示ラベル
        private Label PPValue;
        // 単位ラベル
        private Label PPUnit;
        /// <summary>PS</summary>
        private GroupBox PSBox;
        // 指示ラベル
        private Label PSValue;
        // 単位ラベル
        private Label PSUnit;
        /// <summary>PC</summary>
        private GroupBox PCBox;
        // 指示ラベル
        private Label PCValue;
        // 単位ラベル
        private Label PCUnit;
        /// <summary>PG</summary>
        private GroupBox PGBox;
        // 指示ラベル
        private Label PGValue;
        // 単位ラベル
        private Label PGUnit;
        //以下追加ここまで

        /// <summary>測定電流送信を停止させるためのフラグ</summary>
        private volatile bool sleepCountUp = false;
        /// <summary>画面遷移時に測定電流送信を終了させるためのフラグ</summary>
        private volatile bool exitCountUp = false;

        /// <summary>必要なデザイナ変数です。</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 現在測定値確認画面コンストラクタ
        /// </summary>
        public CurrentDirectMenu()
        {
            // デザイナによって追加されたコード
            InitializeComponent();

            // USBのステータス監視を行っているスレッドを停止させるフラグをfalseに
            this.PauseUsbMonitor = false;

            // 電流方向取得
            SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadCurrentDirection, string.Empty);
            // 現在電流測定
            SensorManager.SensorInstruct(ConstValue.C_COMMAND_ORDER, ConstValue.OpCurrentMeasurement, string.Empty);

            //-------------------------------------------------------------
            // 画面の表示文字を設定する
            //-------------------------------------------------------------

            // ビューのメニューのラベル
            this.OperationLabel.Text = ConfigurationSettings.AppSettings[KeyCurrentDirectMenuOperation];

            // 情報ラベルの表示
            this.CurrentTitleLabel.Text = ConfigurationSettings.AppSettings[KeyTitleA];
            // Section titles drawn over the top edge of the A and B group boxes.
            this.SolarPowerTitleLabel.Text = ConfigurationSettings.AppSettings[KeyTitleB];

            // 評価系統（L1）
            this.CurrentL1GroupBox.Text = ConfigurationSettings.AppSettings[KeyCL1];         
            // Every checkbox starts unchecked, so registration only flips a channel the user ticks
            // during this visit.
            this.CurrentL1CheckBox.Text = ConfigurationSettings.AppSettings[KeyCurrentChange];
            this.CurrentL1CheckBox.Checked = false;
            this.L1UnitLabel.Text = ConfigurationSettings.AppSettings[KeyL1Unit];

            // 評価系統（L2）
            this.CurrentL2GroupBox.Text = ConfigurationSettings.AppSettings[KeyCL2];
            // Same setup as L1: caption, shared checkbox text, cleared check and unit.
            this.CurrentL2CheckBox.Text = ConfigurationSettings.AppSettings[KeyCurrentChange];
            this.CurrentL2CheckBox.Checked = false;
            this.L2UnitLabel.Text = ConfigurationSettings.AppSettings[KeyL2Unit];

            // PV（U）
            this.SolarPowerUGroupBox.Text = ConfigurationSettings.AppSettings[KeyPVU];
            // Same setup for the U channel in section B.
            this.SolarPowerUCheckBox.Text = ConfigurationSettings.AppSettings[KeyCurrentChange];
            this.SolarPowerUCheckBox.Checked = false;
            this.UUnitLabel.Text = ConfigurationSettings.AppSettings[KeyUUnit];

            // PV（M）
            this.SolarPowerMGroupBox.Text = ConfigurationSettings.AppSettings[KeyPVW];
            // Same setup for the M channel in section B.
            this.SolarPowerMCheckBox.Text = ConfigurationSettings.AppSettings[KeyCurrentChange];
            this.SolarPowerMCheckBox.Checked = false;
            this.WUnitLabel.Text = ConfigurationSettings.AppSettings[KeyWUnit];

            //追加ここから
            // メインタブ
            this.tabControl.TabPages[0].Text = ConfigurationSettings.AppSettings[KeyCurrentTabName];
            // TabPages indexes follow the Add order in InitializeComponent: 0 is tabPage1
            // (currents), 1 is tabPage2 (power).
            this.tabControl.TabPages[1].Text = ConfigurationSettings.AppSettings[KeyConvertTabName];

            // Each power box gets its caption and unit; the values are filled later by SetItems.
            this.PPBox.Text = ConfigurationSettings.AppSettings[KeyPurchased];
            this.PPUnit.Text = ConfigurationSettings.AppSettings[KeyUnitPurchased];
            this.PSBox.Text = ConfigurationSettings.AppSettings[KeySelling];
            this.PSUnit.Text = ConfigurationSettings.AppSettings[KeyUnitSelling];
            this.PCBox.Text = ConfigurationSettings.AppSettings[KeyConsume];
            this.PCUnit.Text = ConfigurationSettings.AppSettings[KeyUnitConsume];
            this.PGBox.Text = ConfigurationSettings.AppSettings[KeyGenerate];
            this.PGUnit.Text = ConfigurationSettings.AppSettings[KeyUnitGenerate];
            //追加ここまで


            // 画面設定
            this.SetItems();

            // 登録ボタン
            RegistButton.Enabled = false;

            // Runs after the first SetItems, so the screen already shows the constructor's
            // measurement when the transition is logged.
            this.logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "現在電流値確認画面 遷移");

            // 測定電流送信スレッド化する
            workerThread = new Thread(this.CountUp);
            // A background thread does not keep the process alive if the application exits while
            // CountUp is still looping.
            workerThread.IsBackground = true;
            // Starts last, so every control and caption exists before the worker can marshal an
            // update onto the form.
            workerThread.Start();

        }

        #region IView メンバ

        /// <summary>
        /// ビューIDを取得します
        /// </summary>
        /// <returns>ビューID</returns>
        public override ViewIds GetViewIds()
        {
            // Matches the ViewIds value in the class attribute; RegistButton_Click also passes it
            // to CommonDialog.
            return ViewIds.CurrentDirection;
        }

        /// <summary>
        /// View情報を取得します
        /// </summary>
        /// <param name="id">表示するView</param>
        /// <returns>ビューの情報</returns>
        public override string GetMenuString(ViewIds id)
        {
            // ビューのメニューのラベル
            return ConfigurationSettings.AppSettings[KeyCurrentDirectMenu];
        }

        #endregion

        #region その他のメソッド


        /// <summary>
        /// 画面表示を最新の状態にする
        /// </summary>
        private void SetItems()
        {
            // 評価系統（L1）
            if (CheckCurrentValue(SensorManager.AmpereL1))
            {
                // In range: the value is shown cut to two decimals. It is black when
                // DeterminedFlag is set or the warning is empty or C_CURRENT_NORMAL, and red for
                // any other warning text.
                this.CurrentL1Label.Text = CurrentTruncation(SensorManager.AmpereL1);
                // Checks run left to right, so Equals is only reached when the warning is
                // non-empty; DeterminedFlag overrides any warning.
                if (SensorManager.DeterminedFlag || string.IsNullOrEmpty(SensorManager.CurrentWarningL1) || SensorManager.CurrentWarningL1.Equals(ConstValue.C_CURRENT_NORMAL))
                {
                    this.CurrentL1Label.ForeColor = Color.Black;
                }
                else
                {
                    this.CurrentL1Label.ForeColor = Color.Red;
                }
            }
            else
            {
                // Out of range: "N/A" is shown, black only when DeterminedFlag is set; the
                // channel's warning string is not consulted here.
                this.CurrentL1Label.Text = "N/A";
                if (SensorManager.DeterminedFlag)
                {
                    this.CurrentL1Label.ForeColor = Color.Black;
                }
                else
                {
                    this.CurrentL1Label.ForeColor = Color.Red;
                }
            }

            // 反転設定
            if (SensorManager.CurrentDirectionL1 == ConstValue.C_CURRENT_REVERSE)
            {
                // Only an exact match with C_CURRENT_REVERSE shows the reverse word; any other
                // direction value shows the normal word.
                this.CurrentL1TextBox.Text = ConfigurationSettings.AppSettings[KeyReverseDirect];
            }
            else
            {
                this.CurrentL1TextBox.Text = ConfigurationSettings.AppSettings[KeyNormalDirect];
            }

            // 評価系統（L2）
            if (CheckCurrentValue(SensorManager.AmpereL2))
            {
                // L2 follows the same range, colour and direction rules as L1, using its own
                // Ampere, CurrentWarning and CurrentDirection values.
                this.CurrentL2Label.Text = CurrentTruncation(SensorManager.AmpereL2);

                if (SensorManager.DeterminedFlag || string.IsNullOrEmpty(SensorManager.CurrentWarningL2) || SensorManager.CurrentWarningL2.Equals(ConstValue.C_CURRENT_NORMAL))
                {
                    this.CurrentL2Label.ForeColor = Color.Black;
                }
                else
                {
                    this.CurrentL2Label.ForeColor = Color.Red;
                }
            }
            else
            {
                this.CurrentL2Label.Text = "N/A";
                if (SensorManager.DeterminedFlag)
                {
                    this.CurrentL2Label.ForeColor = Color.Black;
                }
                else
                {
                    this.CurrentL2Label.ForeColor = Color.Red;
                }
            }

            // 反転設定
            if (SensorManager.CurrentDirectionL2 == ConstValue.C_CURRENT_REVERSE)
            {
                this.CurrentL2TextBox.Text = ConfigurationSettings.AppSettings[KeyReverseDirect];
            }
            else
            {
                this.CurrentL2TextBox.Text = ConfigurationSettings.AppSettings[KeyNormalDirect];
            }

            //PV(U)
            if (CheckCurrentValue(SensorManager.AmpereU))
            {
                // U channel, same rules as L1.
                this.SolarPowerULabel.Text = CurrentTruncation(SensorManager.AmpereU);

                if (SensorManager.DeterminedFlag || string.IsNullOrEmpty(SensorManager.CurrentWarningU) || SensorManager.CurrentWarningU.Equals(ConstValue.C_CURRENT_NORMAL))
                {
                    this.SolarPowerULabel.ForeColor = Color.Black;
                }
                else
                {
                    this.SolarPowerULabel.ForeColor = Color.Red;
                }
            }
            else
            {
                this.SolarPowerULabel.Text = "N/A";
                if (SensorManager.DeterminedFlag)
                {
                    this.SolarPowerULabel.ForeColor = Color.Black;
                }
                else
                {
                    this.SolarPowerULabel.ForeColor = Color.Red;
                }
            }

            // 反転設定
            if (SensorManager.CurrentDirectionU == ConstValue.C_CURRENT_REVERSE)
            {
                this.SolarPowerUTextBox.Text = ConfigurationSettings.AppSettings[KeyReverseDirect];
            }
            else
            {
                this.SolarPowerUTextBox.Text = ConfigurationSettings.AppSettings[KeyNormalDirect];
            }

            // PV(M)
            if (CheckCurrentValue(SensorManager.AmpereM))
            {
                // M channel, same rules as L1.
                this.SolarPowerMLabel.Text = CurrentTruncation(SensorManager.AmpereM);

                if (SensorManager.DeterminedFlag || string.IsNullOrEmpty(SensorManager.CurrentWarningM) || SensorManager.CurrentWarningM.Equals(ConstValue.C_CURRENT_NORMAL))
                {
                    this.SolarPowerMLabel.ForeColor = Color.Black;
                }
                else
                {
                    this.SolarPowerMLabel.ForeColor = Color.Red;
                }
            }
            else
            {
                this.SolarPowerMLabel.Text = "N/A";
                if (SensorManager.DeterminedFlag)
                {
                    this.SolarPowerMLabel.ForeColor = Color.Black;
                }
                else
                {
                    this.SolarPowerMLabel.ForeColor = Color.Red;
                }
            }

            // 反転設定
            if (SensorManager.CurrentDirectionM == ConstValue.C_CURRENT_REVERSE)
            {
                this.SolarPowerMTextBox.Text = ConfigurationSettings.AppSettings[KeyReverseDirect];
            }
            else
            {
                this.SolarPowerMTextBox.Text = ConfigurationSettings.AppSettings[KeyNormalDirect];
            }




            // メッセージ枠
            if (SensorManager.DeterminedFlag)
            {
                // The message box colour follows DeterminedFlag alone, matching the rule for the
                // out-of-range "N/A" labels.
                this.CautionTextBox.ForeColor = Color.Black;
            }
            else
            {
                this.CautionTextBox.ForeColor = Color.Red;
            }

            // Two message lines joined with CRLF so the multiline read-only text box shows them on
            // separate rows.
            this.CautionTextBox.Text = SensorManager.CurrentMessage1 + "\r\n" + SensorManager.CurrentMessage2;

            //追加ここから
            this.PPValue.Text = this.CurrentTruncation(SensorManager.Kaiden);  
            // Power values skip CheckCurrentValue and always go through the two-decimal
            // truncation. PS takes Uriden, PG takes Hatsuden and PC takes Syouhi.
            this.PSValue.Text = this.CurrentTruncation(SensorManager.Uriden);
            this.PGValue.Text = this.CurrentTruncation(SensorManager.Hatsuden);
            this.PCValue.Text = this.CurrentTruncation(SensorManager.Syouhi);
            //追加ここまで
        }

        #endregion

        /// <summary>
        /// 正負反転を行う
        /// </summary>
        /// <param name="sender">数値を変える対象のオブジェクト</param>
        private void ReverseSign(object sender)
        {
            // Works only on a Label; any other sender, or one with empty text, returns before
            // anything changes.
            Label reverseTarget = sender as Label;
            if (reverseTarget == null || string.IsNullOrEmpty(reverseTarget.Text))
            {
                // 何もしない
                return ;
            }

            float value;
            // If the text does not parse, value stays 0.
            float.TryParse(reverseTarget.Text, out value);
            // Writes the negated value with two decimals, for example "1.5" becomes "-1.50".
            reverseTarget.Text = string.Format("{0:f2}", -value);
            // 再描画を行う
            reverseTarget.Update();
        }

        /// <summary>
        /// 値のチェック
        /// </summary>
        /// <param name="value">チェック対象の値</param>
        /// <returns>最小値より小さい、もしくは最大値より大きい場合、false、それ以外ならtrue</returns>
        private bool CheckCurrentValue(float value)
        {
            // Both bounds are inclusive: a value equal to C_AMPARE_MIN or C_AMPARE_MAX passes;
            // only values strictly outside them fail.
            if (value > ConstValue.C_AMPARE_MAX || value < ConstValue.C_AMPARE_MIN)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 測定電流の値の小数点以下３桁目を切り捨てて２桁表示にします
        /// </summary>
        /// <param name="value">切り捨て対象の値</param>
        /// <returns>小数点以下３桁目を切り捨てて２桁表示にした値</returns>
        private string CurrentTruncation(float value)
        {
            // 今回は小数点以下2位を返却する(3位以下を切り捨て)
            const int Pow = 2;
            // prec is 10^2 = 100, giving two decimal places.
            double prec = Math.Pow(10, Pow);
            // Truncation goes toward zero through decimal: 3.149 becomes 314.9, then 314, then
            // 3.14; -1.239 becomes -123.9, then -123, then -1.23, never rounded away from zero.
            decimal truncVal = Math.Truncate((decimal)value * (decimal)prec) / (decimal)prec;
            
            // 値をチェックして「-0.00」と表示させる事が無いように調整する
            if (truncVal == 0)
            {
                // Small negatives such as -0.004 truncate to zero. Zero compares equal whatever
                // its sign, so the literal is returned and no minus sign can appear.
                return "0.00";
            }

            // "f2" always writes two decimals, using the current culture's decimal separator.
            return truncVal.ToString("f2");
        }

        /// <summary>
        /// 測定電流取得処理
        /// </summary>
        private void CountUp()
        {
            // Stays 0 if the setting is missing or not an integer, and Thread.Sleep(0) only
            // yields, so the measurement loop then runs with no pause.
            int updateInterval = 0;

            // 測定結果欄のに設定した更新間隔(msec）を取得
            int.TryParse(ConfigurationSettings.AppSettings[KeyUpdateInterval], out updateInterval);

            // 測定箇所が引き渡されるかチェック
            while (true)
            {
                // デバイスの挿抜を検知するまで待つ(アニメーションさせたい)
                Thread.Sleep(100);

                // 端末の引き渡しがあった時点で関数を抜ける
                if (this.SensorManager.TakingOverFlag)
                {
                    // 端末の引き渡しが行われたときの時間を登録する
                    this.SensorManager.CurrentCheckTime = DateTime.Now;

                    // 端末が挿されていた際のログ出力を行う
                    this.logManager.WriteLogMeasure(true, this.SensorManager);
                    // Leaves the wait loop once the device hand-over is seen, after stamping
                    // CurrentCheckTime and logging with the hand-over flag true.
                    break;
                }

                // 戻るボタンが押された場合のみ
                if (this.exitCountUp)
                {
                    // Back pressed before any hand-over: the thread ends without reading the
                    // measurement type or entering the update loop.
                    return;
                }
            }

            // 測定電流1 測定機能分類を確認する
            SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadMeasurementType, string.Empty);

            // 次回以降のために値を変更
            while (true)
            {
                // Sleeps before each tick, so the first refresh comes one full interval after the
                // hand-over.
                Thread.Sleep(updateInterval);

                // ボタンが押されるまでは値を取得し続ける
                if (!this.sleepCountUp)
                {
                    // 現在値取得
                    if (this.InvokeRequired)
                    {
                        // On this worker thread InvokeRequired is normally true; if it reports
                        // false, for example before the form has a handle, this tick does nothing.
                        Action act = () =>
                        {
                            this.UpdateValue();
                        };
                        // Invoke is synchronous: the worker blocks until UpdateValue has run on
                        // the UI thread, so sensor calls and control updates never overlap with
                        // other UI work.
                        this.Invoke(act);
                    }
                }

                // 戻るボタンが押された場合のみ
                if (this.exitCountUp)
                {
                    // The exit flag is checked after each tick, so after Back is pressed the
                    // thread can take up to one interval plus one update to end.
                    return;
                }
            }
        }

        /// <summary>
        /// 値の更新
        /// </summary>
        private void UpdateValue()
        {
            // 現在直流電流値
            if (SensorManager.SensorInstruct(ConstValue.C_COMMAND_ORDER, ConstValue.OpCurrentMeasurement, string.Empty) == ConstValue.C_GET_NORMAL)
            {
                // Repaints and logs only when the measurement returns C_GET_NORMAL; on any other
                // result the previous values stay on screen.
                this.SetItems();
                // ログ出力
                this.logManager.WriteLogMeasure(false, this.SensorManager);
            }
        }

        /// <summary>
        /// 戻るボタンが押された
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void BackButton_Click(object sender, EventArgs e)
        {
            // Disabled first because DoEvents below can deliver another click on this button while
            // the handler is still waiting.
            BackButton.Enabled = false;
            // Volatile, so the worker sees it on its next check; the worker is the only reader and
            // ends itself.
            exitCountUp = true;

            // 終了を待つ
            while (this.workerThread.IsAlive)
            {
                // Pumping messages here lets a pending Invoke from the worker finish; a plain wait
                // on the UI thread would leave the worker stuck in Invoke and IsAlive would stay
                // true.
                Application.DoEvents();
            }

            // USBのステータス監視を行っているスレッドを停止させるフラグをtrueに
            this.StopUsbMonitor = true;

            // Navigation happens only after the worker has ended and the USB monitor flag is set,
            // so no update is marshalled onto this view once it is left.
            this.logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "現在電流値確認画面 戻るボタン押下");
            navigator.Navigate(ViewIds.MeasureMenu);
        }

        /// <summary>
        /// 登録ボタンが押された
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void RegistButton_Click(object sender, EventArgs e)
        {
            // 登録ボタンを押せないようにする
            this.RegistButton.Enabled = false;

            //登録ボタンが押された時点で、測定値表示を停止
            sleepCountUp = true;

            // 通信があるタイミングと同じ
            System.Threading.Thread.Sleep(int.Parse(ConfigurationSettings.AppSettings[KeyUpdateInterval]));

            // アンペア測定方向の取得
            char[] strSendData = new char[4]{
                Convert.ToChar(SensorManager.CurrentDirectionL1),
                Convert.ToChar(SensorManager.CurrentDirectionL2),
                Convert.ToChar(SensorManager.CurrentDirectionU),
                Convert.ToChar(SensorManager.CurrentDirectionM)
            };

            // A ticked channel flips its direction: reverse becomes C_CURRENT_NOT_REVERSE, and any
            // other value becomes C_CURRENT_REVERSE. Unticked channels keep the value copied from
            // SensorManager. For example, with L1 reverse and the rest not reversed, ticking L1
            // and U sends L1 as not reversed and U as reversed.
            if (CurrentL1CheckBox.Checked)
            {
                if (SensorManager.CurrentDirectionL1 == ConstValue.C_CURRENT_REVERSE)
                {
                    strSendData[0] = Convert.ToChar(ConstValue.C_CURRENT_NOT_REVERSE);
                }
                else
                {
                    strSendData[0] = Convert.ToChar(ConstValue.C_CURRENT_REVERSE);
                }
            }
            // L2, same flip rule, into slot 1.
            if (CurrentL2CheckBox.Checked)
            {
                if (SensorManager.CurrentDirectionL2 == ConstValue.C_CURRENT_REVERSE)
                {
                    strSendData[1] = Convert.ToChar(ConstValue.C_CURRENT_NOT_REVERSE);
                }
                else
                {
                    strSendData[1] = Convert.ToChar(ConstValue.C_CURRENT_REVERSE);
                }
            }
            // U, same flip rule, into slot 2.
            if (SolarPowerUCheckBox.Checked)
            {
                if (SensorManager.CurrentDirectionU == ConstValue.C_CURRENT_REVERSE)
                {
                    strSendData[2] = Convert.ToChar(ConstValue.C_CURRENT_NOT_REVERSE);
                }
                else
                {
                    strSendData[2] = Convert.ToChar(ConstValue.C_CURRENT_REVERSE);
                }
            }
            // M, same flip rule, into slot 3.
            if (SolarPowerMCheckBox.Checked)
            {
                if (SensorManager.CurrentDirectionM == ConstValue.C_CURRENT_REVERSE)
                {
                    strSendData[3] = Convert.ToChar(ConstValue.C_CURRENT_NOT_REVERSE);
                }
                else
                {
                    strSendData[3] = Convert.ToChar(ConstValue.C_CURRENT_REVERSE);
                }
            }

            // The payload is always four characters in the fixed order L1, L2, U, M, so every
            // channel's direction is written, changed or not.
            string strData = new string(strSendData);
            // 方向設定の送信
            int setResult = SensorManager.SensorInstruct(ConstValue.C_COMMAND_WRITE, ConstValue.WriteCurrentDirection, strData);
            // Assigned on both branches below, so it is always set before ShowDialog.
            CommonDialog cd;

            // 設定終了時に登録成功と登録失敗のダイアログ表示
            if (setResult == ConstValue.C_GET_NORMAL)
            {
                // On success the checkboxes are cleared so the next registration starts with
                // nothing selected; on failure they keep the user's choices for a retry.
                cd = new CommonDialog(this.GetViewIds(), this.logManager, NotifyResultTypes.RegistSuccess, string.Empty);
                CurrentL1CheckBox.Checked = false;
                CurrentL2CheckBox.Checked = false;
                SolarPowerUCheckBox.Checked = false;
                SolarPowerMCheckBox.Checked = false;
            }
            else
            {
                // Failure is shown for any result other than C_GET_NORMAL.
                cd = new CommonDialog(this.GetViewIds(), this.logManager, NotifyResultTypes.RegistFailure, string.Empty);
            }

            // ダイアログ        
            cd.ShowDialog(this);

            // 測定再開
            sleepCountUp = false;

            // 登録ボタンをグレーアウト
            this.RegistButton.Enabled = false;
        }

        /// <summary>
        /// 評価系統電流チェックボックスが変わった
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void CurrentL1CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // falseだった場合チェックボックスが押されていない
            if (CurrentL1CheckBox.Checked)
            {
                // 登録ボタンを押せるようにする
                RegistButton.Enabled = true;
            }
            else
            {
                //どこかが変更になった場合は押せるようにする
                if (CurrentL2CheckBox.Checked || SolarPowerUCheckBox.Checked || SolarPowerMCheckBox.Checked)
                {
                    // 何もしない
                }
                else
                {
                    // 登録ボタンを押せないようにする
                    RegistButton.Enabled = false;
                }                
            }
        }

        /// <summary>
        /// 評価系統電流チェックボックスが変わった
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void CurrentL2CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // falseだった場合チェックボックスが押されていない
            if (CurrentL2CheckBox.Checked)
            {
                // 登録ボタンを押せるようにする
                RegistButton.Enabled = true;
            }
            else
            {
                //どこかが変更になった場合は押せるようにする
                if (CurrentL1CheckBox.Checked || SolarPowerUCheckBox.Checked || SolarPowerMCheckBox.Checked)
                {
                    // 何もしない
                }
                else
                {
                    // 登録ボタンを押せないようにする
                    RegistButton.Enabled = false;
                }
            }
        }

        /// <summary>
        /// SolarPowerUCheckBoxチェックが変わった
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void SolarPowerUCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // falseだった場合チェックボックスが押されていない
            if (SolarPowerUCheckBox.Checked)
            {
                // 登録ボタンを押せるようにする
                RegistButton.Enabled = true;
            }
            else
            {
                //どこかが変更になった場合は押せるようにする
                if (CurrentL1CheckBox.Checked || CurrentL2CheckBox.Checked || SolarPowerMCheckBox.Checked)
                {
                    // 何もしない
                }
                else
                {
                    // 登録ボタンを押せないようにする
                    RegistButton.Enabled = false;
                }
            }
        }

        /// <summary>
        /// SolarPowerMCheckBoxチェックが変わった
        /// </summary>
        /// <param name="sender">イベント発行オブジェクト</param>
        /// <param name="e">イベント引数</param>
        private void SolarPowerMCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // falseだった場合チェックボックスが押されていない
            if (SolarPowerMCheckBox.Checked)
            {
                // 登録ボタンを押せるようにする
                RegistButton.Enabled = true;
            }
            else
            {
                //どこかが変更になった場合は押せるようにする
                if (CurrentL1CheckBox.Checked || CurrentL2CheckBox.Checked || SolarPowerUCheckBox.Checked)
                {
                    // 何もしない
                }
                else
                {
                    // 登録ボタンを押せないようにする
                    RegistButton.Enabled = false;
                }                
            }
        }

        #region デザイナによって追加されたメソッド

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so this guard does not pass and only
            // base.Dispose runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base Control.Dispose also disposes the child controls added in
            // InitializeComponent.
            base.Dispose(disposing);
        }

        /// <summary>
        /// コンポーネント デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.OperationLabel        = new Label();
            this.RegistButton          = new Button();
            this.BackButton            = new Button();
            this.CautionTextBox        = new TextBox();
            //
            //追加ここから
            //
            this.tabControl            = new TabControl();
            this.tabPage1              = new TabPage();
            this.BGroupBox             = new GroupBox();
            this.SolarPowerTitleLabel  = new Label();
            this.SolarPowerMGroupBox   = new GroupBox();
            this.SolarPowerMTextBox    = new TextBox();
            this.SolarPowerMCheckBox   = new CheckBox();
            this.SolarPowerMLabel      = new Label();
            this.WUnitLabel            = new Label();
            this.SolarPowerUGroupBox   = new GroupBox();
            this.SolarPowerUTextBox    = new TextBox();
            this.SolarPowerUCheckBox   = new CheckBox();
            this.SolarPowerULabel      = new Label();
            this.UUnitLabel            = new Label();
            this.AGroupBox             = new GroupBox();
            this.CurrentTitleLabel     = new Label();
            this.CurrentL2GroupBox     = new GroupBox();
            this.CurrentL2TextBox      = new TextBox();
            this.CurrentL2CheckBox     = new CheckBox();
            this.CurrentL2Label        = new Label();
            this.L2UnitLabel           = new Label();
            this.CurrentL1GroupBox     = new GroupBox();
            this.CurrentL1TextBox      = new TextBox();
            this.CurrentL1CheckBox     = new CheckBox();
            this.CurrentL1Label        = new Label();
            this.L1UnitLabel           = new Label();
            //
            this.tabPage2              = new TabPage();
            this.PGBox                 = new GroupBox();
            this.PGValue               = new Label();
            this.PGUnit                = new Label();
            this.PCBox                 = new GroupBox();
            this.PCValue               = new Label();
            this.PCUnit                = new Label();
            this.PSBox                 = new GroupBox();
            this.PSValue               = new Label();
            this.PSUnit                = new Label();
            this.PPBox                 = new GroupBox();
            this.PPValue               = new Label();
            this.PPUnit                = new Label();
            //
            //追加ここまで
            //
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.BGroupBox.SuspendLayout();
            this.SolarPowerMGroupBox.SuspendLayout();
            this.SolarPowerUGroupBox.SuspendLayout();
            this.AGroupBox.SuspendLayout();
            this.CurrentL2GroupBox.SuspendLayout();
            this.CurrentL1GroupBox.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.PGBox.SuspendLayout();
            this.PCBox.SuspendLayout();
            this.PSBox.SuspendLayout();
            this.PPBox.SuspendLayout();
            this.SuspendLayout();

            // OperationLabel
            // 
            this.OperationLabel.Anchor    = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) 
                        | AnchorStyles.Right)));
            this.OperationLabel.AutoSize  = true;
            this.OperationLabel.Enabled   = false;
            this.OperationLabel.Font      = new Font("MS UI Gothic", 9F, FontStyle.Regular, 
                        GraphicsUnit.Point, ((byte)(128)));
            this.OperationLabel.Location  = new Point(15, 15);
            this.OperationLabel.Name      = "OperationLabel";
            this.OperationLabel.Size      = new Size(0, 12);
            this.OperationLabel.TabIndex  = 0;
            this.OperationLabel.Visible   = false;

            // 
            // RegistButton
            // 
            this.RegistButton.Anchor                          = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.RegistButton.Location                        = new Point(375, 265);
            this.RegistButton.Name                            = "RegistButton";
            this.RegistButton.Size                            = new Size(100, 25);
            this.RegistButton.TabIndex                        = 21;
            this.RegistButton.Text                            = "登録";
            this.RegistButton.UseVisualStyleBackColor         = true;
            this.RegistButton.Visible                         = false;
            this.RegistButton.Click                           += new EventHandler(this.RegistButton_Click);

            // 
            // BackButton
            // 
            this.BackButton.Anchor                          = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.BackButton.Location                        = new Point(15, 265);
            this.BackButton.Name                            = "BackButton";
            this.BackButton.Size                            = new Size(100, 25);
            this.BackButton.TabIndex                        = 20;
            this.BackButton.Text                            = "戻る";
            this.BackButton.UseVisualStyleBackColor         = true;
            this.BackButton.Click                           += new EventHandler(this.BackButton_Click); 

            // 
            // CautionTextBox
            // 
            this.CautionTextBox.BackColor              = SystemColors.Control;
            this.CautionTextBox.Cursor                 = Cursors.IBeam;
            this.CautionTextBox.ForeColor              = Color.Red;
            this.CautionTextBox.Location               = new Point(120, 230);
            this.CautionTextBox.Multiline              = true;
            this.CautionTextBox.Name                   = "CautionTextBox";
            this.CautionTextBox.ReadOnly               = true;
            this.CautionTextBox.Size                   = new Size(250, 32);
            this.CautionTextBox.TabIndex               = 19;
            this.CautionTextBox.TabStop                = false;

            //
            //　追加ここから
            //

            this.tabControl.Controls.Add(this.tabPage1);
            this.tabControl.Controls.Add(this.tabPage2);
            this.tabControl.Location = new System.Drawing.Point(10, 4);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(465, 221);
            this.tabControl.TabIndex = 22;

            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.Transparent;
            this.tabPage1.Controls.Add(this.BGroupBox);
            this.tabPage1.Controls.Add(this.AGroupBox);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(457, 195);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "tabPage1";
            this.tabPage1.UseVisualStyleBackColor = true;

            // 
            // BGroupBox
            // 
            this.BGroupBox.Controls.Add(this.SolarPowerTitleLabel);
            this.BGroupBox.Controls.Add(this.SolarPowerMGroupBox);
            this.BGroupBox.Controls.Add(this.SolarPowerUGroupBox);
            this.BGroupBox.FlatStyle = FlatStyle.Flat;
            this.BGroupBox.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.BGroupBox.Location = new System.Drawing.Point(231, 2);
            this.BGroupBox.Name = "BGroupBox";
            this.BGroupBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.BGroupBox.Size = new System.Drawing.Size(219, 190);
            this.BGroupBox.TabIndex = 12;
            this.BGroupBox.TabStop = false;

            // 
            // SolarPowerTitleLabel
            // 
            this.SolarPowerTitleLabel.AutoSize = true;
            this.SolarPowerTitleLabel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.SolarPowerTitleLabel.Location = new System.Drawing.Point(91, 0);
            this.SolarPowerTitleLabel.Name = "SolarPowerTitleLabel";
            this.SolarPowerTitleLabel.Size = new System.Drawing.Size(42, 13);
            this.SolarPowerTitleLabel.TabIndex = 16;
            this.SolarPowerTitleLabel.Text = "B：PV";

            // 
            // SolarPowerMGroupBox
            // 
            this.SolarPowerMGroupBox.Controls.Add(this.SolarPowerMTextBox);
            this.SolarPowerMGroupBox.Controls.Add(this.SolarPowerMCheckBox);
            this.SolarPowerMGroupBox.Controls.Add(this.SolarPowerMLabel);
            this.SolarPowerMGroupBox.Controls.Add(this.WUnitLabel);
            this.SolarPowerMGroupBox.Location = new System.Drawing.Point(10, 100);
            this.SolarPowerMGroupBox.Name = "SolarPowerMGroupBox";
            this.SolarPowerMGroupBox.Size = new System.Drawing.Size(200, 80);
            this.SolarPowerMGroupBox.TabIndex = 15;
            this.SolarPowerMGroupBox.TabStop = false;

            // 
            // SolarPowerMTextBox
            // 
            this.SolarPowerMTextBox.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SolarPowerMTextBox.Location = new System.Drawing.Point(140, 25);
            this.SolarPowerMTextBox.MaxLength = 64;
            this.SolarPowerMTextBox.Name = "SolarPowerMTextBox";
            this.SolarPowerMTextBox.ReadOnly = true;
            this.SolarPowerMTextBox.Size = new System.Drawing.Size(60, 19);
            this.SolarPowerMTextBox.TabIndex = 17;
            this.SolarPowerMTextBox.TabStop = false;
            this.SolarPowerMTextBox.Text = "反転なし";
            this.SolarPowerMTextBox.Visible = false;

            // 
            // SolarPowerMCheckBox
            // 
            this.SolarPowerMCheckBox.AutoSize = true;
            this.SolarPowerMCheckBox.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SolarPowerMCheckBox.Location = new System.Drawing.Point(140, 51);
            this.SolarPowerMCheckBox.Name = "SolarPowerMCheckBox";
            this.SolarPowerMCheckBox.Size = new System.Drawing.Size(15, 14);
            this.SolarPowerMCheckBox.TabIndex = 18;
            this.SolarPowerMCheckBox.UseVisualStyleBackColor = true;
            this.SolarPowerMCheckBox.Visible = false;

            // 
            // SolarPowerMLabel
            // 
            this.SolarPowerMLabel.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SolarPowerMLabel.ForeColor = System.Drawing.Color.Black;
            this.SolarPowerMLabel.Location = new System.Drawing.Point(6, 25);
            this.SolarPowerMLabel.Name = "SolarPowerMLabel";
            this.SolarPowerMLabel.Size = new System.Drawing.Size(112, 35);
            this.SolarPowerMLabel.TabIndex = 16;
            this.SolarPowerMLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // 
            // WUnitLabel
            // 
            this.WUnitLabel.AutoSize = true;
            this.WUnitLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.WUnitLabel.Location = new System.Drawing.Point(116, 40);
            this.WUnitLabel.Name = "WUnitLabel";
            this.WUnitLabel.Size = new System.Drawing.Size(23, 13);
            this.WUnitLabel.TabIndex = 72;
            this.WUnitLabel.Text = "(A)";

            // 
            // SolarPowerUGroupBox
            // 
            this.SolarPowerUGroupBox.Controls.Add(this.SolarPowerUTextBox);
            this.SolarPowerUGroupBox.Controls.Add(this.SolarPowerUCheckBox);
            this.SolarPowerUGroupBox.Controls.Add(this.SolarPowerULabel);
            this.SolarPowerUGroupBox.Controls.Add(this.UUnitLabel);
            this.SolarPowerUGroupBox.Location = new System.Drawing.Point(10, 15);
            this.SolarPowerUGroupBox.Name = "SolarPowerUGroupBox";
            this.SolarPowerUGroupBox.Size = new System.Drawing.Size(200, 80);
            this.SolarPowerUGroupBox.TabIndex = 11;
            this.SolarPowerUGroupBox.TabStop = false;

            // 
            // SolarPowerUTextBox
            // 
            this.SolarPowerUTextBox.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SolarPowerUTextBox.Location = new System.Drawing.Point(140, 25);
            this.SolarPowerUTextBox.MaxLength = 64;
            this.SolarPowerUTextBox.Name = "SolarPowerUTextBox";
            this.SolarPowerUTextBox.ReadOnly = true;
            this.SolarPowerUTextBox.Size = new System.Drawing.Size(60, 19);
            this.SolarPowerUTextBox.TabIndex = 13;
            this.SolarPowerUTextBox.TabStop = false;
            this.SolarPowerUTextBox.Text = "反転なし";
            this.SolarPowerUTextBox.Visible = false;

            // 
            // SolarPowerUCheckBox
            // 
            this.SolarPowerUCheckBox.AutoSize = true;
            this.SolarPowerUCheckBox.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SolarPowerUCheckBox.Location = new System.Drawing.Point(141, 50);
            this.SolarPowerUCheckBox.Name = "SolarPowerUCheckBox";
            this.SolarPowerUCheckBox.Size = new System.Drawing.Size(15, 14);
            this.SolarPowerUCheckBox.TabIndex = 14;
            this.SolarPowerUCheckBox.UseVisualStyleBackColor = true;
            this.SolarPowerUCheckBox.Visible = false;

            // 
            // SolarPowerULabel
            // 
            this.SolarPowerULabel.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.SolarPowerULabel.Location = new System.Drawing.Point(6, 25);
            this.SolarPowerULabel.Name = "SolarPowerULabel";
            this.SolarPowerULabel.Size = new System.Drawing.Size(112, 35);
            this.SolarPowerULabel.TabIndex = 12;
            this.SolarPowerULabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // 
            // UUnitLabel
            // 
            this.UUnitLabel.AutoSize = true;
            this.UUnitLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.UUnitLabel.Location = new System.Drawing.Point(116, 40);
            this.UUnitLabel.Name = "UUnitLabel";
            this.UUnitLabel.Size = new System.Drawing.Size(23, 13);
            this.UUnitLabel.TabIndex = 72;
            this.UUnitLabel.Text = "(A)";
            this.UUnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // AGroupBox
            // 
            this.AGroupBox.Controls.Add(this.CurrentTitleLabel);
            this.AGroupBox.Controls.Add(this.CurrentL2GroupBox);
            this.AGroupBox.Controls.Add(this.CurrentL1GroupBox);
            this.AGroupBox.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.AGroupBox.Location = new System.Drawing.Point(5, 2);
            this.AGroupBox.Name = "AGroupBox";
            this.AGroupBox.Size = new System.Drawing.Size(219, 190);
            this.AGroupBox.TabIndex = 11;
            this.AGroupBox.TabStop = false;

            // 
            // CurrentTitleLabel
            // 
            this.CurrentTitleLabel.AutoSize = true;
            this.CurrentTitleLabel.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.CurrentTitleLabel.Location = new System.Drawing.Point(91, 0);
            this.CurrentTitleLabel.Name = "CurrentTitleLabel";
            this.CurrentTitleLabel.Size = new System.Drawing.Size(48, 13);
            this.CurrentTitleLabel.TabIndex = 7;
            this.CurrentTitleLabel.Text = "A:系統";

            // 
            // CurrentL2GroupBox
            // 
            this.CurrentL2GroupBox.Controls.Add(this.CurrentL2TextBox);
            this.CurrentL2GroupBox.Controls.Add(this.CurrentL2CheckBox);
            this.CurrentL2GroupBox.Controls.Add(this.CurrentL2Label);
            this.CurrentL2GroupBox.Controls.Add(this.L2UnitLabel);
            this.CurrentL2GroupBox.Location = new System.Drawing.Point(10, 100);
            this.CurrentL2GroupBox.Name = "CurrentL2GroupBox";
            this.CurrentL2GroupBox.Size = new System.Drawing.Size(200, 80);
            this.CurrentL2GroupBox.TabIndex = 6;
            this.CurrentL2GroupBox.TabStop = false;

            // 
            // CurrentL2TextBox
            // 
            this.CurrentL2TextBox.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CurrentL2TextBox.Location = new System.Drawing.Point(140, 25);
            this.CurrentL2TextBox.MaxLength = 64;
            this.CurrentL2TextBox.Name = "CurrentL2TextBox";
            this.CurrentL2TextBox.ReadOnly = true;
            this.CurrentL2TextBox.Size = new System.Drawing.Size(60, 19);
            this.CurrentL2TextBox.TabIndex = 8;
            this.CurrentL2TextBox.TabStop = false;
            this.CurrentL2TextBox.Text = "反転なし";
            this.CurrentL2TextBox.Visible = false;

            // 
            // CurrentL2CheckBox
            // 
            this.CurrentL2CheckBox.AutoSize = true;
            this.CurrentL2CheckBox.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CurrentL2CheckBox.Location = new System.Drawing.Point(140, 51);
            this.CurrentL2CheckBox.Name = "CurrentL2CheckBox";
            this.CurrentL2CheckBox.Size = new System.Drawing.Size(15, 14);
            this.CurrentL2CheckBox.TabIndex = 9;
            this.CurrentL2CheckBox.UseVisualStyleBackColor = true;
            this.CurrentL2CheckBox.Visible = false;

            // 
            // CurrentL2Label
            // 
            this.CurrentL2Label.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CurrentL2Label.Location = new System.Drawing.Point(6, 25);
            this.CurrentL2Label.Name = "CurrentL2Label";
            this.CurrentL2Label.Size = new System.Drawing.Size(112, 35);
            this.CurrentL2Label.TabIndex = 7;
            this.CurrentL2Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // 
            // L2UnitLabel
            // 
            this.L2UnitLabel.AutoSize = true;
            this.L2UnitLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.L2UnitLabel.Location = new System.Drawing.Point(116, 40);
            this.L2UnitLabel.Name = "L2UnitLabel";
            this.L2UnitLabel.Size = new System.Drawing.Size(23, 13);
            this.L2UnitLabel.TabIndex = 72;
            this.L2UnitLabel.Text = "(A)";

            // 
            // CurrentL1GroupBox
            // 
            this.CurrentL1GroupBox.Controls.Add(this.CurrentL1TextBox);
            this.CurrentL1GroupBox.Controls.Add(this.CurrentL1CheckBox);
            this.CurrentL1GroupBox.Controls.Add(this.CurrentL1Label);
            this.CurrentL1GroupBox.Controls.Add(this.L1UnitLabel);
            this.CurrentL1GroupBox.Location = new System.Drawing.Point(10, 15);
            this.CurrentL1GroupBox.Name = "CurrentL1GroupBox";
            this.CurrentL1GroupBox.Size = new System.Drawing.Size(200, 80);
            this.CurrentL1GroupBox.TabIndex = 2;
            this.CurrentL1GroupBox.TabStop = false;

            // 
            // CurrentL1TextBox
            // 
            this.CurrentL1TextBox.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CurrentL1TextBox.Location = new System.Drawing.Point(140, 25);
            this.CurrentL1TextBox.MaxLength = 64;
            this.CurrentL1TextBox.Name = "CurrentL1TextBox";
            this.CurrentL1TextBox.ReadOnly = true;
            this.CurrentL1TextBox.Size = new System.Drawing.Size(60, 19);
            this.CurrentL1TextBox.TabIndex = 4;
            this.CurrentL1TextBox.TabStop = false;
            this.CurrentL1TextBox.Text = "反転なし";
            this.CurrentL1TextBox.Visible = false;

            // 
            // CurrentL1CheckBox
            // 
            this.CurrentL1CheckBox.AutoSize = true;
            this.CurrentL1CheckBox.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CurrentL1CheckBox.Location = new System.Drawing.Point(140, 50);
            this.CurrentL1CheckBox.Name = "CurrentL1CheckBox";
            this.CurrentL1CheckBox.Size = new System.Drawing.Size(15, 14);
            this.CurrentL1CheckBox.TabIndex = 5;
            this.CurrentL1CheckBox.UseVisualStyleBackColor = true;
            this.CurrentL1CheckBox.Visible = false;

            // 
            // CurrentL1Label
            // 
            this.CurrentL1Label.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CurrentL1Label.Location = new System.Drawing.Point(6, 25);
            this.CurrentL1Label.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.CurrentL1Label.Name = "CurrentL1Label";
            this.CurrentL1Label.Size = new System.Drawing.Size(112, 35);
            this.CurrentL1Label.TabIndex = 3;
            this.CurrentL1Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // 
            // L1UnitLabel
            // 
            this.L1UnitLabel.AutoSize = true;
            this.L1UnitLabel.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.L1UnitLabel.Location = new System.Drawing.Point(116, 40);
            this.L1UnitLabel.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.L1UnitLabel.Name = "L1UnitLabel";
            this.L1UnitLabel.Size = new System.Drawing.Size(23, 13);
            this.L1UnitLabel.TabIndex = 74;
            this.L1UnitLabel.Text = "(A)";
            this.L1UnitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.Transparent;
            this.tabPage2.Controls.Add(this.PGBox);
            this.tabPage2.Controls.Add(this.PCBox);
            this.tabPage2.Controls.Add(this.PSBox);
            this.tabPage2.Controls.Add(this.PPBox);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(457, 195);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "tabPage2";
            this.tabPage2.UseVisualStyleBackColor = true;

            // 
            // PGBox
            // 
            this.PGBox.Controls.Add(this.PGValue);
            this.PGBox.Controls.Add(this.PGUnit);
            this.PGBox.Location = new System.Drawing.Point(241, 102);
            this.PGBox.Name = "PGBox";
            this.PGBox.Size = new System.Drawing.Size(200, 80);
            this.PGBox.TabIndex = 18;
            this.PGBox.TabStop = false;

            // 
            // PGValue
            // 
            this.PGValue.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.PGValue.ForeColor = System.Drawing.Color.Black;
            this.PGValue.Location = new System.Drawing.Point(40, 25);
            this.PGValue.Name = "PGValue";
            this.PGValue.Size = new System.Drawing.Size(112, 35);
            this.PGValue.TabIndex = 16;
            this.PGValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // 
            // PGUnit
            // 
            this.PGUnit.AutoSize = true;
            this.PGUnit.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.PGUnit.Location = new System.Drawing.Point(150, 40);
            this.PGUnit.Name = "PGUnit";
            this.PGUnit.Size = new System.Drawing.Size(25, 13);
            this.PGUnit.TabIndex = 72;
            this.PGUnit.Text = "(W)";

            // 
            // PCBox
            // 
            this.PCBox.Controls.Add(this.PCValue);
            this.PCBox.Controls.Add(this.PCUnit);
            this.PCBox.Location = new System.Drawing.Point(241, 17);
            this.PCBox.Name = "PCBox";
            this.PCBox.Size = new System.Drawing.Size(200, 80);
            this.PCBox.TabIndex = 17;
            this.PCBox.TabStop = false;

            // 
            // PCValue
            // 
            this.PCValue.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.PCValue.Location = new System.Drawing.Point(40, 25);
            this.PCValue.Name = "PCValue";
            this.PCValue.Size = new System.Drawing.Size(112, 35);
            this.PCValue.TabIndex = 12;
            this.PCValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // 
            // PCUnit
            // 
            this.PCUnit.AutoSize = true;
            this.PCUnit.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.PCUnit.Location = new System.Drawing.Point(150, 40);
            this.PCUnit.Name = "PCUnit";
            this.PCUnit.Size = new System.Drawing.Size(25, 13);
            this.PCUnit.TabIndex = 72;
            this.PCUnit.Text = "(W)";
            this.PCUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            // 
            // PSBox
            // 
            this.PSBox.Controls.Add(this.PSValue);
            this.PSBox.Controls.Add(this.PSUnit);
            this.PSBox.Location = new System.Drawing.Point(15, 102);
            this.PSBox.Name = "PSBox";
            this.PSBox.Size = new System.Drawing.Size(200, 80);
            this.PSBox.TabIndex = 16;
            this.PSBox.TabStop = false;

            // 
            // PSValue
            // 
            this.PSValue.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.PSValue.Location = new System.Drawing.Point(40, 25);
            this.PSValue.Name = "PSValue";
            this.PSValue.Size = new System.Drawing.Size(112, 35);
            this.PSValue.TabIndex = 7;
            this.PSValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // 
            // PSUnit
            // 
            this.PSUnit.AutoSize = true;
            this.PSUnit.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.PSUnit.Location = new System.Drawing.Point(150, 40);
            this.PSUnit.Name = "PSUnit";
            this.PSUnit.Size = new System.Drawing.Size(25, 13);
            this.PSUnit.TabIndex = 72;
            this.PSUnit.Text = "(W)";

            // 
            // PPBox
            // 
            this.PPBox.Controls.Add(this.PPValue);
            this.PPBox.Controls.Add(this.PPUnit);
            this.PPBox.Location = new System.Drawing.Point(15, 17);
            this.PPBox.Name = "PPBox";
            this.PPBox.Size = new System.Drawing.Size(200, 80);
            this.PPBox.TabIndex = 15;
            this.PPBox.TabStop = false;

            // 
            // PPValue
            // 
            this.PPValue.Font = new System.Drawing.Font("MS UI Gothic", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.PPValue.Location = new System.Drawing.Point(40, 25);
            this.PPValue.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.PPValue.Name = "PPValue";
            this.PPValue.Size = new System.Drawing.Size(112, 35);
            this.PPValue.TabIndex = 3;
            this.PPValue.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            // 
            // PPUnit
            // 
            this.PPUnit.AutoSize = true;
            this.PPUnit.Font = new System.Drawing.Font("MS UI Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.PPUnit.Location = new System.Drawing.Point(150, 40);
            this.PPUnit.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.PPUnit.Name = "PPUnit";
            this.PPUnit.Size = new System.Drawing.Size(25, 13);
            this.PPUnit.TabIndex = 74;
            this.PPUnit.Text = "(W)";
            this.PPUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);            
            //
            //　追加ここまで
            //
            this.Controls.Add(this.CautionTextBox);
            this.Controls.Add(this.RegistButton);
            this.Controls.Add(this.BackButton);
            this.Controls.Add(this.OperationLabel);
            
            this.Name = KeyCurrentDirectMenu;

            //追加ここから
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.BGroupBox.ResumeLayout(false);
            this.BGroupBox.PerformLayout();
            this.SolarPowerMGroupBox.ResumeLayout(false);
            this.SolarPowerMGroupBox.PerformLayout();
            this.SolarPowerUGroupBox.ResumeLayout(false);
            this.SolarPowerUGroupBox.PerformLayout();
            this.AGroupBox.ResumeLayout(false);
            this.AGroupBox.PerformLayout();
            this.CurrentL2GroupBox.ResumeLayout(false);
            this.CurrentL2GroupBox.PerformLayout();
            this.CurrentL1GroupBox.ResumeLayout(false);
            this.CurrentL1GroupBox.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.PGBox.ResumeLayout(false);
            this.PGBox.PerformLayout();
            this.PCBox.ResumeLayout(false);
            this.PCBox.PerformLayout();
            this.PSBox.ResumeLayout(false);
            this.PSBox.PerformLayout();
            this.PPBox.ResumeLayout(false);
            this.PPBox.PerformLayout();
            //
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        
        #endregion 
    }
}
