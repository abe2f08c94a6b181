/*
 * Text box that forces upper-case entry and rejects typed spaces, configuring the inherited inner
 * box after the base constructor has created it.
 */
using System;
using System.Windows.Forms;

namespace VelvoVex.Controls.TextCtrl
{
    /// <summary>
    /// This rrTextCode is obsolete; use System.Windows.Forms.TextBox instead
    /// </summary>
    [Obsolete("This rrTextCode is obsolete; use System.Windows.Forms.TextBox instead")]
    public class rrTextCode : rrTextBox
    {
        public rrTextCode()
        {
            InitializeComponent();
        }

        void InitializeComponent()
        {
            this.txt.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.txt.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txt_KeyPress);
        }

        private void txt_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == ' ') { e.Handled = true; }
        }
    }
}
