using System.Windows.Forms;

namespace SSMSettingTool.View
{
    public partial class CommonDialog2 : Form
    {
        public CommonDialog2() { }
    }
}
