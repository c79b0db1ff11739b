/*
 * Provides Sta, which runs Windows Forms code on a background STA thread with a time limit, walks
 * control trees and closes the next modal form, and uses it to test MainForm. The tests check the
 * first screen shown, that a second MainForm is refused with a notice while the first exists and
 * accepted once it is disposed, and that Application.Exit called inside a modal dialog ends
 * Application.Run and leaves the main form disposed.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SSMSettingTool.View;
using Xunit;

// libgdiplus (fonts) is not thread-safe: Windows Forms tests must not run side by side
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Runs Windows Forms code on its own STA thread, with a time limit.</summary>
static class Sta
{
    public static void Run(Action action, int timeoutMs = 20000)
    {
        Exception error = null;
        // The exception is caught and stored on the worker so that Run can rethrow it on the
        // calling thread, wrapped so its own stack trace is kept.
        var thread = new Thread(() => { try { action(); } catch (Exception e) { error = e; } });
        thread.SetApartmentState(ApartmentState.STA);
        // A background thread still stuck after the timeout does not keep the test process
        // running.
        thread.IsBackground = true;
        thread.Start();
        Assert.True(thread.Join(timeoutMs), "timed out");
        if (error != null) throw new Exception("on the STA thread", error);
    }

    public static IEnumerable<Control> All(Control c)
    {
        foreach (Control x in c.Controls) { yield return x; foreach (var y in All(x)) yield return y; }
    }

    /// <summary>Closes the next modal form that opens (ShowDialog) on this thread and hands it to inspect first.</summary>
    public static void CloseNextDialog(Action<Form> inspect)
    {
        // This Windows Forms timer ticks on the creating thread's message loop, including the
        // modal loop ShowDialog runs there. It polls every 200 ms until a modal form exists and
        // handles only that one.
        var timer = new System.Windows.Forms.Timer { Interval = 200 };
        timer.Tick += (s, e) =>
        {
            var dialog = Application.OpenForms.OfType<Form>().FirstOrDefault(f => f.Modal);
            if (dialog == null) return;
            timer.Stop();
            inspect(dialog);
            dialog.Close();
        };
        timer.Start();
    }
}

public class MainFormTests
{
    [Fact]
    public void StartLandsOnUsbDetection()
    {
        Sta.Run(() =>
        {
            bool error = false;
            using (var form = new MainForm(ref error))
            {
                Assert.False(error);
                Assert.Equal(ConfigurationSettings.AppSettings["AppName"], form.Text);
                Assert.NotNull(form.Icon);
                var controls = Sta.All(form).ToList();
                Assert.Single(controls.OfType<UsbDetection>());
                Assert.Contains(controls.OfType<Label>(), l => l.Text == ConfigurationSettings.AppSettings["UsbDetectionDispMenu"]);
            }
        });
    }

    [Fact]
    public void SecondStartIsRefused()
    {
        Sta.Run(() =>
        {
            bool error = false;
            using (var first = new MainForm(ref error))
            {
                string shown = null;
                Sta.CloseNextDialog(d => shown = string.Join("|", Sta.All(d).Select(c => c.GetType().Name + ":" + c.Text)));
                bool second = false;
                // The notice is shown modally inside this constructor call, since shown is already
                // set when it returns.
                new MainForm(ref second);
                Assert.True(second);
                Assert.Contains("NotifyResultDialog:", shown);
                Assert.Contains(ConfigurationSettings.AppSettings["DoubleProcessDescription"], shown);
            }
            // released when the first closes: the next start is accepted
            bool again = false;
            using (new MainForm(ref again)) { Assert.False(again); }
        });
    }

    [Fact]
    public void ExitFromADialogEndsTheProgram()
    {
        Sta.Run(() =>
        {
            bool error = false;
            var form = new MainForm(ref error);
            // BeginInvoke puts the dialog off until Application.Run below has started the form's
            // message loop.
            form.Shown += (s, e) => form.BeginInvoke((MethodInvoker)(() =>
            {
                // ProgressDialog の「終了」と同じく、モーダルダイアログの中から Application.Exit
                var dialog = new SSMSettingTool.View.CommonDialog(SSMSettingTool.Navigator.ViewIds.SoftVersionUp, new SSMSettingTool.Manager.LogManager(), NotifyResultTypes.RegistSuccess, string.Empty);
                var exit = new System.Windows.Forms.Timer { Interval = 100 };
                exit.Tick += (s2, e2) => { exit.Stop(); Application.Exit(); };
                dialog.Shown += (s2, e2) => exit.Start();
                dialog.ShowDialog(form);
            }));
            Application.Run(form);
            Assert.True(form.IsDisposed);
        });
    }
}
