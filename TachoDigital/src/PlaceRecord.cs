/*
 * Parses one place record of a daily work period: the entry time, the entry type, the country and
 * region codes and the vehicle odometer, read back to back from the same reader.
 */
using System.Xml.Serialization;

using System.Security.Cryptography;

using System.Configuration.Assemblies;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Services;

namespace TachoDigital
{
	public class PlaceRecord {
		public TachoDigital.TimeReal entryTime;
		public TachoDigital.EntryTypeDailyWorkPeriod entryTypeDailyWorkPeriod;
		public TachoDigital.NationNumeric dailyWorkPeriodCountry;
		public TachoDigital.RegionNumeric dailyWorkPeriodRegion;
		public TachoDigital.OdometerShort vehicleOdometerValue;

		// Parameterless constructor required for XML serialization
		public PlaceRecord() {}

		public static TachoDigital.PlaceRecord Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.PlaceRecord o = new TachoDigital.PlaceRecord();
			// Record layout: four-byte time, one byte each for entry type, country and region,
			// then three bytes of odometer, 10 bytes in all.
			o.entryTime = TachoDigital.TimeReal.Read(r);
			o.entryTypeDailyWorkPeriod = TachoDigital.EntryTypeDailyWorkPeriod.Read(r);
			o.dailyWorkPeriodCountry = TachoDigital.NationNumeric.Read(r);
			o.dailyWorkPeriodRegion = TachoDigital.RegionNumeric.Read(r);
			o.vehicleOdometerValue = TachoDigital.OdometerShort.Read(r);
			return o;
		}
	}
}
