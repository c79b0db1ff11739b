using System.IO;
using System.Reflection;
using System.Windows.Forms;
using SSMSettingTool.Navigator;
using Xunit;

/// <summary>ファームウェア更新: 大文字の .DAT を選んでも受け付け、そのファイルは消さない</summary>
public class FWUpdateMenuTests : ScreenTest
{
    public FWUpdateMenuTests(StandInSensor standIn) : base(standIn, StandInSensor.Options) { }

    [Fact]
    public void UpperCaseDatFileIsAcceptedAndKept()
    {
        string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        string dat = Path.Combine(dir, "FW_BODY_V1100.DAT");
        Directory.CreateDirectory(dir);
        using (Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile())
        {
            zip.AddEntry("attributes.txt", "SSM firmware\r\nA\r\nSSM\r\nbody.txt,Ver1.100\r\n\r\n");
            zip.AddEntry("body.txt", "@4400\n00 44\nq\n");
            zip.Save(dat);
        }
        try
        {
            Assert.True(navigator.Navigate(ViewIds.SoftVersionUp));
            // 参照ボタンで選んだファイルと同じ確認
            object accepted = navigator.CurrentView.GetType().GetMethod("CheckUpdateFile", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(navigator.CurrentView, new object[] { dat });
            Assert.True((bool)accepted);
            Assert.StartsWith("1.100", Find<Label>("UpdateVersionLabel").Text);
            Assert.True(File.Exists(dat));
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }
}
