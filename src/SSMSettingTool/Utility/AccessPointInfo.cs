/*
 * Holds one scanned access point: its mode, MAC address and encryption/authentication code are
 * kept as given, and its SSID, channel, signal and rate go to an SSIDInfo for formatting. Setters
 * are private, so values are fixed at construction; the parameterless constructor leaves SsidInfo
 * null.
 */
namespace SSMSettingTool.Utility
{
    public class AccessPointInfo
    {
        public AccessPointInfo()
        {
            this.Mode = this.MacAddr = this.EncAuthMode = string.Empty;
        }

        public AccessPointInfo(string mode, string ch, string rssi, string baudRate, string authMode, string macaddr, string ssid)
        {
            this.Mode = mode;
            this.EncAuthMode = authMode;
            this.MacAddr = macaddr;
            // The ssid argument comes last here but first in the SSIDInfo constructor.
            this.SsidInfo = new SSIDInfo(ssid, ch, rssi, baudRate);
        }

        /// <summary>
        /// APモードかアドホックモードかを判定するプロパティ
        /// </summary>
        public string Mode { get;  private set; }

        /// <summary>
        /// MACアドレスプロパティ
        /// </summary>
        public string MacAddr { get;  private set; }

        /// <summary>
        /// 暗号化モードと認証タイプが対象かを判定するプロパティ
        /// </summary>
        public string EncAuthMode { get;  private set; }

        /// <summary>
        /// SSID情報が格納されたSSIDInfoクラスのプロパティ
        /// </summary>
        public SSIDInfo SsidInfo { get;  private set; }
    }
}
