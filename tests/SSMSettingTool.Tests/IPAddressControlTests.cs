/*
 * Exercises IPAddressControl on its own: how IpText is shown and padded, which keys its part boxes
 * accept, how named text-change callbacks fire, and read-only switching. Parts sorts the TextBox
 * children by their left edge, so index 0 is the leftmost part.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SSMSettingTool.Utility;
using SSMSettingTool.View;
using Xunit;

public class IPAddressControlTests
{
    static TextBox[] Parts(IPAddressControl c) { return c.Controls.OfType<TextBox>().OrderBy(t => t.Left).ToArray(); }

    // the three forms the screens pass: shown as given, zero padded to the sensor's twelve digits, valid for the screens' check
    [Theory]
    [InlineData("192.168.1.10", "192.168.1.10")]
    [InlineData("192.168.001.010", "192.168.001.010")]
    [InlineData("192168001010", "192.168.001.010")]
    public void SetterForms(string set, string shown)
    {
        var c = new IPAddressControl { IpText = set };
        Assert.Equal(shown, c.IpText);
        // Each part pads to three digits, so 1 becomes 001 and 10 becomes 010, whichever form was
        // set.
        Assert.Equal("192168001010", c.IpTextZeroPadding);
        Assert.True(c.IsAllInput && !c.IsNotAllInput);
        Assert.True(new UtilityTools(null).RegexIpAddress(c.IpText));
    }

    // designer's "...", the sensor's empty value, a part left out
    [Theory]
    [InlineData("...", "", false, true)]
    [InlineData("", "", false, true)]
    [InlineData("10..0.1", "010000001", false, false)]
    public void PartialInput(string set, string padded, bool all, bool none)
    {
        var c = new IPAddressControl { IpText = set };
        // An empty part pads to nothing: 10, empty, 0 and 1 give 010, 000 and 001 joined as
        // 010000001, and the control counts as neither all input nor none.
        Assert.Equal(padded, c.IpTextZeroPadding);
        Assert.Equal(all, c.IsAllInput);
        Assert.Equal(none, c.IsNotAllInput);
    }

    [Theory]
    [InlineData('7', false)]
    [InlineData('\b', false)]
    [InlineData('a', true)]
    [InlineData('.', true)]
    public void OnlyDigitsTyped(char key, bool refused)
    {
        var e = new KeyPressEventArgs(key);
        // OnKeyPress is protected, so it is invoked by reflection on the third box; Handled set to
        // true means the key was refused.
        typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Parts(new IPAddressControl())[2], new object[] { e });
        Assert.Equal(refused, e.Handled);
    }

    [Fact]
    public void CallbacksRunOnAnyPartUntilRemoved()
    {
        var c = new IPAddressControl();
        int a = 0, b = 0;
        c.RegistTextChangedCallback("A", () => a++);
        c.RegistTextChangedCallback("B", () => b++);
        // The fourth box's change runs A and B. After A is removed, the first box's change runs
        // only B, giving a = 1 and b = 2.
        Parts(c)[3].Text = "1";
        c.RemoveTextChangedCallback("A");
        Parts(c)[0].Text = "2";
        Assert.Equal(1, a);
        Assert.Equal(2, b);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void SetReadOnly(bool readOnly)
    {
        var c = new IPAddressControl();
        // Setting the opposite value first makes each case change the state rather than rely on
        // the default.
        c.SetReadOnly(!readOnly);
        c.SetReadOnly(readOnly);
        Assert.All(Parts(c), t => Assert.Equal(readOnly, t.ReadOnly));
    }
}
