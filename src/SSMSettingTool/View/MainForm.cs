using System.Windows.Forms;

namespace SSMSettingTool.View
{
    public partial class MainForm : Form
    {
        public MainForm(ref bool error) { }
    }
}
