/*
 * Unplugs the shared sensor while a screen is open, waits for the modal dialog and then plugs a
 * sensor back in. The same sensor leaves the current view and ID in place. A different sensor
 * whose firmware holds the server address as a URL ends on the sensor info display. Both cases
 * expect exactly one recorded dialog with the OtherErrorDescription text.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;
using SensorSimulator;
using SSMSettingTool.Navigator;
using SSMSettingTool.View;
using Xunit;

/// <summary>USB抜け監視: 抜けたらダイアログ、挿し直して確認すると同じセンサーなら同じ画面、別のセンサーならセンサー情報表示</summary>
public class UsbMonitorTests : ScreenTest
{
    public UsbMonitorTests(StandInSensor standIn) : base(standIn, StandInSensor.Options) { }

    [Fact]
    public void UnpluggedShowsDialogAndPluggedBackStaysOnScreen()
    {
        Assert.True(navigator.Navigate(ViewIds.TopMenu));
        var view = (BaseView)navigator.CurrentView;
        // holdDialogs is set before the unplug and cleared only after UsbState is restored, while
        // the modal dialog is awaited.
        holdDialogs = true;
        standIn.Sensor.UsbState = SimulatedSensor.UsbUnplugged;
        // SettingLogOutputFlag turns true after the unplug and back to false after the replug.
        WaitFor(() => view.SensorManager.SettingLogOutputFlag);
        WaitFor(() => Application.OpenForms.Cast<Form>().Any(f => f.Modal));

        standIn.Sensor.UsbState = SimulatedSensor.UsbHidCdc;
        holdDialogs = false;
        WaitFor(() => !view.SensorManager.SettingLogOutputFlag);
        Assert.Contains(ConfigurationSettings.AppSettings["OtherErrorDescription"], dialogs.Single());
        // Same view object, not just the same view ID.
        Assert.Same(view, navigator.CurrentView);
        Assert.Equal("ABCDEF123456", view.SensorManager.SensorID);
    }

    [Fact]
    public void AnotherSensorWithUrlFirmwareIsComparedWithTheIniUrl()
    {
        // The ini's unit ID XYZ000000042 and URL example.com match the sensor plugged in below.
        WithIniFile("SSMSetting\nA\nXYZ000000042\n192.000.002.010\nexample.com\n", () =>
        {
            Assert.True(navigator.Navigate(ViewIds.TopMenu));
            var view = (BaseView)navigator.CurrentView;
            // 監視スレッドが Invoke する先のハンドル
            Assert.NotEqual(IntPtr.Zero, view.Handle);
            holdDialogs = true;
            standIn.Sensor.UsbState = SimulatedSensor.UsbUnplugged;
            WaitFor(() => Application.OpenForms.Cast<Form>().Any(f => f.Modal));

            // サーバアドレスをURLで持つF/Wの別のセンサーを挿す
            standIn.Sensor.Reset(new[] { "id=XYZ000000042", "fw=Ver2.000", "url=example.com" });
            standIn.Sensor.UsbState = SimulatedSensor.UsbHidCdc;
            holdDialogs = false;
            WaitFor(() => ViewIds.SensorInfoDisp.Equals(navigator.CurrentViewId));
            Assert.Contains(ConfigurationSettings.AppSettings["OtherErrorDescription"], dialogs.Single());
        });
    }
}
