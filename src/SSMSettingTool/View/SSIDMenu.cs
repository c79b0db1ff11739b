/*
 * Lists the access points found by an SSID search and hands the chosen one to the wireless
 * settings screen. The list arrives as the first navigation parameter and ExecReflectionParameters
 * shows one row per entry with SSID, channel, signal strength, speed and an encryption text. The
 * same list is kept in accessPointInfos so a selected row index maps back to its entry. The
 * encryption text is read from application settings under EncryptType followed by the entry's
 * numeric mode. Select passes the SSID and that number to the wireless screen, while Back returns
 * there with no values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.Configuration;

using SSMSettingTool.Navigator;
using SSMSettingTool.Manager;
using SSMSettingTool.Utility;

namespace SSMSettingTool.View
{
    /// <summary>
    /// SSID選択画面
    /// </summary>
    [View(ViewIds.SSID)]
    public partial class SSIDMenu : BaseView
    {
        #region 定数
        /// <summary>
        ///  SSID選択画面　名称キー
        /// </summary>
        private const string KeySSIDMenu = "SSIDMenu";
        /// <summary>
        ///  SSID選択画面　メッセージ表示エリアキー
        /// </summary>
        private const string KeySSIDMenuOperation = "SSIDMenuOperation";
        /// <summary>
        ///  SSID選択画面　SSID列見出しキー
        /// </summary>
        private const string KeySSIDMenuColumnSSID = "SSIDMenuColumnSSID";
        /// <summary>
        ///  SSID選択画面　チャンネル列見出しキー
        /// </summary>
        private const string KeySSIDMenuColumnChannel = "SSIDMenuColumnChannel";
        /// <summary>
        ///  SSID選択画面　信号強度列見出しキー
        /// </summary>
        private const string KeySSIDMenuColumnRSSI = "SSIDMenuColumnRSSI";
        /// <summary>
        ///  SSID選択画面　通信速度列見出しキー
        /// </summary>
        private const string KeySSIDMenuColumnBaudRate = "SSIDMenuColumnBaudRate";
        /// <summary>
        ///  SSID選択画面　暗号化タイプ列見出しキー
        /// </summary>
        private const string KeySSIDMenuColumnEncryptType = "SSIDMenuColumnEncryptType";
        /// <summary>
        ///  暗号化タイプ_キー(末尾に暗号化タイプ番号を付加)
        /// </summary>
        private const string KeyEncryptType = "EncryptType";
        #endregion

        #region フィールド
        /// <summary>
        /// 一覧表示中のアクセスポイント情報
        /// </summary>
        private List<AccessPointInfo> accessPointInfos = null;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクター
        /// </summary>
        public SSIDMenu()
        {
            Cursor = Cursors.Default;
            InitializeComponent();

            // USBデバイス監視停止フラグをオフ
            PauseUsbMonitor = false;

            // ラベル設定
            OperationLabel.Text = ConfigurationSettings.AppSettings[KeySSIDMenuOperation];
            // Header texts are read from settings like the other labels; the rows built later fill
            // the columns by position.
            SSIDColumnHeader.Text = ConfigurationSettings.AppSettings[KeySSIDMenuColumnSSID];
            ChannelColumnHeader.Text = ConfigurationSettings.AppSettings[KeySSIDMenuColumnChannel];
            RSSIColumnHeader.Text = ConfigurationSettings.AppSettings[KeySSIDMenuColumnRSSI];
            BaudRateColumnHeader.Text = ConfigurationSettings.AppSettings[KeySSIDMenuColumnBaudRate];
            EncryptTypeColumnHeader.Text = ConfigurationSettings.AppSettings[KeySSIDMenuColumnEncryptType];

            //ログ出力
            //SSID選択画面
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "SSID選択画面 遷移");
        }
        #endregion

        #region オーバーライド
        /// <summary>
        /// SSID選択画面　識別子取得
        /// </summary>
        /// <returns>SSID選択画面　識別子</returns>
        public override ViewIds GetViewIds()
        {
            // Matches the View attribute and is sent as the source screen when navigating to the
            // wireless menu.
            return ViewIds.SSID;
        }

        /// <summary>
        ///  SSID選択画面　メッセージ表示エリア文言取得
        /// </summary>
        /// <param name="id">ビュー識別子</param>
        /// <returns>言語情報に乗っ取った文言</returns>
        public override string GetMenuString(ViewIds id)
        {
            // The id argument is ignored.
            return ConfigurationSettings.AppSettings[KeySSIDMenu];
        }

        /// <summary>
        /// パラメータ反映メソッド
        /// SSID検索結果(アクセスポイント情報リスト)を一覧に表示します。
        /// </summary>
        public override void ExecReflectionParameters()
        {
            // With no parameters the list keeps its current rows and accessPointInfos is left
            // unchanged, null on a fresh screen.
            if (this.Parameters == null)
                return;

            // The cast expects a List<AccessPointInfo> in the first slot; any other type throws
            // InvalidCastException.
            this.accessPointInfos = (List<AccessPointInfo>)this.Parameters[0];

            // BeginUpdate holds back redrawing until EndUpdate, so the list is repainted once
            // rather than once per row.
            SSIDListView.BeginUpdate();
            // Cleared first so row positions start at zero and match the indices of
            // accessPointInfos, which the Select handler relies on.
            SSIDListView.Items.Clear();
            foreach (AccessPointInfo accessPointInfo in this.accessPointInfos)
            {
                // The SSID becomes the item text, SubItems[0], and the four adds fill SubItems[1]
                // to [4] in the order the log below reads them.
                ListViewItem item = new ListViewItem(accessPointInfo.SsidInfo.SSID);
                item.SubItems.Add(accessPointInfo.SsidInfo.Ch);
                item.SubItems.Add(accessPointInfo.SsidInfo.RSSI);
                item.SubItems.Add(accessPointInfo.SsidInfo.BaudRate);
                item.SubItems.Add(GetEncryptTypeString(accessPointInfo));
                SSIDListView.Items.Add(item);

                //[SSID][チャンネル][信号強度][通信速度][暗号化タイプ]
                logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "[SSID] " + item.SubItems[0].Text + " [チャンネル] " + item.SubItems[1].Text
                                                                             + " [信号強度] " + item.SubItems[2].Text + " [通信速度] " + item.SubItems[3].Text
                                                                             + " [暗号化タイプ] " + item.SubItems[4].Text);
            }
            SSIDListView.EndUpdate();
        }
        #endregion

        #region メソッド
        /// <summary>
        /// アクセスポイントの暗号化タイプ番号を取得
        /// </summary>
        /// <param name="accessPointInfo">アクセスポイント情報</param>
        /// <returns>暗号化タイプ番号(無線設定画面の暗号化タイプ選択値)</returns>
        private int GetEncryptTypeIndex(AccessPointInfo accessPointInfo)
        {
            // TryParse leaves zero when EncAuthMode is null or not an integer, so for example "3"
            // gives 3 and "abc" gives 0.
            int encryptTypeIndex = 0;
            int.TryParse(accessPointInfo.EncAuthMode, out encryptTypeIndex);
            return encryptTypeIndex;
        }

        /// <summary>
        /// アクセスポイントの暗号化タイプ文言を取得
        /// </summary>
        /// <param name="accessPointInfo">アクセスポイント情報</param>
        /// <returns>暗号化タイプ文言</returns>
        private string GetEncryptTypeString(AccessPointInfo accessPointInfo)
        {
            // Builds the setting key from the prefix and the number, e.g. mode 3 reads
            // EncryptType3; a mode with no matching key yields null from AppSettings.
            return ConfigurationSettings.AppSettings[KeyEncryptType + GetEncryptTypeIndex(accessPointInfo)];
        }
        #endregion

        #region イベントハンドラ
        #region SSID一覧選択変更 イベントハンドラ
        /// <summary>
        /// SSID一覧選択変更 イベントハンドラ
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントデータ</param>
        private void SSIDListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 1件選択時のみ選択ボタンを押下可能にする
            SelectButton.Enabled = (SSIDListView.SelectedIndices.Count == 1);
        }
        #endregion

        #region 選択ボタン押下 イベントハンドラ
        /// <summary>
        /// 選択ボタン押下 イベントハンドラ
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">イベントデータ</param>
        private void SelectButton_Click(object sender, EventArgs e)
        {
            // ボタンを押下不可にする
            SelectButton.Enabled = false;

            // SelectedIndices[0] exists because Select is enabled only while exactly one row is
            // selected, and the row index equals the list index since rows were added in list
            // order.
            AccessPointInfo accessPointInfo = this.accessPointInfos[SSIDListView.SelectedIndices[0]];

            //「SSID選択画面」 > 「選択」ボタン
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "SSID選択画面 選択ボタン押下");
            // Logs the SSID with the same encryption text shown in its row.
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "[SSID] " + accessPointInfo.SsidInfo.SSID + " [暗号化タイプ] " + GetEncryptTypeString(accessPointInfo));

            // USBデバイス監視停止フラグをオン
            StopUsbMonitor = true;

            // 画面遷移：無線設定画面(選択したSSID、暗号化タイプを渡す)
            navigator.Navigate(this.GetViewIds(), ViewIds.WirelessMenu, accessPointInfo.SsidInfo.SSID, GetEncryptTypeIndex(accessPointInfo));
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

            //「SSID選択画面」 > 「戻る」ボタン
            logManager.WriteControlLog(TraceLevel.Info, LogTypes.Status, "SSID選択画面 戻るボタン押下");

            // USBデバイス監視停止フラグをオン
            StopUsbMonitor = true;

            // 画面遷移：無線設定画面
            navigator.Navigate(ViewIds.WirelessMenu);
        }
        #endregion
        #endregion
    }
}
