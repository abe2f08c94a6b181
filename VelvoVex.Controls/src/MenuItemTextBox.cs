using System;
using System.Drawing;
using System.Windows.Forms;

namespace VelvoVex.Controls
{
	/// <summary>
	/// A menu item holding a text box: clicking it shows the box beside the cursor, and Enter
	/// raises Clicked with the text typed.
	/// </summary>
	public class MenuItemTextBox : MenuItem
	{
		public event MenuItemTextBoxHandler Clicked;

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			Form box = new Form();
			TextBox txt = new TextBox();
			box.FormBorderStyle = FormBorderStyle.None;
			box.ShowInTaskbar = false;
			box.StartPosition = FormStartPosition.Manual;
			box.Location = Cursor.Position;
			box.ClientSize = new Size(150, txt.Height);
			txt.Dock = DockStyle.Fill;
			txt.KeyDown += delegate(object sender, KeyEventArgs k)
			{
				if (k.KeyCode == Keys.Enter && Clicked != null)
					Clicked(this, e, txt.Text);
				if (k.KeyCode == Keys.Enter || k.KeyCode == Keys.Escape)
					box.Close();
			};
			box.Deactivate += delegate { box.Close(); };
			box.Controls.Add(txt);
			box.Show();
		}
	}
}
