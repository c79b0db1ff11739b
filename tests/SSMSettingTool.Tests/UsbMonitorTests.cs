using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using SensorSimulator;
using SSMSettingTool.Navigator;
using SSMSettingTool.View;
using Xunit;

/// <summary>USB抜け監視: 抜けたらダイアログ、挿し直して確認すると同じセンサーのまま同じ画面</summary>
public class UsbMonitorTests : ScreenTest
{
    public UsbMonitorTests(StandInSensor standIn) : base(standIn, StandInSensor.Options) { }

    [Fact]
    public void UnpluggedShowsDialogAndPluggedBackStaysOnScreen()
    {
        Assert.True(navigator.Navigate(ViewIds.TopMenu));
        var view = (BaseView)navigator.CurrentView;
        holdDialogs = true;
        standIn.Sensor.UsbState = SimulatedSensor.UsbUnplugged;
        WaitFor(() => view.SensorManager.SettingLogOutputFlag);
        WaitFor(() => Application.OpenForms.Cast<Form>().Any(f => f.Modal));

        standIn.Sensor.UsbState = SimulatedSensor.UsbHidCdc;
        holdDialogs = false;
        WaitFor(() => !view.SensorManager.SettingLogOutputFlag);
        Assert.Contains(ConfigurationSettings.AppSettings["OtherErrorDescription"], dialogs.Single());
        Assert.Same(view, navigator.CurrentView);
        Assert.Equal("ABCDEF123456", view.SensorManager.SensorID);
    }
}
