/*
 * Writes the tool's logs: a trace log filtered by a configured level, plus CSV files on the
 * desktop for sensor settings, current and power readings, and operations. WriteLog appends to the
 * trace file and, outside user mode and when ctrl is true, passes the message to WriteControlLog
 * in pieces of up to 255 characters. Each CSV writer builds a folder path from the desktop, a
 * configured folder name and sensor fields, creates the folder if needed, and appends in
 * Shift_JIS. Whenever ConstValue.C_USER_SWITCH equals C_FOR_USER, all CSV output is skipped and
 * only the trace file is written. Errors in the CSV writers are sent back into WriteLog at Error
 * level.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.IO;
using System.Configuration;
using SSMSettingTool.Properties;
using SSMSettingTool.Utility;

namespace SSMSettingTool.Manager
{
    /// <summary>
    /// Holds no state except the start time, and each public method catches its own exceptions, so
    /// a failed log write never reaches the caller.
    /// </summary>
    public class LogManager
    {
        // AppConfigから取得KeyValueTable用
        private const string KeyLogLevel = "LogLevel";
        /// <summary>
        /// Keys read from appSettings: the trace file name, appended to ConstValue.AppDataPath, and
        /// the folder created on the desktop for every CSV log. KeyLogLevel above is not an
        /// appSettings key but the name of the TraceSwitch.
        /// </summary>
        private const string KeyLogFileName = "LogFileName";
        private const string KeyLogFolderName = "LogFolderName";

        /// <summary>
        /// Display texts for encryption codes "00" to "05". A missing key reads as null and is
        /// written as an empty quoted value.
        /// </summary>
        private const string KeyEncryptType0 = "EncryptType0";
        private const string KeyEncryptType1 = "EncryptType1";
        private const string KeyEncryptType2 = "EncryptType2";
        private const string KeyEncryptType3 = "EncryptType3";
        private const string KeyEncryptType4 = "EncryptType4";
        private const string KeyEncryptType5 = "EncryptType5";

        /// <summary>
        /// Display texts for measurement codes "00" to "03". Both the settings CSV and the
        /// measurement CSV header use them.
        /// </summary>
        private const string KeyMeasureType0 = "MeasureTypeDescription0";
        private const string KeyMeasureType1 = "MeasureTypeDescription1";
        private const string KeyMeasureType2 = "MeasureTypeDescription2";
        private const string KeyMeasureType3 = "MeasureTypeDescription3";

        /// <summary>
        /// Backing field for the start time that names the operation log file. WriteControlLog
        /// reloads it from Settings.Default on every call, so a value set through the property
        /// lasts only until the next operation log entry.
        /// </summary>
        private DateTime applicatinStartTime;
        /// <summary>
        /// アプリケーション起動開始時間を取得するプロパティ
        /// </summary>
        public DateTime ApplicatinStartTime
        {
            get { return applicatinStartTime; }
            set { applicatinStartTime = value; }
        }

        public LogManager()
        {

        }

        /// <summary>
        /// ログ追記
        /// </summary>
        /// <param name="level">TraceLevel：ログ出力レベル</param>
        /// <param name="type">ログ出力タイプ</param>
        /// <param name="msg">メッセージ</param>
        public void WriteLog(TraceLevel level, LogTypes type, string msg, bool ctrl = false)
        {
            // Any failure here is swallowed by the empty catch, including a null msg when ctrl is
            // true. The other writers report their own errors into this method, so nothing further
            // is reported.
            try
            {
                // ログファイル名
                string fileName = ConstValue.AppDataPath + System.Configuration.ConfigurationSettings.AppSettings[KeyLogFileName];

                // The TraceSwitch named by KeyLogLevel takes its level from the application
                // config. TraceLevel runs Off=0, Error=1, Warning=2, Info=3, Verbose=4, so with
                // the switch at Warning an Error message is written and an Info message is
                // dropped.
                using (TextWriterTraceListener writer = new TextWriterTraceListener(fileName))
                {

                    // 出力ログレベル設定
                    TraceSwitch ts = new TraceSwitch(KeyLogLevel, string.Empty);

                    // 出力レベルチェック
                    if (ts.Level >= level)
                    {
                        // ログ追記
                        writer.WriteLine(string.Format("[{0}] [{1}] [{2}] : {3}", DateTime.Now, level, type, msg));
                        writer.Flush();
                    }
                    writer.Close();
                }

                /* 操作ログの出力を行わない */
                if (ConstValue.C_USER_SWITCH != ConstValue.C_FOR_USER)
                {
                    // 操作ログの出力
                    if (ctrl == true)
                    {
                        //	255文字を超えた場合分割して出力する
                        if (msg.Length > 255)
                        {
                            // Only messages longer than 255 characters are split; one of exactly
                            // 255 goes through the else branch whole. For a 600-character message
                            // the loop calls WriteControlLog three times, starting at 0, 255 and
                            // 510, with lengths 255, 255 and 90.
                            for (int i = 0; i < msg.Length; i += 255)
                            {
                                int len;
                                if (msg.Length - i > 255)
                                {
                                    len = 255;
                                }
                                else
                                {
                                    // The last piece takes whatever remains, so Substring never
                                    // reads past the end of msg.
                                    len = msg.Length - i;
                                }
                                // 操作ログ追記
                                WriteControlLog(level, type, msg.Substring(i, len));
                            }
                        }
                        else
                        {
                            // 操作ログ追記
                            WriteControlLog(level, type, msg);
                        }
                    }
                }
                else
                {
                    //処理なし
                }

            }
            catch
            {
            }
        }

        /// <summary>
        /// Log出力
        /// </summary>
        /// <param name="mng">センサ情報</param>
        public void WriteLogSetting(SensorManager mng)
        {

            try
            {
                /* 操作ログの出力を行わない */
                if (ConstValue.C_USER_SWITCH == ConstValue.C_FOR_USER)
                {
                    return;
                }
                else
                {
                    //処理なし
                }


                string logFilePath;

                // The folder is Desktop\<LogFolderName>\<SensorID>\<yyMMdd of SensorIDGetTime>, so
                // all files for one sensor ID and day share a folder. CreateDirectory also creates
                // any missing parent folders.
                logFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\" + ConfigurationSettings.AppSettings[KeyLogFolderName] + "\\" + mng.SensorID + "\\" + mng.SensorIDGetTime.ToString("yyMMdd");

                if (!Directory.Exists(logFilePath))
                {
                    Directory.CreateDirectory(logFilePath);
                }
                else
                {
                    //処理なし
                }

                // The file name carries SettingTime to the second. The writer appends, so a second
                // call with the same SensorID and SettingTime adds another block to the same file
                // rather than replacing it.
                logFilePath = logFilePath + "\\" + mng.SensorID + "_" + mng.SettingTime.ToString("yyMMddHHmmss") + "_" + "設定データ.csv";
                using (StreamWriter sw = new StreamWriter(logFilePath, true, Encoding.GetEncoding("shift_jis")))
                {

                    // Each row is a label followed by the value in the ="..." form. Spreadsheet
                    // applications show that form as literal text, so leading zeros in IDs and
                    // addresses stay visible.
                    sw.WriteLine("A");
                    sw.WriteLine("日時,=\"{0}\"", mng.SettingTime.ToString("yyyy/MM/dd HH:mm:ss"));
                    sw.WriteLine("形式,=\"{0}\"", mng.SensorType.Replace(" ", ""));
                    sw.WriteLine("バージョン,=\"{0}\"", (mng.BodyFirmwareVersion.Replace(" ", "") + "-" + mng.WirelessFirmwareVersion.Replace(" ", "")));
                    sw.WriteLine("センサID,=\"{0}\"", mng.SensorID);


                    string serverAddress = ConstValue.C_SERVER_ADDRTYPE_URL == new UtilityTools(this).GetServerAddrType(mng.BodyFirmwareVersion) ? mng.ServerAddress : mng.ServerAddress.Substring(0, 3)
                        + "."
                        + mng.ServerAddress.Substring(3, 3)
                        + "."
                        + mng.ServerAddress.Substring(6, 3)
                        + "."
                        + mng.ServerAddress.Substring(9, 3);
                    sw.WriteLine("サーバアドレス,=\"{0}\"", serverAddress);


                    sw.WriteLine("設定状態,=\"{0}\"", (mng.IsWps == ConstValue.C_WPS_SETTING) ? "WPS" : "PC");
                    sw.WriteLine("DHCP(IP),=\"{0}\"", (mng.IsDHCP == ConstValue.C_VALID_DHCP) ? "ON" : "OFF");


                    string ipAddress = mng.IpAddress.Substring(0, 3)
                        + "."
                        + mng.IpAddress.Substring(3, 3)
                        + "."
                        + mng.IpAddress.Substring(6, 3)
                        + "."
                        + mng.IpAddress.Substring(9, 3);
                    sw.WriteLine("IPアドレス,=\"{0}\"", ipAddress);


                    string subNetMask = mng.SubNetMask.Substring(0, 3)
                        + "."
                        + mng.SubNetMask.Substring(3, 3)
                        + "."
                        + mng.SubNetMask.Substring(6, 3)
                        + "."
                        + mng.SubNetMask.Substring(9, 3);
                    sw.WriteLine("サブネットマスク,=\"{0}\"", subNetMask);


                    string deffaultGateway = mng.DeffaultGateway.Substring(0, 3)
                        + "."
                        + mng.DeffaultGateway.Substring(3, 3)
                        + "."
                        + mng.DeffaultGateway.Substring(6, 3)
                        + "."
                        + mng.DeffaultGateway.Substring(9, 3);
                    sw.WriteLine("デフォルトゲートウェイ,=\"{0}\"", deffaultGateway);


                    sw.WriteLine("DHCP(DNS),=\"{0}\"", (mng.IsDNS == ConstValue.C_VALID_DNS) ? "ON" : "OFF");


                    string dnsAddress = mng.DnsAddress.Substring(0, 3)
                        + "."
                        + mng.DnsAddress.Substring(3, 3)
                        + "."
                        + mng.DnsAddress.Substring(6, 3)
                        + "."
                        + mng.DnsAddress.Substring(9, 3);
                    sw.WriteLine("DNSアドレス,=\"{0}\"", dnsAddress);


                    // NUL characters in the SSID are removed so they do not end up in the text
                    // file.
                    sw.WriteLine("SSID,=\"{0}\"", mng.Ssid.Replace("\0", string.Empty));


                    // Codes outside "00" to "05" hit the empty default, so the encryption row is
                    // left out of the file rather than written blank.
                    switch (mng.EncryptionType)
                    {
                        case "00":
                            sw.WriteLine("暗号化タイプ,=\"{0}\"", ConfigurationSettings.AppSettings[KeyEncryptType0]);
                            break;
                        case "01":
                            sw.WriteLine("暗号化タイプ,=\"{0}\"", ConfigurationSettings.AppSettings[KeyEncryptType1]);
                            break;
                        case "02":
                            sw.WriteLine("暗号化タイプ,=\"{0}\"", ConfigurationSettings.AppSettings[KeyEncryptType2]);
                            break;
                        case "03":
                            sw.WriteLine("暗号化タイプ,=\"{0}\"", ConfigurationSettings.AppSettings[KeyEncryptType3]);
                            break;
                        case "04":
                            sw.WriteLine("暗号化タイプ,=\"{0}\"", ConfigurationSettings.AppSettings[KeyEncryptType4]);
                            break;
                        case "05":
                            sw.WriteLine("暗号化タイプ,=\"{0}\"", ConfigurationSettings.AppSettings[KeyEncryptType5]);
                            break;
                        default:
                            break;
                    }
                    // An unknown measurement code likewise drops the measurement row, which shifts
                    // every later row up by one line.
                    switch (mng.MeasurementType)
                    {
                        case "00":
                            sw.WriteLine("計測タイプ,=\"{0}\"", ConfigurationSettings.AppSettings[KeyMeasureType0]);
                            break;
                        case "01":
                            sw.WriteLine("計測タイプ,=\"{0}\"", ConfigurationSettings.AppSettings[KeyMeasureType1]);
                            break;
                        case "02":
                            sw.WriteLine("計測タイプ,=\"{0}\"", ConfigurationSettings.AppSettings[KeyMeasureType2]);
                            break;
                        case "03":
                            sw.WriteLine("計測タイプ,=\"{0}\"", ConfigurationSettings.AppSettings[KeyMeasureType3]);
                            break;
                        default:
                            break;
                    }


                    // Only a value equal to C_CURRENT_NOT_REVERSE prints 正. Every other value,
                    // including unexpected ones, prints 反.
                    sw.WriteLine("電流方向(系統L1),=\"{0}\"", (mng.CurrentDirectionL1 == ConstValue.C_CURRENT_NOT_REVERSE) ? "正" : "反");
                    sw.WriteLine("電流方向(系統L2),=\"{0}\"", (mng.CurrentDirectionL2 == ConstValue.C_CURRENT_NOT_REVERSE) ? "正" : "反");
                    sw.WriteLine("電流方向(PV-U),=\"{0}\"", (mng.CurrentDirectionU == ConstValue.C_CURRENT_NOT_REVERSE) ? "正" : "反");
                    sw.WriteLine("電流方向(PV-W),=\"{0}\"", (mng.CurrentDirectionM == ConstValue.C_CURRENT_NOT_REVERSE) ? "正" : "反");

                    sw.Flush();
                    sw.Close();
                }
            }
            catch (Exception  ex)
            {
                // With ctrl false the error text goes to the trace file only and is not copied
                // into the operation log.
                WriteLog(TraceLevel.Error, LogTypes.Other, ex.ToString(), false);
            }
        }



        /// <summary>
        /// 測定値出力
        /// </summary>
        public void WriteLogMeasure(bool HeaderWriteFlag, SensorManager mng)
        {

            try
            {
                /* 操作ログの出力を行わない */
                if (ConstValue.C_USER_SWITCH == ConstValue.C_FOR_USER)
                {
                    return;
                }
                else
                {
                    //処理なし
                }


                string logFilePath;

                logFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\" + ConfigurationSettings.AppSettings[KeyLogFolderName] + "\\" + mng.SensorID + "\\" + mng.SensorIDGetTime.ToString("yyMMdd");

                if (!Directory.Exists(logFilePath))
                {
                    Directory.CreateDirectory(logFilePath);
                }
                else
                {
                    //処理なし
                }

                // The file name depends on CurrentCheckTime. Data rows land under the header
                // written with HeaderWriteFlag true only while CurrentCheckTime keeps the value it
                // had for that call; a new CurrentCheckTime starts a new file with no header.
                logFilePath = logFilePath + "\\" + mng.SensorID + "_" + mng.CurrentCheckTime.ToString("yyMMddHHmmss") + "_" + "電流電力値データ.csv";
                using (StreamWriter sw = new StreamWriter(logFilePath, true, Encoding.GetEncoding("shift_jis")))
                {

                    // A call writes either the header block or one data row, never both. The
                    // header ends with the column titles that later data rows fill.
                    if (HeaderWriteFlag)
                    {
                        // Header部 CSV出力

                        sw.WriteLine(string.Format("日時,{0},{1}", mng.CurrentCheckTime.ToString("yyyy/MM/dd"), mng.CurrentCheckTime.ToString("HH:mm:ss")));
                        // Unlike the settings CSV, the date and time go in two plain cells above,
                        // and SensorType keeps its spaces here.
                        sw.WriteLine(string.Format("形式,=\"{0}\"", mng.SensorType));
                        sw.WriteLine(string.Format("バージョン,=\"{0}\"", (mng.BodyFirmwareVersion.Replace(" ", "") + "-" + mng.WirelessFirmwareVersion.Replace(" ", ""))));
                        sw.WriteLine(string.Format("センサID,=\"{0}\"", mng.SensorID));
                        sw.WriteLine("");

                        // This stays empty for an unknown measurement code, so the direction row
                        // still has five cells, with a blank last one.
                        string strMeasure = "";
                        switch (mng.MeasurementType)
                        {
                            case "00":
                                strMeasure = ConfigurationSettings.AppSettings[KeyMeasureType0];
                                break;
                            case "01":
                                strMeasure = ConfigurationSettings.AppSettings[KeyMeasureType1];
                                break;
                            case "02":
                                strMeasure = ConfigurationSettings.AppSettings[KeyMeasureType2];
                                break;
                            case "03":
                                strMeasure = ConfigurationSettings.AppSettings[KeyMeasureType3];
                                break;
                            default:
                                break;
                        }

                        sw.WriteLine(string.Format("系統L1方向,系統L2方向,PV-U方向,PV-W方向,計測タイプ"));
                        // The test uses != but gives the same result as the settings CSV: only
                        // C_CURRENT_NOT_REVERSE prints 正.
                        sw.WriteLine(string.Format("=\"{0}\",=\"{1}\",=\"{2}\",=\"{3}\",=\"{4}\""
                            , (mng.CurrentDirectionL1 != ConstValue.C_CURRENT_NOT_REVERSE) ? "反" : "正"
                            , (mng.CurrentDirectionL2 != ConstValue.C_CURRENT_NOT_REVERSE) ? "反" : "正"
                            , (mng.CurrentDirectionU != ConstValue.C_CURRENT_NOT_REVERSE) ? "反" : "正"
                            , (mng.CurrentDirectionM != ConstValue.C_CURRENT_NOT_REVERSE) ? "反" : "正"
                            , strMeasure));
                        sw.WriteLine("");
                        sw.WriteLine(string.Format("系統L1(A),系統L2(A),PV-U(A),PV-W(A),買電(W),売電(W),発電(W),消費(W),メッセージ1行目,メッセージ2行目"));
                    }
                    else
                    {
                        // The eight readings are written unquoted so they stay numeric, and the
                        // two message lines use the text form. The order must match the column
                        // titles in the header.
                        sw.WriteLine(string.Format("{0},{1},{2},{3},{4},{5},{6},{7},=\"{8}\",=\"{9}\""
                                , mng.AmpereL1
                                , mng.AmpereL2
                                , mng.AmpereU
                                , mng.AmpereM
                                , mng.Kaiden
                                , mng.Uriden
                                , mng.Hatsuden
                                , mng.Syouhi
                                , mng.CurrentMessage1
                                , mng.CurrentMessage2
                                ));
                    }


                    sw.Flush();
                    sw.Close();
                }
            }
            catch (Exception ex)
            {
                WriteLog(TraceLevel.Error, LogTypes.Other, ex.ToString(), false);
            }
        }

        /// <summary>
        /// 操作ログ
        /// </summary>
        /// <param name="level">TraceLevel：ログ出力レベル</param>
        /// <param name="type">ログ出力タイプ</param>
        /// <param name="message">コンパネー出力文字</param>
        public void WriteControlLog(TraceLevel level, LogTypes type, string message)
        {
            try
            {
                /* 操作ログの出力を行わない */
                if (ConstValue.C_USER_SWITCH == ConstValue.C_FOR_USER)
                {
                    return;
                }
                else
                {
                    //処理なし
                }

                /* フォルダ有無チェック */
                string LogFilePath = "";
                // The operation log sits directly in the configured desktop folder, not under a
                // sensor or date folder like the other CSV files.
                LogFilePath = Environment.GetFolderPath(Environment.SpecialFolder.Desktop) + "\\" + ConfigurationSettings.AppSettings[KeyLogFolderName];
                if (!Directory.Exists(LogFilePath))
                {
                    Directory.CreateDirectory(LogFilePath);
                }
                else
                { }


                /* ファイルの有無チェック */
                this.applicatinStartTime = Settings.Default.ApplicationStartTime;

                // There is one file per application start: every entry written while
                // Settings.Default.ApplicationStartTime is unchanged goes to the same
                // yyMMddHHmmss_操作ログ.csv.
                string FilePath = LogFilePath + "\\" + applicatinStartTime.ToString("yyMMddHHmmss") + "_" + "操作ログ.csv";

                // This check runs before the StreamWriter opens, because opening in append mode
                // creates the file. Checked afterwards, the file would always exist and the header
                // row would never be written.
                bool isExists = System.IO.File.Exists(FilePath);

                using (StreamWriter writer = new StreamWriter(FilePath, true, Encoding.GetEncoding("shift_jis")))
                {

                    if (!isExists)
                    {
                        /* ログファイルにヘッダ部追加 */
                        writer.WriteLine("日付,時刻,レベル,種別,内容");
                    }
                    else
                    {
                        //処理なし
                    }

                    // ログ追記
                    writer.WriteLine(string.Format("{0},{1},=\"{2}\",=\"{3}\",=\"{4}\"", DateTime.Now.ToString("yyyy/MM/dd"), DateTime.Now.ToString("HH:mm:ss"), level, type, message));

                    writer.Flush();
                    writer.Close();
                }

            }
            catch (Exception ex)
            {
                // With ctrl false, WriteLog does not call back into this method, so a failing
                // operation log cannot recurse.
                WriteLog(TraceLevel.Error, LogTypes.Other, ex.ToString(), false);
            }
        }


    }

}
