/*
 * Drives the measurement-type screen with the sensor the configuration connects. It picks the type
 * other than the current one, registers it, and checks the menu it lands on and the value that
 * screen's manager then holds. A timer closes any modal dialog on the way, and the finally block
 * stops the USB monitor of whatever screen is left.
 */
using System.Linq;
using System.Windows.Forms;
using SSMSettingTool.Navigator;
using SSMSettingTool.Utility;
using SSMSettingTool.View;
using SSMSettingTool.ViewControl;
using Xunit;

/// <summary>
/// 計測タイプ設定画面のテスト（スタンドインセンサーが DebugFrame.config で接続されていること）
/// </summary>
[Collection("StandInSensor")]
public class MeasureTypeMenuTests
{
    [Fact]
    public void RegistWritesChosenTypeAndReturnsToMeasureMenu()
    {
        // 開いたモーダルダイアログ（登録成功など）を閉じる
        var closer = new Timer { Interval = 300 };
        closer.Tick += (s, e) =>
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                // BeginInvoke closes each dialog after this tick returns, and ToList keeps the
                // loop off the live OpenForms collection.
                f.BeginInvoke(new MethodInvoker(f.Close));
            }
        };
        closer.Start();
        var navigator = new Navigator(new ControlProvider(new Label(), new Panel(), new Label(), new Label()));
        try
        {
            navigator.RegistAllView(typeof(BaseView).Assembly);
            Assert.True(navigator.Navigate(ViewIds.MeasureType));
            var view = (BaseView)navigator.CurrentView;

            // 現在と別の計測タイプを選ぶ
            bool front = view.SensorManager.MeasurementType != ConstValue.C_MEASURE_TYPE_CONNECT_FRONT;
            string code = front ? ConstValue.C_MEASURE_TYPE_CONNECT_FRONT : ConstValue.C_MEASURE_TYPE_CONNECT_END;
            ((RadioButton)view.Controls.Find(front ? "ConnectFrontRadioButton" : "ConnectEndRadioButton", true)[0]).Checked = true;
            ((Button)view.Controls.Find("RegistButton", true)[0]).PerformClick();

            Assert.Equal(ViewIds.MeasureMenu, navigator.CurrentViewId);
            Assert.Equal(code, ((BaseView)navigator.CurrentView).SensorManager.MeasurementType);
        }
        finally
        {
            closer.Dispose();
            var current = navigator.CurrentView as BaseView;
            if (current != null)
            {
                current.StopUsbMonitor = true;
            }
        }
    }
}
