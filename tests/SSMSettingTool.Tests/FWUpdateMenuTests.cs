/*
 * Builds firmware archives in a fresh temporary folder and passes them to the private
 * CheckUpdateFile of the version-up and ROM-recovery screens, the same check the browse button
 * runs. Each archive is a zip holding an attributes text plus body and wireless entries, saved
 * under whatever name the test chooses. The tests then read the boolean result or the version
 * label. The folder and its files are deleted when the test is disposed.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SSMSettingTool.Navigator;
using SSMSettingTool.View;
using Xunit;

/// <summary>ファームウェア更新とROM異常救済: 選んだ .dat の確認 (大文字の .DAT も受け付け、そのファイルは消さない)</summary>
public class FWUpdateMenuTests : ScreenTest, IDisposable
{
    private readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    public FWUpdateMenuTests(StandInSensor standIn) : base(standIn, StandInSensor.Options)
    {
        Directory.CreateDirectory(dir);
    }

    void IDisposable.Dispose()
    {
        // The base Dispose runs first, setting the screen's USB monitor flags and resetting the
        // sensor, before the folder is deleted.
        Dispose();
        Directory.Delete(dir, true);
    }

    /// <summary>属性ファイルとF/Wファイル (body.txt, wireless.bin) を入れた zip を dir に作る</summary>
    private string Dat(string name, string attributes)
    {
        string dat = Path.Combine(dir, name);
        using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
        {
            zip.AddEntry("attributes.txt", attributes);
            zip.AddEntry("body.txt", "@4400\n00 44\nq\n");
            zip.AddEntry("wireless.bin", new byte[512]);
            zip.Save(dat);
        }
        return dat;
    }

    /// <summary>参照ボタンで選んだファイルと同じ確認</summary>
    private bool CheckUpdateFile(string dat)
    {
        // Reflection reaches the private method, and an exception thrown inside it arrives wrapped
        // in a TargetInvocationException.
        return (bool)navigator.CurrentView.GetType().GetMethod("CheckUpdateFile", BindingFlags.Instance | BindingFlags.NonPublic)
            .Invoke(navigator.CurrentView, new object[] { dat });
    }

    /// <summary>画面を開く (前の画面のUSB監視は戻るボタンと同じく止める)</summary>
    private void Open(ViewIds screen)
    {
        BaseView view = navigator.CurrentView as BaseView;
        if (view != null) view.StopUsbMonitor = true;
        Assert.True(navigator.Navigate(screen));
    }

    [Fact]
    public void UpperCaseDatFileIsAcceptedAndKept()
    {
        string dat = Dat("FW_BODY_V1100.DAT", "SSM firmware\r\nA\r\nSSM\r\nbody.txt,Ver1.100\r\n\r\n");
        Assert.True(navigator.Navigate(ViewIds.SoftVersionUp));
        Assert.True(CheckUpdateFile(dat));
        Assert.StartsWith("1.100", Find<Label>("UpdateVersionLabel").Text);
        Assert.True(File.Exists(dat));
    }

    [Fact]
    public void ZipOfTheSameNameBesideTheDatIsNeitherReadNorDeleted()
    {
        string dat = Dat("FW.dat", "SSM firmware\r\nA\r\nSSM\r\nbody.txt,Ver1.100\r\n\r\n");
        // Both archives are valid but carry different versions, so a 1.100 label proves the .dat
        // was read and not the .zip beside it, which must also still exist afterwards.
        string zip = Dat("FW.zip", "SSM firmware\r\nA\r\nSSM\r\nbody.txt,Ver9.999\r\n\r\n");
        Assert.True(navigator.Navigate(ViewIds.SoftVersionUp));
        Assert.True(CheckUpdateFile(dat));
        Assert.StartsWith("1.100", Find<Label>("UpdateVersionLabel").Text);
        Assert.True(File.Exists(zip));
    }

    [Fact]
    public void FileWithoutVersionOrForNoSensorIsRefused()
    {
        // One file has a body entry without a version, and the other has an empty body line and a
        // wireless entry without one. Both must be refused on each of the two screens.
        string noBodyVersion = Dat("NoBodyVersion.dat", "SSM firmware\r\nA\r\nSSM\r\nbody.txt\r\n\r\n");
        string noWirelessVersion = Dat("NoWirelessVersion.dat", "SSM firmware\r\nA\r\nSSM\r\n\r\nwireless.bin\r\n");
        foreach (ViewIds screen in new[] { ViewIds.SoftVersionUp, ViewIds.SoftRecover })
        {
            Open(screen);
            Assert.False(CheckUpdateFile(noBodyVersion));
            Assert.False(CheckUpdateFile(noWirelessVersion));
        }

        // 対象センサ行の末尾のカンマ (空の型式) はどの型式にも一致しない
        Open(ViewIds.SoftVersionUp);
        Assert.False(CheckUpdateFile(Dat("OtherSensor.dat", "SSM firmware\r\nA\r\nXYZ,\r\nbody.txt,Ver1.200\r\n\r\n")));
    }
}
