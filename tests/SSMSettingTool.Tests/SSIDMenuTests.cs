/*
 * Opens the SSID screen on a shown form with a two-entry access point list, passed the way the
 * search dialog passes it. It then checks the rows, when the select button is enabled, and where
 * select and back lead. A timer started first closes any modal dialog, and after each navigation
 * the current screen's USB monitor is paused and stopped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SSMSettingTool.Navigator;
using SSMSettingTool.Utility;
using SSMSettingTool.View;
using SSMSettingTool.ViewControl;
using Xunit;

/// <summary>SSID選択画面: 一覧表示、選択、戻る</summary>
[Collection("StandInSensor")]
public class SSIDMenuTests : IDisposable
{
    private readonly Form form = new Form();
    private readonly Timer modalCloser = new Timer { Interval = 100 };
    private readonly Navigator navigator;

    public SSIDMenuTests()
    {
        // センサ読み込み失敗時などの モーダル CommonDialog を閉じる
        modalCloser.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) f.Close();
        };
        modalCloser.Start();

        Label label = new Label();
        // The panel fills the shown form, and one label fills the three label slots of
        // ControlProvider.
        Panel panel = new Panel { Dock = DockStyle.Fill };
        form.Controls.Add(panel);
        form.Show();
        navigator = new Navigator(new ControlProvider(label, panel, label, label));
        navigator.RegistAllView(typeof(BaseView).Assembly);

        // SSIDSearchDialog と同じ呼び出し (ProgressDialog は new object[] { list } で同じ Parameters になる)
        navigator.Navigate(null, ViewIds.SSID, new List<AccessPointInfo>
        {
            new AccessPointInfo("00", "01", "45", "540", "05", "001122334455", "HomeAP\0\0"),
            new AccessPointInfo("00", "11", "70", "110", "01", "66778899AABB", "OfficeWEP"),
        });
        // The flags belong to the current view, so this repeats after every navigation that
        // replaces it.
        PauseMonitor();
    }

    public void Dispose()
    {
        PauseMonitor();
        modalCloser.Stop();
        form.Dispose();
    }

    /// <summary>スタンドインのない USB 監視スレッドが接続喪失ダイアログを出さないようにする</summary>
    private void PauseMonitor()
    {
        BaseView view = navigator.CurrentView as BaseView;
        if (view != null) { view.PauseUsbMonitor = true; view.StopUsbMonitor = true; }
    }

    private T Find<T>(string name) where T : Control
    {
        return (T)((Control)navigator.CurrentView).Controls.Find(name, true).Single();
    }

    [Fact]
    public void ListsAccessPointsAndSelectedOneGoesToWirelessMenu()
    {
        Assert.Equal(ViewIds.SSID, navigator.CurrentViewId);
        ListView list = Find<ListView>("SSIDListView");
        string[][] rows = list.Items.Cast<ListViewItem>()
            .Select(i => i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray()).ToArray();
        // Traced from the first entry: the SSID loses its two trailing NUL characters, "01" shows
        // as 1, "45" as -45, "540" as 54Mbps and "05" as WPA2-PSK(AES). The second entry gives 11,
        // -70, 11Mbps, and WEP from "01".
        Assert.Equal(new[] { "HomeAP", "1", "-45", "54Mbps", "WPA2-PSK(AES)" }, rows[0]);
        Assert.Equal(new[] { "OfficeWEP", "11", "-70", "11Mbps", "WEP" }, rows[1]);

        list.Items[1].Selected = true;
        Find<Button>("SelectButton").PerformClick();
        PauseMonitor();

        Assert.Equal(ViewIds.WirelessMenu, navigator.CurrentViewId);
        Assert.Equal("OfficeWEP", Find<TextBox>("SSIDInfoTextBox").Text);
        ComboBox encrypt = Find<ComboBox>("EncryptTypeComboBox");
        // The chosen row's WEP is carried over as index 1 of the encryption box.
        Assert.Equal(1, encrypt.SelectedIndex);
        Assert.Equal("WEP", encrypt.Text);
    }

    [Fact]
    public void SelectIsEnabledOnlyWhileOneIsSelected()
    {
        ListView list = Find<ListView>("SSIDListView");
        Button select = Find<Button>("SelectButton");
        // No row is selected on arrival, so select starts disabled.
        Assert.False(select.Enabled);
        list.Items[0].Selected = true;
        Assert.True(select.Enabled);
        list.Items[0].Selected = false;
        Assert.False(select.Enabled);
    }

    [Fact]
    public void BackReturnsToWirelessMenu()
    {
        Find<Button>("BackButton").PerformClick();
        PauseMonitor();
        Assert.Equal(ViewIds.WirelessMenu, navigator.CurrentViewId);
    }
}
