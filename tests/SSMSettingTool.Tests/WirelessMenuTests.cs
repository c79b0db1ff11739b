/*
 * Wireless menu screen tests. Regist fills in the SSID and encryption type, types the passphrase
 * one character at a time and clicks Regist. The test checks the stored security and the
 * connection-test dialog text for a right and a wrong passphrase. Search opens the SSID search
 * dialog modelessly after an optional delay. One test checks that the SSID list still appears when
 * the search ends before the dialog shows. Another checks that with 21 access points a confirm
 * button appears and closes the dialog.
 */
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SSMSettingTool.Navigator;
using SSMSettingTool.Utility;
using SSMSettingTool.View;
using CommonDialog = SSMSettingTool.View.CommonDialog;
using Xunit;

/// <summary>無線設定: SSID検索、SSID・暗号化タイプ・パスフレーズの登録と無線LAN接続確認</summary>
public class WirelessMenuTests : ScreenTest
{
    public WirelessMenuTests(StandInSensor standIn) : base(standIn, StandInSensor.Options) { }

    private void Regist(string passPhrase)
    {
        Find<TextBox>("SSIDInfoTextBox").Text = "MyHomeAP";
        // Index 5 is later read back from the sensor as encryption type "05".
        Find<ComboBox>("EncryptTypeComboBox").SelectedIndex = 5;
        // 一文字ずつ入力する
        for (int i = 1; i <= passPhrase.Length; i++)
        {
            // Setting each growing prefix raises a text change per character, as typing would.
            Find<TextBox>("PassPhraseTextBox").Text = passPhrase.Substring(0, i);
        }
        Find<Button>("RegistButton").PerformClick();
    }

    [Fact]
    public void RegistStoresSecurityAndConnectionTestTellsRightFromWrongPassPhrase()
    {
        Assert.True(navigator.Navigate(ViewIds.WirelessMenu));

        Regist("passphrase1");
        var held = Read(ConstValue.ReadWirelessSecurity);
        // Ssid keeps its NUL padding, so it is removed before comparing.
        Assert.Equal("MyHomeAP", held.Ssid.Replace("\0", string.Empty));
        Assert.Equal("05", held.EncryptionType);
        Assert.Equal("passphrase1", held.PassPhrase);
        Assert.Contains(ConfigurationSettings.AppSettings["ConnectTestSuccess"], dialogs[0]);

        Regist("wrongphrase");
        Assert.Equal("wrongphrase", Read(ConstValue.ReadWirelessSecurity).PassPhrase);
        Assert.Contains(ConfigurationSettings.AppSettings["ConnectTestFailSecurity"], dialogs[1]);
        // Exactly one dialog per registration.
        Assert.Equal(2, dialogs.Count);
    }

    /// <summary>検索ボタンと同じSSID検索ダイアログを開く (ダイアログを閉じる役が閉じないようモードレスで)</summary>
    /// <param name="waitBeforeShow">作ってから表示するまでの待ち [ms]</param>
    private CommonDialog Search(int waitBeforeShow)
    {
        Assert.True(navigator.Navigate(ViewIds.WirelessMenu));
        BaseView view = (BaseView)navigator.CurrentView;
        CommonDialog dialog = new CommonDialog(view.GetViewIds(), view.LogManager, ViewIds.SSID, view.SensorManager, navigator);
        // 検索ボタンと同じく、閉じたら無線設定画面のUSB監視を止める
        dialog.FormClosed += (s, e) => view.StopUsbMonitor = true;
        // With 2000 ms the search can finish before Show is called.
        Thread.Sleep(waitBeforeShow);
        dialog.Show();
        return dialog;
    }

    [Fact]
    public void SearchEndingBeforeTheDialogShowsStillLeadsToTheSSIDList()
    {
        Search(2000);
        WaitFor(() => ViewIds.SSID.Equals(navigator.CurrentViewId));
        // The first list item is the first "ap=" entry of Options.
        Assert.Equal("MyHomeAP", Find<ListView>("SSIDListView").Items[0].Text);
    }

    [Fact]
    public void FailedSearchShowsTheConfirmButtonThatClosesTheDialog()
    {
        // APMax (20) を超える件数は検索失敗
        standIn.Sensor.Reset(Enumerable.Range(1, 21).Select(i => "ap=AP" + i + ":05:passphrase" + i));
        CommonDialog dialog = Search(0);
        Button confirm = (Button)dialog.Controls.Find("NoButton", true).Single();
        // The button text changes to 確認 once the search has failed.
        WaitFor(() => confirm.Text == "確認");
        Assert.True(confirm.Visible);
        confirm.PerformClick();
        Assert.False(dialog.Visible);
    }
}
