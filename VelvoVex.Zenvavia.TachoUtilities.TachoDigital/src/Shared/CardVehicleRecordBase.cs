/*
 * Base for a card's vehicle-used record. Read decodes the begin and end odometers, first and last
 * use times, registration and VU data block counter in that order.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	using System;
	using Newtonsoft.Json;

	public abstract class CardVehicleRecordBase:IReadable, IComparable<CardVehicleRecordBase> {
		public OdometerShort VehicleOdometerBegin;
		public OdometerShort VehicleOdometerEnd;
		public TimeReal VehicleFirstUse;
		public TimeReal VehicleLastUse;
		public VehicleRegistrationIdentification VehicleRegistration;
		public VuDataBlockCounter VuDataBlockCounter;

		public CardVehicleRecordBase(){ }

		public virtual void Read( PackedAlignedReader r ){
			VehicleOdometerBegin = OdometerShort.Read( r );
			VehicleOdometerEnd = OdometerShort.Read( r );
			VehicleFirstUse = TimeReal.Read( r, TimeReal.ETimeLength.DateTime );
			VehicleLastUse = TimeReal.Read( r, TimeReal.ETimeLength.DateTime );
			VehicleRegistration = VehicleRegistrationIdentification.Read( r );
			VuDataBlockCounter = VuDataBlockCounter.Read( r );
		}

		/// <summary>
		/// Sorts in ascending order of first use time. Nullable.Compare puts a record with a null
		/// time before any dated record.
		/// </summary>
		public int CompareTo (CardVehicleRecordBase other)
		{
			return Nullable.Compare<DateTime> (VehicleFirstUse.Time, other.VehicleFirstUse.Time);
		}

	}
}
