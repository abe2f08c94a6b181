namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	using System;
	using Newtonsoft.Json;
	using System.Xml.Serialization;

	/// <summary>
	/// Class representing DetailedSpeedBlock pg85
	/// </summary>
	public class VuDetailedSpeedBlock : IReadable, IComparable<VuDetailedSpeedBlock>
	{
		#region Public Fields
		/// <summary>
		/// SpeedBlockBeginDate
		/// </summary>
		public TimeReal SpeedBlockBeginDate;

		/// <summary>
		/// SpeedsPerSecond 60-element Array
		/// </summary>
		[XmlAttribute]
		public int[] SpeedsPerSecond;
		#endregion

		#region Constructors
		// necessary for XML-ser
		/// <summary>
		/// Default constructor
		/// </summary>
		public VuDetailedSpeedBlock()
			: base()
		{
		}
		#endregion

		#region Public Methods - IComparable
		/// <summary>
		/// Compare
		/// </summary>
		/// <param name="other">
		/// A <see cref="VuDetailedSpeedBlock"/>
		/// </param>
		/// <returns>
		/// A <see cref="System.Int32"/>
		/// </returns>
		public int CompareTo(VuDetailedSpeedBlock other)
		{
			// Blocks sort by their begin minute; a block with no begin time sorts first.
			return Nullable.Compare<DateTime>(SpeedBlockBeginDate.Time, other.SpeedBlockBeginDate.Time);
		}
		#endregion

		#region Public Methods - IReadable
		/// <summary>
		/// Read
		/// </summary>
		/// <param name="r">
		/// A <see cref="PackedAlignedReader"/>
		/// </param>
		public virtual void Read(PackedAlignedReader r)
		{
			// One block is a begin time followed by exactly 60 one-byte speeds, one for each
			// second of that minute.
			SpeedBlockBeginDate = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);

			// The 60-entry size is fixed by the record layout, so exactly 60 bytes are always read
			// after the begin time.
			SpeedsPerSecond = new int[60];

			for (int i = 0; i < SpeedsPerSecond.Length; i++)
				SpeedsPerSecond[i] = r.ReadByte();
		}
		#endregion
	}
}
