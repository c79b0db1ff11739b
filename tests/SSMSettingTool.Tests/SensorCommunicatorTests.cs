/*
 * Tests that drive SensorCommunicator and SensorManager against a SimulatedSensor published
 * in-process, which every test class in the "StandInSensor" collection shares. Commands go through
 * SensorManager.SensorInstruct on a separate STA thread, where a timer closes any modal form that
 * opens. Each test then checks the return code, the dialog count and the values the manager holds.
 * The firmware tests write files into FWDir, switch the sensor into an update mode and run the
 * update steps in order, then compare the result with what the simulated sensor received. The last
 * test loads a separate AppDomain whose config points at a port where nothing listens.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using SensorSimulator;
using SSMSettingTool.Manager;
using SSMSettingTool.Navigator;
using SSMSettingTool.Utility;
using Xunit;

/// <summary>DebugFrame.config の DebugFrameUrl (127.0.0.1:50611) で代役センサーをプロセス内に1回公開する</summary>
public class StandInSensor : IDisposable
{
    /// <summary>既定のセンサー (画面のテストは終わりにこの状態へ戻す)</summary>
    public static readonly string[] Options = { "id=ABCDEF123456", "ip=192000002010", "ap=MyHomeAP:05:passphrase1", "ap=Office:03:officepass:6:40:0130" };
    /// <summary>
    /// All tests of the collection share this one sensor and change its UsbState or Reset it, so
    /// each test sets up the state it needs first.
    /// </summary>
    public readonly SimulatedSensor Sensor = new SimulatedSensor(Options);
    /// <summary>F/Wファイルの置き場 (DecompressZIP が zip 内のフォルダごと解凍した形)</summary>
    public static readonly string FWDir = ConstValue.AppDataPath + System.Configuration.ConfigurationSettings.AppSettings["FWData"] + "\\unzipped";
    public StandInSensor()
    {
        // 前回の解凍結果が残っていると、そちらのファイルが使われる
        string fwData = Path.GetDirectoryName(FWDir.Replace('\\', '/'));
        if (Directory.Exists(fwData)) Directory.Delete(fwData, true);
        // The sensor is published only after the cleanup, so no test can reach it while stale
        // firmware files still exist.
        Sensor.Publish(50611);
    }
    public void Dispose()
    {
        Sensor.Dispose();
        // Only the unzipped folder is removed here; its parent stays.
        if (Directory.Exists(FWDir)) Directory.Delete(FWDir, true);
    }
}

/// <summary>DebugFrameUrl の届かない設定の AppDomain で USBConnectInfo を呼ぶ</summary>
public class UnpluggedProbe : MarshalByRefObject
{
    /// <summary>
    /// Runs inside the domain that created the probe, so the new communicator reads that domain's
    /// configuration file.
    /// </summary>
    public int USBConnectInfo() { return new SensorCommunicator(new LogManager()).USBConnectInfo(); }
}

/// <summary>代役センサーを共有するテストの集まり</summary>
[CollectionDefinition("StandInSensor")]
public class StandInSensorCollection : ICollectionFixture<StandInSensor> { }

[Collection("StandInSensor")]
public class SensorCommunicatorTests
{
    private readonly StandInSensor standIn;
    /// <summary>
    /// The manager below wraps this same communicator, so direct calls (USBConnectInfo,
    /// CreateFWUpdate) and manager calls act on one connection; xUnit builds a fresh instance for
    /// every test.
    /// </summary>
    private readonly SensorCommunicator communicator = new SensorCommunicator(new LogManager());
    private readonly SensorManager manager;

    public SensorCommunicatorTests(StandInSensor standIn)
    {
        this.standIn = standIn;
        // Puts the shared sensor back into HID/CDC mode before every test, because a test that ran
        // earlier may have left it unplugged or in update mode.
        standIn.Sensor.UsbState = SimulatedSensor.UsbHidCdc;
        manager = new SensorManager(communicator, new LogManager(), ViewIds.TopMenu);
    }

    /// <summary>action を別スレッドで実行し、開いたモーダルフォームをタイマーで閉じる。閉じた数を返す</summary>
    private static int ClosingDialogs(Action action)
    {
        int closed = 0;
        Exception error = null;
        // A Windows Forms timer ticks only through the message loop of the thread that created it;
        // a modal dialog shown by the action runs that loop, so the tick can close it.
        Thread thread = new Thread(() =>
        {
            using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 })
            {
                timer.Tick += (s, e) =>
                {
                    // ToList takes a snapshot because Close changes Application.OpenForms during
                    // enumeration; closed is only read after Join.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) { form.Close(); closed++; }
                };
                timer.Start();
                // Catching here lets an exception from the worker thread fail the test on the test
                // thread through Assert.Null below.
                try { action(); } catch (Exception e) { error = e; }
            }
        });
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
        Assert.True(thread.Join(60000), "timeout");
        Assert.Null(error);
        return closed;
    }

    private int Instruct(int op, string command, string data, int dialogs = 0)
    {
        int ret = -1;
        // Fails unless exactly the expected number of modal dialogs was closed, e.g. 0 for a
        // normal answer and 1 for the parameter-error case.
        Assert.Equal(dialogs, ClosingDialogs(() => ret = manager.SensorInstruct(op, command, data)));
        return ret;
    }

    /// <summary>
    /// Returns only the bare name, which is what SetFWUpdataTarget is given.
    /// </summary>
    private static string WriteFWFile(string name, string text)
    {
        Directory.CreateDirectory(StandInSensor.FWDir);
        File.WriteAllText(StandInSensor.FWDir + "\\" + name, text);
        return name;
    }

    [Fact]
    public void ReadsSensorId()
    {
        Assert.Equal(ConstValue.C_GET_NORMAL, Instruct(ConstValue.C_COMMAND_READ, ConstValue.ReadSensorID, string.Empty));
        Assert.Equal("ABCDEF123456", manager.SensorID);
    }

    [Fact]
    public void WritesMeasurementTypeAndReadsItBack()
    {
        Assert.Equal(ConstValue.C_GET_NORMAL, Instruct(ConstValue.C_COMMAND_WRITE, ConstValue.WriteMeasurementType, "02"));
        Assert.Equal("02", manager.MeasurementType);
    }

    [Fact]
    public void ParameterErrorAnswerIsAnErrorWithDialog()
    {
        // With "07" the call returns C_DATA_GET_ERROR and exactly one dialog is shown.
        Assert.Equal(ConstValue.C_DATA_GET_ERROR, Instruct(ConstValue.C_COMMAND_WRITE, ConstValue.WriteMeasurementType, "07", dialogs: 1));
    }

    [Fact]
    public void WirelessSecurityTravelsInTwoReportsEachWay()
    {
        // 32-char padded SSID + 2-char encryption type + one char holding the passphrase length
        // (11 for "passphrase1") + 63-char padded passphrase = 98 characters.
        string data = "MyHomeAP".PadRight(32, '\0') + "05" + (char)11 + "passphrase1".PadRight(63, '\0');
        Assert.Equal(ConstValue.C_GET_NORMAL, Instruct(ConstValue.C_COMMAND_WRITE, ConstValue.WriteWirelessSecurity, data));
        // Ssid comes back with its NUL padding, so it is trimmed before comparing.
        Assert.Equal("MyHomeAP", manager.Ssid.TrimEnd('\0'));
        Assert.Equal("05", manager.EncryptionType);
        Assert.Equal("passphrase1", manager.PassPhrase);
    }

    [Fact]
    public void SSIDScanAnswerInSeveralReports()
    {
        Assert.Equal(ConstValue.C_GET_NORMAL, Instruct(ConstValue.C_COMMAND_ORDER, ConstValue.OpSSIDScan, string.Empty));
        // Order and values follow the two "ap=" entries in Options.
        Assert.Equal(new[] { "MyHomeAP", "Office" }, manager.AccessPointInfos.Select(a => a.SsidInfo.SSID).ToArray());
        Assert.Equal(new[] { "05", "03" }, manager.AccessPointInfos.Select(a => a.EncAuthMode).ToArray());
    }

    [Fact]
    public void BslWritesTheTiTxtFileAndStartsIt()
    {
        // 0x4400: 60バイト (48+12の2ブロック)、0x45F8: 0x4600 をまたぐ16バイト、0xFFFE: リセットベクタ 0x4400
        var expected = new SortedDictionary<int, byte>();
        string text = "@4400\n";
        // A newline after every 16th byte gives rows of 16, 16, 16 and 12 bytes.
        for (int i = 0; i < 60; i++) { expected[0x4400 + i] = (byte)i; text += i.ToString("X2") + (i % 16 == 15 ? "\n" : " "); }
        text += "\n@45F8\n";
        // Bytes 0xA0..0xAF land at 0x45F8..0x4607.
        for (int i = 0; i < 16; i++) { expected[0x45F8 + i] = (byte)(0xA0 + i); text += (0xA0 + i).ToString("X2") + " "; }
        text += "\n@FFFE\n00 44\nq\n";
        // The vector is stored low byte first, so 0x4400 is written as 00 44.
        expected[0xFFFE] = 0x00; expected[0xFFFF] = 0x44;

        // After OpTransitionFUp the device reports C_CONNECT_BSL instead of HID/CDC.
        Assert.Equal(ConstValue.C_GET_NORMAL, Instruct(ConstValue.C_COMMAND_ORDER, ConstValue.OpTransitionFUp, string.Empty));
        Assert.Equal(ConstValue.C_CONNECT_BSL, communicator.USBConnectInfo());
        // CreateFWUpdate comes before the target is set, and the four BSL steps run in the order
        // connect, erase, write, reset.
        communicator.CreateFWUpdate();
        manager.SetFWUpdataTarget(WriteFWFile("sensor.txt", text), string.Empty);
        Assert.True(manager.ExecBSLConnect());
        Assert.True(manager.ExecBSLEraseDataSegmentFile());
        Assert.True(manager.ExecBSLRXTxtFile());
        Assert.True(manager.ExecBSLReset());

        // The sorted dictionary keys bytes by address, so every byte must arrive at the right
        // address and nothing extra may appear.
        Assert.Equal(expected, standIn.Sensor.ReceivedFirmware);
        // After the reset the device is back in HID/CDC mode.
        Assert.Equal(ConstValue.C_CONNECT_HID_CDC, communicator.USBConnectInfo());
    }

    [Fact]
    public void WirelessFirmwareGoesThroughTheSensor()
    {
        // 130 characters cycling through A..Z, five times.
        string image = new string(Enumerable.Range(0, 130).Select(i => (char)('A' + i % 26)).ToArray());
        Assert.Equal(ConstValue.C_GET_NORMAL, Instruct(ConstValue.C_COMMAND_ORDER, ConstValue.OpTransitionFUpW, string.Empty));
        communicator.CreateFWUpdate();
        manager.SetFWUpdataTarget(string.Empty, WriteFWFile("wireless.bin", image));
        Assert.True(manager.ExecWirelessFWUpdate());
        Assert.Equal(image, new string(standIn.Sensor.ReceivedWirelessImage.Select(b => (char)b).ToArray()));

        // A name with no file in FWDir makes the update return false.
        manager.SetFWUpdataTarget(string.Empty, "missing.bin");
        Assert.False(manager.ExecWirelessFWUpdate());
    }

    [Fact]
    public void USBConnectInfoIsZeroWhenNothingListens()
    {
        // Port 0 lets the system choose a free port; stopping the listener leaves nothing on it.
        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        string config = Path.GetTempFileName();
        File.WriteAllText(config, "<configuration><appSettings><add key=\"DebugFrameUrl\" value=\"tcp://127.0.0.1:" + port + "/DebugFrameData\" /></appSettings></configuration>");
        // The new domain gets the same base directory, so the test assembly loads, but reads the
        // temporary config.
        AppDomain domain = AppDomain.CreateDomain("Unplugged", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
        try
        {
            // UnpluggedProbe derives from MarshalByRefObject, so the call runs in the other domain
            // and only the int comes back.
            var probe = (UnpluggedProbe)domain.CreateInstanceAndUnwrap(typeof(UnpluggedProbe).Assembly.FullName, typeof(UnpluggedProbe).FullName);
            Assert.Equal(0, probe.USBConnectInfo());
        }
        finally
        {
            // The domain is unloaded before the config file is deleted.
            AppDomain.Unload(domain);
            File.Delete(config);
        }
    }
}
