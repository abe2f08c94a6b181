namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	using System.Xml.Serialization;
	using Newtonsoft.Json;

	/// <summary>
	/// Daily presence counter: each day and each time it is used or each time it is withdrawn from the tachograph, the value of this counter is incremented by 1.
	/// </summary>
	public class DailyPresenceCounter : BCDString {
		public DailyPresenceCounter ()
		{
		}

		/// <summary>
		/// The counter is held as BCD digits; the length argument passed is 4.
		/// </summary>
		public static DailyPresenceCounter Read (PackedAlignedReader r)
		{
			var bcd = BCDString.Read (r, 4);
			return new DailyPresenceCounter (bcd);
		}

		private DailyPresenceCounter (BCDString b) : base(b.Val)
		{
		}
	}
}
