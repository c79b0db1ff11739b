/*
 * Reaches the network screen from the wireless menu's address button, enters fixed addresses with
 * manual IP chosen, and registers. It then reads the settings back from the sensor to check they
 * were stored with DHCP and DNS at their invalid codes.
 */
using System.Windows.Forms;
using SSMSettingTool.Navigator;
using SSMSettingTool.Utility;
using SSMSettingTool.View;
using Xunit;

/// <summary>ネットワーク設定: DHCPなし・固定アドレスの登録</summary>
public class NetworkMenuTests : ScreenTest
{
    public NetworkMenuTests(StandInSensor standIn) : base(standIn, StandInSensor.Options) { }

    [Fact]
    public void RegistStoresFixedAddressesAndReturnsToWirelessMenu()
    {
        Assert.True(navigator.Navigate(ViewIds.WirelessMenu));
        Find<Button>("AddressInfoButton").PerformClick();
        Assert.Equal(ViewIds.Network, navigator.CurrentViewId);

        Find<RadioButton>("ManualIPRadioButton").Checked = true;
        Find<IPAddressControl>("IPAddressTextBox").IpText = "192.0.2.20";
        Find<IPAddressControl>("SubNetMaskTextBox").IpText = "255.255.255.0";
        Find<IPAddressControl>("GatewayTextBox").IpText = "192.0.2.1";
        Find<IPAddressControl>("ManualDNSTextBox").IpText = "192.0.2.53";
        Find<Button>("RegistButton").PerformClick();

        Assert.Equal(ViewIds.WirelessMenu, navigator.CurrentViewId);
        var held = Read(ConstValue.ReadNetwork);
        Assert.Equal(ConstValue.C_INVALID_DHCP, held.IsDHCP);
        Assert.Equal(ConstValue.C_INVALID_DNS, held.IsDNS);
        // Each address is held as twelve zero-padded digits, so the four are compared as one
        // string in address, mask, gateway and DNS order.
        Assert.Equal("192000002020255255255000192000002001192000002053",
            held.IpAddress + held.SubNetMask + held.DeffaultGateway + held.DnsAddress);
    }
}
