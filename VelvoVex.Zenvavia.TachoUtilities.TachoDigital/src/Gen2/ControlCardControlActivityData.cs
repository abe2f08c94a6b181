using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// Control activity data of a control card. 
	/// </summary>
	public class ControlCardControlActivityData
	{
		/// <summary>
		/// Writes pointer to the record from which last overwriting has taken place. 
		/// </summary>
		[XmlAttribute ()]
		public int ControlCardPointerNewestRecord;

		/// <summary>
		/// The control activity records, sorted by control time.               
		/// </summary>
		[XmlArrayItem (typeof(ControlCardActivityRecord))]
		public List<ControlCardActivityRecord> ControlCardActivityRecords;

		public ControlCardControlActivityData ()
		{
		}

		/// <summary>
		/// The record count comes from the caller; only the newest-record pointer is read from the
		/// stream before the records.
		/// </summary>
		public static ControlCardControlActivityData Read (PackedAlignedReader r, int noOfControlCardActivityRecords)
		{
			ControlCardControlActivityData controlCardControlActivityData = new ControlCardControlActivityData ();

			// The pointer gives the position in the stored order, and that order is lost by the
			// sort below.
			controlCardControlActivityData.ControlCardPointerNewestRecord = r.ReadUInt16 ();

			controlCardControlActivityData.ControlCardActivityRecords = new List<ControlCardActivityRecord> ();

			// Records are read in storage order, which in a cyclic buffer need not be time order.
			for (int i = 0; i < noOfControlCardActivityRecords; i++) {
				ControlCardActivityRecord r1 = ControlCardActivityRecord.Read (r);

				controlCardControlActivityData.ControlCardActivityRecords.Add (r1);
			}

			if (controlCardControlActivityData.ControlCardActivityRecords != null) {
				// Sorting uses CompareTo, which compares control times. Nullable.Compare places
				// records with a null time first. The list is never null at this point.
				controlCardControlActivityData.ControlCardActivityRecords.Sort ();
			}

			return controlCardControlActivityData;
		}

		public override string ToString ()
		{
			string str = string.Format ("[CardPlaceDailyWorkPeriod: controlCardPointerNewestRecord:{0}, NoOfcontrolCardActivityRecords:{1}]", ControlCardPointerNewestRecord.ToString (), ControlCardActivityRecords != null ? ControlCardActivityRecords.Count.ToString () : "0");

			// Throws if the list is null, for example on an instance that was never read.
			for (int i = 0; i < ControlCardActivityRecords.Count; i++) {
				str += string.Format ("\r\n[ControlCardActivityRecords{0}:{1}]", i, ControlCardActivityRecords [i].ToString ());
			}

			return str;
		}
	}

	/// <summary>
	/// A control card record, describing one control that was carried out. 
	/// </summary>
	public class ControlCardActivityRecord:IComparable<ControlCardActivityRecord>
	{
		/// <summary>
		/// The type of control.
		/// </summary>
		[XmlAttribute ()]
		[JsonConverter (typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
		public Shared.ControlTypeCode ControlType;

		/// <summary>
		/// The time of the control
		/// </summary>
		public Shared.TimeReal ControlTime;

		/// <summary>
		/// Full identification of the card that was controlled. See type definition for format.
		/// </summary>
		public Shared.FullCardNumber ControlledCardNumber;

		/// <summary>
		/// The registration number of the vehicle in which the control took place.
		/// </summary>
		public Shared.VehicleRegistrationIdentification ControlledVehicleRegistration;

		/// <summary>
		/// The beginning of the downloaded period.
		/// </summary>
		public Shared.TimeReal ControlDownloadPeriodBegin;

		/// <summary>
		/// The end of the downloaded period.
		/// </summary>
		public Shared.TimeReal ControlDownloadPeriodEnd;

		public ControlCardActivityRecord ()
		{
		}

		public static ControlCardActivityRecord Read (PackedAlignedReader r)
		{
			ControlCardActivityRecord driverControlActivityRec = new ControlCardActivityRecord ();

			// The byte is cast without a check, so an undefined code is kept as a raw enum value.
			driverControlActivityRec.ControlType = (Shared.ControlTypeCode)r.ReadByte ();

			// The fields are read in a fixed order that must follow the record layout: type, time,
			// card, vehicle, period begin, period end.
			driverControlActivityRec.ControlTime = Shared.TimeReal.Read (r, Shared.TimeReal.ETimeLength.DateTime);

			driverControlActivityRec.ControlledCardNumber = Shared.FullCardNumber.Read (r);

			driverControlActivityRec.ControlledVehicleRegistration = Shared.VehicleRegistrationIdentification.Read (r);

			driverControlActivityRec.ControlDownloadPeriodBegin = Shared.TimeReal.Read (r, Shared.TimeReal.ETimeLength.DateTime);

			driverControlActivityRec.ControlDownloadPeriodEnd = Shared.TimeReal.Read (r, Shared.TimeReal.ETimeLength.DateTime);

			return driverControlActivityRec;
		}

		public override string ToString ()
		{
			return string.Format ("[ControlCardActivityRecord: ControlType={0}, ControlTime={1}, ControlledCardNumber={2}," +
			"ControlledVehicleRegistration={3}, ControlDownloadPeriodBegin={4}, ControlDownloadPeriodEnd={5}]", 
				ControlType.ToString (),
				ControlTime.ToString (),
				ControlledCardNumber.ToString (),
				ControlledVehicleRegistration.ToString (),
				ControlDownloadPeriodBegin.ToString (),
				ControlDownloadPeriodEnd.ToString ());
		}

		/// <summary>
		/// Orders by control time only; records with equal times compare as equal.
		/// </summary>
		public int CompareTo (ControlCardActivityRecord other)
		{
			// Nullable.Compare orders a null time before any value. Throws if other or its
			// ControlTime is null.
			return Nullable.Compare (this.ControlTime.Time, other.ControlTime.Time);
		}
	}
}
