/*
 * Stateless helper routines for the settings tool: OS version and pointer-size codes, unpacking
 * and checking a firmware .dat archive, text validators, hex and byte conversions, fixed-length
 * char array copies, Shift_JIS byte-based substrings, and parsing of firmware version strings. The
 * only instance state is the LogManager passed to the constructor; DecompressZIP uses it to report
 * failures and to echo the attributes file, and no other method reads or writes instance state.
 * Some helpers build on others: RegexIpAddress calls isNm, EditVersion and GetServerAddrType call
 * ReplaceZero, and LeftB delegates to the three-argument MidB.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using Ionic.Zip;
using SSMSettingTool.Manager;

namespace SSMSettingTool.Utility
{
	/// <summary>有用なツール群
	/// </summary>
	public class UtilityTools
	{
		/// <summary>
		/// Win32 FormatMessage import, used only by GetFormatMessage to turn a system error code
		/// into its message text.
		/// </summary>
		[DllImport("kernel32.dll", EntryPoint = "FormatMessage")]
		private static extern uint FormatMessage(uint dwFlags, IntPtr  lpSource, uint dwMessageId, uint dwLanguageId, [Out()] StringBuilder lpBuffer, int nSize, IntPtr Arguments);

		#region private
        /// <summary>
        /// Log sink supplied by the owner; DecompressZIP writes every failure and the attributes
        /// file contents here, so it must be non-null before that method is called.
        /// </summary>
        private LogManager logManager;					                    //!< 診断ログ
        /// <summary>
        /// App.config key whose value is appended to ConstValue.AppDataPath to form the extraction
        /// folder.
        /// </summary>
        const string KeyFWData = "FWData";
        /// <summary>
        /// App.config key naming the attributes file that must exist inside the extracted firmware
        /// folder.
        /// </summary>
        const string KeyFileAttributes = "FileAttributes";
        #endregion

		#region public
        /// <summary>初期化
        /// </summary>
        /// <param name="logManager">ログ関連</param>
        public UtilityTools(LogManager logManager) 
        {
            // Kept for the object's lifetime and shared by all later calls.
            this.logManager = logManager;
        }

        /// <summary>OSバージョン取得
        /// </summary>
        public int GetOSVersion()
        {
            // .NET
            OperatingSystem os = Environment.OSVersion;

            // Stays 0 for any major/minor pair not listed below, so an unknown OS still gets only
            // the bitness offset added.
            int iOSVer = 0;
            // Encodes the OS version in tens and the bitness in the ones digit, e.g. major 6,
            // minor 1 gives 30, and a 64-bit process then adds 2 for a result of 32.
            switch (os.Version.Major)
            {
                // Major 5 is mapped only for minor 1; other minors leave the code at 0.
                case 5:
                    // Windos XP
                    switch (os.Version.Minor)
                    {
                        // Major 5, minor 1 yields base code 10.
                        case 1: iOSVer = 10; break;
                    }
                    break;
                // Major 6 covers minors 0 to 3, stepping the base code by 10 per minor.
                case 6:
                    // Windows 7/ Vista
                    switch (os.Version.Minor)
                    {
                        // Minor 0 yields base code 20.
                        case 0: iOSVer = 20; break;
                        // Minor 1 yields base code 30.
                        case 1: iOSVer = 30; break;
                        // Minor 2 yields base code 40.
                        case 2: iOSVer = 40; break;
                        // Minor 3 yields base code 50.
                        case 3: iOSVer = 50; break;
                    }
                    break;
            }

            // バージョン取得
            if (IntPtr.Size == ConstValue.C_OS_32BIT_EDITION)
            {
                // IntPtr.Size reflects the bitness of the running process, so this adds 1 for a
                // 32-bit process even when it runs on a 64-bit OS.
                iOSVer++;
            }
            else if (IntPtr.Size == ConstValue.C_OS_64BIT_EDITION)
            {
                // A 64-bit process adds 2; a pointer size matching neither constant leaves the
                // base code unchanged.
                iOSVer = iOSVer + 2;
            }

            // Callers compare this combined code rather than the raw Version fields.
            return iOSVer;
        }

        /// <summary>OSエディション取得
        /// </summary>
        public int getOSEdition()
        {
            //All 32-bit operating systems, regardless of processor type, return 4.
            //64-bit operating systems running on Itanium-based systems, return 8. (ULong_Ptr)-1.
            //64-bit operating systems running on x64-based systems, return 8.
            return IntPtr.Size;
        }
        /// <summary>解凍処理
        /// </summary>
        /// <param name="path">解凍対象パス</param>
        /// <param name="decompressPath">解凍先パス</param>
        /// <returns>true:解凍完了,false:解凍失敗</returns>
        public bool DecompressZIP(string path, ref string decompressPath)
        {
            // Any I/O, zip or configuration exception inside this block is logged in the catch and
            // turned into a false result.
            try
            {

                // Only files ending in .dat, compared case-insensitively, are accepted, so
                // "FW.DAT" passes and "fw.zip" does not.
                if (!path.ToLower().EndsWith(".dat"))
                {
                    logManager.WriteLog(TraceLevel.Error, LogTypes.Response, "ファームアップ用ファイルを選択してください。");
                    return false;
                }
                //解凍先パス
                decompressPath = ConstValue.AppDataPath + System.Configuration.ConfigurationSettings.AppSettings[KeyFWData];
                //一時ファイル削除
                if (Directory.Exists(decompressPath))
                {
                    // Clears leftovers from an earlier run so the extraction below cannot mix old
                    // and new firmware files.
                    Directory.Delete(decompressPath, true);
                }
                // The ref parameter already holds this folder path, so callers see it even if a
                // later step fails.
                Directory.CreateDirectory(decompressPath);
                //ファイル名
                string zipPath = Path.Combine(decompressPath, Path.GetFileName(Path.ChangeExtension(path, ".zip")));
                //拡張子をzipにしたファイルを作成
                if (!File.Exists(zipPath))
                    File.Copy(path, zipPath);
                //Zipファイルの解凍処理を実施
                using (ZipFile zip = Ionic.Zip.ZipFile.Read(zipPath, new ReadOptions { Encoding = System.Text.Encoding.Default }))
                {
                    // Failure guard; leaves the copied .zip in place and returns false.
                    if (zip == null)
                    {
                        logManager.WriteLog(TraceLevel.Error, LogTypes.Other, string.Format("ファームアップファイル解凍失敗。{0}", zipPath), true);
                        return false;
                    }

                    // A normalized absolute folder path is needed so the prefix check below
                    // compares like with like.
                    string basePath = Path.GetFullPath(decompressPath);
                    // Ensures the trailing separator so a sibling folder whose name starts the
                    // same, such as "FWData2" beside "FWData", does not pass the prefix test.
                    if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    {
                        // From here basePath always ends with exactly one separator.
                        basePath += Path.DirectorySeparatorChar;
                    }
                    // Every entry is checked before anything is written, so one entry that
                    // resolves outside the folder, e.g. "..\x.bin", rejects the whole archive with
                    // nothing extracted.
                    foreach (ZipEntry entry in zip)
                    {
                        // GetFullPath collapses ".." segments, so the resolved path reflects where
                        // the entry would actually land.
                        string entryPath = Path.GetFullPath(Path.Combine(basePath, entry.FileName));
                        // The prefix test ignores case because Windows paths are case-insensitive.
                        if (!entryPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                        {
                            // Logs the offending entry name rather than the archive path.
                            logManager.WriteLog(TraceLevel.Error, LogTypes.Other, string.Format("ファームアップファイル解凍失敗。{0}", entry.FileName), true);
                            // Returns with the copied .zip still present in the extraction folder.
                            return false;
                        }
                    }

                    // Overwriting silently keeps ExtractAll from failing on duplicate entry names.
                    zip.ExtractExistingFile = ExtractExistingFileAction.OverwriteSilently;
                    // Extracts into the folder cleared above.
                    zip.ExtractAll(decompressPath);
                }
                //一時ファイル削除
                if (File.Exists(zipPath)) File.Delete(zipPath);

                // First looks for the attributes file directly at the top of the extraction
                // folder.
                string attributesFileName = decompressPath + "\\" + System.Configuration.ConfigurationSettings.AppSettings[KeyFileAttributes];

                // Falls back to a subfolder for archives that wrap their contents in a top-level
                // directory.
                if (!File.Exists(attributesFileName))
                {
                    // Derives the subfolder name from the archive name, e.g. "fw.dat" was copied
                    // as "fw.zip", giving "fw".
                    string withoutZipName = Path.GetFileName(zipPath);
                    // Replace removes every ".zip" occurrence in the name, not just the extension.
                    withoutZipName = withoutZipName.Replace(".zip", "");
                    // Updates the ref result so callers such as CheckUpdateFile read from the
                    // subfolder.
                    decompressPath = decompressPath + "\\" + withoutZipName;
                    // Retries with the same attributes file name inside the subfolder.
                    attributesFileName = decompressPath + "\\" + System.Configuration.ConfigurationSettings.AppSettings[KeyFileAttributes];
                    // Neither location holds the file, so the package is rejected.
                    if (File.Exists(attributesFileName) == false)
                    {
                        // The logged path is the subfolder candidate, the last location tried.
                        logManager.WriteLog(TraceLevel.Error, LogTypes.Other, string.Format("属性ファイルがありません。{0}", attributesFileName), true);
                        // Returns false after extraction, leaving the extracted files on disk.
                        return false;
                    }
                }

                //属性ファイル表示
                using (StreamReader sr = new StreamReader(attributesFileName, Encoding.Default))
                {
                    // The attributes file is echoed line by line as Info entries between start and
                    // end markers.
                    logManager.WriteLog(TraceLevel.Info, LogTypes.Other, "属性ファイル内容表示開始");
                    //終端まで繰り返し
                    while (sr.Peek() >= 0)
                    {
                        // Lines are read with the system default ANSI encoding, the same one used
                        // to read the zip entry names.
                        string line = sr.ReadLine();
                        // Each line is logged unchanged, including empty lines.
                        logManager.WriteLog(TraceLevel.Info, LogTypes.Other, line, true);
                    }
                    // Closing marker written after the last line is read.
                    logManager.WriteLog(TraceLevel.Info, LogTypes.Other, "属性ファイル内容表示終了");
                }
            }
            catch (Exception ex)
            {
                // First log entry names the input file that failed.
                logManager.WriteLog(TraceLevel.Error, LogTypes.Other, string.Format("ファームアップファイル解凍失敗。{0}", path), true);
                // Second log entry records the full exception with its stack trace.
                logManager.WriteLog(TraceLevel.Error, LogTypes.Other, ex.ToString(), true);
                // Any exception reports failure; decompressPath may already hold a partially
                // prepared folder.
                return false;
            }

            // Reached only after extraction succeeded and the attributes file was found and
            // logged.
            return true;
        }
        /// <summary>IPアドレスの正規チェック
        /// </summary>
        /// <param name="addr">設定IP</param>
        /// <returns>true:正常,false:異常</returns>
        public bool RegexIpAddress(string addr)
        {
            // Counts the dot-separated parts; the address must have exactly 4.
            int partCount = 0;
            // Counts parts equal to 0, used to reject the all-zero address.
            int cntZero = 0;
            //"."で区切られた文字列に分割する
            string[] parts = addr.Split('.');
            //取り出す
            foreach (string part in parts)
            {
                // Each part must be one or more ASCII digits, so empty parts from "1..2.3", signs
                // and spaces fail here.
                if (isNm(part) == false)
                {
                    // Returns at the first bad part without checking the rest.
                    return false;
                }
                // Limits each part to 0..255, e.g. "256" fails; isNm has already excluded
                // negatives.
                if (int.Parse(part) > 255 || int.Parse(part) < 0)
                {
                    // An out-of-range part rejects the whole address.
                    return false;
                }
                // Leading zeros still parse, so "00" counts as a zero part.
                if (int.Parse(part) == 0)
                {
                    // Incremented once per zero-valued part.
                    cntZero++;
                }

                // Counted only after the part passed all checks.
                partCount++;

            }
            if (cntZero == 4)
            {
                // All-zero address is invalid.
                return false;
            }
            // "1.2.3" and "1.2.3.4.5" both fail here.
            if (partCount != 4)
            {
                // Wrong part count is invalid.
                return false;
            }
            return true;
        }

        /// <summary>半角英数字チェック
        /// </summary>
        /// <param name="str">検査する文字列</param>
        /// <returns>チェック結果(true：正常,false:異常)</returns>
        public bool isEn(string str)
        {
            // The + quantifier requires at least one character, so an empty string returns false.
            Regex reg = new Regex(@"^[a-zA-Z0-9]+$");
            if (!reg.IsMatch(str))
                return false;

            // Only ASCII letters and digits reached here.
            return true;
        }

        /// <summary>半角英数字記号(空白を除く) チェック
        /// </summary>
        /// <param name="str">検査する文字列</param>
        /// <returns>チェック結果(true：正常,false:異常)</returns>
        public bool isAscii(string str)
        {
            // Range 0x21 to 0x7E is printable ASCII without the space, so "a b" fails and empty
            // input fails.
            Regex reg = new Regex(@"^[\x21-\x7e]+$");
            if (!reg.IsMatch(str))
            {
                // Any space, control or non-ASCII character rejects the string.
                return false;
            }
            // Every character was printable, non-space ASCII.
            return true;
        }

        /// <summary>半角英数字記号(空白含む) チェック
        /// </summary>
        /// <param name="str">検査する文字列</param>
        /// <returns>チェック結果(true：正常,false:異常)</returns>
        public bool isAsciiAll(string str) 
        {
            // Same as isAscii but the range starts at 0x20, so spaces are allowed; empty input
            // still fails.
            Regex reg = new Regex(@"^[\x20-\x7e]+$");
            if (!reg.IsMatch(str))
            {
                // Control or non-ASCII characters reject the string.
                return false;
            }
            // Every character was printable ASCII or space.
            return true;
        }

        /// <summary>文字がすべて0か判定する
        /// </summary>
        /// <param name="str">調査対象の文字列</param>
        /// <returns>結果(すべて0ならtrueを返却)</returns>
        public bool isZero(string str)
        {
            // TryParse leaves iNum at 0 when parsing fails, so non-numeric input such as "abc" or
            // an empty string also returns true.
            int iNum = 0;
            // Parses as an integer, so "000" and "0" both give 0.
            int.TryParse(str, out iNum);
            // Returns true exactly when the parsed or default value is 0.
            return iNum.Equals(0);
        }

        /// <summary>半角文字かどうかを取得する
        /// </summary>
        /// <param name="str">文字列</param>
        /// <returns>true:半角,false:全角を含む</returns>
        public bool IsEm(string str)
        {
            // Checks one character at a time; an empty string returns true.
            for (int cnt = 0; cnt < str.Length; cnt++)
            {
                //半角ならtrue全角ならfalseを返す
                if (Encoding.GetEncoding("Shift_JIS").GetByteCount(str[cnt].ToString()) == 2)
                    return false;
            }
            // Every character encoded to a single Shift_JIS byte, which includes half-width
            // katakana.
            return true;
        }

        /// <summary>文字列がすべて指定範囲内か
        /// </summary>
        /// <param name="str">文字列</param>
        /// <param name="min">範囲開始</param>
        /// <param name="max">範囲終了</param>
        /// <returns>範囲内ならtrue、圏外ならfalseを返す</returns>
        public bool IsInRange(string str, byte min, byte max)
        {
            // Encoding.ASCII turns every non-ASCII character into '?' (0x3F), so such characters
            // are tested as 0x3F rather than rejected outright.
            byte[] bytes = Encoding.ASCII.GetBytes(str);
            // Both bounds are inclusive; an empty string returns true.
            foreach (byte b in bytes)
            {
                // The empty true branch means only out-of-range bytes act.
                if (b >= min && b <= max)
                {
                }
                else
                {
                    // First byte outside min..max ends the scan.
                    return false;
                }
            }
            // All bytes were within range.
            return true;
        }

        /// <summary>16進数半角かチェックを行う
        /// </summary>
        /// <param name="str">文字列</param>
        /// <returns>16半角が存在すればtrue、存在しなければfalseを返す</returns>
        public bool IsHexString(string str)
        {
            // The * quantifier accepts an empty string, unlike isNm and isEn, which need at least
            // one character.
            Regex reg = new Regex(@"^[A-Fa-f0-9]*$");
            if (!reg.IsMatch(str))
            {
                // Any non-hex character rejects the string.
                return false;
            }
            // Empty or all hex digits.
            return true;
        }

        /// <summary>数値かどうかチェック
        /// </summary>
        /// <param name="str">入力文字列</param>
        /// <returns>true:数値文字列,false:数値文字列でない</returns>
        public bool IsNumeric(string str)
        {
            // The parsed value is discarded; only success matters.
            double s;
            // Uses current-culture double parsing, so "-1.5", "1e3" and " 12 " count as numeric.
            if (double.TryParse(str, out s))
            {
                // Parse succeeded.
                return true;
            }
            else
            {
                // Parse failed, including empty input.
                return false;
            }
        }

        /// <summary>半角数字かチェック
        /// </summary>
        /// <param name="str">調査対象の文字列</param>
        /// <returns>チェック結果(true：正常,false:異常)</returns>
        public bool isNm(string str)
        {
            // Only ASCII 0-9 match; at least one digit is required.
            Regex reg = new Regex(@"^[0-9]+$");
            if (!reg.IsMatch(str))
                return false;
            // String contained digits only.
            return true;
        }

        /// <summary>16進文字列のバイト配列化
        /// </summary>
        /// <param name="byteString">16進文字列</param>
        /// <returns>バイト配列データ</returns>
        public byte[] HexStringToBytes(string byteString)
        {
            // Length is rounded up to even before pairing digits.
            int iMaxLength = byteString.Length;
            // Odd-length input is padded on the left, e.g. "ABC" becomes "0ABC" and yields {0x0A,
            // 0xBC}.
            if (iMaxLength % 2 == 1)
            {
                // 引数が奇数の場合
                byteString = "0" + byteString;
                // Keeps the length in step with the padded string.
                iMaxLength++;
            }
            // Collects one byte per two characters.
            List<byte> listByte = new List<byte>();
            
            // Walks the string two characters at a time; an empty string gives an empty array.
            for (int i = 0; i < iMaxLength - 1; i = i + 2)
            {
                // Takes the current pair of characters.
                string str = byteString.Substring(i, 2);
                // Validates each pair separately, so a single bad pair does not abort the
                // conversion.
                if (Regex.IsMatch(str, "^[0-9a-fA-F]{2}$"))
                {
                    // Base-16 conversion of a valid pair, upper or lower case.
                    listByte.Add(Convert.ToByte(str, 16));
                }
                else
                {
                    // A non-hex pair such as "ZZ" becomes 0x00, so output length always equals
                    // half the padded length.
                    listByte.Add(Convert.ToByte("00", 16));
                }
            }
            // Returns the bytes in input order.
            return listByte.ToArray();
        }

        /// <summary>文字列から文字へコピー
        /// </summary>
        /// <param name="str">文字列</param>
        /// <param name="len">配列長</param>
        /// <returns>作成した配列</returns>
        public char[] StringToChar(string str, int len)
        {
            // The array has the requested length; positions beyond str stay '\0', and str longer
            // than len throws IndexOutOfRangeException.
            char[] chars = new char[len];
            // Copies characters one by one from position 0.
            for (int i = 0; i < str.Length; i++)
                chars[i] = str[i];
            // Returned array is zero-padded to len.
            return chars;
        }

        /// <summary>文字列のコピー
        /// </summary>
        /// <param name="source">コピー元</param>
        /// <returns>コピーした配列</returns>
        public char[] Strcpy(char[] source)
        {
            // The copy has exactly the source length.
            int length = source.Length;
            // New array, so later changes to it do not affect source.
            char[] copy = new char[length];
            // Copies element by element.
            for (int i = 0; i < length; i++)
            {
                // Same index in both arrays.
                copy[i] = source[i];
            }
            // Independent copy of the input.
            return copy;
        }

        /// <summary>文字列の置き換え
        /// </summary>
        /// <param name="source">置き換え元</param>
        /// <param name="destination">置き換え先</param>
        /// <returns>置き換えた文字列</returns>
        public char[] Strstr(char[] source, char[] destination)
        {
            // Only the shorter of the two lengths is copied, so neither array is overrun.
            int sourceLength = source.Length;
            // Length of the array written into.
            int destinationLength = destination.Length;
            // Ends up as min(sourceLength, destinationLength).
            int len = 0;
            // A longer source is truncated to the destination length.
            if (sourceLength > destinationLength)
            { 
                // Destination is the limiting size.
                len = destinationLength; 
            }else
            { 
                // Source is the limiting size.
                len = sourceLength; 
            }
            // Copies from the start of both arrays.
            for (int i = 0; i < len; i++)
            { 
                // Writes into the caller's destination array in place; elements past len keep
                // their old values.
                destination[i] = source[i]; 
            }
            // Returns the same array instance that was passed in.
            return destination;
        }

        /// <summary>文字連結
        /// </summary>
        /// <param name="first">元の文字</param>
        /// <param name="second">連結する文字</param>
        /// <returns>連結された文字</returns>
        public char[] Strcat(char[] first, char[] second)
        {
            // Joins through strings, so embedded '\0' characters are kept in the result.
            string str = new string(first);
            // Appends the second array after the first.
            str += new string(second);
            // Result length is first.Length plus second.Length.
            return str.ToCharArray();
        }

        /// <summary>システムメッセージ取得
        /// </summary>
        /// <param name="code">コード</param>
        /// <returns>コードに対応したシステムエラー</returns>
        public StringBuilder GetFormatMessage(uint code)
        {
            // Buffer capacity 255 limits the message length that can be returned.
            StringBuilder message = new StringBuilder(255);
            // Flag 0x1000 is FORMAT_MESSAGE_FROM_SYSTEM and language 0 lets Windows choose; the
            // return value is ignored, so an unknown code leaves the builder empty.
            FormatMessage(0x1000, IntPtr.Zero, code, 0, message, message.Capacity, IntPtr.Zero);
            // The builder is returned as is, not converted to a string.
            return message;
        }

        /// <summary>バイト配列を16進数値に変更する
        /// </summary>
        /// <param name="bytes">バイト配列</param> 
        /// <returns>バイト配列データ</returns>
        public string ToHexString(byte[] bytes)
        {
            // Each byte produces exactly two characters.
            StringBuilder result = new StringBuilder(bytes.Length * 2);
            // Processes bytes in order.
            foreach (byte b in bytes)
            {
                // Pads single-digit values, e.g. 0x0A becomes "0a" rather than "a".
                if (b < 0x10) { result.Append('0'); }
                // Convert.ToString with base 16 gives lowercase digits, so {0x0A, 0xFF} becomes
                // "0aff".
                result.Append(Convert.ToString(b, 16));
            }
            // Result length is twice the byte count.
            return result.ToString();
        }

        /// <summary>文字列がすべてNULL文字か判定する
        /// </summary>
        /// <param name="sValue">NULL文字が含まれるかチェックする文字列</param>
        /// <returns>判定結果</returns>
        public bool IsNullString(string sValue)
        {
            // Length of the string to scan.
            int iChars = sValue.Length;
            // Starts true, so an empty string counts as all null characters.
            bool bRet = true;

            // Single '\0' character used for comparison.
            string sWk = ( (char)0x00).ToString();

            // Scans until the first non-null character.
            for (int iCnt = 0 ; iCnt < iChars  ; iCnt++)
            {
                // Compares one character at a time.
                if (sValue.Substring(iCnt, 1) != sWk)
                {
                    // Found a non-null character.
                    bRet = false;
                    // No need to scan further.
                    break;
                }
            }

            // True only if every character is '\0'.
            return bRet;
        }

        /// <summary>NULL文字が含まれるか判定する
        /// </summary>
        /// <param name="sValue">NULL文字が含まれるかチェックする文字列</param>
        /// <returns>判定結果</returns>
        public bool IsIncludeNull(string sValue)
        {
            // Length of the string to scan.
            int iChars = sValue.Length;
            // Single '\0' character used for comparison.
            string sWk = ((char)0x00).ToString();
            // Scans positions 0 through Length-2.
            for (int iCnt = 0; iCnt < iChars - 1; iCnt++)
            {
                // Compares one character at a time.
                if (sValue.Substring(iCnt, 1) == sWk)
                {
                    // Returns at the first '\0' found.
                    return true;
                }
            }

            // No '\0' found in the scanned range.
            return false;
        }

        /// <summary>数値の0を文字列に変換
        /// </summary>
        /// <param name="sValue">文字列に変換する文字列</param>
        /// <returns>文字列に変換した文字</returns>
        public string ReplaceZero(string sValue)
        {
            // Normalizes through int parsing, which drops leading zeros and a plus sign.
            int iValue = 0;
            // Integer parse of the input.
            if (int.TryParse(sValue, out iValue))
            {
                // Example: "007" returns "7", "-05" returns "-5", and "000" returns "0".
                return iValue.ToString();
            }
            else
            {
                // Input that is not an int, such as "1A", comes back unchanged.
                return sValue;
            }
        }

        /// <summary>文頭の0を削除
        /// </summary>
        /// <param name="sValue">0削除する文字列</param>
        /// <returns>0削除した文字</returns>
        public string ReplaceZero2(string sValue)
        {
            // Declared outside the loop because its final value is the cut position.
            int iCnt = 0;

            // Advances past leading '0' characters only.
            for (iCnt = 0; iCnt < sValue.Length; iCnt++)
            {
                // Stops at the first non-zero character.
                if (sValue.Substring(iCnt, 1) != "0")
                {
                    // iCnt now marks the first kept character.
                    break;
                }
            }
            // Example: "00120" returns "120"; an all-zero string such as "000" returns an empty
            // string, unlike ReplaceZero.
            return sValue.Substring(iCnt, (sValue.Length - iCnt));
        }

        /// <summary>バージョン変更
        /// </summary>
        /// <param name="sValue1">バージョン1</param>
        /// <param name="sValue2">バージョン2</param>
        /// <returns>バージョン取得</returns>
        public string EditVersion(string sValue1, string sValue2)
        {
            // Reused for splitting both inputs.
            string[] sRtn;
            // Builds the normalized first version.
            string sRtn1 = "";
            // Builds the normalized second version.
            string sRtn2 = "";

            // Removes spaces, then the literal "Ver", so "Ver 01.23" becomes "01.23".
            sValue1 = sValue1.Replace(" ", "");
            // Strips the "Ver" prefix.
            sValue1 = sValue1.Replace("Ver", "");
            // Splits on dots into parts.
            sRtn = sValue1.Split('.');
            // Only the first part loses leading zeros, e.g. "01.03" becomes "1.03".
            sRtn[0] = ReplaceZero(sRtn[0]);
            // Joins the parts back with dots.
            foreach (string sRt in sRtn)
            {
                // Appends a part.
                sRtn1 += sRt;
                // Appends a dot after every part.
                sRtn1 += ".";
            }
            //最後のドットを削除する
            sRtn1 = sRtn1.Substring(0, sRtn1.Length - 1);

            // Same normalization applied to the second version.
            sValue2 = sValue2.Replace(" ", "");
            // Strips the "Ver" prefix.
            sValue2 = sValue2.Replace("Ver", "");
            // Splits on dots into parts.
            sRtn = sValue2.Split('.');
            // Strips leading zeros from the first part only.
            sRtn[0] = ReplaceZero(sRtn[0]);
            // Joins the parts back with dots.
            foreach (string sRt in sRtn)
            {
                // Appends a part.
                sRtn2 += sRt;
                // Appends a dot after every part.
                sRtn2 += ".";
            }
            //最後のドットを削除する
            sRtn2 = sRtn2.Substring(0, sRtn2.Length - 1);

            // Example: "Ver01.23" and "Ver 04.56" give "1.23-4.56".
            return sRtn1 + "-" + sRtn2;
        }

        #region 文字列関数
        /// <summary>文字列を左からバイト数分取得する
        /// (文字列先頭から1バイト目以降の指定したバイト数だけ文字列を取得)
        /// </summary>
        /// <param name="stTarget">文字列</param>
        /// <param name="iByteSize">バイト数</param>
        /// <returns>指定したバイト数分の文字列</returns>
        public string LeftB(string stTarget, int iByteSize)
        {
            // Positions are 1-based, so this takes the first iByteSize Shift_JIS bytes.
            return MidB(stTarget, 1, iByteSize);
        }

        /// <summary>文字列を指定したバイト数の位置から、以降のバイトをすべて取得する
        /// (文字列先頭からiStart目以降の文字列を列挙)
        /// </summary>
        /// <param name="stTarget">文字列</param>
        /// <param name="iStart">バイト数</param>
        /// <returns>指定したバイト数分の文字列</returns>
        public string MidB(string stTarget, int iStart)
        {
            // Works on Shift_JIS bytes, where full-width characters take 2 bytes and ASCII takes
            // 1.
            Encoding enc = Encoding.GetEncoding("Shift_JIS");
            // Byte form of the string used for slicing.
            Byte[] byteArray = enc.GetBytes(stTarget);
            // iStart is 1-based: for "abcdef" with iStart 3 it returns "cdef"; a cut through a
            // two-byte character decodes to a replacement character.
            return enc.GetString(byteArray, iStart - 1, byteArray.Length - iStart + 1);
        }

        /// <summary>文字列を指定したバイト数の位置から、指定したバイト数分を取得する
        /// (文字列先頭からiStart目以降の文字列をiStart文字分列挙)
        /// </summary>
        /// <param name="stTarget">文字列</param>
        /// <param name="iStart">バイト数</param>
        /// <param name="iByteSize">バイト数</param>
        /// <returns>指定したバイト数分の文字列</returns>
        public string MidB(string stTarget, int iStart, int iByteSize)
        {
            // Shift_JIS encoding for byte-based slicing.
            Encoding enc = Encoding.GetEncoding("Shift_JIS");
            // Byte form of the string used for slicing.
            Byte[] byteArray = enc.GetBytes(stTarget);

            // Example: MidB("abcdef", 2, 3) returns "bcd"; a range past the end of the bytes
            // throws ArgumentOutOfRangeException.
            return enc.GetString(byteArray, iStart - 1, iByteSize);
        }

        /// <summary>文字列を移行から後ろからバイト数分取得する
        /// (文字列の終わりのiByteSizeバイトの文字列を列挙)
        /// </summary>
        /// <param name="stTarget">文字列</param>
        /// <param name="iByteSize">バイト数</param>
        /// <returns>指定したバイト数分の文字列</returns>
        public string RightB(string stTarget, int iByteSize)
        {
            // Shift_JIS encoding for byte-based slicing.
            Encoding enc = Encoding.GetEncoding("Shift_JIS");
            // Byte form of the string used for slicing.
            Byte[] byteArray = enc.GetBytes(stTarget);

            // Takes the last iByteSize bytes, e.g. RightB("abcdef", 2) returns "ef"; iByteSize
            // above the byte length throws.
            return enc.GetString(byteArray, byteArray.Length - iByteSize, iByteSize);
        }
        #endregion

        /// <summary>サーバアドレスタイプを取得する
        /// </summary>
        /// <param name="bodyFirmwareVersion">Ver02以前は0、以降は1</param>
        /// <returns>サーバアドレスタイプ</returns>
        public int GetServerAddrType(string bodyFirmwareVersion)
        {
            // Holds the dot-separated parts of the version.
            string[] sRtn;
            // Concatenated digits compared against the threshold.
            string sBuf = "";

            // Removes spaces from the version string.
            string sValue = bodyFirmwareVersion.Replace(" ", "");
            // Normalizes like EditVersion, removing spaces and "Ver".
            sValue = sValue.Replace("Ver", "");
            // The input must contain a dot, otherwise sRtn[1] below throws.
            sRtn = sValue.Split('.');

            // Major part without leading zeros.
            string majorValue = ReplaceZero(sRtn[0]);
            // Uses the first three characters of the minor part, which must be at least 3
            // characters long.
            string minorValue = sRtn[1].Substring(0, 3);
            // Example: "Ver02.100" gives "2" + "100" = "2100".
            sBuf = majorValue + minorValue;

            // Numeric form of the joined digits.
            ulong value;
            // A non-numeric result, such as from a minor part "10A", leaves value at 0.
            ulong.TryParse(sBuf, out value);

            // Versions at or above ConstValue.C_ADDR_URL_VERSION use the URL address type.
            if (ConstValue.C_ADDR_URL_VERSION <= value) return ConstValue.C_SERVER_ADDRTYPE_URL; // URL

            // Anything below the threshold, including unparseable versions, uses the IP type.
            return ConstValue.C_SERVER_ADDRTYPE_IP; // IP

        }

        /// <summary>URLアドレスの正規チェック
        /// </summary>
        /// <param name="addr">設定URL</param>
        /// <returns>true:正常,false:異常</returns>
        public bool RegexUrlAddress(string addr)
        {
            string permitRegex = @"^[0-9a-zA-Z-_.!~*'()#=%]{1,"+ ConstValue.C_ADDRESS_URL_LENGTH +"}$";

            // A new Regex is compiled on every call.
            Regex reg = new Regex(permitRegex);
            // Requires the whole string to match.
            if (!reg.IsMatch(addr))
            {
                // A disallowed character or out-of-range length rejects the address.
                return false;
            }

            // Between 1 and the configured length of allowed characters.
            return true;
        }
        #endregion
    }
}
