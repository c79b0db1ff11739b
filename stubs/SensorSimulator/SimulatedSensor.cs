// SensorSimulator: USB接続のPV電流センサーの代役(スタンドイン)です。実機ではありません。
//
// センサーの無いマシンでSSMSettingToolを動かすためのものです。RemoteObject.DebugFrameData を
// "DebugFrameData" として 127.0.0.1 の指定ポートのTCPサーバーチャネルに公開し、SSMSettingToolの
// SensorCommunicator (App.config/DebugFrame.config の DebugFrameUrl) から呼ばれます。
// ハンドラは自分の状態からセンサーを演じます(状態は一つのロックの下で扱います)。
//
// 通信形式 (ExecTranceFrameData の引数と戻り値):
//   ""            → 現在のUSB状態を10進文字列で返す。"0" 未接続, "1" BSL, "6" HID+CDC
//   64バイトの出力レポート1つ(16進128文字) → 0個以上の64バイト入力レポート(各16進128文字)を連結して返す。
//                   答えが無いとき(コマンド未完了など)と未接続のときは ""。
//   コマンド: [0x3F][n][nバイト]、8桁のコマンドとデータ。データ長がそろった時点で完了
//   (書込: 計測種別2, 電流方向4, センサーID12, サーバーIP12, サーバーURL48, ネットワーク54, 無線セキュリティ98。
//    無線セキュリティは2レポートで届く)。
//   応答: [0x3F][n][コマンド先頭4文字][応答コード4文字][データ]、データが54を超えると残りを
//   続くレポート [0x3F][m][mバイト] (m≦62) で返す。
//   BSL状態: [0x3F][len][cmd][addrL][addrM][addrH][data]。RX PASSWORD(0x11)/ERASE SEGMENT(0x12)は
//   [0x3F][2][0x3B][0x00]、RX DATA BLOCK FAST(0x1B)は記憶(応答なし)、LOAD PC(0x17)でHID+CDCに戻る(応答なし)。
//   OpTransitionFUpW の後は [0x3F][0] まで無線FWイメージ、[0x3F][0] に [0x3F][1][0x00] を返す。
//
// 起動: SensorSimulator.exe PORT [key=value ...]   (オプションなしは未設定のセンサー)
//   id=ABCDEF123456        センサーID (12文字まで、残りはNUL)
//   ip=192168001010        サーバーIPアドレス (12桁、1部3桁)
//   url=example.com        サーバーURL (48文字まで、残りはNUL)
//   fw=Ver2.000            本体FWバージョン (10文字まで、空白詰め。2.000以上はURLでサーバーアドレス) 既定 Ver1.000
//   wver=Ver1.000          無線FWバージョン (10文字まで、空白詰め) 既定 Ver1.000
//   type=SSM-SIMULATOR     型式 (20文字まで、空白詰め) 既定 SSM-SIMULATOR
//   dir=0000               電流方向 L1,L2,U,M ("1"=反転) 既定 0000
//   currents=L1,L2,U,M     電流値 [A] (電流方向が"1"の系統は符号反転して返す) 既定 0,0,0,0
//   ap=SSID:暗号化:パスフレーズ[:チャネル[:RSSI[:速度]]]  SSIDスキャンに見えるアクセスポイント(複数可)
//                          暗号化は "00"～"05"、既定 チャネル 1、RSSI 50、速度 0540
// 標準入力の行: unplug (USB抜け) / plug (HID+CDCで接続) / bsl (書込失敗後のようにBSL状態)
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Text;
using RemoteObject;

namespace SensorSimulator
{
    /// <summary>
    /// センサー機器の代役。DebugFrameData のハンドラとしてセンサーを演じる
    /// </summary>
    public class SimulatedSensor : IDisposable
    {
        #region 定数

        /// <summary>USB状態 : 未接続</summary>
        public const int UsbUnplugged = 0;
        /// <summary>USB状態 : BSL (ConstValue.C_CONNECT_BSL)</summary>
        public const int UsbBsl = 1;
        /// <summary>USB状態 : HID+CDC (ConstValue.C_CONNECT_HID_CDC)</summary>
        public const int UsbHidCdc = 6;

        /// <summary>公開するオブジェクトのURI</summary>
        private const string ObjectUri = "DebugFrameData";
        /// <summary>TCPサーバーチャネル名</summary>
        private const string ChannelName = "SensorSimulator";
        /// <summary>待ち受けアドレス</summary>
        private const string BindAddress = "127.0.0.1";

        /// <summary>レポート長</summary>
        private const int ReportSize = 64;
        /// <summary>レポート先頭バイト</summary>
        private const byte ReportId = 0x3F;
        /// <summary>1レポートのデータ最大長</summary>
        private const int ReportDataMax = 62;
        /// <summary>応答の最初のレポートに載るデータ最大長</summary>
        private const int FirstAnswerDataMax = 54;
        /// <summary>コマンド長</summary>
        private const int CommandLength = 8;

        /// <summary>BSL応答メッセージ</summary>
        private const byte BslMessage = 0x3B;
        /// <summary>BSL RX PASSWORD</summary>
        private const byte BslRxPassword = 0x11;
        /// <summary>BSL ERASE SEGMENT</summary>
        private const byte BslEraseSegment = 0x12;
        /// <summary>BSL LOAD PC</summary>
        private const byte BslLoadPc = 0x17;
        /// <summary>BSL RX DATA BLOCK FAST</summary>
        private const byte BslRxDataBlockFast = 0x1B;

        private const string ReadMeasurementType = "02010001";
        private const string ReadCurrentDirection = "02010002";
        private const string ReadSensorID = "02010101";
        private const string ReadServerAddress = "02010102";
        private const string ReadServerAddressUrl = "02010103";
        private const string ReadNetwork = "02010200";
        private const string ReadWirelessSecurity = "02010300";
        private const string ReadKatashiki = "05030001";
        private const string ReadFwVersion = "05030003";
        private const string ReadWirelessVersion = "05030004";
        private const string ReadOperatingStatus = "05030101";
        private const string WriteMeasurementType = "02020001";
        private const string WriteCurrentDirection = "02020002";
        private const string WriteSensorID = "02020101";
        private const string WriteServerAddress = "02020102";
        private const string WriteServerAddressUrl = "02020103";
        private const string WriteNetwork = "02020200";
        private const string WriteWirelessSecurity = "02020300";
        private const string OpReset = "30050000";
        private const string OpInitial = "30050001";
        private const string OpTransitionFUp = "30050102";
        private const string OpTransitionFUpW = "30050103";
        private const string OpCurrentMeasurement = "30050201";
        private const string OpSSIDScan = "30050301";
        private const string OpConnectWireless = "30050302";

        private const string RpNormal = "0000";
        private const string RpCommandNonSupport = "0401";
        private const string RpCommandLengthOver = "1001";
        private const string RpParameterError = "1100";

        /// <summary>未設定のサーバーIPアドレス</summary>
        private const string IpInit = "000000000000";

        #endregion

        #region フィールド

        /// <summary>状態のロック</summary>
        private readonly object sync = new object();
        /// <summary>公開するDebugFrameData</summary>
        private readonly DebugFrameData frameData = new DebugFrameData();
        /// <summary>TCPサーバーチャネル</summary>
        private TcpServerChannel channel;

        /// <summary>書込コマンドのデータ長</summary>
        private readonly Dictionary<string, int> writeLengths = new Dictionary<string, int>
        {
            { WriteMeasurementType, 2 },
            { WriteCurrentDirection, 4 },
            { WriteSensorID, 12 },
            { WriteServerAddress, 12 },
            { WriteServerAddressUrl, 48 },
            { WriteNetwork, 54 },
            { WriteWirelessSecurity, 98 },
        };

        private readonly byte[] sensorId = new byte[12];
        private readonly byte[] katashiki = new byte[20];
        private readonly byte[] fwVersion = new byte[10];
        private readonly byte[] wirelessVersion = new byte[10];
        private readonly byte[] serverIp = new byte[12];
        private readonly byte[] serverUrl = new byte[48];
        private readonly byte[] measurementType = new byte[2];
        private readonly byte[] currentDirection = new byte[4];
        private readonly byte[] network = new byte[54];
        private readonly byte[] security = new byte[98];
        /// <summary>電流値 L1,L2,U,M</summary>
        private readonly float[] currents = new float[4];
        /// <summary>SSIDスキャンに見えるアクセスポイント</summary>
        private readonly List<AccessPoint> accessPoints = new List<AccessPoint>();

        /// <summary>USB状態</summary>
        private int usbState = UsbHidCdc;
        /// <summary>届き途中のコマンド</summary>
        private readonly List<byte> pending = new List<byte>();
        /// <summary>無線FWイメージ受信中</summary>
        private bool wirelessDownload;
        /// <summary>受信した無線FWイメージ</summary>
        private readonly List<byte> wirelessImage = new List<byte>();
        /// <summary>BSLで受信したメモリ (アドレス→バイト)</summary>
        private readonly SortedDictionary<int, byte> firmware = new SortedDictionary<int, byte>();

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コマンドラインと同じ key=value のオプションからセンサーを作成
        /// </summary>
        /// <param name="options">オプション (id= ip= url= fw= wver= type= dir= currents= ap=)</param>
        public SimulatedSensor(IEnumerable<string> options)
        {
            Reset(options);
            frameData.handler += OnFrame;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// USB状態 (UsbUnplugged / UsbBsl / UsbHidCdc)
        /// </summary>
        public int UsbState
        {
            get { lock (sync) { return usbState; } }
            set
            {
                lock (sync)
                {
                    usbState = value;
                    pending.Clear();
                    wirelessDownload = false;
                    Console.WriteLine("USB状態: {0}", UsbStateName(usbState));
                }
            }
        }

        /// <summary>
        /// 最後のBSL書込(RX PASSWORD以降)で受信したメモリ (アドレス→バイト) の写し
        /// </summary>
        public SortedDictionary<int, byte> ReceivedFirmware
        {
            get { lock (sync) { return new SortedDictionary<int, byte>(firmware); } }
        }

        /// <summary>
        /// 最後の無線FW書込(OpTransitionFUpW以降)で受信したイメージの写し
        /// </summary>
        public byte[] ReceivedWirelessImage
        {
            get { lock (sync) { return wirelessImage.ToArray(); } }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 作り直したのと同じく、コマンドラインと同じ key=value のオプションの状態にする (USB状態と公開はそのまま)
        /// </summary>
        /// <param name="options">オプション (id= ip= url= fw= wver= type= dir= currents= ap=)</param>
        public void Reset(IEnumerable<string> options)
        {
            lock (sync)
            {
                SetText(katashiki, "SSM-SIMULATOR", (byte)' ');
                SetText(fwVersion, "Ver1.000", (byte)' ');
                SetText(wirelessVersion, "Ver1.000", (byte)' ');
                SetFactoryState();
                Array.Clear(currents, 0, currents.Length);
                accessPoints.Clear();

                foreach (string option in options)
                {
                    int eq = option.IndexOf('=');
                    string key = eq < 0 ? option : option.Substring(0, eq);
                    string value = eq < 0 ? string.Empty : option.Substring(eq + 1);
                    switch (key)
                    {
                        case "id": SetText(sensorId, value, 0); break;
                        case "ip":
                            if (value.Length != 12 || !IsDigits(value)) throw new ArgumentException("ip= は12桁の数字です: " + value);
                            SetText(serverIp, value, 0);
                            break;
                        case "url": SetText(serverUrl, value, 0); break;
                        case "fw": SetText(fwVersion, value, (byte)' '); break;
                        case "wver": SetText(wirelessVersion, value, (byte)' '); break;
                        case "type": SetText(katashiki, value, (byte)' '); break;
                        case "dir":
                            if (value.Length != 4 || value.Trim('0', '1').Length != 0) throw new ArgumentException("dir= は0/1の4文字です: " + value);
                            SetText(currentDirection, value, 0);
                            break;
                        case "currents":
                            string[] values = value.Split(',');
                            if (values.Length != 4) throw new ArgumentException("currents= は L1,L2,U,M です: " + value);
                            for (int i = 0; i < 4; i++)
                            {
                                currents[i] = float.Parse(values[i], CultureInfo.InvariantCulture);
                            }
                            break;
                        case "ap": accessPoints.Add(new AccessPoint(value, accessPoints.Count)); break;
                        default: throw new ArgumentException("不明なオプションです: " + option);
                    }
                }
            }
        }

        /// <summary>
        /// DebugFrameData を 127.0.0.1:port の "DebugFrameData" として公開する
        /// </summary>
        /// <param name="port">ポート番号</param>
        public void Publish(int port)
        {
            IDictionary properties = new Hashtable();
            properties["name"] = ChannelName;
            properties["port"] = port;
            properties["bindTo"] = BindAddress;
            channel = new TcpServerChannel(properties, null);
            ChannelServices.RegisterChannel(channel, false);
            RemotingServices.Marshal(frameData, ObjectUri);
            Console.WriteLine("SensorSimulator (USBセンサーの代役): tcp://{0}:{1}/{2}  USB状態: {3}", BindAddress, port, ObjectUri, UsbStateName(UsbState));
        }

        /// <summary>
        /// 公開をやめ、チャネルを閉じる
        /// </summary>
        public void Dispose()
        {
            if (channel == null) return;
            RemotingServices.Disconnect(frameData);
            ChannelServices.UnregisterChannel(channel);
            channel = null;
        }

        /// <summary>
        /// 工場出荷状態にする (ID・サーバーアドレス未設定、計測種別未設定、方向反転なし、ネットワーク・無線未設定)
        /// </summary>
        private void SetFactoryState()
        {
            SetText(sensorId, string.Empty, 0);
            SetText(serverIp, IpInit, 0);
            SetText(serverUrl, string.Empty, 0);
            SetText(measurementType, "00", 0);
            SetText(currentDirection, "0000", 0);
            SetText(network, "0001" + IpInit + IpInit + IpInit + "01" + IpInit, 0);
            SetText(security, string.Empty, 0);
            SetText(security, "00", 0, 32);
        }

        /// <summary>
        /// ExecTranceFrameData のハンドラ
        /// </summary>
        /// <param name="e">通信データ (16進)</param>
        /// <returns>受信データ (16進)</returns>
        private string OnFrame(DebugFrameDataEventArg e)
        {
            lock (sync)
            {
                if (string.IsNullOrEmpty(e.Datas))
                {
                    return usbState.ToString(CultureInfo.InvariantCulture);
                }
                if (usbState == UsbUnplugged)
                {
                    return string.Empty;
                }

                byte[] report = FromHex(e.Datas);
                List<byte[]> answers;
                if (usbState == UsbBsl)
                {
                    answers = BslReport(report);
                }
                else if (wirelessDownload)
                {
                    answers = WirelessReport(report);
                }
                else
                {
                    answers = CommandReport(report);
                }

                StringBuilder sb = new StringBuilder();
                foreach (byte[] answer in answers)
                {
                    sb.Append(BitConverter.ToString(answer).Replace("-", string.Empty));
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// HIDコマンドのレポートを受け取り、コマンドが完了したら実行する
        /// </summary>
        /// <param name="report">出力レポート</param>
        /// <returns>入力レポート</returns>
        private List<byte[]> CommandReport(byte[] report)
        {
            int n = report[1];
            for (int i = 0; i < n; i++)
            {
                pending.Add(report[2 + i]);
            }
            if (pending.Count < CommandLength)
            {
                return new List<byte[]>();
            }

            string command = Encoding.ASCII.GetString(pending.ToArray(), 0, CommandLength);
            int length = writeLengths.ContainsKey(command) ? writeLengths[command] : 0;
            if (pending.Count < CommandLength + length)
            {
                if (n == ReportDataMax)
                {
                    return new List<byte[]>();
                }
                Console.WriteLine("<- {0} {1} (データ不足)", command, Printable(pending.GetRange(CommandLength, pending.Count - CommandLength).ToArray()));
                pending.Clear();
                return Answer(command, RpCommandLengthOver, new byte[0]);
            }

            byte[] data = pending.GetRange(CommandLength, length).ToArray();
            pending.Clear();
            Console.WriteLine("<- {0} {1}", command, Printable(data));
            return Execute(command, data);
        }

        /// <summary>
        /// コマンドを実行する
        /// </summary>
        /// <param name="command">8桁のコマンド</param>
        /// <param name="data">データ</param>
        /// <returns>入力レポート</returns>
        private List<byte[]> Execute(string command, byte[] data)
        {
            switch (command)
            {
                case ReadMeasurementType: return Answer(command, RpNormal, measurementType);
                case ReadCurrentDirection: return Answer(command, RpNormal, currentDirection);
                case ReadSensorID: return Answer(command, RpNormal, sensorId);
                case ReadServerAddress: return Answer(command, RpNormal, serverIp);
                case ReadServerAddressUrl: return Answer(command, RpNormal, serverUrl);
                case ReadNetwork: return Answer(command, RpNormal, network);
                case ReadWirelessSecurity: return Answer(command, RpNormal, security);
                case ReadKatashiki: return Answer(command, RpNormal, katashiki);
                case ReadFwVersion: return Answer(command, RpNormal, fwVersion);
                case ReadWirelessVersion: return Answer(command, RpNormal, wirelessVersion);
                // The operating status is always "00" in this simulator.
                case ReadOperatingStatus: return Answer(command, RpNormal, Encoding.ASCII.GetBytes("00"));

                case WriteMeasurementType:
                    string type = Encoding.ASCII.GetString(data);
                    if (type != "00" && type != "01" && type != "02" && type != "03")
                    {
                        return Answer(command, RpParameterError, new byte[0]);
                    }
                    return Store(command, data, measurementType);
                case WriteCurrentDirection:
                    if (Encoding.ASCII.GetString(data).Trim('0', '1').Length != 0)
                    {
                        return Answer(command, RpParameterError, new byte[0]);
                    }
                    return Store(command, data, currentDirection);
                case WriteSensorID: return Store(command, data, sensorId);
                case WriteServerAddress: return Store(command, data, serverIp);
                case WriteServerAddressUrl:
                    // ツールが詰める空白は詰め物として扱う
                    SetText(serverUrl, Encoding.ASCII.GetString(data).TrimEnd(' ', '\0'), 0);
                    return Answer(command, RpNormal, new byte[0]);
                case WriteNetwork: return Store(command, data, network);
                case WriteWirelessSecurity: return Store(command, data, security);

                // Reset answers success here without changing any stored setting or the USB state.
                case OpReset: return Result(command, "00");
                case OpInitial:
                    SetFactoryState();
                    return Result(command, "00");
                case OpTransitionFUp:
                    List<byte[]> fup = Result(command, "00");
                    usbState = UsbBsl;
                    Console.WriteLine("USB状態: {0}", UsbStateName(usbState));
                    return fup;
                case OpTransitionFUpW:
                    wirelessDownload = true;
                    wirelessImage.Clear();
                    return Result(command, "00");
                // The measurement result is built from the currents= values (sign flipped where
                // the direction digit is '1'), with the warning and message fields always zero;
                // nothing is actually measured.
                case OpCurrentMeasurement: return Result(command, CurrentMeasurement());
                case OpSSIDScan:
                    // The scan result lists only the access points given as ap= options, in the
                    // order given, with a two-digit count in front; no radio scan takes place.
                    StringBuilder scan = new StringBuilder(accessPoints.Count.ToString("00"));
                    foreach (AccessPoint ap in accessPoints)
                    {
                        scan.Append(ap.ScanEntry());
                    }
                    return Result(command, scan.ToString());
                // Connecting is only simulated: the stored SSID, encryption and passphrase are
                // matched against the ap= entries, and no network is joined.
                case OpConnectWireless: return Result(command, ConnectWireless());
                default: return Answer(command, RpCommandNonSupport, new byte[0]);
            }
        }

        /// <summary>
        /// 書込データを状態に記憶して正常応答する
        /// </summary>
        private List<byte[]> Store(string command, byte[] data, byte[] target)
        {
            Array.Copy(data, target, target.Length);
            return Answer(command, RpNormal, new byte[0]);
        }

        /// <summary>
        /// 操作指令の正常応答 (結果文字列)
        /// </summary>
        private List<byte[]> Result(string command, string result)
        {
            return Answer(command, RpNormal, Encoding.ASCII.GetBytes(result));
        }

        /// <summary>
        /// 応答レポートを作る。[0x3F][n][コマンド先頭4文字][応答コード][データ]、54を超えるデータは続くレポートへ
        /// </summary>
        private List<byte[]> Answer(string command, string responseCode, byte[] data)
        {
            List<byte[]> reports = new List<byte[]>();
            int first = Math.Min(data.Length, FirstAnswerDataMax);
            byte[] report = NewReport(8 + first);
            Encoding.ASCII.GetBytes(command.Substring(0, 4) + responseCode, 0, 8, report, 2);
            Array.Copy(data, 0, report, 10, first);
            reports.Add(report);
            for (int pos = first; pos < data.Length; pos += ReportDataMax)
            {
                int m = Math.Min(ReportDataMax, data.Length - pos);
                byte[] next = NewReport(m);
                Array.Copy(data, pos, next, 2, m);
                reports.Add(next);
            }
            Console.WriteLine("-> {0} {1} {2}{3}", command.Substring(0, 4), responseCode, Printable(data),
                reports.Count > 1 ? string.Format(" ({0}レポート)", reports.Count) : string.Empty);
            return reports;
        }

        /// <summary>
        /// 電流値計測の結果 (L1,L2,U,M のfloat16進、警告4文字、メッセージ2桁×2)
        /// </summary>
        private string CurrentMeasurement()
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < 4; i++)
            {
                float value = currentDirection[i] == (byte)'1' ? -currents[i] : currents[i];
                sb.Append(BitConverter.ToString(BitConverter.GetBytes(value)).Replace("-", string.Empty));
            }
            return sb.Append("0000").Append("00").Append("00").ToString();
        }

        /// <summary>
        /// 無線接続の結果。00 正常, 10 SSIDなし, 11 暗号化/パスフレーズ違い, 12 サーバーアドレスなし
        /// </summary>
        private string ConnectWireless()
        {
            string ssid = Encoding.ASCII.GetString(security, 0, 32).TrimEnd('\0');
            string encryption = Encoding.ASCII.GetString(security, 32, 2);
            int length = Math.Min((int)security[34], 63);
            string passPhrase = Encoding.ASCII.GetString(security, 35, length);

            AccessPoint found = accessPoints.Find(ap => ap.Ssid == ssid);
            if (found == null)
            {
                return "10";
            }
            if (found.Encryption != encryption || (encryption != "00" && found.PassPhrase != passPhrase))
            {
                return "11";
            }
            if (Encoding.ASCII.GetString(serverIp) == IpInit && serverUrl[0] == 0)
            {
                return "12";
            }
            return "00";
        }

        /// <summary>
        /// BSL状態のレポート
        /// </summary>
        /// <param name="report">出力レポート [0x3F][len][cmd][addrL][addrM][addrH][data]</param>
        /// <returns>入力レポート</returns>
        private List<byte[]> BslReport(byte[] report)
        {
            int length = report[1];
            byte command = report[2];
            int address = report[3] | (report[4] << 8) | (report[5] << 16);
            List<byte[]> answers = new List<byte[]>();
            switch (command)
            {
                case BslRxPassword:
                    firmware.Clear();
                    Console.WriteLine("<- BSL RX PASSWORD");
                    answers.Add(BslAck());
                    break;
                case BslEraseSegment:
                    Console.WriteLine("<- BSL ERASE SEGMENT 0x{0:X5}", address);
                    answers.Add(BslAck());
                    break;
                case BslRxDataBlockFast:
                    for (int i = 0; i < length - 4; i++)
                    {
                        firmware[address + i] = report[6 + i];
                    }
                    Console.WriteLine("<- BSL RX DATA BLOCK FAST 0x{0:X5} {1}バイト", address, length - 4);
                    break;
                case BslLoadPc:
                    Console.WriteLine("<- BSL LOAD PC 0x{0:X5}", address);
                    PrintFirmwareSummary();
                    usbState = UsbHidCdc;
                    Console.WriteLine("USB状態: {0}", UsbStateName(usbState));
                    break;
                default:
                    Console.WriteLine("<- BSL 不明なコマンド 0x{0:X2}", command);
                    break;
            }
            if (answers.Count > 0)
            {
                Console.WriteLine("-> BSL 3B 00");
            }
            return answers;
        }

        /// <summary>
        /// BSLの成功応答 [0x3F][2][0x3B][0x00]
        /// </summary>
        private byte[] BslAck()
        {
            byte[] report = NewReport(2);
            report[2] = BslMessage;
            report[3] = 0x00;
            return report;
        }

        /// <summary>
        /// 無線FWイメージのレポート。[0x3F][0] で終わり [0x3F][1][0x00] を返す
        /// </summary>
        private List<byte[]> WirelessReport(byte[] report)
        {
            int n = report[1];
            List<byte[]> answers = new List<byte[]>();
            if (n == 0)
            {
                wirelessDownload = false;
                byte[] image = wirelessImage.ToArray();
                Console.WriteLine("<- 無線FW 終了");
                Console.WriteLine("無線FW受信: {0}バイト チェックサム(バイト和)=0x{1:X8}", image.Length, Sum(image));
                Console.WriteLine("-> 00");
                answers.Add(NewReport(1));
                return answers;
            }
            for (int i = 0; i < n; i++)
            {
                wirelessImage.Add(report[2 + i]);
            }
            return answers;
        }

        /// <summary>
        /// BSLで受信したメモリの要約 (バイト数、アドレス範囲、チェックサム) を表示する
        /// </summary>
        private void PrintFirmwareSummary()
        {
            byte[] bytes = new byte[firmware.Count];
            firmware.Values.CopyTo(bytes, 0);
            Console.WriteLine("本体FW受信: {0}バイト チェックサム(バイト和)=0x{1:X8}", bytes.Length, Sum(bytes));
            int start = -1;
            int last = -1;
            foreach (int address in firmware.Keys)
            {
                if (start >= 0 && address != last + 1)
                {
                    Console.WriteLine("  0x{0:X5}-0x{1:X5} ({2}バイト)", start, last, last - start + 1);
                    start = -1;
                }
                if (start < 0) start = address;
                last = address;
            }
            if (start >= 0)
            {
                Console.WriteLine("  0x{0:X5}-0x{1:X5} ({2}バイト)", start, last, last - start + 1);
            }
        }

        /// <summary>
        /// バイト和
        /// </summary>
        private static uint Sum(byte[] bytes)
        {
            uint sum = 0;
            foreach (byte b in bytes) sum += b;
            return sum;
        }

        /// <summary>
        /// 空の入力レポート [0x3F][n]
        /// </summary>
        private static byte[] NewReport(int n)
        {
            byte[] report = new byte[ReportSize];
            report[0] = ReportId;
            report[1] = (byte)n;
            return report;
        }

        /// <summary>
        /// 文字列を固定長の欄に入れ、残りを詰め物で埋める
        /// </summary>
        private static void SetText(byte[] target, string text, byte padding, int offset = 0)
        {
            byte[] bytes = Encoding.ASCII.GetBytes(text);
            if (offset + bytes.Length > target.Length)
            {
                throw new ArgumentException(string.Format("{0}文字までです: {1}", target.Length - offset, text));
            }
            int end = offset == 0 ? target.Length : offset + bytes.Length;
            for (int i = offset; i < end; i++)
            {
                target[i] = i - offset < bytes.Length ? bytes[i - offset] : padding;
            }
        }

        /// <summary>
        /// 数字だけか
        /// </summary>
        private static bool IsDigits(string text)
        {
            foreach (char c in text)
            {
                if (c < '0' || c > '9') return false;
            }
            return true;
        }

        /// <summary>
        /// 16進文字列をバイト列にする
        /// </summary>
        private static byte[] FromHex(string hex)
        {
            byte[] bytes = new byte[Math.Max(hex.Length / 2, ReportSize)];
            for (int i = 0; i < hex.Length / 2; i++)
            {
                bytes[i] = byte.Parse(hex.Substring(i * 2, 2), NumberStyles.HexNumber);
            }
            return bytes;
        }

        /// <summary>
        /// 表示用の文字列 (表示できないバイトは '.')
        /// </summary>
        private static string Printable(byte[] data)
        {
            StringBuilder sb = new StringBuilder();
            foreach (byte b in data)
            {
                sb.Append(b >= 0x20 && b < 0x7F ? (char)b : '.');
            }
            return sb.ToString();
        }

        /// <summary>
        /// USB状態の表示名
        /// </summary>
        private static string UsbStateName(int state)
        {
            if (state == UsbUnplugged) return "0 (未接続)";
            if (state == UsbBsl) return "1 (BSL)";
            if (state == UsbHidCdc) return "6 (HID+CDC)";
            return state.ToString(CultureInfo.InvariantCulture);
        }

        #endregion

        #region 内部クラス

        /// <summary>
        /// SSIDスキャンに見えるアクセスポイント
        /// </summary>
        private class AccessPoint
        {
            /// <summary>
            /// ap= の値 (SSID:暗号化:パスフレーズ[:チャネル[:RSSI[:速度]]]) から作成
            /// </summary>
            /// <param name="value">ap= の値</param>
            /// <param name="index">何件目か (BSSIDに使う)</param>
            public AccessPoint(string value, int index)
            {
                string[] parts = value.Split(':');
                if (parts.Length < 3 || parts.Length > 6 || parts[0].Length > 32 || parts[1].Length != 2)
                {
                    throw new ArgumentException("ap= は SSID:暗号化:パスフレーズ[:チャネル[:RSSI[:速度]]] です: " + value);
                }
                Ssid = parts[0];
                Encryption = parts[1];
                PassPhrase = parts[2];
                Channel = parts.Length > 3 ? int.Parse(parts[3]) : 1;
                Rssi = parts.Length > 4 ? int.Parse(parts[4]) : 50;
                Rate = parts.Length > 5 ? int.Parse(parts[5]) : 540;
                Bssid = string.Format("02005E{0:X6}", index + 1);
            }

            /// <summary>SSID</summary>
            public string Ssid { get; private set; }
            /// <summary>暗号化 ("00"～"05")</summary>
            public string Encryption { get; private set; }
            /// <summary>パスフレーズ</summary>
            public string PassPhrase { get; private set; }
            /// <summary>チャネル</summary>
            public int Channel { get; private set; }
            /// <summary>RSSI</summary>
            public int Rssi { get; private set; }
            /// <summary>最大回線速度</summary>
            public int Rate { get; private set; }
            /// <summary>BSSID (12文字)</summary>
            public string Bssid { get; private set; }

            /// <summary>
            /// SSIDスキャン結果の1件 (モード2,チャネル2,RSSI2,速度4,暗号化2,BSSID12,SSID32) 56文字
            /// </summary>
            public string ScanEntry()
            {
                return "00" + Channel.ToString("00") + Rssi.ToString("00") + Rate.ToString("0000") + Encryption + Bssid
                    + Ssid.PadRight(32, '\0');
            }
        }

        #endregion
    }
}
