/*
 * Checks the settings CSV written by LogManager.WriteLogSetting. WriteSettingLog builds the file
 * path from the desktop, the LogFolderName setting, the sensor ID, the day the ID was read and the
 * setting time. It deletes any earlier file, writes count times and reads the lines back as
 * Shift_JIS. One test writes twice and compares the two blocks. The other resets the sensor to URL
 * firmware and checks the file runs to its last item.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Text;
using SSMSettingTool.Manager;
using SSMSettingTool.Navigator;
using SSMSettingTool.Utility;
using SSMSettingTool.View;
using Xunit;

/// <summary>設定データCSV (LogManager.WriteLogSetting): USB抜けと終了の2回書いても正しく、URLのセンサーも最後まで</summary>
public class SettingsLogTests : ScreenTest
{
    /// <summary>
    /// The sensor starts with only an ID and an IP address.
    /// </summary>
    public SettingsLogTests(StandInSensor standIn) : base(standIn, "id=ABCDEF123456", "ip=192000002010") { }

    /// <summary>センサー情報表示画面を開き、BaseView.UsbMonitor と同じく設定データを count 回書いて、その行を返す</summary>
    private string[] WriteSettingLog(int count)
    {
        Assert.True(navigator.Navigate(ViewIds.SensorInfoDisp));
        SensorManager mng = ((BaseView)navigator.CurrentView).SensorManager;
        string csv = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\" + ConfigurationSettings.AppSettings["LogFolderName"] + "\\" + mng.SensorID + "\\"
            + mng.SensorIDGetTime.ToString("yyMMdd") + "\\" + mng.SensorID + "_" + mng.SettingTime.ToString("yyMMddHHmmss") + "_設定データ.csv";
        // The old file is removed first, so only this call's writes are counted.
        File.Delete(csv);
        for (int i = 0; i < count; i++)
        {
            ((BaseView)navigator.CurrentView).LogManager.WriteLogSetting(mng);
        }
        return File.ReadAllLines(csv, Encoding.GetEncoding("shift_jis"));
    }

    [Fact]
    public void SecondWriteEqualsTheFirst()
    {
        // Wireless security is written first, so the SSID appears in the log.
        Assert.Equal(ConstValue.C_GET_NORMAL, Read().SensorInstruct(ConstValue.C_COMMAND_WRITE, ConstValue.WriteWirelessSecurity,
            "MyHomeAP".PadRight(32, '\0') + "05" + (char)11 + "passphrase1".PadRight(63, '\0')));
        string[] lines = WriteSettingLog(2);
        // Two writes of 20 lines each.
        Assert.Equal(40, lines.Length);
        Assert.Equal(lines.Take(20).Skip(1), lines.Skip(21));
        // The 12-digit address "192000002010" shows as dotted groups of three digits.
        Assert.Contains("サーバアドレス,=\"192.000.002.010\"", lines.Skip(20));
        Assert.Contains("IPアドレス,=\"000.000.000.000\"", lines.Skip(20));
        Assert.Contains("DNSアドレス,=\"000.000.000.000\"", lines.Skip(20));
        Assert.Contains("SSID,=\"MyHomeAP\"", lines.Skip(20));
    }

    [Fact]
    public void UrlSensorIsWrittenWhole()
    {
        standIn.Sensor.Reset(new[] { "id=ABCDEF123456", "fw=Ver2.000", "url=example.com" });
        string[] lines = WriteSettingLog(1);
        Assert.Contains("サーバアドレス,=\"example.com\"", lines);
        // The file must run all the way to the current-direction line for a URL sensor.
        Assert.StartsWith("電流方向(PV-W)", lines.Last());
    }
}
