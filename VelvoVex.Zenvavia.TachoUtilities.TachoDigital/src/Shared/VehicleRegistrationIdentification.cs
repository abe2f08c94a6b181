/*
 * Reads a vehicle registration as a nation byte followed by the registration number. The object
 * initialiser runs the two reads in that sequence.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	using System.Xml.Serialization;

	public class VehicleRegistrationIdentification
	{
		public NationNumeric VehicleRegistrationNation;
		public VehicleRegistrationNumber VehicleRegistrationNumber;

		public VehicleRegistrationIdentification ()
		{
		}

		public static VehicleRegistrationIdentification Read (PackedAlignedReader r)
		{
			var vri = new VehicleRegistrationIdentification () {
				VehicleRegistrationNation = NationNumeric.Read (r),
				VehicleRegistrationNumber = VehicleRegistrationNumber.Read(r)
			};

			return vri;
		}

		public override string ToString ()
		{
			// Both parts must be set; the output joins them with " -- ".
			return VehicleRegistrationNation.ToString () + " -- " + VehicleRegistrationNumber.ToString ();
		}
	}
}
