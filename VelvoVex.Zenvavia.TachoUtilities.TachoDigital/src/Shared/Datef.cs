/*
 * Reads a date as four BCD digits of year, then two of month and two of day, four bytes in all.
 */
using System.Xml.Serialization;



namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public class Datef
	{
		#region Serialised Fields
    
    [XmlIgnore]
    public BCDString Year;
    [XmlIgnore]
    public BCDString Month;
    [XmlIgnore]
    public BCDString Day;
		
    #endregion 
    
		#region Properties
		[XmlAttribute]
		public string Val
		{
			// The parts are strings, so the numeric padding formats have no effect and the digit
			// strings are simply joined with dashes; a null part throws.
			get { return string.Format("{0:0000}-{1:00}-{2:00}", Year.Val, Month.Val, Day.Val); }
			set { } // Needed for serialisation
		}
		#endregion
	
		#region Consructors
		public Datef()
		{
		}
		
		public static Datef Read(PackedAlignedReader r)
		{
			var e = new Datef();
			
			e.Year = BCDString.Read(r, 4);
			e.Month = BCDString.Read(r, 2);
			e.Day = BCDString.Read(r, 2);
			
			return e;
		}
		#endregion
		
	}
}
