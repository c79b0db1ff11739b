/*
 * Gathers the fixed values the tool shares: eight-digit command codes to read, write or operate
 * the device, four-digit response codes, field lengths and two-character value codes for each
 * setting, plus Win32 file, HID, bootloader and firmware-download constants. Every member is
 * static readonly rather than const, so none can be a switch case label, and other assemblies read
 * each value at run time instead of copying it in. Initializers run in textual order, so
 * C_USER_SWITCH, which copies C_FOR_CONST (52), must stay below it. AppDataPath is built once from
 * the roaming application-data folder and Application.CompanyName, and ends with a backslash.
 */
using System;
using System.Windows;
namespace SSMSettingTool.Utility
{
    /// <summary>
    /// 定数値ユーティリティ
    /// </summary>
    public sealed class ConstValue
    {
        /// <summary>
        /// 計測種別取得
        /// </summary>
        public static readonly String ReadMeasurementType = "02010001";
        /// <summary>
        /// 電流極性取得
        /// </summary>
        public static readonly String ReadCurrentDirection = "02010002";
        /// <summary>
        /// センサーID取得
        /// </summary>
        public static readonly String ReadSensorID = "02010101";
        /// <summary>
        /// サーバーアドレス取得
        /// </summary>
        public static readonly String ReadServerAddress = "02010102";
        /// <summary>
        /// サーバーアドレス(URL)取得
        /// </summary>
        public static readonly String ReadServerAddressUrl = "02010103";
        /// <summary>
        /// ネットワーク設定取得
        /// </summary>
        public static readonly String ReadNetwork = "02010200";
        /// <summary>
        /// 無線設定取得
        /// </summary>
        public static readonly String ReadWirelessSecurity = "02010300";
        /// <summary>
        /// 型式取得
        /// </summary>
        public static readonly String ReadKatashiki = "05030001";
        /// <summary>
        /// 無線モジュール取得
        /// </summary>
        public static readonly String ReadWirelessModule = "05030002";
        /// <summary>
        /// FWバージョン取得
        /// </summary>
        public static readonly String ReadFwVersion = "05030003";
        /// <summary>
        /// 無線バージョン取得
        /// </summary>
        public static readonly String ReadWirelessVersion = "05030004";
        /// <summary>
        /// 動作状態取得
        /// </summary>
        public static readonly String ReadOperatingStatus = "05030101";
        /// <summary>
        /// 時刻情報取得
        /// </summary>
        public static readonly String ReadTimeInfo = "05030102";

        /// <summary>
        /// 計測種別設定
        /// </summary>
        public static readonly String WriteMeasurementType = "02020001";
        /// <summary>
        /// 電流極性設定
        /// </summary>
        public static readonly String WriteCurrentDirection = "02020002";
        /// <summary>
        /// センサーID設定
        /// </summary>
        public static readonly String WriteSensorID = "02020101";
        /// <summary>
        /// サーバーアドレス設定
        /// </summary>
        public static readonly String WriteServerAddress = "02020102";
        /// <summary>
        /// サーバーアドレス(URL)設定
        /// </summary>
        public static readonly String WriteServerAddressUrl = "02020103";
        /// <summary>
        /// ネットワーク設定
        /// </summary>
        public static readonly String WriteNetwork = "02020200";
        /// <summary>
        /// 無線設定
        /// </summary>
        public static readonly String WriteWirelessSecurity = "02020300";

        /// <summary>
        /// リセット
        /// </summary>
        public static readonly String OpReset = "30050000";
        /// <summary>
        /// 初期化
        /// </summary>
        public static readonly String OpInitial = "30050001";
        /// <summary>
        /// 通常計測モードへ遷移
        /// </summary>
        public static readonly String OpTransitionNormal = "30050101";
        /// <summary>
        /// F_up計測モードへ遷移
        /// </summary>
        public static readonly String OpTransitionFUp = "30050102";
        /// <summary>
        /// F_up_W計測モードへ遷移
        /// </summary>
        public static readonly String OpTransitionFUpW = "30050103";
        /// <summary>
        /// 結線試験計測モードへ遷移
        /// </summary>
        public static readonly String OpTransitionMeasurement = "30050104";
        /// <summary>
        /// 電流値計測
        /// </summary>
        public static readonly String OpCurrentMeasurement = "30050201";
        /// <summary>
        /// SSIDスキャン
        /// </summary>
        public static readonly String OpSSIDScan = "30050301";
        /// <summary>
        /// 無線接続
        /// </summary>
        public static readonly String OpConnectWireless = "30050302";


        /// <summary>
        /// Responses are four-character strings, half the length of the command codes above; only
        /// "0000" means success, so comparing with RpNormal separates success from every error code
        /// listed here.
        /// </summary>
        public static readonly String RpNormal = "0000";                                    // 応答 正常終了
        /// <summary>
        /// Error codes group by their first two digits: "04" for unsupported commands, "10" for
        /// length mismatches, "11" for address and parameter faults, and "22" for the operating
        /// state.
        /// </summary>
        public static readonly String RpCommandNonSupport = "0401";                         // 応答 サポート外コマンドエラー
        public static readonly String RpCommandLengthOver = "1001";                         // 応答 コマンド長エラー（データ長フィールド > 実データ長）
        public static readonly String RpCommandLengthShort = "1002";                        // 応答 コマンド長エラー（データ長フィールド < 実データ長）
        public static readonly String RpAddressOutside = "1103";                            // 応答 アドレス外指定
        /// <summary>
        /// RpParameterError ("1100") and RpAddressOutside ("1103") share the leading "11", but
        /// matching is by whole string, so neither one catches the other.
        /// </summary>
        public static readonly String RpParameterError = "1100";                            // 応答 パラメータ異常
        public static readonly String RpOperatingError = "2203";                            // 応答 動作状態異常

        /// 計測種別
        public static readonly Int32 C_MEASURE_TYPE_LENGTH = 2;                             // 計測種別 計測種別長
        /// <summary>
        /// Measurement types are two characters, matching C_MEASURE_TYPE_LENGTH of 2; "00" (never
        /// set) is a different state from "01" (set to unused), so a check for an unconfigured type
        /// must test "00" only.
        /// </summary>
        public static readonly String C_MEASURE_TYPE_NOTSET = "00";                         // 計測種別 未設定
        public static readonly String C_MEASURE_TYPE_NOTHING = "01";                        // 計測種別 未使用
        public static readonly String C_MEASURE_TYPE_CONNECT_END = "02";                    // 計測種別 結線試験(終端位置)
        public static readonly String C_MEASURE_TYPE_CONNECT_FRONT = "03";                  // 計測種別 結線試験(先頭位置)
        /// 極性
        public static readonly Int32 C_CURRENT_LENGTH = 1;                                  // 電流極性 極性情報長
        /// <summary>
        /// Polarity is one character, matching C_CURRENT_LENGTH of 1. The same "1" and "0" strings
        /// also stand for C_CURRENT_WARNING and C_CURRENT_NORMAL below, so the meaning comes from
        /// which field was read, not from the value itself.
        /// </summary>
        public static readonly String C_CURRENT_REVERSE = "1";                              // 電流極性 電流が反転している
        public static readonly String C_CURRENT_NOT_REVERSE = "0";                          // 電流極性 電流は反転していない
        public static readonly String C_CURRENT_NORMAL = "0";                               // 電流 正常
        public static readonly String C_CURRENT_WARNING = "1";                              // 電流 警告
        public static readonly Int32 C_FIX_VOLTAGE = 100;                                   // 固定電圧
        /// ネットワーク
        public static readonly Int32 C_NETWORKSET_LENGTH = 54;                              // ネットワーク設定 ネットワーク設定長
        /// <summary>
        /// Network codes reuse "00" and "01" across fields: "01" selects WPS or turns DHCP or DNS
        /// on, and "00" selects manual setting or turns them off, so each comparison must use the
        /// constant named for the field being checked.
        /// </summary>
        public static readonly String C_MANUAL_SETTING = "00";                              // ネットワーク設定 マニュアル設定
        public static readonly String C_WPS_SETTING = "01";                                 // ネットワーク設定 WPS設定
        public static readonly String C_VALID_DHCP = "01";                                  // ネットワーク設定 DHCP利用アリ
        public static readonly String C_INVALID_DHCP = "00";                                // ネットワーク設定 DHCP利用ナシ
        public static readonly String C_VALID_DNS = "01";                                   // ネットワーク設定 DNS利用アリ
        public static readonly String C_INVALID_DNS = "00";                                 // ネットワーク設定 DNS利用ナシ
        /// 動作状態
        public static readonly Int32 C_STATUS_LENGTH = 2;
        /// <summary>
        /// The status error flags are single bits from 0x01 to 0x80, so all eight fit in one byte,
        /// combine with | and test with &amp;; for example, a status of 0x05 has
        /// C_ERR_WIRLESS_MODULE (0x01) and C_ERR_MEASURMENT (0x04) set.
        /// </summary>
        public static readonly Int32 C_ERR_WIRLESS_MODULE = 0x00000001;
        public static readonly Int32 C_ERR_ERPROM = 0x00000002;
        public static readonly Int32 C_ERR_MEASURMENT = 0x00000004;
        public static readonly Int32 C_ERR_RTC = 0x00000008;
        /// <summary>
        /// The four RFU flags fill bits 4 to 7, so the named faults above occupy only the low four
        /// bits, and masking a status with 0x0F keeps just those.
        /// </summary>
        public static readonly Int32 C_ERR_RFU5 = 0x00000010;
        public static readonly Int32 C_ERR_RFU6 = 0x00000020;
        public static readonly Int32 C_ERR_RFU7 = 0x00000040;
        /// <summary>
        /// With all eight flags set the value is 0xFF; any bit above 0x80 in a status is not
        /// covered by a named flag here.
        /// </summary>
        public static readonly Int32 C_ERR_RFU8 = 0x00000080;
        /// 操作指令
        public static readonly Int32 C_COMMAND_RESULT_LENGTH = 2;                           // 操作指令 結果長
        /// <summary>
        /// Operation results are two characters, "00" for success and "10" for failure; any other
        /// value matches neither constant, so treating "not OK" as failure and treating "not NG" as
        /// success give different answers.
        /// </summary>
        public static readonly String C_COMMAND_RESULT_OK = "00";                           // 結果OK
        public static readonly String C_COMMAND_RESULT_NG = "10";                           // 結果NG
        /// 電流値結果
        public static readonly Int32 C_AMPARE_LENGTH = 40;                                  // 電流値結果の長さ
        /// <summary>
        /// The current bounds are Single, so they compare with float readings without a cast; for
        /// example, -3000.5 falls below C_AMPARE_MIN, while 3000 equals C_AMPARE_MAX exactly.
        /// </summary>
        public static readonly Single C_AMPARE_MAX = 3000;                                 // 電流値結果の最大値
        public static readonly Single C_AMPARE_MIN = -3000;                                // 電流値結果の最小値
        /// <summary>
        /// Highlight state reuses "1" and "0", the same strings as polarity and the current
        /// warning, so it too is interpreted by field.
        /// </summary>
        public static readonly String C_HIGHLIGHT = "1";                                    // 光っている
        public static readonly String C_NOT_HIGHLIGHT = "0";                                // 光っていない
        /// 動作状態
        public static readonly String C_CURRENT_WMESSAGE_00 = "00";                         // 通常動作終了
        public static readonly String C_CURRENT_WMESSAGE_01 = "01";                         // 動作スタート直後
        public static readonly String C_CURRENT_WMESSAGE_02 = "02";
        public static readonly String C_CURRENT_WMESSAGE_03 = "03";
        public static readonly String C_CURRENT_WMESSAGE_11 = "11";
        public static readonly String C_CURRENT_WMESSAGE_21 = "21";
        /// SSIDスキャン
        public static readonly Int32 C_SSID_SCAN_LENGTH1 = 2;                               // 属性n件目の電文長
        /// <summary>
        /// A scan entry has a fixed length of 56 while its SSID can run from 0 to 31 long, so
        /// shorter names are filled out to keep the entry size; SSIDInfo.SSID removes any "\0"
        /// characters from the stored name.
        /// </summary>
        public static readonly Int32 C_SSID_SCAN_LENGTH2 = 56;                              // 属性n件目(0～31によってSSID名の長さが異なる)の電文長
        /// <summary>
        /// A count of C_SSID_COUNT_MIN (0) means the scan returned no entries, so there is nothing
        /// to split into 56-long records.
        /// </summary>
        public static readonly Int32 C_SSID_COUNT_MIN = 0;                                 　// SSIDスキャン属性情報なし

        /// <summary>
        /// AccessPointInfo.Mode keeps this two-character code as given, so "00" or "01" is what has
        /// to be mapped to AP or ad hoc for display.
        /// </summary>
        public static readonly String C_SSID_MODE00 = "00";                               // 属性n件目が「APモード」
        public static readonly String C_SSID_MODE01 = "01";                               // 属性n件目が「アドホックモード」

        /// <summary>
        /// SSIDInfo.Ch only reparses the channel text as a number; it does not check it against
        /// these 1 and 13 limits.
        /// </summary>
        public static readonly Int32 C_SSID_CHANNEL_MIN = 1;                                 // 属性n件目のチャンネル数 (1～13CH)
        public static readonly Int32 C_SSID_CHANNEL_MAX = 13;                                 // 属性n件目のチャンネル数 (1～13CH)

        /// <summary>
        /// RSSI is sent as a positive number from 0 to 90; SSIDInfo.RSSI turns a positive value
        /// negative for display, so 45 becomes "-45" and 0 stays "0".
        /// </summary>
        public static readonly Int32 C_SSID_RSSI_MIN = 0;                                    // 属性n件目の受信信号強度  (0～90dBm)
        public static readonly Int32 C_SSID_RSSI_MAX = 90;                                // 属性n件目の受信信号強度  (0～90dBm)

        /// <summary>
        /// Rates are in tenths of Mbps: 10 is 1 Mbps and 540 is 54 Mbps, which is why
        /// SSIDInfo.BaudRate divides by 10 before adding "Mbps".
        /// </summary>
        public static readonly Int32 C_SSID_RATE_MIN = 10;                                    // 属性n件目の最大回線速度  (1～54Mbps)
        /// <summary>
        /// SSIDInfo.BaudRate does not apply these bounds, so a rate of 0 or 600 is still shown, as
        /// "0Mbps" or "60Mbps".
        /// </summary>
        public static readonly Int32 C_SSID_RATE_MAX = 540;                                // 属性n件目の最大回線速度  (1～54Mbps)

        /// <summary>
        /// The scanned modes "00" to "05" use the same codes in the same order as the security
        /// settings C_OPEN_NOR to C_WPA2_PSK_AES, so a scanned access point's mode equals the
        /// matching security code by plain string comparison.
        /// </summary>
        public static readonly String C_SSID_AUTH_MODE00 = "00";                         //アクセスポイントの暗号化モードと認証タイプが、暗号化無し（Open）の場合
        public static readonly String C_SSID_AUTH_MODE01 = "01";                         //アクセスポイントの暗号化モードと認証タイプが、WEP 無線（Open）の場合
        public static readonly String C_SSID_AUTH_MODE02 = "02";                         //アクセスポイントの暗号化モードと認証タイプが、WPA-PSK、TKIP の場合
        public static readonly String C_SSID_AUTH_MODE03 = "03";                         //アクセスポイントの暗号化モードと認証タイプが、WPA-PSK、AES の場合
        public static readonly String C_SSID_AUTH_MODE04 = "04";                         //アクセスポイントの暗号化モードと認証タイプが、WPA2-PSK、TKIP の場合
        public static readonly String C_SSID_AUTH_MODE05 = "05";                         //アクセスポイントの暗号化モードと認証タイプが、WPA2-PSK、AES の場合
        /// 接続試験
        public static readonly Int32 C_CONNECT_TEST_LENGTH = 2;                             // 接続試験結果情報
        /// <summary>
        /// Connection results split by first digit: "00" and "01" are successes, and all three
        /// failures, "10", "11" and "12", start with "1".
        /// </summary>
        public static readonly String C_CONNECT_RESULT00 = "00";                          // 00：無線接続 正常終了（接続相手機器より 2 秒以上の待機時間にURL 返送パケット受信、やりとり終了）
        public static readonly String C_CONNECT_RESULT01 = "01";                          // 01：確立済み
        /// <summary>
        /// Internal errors, negotiation timeouts and other failures all map to "10", so this code
        /// alone cannot tell them apart.
        /// </summary>
        public static readonly String C_CONNECT_RESULT10 = "10";                          // 10：無線接続 エラー系応答（内部エラー・ネゴシエーションタイムアウト・その他エラー）
        public static readonly String C_CONNECT_RESULT11 = "11";                          // 11：認証エラー（SSID 間違い、アクセスポイントへの接続拒否）
        public static readonly String C_CONNECT_RESULT12 = "12";                          // 12：接続相手機器からの URL 返送パケット受信が規定時間内に受信できなかった場合
        /// 無線
        public static readonly Int32 C_SECURITY_LENGTH = 98;                                // 無線セキュリティ情報長さ
        /// <summary>
        /// Security codes follow the same "00" to "05" order as C_SSID_AUTH_MODE00 to
        /// C_SSID_AUTH_MODE05 above; C_SECURITY_LENGTH (98) is the length of the whole wireless
        /// security block, not of this two-character code.
        /// </summary>
        public static readonly String C_OPEN_NOR = "00";                                    // 無線セキュリティ設定 暗号化無し（Open）
        public static readonly String C_OPEN_WEP = "01";                                    // 無線セキュリティ設定 WEP
        /// <summary>
        /// WPA and WPA2 each come with TKIP and then AES, so from "02" to "05" the cipher
        /// alternates TKIP, AES, TKIP, AES.
        /// </summary>
        public static readonly String C_WPA_PSK_TKIP = "02";                                // 無線セキュリティ設定 WPA-PSK、TKIP
        public static readonly String C_WPA_PSK_AES = "03";                                    // 無線セキュリティ設定 WPA-PSK、AES
        public static readonly String C_WPA2_PSK_TKIP = "04";                                // 無線セキュリティ設定 WPA2-PSK、TKIP
        public static readonly String C_WPA2_PSK_AES = "05";                                // 無線セキュリティ設定 WPA2-PSK、AES



        /// 最大レスポンス長
        public static readonly Byte C_RESPONSE_MAX_LENGTH = 62;

        /// <summary>種別 : 読み込み</summary>
        public static readonly Int32 C_COMMAND_READ = 1;
        /// <summary>種別 : 書き込み</summary>
        public static readonly Int32 C_COMMAND_WRITE = 2;
        /// <summary>種別 : 操作指令</summary>
        public static readonly Int32 C_COMMAND_ORDER = 3;

        /// <summary>取得区分フラグ : 取得完了</summary>
        public static readonly Int32 C_GET_NORMAL = 0;
        /// <summary>取得区分フラグ : データ取得異常</summary>
        public static readonly Int32 C_DATA_GET_ERROR = 1;
        /// <summary>取得区分フラグ : データ読み込み異常</summary>
        public static readonly Int32 C_READ_DATA_ERROR = 2;

        //----------------------------------------------------
        // HID ----------------------------------
        /// <summary>存在するデバイスのみが一覧に含まれることを指定</summary>
        public static readonly UInt32 C_DIGCF_PRESENT = 0x00000002;
        /// <summary>デバイスインターフェイスを対象とする</summary>
        public static readonly UInt32 C_DIGCF_DEVICEINTERFACE = 0x00000010;

        /// <summary>アクセス権 GENERIC_READ</summary>
        public static readonly UInt32 C_GENERIC_READ = 0x80000000;
        /// <summary>アクセス権 GENERIC_WRITE</summary>
        public static readonly UInt32 C_GENERIC_WRITE = 0x40000000;
        /// <summary>アクセス権 GENERIC_EXECUTE</summary>
        public static readonly UInt32 C_GENERIC_EXECUTE = 0x20000000;

        /// <summary>共有モード : 読み込み</summary>
        public static readonly UInt32 C_FILE_SHARE_READ = 0x00000001;
        /// <summary>共有モード : 書き込み</summary>
        public static readonly UInt32 C_FILE_SHARE_WRITE = 0x00000002;
        /// <summary>共有モード : 削除</summary>
        public static readonly UInt32 C_FILE_SHARE_DELETE = 0x00000004;

        /// <summary>ファイルフラグ</summary>
        public static readonly UInt32 C_FILE_FLAG_WRITE_THROUGH = 0x80000000;
        /// <summary>
        /// The file flags are single bits matching the Win32 CreateFile flag values, so they
        /// combine with |; C_FILE_FLAG_WRITE_THROUGH with C_FILE_FLAG_OVERLAPPED gives 0xC0000000.
        /// That is the same number as C_GENERIC_READ | C_GENERIC_WRITE, and access rights and flags
        /// are separate CreateFile arguments, so passing one group in the other's place silently
        /// changes the meaning.
        /// </summary>
        public static readonly UInt32 C_FILE_FLAG_OVERLAPPED = 0x40000000;
        public static readonly UInt32 C_FILE_FLAG_NO_BUFFERING = 0x20000000;
        public static readonly UInt32 C_FILE_FLAG_RANDOM_ACCESS = 0x10000000;
        public static readonly UInt32 C_FILE_FLAG_SEQUENTIAL_SCAN = 0x08000000;
        public static readonly UInt32 C_FILE_FLAG_DELETE_ON_CLOSE = 0x04000000;
        public static readonly UInt32 C_FILE_FLAG_BACKUP_SEMANTICS = 0x02000000;
        /// <summary>
        /// The flags from 0x80000000 down to 0x01000000 take one bit each of the top byte; the last
        /// three sit lower, at 0x00200000, 0x00100000 and 0x00080000.
        /// </summary>
        public static readonly UInt32 C_FILE_FLAG_POSIX_SEMANTICS = 0x01000000;
        public static readonly UInt32 C_FILE_FLAG_OPEN_REPARSE_POINT = 0x00200000;
        public static readonly UInt32 C_FILE_FLAG_OPEN_NO_RECALL = 0x00100000;
        public static readonly UInt32 C_FILE_FLAG_FIRST_PIPE_INSTANCE = 0x00080000;

        /// <summary>新しいファイルを作成する（存在する場合は失敗）</summary>
        public static readonly UInt32 C_CREATE_NEW = 1;
        /// <summary>常に新しいファイルを作成する</summary>
        public static readonly UInt32 C_CREATE_ALWAYS = 2;
        /// <summary>存在するファイルを開く</summary>
        public static readonly UInt32 C_OPEN_EXISTING = 3;
        /// <summary>ファイルを開く（存在しない場合は作成）</summary>
        public static readonly UInt32 C_OPEN_ALWAYS = 4;
        /// <summary>存在するファイルを開き、サイズを0にする</summary>
        public static readonly UInt32 C_TRUNCATE_EXISTING = 5;


        /// <summary>結果 : 成功</summary>
        public static readonly UInt32 C_FWDL_SUCCESS = 0;
        /// <summary>結果 : ファームウェアが不正</summary>
        public static readonly UInt32 C_FWDL_INVALID_FIRMWARE = 0xBABF0001;
        /// <summary>結果 : パラメータが不正</summary>
        public static readonly UInt32 C_FWDL_INVALID_PARAMETER = 0xBABF0002;
        /// <summary>結果 : UART通信失敗</summary>
        public static readonly UInt32 C_FWDL_UART_FAIL = 0xBABF0003;
        /// <summary>結果 : 書き込み失敗</summary>
        public static readonly UInt32 C_FWDL_BURN_FAIL = 0xBABF0004;
        /// <summary>結果 : ダウンロード中</summary>
        public static readonly UInt32 C_FWDL_DOWNLOAD_BUSY = 0xBABF0005;

        /// <summary>HIDデバイスチェック：成功</summary>
        public static readonly Byte C_HID_DEVICE_SUCCESS = 0;
        /// <summary>HIDデバイスチェック：デバイスが見つからない</summary>
        public static readonly Byte C_HID_DEVICE_NOT_FOUND = 1;
        /// <summary>HIDデバイスチェック：デバイスが開かれていない</summary>
        public static readonly Byte C_HID_DEVICE_NOT_OPENED = 2;
        /// <summary>HIDデバイスチェック：デバイスは既に開かれている</summary>
        public static readonly Byte C_HID_DEVICE_ALREADY_OPENED = 3;
        /// <summary>HIDデバイスチェック：通信タイムアウト</summary>
        public static readonly Byte C_HID_DEVICE_TRANSFER_TIMEOUT = 4;
        /// <summary>HIDデバイスチェック：通信失敗</summary>
        public static readonly Byte C_HID_DEVICE_TRANSFER_FAILED = 5;
        /// <summary>HIDデバイスチェック：デバイスハンドル異常</summary>
        public static readonly Byte C_HID_DEVICE_HANDLE_ERROR = 6;


        /// <summary>最大パス長</summary>
        public static readonly Int32 C_MAX_PATH = 260;
        /// <summary>ERRORCODE-共有違反</summary>
        public static readonly UInt32 C_ERROR_SHARING_VIOLATION = 32;
        /// <summary>TXT-ファイル終了</summary>
        public static readonly UInt32 C_TXT_EOF = 255;
        /// <summary>TXT-ファイルのオープン中にエラー</summary>
        public static readonly UInt32 C_ERROR_OPENING_FILE = 254;
        /// <summary>TXT-データが取得されていません</summary>
        public static readonly UInt32 C_NO_DATA_READ = 253;
        /// <summary>TXT-データ取得中</summary>
        public static readonly UInt32 C_DATA_READING = 252;

        /// <summary>RX パスワード確認コマンド</summary>
        public static readonly Byte C_RX_PASSWORD = 0x11;
        /// <summary>消去セグメントコマンド</summary>
        public static readonly Byte C_ERASE_SEGMENT = 0x12;
        /// <summary>LOAD PC コマンド</summary>
        public static readonly Byte C_LOAD_PC = 0x17;
        /// <summary>RX データブロック(高速)コマンド</summary>
        public static readonly Byte C_RX_DATA_BLOCK_FAST = 0x1B;

        //--------------------

        // レスポンスバイト

        //--------------------

        /// <summary>BSL 成功</summary>
        public static readonly Byte C_BSL_SUCCESS = 0;
        /// <summary>BSL 失敗</summary>
        public static readonly Byte C_BSL_FAILED = 1;

        /// <summary>バッファサイズ</summary>
        public static readonly Int32 C_BSL_bufferSize = 48;

        /// <summary>USB最大フレームサイズ</summary>
        public static readonly Int32 C_MAX_USB_FRAME_SIZE = 63;
        /// <summary>ERRORCODE-I/O処理中</summary>
        public static readonly Int32 C_ERROR_IO_PENDING = 997;
        /// <summary>待機結果 : タイムアウト</summary>
        public static readonly Int32 C_WAIT_TIMEOUT = 258;
        /// <summary>待機結果 : シグナル状態</summary>
        public static readonly Int32 C_WAIT_OBJECT_0 = 0;


        /// <summary>connect : BSL</summary>
        public static readonly Int32 C_CONNECT_BSL = 1;
        /// <summary>connect : HID</summary>
        public static readonly Int32 C_CONNECT_HID = 2;
        /// <summary>connect : CDC</summary>
        public static readonly Int32 C_CONNECT_CDC = 4;
        /// <summary>connect : HID CDC</summary>
        public static readonly Int32 C_CONNECT_HID_CDC = 6;



        // OTHERS -------------------------------------

        /// <summary>区分 : HEXA区分子</summary>
        public static readonly Char C_SIGN_HEXA = '@';
        /// <summary>区分 : ファイル終了(小文字)</summary>
        public static readonly Char C_SIGN_EOF_S = 'q';
        /// <summary>区分 : ファイル終了(大文字)</summary>
        public static readonly Char C_SIGN_EOF_B = 'Q';
        /// <summary>利用者区分 : 販売店</summary>
        public static readonly Int32 C_FOR_DIST = 50;
        /// <summary>利用者区分 : ユーザー</summary>
        public static readonly Int32 C_FOR_USER = 51;
        /// <summary>利用者区分 : 施工業者</summary>
        public static readonly Int32 C_FOR_CONST = 52;
        /// <summary>release : BRADALOR</summary>
        public static readonly Int32 C_RELEASE_BRADALOR = 0;
        /// <summary>release : BELDENOR</summary>
        public static readonly Int32 C_RELEASE_BELDENOR = 1;
        /// <summary>利用者区分の切り替え</summary>
        public static readonly Int32 C_USER_SWITCH = C_FOR_CONST;


        /// <summary>フォルダーです。</summary>
        public static readonly String AppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
            + @"\"
            + System.Windows.Forms.Application.CompanyName //会社
            + @"\"
            + "PVセンサー設置ツール(施工業者様用)"
            + @"\";

        /// <summary>byte : true</summary>
        public static readonly Byte C_BYTE_TRUE = 1;
        /// <summary>byte : false</summary>
        public static readonly Byte C_BYTE_FALSE = 0;


        // OS種別
        public static readonly Int32 C_WIN_XP = 11;
        /// <summary>
        /// OS codes put the Windows release in the tens digit and the bitness in the units digit, 1
        /// for 32-bit and 2 for 64-bit, so 42 is Windows 8 64-bit and code % 10 gives the bitness;
        /// C_WIN_XP (11) has no 64-bit partner.
        /// </summary>
        public static readonly Int32 C_WIN_VISTA32 = 21;
        public static readonly Int32 C_WIN_VISTA64 = 22;
        public static readonly Int32 C_WIN_SEVEN32 = 31;
        public static readonly Int32 C_WIN_SEVEN64 = 32;
        /// <summary>
        /// From Vista on, each release takes two adjacent codes, 21/22, 31/32, 41/42 and 51/52,
        /// with 8.1 in the fifties.
        /// </summary>
        public static readonly Int32 C_WIN_EIGHT32 = 41;
        public static readonly Int32 C_WIN_EIGHT64 = 42;
        public static readonly Int32 C_WIN_EIGHT_ONE32 = 51;
        public static readonly Int32 C_WIN_EIGHT_ONE64 = 52;
        /// <summary>
        /// The edition values 4 and 8 are a separate scheme from the units digit 1 or 2 in the OS
        /// codes above, so a bitness taken from an OS code must be mapped to these, not copied.
        /// </summary>
        public static readonly Int32 C_OS_32BIT_EDITION = 4;
        public static readonly Int32 C_OS_64BIT_EDITION = 8;



        /// アドレス長さ
        public static readonly Int32 C_ADDRESS_LENGTH = 12;
        /// サーバアドレス長さ
        public static readonly Int32 C_ADDRESS_URL_LENGTH = 48;
        /// ID長さ
        public static readonly Int32 C_ID_LENGTH = 12;
        /// 型式長さ
        public static readonly Int32 C_KATASHILI_LENGTH = 20;
        /// FWバージョン長さ
        public static readonly Int32 C_FVERSION_LENGTH = 10;
        /// 無線バージョン長さ
        public static readonly Int32 C_WVERSION_LENGTH = 10;




        /// 補間スペース
        public static readonly Byte C_COMPLETION_SPACE = 0x20;
        /// 補間ゼロ
        public static readonly Byte C_COMPLETION_ZERO = 0x30;
        /// 補間NULL
        public static readonly Byte C_COMPLETION_NULL = 0x00;
        /// 補間21
        public static readonly Byte C_COMPLETION_21 = 0x21;
        /// 補間7E
        public static readonly Byte C_COMPLETION_7E = 0x7E;

        /// FWへの書き込みなし
        public static readonly Int32 C_FW_NOTHING = 0;
        /// 本体FWへの書き込み
        public static readonly Int32 C_FW_BODY = 1;
        /// 無線モジュールFWへの書き込み
        public static readonly Int32 C_FW_WIRELESS = 2;
        /// 本体および無線モジュールFWへの書き込み
        public static readonly Int32 C_FW_ALL = 3;

        /// サーバーのアドレスの種類: IP
        public static readonly Int32 C_SERVER_ADDRTYPE_IP = 10;
        /// サーバーのアドレスの種類: URL
        public static readonly Int32 C_SERVER_ADDRTYPE_URL = 20;

        /// デフォルトのIPアドレス
        public static readonly String C_IP_INIT = "000000000000";

        /// URLアドレス対応バージョン
        public static readonly UInt64 C_ADDR_URL_VERSION = 2000;
    }
}
