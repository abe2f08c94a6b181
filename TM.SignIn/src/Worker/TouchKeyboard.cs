/*
 * Builds one button per letter of three QWERTY rows, then Space, Delete and Clear, and stores in
 * each button's Tag the edit it makes. Key_Click applies that edit to KeyboardText, whose setter
 * raises KeyboardTextChanged. OnSizeChanged lays the keys on a grid ten keys across and four rows
 * high. Keys take their colours from DisplaySettings only when FormatButtons is called.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TM.SignIn.Worker
{
    /// <summary>
    /// On-screen keyboard of the sign-in search: letter keys in three rows, then space, delete and
    /// clear. Each key changes KeyboardText and raises KeyboardTextChanged.
    /// </summary>
    public class TouchKeyboard : UserControl
    {
        static readonly string[] rows = { "QWERTYUIOP", "ASDFGHJKL", "ZXCVBNM" };
        const int keysAcross = 10;
        const int rowCount = 4;

        private string m_Text = string.Empty;
        private VelvoVex.Controls.Button.rrButton[] m_Keys;

        public event EventHandler KeyboardTextChanged;

        public TouchKeyboard()
        {
            // Three keys follow the letters. The rows hold 10 + 9 + 7 letters, and Space, Delete
            // and Clear bring the total to 29. OnSizeChanged places the keys in this same order.
            int count = 3;
            foreach (string row in rows) count += row.Length;
            m_Keys = new VelvoVex.Controls.Button.rrButton[count];
            int k = 0;
            foreach (string row in rows)
                foreach (char c in row)
                    m_Keys[k++] = CreateKey(c.ToString(), c.ToString());
            m_Keys[k++] = CreateKey("Space", " ");
            // Key_Click tells the special keys apart by their Tag: "\b" deletes the last character
            // and the empty string clears the text.
            m_Keys[k++] = CreateKey("Delete", "\b");
            m_Keys[k] = CreateKey("Clear", string.Empty);
        }

        public string KeyboardText
        {
            get { return m_Text; }
            set
            {
                m_Text = value ?? string.Empty;
                // Raised on every set, even when the text does not change, for example Delete on
                // empty text.
                if (KeyboardTextChanged != null) KeyboardTextChanged(this, EventArgs.Empty);
            }
        }

        /// <summary>Height at which the keys are square for the current width.</summary>
        public int RecommendedHeight
        {
            // Integer division: a width of 505 gives keys 50 wide, so the height is 50 × 4 = 200.
            get { return Width / keysAcross * rowCount; }
        }

        public void FormatButtons()
        {
            foreach (VelvoVex.Controls.Button.rrButton key in m_Keys)
            {
                key.BackColor = DisplaySettings.ButtonColour;
                key.ForeColor = DisplaySettings.ButtonTextColour;
            }
        }

        private VelvoVex.Controls.Button.rrButton CreateKey(string text, string value)
        {
            VelvoVex.Controls.Button.rrButton key = new VelvoVex.Controls.Button.rrButton();
            key.Text = text;
            key.Tag = value;
            key.FlatStyle = FlatStyle.Flat;
            key.Click += new EventHandler(Key_Click);
            Controls.Add(key);
            return key;
        }

        private void Key_Click(object sender, EventArgs e)
        {
            string value = (string)((Control)sender).Tag;
            if (value == "\b")
                KeyboardText = m_Text.Length > 0 ? m_Text.Substring(0, m_Text.Length - 1) : m_Text;
            else if (value == string.Empty)
                KeyboardText = string.Empty;
            else
                KeyboardText = m_Text + value;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Skips layout when a size change arrives before the constructor has created the keys.
            if (m_Keys == null) return;
            int w = Width / keysAcross, h = Height / rowCount, k = 0;
            for (int r = 0; r < rows.Length; r++)
            {
                // Centres the row: at width 500, w is 50, so the nine-key row starts at (500 −
                // 450) / 2 = 25.
                int left = (Width - rows[r].Length * w) / 2;
                for (int i = 0; i < rows[r].Length; i++)
                    m_Keys[k++].Bounds = new Rectangle(left + i * w, r * h, w, h);
            }
            // Bottom row: Space spans columns 2–5, Delete 6–7 and Clear 8–9, which leaves columns
            // 0–1 empty.
            m_Keys[k++].Bounds = new Rectangle(w * 2, h * 3, w * 4, h);
            m_Keys[k++].Bounds = new Rectangle(w * 6, h * 3, w * 2, h);
            m_Keys[k].Bounds = new Rectangle(w * 8, h * 3, w * 2, h);
        }
    }
}
