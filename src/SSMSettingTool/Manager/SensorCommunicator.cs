namespace SSMSettingTool.Manager
{
    public class SensorCommunicator
    {
        public SensorCommunicator(LogManager logManager) { }
        public byte[] ReceiveData = new byte[64];
        public void HIDOpen(string vid, string pid) { }
        public int USBConnectInfo() { return 0; }
        public bool HIDSendMessage(byte[] report) { return false; }
        public bool HIDGetMessage(string command, double roopTimes) { return false; }
        public void CreateFWUpdate() { }
        public bool BSLConnect() { return false; }
        public void BSLEraseDataSegmentFile(string file) { }
        public void BSLRXTxtFile(string file) { }
        public bool BSLReset() { return false; }
        public bool WirelessFWUpdate(string file) { return false; }
    }
}
