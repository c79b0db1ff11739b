/*
 * Checks that CommonDialog chooses its one hosted control from the parameter array it is given,
 * sizes its client area to that control, and uses a fixed dialog border and an icon. Each case
 * builds its objects inside Sta.Run, so the form lives on an STA thread.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using SSMSettingTool.Manager;
using SSMSettingTool.Navigator;
using SSMSettingTool.View;
using SSMSettingTool.ViewControl;
using CommonDialog = SSMSettingTool.View.CommonDialog;
using Xunit;

public class CommonDialogTests
{
    // the hosted control as each caller's parameters choose it; a null SensorCommunicator keeps the controls' own sensor traffic off the screen
    [Theory]
    [InlineData("notify", typeof(NotifyResultDialog))]
    [InlineData("wireless regist failure", typeof(NotifyResultDialog))]
    [InlineData("wireless regist success", typeof(ConnectTestDialog))]
    [InlineData("ssid search", typeof(SSIDSearchDialog))]
    [InlineData("firmware", typeof(ProgressDialog))]
    [InlineData("usb lost", typeof(NotifyResultDialog))]
    public void HostsTheControlTheParametersChoose(string caller, Type expected)
    {
        Sta.Run(() =>
        {
            var log = new LogManager();
            var manager = new SensorManager(null, log, ViewIds.WirelessMenu);
            var navigator = new SSMSettingTool.Navigator.Navigator(new ControlProvider());
            // The caller string only picks one of six arrays. For example, "firmware" passes just
            // the manager and expects a ProgressDialog, while the last branch, reached by "usb
            // lost", passes just the navigator and expects a NotifyResultDialog.
            object[] parameters =
                caller == "notify" ? new object[] { NotifyResultTypes.RegistSuccess, string.Empty } :
                caller == "wireless regist failure" ? new object[] { NotifyResultTypes.RegistFailure, manager } :
                caller == "wireless regist success" ? new object[] { NotifyResultTypes.RegistSuccess, manager } :
                caller == "ssid search" ? new object[] { ViewIds.SSID, manager, navigator } :
                caller == "firmware" ? new object[] { manager } :
                new object[] { navigator };
            using (var dialog = new CommonDialog(ViewIds.WirelessMenu, log, parameters))
            {
                // Single fails the case unless exactly one control sits directly on the dialog.
                Control hosted = dialog.Controls.Cast<Control>().Single();
                Assert.IsType(expected, hosted);
                Assert.Equal(hosted.Size, dialog.ClientSize);
                Assert.Equal(FormBorderStyle.FixedDialog, dialog.FormBorderStyle);
                Assert.NotNull(dialog.Icon);
            }
        });
    }

}
