namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	/// <summary>
	/// Description of VuDataBlockCounter.
	/// </summary>
	public class VuDataBlockCounter : BCDString
	{
		#region Ctor
		/// <summary>
		/// Read
		/// </summary>
		/// <param name="r">
		/// A <see cref="PackedAlignedReader"/>
		/// </param>
		public static VuDataBlockCounter Read(
			PackedAlignedReader r)
		{
			// The block counter is 4 bytes of BCD, for example bytes 00 00 01 23 give the digits
			// "00000123".
			BCDString bcdStr = BCDString.Read(r, 4);
			return new VuDataBlockCounter(bcdStr);
		}
		
		/// <summary>
		/// Ctor
		/// </summary>
		/// <param name="b">
		/// A <see cref="BCDString"/>
		/// </param>
		private VuDataBlockCounter(BCDString b)
			: base(b.Val)
		{}

		/// <summary>
		/// Default constructor
		/// </summary>
		public VuDataBlockCounter()
		{}
		#endregion
	}
}
