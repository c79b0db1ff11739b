using System;
using System.Windows.Forms;

namespace SSMSettingTool.View
{
    public partial class IPAddressControl : UserControl
    {
        public string IpText { get; set; }
        public string IpTextZeroPadding { get { return string.Empty; } }
        public bool IsAllInput { get { return false; } }
        public bool IsNotAllInput { get { return true; } }
        public void SetReadOnly(bool readOnly) { }
        public void RegistTextChangedCallback(string key, Action callback) { }
        public void RemoveTextChangedCallback(string key) { }
    }
}
