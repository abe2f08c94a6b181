using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
  public class GeoCoordinates
  {
    #region Serialised Fields
    [XmlAttribute]
    public int Latitude;
    [XmlAttribute]
    public int Longitude;
    #endregion
    
		#region Constructors
		public GeoCoordinates()
		{
		}
		
		/// <summary>
		/// Each coordinate is three bytes, most significant first. After reversal the bytes sit
		/// low-first in a four-byte buffer whose top byte carries the sign, which BitConverter reads on a
		/// little-endian machine. For example, 01 02 03 gives 0x00010203 = 66051.
		/// </summary>
		public static GeoCoordinates Read(PackedAlignedReader r)
		{
			var g = new GeoCoordinates();
			// Reverse byte arrays to make it work on Intel architectures. Could also use BitConverter.IsLittleEndian here.
    	
			byte[] latBytes = r.ReadBytes(3);
    	byte[] lonBytes = r.ReadBytes(3);
    	
    	Array.Reverse(latBytes); 
    	Array.Reverse(lonBytes);
    	
    	byte[] padLatBytes = new byte[4];
    	byte[] padLonBytes = new byte[4];
    	
    	latBytes.CopyTo(padLatBytes, 0);
    	padLatBytes[3] = (byte)((padLatBytes[2] & 0x80) != 0 ? 0xFF : 0x00);
    	latBytes = padLatBytes;
    	lonBytes.CopyTo(padLonBytes, 0);
    	padLonBytes[3] = (byte)((padLonBytes[2] & 0x80) != 0 ? 0xFF : 0x00);
    	lonBytes = padLonBytes;
    	
    	g.Latitude = BitConverter.ToInt32(latBytes,0);	
    	g.Longitude = BitConverter.ToInt32(lonBytes,0);
			return g;
		}
		#endregion
		
    public override string ToString()
    {
			return string.Format("[GeoCoordinates: latitude={0},longitude={1}]", Latitude.ToString(), Longitude.ToString());
		}

    
  }
}
