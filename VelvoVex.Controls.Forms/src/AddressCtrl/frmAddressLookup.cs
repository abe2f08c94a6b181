using System;
using System.Drawing;
using System.Windows.Forms;

namespace VelvoVex.Controls.Forms.AddressCtrl
{
	/// <summary>
	/// The popup beside rrAddress that shows the address its lookup found in the address table;
	/// Ctrl+F fills the control with it, Ctrl+D clears, Ctrl+U undoes (handled by rrAddress).
	/// </summary>
	public class frmAddressLookup : Form
	{
		private readonly rrAddress.AddressStructure address;

		public frmAddressLookup(rrAddress.AddressStructure address, Form parent)
		{
			this.address = address;
			this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.Manual;
			this.Owner = parent;
			this.Text = "Address found";
			this.ClientSize = new Size(200, 130);
			Label lbl = new Label();
			lbl.Dock = DockStyle.Fill;
			lbl.Text = string.Join(Environment.NewLine, new string[] { address.AddressLine1, address.AddressLine2,
				address.AddressLine3, address.Town, address.County, address.PostCode, address.Country })
				+ Environment.NewLine + "Ctrl+F fill, Ctrl+D clear, Ctrl+U undo";
			this.Controls.Add(lbl);
		}

		protected override bool ShowWithoutActivation
		{
			get { return true; }
		}

		/// <summary>True when the address shown has this line 1, post code and country.</summary>
		public bool CheckAgainstExistingAdd(string line1, string postCode, string country)
		{
			return address.AddressLine1 == line1 && address.PostCode == postCode && address.Country == country;
		}
	}
}
