/*
 * Recovery screen for rewriting a device's firmware: the user picks a .dat package, it is unpacked
 * and its attributes file validated, and only then can the update be started.
 * FileSearchButton_Click calls CheckUpdateFile, which uses UtilityTools.DecompressZIP and fills
 * the sensorFW and wirelessFW fields; on success these names go to SensorManager.SetFWUpdataTarget
 * and ExecButton is enabled. ExecButton_Click rechecks the chosen path, pauses USB monitoring
 * while a confirmation dialog drives the update, then reopens the HID device with VID and PID from
 * App.config. Labels and the menu title also come from App.config keys.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using SSMSettingTool.Manager;
using SSMSettingTool.Navigator;
using SSMSettingTool.Utility;

namespace SSMSettingTool.View
{
    /// <summary>ROM異常救済選択画面
    /// </summary>
    [View(ViewIds.SoftRecover)]
    public class FWRecoverMenu : BaseView
    {
        #region private
        /// <summary>ROM異常救済選択画面：名称
        /// </summary>
        const string KeyFWRecoverMenu = "FWRecoverMenu";
        /// <summary>ROM異常救済選択画面：注意事項1
        /// </summary>
        const string KeyFWRecoverMenuOperation1 = "FWRecoverMenuOperation1";
        /// <summary>ROM異常救済選択画面：注意事項2
        /// </summary>
        const string KeyFWRecoverMenuOperation2 = "FWRecoverMenuOperation2";
        /// <summary>現バージョン
        /// </summary>
        const string KeyCurrentVersion = "CurrentVersion";
        /// <summary>最新バージョン
        /// </summary>
        const string KeyUpdateVersion = "UpdateVersion";
        /// <summary>属性設定ファイル
        /// </summary>
        const string KeyFileAttributes = "FileAttributes";
        /// <summary>HIDデバイス VID
        /// </summary>
        const string KeyHIDVID = "HIDVID";
        /// <summary>HIDデバイス PID
        /// </summary>
        const string KeyHIDPID = "HIDPID";

        /// <summary>
        /// Designer controls; Operation labels show the configured instructions and
        /// FWRecoverTextBox shows the validated package path.
        /// </summary>
        private Label Operation1Label;
        private Label Operation2Label;
        private System.Windows.Forms.Button ExecButton;
        private System.Windows.Forms.Button BackButton;
        private System.Windows.Forms.Button FileSearchButton;
        private TextBox FWRecoverTextBox;

        /// <summary> 必要とされるコンポーネント デザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>センサーFW
        /// </summary>
        private string sensorFW = "";
        /// <summary>センサーバージョン
        /// </summary>
        private string sensorVirsion = "";
        /// <summary>無線FW
        /// </summary>
        private string wirelessFW = "";
        /// <summary>無線バージョン
        /// </summary>
        private string wirelessVirsion = "";

        #endregion
        #region Constructor,Finalizer
        /// <summary>初期化
        /// </summary>
        public FWRecoverMenu()
        {
            InitializeComponent();
            // Prepares the firmware update side of the communicator before the screen is used.
            SensorCommunicator.CreateFWUpdate();
            // USB monitoring runs while the user is choosing a file.
            this.PauseUsbMonitor = false;
            // Instruction text comes from App.config, so a missing key leaves the label empty.
            this.Operation1Label.Text = ConfigurationSettings.AppSettings[KeyFWRecoverMenuOperation1];
            this.Operation2Label.Text = ConfigurationSettings.AppSettings[KeyFWRecoverMenuOperation2];
            this.BackButton.Visible = true;
            // Execution stays disabled until FileSearchButton_Click validates a package.
            this.ExecButton.Enabled = false;
            // The back button ends up hidden and disabled.
            this.BackButton.Visible = false;
            this.BackButton.Enabled = false;
            // The path can only be set through the file dialog, which guarantees it passed
            // CheckUpdateFile.
            this.FWRecoverTextBox.ReadOnly = true;
            // Puts initial focus on the browse button.
            this.FileSearchButton.Focus();
            // Records that this screen was opened.
            this.logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, 
                "ROM異常救済画面 遷移");
        }
        #endregion

        #region public method
        /// <summary>ビューIDを取得する
        /// </summary>
        /// <returns>ViewIds</returns>
        public override ViewIds GetViewIds()
        {
            // Identifier used for the view and passed to CommonDialog.
            return ViewIds.SoftRecover;
        }
        /// <summary>メニューの文字列を取得する
        /// </summary>
        /// <param name="id">ビューのID</param>
        /// <returns>文字列</returns>
        public override string GetMenuString(ViewIds id)
        {
            // The menu title is read from App.config for every id.
            return ConfigurationSettings.AppSettings[KeyFWRecoverMenu];
        }
        #endregion
        #region private method


        /// <summary>ファイルが破壊しているかどうかを調査する。
        /// 属性設定ファイルの処理を行う
        /// 正常な場合はtrue、異常はfalseを返却
        /// </summary>
        /// <exception cref="Exception">ファイルの読み取りに失敗</exception>
        /// <returns>破壊していない場合はtrue、していたらfalse</returns>
        private bool CheckUpdateFile(string path)
        {
            //Zipファイルの解凍を行う
            string decompressPath = string.Empty;
            // DecompressZIP may move decompressPath into a subfolder, so the attributes path below
            // must be built after this call.
            if (!this.utility.DecompressZIP(path, ref decompressPath)) return false;
            


            //属性設定ファイル
            string attributesFileName = decompressPath + "\\" + ConfigurationSettings.AppSettings[KeyFileAttributes];
            // Rechecks the attributes file in the folder DecompressZIP returned.
            if (string.IsNullOrEmpty(attributesFileName) || File.Exists(attributesFileName) == false)
            {
                // Logs the path that was checked.
                this.logManager.WriteLog(TraceLevel.Error, LogTypes.Other, string.Format("属性ファイルがありません。：{0}", attributesFileName), true);
                // A missing attributes file rejects the package.
                return false;
            }

            //開いた属性設定ファイルを編集する
            bool fwErrorFlg = false;
            // Current attributes line.
            string line;
            // Read errors are not caught here and propagate to the caller.
            using (StreamReader sr = new StreamReader(attributesFileName, System.Text.Encoding.Default))
            {
                // Both file names are reset so values from a previously chosen package cannot leak
                // into this result; the version fields are not reset.
                this.sensorFW = string.Empty;
                // Reset together with sensorFW.
                this.wirelessFW = string.Empty;
                // Rows are counted from 1; only rows 2, 4 and 5 are interpreted and all others are
                // ignored.
                int row = 1;
                //終端まで繰り返し
                while (sr.Peek() >= 0)
                {
                    // Next line of the attributes file.
                    line = sr.ReadLine();

                    #region 1行目
                    //2行目がA/B以外なら、処理中断
                    if (row == 2)
                    {
                        // Row 2 must be exactly "A" or "B", with no spaces or lowercase.
                        if (line != "A" && line != "B")
                        {
                            // Marks the package invalid.
                            fwErrorFlg = true;
                            // Stops reading, so rows 4 and 5 are never parsed.
                            break;
                        }
                    }
                    #endregion

                    #region 2行目以降
                    //データ解析
                    string[] elements;

                    #region センサF/W設定
                    // Row 4 holds the sensor firmware as "file,version", e.g. "sensor.bin,01.02".
                    if (row == 4)
                    {
                        // An empty row 4 is an error because the sensor firmware is required.
                        if (line == "")
                        {
                            // Reports that no sensor firmware is registered.
                            this.logManager.WriteLog(TraceLevel.Error, LogTypes.Other,
                                "設定ファイルにセンサ本体F/Wファイルが未登録です。", true);
                            // Keeps the name empty.
                            this.sensorFW = string.Empty;
                            // Marks the package invalid.
                            fwErrorFlg = true;
                        }
                        else
                        {
                            // Only the first two comma-separated fields are used.
                            elements = line.Split(',');
                            // First field is the file name relative to the extraction folder.
                            this.sensorFW = elements[0];
                            // An empty name skips the existence check.
                            if (this.sensorFW != string.Empty)
                            {
                                //F/Wファイルが存在するかチェック
                                if (File.Exists(decompressPath + "\\" + this.sensorFW) == false)
                                {
                                    // Reports the missing sensor firmware file with its full path.
                                    this.logManager.WriteLog(TraceLevel.Error, LogTypes.Other,
                                        string.Format("センサ本体F/Wファイルがありません。：{0}",
                                        decompressPath + "\\" + this.sensorFW), true);
                                    // Clears the name so it is not passed on.
                                    this.sensorFW = string.Empty;
                                    // Marks the package invalid.
                                    fwErrorFlg = true;
                                }
                            }
                            // A row without a comma, such as "sensor.bin", fails because the
                            // version is required.
                            if (elements.Length < 2) fwErrorFlg = true; else this.sensorVirsion = elements[1];
                        }
                    }
                    #endregion

                    #region 無線F/W設定
                    // Row 5 holds the optional wireless firmware in the same "file,version" form.
                    if (row == 5)
                    {
                        // An empty row 5 is allowed and means no wireless update.
                        if (line == "")
                        {
                            // Clears the wireless version when no wireless firmware is given.
                            this.wirelessVirsion = "";
                        }
                        else
                        {
                            // Only the first two comma-separated fields are used.
                            elements = line.Split(',');
                            // First field is the wireless file name.
                            this.wirelessFW = elements[0];
                            // An empty name skips the existence check.
                            if (this.wirelessFW != string.Empty)
                            {
                                //F/Wファイルが存在するかチェック
                                if (File.Exists(decompressPath + "\\" + this.wirelessFW) == false)
                                {
                                    // Reports the missing wireless firmware file with its full
                                    // path.
                                    this.logManager.WriteLog(TraceLevel.Error, LogTypes.Other,
                                        string.Format("無線モジュールF/Wファイルがありません。：{0}",
                                        decompressPath + "\\" + this.wirelessFW), true);
                                    // Clears the name so it is not passed on.
                                    this.wirelessFW = string.Empty;
                                    fwErrorFlg = true;
                                }
                            }
                            // As with row 4, a missing version field invalidates the package.
                            if (elements.Length < 2) fwErrorFlg = true; else this.wirelessVirsion = elements[1];
                        }
                    }
                    #endregion
                    #endregion
                    // Advances the row counter after each line.
                    row++;
                }
            }
            // Rejects the package if any error was flagged or if neither firmware name survived,
            // e.g. a file shorter than 4 rows.
            if((string.IsNullOrEmpty(this.sensorFW) && string.IsNullOrEmpty(this.wirelessFW)) ||
                fwErrorFlg == true)
            {
                // Invalid package.
                return false;
            }
            // sensorFW and wirelessFW now hold the names passed to SensorManager.
            return true;
        }
        #endregion

        #region event
        /// <summary>FWファイル選択
        /// </summary>
        /// <param name="sender">This</param>
        /// <param name="e">EventArgs</param>
        private void FileSearchButton_Click(object sender, EventArgs e)
        {
            // ファイル選択ダイアログの表示
            OpenFileDialog dialog = new OpenFileDialog();

            // Dialog starts in the user's documents folder.
            dialog.InitialDirectory = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal);
            // Only .dat packages are offered.
            dialog.Filter = "datファイル(*.dat)|*.dat";    //暗号化されたファームウェアファイル(.dat)を選択する
            // Filter selection.
            dialog.FilterIndex = 0;

            // Dialog title.
            dialog.Title = "ファイルを選択してください";
            // Leaves the current directory where the user navigated.
            dialog.RestoreDirectory = false;
            // The dialog rejects names of files that do not exist.
            dialog.CheckFileExists = true;
            // The dialog rejects paths that do not exist.
            dialog.CheckPathExists = true;

            //OKボタンがクリックされたとき、選択したファイル名を表示する
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The package is unpacked and validated immediately on selection, before execution
                // is possible.
                if (!CheckUpdateFile(dialog.FileName))
                {
                    // Tells the user the package is invalid.
                    CommonDialog notify = new CommonDialog(GetViewIds(), 
                        this.logManager, NotifyResultTypes.FWFileError, string.Empty);
                    // Shown modally.
                    notify.ShowDialog();
                    // Disables execution even if an earlier package was valid; the text box keeps
                    // the old path.
                    this.ExecButton.Enabled = false;
                    // The update target is not changed on failure.
                    return;
                }
                // Path shown only after validation succeeded.
                this.FWRecoverTextBox.Text = dialog.FileName;
                // Hands the validated firmware names to SensorManager for the update.
                SensorManager.SetFWUpdataTarget(sensorFW, wirelessFW);
                // Execution is now allowed.
                this.ExecButton.Enabled = true;
            }
        }

        /// <summary>戻るボタン押下
        /// </summary>
        /// <param name="sender">This</param>
        /// <param name="e">EventArgs</param>
        private void BackButton_Click(object sender, EventArgs e)
        {
            // Disabled first so a second click cannot navigate twice.
            this.BackButton.Enabled = false;
            // Stops USB monitoring before leaving the screen.
            this.StopUsbMonitor = true;
            // Logs the back action.
            this.logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status,
                "ROM異常救済画面 戻るボタン押下");
            // Returns to the top menu.
            this.navigator.Navigate(ViewIds.TopMenu);
        }

        /// <summary>実行ボタン押下
        /// </summary>
        /// <param name="sender">This</param>
        /// <param name="e">EventArgs</param>
        private void ExecButton_Click(object sender, EventArgs e)
        {
            //2度押しチェック
            this.ExecButton.Enabled = false;
            // USB monitoring is paused while dialogs are open and the update runs.
            this.PauseUsbMonitor = true;
            // Guard for a missing selection; ExecButton stays disabled afterwards until a file is
            // chosen again.
            if (this.FWRecoverTextBox.Text.Equals(string.Empty))
            {
                // ファームウェアファイル未選択通知画面へ遷移
                CommonDialog notify = new CommonDialog(GetViewIds(), 
                    this.logManager, NotifyResultTypes.FWFileUnselect, string.Empty);
                // Shows the "no file selected" notice modally.
                notify.ShowDialog(this);
                // Resumes monitoring before returning.
                this.PauseUsbMonitor = false;
                // Stops without starting the update.
                return;
            }
            // The file may have been removed after validation, so existence is checked again.
            if (!System.IO.File.Exists(this.FWRecoverTextBox.Text))
            {
                // ファームウェアファイル不在通知画面へ遷移
                CommonDialog notify = new CommonDialog(GetViewIds(), 
                    this.logManager, NotifyResultTypes.FWFileNoExist, string.Empty);
                // Shows the "file not found" notice modally.
                notify.ShowDialog(this);
                // Resumes monitoring before returning.
                this.PauseUsbMonitor = false;
                // Stops without starting the update.
                return;
            }
            // Logs the execute action.
            this.logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status,
                "ROM異常救済画面 実行ボタン押下");

            
            // ファームアップ確認画面へ遷移
            CommonDialog dialog = new CommonDialog(GetViewIds(), this.logManager, SensorManager);
            // Modal, so the next steps run only after the update dialog closes.
            dialog.ShowDialog(this);
            // Reopens the HID device with VID and PID from App.config after the update.
            SensorCommunicator.HIDOpen(ConfigurationSettings.AppSettings[KeyHIDVID], ConfigurationSettings.AppSettings[KeyHIDPID]);
            
            // Resumes USB monitoring once the device is reopened.
            this.PauseUsbMonitor = false;

            // Allows another run with the same package.
            this.ExecButton.Enabled = true;
            // The back button stays hidden after a run.
            this.BackButton.Visible = false;
            // And stays disabled.
            this.BackButton.Enabled = false;
        }

        /// <summary>破棄
        /// </summary>
        /// <param name="disposing">破棄</param>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose.
            if (disposing && (components != null))
            {
                // Frees the designer components.
                components.Dispose();
            }
            // Base class releases the remaining form resources.
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary> デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.Operation1Label = new System.Windows.Forms.Label();
            this.Operation2Label = new System.Windows.Forms.Label();
            this.ExecButton = new System.Windows.Forms.Button();
            this.BackButton = new System.Windows.Forms.Button();
            this.FileSearchButton = new System.Windows.Forms.Button();
            this.FWRecoverTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // Operation1Label
            // 
            this.Operation1Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Operation1Label.AutoSize = true;
            this.Operation1Label.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Operation1Label.Location = new System.Drawing.Point(15, 15);
            this.Operation1Label.Name = "Operation1Label";
            this.Operation1Label.Size = new System.Drawing.Size(0, 12);
            this.Operation1Label.TabIndex = 0;
            // 
            // Operation2Label
            // 
            this.Operation2Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.Operation2Label.AutoSize = true;
            this.Operation2Label.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Operation2Label.Location = new System.Drawing.Point(15, 35);
            this.Operation2Label.Name = "Operation2Label";
            this.Operation2Label.Size = new System.Drawing.Size(0, 12);
            this.Operation2Label.TabIndex = 1;
            // 
            // ExecButton
            // 
            this.ExecButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ExecButton.Location = new System.Drawing.Point(375, 265);
            this.ExecButton.Name = "ExecButton";
            this.ExecButton.Size = new System.Drawing.Size(100, 25);
            this.ExecButton.TabIndex = 5;
            this.ExecButton.Text = "実行";
            this.ExecButton.UseVisualStyleBackColor = true;
            this.ExecButton.Click += new System.EventHandler(this.ExecButton_Click);
            // 
            // BackButton
            // 
            this.BackButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BackButton.Enabled = false;
            this.BackButton.Location = new System.Drawing.Point(15, 265);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(100, 25);
            this.BackButton.TabIndex = 4;
            this.BackButton.Text = "戻る";
            this.BackButton.UseVisualStyleBackColor = true;
            this.BackButton.Visible = false;
            this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // FileSearchButton
            // 
            this.FileSearchButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.FileSearchButton.Location = new System.Drawing.Point(345, 69);
            this.FileSearchButton.Name = "FileSearchButton";
            this.FileSearchButton.Size = new System.Drawing.Size(70, 21);
            this.FileSearchButton.TabIndex = 0;
            this.FileSearchButton.Text = "参照";
            this.FileSearchButton.UseVisualStyleBackColor = true;
            this.FileSearchButton.Click += new System.EventHandler(this.FileSearchButton_Click);
            // 
            // FWRecoverTextBox
            // 
            this.FWRecoverTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FWRecoverTextBox.Location = new System.Drawing.Point(60, 70);
            this.FWRecoverTextBox.Name = "FWRecoverTextBox";
            this.FWRecoverTextBox.Size = new System.Drawing.Size(280, 19);
            this.FWRecoverTextBox.TabIndex = 2;
            // 
            // FWRecoverMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ExecButton);
            this.Controls.Add(this.BackButton);
            this.Controls.Add(this.FileSearchButton);
            this.Controls.Add(this.FWRecoverTextBox);
            this.Controls.Add(this.Operation2Label);
            this.Controls.Add(this.Operation1Label);
            this.Name = "FWRecoverMenu";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
