/*
 * Holds one scanned network's name, channel, signal strength and maximum rate as raw strings and
 * formats them only when read. Setters are private, so values enter through a constructor or
 * SetSSIDInfo. Each getter turns null or empty into an empty string, then normalizes: the SSID
 * loses "\0" characters, the channel is reparsed as an integer, RSSI gets a minus sign, and the
 * rate is divided by 10 and suffixed "Mbps". GetSSIDInfo returns the formatted values in display
 * order.
 */
using System;
using System.Collections.Generic;

namespace SSMSettingTool.Utility
{
    /// <summary>
    /// SSIDスキャン情報クラス
    /// </summary>
    public class SSIDInfo
    {
        /// <summary>
        /// The raw fields keep the text exactly as passed in; conversion happens in the getters on
        /// every read and never alters these fields.
        /// </summary>
        private string ssid;
        private string ch;
        private string rssi;
        private string baudRate;

        /// <summary>
        /// SSIDスキャン情報格納クラスの
        /// コンストラクタ
        /// </summary>
        public SSIDInfo()
        {
            this.ssid = this.ch = this.rssi = this.baudRate = string.Empty;
        }

        /// <summary>
        /// SSIDスキャン情報格納クラスの
        /// コンストラクタ
        /// プロパティにSSIDスキャン情報をセットする
        /// </summary>
        /// <param name="ssid"></param>
        /// <param name="ch"></param>
        /// <param name="rssi"></param>
        /// <param name="baudRate"></param>
        public SSIDInfo(string ssid, string ch, string rssi, string baudRate)
        {
            this.ssid = ssid;
            this.ch = ch;
            this.rssi = rssi;
            this.baudRate = baudRate;
        }

        /// <summary>
        /// SSIDの文字列を保持するプロパティ
        /// </summary>
        public string SSID
        {
            get
            {
                // The empty check must come first, because calling Replace on a null field would
                // throw.
                if(string.IsNullOrEmpty(ssid))
                {
                    //nullの場合は空でリターン
                    return string.Empty;
                }
                else
                {
                    //SSID名に"\0"が含まれている場合は除去
                    return ssid.Replace("\0", string.Empty);
                }
            }

            private set
            {
                this.ssid  = value;
            }
        }

        /// <summary>
        /// チャンネル情報の文字列を保持するプロパティ
        /// </summary>
        public string Ch
        {
            get
            {
                if (string.IsNullOrEmpty(ch))
                {
                    //nullの場合は空でリターン
                    return string.Empty;
                }
                else
                {
                    Int32 value = 0;
                    // Parsing drops leading zeros and surrounding whitespace, so "06" becomes "6";
                    // text that is not an integer, such as "6a", is returned unchanged.
                    if (Int32.TryParse(ch, out value))
                    {
                        //数値化した文字列を返す
                        return value.ToString();
                    } 
                    else
                    {
                        //非数値ならそのままそのまま返す
                        return ch;
                    }
                }
            }

            private set
            {
                this.ch = value;
            }
        }

        /// <summary>
        /// 受信信号強度情報の文字列を保持するプロパティ
        /// </summary>
        public string RSSI
        {
            get
            {
                if (string.IsNullOrEmpty(rssi))
                {
                    //nullの場合は空でリターン
                    return string.Empty;
                }
                else
                {
                    Int32 value = 0;
                    // The TryParse result is ignored, so non-numeric text leaves value at 0 and
                    // the getter returns "0" instead of the original text, unlike Ch and BaudRate.
                    Int32.TryParse(rssi, out value);
                    //正の値ならマイナス符号を付ける
                    if(value > 0)
                    {
                        return string.Format("-{0}",value);
                    }
                    else
                    {
                        return value.ToString();
                    }
                }
            }

            private set
            {
                this.rssi = value;
            }
        }

        /// <summary>
        /// 最大回線速度の文字列を保持するプロパティ
        /// </summary>
        public string BaudRate
        {
            get
            {
                if (string.IsNullOrEmpty(baudRate))
                {
                    //nullの場合は空でリターン
                    return string.Empty;
                }
                else
                {
                    Int32 value = 0;
                    string setValue = "";
                    //数字化できるなら単位をかえる
                    if (Int32.TryParse(baudRate, out value))
                    {
                        //10で割る
                        value /= 10;
                        //数値化した文字列を返す
                        setValue = value.ToString();
                    }
                    else
                    {
                        setValue = baudRate;
                    }

                    return string.Format("{0}Mbps", setValue);
                }
            }

            private set
            {
                this.baudRate = value;
            }
        }

        /// <summary>
        /// SSIDスキャン情報をプロパティにセットするメソッド
        /// </summary>
        /// <param name="ssid"></param>
        /// <param name="ch"></param>
        /// <param name="rssi"></param>
        /// <param name="baudRate"></param>
        public void SetSSIDInfo(string ssid,string ch,string rssi,string baudRate)
        {
            // All four fields are overwritten together; passing null for one makes its getter
            // return an empty string.
            this.ssid = ssid;
            this.ch = ch;
            this.rssi = rssi;
            this.baudRate = baudRate;
        }

        /// <summary>
        /// SSIDスキャン情報を文字列リストで取得する為のメソッド
        /// SSIDスキャン一覧表示には、各値を文字列リスト化しなくてはならないのでここで用意します
        /// </summary>
        /// <returns></returns>
        public System.Collections.Generic.List<string> GetSSIDInfo()
        {
            // Each entry comes through its formatting getter, so no entry is ever null; the order
            // is SSID, channel, RSSI, rate.
            return new List<string>()
            {
                this.SSID,
                this.Ch,
                this.RSSI,
                this.BaudRate
            };
        }
    }
}
