/*
 * Wraps a 32-bit count of seconds since 1970-01-01 and turns it into an optional DateTime,
 * treating 0 and 0xFFFFFFFF as no time. TimeLength decides whether the value is converted and
 * shown as date and time or as date only. Time, TimeDebug, ToString and MinsSinceMidnight all
 * build on GetDateTime, while comparison uses the raw seconds.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	using System;
	using System.Xml.Serialization;
	using Newtonsoft.Json;

	public class TimeReal : IComparable<TimeReal>	{
		public enum ETimeLength {
			DateTime,
			DateOnly
		}
		[XmlAttribute]
		[JsonIgnore]
		public ETimeLength TimeLength;
		[XmlAttribute]
		public long Val;

		static readonly DateTime ZeroTime = new DateTime( 1970, 1, 1 );
		const uint MaxTime = 0xffffffff;

		/// <summary>
		/// The copy always uses DateTime length, even when this instance is DateOnly.
		/// </summary>
		public TimeReal Clone(){
			return new TimeReal (Val, ETimeLength.DateTime);
		}

		public static TimeReal Read (PackedAlignedReader r, ETimeLength timeLength = ETimeLength.DateTime)
		{
			long val = r.ReadUInt32 ();
			return new TimeReal (val, timeLength);
		}

		public TimeReal(){
			this.TimeLength = ETimeLength.DateTime;
		}

		TimeReal( long newVal, ETimeLength timeLength = ETimeLength.DateTime ){
			Val = newVal;
			TimeLength = timeLength;
		}

		[XmlAttribute]
		[JsonIgnore]
		public string TimeDebug{
			get{ return this.ToString (); }
			set{}
		}

		[XmlIgnore]
		public DateTime? Time{
			get{return GetDateTime ();}
			set{}
		}

		public override string ToString ()		{
			if (!Time.HasValue) {
				return "null";
			}
			switch (TimeLength) {
			case TimeReal.ETimeLength.DateTime:
				{
					var tt = Time.Value.ToString("yyyy-MM-dd HH:mm:ss");
					return tt;
				}
			case TimeReal.ETimeLength.DateOnly:
				{
					var tt = Time.Value.ToString("yyyy-MM-dd");
					// For a date, just display the date alone. For a datetime (even it ends at midnight) show the full datetime (as otherwise we might thing it is missing the time).
					return tt;
				}
			default:
				{
					throw new Exception ("Unhanded enumerator: " + TimeLength);
				}
			}
		}

		internal DateTime? GetDateTime ()
		{
			DateTime? dt = null;
			// For example, a Val of 86400 gives 1970-01-02 00:00:00, and with DateOnly the time
			// part is dropped.
			if (Val != 0 && Val != MaxTime) {
				dt = ZeroTime.AddSeconds (Val);
				if (TimeLength == ETimeLength.DateOnly) {
					dt = dt.Value.Date;
				}
			}
			return dt;
		}

		/// <summary>
		/// Compares raw seconds, so the no-time values 0 and 0xFFFFFFFF sort first and last.
		/// </summary>
		public int CompareTo (TimeReal other)
		{
			return Val.CompareTo (other.Val);
		}

		[JsonIgnore]
		public uint MinsSinceMidnight{
			get{ 
				var time = this.GetDateTime ();
				uint result = 0;
				if (time.HasValue) {
					int? thours = (time == null ? null : (int?)(time.Value.Hour * 60));
					int? tmins = (time == null ? null : (int?)(time.Value.Minute));
					int? mtime = (thours == null || tmins == null ? null : (int?)(thours + tmins));
					result = (uint)mtime;
				}
				return result;}
		}

	}
}
