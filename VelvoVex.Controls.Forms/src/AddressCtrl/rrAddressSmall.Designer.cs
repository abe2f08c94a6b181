namespace VelvoVex.Controls.Forms.AddressCtrl
{
	public class rrAddressSmall : VelvoVex.Controls.Forms.AddressCtrl.rrAddress
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public rrAddressSmall() : base()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			// 
			// lblCountryName
			// 
			this.lblCountryName.Location = new System.Drawing.Point(184, 114);
			this.lblCountryName.Name = "lblCountryName";
			// 
			// lblDepotName
			// 
			this.lblDepotName.Location = new System.Drawing.Point(184, 133);
			this.lblDepotName.Name = "lblDepotName";
			// 
			// _txtAdd1
			// 
			this._txtAdd1.Location = new System.Drawing.Point(112, 0);
			this._txtAdd1.Name = "_txtAdd1";
			// 
			// _txtAdd2
			// 
			this._txtAdd2.Location = new System.Drawing.Point(112, 19);
			this._txtAdd2.Name = "_txtAdd2";
			// 
			// _txtAdd3
			// 
			this._txtAdd3.Location = new System.Drawing.Point(112, 38);
			this._txtAdd3.Name = "_txtAdd3";
			// 
			// _txtTown
			// 
			this._txtTown.Location = new System.Drawing.Point(112, 57);
			this._txtTown.Name = "_txtTown";
			// 
			// _txtCounty
			// 
			this._txtCounty.Location = new System.Drawing.Point(112, 76);
			this._txtCounty.Name = "_txtCounty";
			// 
			// _txtPCode
			// 
			this._txtPCode.Location = new System.Drawing.Point(112, 95);
			this._txtPCode.Name = "_txtPCode";
			// 
			// _ddbCountry
			// 
			this._ddbCountry.Location = new System.Drawing.Point(112, 114);
			this._ddbCountry.Name = "_rrLupCountry";
			// 
			// _ddbDepot
			// 
			this._ddbDepot.Location = new System.Drawing.Point(112, 133);
			this._ddbDepot.Name = "_rrLupDepot";
			// 
			// _lblAdd1
			// 
			this._lblAdd1.Name = "_lblAdd1";
			this._lblAdd1.Size = new System.Drawing.Size(104, 20);
			// 
			// _lblAdd2
			// 
			this._lblAdd2.Location = new System.Drawing.Point(0, 19);
			this._lblAdd2.Name = "_lblAdd2";
			this._lblAdd2.Size = new System.Drawing.Size(104, 20);
			// 
			// _lblAdd3
			// 
			this._lblAdd3.Location = new System.Drawing.Point(0, 38);
			this._lblAdd3.Name = "_lblAdd3";
			this._lblAdd3.Size = new System.Drawing.Size(104, 20);
			// 
			// _lblTown
			// 
			this._lblTown.Location = new System.Drawing.Point(0, 57);
			this._lblTown.Name = "_lblTown";
			this._lblTown.Size = new System.Drawing.Size(104, 20);
			// 
			// _lblCounty
			// 
			this._lblCounty.Location = new System.Drawing.Point(0, 76);
			this._lblCounty.Name = "_lblCounty";
			this._lblCounty.Size = new System.Drawing.Size(104, 20);
			// 
			// _lblPCode
			// 
			this._lblPCode.Location = new System.Drawing.Point(0, 95);
			this._lblPCode.Name = "_lblPCode";
			this._lblPCode.Size = new System.Drawing.Size(104, 20);
			// 
			// _lblCountry
			// 
			this._lblCountry.Location = new System.Drawing.Point(0, 114);
			this._lblCountry.Name = "_lblCountry";
			this._lblCountry.Size = new System.Drawing.Size(104, 20);
			// 
			// _lblDepot
			// 
			this._lblDepot.Location = new System.Drawing.Point(0, 133);
			this._lblDepot.Name = "_lblDepot";
			this._lblDepot.Size = new System.Drawing.Size(104, 20);
			// 
			// LabelWidth
			// 
			LabelWidth = 104;
			// 
			// rrAddressSmall
			// 
			this.Name = "rrAddressSmall";
			this.Size = new System.Drawing.Size(288, 153);

		}

		#endregion
	}
}
