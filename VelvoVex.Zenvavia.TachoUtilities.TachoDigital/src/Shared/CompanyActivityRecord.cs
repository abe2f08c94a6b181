/*
 * Describes one company activity entry, read field by field from a PackedAlignedReader and
 * compared by its activity time so that record lists can be sorted by time. All three of its
 * timestamps use the DateTime length of TimeReal.
 */
using System;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public class CompanyActivityRecord : IComparable<CompanyActivityRecord>
	{
		[System.Xml.Serialization.XmlAttribute]
		public CompanyActivityTypeCode CompanyActivityType;
		public TimeReal CompanyActivityTime;
		public FullCardNumber CardNumberInformation;
		public VehicleRegistrationIdentification VehicleRegistrationInformation;
		public TimeReal DownloadPeriodBegin;
		public TimeReal DownloadPeriodEnd;

		public CompanyActivityRecord()
		{
		}

		public static CompanyActivityRecord Read(PackedAlignedReader r)
		{
			CompanyActivityRecord o = new CompanyActivityRecord();
			// The byte is cast without a range check, so a value with no named enum member is kept
			// as its raw number.
			o.CompanyActivityType = (CompanyActivityTypeCode)r.ReadByte();
			o.CompanyActivityTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
			o.CardNumberInformation = FullCardNumber.Read(r);
			o.VehicleRegistrationInformation = VehicleRegistrationIdentification.Read(r);
			o.DownloadPeriodBegin = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
			o.DownloadPeriodEnd = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
			return o;
		}

		public override string ToString()
		{
			return $"[CompanyActivityRecord: CompanyActivityType={CompanyActivityType.ToString()}, CompanyActivityTime={CompanyActivityTime.ToString()}, CardNumberInformation={CardNumberInformation.ToString()}, VehicleRegistrationInformation={VehicleRegistrationInformation.ToString()}, DownloadPeriodBegin={DownloadPeriodBegin.ToString()}, DownloadPeriodEnd={DownloadPeriodEnd.ToString()}]";
		}

		/// <summary>
		/// Nullable.Compare puts a null time before any set time and treats two nulls as equal, so
		/// sorting places records without a time first; comparing 10:00 against 09:00 returns a
		/// positive value.
		/// </summary>
		public int CompareTo(CompanyActivityRecord other) => Nullable.Compare<DateTime>(CompanyActivityTime.Time, other.CompanyActivityTime.Time);

	}
}
