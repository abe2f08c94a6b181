/*
 * Holds three download option sets (Latest, All and Custom), a technical byte buffer and a date
 * range. Each is exposed publicly as an object and internally as bytes, and each byte setter
 * replaces its object with a new one parsed from the array. Options encodes as 4 bytes: the TREP02
 * mode in byte 0 and three Bit flags in bytes 1 to 3. DateRange encodes as 8 bytes: the start
 * TimeReal at offset 0 and the end at offset 4.
 */
using Microsoft.VisualBasic;
using Valnenix.System;

namespace Valnenix.digiDevice{

public class VUDownloadOptions
{
	private Options _latest;
	public Options Latest {
		get {
			return _latest;
		}
	}
	internal byte[] LatestBytes {
		get {
			return _latest.ToBytes;
		}
		set {
			_latest = new Options(value);
		}
	}
	private Options _all;
	public Options All {
		get {
			return _all;
		}
	}
	internal byte[] AllBytes {
		get {
			return _all.ToBytes;
		}
		set {
			_all = new Options(value);
		}
	}
	private Options _custom;
	public Options Custom {
		get {
			return _custom;
		}
	}
	internal byte[] CustomBytes {
		get {
			return _custom.ToBytes;
		}
		set {
			_custom = new Options(value);
		}
	}
	private byte[] _technical;
	public byte[] Technical {
		get {
			return _technical;
		}internal set {
			_technical = value;
		}
	}
	private DateRange _downloadDateRange;
	public DateRange DownloadDateRange {
		get {
			return _downloadDateRange;
		}
	}
	internal byte[] DownloadDateRangeBytes {
		get {
			return _downloadDateRange.ToBytes;
		}
		set {
			_downloadDateRange = new DateRange(value);
		}
	}

	public VUDownloadOptions()
	{
		// The technical buffer starts as 5 zero bytes until the internal setter replaces it.
		_technical = new byte[5];
		
		_latest = new Options();
		_all = new Options();
		_custom = new Options();
		
		_downloadDateRange = new DateRange();
	}
	
	public enum TREP02
	{
		Off = 0,
		DateRange = 252,
		VULast = 253,
		Since = 254,
		All = 255,
	}
	
	public class DateRange
	{
		public TimeReal Start;
		public TimeReal End;
		
		internal DateRange()
		{
		}
		
		internal DateRange(byte[] b)
		{
			Start = ByteArray.ToTimeReal(b, 0);
			End = ByteArray.ToTimeReal(b, 4);
		}
		
		internal byte[] ToBytes {
			get {
				ByteArray ba = new ByteArray(8);
				ba.SetRange(0, ByteArray.FromTimeReal(Start));
				ba.SetRange(4, ByteArray.FromTimeReal(End));
				return ba.ToBytes();
			}
		}

	}
	
	public class Options
	{
		public Bit TREP01;
		public TREP02 TREP02;
		public Bit TREP03;
		public Bit TREP04;
		public Bit TREP05;
		
		internal Options() 
		{
			// TREP01 is set true by both constructors and is never written by ToBytes, so it does
			// not round-trip through bytes.
			TREP01 = (Bit)true;
			
		}
		
		internal Options(byte[] b) 
		{
			TREP01 = (Bit)true;
			// The byte is cast to the enum without a check, so values between the named members
			// are kept as raw numbers.
			TREP02 = (TREP02)b[0];
			TREP03 = (Bit)b[1];
			TREP04 = (Bit)b[2];
			TREP05 = (Bit)b[3];
		}
		
		internal byte[] ToBytes {
			get {
				byte[] b = new byte[4];
				b[0] = (byte)TREP02;
				b[1] = (byte)TREP03;
				b[2] = (byte)TREP04;
				b[3] = (byte)TREP05;
				return b;
			}
		}
	}
}

}
