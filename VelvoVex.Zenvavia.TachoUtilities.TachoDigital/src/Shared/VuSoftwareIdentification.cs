namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	using System;
	using System.Linq;
	using System.Xml.Serialization;
	
	/// <summary>
	/// Class representing VuSoftwareIdentification: pg70,3.2.4.2
	/// </summary>
	public class VuSoftwareIdentification
	{
		#region Public Fields
		/// <summary>
		/// VuSoftwareVersion
		/// </summary>
		[XmlAttribute]
		public string VuSoftwareVersion;
		
		/// <summary>
		/// VuSoftInstallationDate
		/// </summary>
		public TimeReal VuSoftInstallationDate;
		#endregion
		
		#region Constructors
		/// <summary>
		/// Default constructor
		/// </summary>
		public VuSoftwareIdentification()
		{
		}
		#endregion
		
		#region Public Methods
		/// <summary>
		/// Read from raw data stream.
		/// </summary>
		/// <param name="r">
		/// A <see cref="PackedAlignedReader"/>
		/// </param>
		/// <returns>
		/// A <see cref="VuSoftwareIdentification"/>
		/// </returns>
		public static VuSoftwareIdentification Read(PackedAlignedReader r)
		{
			VuSoftwareIdentification idents = 
				new VuSoftwareIdentification();
			
			// The software version is a fixed 4-byte string, followed by the installation date.
			idents.VuSoftwareVersion = r.ReadString(4, 1);
			idents.VuSoftInstallationDate = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
			
			return idents;
		}
		
		/// <summary>
		/// ToString
		/// </summary>
		/// <returns>
		/// A <see cref="System.String"/>
		/// </returns>
		public override string ToString()
		{
			// Throws if VuSoftwareVersion is null, for example on an instance that was built but
			// never read.
			return
				string.Format(
						"[VuSoftwareIdentification: VuSoftwareVersion={0}, VuSoftInstallationDate={1}]",
						VuSoftwareVersion.ToString(),
						VuSoftInstallationDate.ToString());
		}
		#endregion
	}
}
