using System.Configuration;
using System.Windows.Forms;
using SSMSettingTool.Navigator;
using SSMSettingTool.Utility;
using Xunit;

/// <summary>無線設定: SSID・暗号化タイプ・パスフレーズの登録と無線LAN接続確認</summary>
public class WirelessMenuTests : ScreenTest
{
    public WirelessMenuTests(StandInSensor standIn) : base(standIn, StandInSensor.Options) { }

    private void Regist(string passPhrase)
    {
        Find<TextBox>("SSIDInfoTextBox").Text = "MyHomeAP";
        Find<ComboBox>("EncryptTypeComboBox").SelectedIndex = 5;
        // 一文字ずつ入力する
        for (int i = 1; i <= passPhrase.Length; i++)
        {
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
        Assert.Equal("MyHomeAP", held.Ssid.Replace("\0", string.Empty));
        Assert.Equal("05", held.EncryptionType);
        Assert.Equal("passphrase1", held.PassPhrase);
        Assert.Contains(ConfigurationSettings.AppSettings["ConnectTestSuccess"], dialogs[0]);

        Regist("wrongphrase");
        Assert.Equal("wrongphrase", Read(ConstValue.ReadWirelessSecurity).PassPhrase);
        Assert.Contains(ConfigurationSettings.AppSettings["ConnectTestFailSecurity"], dialogs[1]);
        Assert.Equal(2, dialogs.Count);
    }
}
