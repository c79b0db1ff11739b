using Xunit;
public class SmokeTests { [Fact] public void Works() { Assert.Equal(ConstValueProbe(), 6); } static int ConstValueProbe() { return SSMSettingTool.Utility.ConstValue.C_CONNECT_HID_CDC; } }
