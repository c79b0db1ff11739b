/*
 * Base for screen tests: each instance resets the StandInSensor's simulated sensor with the given
 * options, registers every view with a Navigator, and starts a timer that answers modal dialogs.
 * Helpers find controls on the current view, pump messages while waiting, swap in a temporary ini
 * file, and read values back through a new SensorManager. Dispose stops the timer, sets the
 * current view's USB monitor flags, then resets the sensor to StandInSensor.Options.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SensorSimulator;
using SSMSettingTool.Manager;
using SSMSettingTool.Navigator;
using SSMSettingTool.Utility;
using SSMSettingTool.View;
using SSMSettingTool.ViewControl;
using Xunit;

/// <summary>
/// Navigator の開く画面を代役センサーで動かすテストの土台。
/// 開いたモーダルダイアログは文字を残して閉じる (無線LAN接続確認は「はい」で確認して結果を残す)
/// </summary>
[Collection("StandInSensor")]
public abstract class ScreenTest : IDisposable
{
    protected readonly StandInSensor standIn;
    protected readonly Navigator navigator = new Navigator(new ControlProvider(new Label(), new Panel(), new Label(), new Label()));
    /// <summary>閉じたダイアログのラベル ("|" でつなぐ)</summary>
    protected readonly List<string> dialogs = new List<string>();
    /// <summary>true の間はダイアログを閉じない</summary>
    protected volatile bool holdDialogs;
    private readonly System.Windows.Forms.Timer closer = new System.Windows.Forms.Timer { Interval = 100 };
    /// <summary>
    /// Holds forms already asked to close. Close runs later through BeginInvoke, so without this
    /// set a later tick could record the same dialog twice.
    /// </summary>
    private readonly HashSet<Form> closing = new HashSet<Form>();

    /// <param name="options">代役センサーのオプション (stubs/start.sh と同じ)</param>
    protected ScreenTest(StandInSensor standIn, params string[] options)
    {
        this.standIn = standIn;
        standIn.Sensor.Reset(options);
        standIn.Sensor.UsbState = SimulatedSensor.UsbHidCdc;
        navigator.RegistAllView(typeof(BaseView).Assembly);
        closer.Tick += (s, e) => AnswerDialogs();
        closer.Start();
    }

    public void Dispose()
    {
        // The timer stops first so that no dialog is answered while the view is being shut down.
        closer.Dispose();
        BaseView view = navigator.CurrentView as BaseView;
        if (view != null) { view.PauseUsbMonitor = true; view.StopUsbMonitor = true; }
        standIn.Sensor.UsbState = SimulatedSensor.UsbHidCdc;
        standIn.Sensor.Reset(StandInSensor.Options);
    }

    private void AnswerDialogs()
    {
        if (holdDialogs) return;
        foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !closing.Contains(f)).ToList())
        {
            List<Control> controls = Sta.All(f).ToList();
            if (controls.OfType<ConnectTestDialog>().Any())
            {
                Button yes = controls.OfType<Button>().Single(b => b.Name == "YesButton");
                // While Yes is visible it is clicked and the dialog stays open. After that, the
                // dialog is recorded and closed only once No reads 確認, and skipped until then.
                if (yes.Visible) { yes.PerformClick(); continue; }
                if (controls.OfType<Button>().Single(b => b.Name == "NoButton").Text != "確認") continue;
            }
            closing.Add(f);
            // Label texts are joined with | in control-tree order, giving one entry per closed
            // dialog.
            dialogs.Add(string.Join("|", controls.OfType<Label>().Select(l => l.Text)));
            f.BeginInvoke(new MethodInvoker(f.Close));
        }
    }

    protected T Find<T>(string name) where T : Control
    {
        return (T)((Control)navigator.CurrentView).Controls.Find(name, true).Single();
    }

    /// <summary>メッセージを回しながら条件を待つ</summary>
    protected static void WaitFor(Func<bool> condition)
    {
        // DoEvents lets timers and BeginInvoke calls, the dialog closer among them, run between
        // checks until the 20-second deadline.
        DateTime until = DateTime.Now.AddSeconds(20);
        while (!condition())
        {
            Assert.True(DateTime.Now < until, "timeout");
            Application.DoEvents();
            Thread.Sleep(50);
        }
    }

    /// <summary>初期設定ファイルをこの内容にして動かし、元に戻す</summary>
    protected static void WithIniFile(string content, Action action)
    {
        string ini = ConstValue.AppDataPath + ConfigurationSettings.AppSettings["IniFileName"];
        // A null value records that no file existed, so finally deletes the file instead of
        // restoring it.
        string saved = File.Exists(ini) ? File.ReadAllText(ini) : null;
        Directory.CreateDirectory(ConstValue.AppDataPath);
        File.WriteAllText(ini, content);
        try
        {
            action();
        }
        finally
        {
            if (saved == null) File.Delete(ini); else File.WriteAllText(ini, saved);
        }
    }

    /// <summary>代役センサーが今持つ値を読み出す</summary>
    protected static SensorManager Read(params string[] commands)
    {
        // A new manager on a new communicator reads what the sensor holds, apart from any screen's
        // manager. Each command must return C_GET_NORMAL.
        SensorManager manager = new SensorManager(new SensorCommunicator(new LogManager()), new LogManager(), ViewIds.TopMenu);
        foreach (string command in commands)
        {
            Assert.Equal(ConstValue.C_GET_NORMAL, manager.SensorInstruct(ConstValue.C_COMMAND_READ, command, string.Empty));
        }
        return manager;
    }
}
