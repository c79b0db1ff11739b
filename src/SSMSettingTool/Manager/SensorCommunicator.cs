/*
 * Carries 64-byte reports to and from a sensor, over a USB HID device found with HidSharp or, when
 * DebugFrameUrl is set, over a remoting proxy of DebugFrameData that takes the same reports as hex
 * strings. All sends go through SendReport and all receives through ReceiveReport, which leaves
 * the newest input report in ReceiveData. In simulator mode SendReport queues the replies and
 * ReceiveReport drains them. A firmware update runs CreateFWUpdate, BSLConnect,
 * BSLEraseDataSegmentFile, BSLRXTxtFile and then BSLReset, which reads its start address from the
 * txtData parsed by the earlier steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using HidSharp;
using RemoteObject;
using SSMSettingTool.Utility;

namespace SSMSettingTool.Manager
{
    /// <summary>
    /// センサとのUSB通信(HID、MSP430 USB BSL)を行うクラス
    /// App.config の DebugFrameUrl が設定されている場合は、USB機器の代わりに
    /// DebugFrameData(模擬センサ)と同じレポートをやりとりする
    /// </summary>
    public class SensorCommunicator
    {
        #region 定数
        /// <summary>模擬センサ接続先URLキー</summary>
        private const string KeyDebugFrameUrl = "DebugFrameUrl";
        /// <summary>受信タイムアウト[MSec]キー</summary>
        private const string KeyReceiveTimeout = "ReceiveTimeout";
        /// <summary>BSLデバイス VIDキー</summary>
        private const string KeyBSLVID = "BSLVID";
        /// <summary>BSLデバイス PIDキー</summary>
        private const string KeyBSLPID = "BSLPID";
        /// <summary>HIDデバイス VIDキー</summary>
        private const string KeyHIDVID = "HIDVID";
        /// <summary>HIDデバイス PIDキー</summary>
        private const string KeyHIDPID = "HIDPID";
        /// <summary>F/W解凍先フォルダキー</summary>
        private const string KeyFWData = "FWData";

        /// <summary>レポート長</summary>
        private const int ReportLength = 64;
        /// <summary>レポートID</summary>
        private const byte ReportId = 0x3F;
        /// <summary>無線モジュールF/Wの1レポートの最大データ長</summary>
        private const int WirelessDataLength = 62;
        /// <summary>BSL 応答メッセージ</summary>
        private const byte BslMessage = 0x3B;
        /// <summary>BSL パスワード長</summary>
        private const int BslPasswordLength = 32;
        /// <summary>消去セグメントサイズ</summary>
        private const int SegmentSize = 512;
        /// <summary>リセットベクタのアドレス</summary>
        private const int ResetVectorAddress = 0xFFFE;
        /// <summary>模擬センサ用クライアントチャネル名</summary>
        private const string DebugFrameChannelName = "DebugFrameClient";
        #endregion 定数

        #region フィールド
        /// <summary>クライアントチャネル登録の排他用</summary>
        private static readonly object channelLock = new object();
        /// <summary>クライアントチャネル登録済みフラグ(プロセスで1回)</summary>
        private static bool channelRegistered = false;

        /// <summary>ログ</summary>
        private LogManager logManager;
        /// <summary>オープン中のHIDストリーム</summary>
        private HidStream hidStream = null;
        /// <summary>模擬センサ(DebugFrameUrl 設定時のみ)</summary>
        private DebugFrameData debugFrame = null;
        /// <summary>模擬センサから受け取り、未読の入力レポート</summary>
        private Queue<byte[]> receiveQueue = new Queue<byte[]>();
        /// <summary>F/Wファイルの解凍先フォルダ</summary>
        private string fwDataPath = string.Empty;
        /// <summary>最後に読み込んだTI-TXTファイルのデータ(アドレス順)</summary>
        private SortedDictionary<int, byte> txtData = null;

        /// <summary>
        /// 最後に受信した入力レポート([0]レポートID 0x3F、[1]データ長、[2]以降データ)
        /// </summary>
        public byte[] ReceiveData = new byte[ReportLength];
        #endregion フィールド

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="logManager">ログ</param>
        public SensorCommunicator(LogManager logManager)
        {
            this.logManager = logManager;

            // Only a non-empty DebugFrameUrl switches this instance to simulator mode; otherwise
            // debugFrame stays null and every method uses the HID path.
            string url = ConfigurationSettings.AppSettings[KeyDebugFrameUrl];
            if (!string.IsNullOrEmpty(url))
            {
                // The TCP client channel may be registered only once per process, so the static
                // flag is checked and set under a static lock shared by all instances.
                lock (channelLock)
                {
                    if (!channelRegistered)
                    {
                        IDictionary properties = new Hashtable();
                        properties["name"] = DebugFrameChannelName;
                        ChannelServices.RegisterChannel(new TcpClientChannel(properties, null), false);
                        channelRegistered = true;
                    }
                }
                // Activator.GetObject only builds a proxy for the URL, so a simulator that cannot
                // be reached shows up later as exceptions from ExecTranceFrameData, which
                // SendReport and USBConnectInfo catch.
                this.debugFrame = (DebugFrameData)Activator.GetObject(typeof(DebugFrameData), url);
                this.logManager.WriteLog(TraceLevel.Info, LogTypes.USB, string.Format("模擬センサ接続先：{0}", url), false);
            }
        }
        #endregion コンストラクタ

        #region メソッド
        /// <summary>
        /// センサのHIDデバイスを開く(失敗時はログのみ)
        /// </summary>
        /// <param name="vid">ベンダーID(16進)</param>
        /// <param name="pid">プロダクトID(16進)</param>
        public void HIDOpen(string vid, string pid)
        {
            // In simulator mode there is no device to open, but replies queued for an earlier
            // session are dropped so the next ReceiveReport cannot return a stale report.
            if (this.debugFrame != null)
            {
                lock (this.receiveQueue)
                {
                    this.receiveQueue.Clear();
                }
                return;
            }
            this.OpenDevice(vid, pid);
        }

        /// <summary>
        /// USB接続状態を取得する
        /// </summary>
        /// <returns>C_CONNECT_BSL:BSL接続、C_CONNECT_HID_CDC:センサ接続、0:未接続</returns>
        public int USBConnectInfo()
        {
            try
            {
                // The simulator answers an empty frame with the connection state as a decimal
                // string; a non-numeric reply throws and ends in the catch below, which returns 0.
                if (this.debugFrame != null)
                {
                    return int.Parse(this.debugFrame.ExecTranceFrameData(string.Empty));
                }
                // The BSL device is looked for first, so if both the BSL and the HID IDs are
                // present, C_CONNECT_BSL is reported.
                if (this.FindDevice(ConfigurationSettings.AppSettings[KeyBSLVID], ConfigurationSettings.AppSettings[KeyBSLPID]) != null)
                {
                    return ConstValue.C_CONNECT_BSL;
                }
                if (this.FindDevice(ConfigurationSettings.AppSettings[KeyHIDVID], ConfigurationSettings.AppSettings[KeyHIDPID]) != null)
                {
                    return ConstValue.C_CONNECT_HID_CDC;
                }
            }
            catch (Exception ex)
            {
                this.logManager.WriteLog(TraceLevel.Verbose, LogTypes.USB, string.Format("USB接続状態取得失敗：{0}", ex.Message), false);
            }
            return 0;
        }

        /// <summary>
        /// SensorManager が作成した出力レポートを送信する
        /// </summary>
        /// <param name="report">送信データ(先頭64バイトがレポート)</param>
        /// <returns>true:送信成功、false:送信失敗</returns>
        public bool HIDSendMessage(byte[] report)
        {
            return this.SendReport(report);
        }

        /// <summary>
        /// 入力レポートを1つ受信し ReceiveData に格納する
        /// </summary>
        /// <param name="command">送信したコマンド</param>
        /// <param name="roopTimes">受信するレポート数</param>
        /// <returns>true:受信成功、false:受信なし</returns>
        public bool HIDGetMessage(string command, double roopTimes)
        {
            // Reads one report only; the result is left in ReceiveData for the caller to parse,
            // and the command string is used only in the error log.
            if (this.ReceiveReport())
            {
                return true;
            }
            this.logManager.WriteLog(TraceLevel.Error, LogTypes.USB, string.Format("レスポンス受信なし コマンド：{0}", command), false);
            return false;
        }

        /// <summary>
        /// F/W更新を準備する(解凍先フォルダの設定、読込済みデータの破棄)
        /// </summary>
        public void CreateFWUpdate()
        {
            // Discarding txtData here makes BSLReset fail until a TI-TXT file has been read again
            // for this update.
            this.fwDataPath = ConstValue.AppDataPath + ConfigurationSettings.AppSettings[KeyFWData];
            this.txtData = null;
        }

        /// <summary>
        /// BSLデバイスを開き、RX PASSWORD を送信する
        /// </summary>
        /// <returns>true:BSL接続成功、false:失敗</returns>
        public bool BSLConnect()
        {
            if (this.debugFrame != null)
            {
                lock (this.receiveQueue)
                {
                    this.receiveQueue.Clear();
                }
            }
            else
            {
                this.OpenDevice(ConfigurationSettings.AppSettings[KeyBSLVID], ConfigurationSettings.AppSettings[KeyBSLPID]);
            }

            // The password is 32 bytes of 0xFF. With no address, SendBslCommand puts 1 + 32 = 33
            // in the length byte.
            byte[] password = Enumerable.Repeat((byte)0xFF, BslPasswordLength).ToArray();
            bool ret = this.SendBslCommand(ConstValue.C_RX_PASSWORD, -1, password, 0, password.Length, true);
            this.logManager.WriteLog(ret ? TraceLevel.Info : TraceLevel.Error, LogTypes.Response, string.Format("BSL RX PASSWORD {0}", ret ? "成功" : "失敗"), true);
            return ret;
        }

        /// <summary>
        /// TI-TXTファイルのデータが含まれるセグメントを消去する
        /// </summary>
        /// <param name="file">TI-TXTファイル名</param>
        /// <exception cref="IOException">BSLが消去失敗を応答</exception>
        public void BSLEraseDataSegmentFile(string file)
        {
            this.ReadTxtFile(file);
            // Each data address is rounded down to its 512-byte segment, so each segment is erased
            // once. For example, 0x4410 − (0x4410 % 512) = 0x4410 − 16 = 0x4400.
            foreach (int segment in this.txtData.Keys.Select(a => a - a % SegmentSize).Distinct().ToList())
            {
                // An erase waits for the BSL answer and throws on the first failed segment, so the
                // segments after it are left as they were.
                if (!this.SendBslCommand(ConstValue.C_ERASE_SEGMENT, segment, null, 0, 0, true))
                {
                    throw new IOException(string.Format("BSL ERASE SEGMENT 失敗 アドレス：{0:X6}", segment));
                }
                this.logManager.WriteLog(TraceLevel.Info, LogTypes.Command, string.Format("BSL ERASE SEGMENT アドレス：{0:X6}", segment), false);
            }
        }

        /// <summary>
        /// TI-TXTファイルのデータを RX DATA BLOCK FAST で書き込む
        /// </summary>
        /// <param name="file">TI-TXTファイル名</param>
        /// <exception cref="IOException">送信失敗</exception>
        public void BSLRXTxtFile(string file)
        {
            this.ReadTxtFile(file);
            // The loop splits the sorted bytes into runs of consecutive addresses, each at most
            // C_BSL_bufferSize long. On the first pass next is −1, so the empty block is skipped
            // and start takes the first address. For example, bytes at 0x4400–0x4403 and then
            // 0x4410 are sent as a 4-byte block at 0x4400, and a new block is started at 0x4410.
            List<byte> block = new List<byte>();
            int start = 0;
            int next = -1;
            foreach (KeyValuePair<int, byte> data in this.txtData)
            {
                if (data.Key != next || block.Count == ConstValue.C_BSL_bufferSize)
                {
                    this.SendDataBlock(start, block);
                    start = data.Key;
                }
                block.Add(data.Value);
                next = data.Key + 1;
            }
            // Sends the last run, which the loop only gathers.
            this.SendDataBlock(start, block);
            this.logManager.WriteLog(TraceLevel.Info, LogTypes.Command, string.Format("BSL RX DATA BLOCK FAST 送信完了 {0}バイト", this.txtData.Count), true);
        }

        /// <summary>
        /// ファイルのリセットベクタ(0xFFFE)へ LOAD PC し、新しいF/Wを起動する
        /// </summary>
        /// <returns>true:送信成功、false:失敗</returns>
        public bool BSLReset()
        {
            // The reset vector comes from the last parsed TI-TXT data, so BSLEraseDataSegmentFile
            // or BSLRXTxtFile must have run since CreateFWUpdate.
            if (this.txtData == null || !this.txtData.ContainsKey(ResetVectorAddress) || !this.txtData.ContainsKey(ResetVectorAddress + 1))
            {
                this.logManager.WriteLog(TraceLevel.Error, LogTypes.Other, "リセットベクタがありません。", true);
                return false;
            }
            // The vector is little-endian: 0x00 at 0xFFFE and 0x44 at 0xFFFF give the start
            // address 0x4400.
            int address = this.txtData[ResetVectorAddress] | (this.txtData[ResetVectorAddress + 1] << 8);
            // No answer is awaited, because LOAD PC starts the new firmware, so success means only
            // that the report was sent.
            bool ret = this.SendBslCommand(ConstValue.C_LOAD_PC, address, null, 0, 0, false);
            this.logManager.WriteLog(ret ? TraceLevel.Info : TraceLevel.Error, LogTypes.Command, string.Format("BSL LOAD PC アドレス：{0:X4} {1}", address, ret ? "成功" : "失敗"), true);
            return ret;
        }

        /// <summary>
        /// 無線モジュールのF/Wファイルをセンサ経由で送信する
        /// </summary>
        /// <param name="file">無線モジュールF/Wファイル名</param>
        /// <returns>true:C_FWDL_SUCCESS、false:失敗</returns>
        public bool WirelessFWUpdate(string file)
        {
            uint result = ConstValue.C_FWDL_SUCCESS;
            string path = this.GetFWFilePath(file);
            // A missing file and an empty file are both treated as invalid firmware, and nothing
            // is sent.
            byte[] image = File.Exists(path) ? File.ReadAllBytes(path) : new byte[0];
            if (image.Length == 0)
            {
                result = ConstValue.C_FWDL_INVALID_FIRMWARE;
            }
            else
            {
                byte[] report = new byte[ReportLength];
                report[0] = ReportId;
                // Each report holds [0x3F][length][up to 62 bytes]. A 130-byte image goes out as
                // 62, 62 and 6 bytes at offsets 0, 62 and 124. Clearing the tail keeps bytes from
                // the previous chunk out of a short last report.
                for (int offset = 0; offset < image.Length; offset += WirelessDataLength)
                {
                    int length = Math.Min(WirelessDataLength, image.Length - offset);
                    Array.Clear(report, 1, ReportLength - 1);
                    report[1] = (byte)length;
                    Array.Copy(image, offset, report, 2, length);
                    if (!this.SendReport(report))
                    {
                        result = ConstValue.C_FWDL_UART_FAIL;
                        break;
                    }
                }
                //終了レポート
                Array.Clear(report, 1, ReportLength - 1);
                if (result == ConstValue.C_FWDL_SUCCESS && !this.SendReport(report))
                {
                    result = ConstValue.C_FWDL_UART_FAIL;
                }
                if (result == ConstValue.C_FWDL_SUCCESS)
                {
                    // One reply is expected. It needs a length of at least 1 and its first data
                    // byte equal to C_FWDL_SUCCESS; no reply counts as a UART failure, and any
                    // other reply counts as a burn failure.
                    if (!this.ReceiveReport())
                        result = ConstValue.C_FWDL_UART_FAIL;
                    else if (this.ReceiveData[1] < 1 || this.ReceiveData[2] != ConstValue.C_FWDL_SUCCESS)
                        result = ConstValue.C_FWDL_BURN_FAIL;
                }
            }
            this.logManager.WriteLog(result == ConstValue.C_FWDL_SUCCESS ? TraceLevel.Info : TraceLevel.Error, LogTypes.Response,
                string.Format("無線モジュールF/W更新結果：0x{0:X8} {1}", result, path), true);
            return result == ConstValue.C_FWDL_SUCCESS;
        }

        /// <summary>
        /// 指定のHIDデバイスを探す
        /// </summary>
        /// <param name="vid">ベンダーID(16進)</param>
        /// <param name="pid">プロダクトID(16進)</param>
        /// <returns>デバイス(ない場合null)</returns>
        private HidDevice FindDevice(string vid, string pid)
        {
            // The IDs are parsed as hexadecimal strings from App.config; only the first matching
            // device is used.
            return DeviceList.Local.GetHidDevices(Convert.ToInt32(vid, 16), Convert.ToInt32(pid, 16)).FirstOrDefault();
        }

        /// <summary>
        /// 指定のHIDデバイスを開く(開いていたストリームは閉じる)
        /// </summary>
        /// <param name="vid">ベンダーID(16進)</param>
        /// <param name="pid">プロダクトID(16進)</param>
        private void OpenDevice(string vid, string pid)
        {
            try
            {
                // Any earlier stream is closed first, so switching between the HID and BSL devices
                // leaves only one stream open.
                if (this.hidStream != null)
                {
                    this.hidStream.Close();
                    this.hidStream = null;
                }
                HidDevice device = this.FindDevice(vid, pid);
                HidStream stream;
                if (device != null && device.TryOpen(out stream))
                {
                    int timeout;
                    // A missing or non-numeric ReceiveTimeout leaves timeout at 0, which is still
                    // assigned to ReadTimeout.
                    int.TryParse(ConfigurationSettings.AppSettings[KeyReceiveTimeout], out timeout);
                    stream.ReadTimeout = timeout;
                    this.hidStream = stream;
                    this.logManager.WriteLog(TraceLevel.Info, LogTypes.USB, string.Format("HIDオープン VID:{0} PID:{1}", vid, pid), false);
                }
                else
                {
                    this.logManager.WriteLog(TraceLevel.Error, LogTypes.USB, string.Format("HIDオープン失敗 VID:{0} PID:{1}", vid, pid), false);
                }
            }
            catch (Exception ex)
            {
                this.logManager.WriteLog(TraceLevel.Error, LogTypes.USB, string.Format("HIDオープン失敗 VID:{0} PID:{1} {2}", vid, pid, ex.Message), false);
            }
        }

        /// <summary>
        /// 出力レポート(先頭64バイト)を送信する。模擬センサの応答レポートは受信待ちに積む
        /// </summary>
        /// <param name="report">レポート</param>
        /// <returns>true:送信成功、false:送信失敗</returns>
        private bool SendReport(byte[] report)
        {
            try
            {
                if (this.debugFrame != null)
                {
                    // The simulator takes the 64 bytes as 128 hex characters with no dashes, and
                    // answers with zero or more reports joined the same way.
                    string received = this.debugFrame.ExecTranceFrameData(BitConverter.ToString(report, 0, ReportLength).Replace("-", string.Empty));
                    lock (this.receiveQueue)
                    {
                        // Each whole 128-character piece becomes one queued report. A trailing
                        // piece shorter than that is ignored.
                        for (int i = 0; i + ReportLength * 2 <= received.Length; i += ReportLength * 2)
                        {
                            byte[] data = new byte[ReportLength];
                            for (int j = 0; j < ReportLength; j++)
                            {
                                data[j] = Convert.ToByte(received.Substring(i + j * 2, 2), 16);
                            }
                            this.receiveQueue.Enqueue(data);
                        }
                    }
                    return true;
                }
                // A failed open leaves hidStream null, so sending fails here with a log entry
                // instead of an exception.
                if (this.hidStream == null)
                {
                    this.logManager.WriteLog(TraceLevel.Error, LogTypes.USB, "HID未オープンのため送信できません。", false);
                    return false;
                }
                this.hidStream.Write(report, 0, ReportLength);
                return true;
            }
            catch (Exception ex)
            {
                this.logManager.WriteLog(TraceLevel.Error, LogTypes.USB, string.Format("送信失敗：{0}", ex.Message), false);
                return false;
            }
        }

        /// <summary>
        /// 入力レポートを1つ受信し ReceiveData に格納する
        /// </summary>
        /// <returns>true:受信成功、false:受信なし</returns>
        private bool ReceiveReport()
        {
            try
            {
                byte[] data;
                if (this.debugFrame != null)
                {
                    lock (this.receiveQueue)
                    {
                        // An empty queue means no reply; this returns false at once instead of
                        // waiting.
                        if (this.receiveQueue.Count == 0) return false;
                        data = this.receiveQueue.Dequeue();
                    }
                }
                else
                {
                    if (this.hidStream == null) return false;
                    // The buffer is at least 64 bytes and as long as the device's largest input
                    // report, and only the first 64 bytes are kept.
                    data = new byte[Math.Max(ReportLength, this.hidStream.Device.GetMaxInputReportLength())];
                    this.hidStream.Read(data, 0, data.Length);
                }
                // A new array is assigned rather than reusing the old one, so a reference held by
                // a caller keeps the earlier report.
                this.ReceiveData = new byte[ReportLength];
                Array.Copy(data, this.ReceiveData, ReportLength);
                return true;
            }
            catch (Exception ex)
            {
                this.logManager.WriteLog(TraceLevel.Error, LogTypes.USB, string.Format("受信失敗：{0}", ex.Message), false);
                return false;
            }
        }

        /// <summary>
        /// BSLコマンドを送信する([0x3F][長さ][コマンド][アドレスL,M,H][データ])
        /// </summary>
        /// <param name="command">BSLコマンド</param>
        /// <param name="address">アドレス(負の場合アドレスなし)</param>
        /// <param name="data">データ</param>
        /// <param name="offset">データの開始位置</param>
        /// <param name="length">データ長</param>
        /// <param name="answer">BSLの応答を待つか</param>
        /// <returns>true:成功(応答待ちの場合は C_BSL_SUCCESS 応答)、false:失敗</returns>
        private bool SendBslCommand(byte command, int address, byte[] data, int offset, int length, bool answer)
        {
            byte[] report = new byte[ReportLength];
            // Byte 1 is the length and is filled in last, so building starts at index 2. An ERASE
            // at 0x4400 gives [cmd][00][44][00] with length 4.
            int pos = 2;
            report[0] = ReportId;
            report[pos++] = command;
            if (address >= 0)
            {
                report[pos++] = (byte)address;
                report[pos++] = (byte)(address >> 8);
                report[pos++] = (byte)(address >> 16);
            }
            if (length > 0) Array.Copy(data, offset, report, pos, length);
            report[1] = (byte)(pos - 2 + length);

            if (!this.SendReport(report)) return false;
            if (!answer) return true;
            // A reply counts as success only if its byte 2 is the BSL message 0x3B and byte 3 is
            // C_BSL_SUCCESS.
            return this.ReceiveReport() && this.ReceiveData[2] == BslMessage && this.ReceiveData[3] == ConstValue.C_BSL_SUCCESS;
        }

        /// <summary>
        /// 連続したデータを RX DATA BLOCK FAST で送信し、バッファを空にする
        /// </summary>
        /// <param name="address">先頭アドレス</param>
        /// <param name="block">データ</param>
        /// <exception cref="IOException">送信失敗</exception>
        private void SendDataBlock(int address, List<byte> block)
        {
            if (block.Count == 0) return;
            // No answer is awaited, so a block counts as written once it is sent; the block is
            // cleared only on success, and a failure throws.
            if (!this.SendBslCommand(ConstValue.C_RX_DATA_BLOCK_FAST, address, block.ToArray(), 0, block.Count, false))
            {
                throw new IOException(string.Format("BSL RX DATA BLOCK FAST 送信失敗 アドレス：{0:X6}", address));
            }
            block.Clear();
        }

        /// <summary>
        /// TI-TXTファイルを読み込む('@'アドレス行、16進データ行、'q'で終了)
        /// </summary>
        /// <param name="file">TI-TXTファイル名</param>
        private void ReadTxtFile(string file)
        {
            string path = this.GetFWFilePath(file);
            SortedDictionary<int, byte> memory = new SortedDictionary<int, byte>();
            int address = 0;
            foreach (string readLine in File.ReadAllLines(path))
            {
                string line = readLine.Trim();
                if (line.Length == 0) continue;
                // Lines after an end-of-file sign are not read.
                if (line[0] == ConstValue.C_SIGN_EOF_S || line[0] == ConstValue.C_SIGN_EOF_B) break;
                if (line[0] == ConstValue.C_SIGN_HEXA)
                {
                    // An '@' line sets the address for the following data bytes. The address
                    // carries across lines, so "@4400" then "31 40" stores 0x31 at 0x4400 and 0x40
                    // at 0x4401.
                    address = Convert.ToInt32(line.Substring(1), 16);
                    continue;
                }
                foreach (string hex in line.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries))
                {
                    // A repeated address overwrites the earlier byte; a token that is not hex
                    // makes Convert.ToByte throw.
                    memory[address++] = Convert.ToByte(hex, 16);
                }
            }
            // Replaced only after the whole file parses, so a parse error leaves the previous
            // txtData in place.
            this.txtData = memory;
            this.logManager.WriteLog(TraceLevel.Info, LogTypes.Other, string.Format("TI-TXTファイル読込 {0} {1}バイト", path, memory.Count), false);
        }

        /// <summary>
        /// 属性ファイルのF/Wファイル名から解凍先のパスを求める(解凍先の1階層下も探す)
        /// </summary>
        /// <param name="file">F/Wファイル名</param>
        /// <returns>F/Wファイルのパス</returns>
        private string GetFWFilePath(string file)
        {
            string path = this.fwDataPath + @"\" + file;
            // If the file is not directly in the folder, each first-level subfolder is tried in
            // GetDirectories order. If none has it, the direct path is still returned and the
            // caller fails on the missing file.
            if (!File.Exists(path) && Directory.Exists(this.fwDataPath))
            {
                foreach (string dir in Directory.GetDirectories(this.fwDataPath))
                {
                    if (File.Exists(dir + @"\" + file))
                    {
                        return dir + @"\" + file;
                    }
                }
            }
            return path;
        }
        #endregion メソッド
    }
}
