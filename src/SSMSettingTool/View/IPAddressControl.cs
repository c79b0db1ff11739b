/*
 * Shows an IPv4 address as four digit-only text boxes with three dot labels, placed across the
 * control's width by the Layout handler. IpText reads and writes the text, either with dots or as
 * 12 digits with no dots. IpTextZeroPadding, IsAllInput and IsNotAllInput give checks on the
 * parts. Any change to any part runs every callback registered by key.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace SSMSettingTool.View
{
    /// <summary>
    /// IPアドレス(IPv4)入力コントロールです。
    /// 3桁までの数字を入力する4つの部分をドットで区切って表示します。
    /// </summary>
    public partial class IPAddressControl : UserControl
    {
        #region 定数
        /// <summary>
        /// IPアドレスの区切り文字
        /// </summary>
        private const char Separator = '.';
        /// <summary>
        /// 1部分の桁数
        /// </summary>
        private const int PartLength = 3;
        #endregion

        #region フィールド
        /// <summary>
        /// 入力部分のテキストボックス(先頭から順)
        /// </summary>
        private TextBox[] partTextBoxes;
        /// <summary>
        /// 区切りのドット表示ラベル(先頭から順)
        /// </summary>
        private Label[] dotLabels;
        /// <summary>
        /// テキスト変更時のコールバック(登録キー毎)
        /// </summary>
        private Dictionary<string, Action> textChangedCallbacks = new Dictionary<string, Action>();
        #endregion

        #region コンストラクタ
        /// <summary>
        /// IPアドレス入力コントロールの新しいインスタンスを初期化します。
        /// </summary>
        public IPAddressControl()
        {
            InitializeComponent();

            this.partTextBoxes = new TextBox[] { this.Part1TextBox, this.Part2TextBox, this.Part3TextBox, this.Part4TextBox };
            this.dotLabels = new Label[] { this.Dot1Label, this.Dot2Label, this.Dot3Label };

            // 入力部分とドットは表示領域に合わせて並べる
            this.Layout += new LayoutEventHandler(this.IPAddressControl_Layout);
            // Forces a first layout so the boxes are placed before any resize.
            this.PerformLayout();
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 表示中のIPアドレス("a.b.c.d")を取得または設定します。
        /// 設定はドット区切り("192.168.1.10"、"192.168.001.010")と、
        /// ドットなしの12桁("192168001010")を受け付けます。
        /// </summary>
        public string IpText
        {
            get
            {
                string[] parts = new string[this.partTextBoxes.Length];
                for (int i = 0; i < this.partTextBoxes.Length; i++)
                {
                    parts[i] = this.partTextBoxes[i].Text;
                }
                return string.Join(Separator.ToString(), parts);
            }
            set
            {
                // A value with dots fills the boxes in order; extra parts are ignored, and missing
                // parts leave the boxes empty.
                string[] parts = value.Split(Separator);
                if (parts.Length == 1)
                {
                    // ドットなしの12桁は3桁毎に区切る
                    parts = new string[this.partTextBoxes.Length];
                    for (int i = 0; i < parts.Length; i++)
                    {
                        // Clamping start keeps Substring in range for short input. "192168001010"
                        // becomes 192, 168, 001 and 010, while "19216" becomes 192, 16 and two
                        // empty parts.
                        int start = Math.Min(i * PartLength, value.Length);
                        parts[i] = value.Substring(start, Math.Min(PartLength, value.Length - start));
                    }
                }
                for (int i = 0; i < this.partTextBoxes.Length; i++)
                {
                    this.partTextBoxes[i].Text = i < parts.Length ? parts[i] : string.Empty;
                }
            }
        }

        /// <summary>
        /// 入力済みの各部分を3桁にゼロ埋めしてつなげたIPアドレスを取得します。
        /// 4つとも入力済みなら12桁です。
        /// </summary>
        public string IpTextZeroPadding
        {
            get
            {
                string ip = string.Empty;
                foreach (TextBox tb in this.partTextBoxes)
                {
                    // Empty parts are skipped rather than padded, so 192, empty, 1, 10 gives the 9
                    // digits "192001010".
                    if (tb.Text.Length > 0)
                    {
                        ip += tb.Text.PadLeft(PartLength, '0');
                    }
                }
                return ip;
            }
        }

        /// <summary>
        /// 4つの部分がすべて入力済みかを取得します。
        /// </summary>
        public bool IsAllInput
        {
            get
            {
                foreach (TextBox tb in this.partTextBoxes)
                {
                    if (tb.Text.Length == 0)
                    {
                        return false;
                    }
                }
                return true;
            }
        }

        /// <summary>
        /// 4つの部分がすべて未入力かを取得します。
        /// </summary>
        public bool IsNotAllInput
        {
            get
            {
                foreach (TextBox tb in this.partTextBoxes)
                {
                    if (tb.Text.Length > 0)
                    {
                        return false;
                    }
                }
                return true;
            }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// 読み取り専用(編集不可)を設定します。
        /// </summary>
        /// <param name="readOnly">true=編集不可 false=編集可</param>
        public void SetReadOnly(bool readOnly)
        {
            this.BackColor = readOnly ? System.Drawing.SystemColors.Control : System.Drawing.SystemColors.Window;
            foreach (TextBox tb in this.partTextBoxes)
            {
                tb.ReadOnly = readOnly;
                // The boxes take the control's color, so a read-only field shows as one grey area.
                tb.BackColor = this.BackColor;
            }
        }

        /// <summary>
        /// テキスト変更時のコールバックを登録します。同じキーは置き換えます。
        /// </summary>
        /// <param name="key">登録キー</param>
        /// <param name="callback">コールバック</param>
        public void RegistTextChangedCallback(string key, Action callback)
        {
            this.textChangedCallbacks[key] = callback;
        }

        /// <summary>
        /// テキスト変更時のコールバックを削除します。
        /// </summary>
        /// <param name="key">登録キー</param>
        public void RemoveTextChangedCallback(string key)
        {
            this.textChangedCallbacks.Remove(key);
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// レイアウトイベント。4つの入力部分とドットを表示領域の幅いっぱいに並べ、それぞれ高さの中央に置く。
        /// </summary>
        /// <param name="sender">IPアドレス入力コントロール</param>
        /// <param name="e">イベント引数</param>
        private void IPAddressControl_Layout(object sender, LayoutEventArgs e)
        {
            int dotWidth = this.Dot1Label.Width;
            // Integer division can leave a remainder, which x splits on both sides. A width of 133
            // with 10-pixel dots gives parts of (133 − 30) / 4 = 25 and x = (133 − 30 − 100) / 2 =
            // 1.
            int partWidth = (this.ClientSize.Width - dotWidth * this.dotLabels.Length) / this.partTextBoxes.Length;
            int top = (this.ClientSize.Height - this.Part1TextBox.Height) / 2;
            int x = (this.ClientSize.Width - dotWidth * this.dotLabels.Length - partWidth * this.partTextBoxes.Length) / 2;
            for (int i = 0; i < this.partTextBoxes.Length; i++)
            {
                this.partTextBoxes[i].SetBounds(x, top, partWidth, this.partTextBoxes[i].Height);
                x += partWidth;
                if (i < this.dotLabels.Length)
                {
                    this.dotLabels[i].SetBounds(x, 0, dotWidth, this.ClientSize.Height);
                    x += dotWidth;
                }
            }
        }

        /// <summary>
        /// 入力部分のキー入力イベント。数字と制御キー(BackSpace等)以外は入力させない。
        /// </summary>
        /// <param name="sender">入力部分のテキストボックス</param>
        /// <param name="e">イベント引数</param>
        private void PartTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control characters such as Backspace are let through; any other character outside
            // 0–9 is dropped.
            if (!char.IsControl(e.KeyChar) && (e.KeyChar < '0' || e.KeyChar > '9'))
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// 入力部分のテキスト変更イベント。登録されたコールバックを呼ぶ。
        /// </summary>
        /// <param name="sender">入力部分のテキストボックス</param>
        /// <param name="e">イベント引数</param>
        private void PartTextBox_TextChanged(object sender, EventArgs e)
        {
            // Every change in any part runs all callbacks; a callback that registers or removes a
            // callback during this loop makes the dictionary enumeration throw.
            foreach (Action callback in this.textChangedCallbacks.Values)
            {
                callback();
            }
        }
        #endregion
    }
}
