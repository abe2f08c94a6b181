/*
 * Holds one company activity entry decoded from a packed binary stream. Read pulls every field in
 * sequence from the reader and stores each one through a private setter, so the public properties
 * only show what Read last decoded. ToString then renders the card, the vehicle registration and
 * the entry's time.
 */
namespace TM.Tacho.RemoteDownload {
	using System;
	using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
	using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;


	/// <summary>Summary description for CompanyActivityRecord.</summary>
	public class CompanyActivityRecord {
		
		/// <summary>
		/// Set only by Read through SetActivityType; the language default of 0 remains until Read
		/// runs.
		/// </summary>
		private Byte activityType;
		public CompanyActivityRecord() {
			
		}

		public Byte ActivityType {
			get {
				return activityType;
			}
		}

		private void SetActivityType(Byte b) {
			activityType = b;
		}

		private TimeReal time;
		public TimeReal Time {
			get {
				return time;
			}
		}

		private void SetTime(TimeReal b) {
			time = b;
		}

		private Byte cardType;
		public Byte CardType {
			get {
				return cardType;
			}
		}

		private void SetCardType(Byte b) {
			cardType = b;
		}

		private Byte cardIssueMemberState;
		public Byte CardIssueMemberState {
			get {
				return cardIssueMemberState;
			}
		}

		private void SetCardIssueMemberState(Byte b) {
			cardIssueMemberState = b;
		}

		private String card;
		public String Card {
			get {
				return card;
			}
		}

		private void SetCard(String b) {
			card = b;
		}

		private Byte regNation;
		public Byte RegNation {
			get {
				return regNation;
			}
		}

		private void SetRegNation(Byte b) {
			regNation = b;
		}

		private String vehicleReg;
		public String VehicleReg {
			get {
				return vehicleReg;
			}
		}

		private void SetVehicleReg(String b) {
			vehicleReg = b;
		}

		private TimeReal periodBegin;
		public TimeReal PeriodBegin {
			get {
				return periodBegin;
			}
		}

		private void SetPeriodBegin(TimeReal b) {
			periodBegin = b;
		}

		private TimeReal periodEnd;
		public TimeReal PeriodEnd {
			get {
				return periodEnd;
			}
		}

		private void SetPeriodEnd(TimeReal b) {
			periodEnd = b;
		}



		/// <summary>
		/// Fields are read in a fixed order with no length prefix, so this order must match the
		/// record layout exactly. Each time takes four bytes and each string is fixed width, so the
		/// reader always advances by a set amount.
		/// </summary>
		public void Read(PackedAlignedReaderStream packedReader) {
			SetActivityType(packedReader.ReadByte());
			SetTime(TimeReal.Read(packedReader, TimeReal.ETimeLength.DateTime));
			SetCardType(packedReader.ReadByte());
			SetCardIssueMemberState(packedReader.ReadByte());
			// The card number occupies a fixed 16-character field.
			SetCard(packedReader.ReadString(16, 0));
			SetRegNation(packedReader.ReadByte());
			// The registration field is 14 characters wide, two narrower than the card field.
			SetVehicleReg(packedReader.ReadString(14, 0));
			// The period bounds are read back to back and close the record, after the
			// registration.
			SetPeriodBegin(TimeReal.Read(packedReader, TimeReal.ETimeLength.DateTime));
			SetPeriodEnd(TimeReal.Read(packedReader, TimeReal.ETimeLength.DateTime));
		}

		public override String ToString() {
			// Shows the activity time, not the period bounds, on a 24-hour clock, so 2:05 pm
			// prints as 14:05:00.
			DateTime dt = this.Time.Time.Value;
			return String.Format("Card:{0}, Vehicle:{1}, @{2}", Card, this.VehicleReg, dt.ToString("yyyy-MM-dd HH:mm:ss"));
		}
	}
}
