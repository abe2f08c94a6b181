/*
 * Base for card fault records. It reads the shared fault fields in a fixed sequence and orders
 * records by fault begin time.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	using Newtonsoft.Json;
	using System;
	using System.Xml.Serialization;

	public abstract class CardFaultRecordBase:IReadable, IComparable<CardFaultRecordBase>{
		public EventFaultType FaultType;
		public TimeReal FaultBeginTime;
		public TimeReal FaultEndTime;
		public VehicleRegistrationIdentification FaultVehicleRegistration;

		public CardFaultRecordBase(){ }

		public virtual void Read( PackedAlignedReader r ){
			FaultType = EventFaultType.Read( r );
			FaultBeginTime = TimeReal.Read( r, TimeReal.ETimeLength.DateTime );
			FaultEndTime = TimeReal.Read( r, TimeReal.ETimeLength.DateTime );
			FaultVehicleRegistration = VehicleRegistrationIdentification.Read( r );
		}

		/// <summary>
		/// The arguments are reversed, so sorting puts the latest FaultBeginTime first. Records
		/// with a null time go last, and a null other sorts after this record.
		/// </summary>
		public int CompareTo (CardFaultRecordBase other)
		{
			if (other == null) {
				return -1;
			}
			return Nullable.Compare<DateTime> (other.FaultBeginTime.Time, FaultBeginTime.Time);
		}
	}
}
