/*
 * Sends text commands to a sensor through SensorCommunicator, collects the reply, checks it, and
 * slices its fixed-position fields into the fields that the properties expose. SensorInstruct
 * takes a lock and dispatches on op to ReadInstruct, WriteInstruct or OrderInstruct. Each of these
 * calls SendMessage and then GetMessage, which leaves the reply in the shared paramValue,
 * paramValueHex and responseCode fields for the caller to parse. A finally block then clears
 * paramValue. Writes to seven listed settings are followed by a read of the same setting, so the
 * stored fields come from the sensor. Problems are shown through CommonDialog, logged through
 * LogManager and reported as ConstValue result codes, and exceptions in the instruct and firmware
 * methods are logged rather than rethrown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using SSMSettingTool.Utility;
using System.Diagnostics;
using SSMSettingTool.Navigator;
using SSMSettingTool.View;
using System.Configuration;

namespace SSMSettingTool.Manager
{
    /// <summary>
    /// Holds both the communication logic and the last values read from one sensor. Callers read
    /// the results through the properties after a SensorInstruct call returns a code.
    /// </summary>
    public class SensorManager
    {
        /// <summary>
        /// These are AppSettings keys, looked up by name each time a value is needed. A key that is
        /// missing or does not parse makes TryParse leave 0. For example, a missing RetryMax gives
        /// 0 attempts in SendMessage and GetMessage, and a missing APMax makes any non-zero access
        /// point count fail the scan check.
        /// </summary>
        private const string KeyWaitInterval = "WaitInterval";
        private const string KeyCurrentWMessage01 = "CurrentWMessage01";
        private const string KeyCurrentWMessage02 = "CurrentWMessage02";
        private const string KeyCurrentWMessage03 = "CurrentWMessage03";
        private const string KeyCurrentWMessage11 = "CurrentWMessage11";
        private const string KeyCurrentWMessage21 = "CurrentWMessage21";
        /// <summary>
        /// The setting under this key becomes currentMessage1 when the measurement reply carries
        /// code 21 in either message slot while U or M is at or below the NotDeterminedValue
        /// threshold.
        /// </summary>
        private const string KeyCurrentWMessage99 = "CurrentWMessage99";
        private const string KeyNotDeterminedValue = "NotDeterminedValue";
        private const string KeyRetryMax = "RetryMax";
        private const string KeyHIDVID = "HIDVID";
        private const string KeyHIDPID = "HIDPID";
        private const string KeyAPMax = "APMax";

        //parts
        private SensorCommunicator sensorCommunicator;
        /// <summary>
        /// This is assigned in the constructor after utilityTools has already been built.
        /// </summary>
        private LogManager logManager;
        private UtilityTools utilityTools;

        //view
        private ViewIds viewId;

        /// <summary>
        /// Holds the four characters at index 6 of the first report of a reply. It is reset at the
        /// start of each receive attempt, and at the end of GetMessage it is compared with
        /// ConstValue.RpNormal to decide success.
        /// </summary>
        private string responseCode;
        /// <summary>
        /// Holds the data part of the last reply, accumulated over all of its reports.
        /// ReadInstruct, OrderInstruct and the Check helpers parse it by fixed offsets. The finally
        /// blocks reset it to empty, so no later command parses a previous reply.
        /// </summary>
        private string paramValue;
        /// <summary>
        /// Holds the same reply data as a hex string, with two hex digits per byte, so its offsets
        /// and lengths are twice those in paramValue. It is used to pull out the passphrase bytes
        /// exactly as they were received.
        /// </summary>
        private string paramValueHex;
        /// <summary>
        /// This is read once in the constructor and is 0 if unset. Thread.Sleep uses it after every
        /// failed send or receive before the next attempt.
        /// </summary>
        private int waitInterval;//[MSec]センサ機器から返答が無い場合待機処理①
        /// <summary>
        /// This optional callback is set by RegistProgressHandler. OrderInstruct calls it with 60,
        /// 70 and 80 while it parses an SSID scan, and it is skipped when null.
        /// </summary>
        private Action<int> progressUpate;
        #region instructionResp

        //response params
        //read
        private string sensorID;
        /// <summary>
        /// This holds the first C_KATASHILI_LENGTH characters of the ReadKatashiki reply.
        /// </summary>
        private string sensorType;
        /// <summary>
        /// This is filled by either ReadServerAddress or ReadServerAddressUrl, whichever ran last.
        /// </summary>
        private string serverAddress;
        /// <summary>
        /// The network fields from isWps to dnsAddress are raw slices of the ReadNetwork reply:
        /// two-character flags and twelve-character addresses, stored without conversion.
        /// </summary>
        private string isWps;
        private string isDHCP;
        private string ipAddress;
        private string subNetMask;
        private string deffaultGateway;
        private string isDNS;
        private string dnsAddress;
        /// <summary>
        /// SSID scans append entries to this list, and no method in this class clears it, so
        /// repeated scans add to the same list.
        /// </summary>
        private List<AccessPointInfo> apList;
        private string ssid;
        private string encryptionType;
        /// <summary>
        /// This is the passphrase text cut from the ReadWirelessSecurity reply, using the length
        /// byte that follows the SSID and encryption type.
        /// </summary>
        private string passPhrase;
        /// <summary>
        /// This holds the same passphrase as hex digits, taken from paramValueHex with twice the
        /// length.
        /// </summary>
        private string passPhraseHex;
        /// <summary>
        /// This holds up to 64 raw bytes copied directly from the received reports in GetMessage
        /// when a reply spans two reports.
        /// </summary>
        private byte[] passPhraseB;
        /// <summary>
        /// This stores one of the four accepted measurement-type codes. OrderInstruct uses it to
        /// choose how the power totals are derived.
        /// </summary>
        private string measurementType;
        /// <summary>
        /// Each direction flag is one character of the ReadCurrentDirection reply, in the order L1,
        /// L2, U, M.
        /// </summary>
        private string currentDirectionL1;
        private string currentDirectionL2;
        private string currentDirectionU;
        private string currentDirectionM;
        /// <summary>
        /// The four currents are decoded from eight hex digits each in the current measurement
        /// reply.
        /// </summary>
        private float ampereL1;
        private float ampereL2;
        private float ampereU;
        private float ampereM;
        /// <summary>
        /// Each warning flag is one character, either C_HIGHLIGHT or C_NOT_HIGHLIGHT, taken from
        /// positions 32 to 35 of the measurement reply.
        /// </summary>
        private string currentWarningL1;
        private string currentWarningL2;
        private string currentWarningU;
        private string currentWarningM;
        /// <summary>
        /// These are the message texts looked up in AppSettings from the two-character codes at
        /// positions 36 and 38 of the measurement reply. They are empty for unknown codes.
        /// </summary>
        private string currentMessage1;
        private string currentMessage2;
        private string bodyFirmwareVersion;
        private string wirelessFirmwareVersion;
        /// <summary>
        /// This is set only when the status number has none of the eight error bits set.
        /// </summary>
        private string operatingStatus;
        //execute
        private string resultConnect;

        //fw
        string sensorFWUpdateFileName;
        /// <summary>
        /// Both file names are set by SetFWUpdataTarget. When a name is null or empty, the Exec
        /// methods for that target skip the step and return true.
        /// </summary>
        string wirelessFWUpdateFileName;

        //get and set
        public string SensorID { get { return sensorID != null ? sensorID : string.Empty; } set { sensorID = value; } }
        public string SensorType { get { return sensorType != null ? sensorType : string.Empty; } set { sensorType = value; } }
        public string ServerAddress { get { return serverAddress != null ? serverAddress : string.Empty; } set { serverAddress = value; } }
        public string IsWps { get { return isWps != null ? isWps : string.Empty; } set { isWps = value; } }
        public string IsDHCP { get { return isDHCP != null ? isDHCP : string.Empty; } set { isDHCP = value; } }
        public string IpAddress { get { return ipAddress != null ? ipAddress : string.Empty; } set { ipAddress = value; } }
        public string SubNetMask { get { return subNetMask != null ? subNetMask : string.Empty; } set { subNetMask = value; } }
        public string DeffaultGateway { get { return deffaultGateway != null ? deffaultGateway : string.Empty; } set { deffaultGateway = value; } }
        public string IsDNS { get { return isDNS != null ? isDNS : string.Empty; } set { isDNS = value; } }
        public string DnsAddress { get { return dnsAddress != null ? dnsAddress : string.Empty; } set { dnsAddress = value; } }
        /// <summary>
        /// This returns the live list rather than a copy, so changes made by the caller affect the
        /// list that later scans append to.
        /// </summary>
        public List<AccessPointInfo> AccessPointInfos { get { return apList; } }
        /// <summary>
        /// This count includes every entry appended by all scans so far.
        /// </summary>
        public int AccessPointNUm { get { return apList.Count; } }
        public string Ssid { get { return ssid != null ? ssid : string.Empty; } set { ssid = value; } }
        public string EncryptionType { get { return encryptionType != null ? encryptionType : string.Empty; } set { encryptionType = value; } }
        public string PassPhrase { get { return passPhrase != null ? passPhrase : string.Empty; } set { passPhrase = value; } }
        public string PassPhraseHex { get { return passPhraseHex != null ? passPhraseHex : string.Empty; } set { passPhraseHex = value; } }
        /// <summary>
        /// This returns the array stored by GetMessage itself, not a copy.
        /// </summary>
        public byte[] PassPhraseB { get { return passPhraseB; } set { passPhraseB = value; } }
        public string MeasurementType { get { return measurementType != null ? measurementType : string.Empty; } set { measurementType = value; } }
        public string CurrentDirectionL1 { get { return currentDirectionL1 != null ? currentDirectionL1 : string.Empty; } set { currentDirectionL1 = value; } }
        public string CurrentDirectionL2 { get { return currentDirectionL2 != null ? currentDirectionL2 : string.Empty; } set { currentDirectionL2 = value; } }
        public string CurrentDirectionU { get { return currentDirectionU != null ? currentDirectionU : string.Empty; } set { currentDirectionU = value; } }
        public string CurrentDirectionM { get { return currentDirectionM != null ? currentDirectionM : string.Empty; } set { currentDirectionM = value; } }
        public float AmpereL1 { get { return ampereL1; } set { ampereL1 = value; } }
        public float AmpereL2 { get { return ampereL2; } set { ampereL2 = value; } }
        public float AmpereU { get { return ampereU; } set { ampereU = value; } }
        public float AmpereM { get { return ampereM; } set { ampereM = value; } }
        public string CurrentWarningL1 { get { return currentWarningL1 != null ? currentWarningL1 : string.Empty; } set { currentWarningL1 = value; } }
        public string CurrentWarningL2 { get { return currentWarningL2 != null ? currentWarningL2 : string.Empty; } set { currentWarningL2 = value; } }
        public string CurrentWarningU { get { return currentWarningU != null ? currentWarningU : string.Empty; } set { currentWarningU = value; } }
        public string CurrentWarningM { get { return currentWarningM != null ? currentWarningM : string.Empty; } set { currentWarningM = value; } }
        public string CurrentMessage1 { get { return currentMessage1 != null ? currentMessage1 : string.Empty; } set { currentMessage1 = value; } }
        public string CurrentMessage2 { get { return currentMessage2 != null ? currentMessage2 : string.Empty; } set { currentMessage2 = value; } }
        public string BodyFirmwareVersion { get { return bodyFirmwareVersion != null ? bodyFirmwareVersion : string.Empty; } set { bodyFirmwareVersion = value; } }
        public string WirelessFirmwareVersion { get { return wirelessFirmwareVersion != null ? wirelessFirmwareVersion : string.Empty; } set { wirelessFirmwareVersion = value; } }
        public string OperatingStatus { get { return operatingStatus != null ? operatingStatus : string.Empty; } set { operatingStatus = value; } }
        public string ResultConnect { get { return resultConnect != null ? resultConnect : string.Empty; } set { resultConnect = value; } }
        /// <summary>
        /// This uses the field declared further down in the stInherentValueMember region. It is
        /// copied over by SetSensorSetting.
        /// </summary>
        public string ServerAddressIniFile { get { return serverAddressIniFile != null ? serverAddressIniFile : string.Empty; } set { serverAddressIniFile = value; } }

        #endregion instructionResp

        #region stInherentValueMember
        /// <summary>
        /// The three time stamps are not set in this class except when SetSensorSetting copies them
        /// from another instance.
        /// </summary>
        public DateTime SensorIDGetTime;
        public DateTime SettingTime;
        public DateTime CurrentCheckTime;
        /// <summary>
        /// These four power values are products of currents and ConstValue.C_FIX_VOLTAGE. The
        /// current-measurement branch of OrderInstruct sets them according to MeasurementType.
        /// </summary>
        public float Kaiden;
        public float Uriden;
        public float Hatsuden;
        public float Syouhi;
        /// <summary>
        /// This flag is true when the measurement reply took the code-21 and below-threshold path,
        /// and false on every other successful measurement.
        /// </summary>
        public bool DeterminedFlag;
        private string serverAddressIniFile;
        #endregion stInherentValueMember

        /// <summary>
        /// This is marked volatile so a thread polling it sees the true value that SetSensorSetting
        /// writes from another thread.
        /// </summary>
        public volatile bool TakingOverFlag = false;
        public bool SettingLogOutputFlag = false;

        /// <summary>
        /// SensorInstruct locks on this object so that one command exchange at a time goes through
        /// the shared reply fields.
        /// </summary>
        private object syncObject = new object();

        // Constructor
        public SensorManager(SensorCommunicator sc, LogManager logManager, ViewIds viewId)
        {
            utilityTools = new UtilityTools(this.logManager);
            this.sensorCommunicator = sc;
            this.logManager = logManager;
            this.viewId = viewId;
            // The list starts empty so that AccessPointNUm and AccessPointInfos work before any
            // scan.
            apList = new List<AccessPointInfo>();
            // The value is read once here, so changing WaitInterval later has no effect on this
            // instance.
            int.TryParse(System.Configuration.ConfigurationSettings.AppSettings[KeyWaitInterval], out waitInterval);
        }

        /// <summary>
        /// This returns the code from the method it dispatches to. The local ret is returned only
        /// when that method throws past its own catch, in which case the caller sees C_GET_NORMAL.
        /// </summary>
        public int SensorInstruct(int op, string command, string data)//send for sensor
        {
            int ret = ConstValue.C_GET_NORMAL;
            // The lock is reentrant for the thread that holds it, so WriteInstruct can call
            // SensorInstruct again for its re-read without deadlocking.
            lock (syncObject)
            {
                try
                {
                    // Any op that is neither C_COMMAND_READ nor C_COMMAND_WRITE is treated as an
                    // operation command.
                    if (op == ConstValue.C_COMMAND_READ)
                    {
                        #region read
                        return ReadInstruct(command);
                        #endregion read
                    }
                    else if (op == ConstValue.C_COMMAND_WRITE)
                    {
                        #region write
                        return WriteInstruct(command, data);
                        #endregion write
                    }
                    else
                    {
                        #region op
                        return OrderInstruct(command);
                        #endregion op
                    }
                }
                catch (Exception e)
                {
                    logManager.WriteLog(TraceLevel.Error, LogTypes.Status, e.ToString(), true);
                }
                finally
                {
                    // This runs after the return value has been computed, so the reply is cleared
                    // even on a normal return.
                    paramValue = string.Empty;
                }
            }
            return ret;
        }

        /// <summary>
        /// Sends a read command, receives the reply, checks that the command is known, and then
        /// parses paramValue for the matching command. A known command with no branch here, such as
        /// ReadWirelessModule, is accepted without storing anything. An exception such as a
        /// Substring beyond a short reply is logged, and the method still returns C_GET_NORMAL.
        /// </summary>
        public int ReadInstruct(string command)
        {
            try
            {
                // A transport failure shows the generic SensorError dialog and returns
                // C_DATA_GET_ERROR. Content problems further down return C_READ_DATA_ERROR
                // instead, so callers can tell the two apart.
                if (!SendMessage(command))
                {
                    CommonDialog errDlg = new CommonDialog(viewId, logManager, NotifyResultTypes.SensorError, string.Empty);
                    errDlg.ShowDialog();
                    return ConstValue.C_DATA_GET_ERROR;
                }

                // GetMessage also returns false when the sensor answers with a response code other
                // than RpNormal, so a refusal by the sensor lands here too.
                if (!GetMessage(command))
                {
                    CommonDialog errDlg = new CommonDialog(viewId, logManager, NotifyResultTypes.SensorError, string.Empty);
                    errDlg.ShowDialog();
                    return ConstValue.C_DATA_GET_ERROR;
                }

                // CheckResponseLength shows its own data-error dialog, so none is shown here.
                if (!CheckResponseLength(command))
                {
                    return ConstValue.C_READ_DATA_ERROR;
                }

                if (command == ConstValue.ReadMeasurementType)
                {
                    #region 1 -- measurementType
                    // The measurement type is stored only when its first C_MEASURE_TYPE_LENGTH
                    // characters equal one of the four known codes. Anything else keeps the
                    // previous value and reports a data error.
                    if (paramValue.Substring(0, ConstValue.C_MEASURE_TYPE_LENGTH) != ConstValue.C_MEASURE_TYPE_NOTSET
                        && paramValue.Substring(0, ConstValue.C_MEASURE_TYPE_LENGTH) != ConstValue.C_MEASURE_TYPE_NOTHING
                        && paramValue.Substring(0, ConstValue.C_MEASURE_TYPE_LENGTH) != ConstValue.C_MEASURE_TYPE_CONNECT_END
                        && paramValue.Substring(0, ConstValue.C_MEASURE_TYPE_LENGTH) != ConstValue.C_MEASURE_TYPE_CONNECT_FRONT)
                    {
                        DisplayDataErrorDialog(string.Format("センサから正しい計測タイプが取得できませんでした。センサ情報が表示できません。取得値：{0}", paramValue));
                        return ConstValue.C_READ_DATA_ERROR;
                    }

                    this.measurementType = paramValue.Substring(0, ConstValue.C_MEASURE_TYPE_LENGTH);
                    #endregion 1 -- measurementType
                }
                else if (command == ConstValue.ReadCurrentDirection)
                {
                    #region 2 -- currentDirection
                    bool checkFlag = true;
                    // The first four characters must each be C_CURRENT_REVERSE or
                    // C_CURRENT_NOT_REVERSE. The first bad one stops the check, and none of the
                    // four directions is then updated.
                    for (int i = 0; i < 4; i++)
                    {
                        if (paramValue.Substring(i, 1) != ConstValue.C_CURRENT_REVERSE
                            && paramValue.Substring(i, 1) != ConstValue.C_CURRENT_NOT_REVERSE)
                        {
                            checkFlag = false;
                            break;
                        }
                    }
                    if (checkFlag)
                    {
                        this.currentDirectionL1 = paramValue.Substring(0, 1);
                        this.currentDirectionL2 = paramValue.Substring(1, 1);
                        this.currentDirectionU = paramValue.Substring(2, 1);
                        this.currentDirectionM = paramValue.Substring(3, 1);
                    }
                    else
                    {
                        DisplayDataErrorDialog(string.Format("センサから正しい電流方向が取得できませんでした。センサ情報が表示できません。取得値：{0}", paramValue));
                        return ConstValue.C_READ_DATA_ERROR;
                    }
                    #endregion 2 -- currentDirection
                }
                else if (command == ConstValue.ReadSensorID)
                {
                    #region 3 -- sensorID
                    // An ID slice that IsNullString accepts is stored as an empty ID. Otherwise
                    // the first C_ID_LENGTH characters are kept exactly as received, with no
                    // trimming.
                    if (utilityTools.IsNullString(paramValue.Substring(0, ConstValue.C_ID_LENGTH)))
                    {
                        //include \0
                        this.sensorID = "";
                    }
                    else
                    {
                        this.sensorID = String.IsNullOrEmpty(paramValue) ? string.Empty : paramValue.Substring(0, ConstValue.C_ID_LENGTH);
                    }

                    #endregion 3 -- sensorID
                }
                else if (command == ConstValue.ReadServerAddress)
                {
                    #region 4 -- serverAddressIP
                    // The IP form keeps any padding characters, while the URL branch below removes
                    // NUL characters. Both write the same serverAddress field.
                    this.serverAddress = String.IsNullOrEmpty(paramValue) ? string.Empty : paramValue.Substring(0, ConstValue.C_ADDRESS_LENGTH);
                    #endregion 4 -- serverAddress
                }
                else if (command == ConstValue.ReadServerAddressUrl)
                {
                    #region 4 -- serverAddressUrl
                    this.serverAddress = String.IsNullOrEmpty(paramValue) ? string.Empty : paramValue.Substring(0, ConstValue.C_ADDRESS_URL_LENGTH).Replace("\0", "");
                    #endregion 4 -- serverAddressUrl
                }
                else if (command == ConstValue.ReadNetwork)
                {
                    #region 5 -- network
                    // The reply layout is as follows: 0-1 WPS or manual flag, 2-3 DHCP flag, 4-15
                    // IP, 16-27 mask, 28-39 gateway, 40-41 DNS flag, 42-53 DNS address. A reply
                    // shorter than 54 characters throws in Substring, and the catch block logs it.
                    bool checkFlag = true;
                    //wps?
                    if (paramValue.Substring(0, 2) != ConstValue.C_MANUAL_SETTING

                        && paramValue.Substring(0, 2) != ConstValue.C_WPS_SETTING)
                    {
                        checkFlag = false;
                    }

                    //dhcp?
                    if (paramValue.Substring(2, 2) != ConstValue.C_VALID_DHCP
                        && paramValue.Substring(2, 2) != ConstValue.C_INVALID_DHCP)
                    {
                        checkFlag = false;
                    }
                    //DNS?
                    else if (paramValue.Substring(40, 2) != ConstValue.C_VALID_DNS
                        && paramValue.Substring(40, 2) != ConstValue.C_INVALID_DNS)
                    {
                        checkFlag = false;
                    }


                    // All seven fields are replaced together, or none of them is, so the stored
                    // network settings never mix old and new values.
                    if (checkFlag)
                    {
                        this.isWps = paramValue.Substring(0, 2);
                        this.isDHCP = paramValue.Substring(2, 2);
                        this.ipAddress = paramValue.Substring(4, 12);
                        this.subNetMask = paramValue.Substring(16, 12);
                        this.deffaultGateway = paramValue.Substring(28, 12);
                        this.isDNS = paramValue.Substring(40, 2);
                        this.dnsAddress = paramValue.Substring(42, 12);
                    }
                    else
                    {
                        DisplayDataErrorDialog(string.Format("センサから正しいネットワーク設定が取得できませんでした。センサ情報が表示できません。取得値：{0}", paramValue));
                        return ConstValue.C_READ_DATA_ERROR;
                    }
                    #endregion 5 -- network
                }
                else if (command == ConstValue.ReadWirelessSecurity)
                {
                    #region 6 -- security
                    // The reply layout is as follows: 0-31 SSID padded with NUL, 32-33 encryption
                    // type, then a length byte followed by the passphrase. Only the first 34
                    // characters, the SSID and encryption type, ever reach the log through
                    // MaskSecurityData.
                    bool checkFlag = true;

                    //ssid
                    string temporarily = paramValue.Substring(0, 32).Replace("\0", String.Empty);
                    // The SSID is checked with its NUL padding removed: each remaining character
                    // must fall between C_COMPLETION_SPACE and C_COMPLETION_7E as IsInRange tests
                    // it. An all-NUL SSID leaves an empty string for that test.
                    if (temporarily == null || !utilityTools.IsInRange(temporarily, ConstValue.C_COMPLETION_SPACE, ConstValue.C_COMPLETION_7E))
                    {
                        DisplayDataErrorDialog(string.Format("センサから正しい無線セキュリティ設定が取得できませんでした(SSID)。センサ情報が表示できません。取得値：{0}", MaskSecurityData(paramValue, 34)));
                        checkFlag = false;
                    }
                    else
                    {
                        //Encryption
                        if (paramValue.Substring(32, 2) != ConstValue.C_OPEN_NOR
                            && paramValue.Substring(32, 2) != ConstValue.C_OPEN_WEP
                            && paramValue.Substring(32, 2) != ConstValue.C_WPA_PSK_TKIP
                            && paramValue.Substring(32, 2) != ConstValue.C_WPA_PSK_AES
                            && paramValue.Substring(32, 2) != ConstValue.C_WPA2_PSK_TKIP
                            && paramValue.Substring(32, 2) != ConstValue.C_WPA2_PSK_AES)
                        {
                            DisplayDataErrorDialog(string.Format("センサから正しい無線セキュリティ設定が取得できませんでした(暗号化タイプ)。センサ情報が表示できません。取得値：{0}", MaskSecurityData(paramValue, 34)));
                            checkFlag = false;
                        }
                    }


                    if (checkFlag)
                    {
                        // The stored SSID keeps its NUL padding; only the check above used the
                        // stripped copy.
                        this.ssid = paramValue.Substring(0, 32);
                        this.encryptionType = paramValue.Substring(32, 2);

                        // The first byte of the text after the SSID and type is used as the
                        // passphrase length.
                        byte[] byteTemp = Encoding.Default.GetBytes(utilityTools.MidB(paramValue, 35, 64));
                        this.passPhrase = utilityTools.MidB(paramValue, 36, byteTemp[0]);
                        // The hex start 71 is 2×36−1, the first hex digit of byte 36 when
                        // positions count from 1 and every byte takes two digits. For example, a
                        // length byte of 8 takes 8 characters from position 36 and 16 hex digits
                        // from 71.
                        this.passPhraseHex = utilityTools.MidB(paramValueHex, 71, byteTemp[0] * 2);
                    }
                    else
                    {
                        return ConstValue.C_READ_DATA_ERROR;
                    }
                    #endregion 6 -- security
                }
                else if (command == ConstValue.ReadKatashiki)
                {
                    #region 7 -- katashiki
                    this.sensorType = String.IsNullOrEmpty(paramValue) ? string.Empty : paramValue.Substring(0, ConstValue.C_KATASHILI_LENGTH);
                    #endregion 7 -- katashiki
                }
                else if (command == ConstValue.ReadFwVersion)
                {
                    #region 10 -- fw version
                    this.bodyFirmwareVersion = String.IsNullOrEmpty(paramValue) ? string.Empty : paramValue.Substring(0, ConstValue.C_FVERSION_LENGTH);
                    #endregion 10 -- fw version
                }
                else if (command == ConstValue.ReadWirelessVersion)
                {
                    #region 11 -- wireless version
                    this.wirelessFirmwareVersion = String.IsNullOrEmpty(paramValue) ? string.Empty : paramValue.Substring(0, ConstValue.C_WVERSION_LENGTH);
                    #endregion 11 -- wireless version
                }
                else if (command == ConstValue.ReadOperatingStatus)
                {
                    #region 12 -- operating status
                    // The status text is parsed as a decimal integer and tested against eight
                    // error bit masks. Text that does not parse, or a number with any of those
                    // bits set, is reported as a sensor status error with the raw value.
                    bool checkFlag = true;

                    int errorNo = 0;
                    if (!int.TryParse(paramValue.Substring(0, ConstValue.C_STATUS_LENGTH), out errorNo))
                        checkFlag = false;
                    else
                    {
                        //check error no
                        if ((errorNo & ConstValue.C_ERR_WIRLESS_MODULE) == 0
                            && (errorNo & ConstValue.C_ERR_ERPROM) == 0
                            && (errorNo & ConstValue.C_ERR_MEASURMENT) == 0
                            && (errorNo & ConstValue.C_ERR_RTC) == 0
                            && (errorNo & ConstValue.C_ERR_RFU5) == 0
                            && (errorNo & ConstValue.C_ERR_RFU6) == 0
                            && (errorNo & ConstValue.C_ERR_RFU7) == 0
                            && (errorNo & ConstValue.C_ERR_RFU8) == 0)
                        { }
                        else
                        {
                            checkFlag = false;
                        }
                    }

                    if (checkFlag)
                    {
                        this.operatingStatus = paramValue.Substring(0, ConstValue.C_STATUS_LENGTH);
                    }
                    else
                    {
                        // This branch uses the SonsorStatusError dialog type and passes the raw
                        // reply to it, unlike the data-error dialog that the other read checks
                        // use.
                        CommonDialog errDlg = new CommonDialog(viewId, logManager, NotifyResultTypes.SonsorStatusError, paramValue);
                        errDlg.ShowDialog();
                        logManager.WriteLog(TraceLevel.Error, LogTypes.Response, string.Format("センサの動作状態が異常です。取得値：{0}", paramValue), false);
                        return ConstValue.C_READ_DATA_ERROR;
                    }
                    #endregion 12 -- operating status
                }
            }
            catch (Exception e)
            {
                logManager.WriteLog(TraceLevel.Error, LogTypes.Status, e.ToString(), true);
            }
            finally
            {
                paramValue = string.Empty;
            }
            return ConstValue.C_GET_NORMAL;
        }

        /// <summary>
        /// Sends the command code with its data appended and waits for the reply to the command
        /// code alone. The reply content is not checked here. For the seven listed settings a read
        /// follows, and its result code is discarded: a failing re-read shows its own dialog, but
        /// this method still returns C_GET_NORMAL.
        /// </summary>
        public int WriteInstruct(string command, string data)//send/get
        {
            try
            {
                if (!SendMessage(command + data))
                {
                    CommonDialog errDlg = new CommonDialog(viewId, logManager, NotifyResultTypes.SensorError, string.Empty);
                    errDlg.ShowDialog();
                    return ConstValue.C_DATA_GET_ERROR;
                }

                if (!GetMessage(command))
                {
                    CommonDialog errDlg = new CommonDialog(viewId, logManager, NotifyResultTypes.SensorError, string.Empty);
                    errDlg.ShowDialog();
                    return ConstValue.C_DATA_GET_ERROR;
                }

                //条件により再読み込みで対応
                if (command == ConstValue.WriteMeasurementType)
                {
                    //再読込み
                    this.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadMeasurementType, string.Empty);
                }
                else if (command == ConstValue.WriteCurrentDirection)
                {
                    this.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadCurrentDirection, string.Empty);
                }
                else if (command == ConstValue.WriteSensorID)
                {
                    //再読込み
                    this.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadSensorID, string.Empty);
                }
                else if (command == ConstValue.WriteServerAddress)
                {
                    //再読込み
                    this.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadServerAddress, string.Empty);
                }
                else if (command == ConstValue.WriteServerAddressUrl)
                {
                    //再読込み
                    this.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadServerAddressUrl, string.Empty);
                }
                else if (command == ConstValue.WriteNetwork)
                {
                    //再読込
                    this.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadNetwork, string.Empty);
                }
                else if (command == ConstValue.WriteWirelessSecurity)
                {
                    //再読込
                    this.SensorInstruct(ConstValue.C_COMMAND_READ, ConstValue.ReadWirelessSecurity, string.Empty);
                }

            }
            catch (Exception e)
            {
                logManager.WriteLog(TraceLevel.Error, LogTypes.Status, e.ToString(), true);
            }

            return ConstValue.C_GET_NORMAL;
        }

        /// <summary>
        /// Runs an operation command in the same order as a read: send, receive, known-command
        /// check, then CheckExecResult for commands that report OK or not. Only the SSID scan, the
        /// wireless connection test and the current measurement are parsed further.
        /// </summary>
        public int OrderInstruct(string command)
        {
            try
            {
                if (!SendMessage(command))
                {
                    CommonDialog errDlg = new CommonDialog(viewId, logManager, NotifyResultTypes.SensorError, string.Empty);
                    errDlg.ShowDialog();
                    return ConstValue.C_DATA_GET_ERROR;
                }
                if (!GetMessage(command))
                {
                    CommonDialog errDlg = new CommonDialog(viewId, logManager, NotifyResultTypes.SensorError, string.Empty);
                    errDlg.ShowDialog();
                    return ConstValue.C_DATA_GET_ERROR;
                }

                if (!CheckResponseLength(command))
                {
                    return ConstValue.C_READ_DATA_ERROR;
                }

                // A result other than OK for reset, initial or firmware-transition commands
                // returns an error with no dialog shown here.
                if (!CheckExecResult(command))
                    return ConstValue.C_READ_DATA_ERROR;

                if (command == ConstValue.OpSSIDScan)
                {
                    if (progressUpate != null) progressUpate.Invoke(60);

                    int apNum = 0;
                    // The first two characters give the number of access points. A count that does
                    // not parse becomes 0, and the scan then adds nothing and reports success.
                    int.TryParse(String.IsNullOrEmpty(paramValue) ? "" : paramValue.Substring(0, 2), out apNum);

                    int apMax = 0;
                    int.TryParse(System.Configuration.ConfigurationSettings.AppSettings[KeyAPMax], out apMax);

                    // For example, with apNum 3 the reply must be at least C_SSID_SCAN_LENGTH1
                    // plus three times C_SSID_SCAN_LENGTH2 characters long, so every record slice
                    // below stays within the string.
                    if (apNum > apMax || paramValue.Length < ConstValue.C_SSID_SCAN_LENGTH1 + (apNum * ConstValue.C_SSID_SCAN_LENGTH2))
                    {
                        DisplayDataErrorDialog(string.Format("センサから正しいSSID検索実行結果が取得できませんでした(件数不一致)。センサ情報が表示できません。取得値：{0}", string.IsNullOrEmpty(paramValue) ? "" : paramValue));
                        return ConstValue.C_READ_DATA_ERROR;
                    }

                    if (progressUpate != null) progressUpate.Invoke(70);

                    // The two-character count is skipped, and the records follow back to back.
                    string apInfo = paramValue.Substring(2, apNum * ConstValue.C_SSID_SCAN_LENGTH2);

                    for (int i = 0; i < apNum; i++)
                    {
                        // The record layout is as follows: 0-1 mode, 2-3 channel, 4-5 RSSI, 6-9
                        // data rate, 10-11 encryption and auth mode, 12-23 BSSID, 24-55 SSID
                        // padded with NUL.
                        string dataSearch = apInfo.Substring(i * ConstValue.C_SSID_SCAN_LENGTH2, ConstValue.C_SSID_SCAN_LENGTH2);
                        string mode = dataSearch.Substring(0, 2);
                        string channel = dataSearch.Substring(2, 2);
                        string rssi = dataSearch.Substring(4, 2);
                        string datarate = dataSearch.Substring(6, 4);
                        string enc_auth_mode = dataSearch.Substring(10, 2);
                        string bssid = dataSearch.Substring(12, 12);
                        string ssid = dataSearch.Substring(24, 32).Replace("\0", string.Empty);

                        // Any invalid record ends the scan with an error. Records before it that
                        // already passed stay in apList.
                        if (mode != ConstValue.C_SSID_MODE00 && mode != ConstValue.C_SSID_MODE01)
                        {
                            DisplayDataErrorDialog(string.Format("センサから正しいSSID検索実行結果が取得できませんでした(Mode異常)。センサ情報が表示できません。取得値：{0}", string.IsNullOrEmpty(paramValue) ? "" : paramValue));
                            return ConstValue.C_READ_DATA_ERROR;
                        }

                        if (!utilityTools.IsNumeric(channel))
                        {
                            DisplayDataErrorDialog(string.Format("センサから正しいSSID検索実行結果が取得できませんでした(Channel異常)。センサ情報が表示できません。取得値：{0}", string.IsNullOrEmpty(paramValue) ? "" : paramValue));
                            return ConstValue.C_READ_DATA_ERROR;
                        }
                        else
                        {
                            // Channel, RSSI and data rate must each parse as numbers and lie
                            // within their ConstValue MIN and MAX bounds, inclusive at both ends.
                            if (int.Parse(channel) < ConstValue.C_SSID_CHANNEL_MIN || int.Parse(channel) > ConstValue.C_SSID_CHANNEL_MAX)
                            {
                                DisplayDataErrorDialog(string.Format("センサから正しいSSID検索実行結果が取得できませんでした(Channel異常)。センサ情報が表示できません。取得値：{0}", string.IsNullOrEmpty(paramValue) ? "" : paramValue));
                                return ConstValue.C_READ_DATA_ERROR;
                            }
                        }

                        if (!utilityTools.IsNumeric(rssi))
                        {
                            DisplayDataErrorDialog(string.Format("センサから正しいSSID検索実行結果が取得できませんでした(Rssi異常)。センサ情報が表示できません。取得値：{0}", string.IsNullOrEmpty(paramValue) ? "" : paramValue));
                            return ConstValue.C_READ_DATA_ERROR;
                        }
                        else
                        {
                            if (int.Parse(rssi) < ConstValue.C_SSID_RSSI_MIN || int.Parse(rssi) > ConstValue.C_SSID_RSSI_MAX)
                            {
                                DisplayDataErrorDialog(string.Format("センサから正しいSSID検索実行結果が取得できませんでした(Rssi異常)。センサ情報が表示できません。取得値：{0}", string.IsNullOrEmpty(paramValue) ? "" : paramValue));
                                return ConstValue.C_READ_DATA_ERROR;
                            }
                        }

                        if (!utilityTools.IsNumeric(datarate))
                        {
                            DisplayDataErrorDialog(string.Format("センサから正しいSSID検索実行結果が取得できませんでした(datarate異常)。センサ情報が表示できません。取得値：{0}", string.IsNullOrEmpty(paramValue) ? "" : paramValue));
                            return ConstValue.C_READ_DATA_ERROR;
                        }
                        else
                        {
                            if (int.Parse(datarate) < ConstValue.C_SSID_RATE_MIN || int.Parse(datarate) > ConstValue.C_SSID_RATE_MAX)
                            {
                                DisplayDataErrorDialog(string.Format("センサから正しいSSID検索実行結果が取得できませんでした(datarate異常)。センサ情報が表示できません。取得値：{0}", string.IsNullOrEmpty(paramValue) ? "" : paramValue));
                                return ConstValue.C_READ_DATA_ERROR;
                            }
                        }

                        if (enc_auth_mode != ConstValue.C_SSID_AUTH_MODE00
                            && enc_auth_mode != ConstValue.C_SSID_AUTH_MODE01
                            && enc_auth_mode != ConstValue.C_SSID_AUTH_MODE02
                            && enc_auth_mode != ConstValue.C_SSID_AUTH_MODE03
                            && enc_auth_mode != ConstValue.C_SSID_AUTH_MODE04
                            && enc_auth_mode != ConstValue.C_SSID_AUTH_MODE05)
                        {
                            DisplayDataErrorDialog(string.Format("センサから正しいSSID検索実行結果が取得できませんでした(enc_auth_mode異常)。センサ情報が表示できません。取得値：{0}", string.IsNullOrEmpty(paramValue) ? "" : paramValue));
                            return ConstValue.C_READ_DATA_ERROR;
                        }

                        // The BSSID has to pass UtilityTools.isEn before the record is accepted.
                        if (!utilityTools.isEn(bssid))
                        {
                            DisplayDataErrorDialog(string.Format("センサから正しいSSID検索実行結果が取得できませんでした(bssid異常)。センサ情報が表示できません。取得値：{0}", string.IsNullOrEmpty(paramValue) ? "" : paramValue));
                            return ConstValue.C_READ_DATA_ERROR;
                        }

                        // A record whose SSID is all NUL is skipped silently: it is neither added
                        // nor treated as an error.
                        if (ssid.Length > 0)
                        {
                            if (!utilityTools.isAsciiAll(ssid))
                            {

                                DisplayDataErrorDialog(string.Format("センサから正しいSSID検索実行結果が取得できませんでした(ssid異常)。センサ情報が表示できません。取得値：{0}", string.IsNullOrEmpty(paramValue) ? "" : paramValue));
                                return ConstValue.C_READ_DATA_ERROR;
                            }
                            else
                            {
                                this.apList.Add(new AccessPointInfo(mode, channel, rssi, datarate, enc_auth_mode, bssid, ssid));
                            }
                        }
                    }

                    if (progressUpate != null) progressUpate.Invoke(80);
                }
                else if (command == ConstValue.OpConnectWireless)
                {
                    // The connection-test result is stored raw for the caller to interpret.
                    this.resultConnect = String.IsNullOrEmpty(paramValue) ? "" : paramValue.Substring(0, ConstValue.C_CONNECT_TEST_LENGTH);
                }
                else if (command == ConstValue.OpCurrentMeasurement)
                {
                    #region 16 -- current measurement
                    // The reply layout is as follows: four currents of eight hex digits each for
                    // L1, L2, U and M, then four warning characters at 32-35 and two two-character
                    // message codes at 36-39. BitConverter.ToSingle reads the decoded bytes in the
                    // platform's byte order.
                    bool checkFlag = true;

                    float resultL1 = BitConverter.ToSingle(utilityTools.HexStringToBytes(paramValue.Substring(0, 8)), 0);

                    float resultL2 = BitConverter.ToSingle(utilityTools.HexStringToBytes(paramValue.Substring(8, 8)), 0);

                    float resultU = BitConverter.ToSingle(utilityTools.HexStringToBytes(paramValue.Substring(16, 8)), 0);

                    float resultM = BitConverter.ToSingle(utilityTools.HexStringToBytes(paramValue.Substring(24, 8)), 0);


                    // If any warning character is neither C_HIGHLIGHT nor C_NOT_HIGHLIGHT, no
                    // current, warning, message or power value is updated.
                    if ((paramValue.Substring(32, 1) != ConstValue.C_HIGHLIGHT && paramValue.Substring(32, 1) != ConstValue.C_NOT_HIGHLIGHT)
                        || (paramValue.Substring(33, 1) != ConstValue.C_HIGHLIGHT && paramValue.Substring(33, 1) != ConstValue.C_NOT_HIGHLIGHT)
                        || (paramValue.Substring(34, 1) != ConstValue.C_HIGHLIGHT && paramValue.Substring(34, 1) != ConstValue.C_NOT_HIGHLIGHT)
                        || (paramValue.Substring(35, 1) != ConstValue.C_HIGHLIGHT && paramValue.Substring(35, 1) != ConstValue.C_NOT_HIGHLIGHT)
                        )
                    {
                        checkFlag = false;
                    }

                    if (checkFlag)
                    {
                        this.ampereL1 = resultL1;
                        this.ampereL2 = resultL2;
                        this.ampereU = resultU;
                        this.ampereM = resultM;
                        this.currentWarningL1 = paramValue.Substring(32, 1);
                        this.currentWarningL2 = paramValue.Substring(33, 1);
                        this.currentWarningU = paramValue.Substring(34, 1);
                        this.currentWarningM = paramValue.Substring(35, 1);

                        float notDeterminedValue;
                        // The threshold is read on each measurement and is 0 when unset.
                        float.TryParse(System.Configuration.ConfigurationSettings.AppSettings[KeyNotDeterminedValue], out notDeterminedValue);

                        // For example, with code 21 in the second slot, AmpereU 0.0 and a
                        // threshold of 0, the condition 0.0 <= 0 holds. The message-99 text is
                        // shown, the second message is cleared and DeterminedFlag is set.
                        if ((paramValue.Substring(36, 2) == ConstValue.C_CURRENT_WMESSAGE_21
                            || paramValue.Substring(38, 2) == ConstValue.C_CURRENT_WMESSAGE_21)
                            && (this.ampereU <= notDeterminedValue || this.ampereM <= notDeterminedValue))
                        {
                            //未確立です。
                            this.currentMessage1 = System.Configuration.ConfigurationSettings.AppSettings[KeyCurrentWMessage99];
                            this.currentMessage2 = "";
                            this.DeterminedFlag = true;
                        }
                        else
                        {

                            this.DeterminedFlag = false;

                            // Each slot is mapped on its own: codes 01, 02, 03, 11 and 21 select
                            // their AppSettings text, and any other code gives an empty message.
                            if (paramValue.Substring(36, 2) == ConstValue.C_CURRENT_WMESSAGE_01)
                            {
                                this.currentMessage1 = System.Configuration.ConfigurationSettings.AppSettings[KeyCurrentWMessage01];
                            }
                            else if (paramValue.Substring(36, 2) == ConstValue.C_CURRENT_WMESSAGE_02)
                            {
                                this.currentMessage1 = System.Configuration.ConfigurationSettings.AppSettings[KeyCurrentWMessage02];
                            }
                            else if (paramValue.Substring(36, 2) == ConstValue.C_CURRENT_WMESSAGE_03)
                            {
                                this.currentMessage1 = System.Configuration.ConfigurationSettings.AppSettings[KeyCurrentWMessage03];
                            }
                            else if (paramValue.Substring(36, 2) == ConstValue.C_CURRENT_WMESSAGE_11)
                            {
                                this.currentMessage1 = System.Configuration.ConfigurationSettings.AppSettings[KeyCurrentWMessage11];
                            }
                            else if (paramValue.Substring(36, 2) == ConstValue.C_CURRENT_WMESSAGE_21)
                            {
                                this.currentMessage1 = System.Configuration.ConfigurationSettings.AppSettings[KeyCurrentWMessage21];
                            }
                            else
                            {
                                this.currentMessage1 = "";
                            }

                            if (paramValue.Substring(38, 2) == ConstValue.C_CURRENT_WMESSAGE_01)
                            {
                                this.currentMessage2 = System.Configuration.ConfigurationSettings.AppSettings[KeyCurrentWMessage01];
                            }
                            else if (paramValue.Substring(38, 2) == ConstValue.C_CURRENT_WMESSAGE_02)
                            {
                                this.currentMessage2 = System.Configuration.ConfigurationSettings.AppSettings[KeyCurrentWMessage02];
                            }
                            else if (paramValue.Substring(38, 2) == ConstValue.C_CURRENT_WMESSAGE_03)
                            {
                                this.currentMessage2 = System.Configuration.ConfigurationSettings.AppSettings[KeyCurrentWMessage03];
                            }
                            else if (paramValue.Substring(38, 2) == ConstValue.C_CURRENT_WMESSAGE_11)
                            {
                                this.currentMessage2 = System.Configuration.ConfigurationSettings.AppSettings[KeyCurrentWMessage11];
                            }
                            else if (paramValue.Substring(38, 2) == ConstValue.C_CURRENT_WMESSAGE_21)
                            {
                                this.currentMessage2 = System.Configuration.ConfigurationSettings.AppSettings[KeyCurrentWMessage21];
                            }
                            else
                            {
                                this.currentMessage2 = "";
                            }
                        }

                        // The branch follows the last stored measurement type, not one sent with
                        // this reply. Here positive L1 and L2 currents count as bought power,
                        // negative ones as sold, and U plus M as generated. With V as
                        // C_FIX_VOLTAGE, L1 5, L2 -2, U 3 and M 0 give Kaiden 5V, Uriden 2V,
                        // Hatsuden 3V and Syouhi 3V+5V−2V = 6V.
                        if (this.MeasurementType == ConstValue.C_MEASURE_TYPE_CONNECT_END)
                        {
                            float kaidenAmpere = 0f;
                            float uridenAmpere = 0f;
                            if (this.AmpereL1 > 0) kaidenAmpere += this.AmpereL1;
                            if (this.AmpereL2 > 0) kaidenAmpere += this.AmpereL2;
                            this.Kaiden = kaidenAmpere * ConstValue.C_FIX_VOLTAGE;

                            if (this.AmpereL1 < 0) uridenAmpere += this.AmpereL1 * -1;
                            if (this.AmpereL2 < 0) uridenAmpere += this.AmpereL2 * -1;
                            this.Uriden = uridenAmpere * ConstValue.C_FIX_VOLTAGE;

                            this.Hatsuden = (this.AmpereU + this.AmpereM) * ConstValue.C_FIX_VOLTAGE;
                            this.Syouhi = this.Hatsuden + this.Kaiden - this.Uriden;
                        }
                        else if (this.MeasurementType == ConstValue.C_MEASURE_TYPE_CONNECT_FRONT)
                        {
                            float kaidenKounyuu = 0f;
                            float kaidenAmpere = 0f;
                            float uridenAmpere = 0f;
                            kaidenKounyuu = this.AmpereL1 - this.AmpereU;
                            if (kaidenKounyuu > 0) kaidenAmpere += kaidenKounyuu;
                            kaidenKounyuu = this.AmpereL2 - this.AmpereM;
                            if (kaidenKounyuu > 0) kaidenAmpere += kaidenKounyuu;
                            this.Kaiden = kaidenAmpere * ConstValue.C_FIX_VOLTAGE;

                            kaidenKounyuu = this.AmpereL1 - this.AmpereU;
                            if (kaidenKounyuu < 0) uridenAmpere += kaidenKounyuu * -1;
                            kaidenKounyuu = this.AmpereL2 - this.AmpereM;
                            if (kaidenKounyuu < 0) uridenAmpere += kaidenKounyuu * -1;
                            this.Uriden = uridenAmpere * ConstValue.C_FIX_VOLTAGE;

                            this.Hatsuden = (this.AmpereU + this.AmpereM) * ConstValue.C_FIX_VOLTAGE;
                            this.Syouhi = this.Hatsuden + this.Kaiden - this.Uriden;
                        }
                        else
                        {
                            // Any other type, including an empty MeasurementType when no read has
                            // stored one, counts L1 plus L2 as both bought and consumed power,
                            // with no selling or generation.
                            this.Kaiden = (this.AmpereL1 + this.AmpereL2) * ConstValue.C_FIX_VOLTAGE;
                            this.Uriden = 0;
                            this.Hatsuden = 0;
                            this.Syouhi = (this.AmpereL1 + this.AmpereL2) * ConstValue.C_FIX_VOLTAGE;
                        }
                    }
                    else
                    {
                        CommonDialog errDlg = new CommonDialog(viewId, logManager, NotifyResultTypes.SensorDataError, string.Empty);
                        errDlg.ShowDialog();
                        logManager.WriteLog(TraceLevel.Error, LogTypes.Response, string.Format("センサから正しい現在電流値が取得できませんでした。センサ情報が表示できません。取得値：{0}", paramValue), false);
                        return ConstValue.C_READ_DATA_ERROR;
                    }
                    #endregion 16 -- current measurement
                }
            }
            catch (Exception e)
            {
                logManager.WriteLog(TraceLevel.Error, LogTypes.Status, e.ToString(), true);
            }
            finally
            {
                paramValue = string.Empty;
            }
            return ConstValue.C_GET_NORMAL;
        }

        /// <summary>
        /// Encodes the command and sends it as reports in a 256-byte buffer: byte 0 is fixed at 63,
        /// byte 1 holds the payload length (at most 62), and the payload starts at byte 2. A
        /// command shorter than 8 characters throws in Substring before anything is sent, and the
        /// callers' catch blocks log it.
        /// </summary>
        public bool SendMessage(string command)
        {
            //SSIDコマンドの場合3バイト目にNULLが入っているので、考慮する。
            byte[] cmd;
            if (command.Substring(0, 8) == ConstValue.WriteWirelessSecurity)
            {
                // For a wireless security write ending in "HEX", the first 43 characters are sent
                // as text and the rest, minus the suffix, as bytes parsed from hex. For example,
                // 43 + 16 hex digits + "HEX" is 62 characters, giving a 58-byte buffer: 43 text
                // bytes, 8 password bytes and 7 padding bytes.
                if (command.Substring(command.Length - 3, 3) == "HEX")
                {
                    cmd = new byte[command.Length - 4];
                }
                else
                {
                    cmd = new byte[command.Length];
                }
            }
            else
            {
                cmd = new byte[command.Length];
            }
            int i = 0;
            for (; i < cmd.Length; i++)
            {
                // The padding value is written first, so the unused tail after the password keeps
                // it in the HEX case.
                cmd[i] = ConstValue.C_COMPLETION_NULL;
            }
            if (command.Substring(0, 8) == ConstValue.WriteWirelessSecurity)
            {
                if (command.Substring(command.Length - 3, 3) == "HEX")
                {
                    byte[] seccomm = Encoding.Default.GetBytes(command.Substring(0, 43));
                    byte[] passwd = utilityTools.HexStringToBytes(command.Substring(43, command.Length - 3 - 43));
                    i = 0;
                    //セキュリティ基本
                    for (i = 0; i < seccomm.Length; i++)
                    {
                        cmd[i] = seccomm[i];
                    }
                    //パスワード
                    for (int j = 0; j < passwd.Length; i++, j++)
                    {
                        cmd[i] = passwd[j];
                    }
                }
                else
                {
                    // This replaces the padded array: the byte count then comes from
                    // Encoding.Default and can differ from command.Length when a character needs
                    // more than one byte.
                    cmd = Encoding.Default.GetBytes(command);
                }
            }
            else
            {
                cmd = Encoding.Default.GetBytes(command);
            }


            int retryNo = 0;
            int.TryParse(System.Configuration.ConfigurationSettings.AppSettings[KeyRetryMax], out retryNo);

            double roopTimes = 1; //基本1回
            if (command.Substring(0, 8) == ConstValue.WriteWirelessSecurity)
            {
                // Every wireless security write is sent as two reports, whether or not it carries
                // the HEX suffix. Other commands go as a single report.
                roopTimes = 2; //HEXパスワードの場合2回送信の必要あり。
            }
            else
            {
                roopTimes = 1; //基本1回
            }

            // Each attempt restarts from the first byte, because the remaining length and the cmd
            // index are reset at the top of the loop.
            for (int rn = 1; rn <= retryNo; rn++)
            {
                //機器への送信データ格納変数を作成ここ
                int sendRemainLength = cmd.Length;
                int sendLength = 0;
                int cmdNum = 0;
                for (double rt = 0; rt < roopTimes; rt++)
                {

                    byte[] sendData = new byte[256];
                    sendData[0] = 63;

                    // For example, a 100-byte command split over two reports goes as 62 bytes and
                    // then the remaining 38.
                    if (sendRemainLength > 62)
                    {
                        //残り文字数が最大送信文字数より多いなら
                        sendLength = 62;

                        //最大送信文字数作成したので次の数をカウント
                        sendRemainLength = sendRemainLength - sendLength;//残り文字数を算出しループ

                    }
                    else
                    {
                        //残りすべて送れる場合
                        sendLength = sendRemainLength;
                    }
                    //送信データ２バイト目のサイズ文字数を設定
                    sendData[1] = Convert.ToByte(sendLength);//データの残りサイズ２バイト目送信

                    for (i = 0; i < sendLength; cmdNum++, i++)
                    {
                        //byte[]にデータ格納
                        sendData[i + 2] = cmd[cmdNum];
                    }

                    //送信開始
                    if (sensorCommunicator.HIDSendMessage(sendData))
                    {
                        // Success is reported only after the last expected report has been sent.
                        if (rt + 1 >= roopTimes)
                        {
                            return true;
                        }
                    }
                    else
                    {  //エラー時
                        // Wireless security commands are logged only up to 42 characters, so the
                        // password part stays out of the log.
                        string logCommand = command.Substring(0, 8) == ConstValue.WriteWirelessSecurity ? MaskSecurityData(command, 42) : command;
                        logManager.WriteLog(TraceLevel.Error, LogTypes.Response, string.Format("コマンド送信失敗 {0} 回目 コマンド：{1}", rn.ToString(), logCommand), false);
                        Thread.Sleep(waitInterval);//念のため一定時間待機
                        // After the last attempt fails, the method gives up and returns false.
                        // With RetryMax 0 or unset, the loop never runs and the final return
                        // reports true without sending anything.
                        if (!(rn < retryNo))
                        {
                            logManager.WriteLog(TraceLevel.Error, LogTypes.Response, string.Format("コマンド送信/リトライアウトしました。"), false);
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Reads reports from the sensor until the whole reply has arrived. From the first report's
        /// header it takes the echoed command and response code and works out how many reports to
        /// expect, and it appends the data of every report to paramValue and paramValueHex. It
        /// returns true only when the final response code equals RpNormal.
        /// </summary>
        public bool GetMessage(string command)
        {
            int retryNo = 0;
            int.TryParse(System.Configuration.ConfigurationSettings.AppSettings[KeyRetryMax], out retryNo);

            string rp = "";
            string receivedText = "";
            string hex = "";

            double roopTimes = 1;

            // This buffer gathers up to 64 raw bytes from a two-report reply, and PassPhraseB
            // receives it once the second report is in.
            var pass = new byte[64];
            int pnt = 0;

            logManager.WriteLog(TraceLevel.Info, LogTypes.Command, string.Format("{0}", command), true);
            for (int rn = 1; rn <= retryNo; rn++)
            {
                // A new attempt drops anything gathered by the previous one, including
                // responseCode, so the next report is parsed as a first report.
                paramValue = "";
                paramValueHex = "";
                responseCode = "";
                // Here rt counts the reports received in this attempt. The loop ends only through
                // the break when the reply is complete, the break after a receive failure, or a
                // return.
                for (double rt = 1; rt > 0; rt++)
                {
                    // The expected report count is passed along. It starts at 1 and is raised
                    // after the first report when more are announced.
                    if (sensorCommunicator.HIDGetMessage(command, roopTimes))
                    {
                        // The same bytes are kept as text for parsing and as hex, so the
                        // passphrase can later be cut from the hex at matching offsets.
                        receivedText = Encoding.Default.GetString(sensorCommunicator.ReceiveData);
                        hex = utilityTools.ToHexString(sensorCommunicator.ReceiveData);

                        ////fixed receive header
                        string errorType = CheckReceiveDataHeader(receivedText, roopTimes);
                        // A bad header ends the whole exchange with false, with no retry.
                        if (string.Empty != errorType)
                        {
                            logManager.WriteLog(TraceLevel.Error, LogTypes.Response, string.Format("{0} レスポンスデータ：{1}", receivedText, errorType), false);
                            return false;
                        }

                        // For the first report: character 1 is the length of the data part
                        // including an 8-character header, characters 2-5 echo the command, 6-9
                        // hold the response code, and the data starts at position 11. For example,
                        // a length of 40 gives 32 data characters and 64 hex digits from position
                        // 21.
                        if (responseCode == "")
                        {
                            responseCode = receivedText.Substring(6, 4);
                            rp = receivedText.Substring(2, 4);
                            paramValue += utilityTools.MidB(receivedText, 11, receivedText[1] - 8);
                            paramValueHex += utilityTools.MidB(hex, 21, receivedText[1] * 2 - 16);
                            if (responseCode == ConstValue.RpNormal)
                            {
                                // A first report of the maximum length means the reply continues.
                                // A security read then expects two reports, and an SSID scan
                                // derives its count from the access point total.
                                if (receivedText[1] == ConstValue.C_RESPONSE_MAX_LENGTH)
                                {
                                    if (command == ConstValue.ReadWirelessSecurity)
                                    {
                                        roopTimes = 2;
                                    }
                                    else if (command == ConstValue.OpSSIDScan)
                                    {
                                        if (utilityTools.IsNumeric(paramValue.Substring(0, 2)))
                                        {

                                            // For example, if 2 plus the record length times the
                                            // count comes to 150, then (150−54)/62+1 is about
                                            // 2.55, and the ceiling gives 3 reports. A count that
                                            // is not numeric falls back to 2 reports.
                                            roopTimes = Math.Ceiling((2.0 + ConstValue.C_SSID_SCAN_LENGTH2 * double.Parse(paramValue.Substring(0, 2)) - 54.0) / 62.0 + 1.0);
                                        }
                                        else
                                        {
                                            roopTimes = 2;
                                        }
                                    }
                                    else
                                    {
                                        roopTimes = 1;
                                    }
                                }
                                else
                                {
                                    roopTimes = 1;
                                }
                            }
                            else
                            {
                                roopTimes = 1;
                            }
                        }
                        else
                        {
                            // Continuation reports carry data straight after their two header
                            // bytes, with character 1 as the data length; the hex digits start at
                            // 4.
                            paramValue += receivedText.Substring(2, receivedText[1]);
                            paramValueHex += hex.Substring(4, receivedText[1] * 2);
                        }
                        // Any reply expecting exactly two reports takes this path, including an
                        // SSID scan whose count works out to 2. Raw bytes after index 43 of the
                        // first report and after index 1 of the second go into pass, up to 64 in
                        // total.
                        if (roopTimes == 2)
                        {
                            if (rt == 1)
                            {
                                for (int i = 0; i < sensorCommunicator.ReceiveData.Length; i++)
                                {
                                    if (i > 43 && pnt < 64)
                                    {
                                        pass[pnt] = sensorCommunicator.ReceiveData[i];
                                        pnt++;
                                    }
                                }
                            }
                            else
                            {
                                for (int i = 0; i < sensorCommunicator.ReceiveData.Length; i++)
                                {
                                    if (i > 1 && pnt < 64)
                                    {
                                        pass[pnt] = sensorCommunicator.ReceiveData[i];
                                        pnt++;
                                    }
                                }

                                PassPhraseB = pass;
                            }
                        }

                        // The reply is taken as complete once enough data has arrived and the
                        // expected number of reports has been read. Setting rn to retryNo makes
                        // the outer loop end after this break instead of starting another attempt.
                        if (paramValue.Length >= receivedText[1] - 8)
                        {
                            if (rt >= roopTimes)
                            {
                                rn = retryNo;
                                if (command != ConstValue.ReadWirelessSecurity)
                                {
                                    logManager.WriteLog(TraceLevel.Info, LogTypes.Response, string.Format("{0}", rp + responseCode + paramValue.Replace("\0", " ")), true);
                                }
                                else
                                {
                                    // For a security read, only the first 34 characters, the SSID
                                    // and encryption type, are logged, so the passphrase stays out
                                    // of this log entry.
                                    logManager.WriteLog(TraceLevel.Info, LogTypes.Response, string.Format("{0}", rp + responseCode + paramValue.Replace("\0", " ").Substring(0, 34)), true);
                                }
                                break;
                            }
                        }
                    }
                    else
                    {  //エラー時
                        logManager.WriteLog(TraceLevel.Error, LogTypes.Response, string.Format("コマンド受信失敗 {0} 回目", rn.ToString()), false);
                        Thread.Sleep(waitInterval);//念のため一定時間待機
                        if (!(rn < retryNo))
                        {
                            logManager.WriteLog(TraceLevel.Error, LogTypes.Response, string.Format("コマンド受信/リトライアウトしました。"), false);
                            return false;
                        }
                        // The break leaves the report loop, and the next pass of the outer loop
                        // starts a fresh attempt from the first report.
                        break;
                    }
                }
            }
            // The outcome depends only on the last response code, so a complete reply carrying an
            // error code still returns false.
            if (responseCode == ConstValue.RpNormal)
            {
                logManager.WriteLog(TraceLevel.Info, LogTypes.Response, string.Format("コマンド：{0}, レスポンスコード：{1}", rp, responseCode), false);
                logManager.WriteLog(TraceLevel.Info, LogTypes.Response, string.Format("受信データ：{0}", command == ConstValue.ReadWirelessSecurity ? MaskSecurityData(paramValue, 34) : paramValue), false);
                return true;
            }
            else
            {
                logManager.WriteLog(TraceLevel.Error, LogTypes.Response, string.Format("コマンド：{0}, レスポンスコード：{1}", receivedText.Substring(2, 4), responseCode), false);
                logManager.WriteLog(TraceLevel.Error, LogTypes.Response, string.Format("受信データ：{0}", command == ConstValue.ReadWirelessSecurity ? MaskSecurityData(paramValue, 34) : (paramValue == null ? string.Empty : paramValue)), false);
                return false;
            }

        }

        //パスフレーズ部分はログに出さない
        private string MaskSecurityData(string value, int length)
        {
            // Keeps the first length characters of the value. For example, 34 keeps the
            // 32-character SSID and the 2-character encryption type and drops the passphrase that
            // follows.
            if (string.IsNullOrEmpty(value)) return string.Empty;
            return value.Length > length ? value.Substring(0, length) : value;
        }

        /// <summary>
        /// Returns an empty string when the header passes, or otherwise a message describing the
        /// fault, which GetMessage logs. Byte 0 must be at least byte 1, and byte 1 must not exceed
        /// 63. A report checked with roopTimes 1 must carry at least the 8-character header, while
        /// a continuation report needs at least one data byte.
        /// </summary>
        private string CheckReceiveDataHeader(string data, double roopTimes)
        {
            string ret = string.Empty;

            if (data.Length < 10)//最低でも10バイトはあるはず
            {
                return "レスポンスヘッダが不正です。";
            }
            else if (data[0] < data[1])
            {
                return "レスポンスヘッダ(データ長)が不正です。";
            }
            else if (data[1] > 63)
            {
                return "レスポンスヘッダ(データ部データ長)が不正です。";
            }
            else//これより先は、送受信しているコマンドごとにあるてー
            {
                if (roopTimes == 1)
                {
                    if (data[1] < 8)//レスポンスデータの最低値はレスポンスヘッダ長８です
                    {
                        return "レスポンスヘッダ(データ部データ長)が不正です。";
                    }
                }
                else
                {
                    if (data[1] < 1)
                    {
                        return "レスポンスヘッダ(データ部データ長)が不正です。";
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// This stores the update file names that the Exec methods below read. Passing null or
        /// empty for one target disables its steps.
        /// </summary>
        public void SetFWUpdataTarget(string sensor, string wireless)
        {
            sensorFWUpdateFileName = sensor;
            wirelessFWUpdateFileName = wireless;
        }

        /// <summary>
        /// This hands back the stored names through the ref parameters, including null when none
        /// has been set.
        /// </summary>
        public void GetFWUpdataTarget(ref string sensor, ref string wireless)
        {
            sensor = sensorFWUpdateFileName;
            wireless = wirelessFWUpdateFileName;
        }

        /// <summary>
        /// This returns the result of BSLConnect when a sensor update file is set, true when none
        /// is set, and false after logging an exception.
        /// </summary>
        public bool ExecBSLConnect()
        {
            try
            {
                if (!String.IsNullOrEmpty(sensorFWUpdateFileName))
                    return this.sensorCommunicator.BSLConnect();
            }
            catch (Exception ex)
            {
                logManager.WriteLog(TraceLevel.Error, LogTypes.Status, ex.ToString(), true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The erase step reports true whenever the call does not throw, because the communicator's
        /// call returns nothing here to check.
        /// </summary>
        public bool ExecBSLEraseDataSegmentFile()
        {
            try
            {
                if (!String.IsNullOrEmpty(sensorFWUpdateFileName))
                    this.sensorCommunicator.BSLEraseDataSegmentFile(sensorFWUpdateFileName);
            }
            catch (Exception ex)
            {
                logManager.WriteLog(TraceLevel.Error, LogTypes.Status, ex.ToString(), true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Like the erase step, this step reports failure only through an exception.
        /// </summary>
        public bool ExecBSLRXTxtFile()
        {
            try
            {
                if (!String.IsNullOrEmpty(sensorFWUpdateFileName))
                    this.sensorCommunicator.BSLRXTxtFile(sensorFWUpdateFileName);
            }
            catch (Exception ex)
            {
                logManager.WriteLog(TraceLevel.Error, LogTypes.Status, ex.ToString(), true);
                return false;
            }
            return true;
        }

        /// <summary>
        /// When a sensor update file is set, the reset result comes straight from the communicator.
        /// </summary>
        public bool ExecBSLReset()
        {
            try
            {
                if (!String.IsNullOrEmpty(sensorFWUpdateFileName))
                    return this.sensorCommunicator.BSLReset();
            }
            catch (Exception ex)
            {
                logManager.WriteLog(TraceLevel.Error, LogTypes.Status, ex.ToString(), true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// This uses the wireless file name, so it runs independently of the sensor-side BSL steps
        /// above.
        /// </summary>
        public bool ExecWirelessFWUpdate()
        {
            try
            {
                if (!String.IsNullOrEmpty(wirelessFWUpdateFileName))
                    return this.sensorCommunicator.WirelessFWUpdate(wirelessFWUpdateFileName);
            }
            catch (Exception ex)
            {
                logManager.WriteLog(TraceLevel.Error, LogTypes.Status, ex.ToString(), true);
                return false;
            }

            return true;
        }

        /// <summary>
        /// The dialog is shown first and the detail message then goes to the log; the user sees
        /// only the generic SensorError type.
        /// </summary>
        private void DisplayErrorDialog(string msg)
        {
            CommonDialog notifyDlg = new CommonDialog(viewId, logManager, NotifyResultTypes.SensorError, string.Empty);
            notifyDlg.ShowDialog();
            logManager.WriteLog(TraceLevel.Error, LogTypes.Response, msg, false);
        }

        /// <summary>
        /// This matches DisplayErrorDialog but uses the SensorDataError type, which the parsing
        /// checks use for malformed content.
        /// </summary>
        private void DisplayDataErrorDialog(string msg)
        {
            CommonDialog notifyDlg = new CommonDialog(viewId, logManager, NotifyResultTypes.SensorDataError, string.Empty);
            notifyDlg.ShowDialog();
            logManager.WriteLog(TraceLevel.Error, LogTypes.Response, msg, false);
        }

        public void RegistProgressHandler(Action<int> handler)
        {
            // A null handler is ignored rather than stored, so RemoveProgressHandler is the way to
            // stop progress calls.
            if (handler == null) return;
            progressUpate = handler;
        }
        public void RemoveProgressHandler()
        {
            progressUpate = null;
        }

        //レスポンスデータの長さをチェック
        private bool CheckResponseLength(string cmd)
        {
            // An empty reply or command fails before the table is consulted.
            if (String.IsNullOrEmpty(cmd) || String.IsNullOrEmpty(paramValue))
            {
                DisplayDataErrorDialog(string.Format("レスポンスデータ異常です。"));
                return false;
            }

            // The table is rebuilt on every call. Only whether the command is one of its keys is
            // tested here; the mapped lengths are not read.
            Dictionary<string, int> dic = new Dictionary<string, int>()
                    {
                        {ConstValue.ReadMeasurementType, ConstValue.C_MEASURE_TYPE_LENGTH},
                        {ConstValue.ReadCurrentDirection, ConstValue.C_CURRENT_LENGTH * 4},
                        {ConstValue.ReadSensorID, ConstValue.C_ID_LENGTH},
                        {ConstValue.ReadServerAddress, ConstValue.C_ADDRESS_LENGTH},
                        {ConstValue.ReadNetwork, ConstValue.C_NETWORKSET_LENGTH},
                        {ConstValue.ReadWirelessSecurity, ConstValue.C_SECURITY_LENGTH},
                        {ConstValue.ReadKatashiki, ConstValue.C_KATASHILI_LENGTH},
                        {ConstValue.ReadWirelessModule, ConstValue.C_KATASHILI_LENGTH},
                        {ConstValue.ReadFwVersion, ConstValue.C_FVERSION_LENGTH},
                        {ConstValue.ReadWirelessVersion, ConstValue.C_WVERSION_LENGTH},
                        {ConstValue.ReadOperatingStatus, ConstValue.C_STATUS_LENGTH},
                        {ConstValue.OpReset, ConstValue.C_COMMAND_RESULT_LENGTH},
                        {ConstValue.OpInitial, ConstValue.C_COMMAND_RESULT_LENGTH},
                        {ConstValue.OpTransitionNormal, ConstValue.C_COMMAND_RESULT_LENGTH},
                        {ConstValue.OpTransitionFUp, ConstValue.C_COMMAND_RESULT_LENGTH},
                        {ConstValue.OpTransitionFUpW, ConstValue.C_COMMAND_RESULT_LENGTH},
                        {ConstValue.OpTransitionMeasurement, ConstValue.C_COMMAND_RESULT_LENGTH},
                        {ConstValue.OpCurrentMeasurement, ConstValue.C_AMPARE_LENGTH},
                        {ConstValue.OpSSIDScan, ConstValue.C_SSID_SCAN_LENGTH1},
                        {ConstValue.OpConnectWireless, ConstValue.C_CONNECT_TEST_LENGTH},
                        {ConstValue.ReadServerAddressUrl, ConstValue.C_ADDRESS_URL_LENGTH}
                    };
            // A command outside the table, such as any write command, is reported as a command
            // error with the command text.
            if (!dic.ContainsKey(cmd))
            {
                DisplayDataErrorDialog(string.Format("コマンド異常です・：{0}", cmd));
                return false;
            }

            return true;
        }

        private bool CheckExecResult(string cmd)
        {
            // Only these four commands carry an OK-or-not result that has to match. Every other
            // command passes this check.
            if (
             cmd == ConstValue.OpReset ||
             cmd == ConstValue.OpInitial ||
             cmd == ConstValue.OpTransitionFUp ||
             cmd == ConstValue.OpTransitionFUpW)
            {
                // An empty reply yields an empty string, which cannot equal C_COMMAND_RESULT_OK,
                // so the check fails.
                string ret = String.IsNullOrEmpty(paramValue) ? "" : paramValue.Substring(0, ConstValue.C_COMMAND_RESULT_LENGTH);
                if (ret == ConstValue.C_COMMAND_RESULT_OK) return true;
                else return false;
            }

            return true;
        }

        public void HIDReOpen()
        {
            // The vendor and product IDs are read from AppSettings on every reopen and passed to
            // the communicator as they stand.
            sensorCommunicator.HIDOpen(ConfigurationSettings.AppSettings[KeyHIDVID], ConfigurationSettings.AppSettings[KeyHIDPID]);
        }


        /// <summary>
        /// Copies the read settings and time stamps from another instance. A field that is null in
        /// the source keeps its current value here, so partly read sources merge instead of
        /// overwriting. Currents, power values, messages and the access point list are not copied,
        /// and TakingOverFlag is set last to mark the takeover.
        /// </summary>
        public void SetSensorSetting(SensorManager sm)
        {
            if(sm.sensorID != null)sensorID = sm.sensorID;
            if(sm.sensorType != null)sensorType = sm.sensorType;
            if(sm.bodyFirmwareVersion != null)bodyFirmwareVersion = sm.bodyFirmwareVersion;
            if(sm.wirelessFirmwareVersion != null)wirelessFirmwareVersion = sm.wirelessFirmwareVersion;
            if(sm.serverAddress != null)serverAddress = sm.serverAddress;
            if(sm.isWps != null)isWps = sm.isWps;
            if(sm.isDHCP != null)isDHCP = sm.isDHCP;
            if(sm.ipAddress != null)ipAddress = sm.ipAddress;
            if(sm.subNetMask != null)subNetMask = sm.subNetMask;
            if(sm.deffaultGateway != null)deffaultGateway = sm.deffaultGateway;
            if(sm.isDNS != null)isDNS = sm.isDNS;
            if(sm.dnsAddress != null)dnsAddress = sm.dnsAddress;
            if(sm.ssid != null)ssid = sm.ssid;
            if(sm.encryptionType != null)encryptionType = sm.encryptionType;
            if(sm.passPhrase != null)passPhrase = sm.passPhrase;
            if(sm.passPhraseHex != null)passPhraseHex = sm.PassPhraseHex;
            if(sm.passPhraseB != null)passPhraseB = sm.passPhraseB;
            if(sm.measurementType != null)measurementType = sm.measurementType;
            if(sm.currentDirectionL1 != null)currentDirectionL1 = sm.currentDirectionL1;
            if(sm.currentDirectionL2 != null)currentDirectionL2 = sm.currentDirectionL2;
            if(sm.currentDirectionU != null)currentDirectionU = sm.currentDirectionU;
            if(sm.currentDirectionM != null)currentDirectionM = sm.currentDirectionM;
            if (sm.serverAddressIniFile != null) serverAddressIniFile = sm.serverAddressIniFile;
            // The time stamps are value types and are copied unconditionally, even when the source
            // never set them.
            SensorIDGetTime = sm.SensorIDGetTime;
            CurrentCheckTime = sm.CurrentCheckTime;
            SettingTime = sm.SettingTime;
            TakingOverFlag = true;
        }
    }

}
