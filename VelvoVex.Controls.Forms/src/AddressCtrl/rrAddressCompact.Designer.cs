namespace VelvoVex.Controls.Forms.AddressCtrl
{
	public class rrAddressCompact : VelvoVex.Controls.Forms.AddressCtrl.rrAddress
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		public rrAddressCompact() : base()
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
			this.lblCountryName.Location = new System.Drawing.Point(136, 90);
			this.lblCountryName.Name = "lblCountryName";
			this.lblCountryName.Size = new System.Drawing.Size(104, 16);
			// 
			// lblDepotName
			// 
			this.lblDepotName.Location = new System.Drawing.Point(136, 105);
			this.lblDepotName.Name = "lblDepotName";
			this.lblDepotName.Size = new System.Drawing.Size(104, 16);
			// 
			// _lblDepot
			// 
			this._lblDepot.Location = new System.Drawing.Point(0, 105);
			this._lblDepot.Name = "_lblDepot";
			this._lblDepot.Size = new System.Drawing.Size(64, 16);
			// 
			// _txtPCode
			// 
			this._txtPCode.Location = new System.Drawing.Point(64, 75);
			this._txtPCode.Name = "_txtPCode";
			this._txtPCode.Size = new System.Drawing.Size(64, 16);
			// 
			// _lblPCode
			// 
			this._lblPCode.Location = new System.Drawing.Point(0, 75);
			this._lblPCode.Name = "_lblPCode";
			this._lblPCode.Size = new System.Drawing.Size(64, 16);
			// 
			// _txtCounty
			// 
			this._txtCounty.Location = new System.Drawing.Point(64, 60);
			this._txtCounty.Name = "_txtCounty";
			this._txtCounty.Size = new System.Drawing.Size(176, 16);
			// 
			// _lblCounty
			// 
			this._lblCounty.Location = new System.Drawing.Point(0, 60);
			this._lblCounty.Name = "_lblCounty";
			this._lblCounty.Size = new System.Drawing.Size(64, 16);
			// 
			// _txtTown
			// 
			this._txtTown.Location = new System.Drawing.Point(64, 45);
			this._txtTown.Name = "_txtTown";
			this._txtTown.Size = new System.Drawing.Size(176, 16);
			// 
			// _lblTown
			// 
			this._lblTown.Location = new System.Drawing.Point(0, 45);
			this._lblTown.Name = "_lblTown";
			this._lblTown.Size = new System.Drawing.Size(64, 16);
			// 
			// _txtAdd2
			// 
			this._txtAdd2.Location = new System.Drawing.Point(64, 15);
			this._txtAdd2.Name = "_txtAdd2";
			this._txtAdd2.Size = new System.Drawing.Size(176, 16);
			// 
			// _txtAdd1
			// 
			this._txtAdd1.Name = "_txtAdd1";
			this._txtAdd1.Size = new System.Drawing.Size(176, 16);
			// 
			// _txtAdd3
			// 
			this._txtAdd3.Location = new System.Drawing.Point(64, 30);
			this._txtAdd3.Name = "_txtAdd3";
			this._txtAdd3.Size = new System.Drawing.Size(176, 16);
			// 
			// _lblCountry
			// 
			this._lblCountry.Location = new System.Drawing.Point(0, 90);
			this._lblCountry.Name = "_lblCountry";
			this._lblCountry.Size = new System.Drawing.Size(64, 16);
			// 
			// _ddbCountry
			// 
			this._ddbCountry.Location = new System.Drawing.Point(64, 90);
			this._ddbCountry.Name = "_rrLupCountry";
			this._ddbCountry.Size = new System.Drawing.Size(64, 16);
			// 
			// _ddbDepot
			// 
			this._ddbDepot.Location = new System.Drawing.Point(64, 105);
			this._ddbDepot.Name = "_rrLupDepot";
			this._ddbDepot.Size = new System.Drawing.Size(64, 16);
			// 
			// _lblAdd1
			// 
			this._lblAdd1.Name = "_lblAdd1";
			this._lblAdd1.Size = new System.Drawing.Size(64, 16);
			// 
			// _lblAdd2
			// 
			this._lblAdd2.Location = new System.Drawing.Point(0, 15);
			this._lblAdd2.Name = "_lblAdd2";
			this._lblAdd2.Size = new System.Drawing.Size(64, 16);
			// 
			// _lblAdd3
			// 
			this._lblAdd3.Location = new System.Drawing.Point(0, 30);
			this._lblAdd3.Name = "_lblAdd3";
			this._lblAdd3.Size = new System.Drawing.Size(64, 16);
			// 
			// rrAddressCompact
			// 
			this.Name = "rrAddressCompact";
			this.Size = new System.Drawing.Size(240, 121);

		}

		#endregion
	}
}
