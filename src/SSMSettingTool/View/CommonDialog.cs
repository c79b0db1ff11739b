using System.Windows.Forms;
using SSMSettingTool.Manager;
using SSMSettingTool.Navigator;

namespace SSMSettingTool.View
{
    public partial class CommonDialog : Form
    {
        public CommonDialog(ViewIds viewid, LogManager logManager, params object[] parameters) { }
        public void Exit() { this.Close(); }
    }
}
