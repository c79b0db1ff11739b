/*
 * A screen test that runs with a given ini file, opens the sensor-info change screen coming from
 * USB detection, enters a unit ID and registers it. It checks that the following info display
 * screen and the sensor both hold the ID and the ini server address.
 */
using System.Windows.Forms;
using SSMSettingTool.Navigator;
using SSMSettingTool.Utility;
using SSMSettingTool.View;
using Xunit;

/// <summary>センサ情報変更: 未設定のセンサーにIDと初期設定ファイルのサーバアドレスを登録する</summary>
public class SensorInfoChangeMenuTests : ScreenTest
{
    /// <summary>
    /// No sensor options are passed to the base class here.
    /// </summary>
    public SensorInfoChangeMenuTests(StandInSensor standIn) : base(standIn) { }

    [Fact]
    public void RegistWritesIdAndIniServerAddressThenShowsThem()
    {
        WithIniFile("SSMSetting\nA\n\n192.000.002.010\nexample.com\n", () =>
        {
            Assert.True(navigator.Navigate(ViewIds.UsbDetecte, ViewIds.SensorInfoChange));
            // The address from the ini is already on the screen before anything is typed.
            Assert.Equal("192.000.002.010", Find<IPAddressControl>("ServerAddressTextBox").IpText);
            Find<TextBox>("UnitIDTextBox").Text = "XYZ000000042";
            Find<Button>("RegistButton").PerformClick();

            Assert.Equal(ViewIds.SensorInfoDisp, navigator.CurrentViewId);
            Assert.Equal("XYZ000000042", Find<TextBox>("UnitIDTextBox").Text);
            Assert.Equal("192.000.002.010", Find<IPAddressControl>("ServerAddressTextBox").IpText);
            var held = Read(ConstValue.ReadSensorID, ConstValue.ReadServerAddress);
            Assert.Equal("XYZ000000042", held.SensorID);
            // The sensor holds the address as 12 digits without dots.
            Assert.Equal("192000002010", held.ServerAddress);
        });
    }
}
