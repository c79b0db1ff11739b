/*
 * A firmware update screen: the constructor sets up the update communicator, reads the sensor's
 * current body and wireless firmware versions and shows them. The user then picks a .dat package
 * through FileSearchButton_Click, which calls CheckUpdateFile to unpack it and check its attribute
 * text file. That check fills the sensorFW and wirelessFW fields, which are then passed to
 * SensorManager.SetFWUpdataTarget, so the check must run before that call. ExecButton_Click pauses
 * USB polling, shows a modal dialog built with SensorManager, then reopens the HID device and
 * resumes polling.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using SSMSettingTool.Manager;
using SSMSettingTool.Navigator;
using SSMSettingTool.Utility;

namespace SSMSettingTool.View
{
    /// <summary>
    /// Registers the view under ViewIds.SoftVersionUp, the same ID that GetViewIds returns.
    /// </summary>
    [View(ViewIds.SoftVersionUp)]
    public class FWUpdateMenu : BaseView
    {
        /// <summary>コンポーネント</summary>
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Keys looked up in the application's AppSettings for screen texts, the attribute file
        /// name and the HID vendor and product IDs.
        /// </summary>
        private const string KeyFWUpdateMenu = "FWUpdateMenu";
        private const string KeyFWUpdateMenuOperation1 = "FWUpdateMenuOperation1";
        private const string KeyFWUpdateMenuOperation2 = "FWUpdateMenuOperation2";
        private const string KeyCurrentVersion = "CurrentVersion";
        private const string KeyFileAttributes = "FileAttributes";
        private const string KeyUpdateVersion = "UpdateVersion";
        private const string KeyHIDVID = "HIDVID";
        private const string KeyHIDPID = "HIDPID";

        /// <summary>
        /// Results of CheckUpdateFile: the file names are handed to SetFWUpdataTarget on success,
        /// and the versions are shown in UpdateVersionLabel.
        /// </summary>
        string sensorFW = "";
        string sensorVirsion = "";
        string wirelessFW = "";
        string wirelessVirsion = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FWUpdateMenu()
        {
            this.Cursor = Cursors.Default;

            InitializeComponent();

            // FW更新コミュニケータを生成
            SensorCommunicator.CreateFWUpdate();
            // USB polling is left running while the user chooses a file; ExecButton_Click pauses
            // it for the update.
            PauseUsbMonitor = false;

            // センサー情報のF/Wバージョンの取得
            SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadFwVersion, string.Empty);
            SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadWirelessVersion, string.Empty);

            Operation1Label.Text = System.Configuration.ConfigurationSettings.AppSettings[KeyFWUpdateMenuOperation1];
            Operation2Label.Text = System.Configuration.ConfigurationSettings.AppSettings[KeyFWUpdateMenuOperation2];
            CurrentVersionGroupBox.Text = System.Configuration.ConfigurationSettings.AppSettings[KeyCurrentVersion];
            CurrentModelLabel.Text = "";
            CurrentVersionLabel.Text = utility.EditVersion(SensorManager.BodyFirmwareVersion, SensorManager.WirelessFirmwareVersion);
            UpdateVersionGroupBox.Text = System.Configuration.ConfigurationSettings.AppSettings[KeyUpdateVersion];
            UpdateModelLabel.Text = "";
            UpdateVersionLabel.Text = "";

            ArrowImage.Image = new Bitmap(System.Reflection.Assembly.GetExecutingAssembly().GetManifestResourceStream("SSMSettingTool.Resources.Arrow.jpg"));

            // Stays disabled until FileSearchButton_Click accepts a package.
            ExecButton.Enabled = false;

            // The path can only be set through the file dialog, so it always names a file that
            // passed CheckUpdateFile.
            FWUpdateTextBox.ReadOnly = true;

            FileSearchButton.Focus();

            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status, "ファームウェア更新画面 遷移");
        }

        /// <summary>
        /// このViewのIDを返します。
        /// </summary>
        /// <returns>このViewのID。</returns>
        public override ViewIds GetViewIds()
        {
            return ViewIds.SoftVersionUp;
        }

        /// <summary>
        /// このViewのメニュー表示用の文字列を返します。
        /// </summary>
        /// <param name="id">取得したいView ID。</param>
        /// <returns>このViewのメニュー表示用の文字列。</returns>
        public override string GetMenuString(ViewIds id)
        {
            return System.Configuration.ConfigurationSettings.AppSettings[KeyFWUpdateMenu];
        }


        /// <summary>
        /// 更新ファイルの妥当性チェック
        /// </summary>
        private bool CheckUpdateFile(string path)
        {
            string decompressPath = string.Empty;

            // Cleared first so a rejected package leaves no stale version on screen.
            UpdateModelLabel.Text = "";
            UpdateVersionLabel.Text = "";

            // zip解凍
            if (!utility.DecompressZIP(path, ref decompressPath))
            {
                return false;
            }

            List<string> targetSensorTypes = new List<string>();

            // 属性テキストの有無を確認し、読み込む
            string targetAttributes = decompressPath + @"\" + System.Configuration.ConfigurationSettings.AppSettings[KeyFileAttributes];
            if (string.IsNullOrEmpty(targetAttributes) || !File.Exists(targetAttributes))
            {
                logManager.WriteLog(System.Diagnostics.TraceLevel.Error, LogTypes.Other, string.Format("属性ファイルがありません。：{0}", targetAttributes), false);
                return false;
            }

            bool fwErrorFlg = false;
            // Encoding.Default is the system ANSI code page, so the attribute file is expected in
            // that encoding.
            using (StreamReader sr = new StreamReader(targetAttributes, System.Text.Encoding.Default))
            {
                sensorFW = string.Empty;
                wirelessFW = string.Empty;

                int line = 1;
                while (sr.Peek() >= 0)
                {
                    string rdLine = sr.ReadLine();

                    // 使用方法
                    if (line == 2)
                    {
                        if (rdLine != "A" && rdLine != "B")
                        {
                            fwErrorFlg = true;
                            break;
                        }
                    }

                    // 対象センサ
                    if (line == 3)
                    {
                        // Comma-separated model prefixes with empties and duplicates dropped; for
                        // example "X1,,X1,Y2" gives [X1, Y2].
                        string[] tergetSensor = rdLine.Split(',');
                        foreach (string sensorType in tergetSensor)
                        {
                            if (!string.IsNullOrEmpty(sensorType) && !targetSensorTypes.Contains(sensorType)) targetSensorTypes.Add(sensorType);
                        }
                    }

                    // センサ本体FWバージョン
                    if (line == 4)
                    {
                        if (rdLine == "")
                        {
                            sensorVirsion = "";
                        }
                        else
                        {
                            // Expected form is "file,version", for example "body.bin,1.02", which
                            // gives sensorFW "body.bin" and sensorVirsion "1.02"; the file must
                            // exist in the unpacked folder.
                            string[] checkFWVersion = rdLine.Split(',');
                            sensorFW = checkFWVersion[0];

                            // センサ本体F/Wファイルの有無
                            if (!string.IsNullOrEmpty(sensorFW) && !File.Exists(decompressPath + @"\" + sensorFW))
                            {
                                logManager.WriteLog(System.Diagnostics.TraceLevel.Error, LogTypes.Other, string.Format("センサ本体F/Wファイルがありません。：{0}", decompressPath + @"\" + sensorFW), false);
                                sensorFW = string.Empty;
                                fwErrorFlg = true;
                            }

                            // A line with no comma, for example "body.bin", sets the error flag
                            // even when the file exists.
                            if (checkFWVersion.Length < 2) fwErrorFlg = true; else sensorVirsion = checkFWVersion[1];
                        }
                    }

                    // 無線モジュールFWバージョン
                    if (line == 5)
                    {
                        if (rdLine == "")
                        {
                            wirelessVirsion = "";
                        }
                        else
                        {
                            string[] checkFWVersion = rdLine.Split(',');
                            wirelessFW = checkFWVersion[0];

                            // 無線モジュールファイルの有無
                            if ( !string.IsNullOrEmpty(wirelessFW) && !File.Exists(decompressPath + @"\" + wirelessFW))
                            {
                                logManager.WriteLog(System.Diagnostics.TraceLevel.Error, LogTypes.Other, string.Format("無線モジュールF/Wファイルがありません。：{0}", decompressPath + @"\" + wirelessFW), false);
                                wirelessFW = string.Empty;
                                fwErrorFlg = true;
                            }

                            if (checkFWVersion.Length < 2) fwErrorFlg = true; else wirelessVirsion = checkFWVersion[1];
                        }
                    }

                    line++;
                }
            }

            // 更新ファイルがない場合
            if ((string.IsNullOrEmpty(sensorFW) && string.IsNullOrEmpty(wirelessFW)) || fwErrorFlg) return false;

            // センサの形式を拾うために読み込む
            if (SensorManager.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadKatashiki, string.Empty) != ConstValue.C_GET_NORMAL)
            {
                return false;
            }

            // センサ形式の妥当性チェック
            bool sensorTypeMatch = false;
            string sensorType_tmp = string.Empty;

            foreach (string tergetSensor in targetSensorTypes)
            {
                // Spaces are removed before a prefix match, so model "AB 12" becomes "AB12" and
                // matches target "AB"; an empty target list never matches.
                sensorType_tmp = SensorManager.SensorType.Replace(" ", "");
                if (sensorType_tmp.StartsWith(tergetSensor))
                {
                    sensorTypeMatch = true;
                    break;
                }
            }


            // センサ型式と属性ファイルの比較
            if (!sensorTypeMatch)
            {
                logManager.WriteLog(System.Diagnostics.TraceLevel.Error, LogTypes.Other, string.Format("属性ファイルに一致するセンサ形式({0})がありません。：{1}", sensorType_tmp, decompressPath), false);
                return false;
            }

            // A part whose version is empty is shown as "更新なし" in the update version label.
            string sensorVer = string.IsNullOrEmpty(sensorVirsion) ? "更新なし" : sensorVirsion;
            string wirelessVer = string.IsNullOrEmpty(wirelessVirsion) ? "更新なし" : wirelessVirsion;

            UpdateModelLabel.Text = "";
            UpdateVersionLabel.Text = utility.EditVersion(sensorVer, wirelessVer);

            return true;
        }


        /// <summary>
        /// 参照クリック
        /// </summary>
        private void FileSearchButton_Click(object sender, System.EventArgs e)
        {
            // ファイルオープンダイアログ作成
            OpenFileDialog openFileDialog = new OpenFileDialog();

            // ファイルオープンダイアログの初期設定
            openFileDialog.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            // Only .dat files are offered, and CheckUpdateFile unpacks the chosen file as a zip
            // archive.
            openFileDialog.Filter = "datファイル(*.dat)|*.dat";
            openFileDialog.FilterIndex = 0;
            openFileDialog.Title = "ファイルを選択してください";
            openFileDialog.RestoreDirectory = false;
            openFileDialog.CheckFileExists = true;
            openFileDialog.CheckPathExists = true;

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                if (!CheckUpdateFile(openFileDialog.FileName))
                {
                    // On rejection the update target is cleared and ExecButton disabled, so a
                    // package accepted earlier can no longer be run.
                    CommonDialog dlg = new CommonDialog(GetViewIds(), logManager, NotifyResultTypes.FWFileError, string.Empty);
                    dlg.ShowDialog(this);
                    SensorManager.SetFWUpdataTarget("", "");
                    ExecButton.Enabled = false;
                }
                else
                {
                    // The path and targets are set only after a successful check, so they always
                    // match the labels CheckUpdateFile filled.
                    FWUpdateTextBox.Text = openFileDialog.FileName;
                    SensorManager.SetFWUpdataTarget(sensorFW, wirelessFW);
                    ExecButton.Enabled = true;
                }
            }
        }

        /// <summary>
        /// 戻るボタンイベント
        /// </summary>
        private void BackButton_Click(object sender, System.EventArgs e)
        {
            // Disabled at once so a repeated click cannot start a second navigation.
            BackButton.Enabled = false;
            // USB直接接続監視スレッド停止フラグON
            StopUsbMonitor = true;
            logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status, "ファームウェア更新画面 戻るボタン押下");
            // Navigation runs after the monitor stop flag is set.
            this.navigator.Navigate(ViewIds.TopMenu);
        }

        /// <summary>
        /// 実行ボタンイベント
        /// </summary>
        private void ExecButton_Click(object sender, EventArgs e)
        {
            // In the two error branches below the button stays disabled; only the update branch
            // enables it again.
            ExecButton.Enabled = false;

            // USB直接接続のポーリング停止
            PauseUsbMonitor = true;

            // 更新ファイル未選択の場合
            if (FWUpdateTextBox.Text.Equals(string.Empty))
            {
                CommonDialog dialog = new CommonDialog(GetViewIds(), logManager, NotifyResultTypes.FWFileUnselect, string.Empty);
                dialog.ShowDialog(this);

                // Polling resumes because no update was started.
                PauseUsbMonitor = false;
            }
            // 更新ファイルが存在しない場合
            else if (!File.Exists(FWUpdateTextBox.Text))
            {
                CommonDialog dialog = new CommonDialog(GetViewIds(), logManager, NotifyResultTypes.FWFileNoExist, string.Empty);
                dialog.ShowDialog(this);

                PauseUsbMonitor = false;
            }
            else
            {
                logManager.WriteControlLog(System.Diagnostics.TraceLevel.Info, LogTypes.Status, "ファームウェア更新画面 実行ボタン押下");
                //ダイアログ表示
                CommonDialog formDialog = new CommonDialog(GetViewIds(), logManager, SensorManager);
                formDialog.ShowDialog(this);

                // Reopens the HID device with the vendor and product IDs from AppSettings before
                // USB polling resumes.
                SensorCommunicator.HIDOpen(System.Configuration.ConfigurationSettings.AppSettings[KeyHIDVID], System.Configuration.ConfigurationSettings.AppSettings[KeyHIDPID]);

                // USB直接接続のポーリング開始
                PauseUsbMonitor = false;

                ExecButton.Enabled = true;
            }
        }

        /// ------------------------------------------
        /// <summary>
        /// リソースの破棄
        /// </summary>
        /// ------------------------------------------
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so normally only base.Dispose does work
            // here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// ------------------------------------------
        /// <summary>
        /// 画面コンポーネントの初期化
        /// </summary>
        /// ------------------------------------------
        private void InitializeComponent()
        {
            this.Operation1Label = new System.Windows.Forms.Label();
            this.Operation2Label = new System.Windows.Forms.Label();
            this.FWUpdateTextBox = new System.Windows.Forms.TextBox();
            this.FileSearchButton = new System.Windows.Forms.Button();
            this.CurrentVersionGroupBox = new System.Windows.Forms.GroupBox();
            this.CurrentVersionLabel = new System.Windows.Forms.Label();
            this.CurrentModelLabel = new System.Windows.Forms.Label();
            this.ArrowImage = new System.Windows.Forms.PictureBox();
            this.UpdateVersionGroupBox = new System.Windows.Forms.GroupBox();
            this.UpdateVersionLabel = new System.Windows.Forms.Label();
            this.UpdateModelLabel = new System.Windows.Forms.Label();
            this.ExecButton = new System.Windows.Forms.Button();
            this.BackButton = new System.Windows.Forms.Button();
            this.CurrentVersionGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ArrowImage)).BeginInit();
            this.UpdateVersionGroupBox.SuspendLayout();
            this.SuspendLayout();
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
            // Operation1Label
            // 
            this.Operation1Label.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Operation1Label.AutoSize = true;
            this.Operation1Label.Font = new System.Drawing.Font("MS UI Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Operation1Label.Location = new System.Drawing.Point(15, 15);
            this.Operation1Label.Name = "Operation1Label";
            this.Operation1Label.Size = new System.Drawing.Size(0, 12);
            this.Operation1Label.TabIndex = 1;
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
            this.Operation2Label.TabIndex = 2;
            // 
            // FWUpdateTextBox
            // 
            this.FWUpdateTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.FWUpdateTextBox.Location = new System.Drawing.Point(60, 70);
            this.FWUpdateTextBox.Name = "FWUpdateTextBox";
            this.FWUpdateTextBox.Size = new System.Drawing.Size(280, 19);
            this.FWUpdateTextBox.TabIndex = 3;
            // 
            // CurrentVersionGroupBox
            // 
            this.CurrentVersionGroupBox.Controls.Add(this.CurrentVersionLabel);
            this.CurrentVersionGroupBox.Controls.Add(this.CurrentModelLabel);
            this.CurrentVersionGroupBox.Location = new System.Drawing.Point(64, 100);
            this.CurrentVersionGroupBox.Name = "CurrentVersionGroupBox";
            this.CurrentVersionGroupBox.Size = new System.Drawing.Size(275, 43);
            this.CurrentVersionGroupBox.TabIndex = 4;
            this.CurrentVersionGroupBox.TabStop = false;
            // 
            // CurrentModelLabel
            // 
            this.CurrentModelLabel.AutoSize = true;
            this.CurrentModelLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CurrentModelLabel.Location = new System.Drawing.Point(25, 17);
            this.CurrentModelLabel.Name = "CurrentModelLabel";
            this.CurrentModelLabel.Size = new System.Drawing.Size(0, 16);
            this.CurrentModelLabel.TabIndex = 5;
            // 
            // CurrentVersionLabel
            // 
            this.CurrentVersionLabel.AutoSize = true;
            this.CurrentVersionLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.CurrentVersionLabel.Location = new System.Drawing.Point(90, 17);
            this.CurrentVersionLabel.Name = "CurrentVersionLabel";
            this.CurrentVersionLabel.Size = new System.Drawing.Size(0, 16);
            this.CurrentVersionLabel.TabIndex = 6;
            // 
            // ArrowImage
            // 
            this.ArrowImage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.ArrowImage.Location = new System.Drawing.Point(185, 148);
            this.ArrowImage.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.ArrowImage.Name = "ArrowImage";
            this.ArrowImage.Size = new System.Drawing.Size(41, 51);
            this.ArrowImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ArrowImage.TabIndex = 7;
            this.ArrowImage.TabStop = false;
            // 
            // UpdateVersionGroupBox
            // 
            this.UpdateVersionGroupBox.Controls.Add(this.UpdateVersionLabel);
            this.UpdateVersionGroupBox.Controls.Add(this.UpdateModelLabel);
            this.UpdateVersionGroupBox.Location = new System.Drawing.Point(65, 200);
            this.UpdateVersionGroupBox.Name = "UpdateVersionGroupBox";
            this.UpdateVersionGroupBox.Size = new System.Drawing.Size(275, 43);
            this.UpdateVersionGroupBox.TabIndex = 8;
            this.UpdateVersionGroupBox.TabStop = false;
            // 
            // UpdateModelLabel
            // 
            this.UpdateModelLabel.AutoSize = true;
            this.UpdateModelLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.UpdateModelLabel.Location = new System.Drawing.Point(25, 17);
            this.UpdateModelLabel.Name = "UpdateModelLabel";
            this.UpdateModelLabel.Size = new System.Drawing.Size(0, 16);
            this.UpdateModelLabel.TabIndex = 9;
            // 
            // UpdateVersionLabel
            // 
            this.UpdateVersionLabel.AutoSize = true;
            this.UpdateVersionLabel.Font = new System.Drawing.Font("MS UI Gothic", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.UpdateVersionLabel.Location = new System.Drawing.Point(90, 17);
            this.UpdateVersionLabel.Name = "UpdateVersionLabel";
            this.UpdateVersionLabel.Size = new System.Drawing.Size(0, 16);
            this.UpdateVersionLabel.TabIndex = 10;
            // 
            // BackButton
            // 
            this.BackButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BackButton.Location = new System.Drawing.Point(15, 265);
            this.BackButton.Name = "BackButton";
            this.BackButton.Size = new System.Drawing.Size(100, 25);
            this.BackButton.TabIndex = 11;
            this.BackButton.Text = "戻る";
            this.BackButton.UseVisualStyleBackColor = true;
            this.BackButton.Click += new System.EventHandler(this.BackButton_Click);
            // 
            // ExecButton
            // 
            this.ExecButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.ExecButton.Location = new System.Drawing.Point(375, 265);
            this.ExecButton.Name = "ExecButton";
            this.ExecButton.Size = new System.Drawing.Size(100, 25);
            this.ExecButton.TabIndex = 12;
            this.ExecButton.Text = "実行";
            this.ExecButton.UseVisualStyleBackColor = true;
            this.ExecButton.Click += new System.EventHandler(this.ExecButton_Click);
            // 
            // FWUpdateMenu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.ExecButton);
            this.Controls.Add(this.BackButton);
            this.Controls.Add(this.UpdateVersionGroupBox);
            this.Controls.Add(this.ArrowImage);
            this.Controls.Add(this.CurrentVersionGroupBox);
            this.Controls.Add(this.FileSearchButton);
            this.Controls.Add(this.FWUpdateTextBox);
            this.Controls.Add(this.Operation2Label);
            this.Controls.Add(this.Operation1Label);
            this.Name = KeyFWUpdateMenu;
            this.CurrentVersionGroupBox.ResumeLayout(false);
            this.CurrentVersionGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ArrowImage)).EndInit();
            this.UpdateVersionGroupBox.ResumeLayout(false);
            this.UpdateVersionGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Controls created and laid out by InitializeComponent; the constructor fills their texts
        /// from AppSettings and sensor reads.
        /// </summary>
        private System.Windows.Forms.Label Operation1Label;
        private System.Windows.Forms.Label Operation2Label;
        private System.Windows.Forms.TextBox FWUpdateTextBox;
        private System.Windows.Forms.Button FileSearchButton;
        private System.Windows.Forms.GroupBox CurrentVersionGroupBox;
        private System.Windows.Forms.Label CurrentVersionLabel;
        private System.Windows.Forms.Label CurrentModelLabel;
        private System.Windows.Forms.PictureBox ArrowImage;
        private System.Windows.Forms.GroupBox UpdateVersionGroupBox;
        private System.Windows.Forms.Label UpdateVersionLabel;
        private System.Windows.Forms.Label UpdateModelLabel;
        private System.Windows.Forms.Button ExecButton;
        private System.Windows.Forms.Button BackButton;
    }
}
