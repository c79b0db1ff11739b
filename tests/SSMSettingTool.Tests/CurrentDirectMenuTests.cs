/*
 * Opens the current-reading screen on a sensor reset with fixed currents, checks how they are
 * shown, and checks that Back leaves without waiting for the reading thread.
 */
using System;
using System.Windows.Forms;
using SSMSettingTool.Navigator;
using SSMSettingTool.View;
using Xunit;

/// <summary>現在電流値確認: 小数点以下3桁目を0の方へ切り捨てて2桁で表示する</summary>
public class CurrentDirectMenuTests : ScreenTest
{
    /// <summary>
    /// The currents option feeds the four labels checked below, and -0.004 must appear as 0.00,
    /// without a minus sign.
    /// </summary>
    public CurrentDirectMenuTests(StandInSensor standIn) : base(standIn, "id=ABCDEF123456", "ip=192000002010", "currents=-2.345,5.678,0.004,-0.004") { }

    [Fact]
    public void ShowsCurrentsAndPowerCutTowardZero()
    {
        Assert.True(navigator.Navigate(ViewIds.CurrentDirection));
        Assert.Equal("-2.34", Find<Label>("CurrentL1Label").Text);
        Assert.Equal("5.67", Find<Label>("CurrentL2Label").Text);
        Assert.Equal("0.00", Find<Label>("SolarPowerULabel").Text);
        Assert.Equal("0.00", Find<Label>("SolarPowerMLabel").Text);
        // 計測タイプ未設定の買電 = (L1 + L2) * 100V
        Assert.Equal("333.30", Find<Label>("PPValue").Text);
    }

    [Fact]
    public void BackBeforeTheHandoverReturnsAtOnce()
    {
        // 遷移元の無い表示ではマネージャの引き渡しが無い
        Assert.True(navigator.Navigate(ViewIds.CurrentDirection));
        BaseView view = (BaseView)navigator.CurrentView;
        // 戻るで抜けない取得スレッドは5秒後の引き渡しで抜けさせる
        Timer handover = new Timer { Interval = 5000 };
        handover.Tick += (s, e) => { handover.Stop(); view.SensorManager.TakingOverFlag = true; };
        handover.Start();
        DateTime pressed = DateTime.Now;
        Find<Button>("BackButton").PerformClick();
        handover.Dispose();
        // Four seconds is under the five-second handover, so a Back that waited for it would fail
        // here.
        Assert.True(DateTime.Now - pressed < TimeSpan.FromSeconds(4));
        Assert.Equal(ViewIds.MeasureMenu, navigator.CurrentViewId);
    }
}
