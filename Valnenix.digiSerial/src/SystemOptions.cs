/*
 * Device system options stored one byte each at offsets 0 to 14 of a record and read into flags,
 * integers and enums. Integer fields are cast to byte when written, so for example an LCDContrast
 * of 300 is stored as 44 (300 mod 256).
 */
using System.Xml.Serialization;
using Valnenix.System;
using Valnenix.digiDevice;

namespace Valnenix.digiSerial{

public class SystemOptions
{
	public Bit EnablePrinter;
	public Bit EnableTechnical;
	public int LCDContrast;
	public int PowerSave;
	public int ConnectModeTimeout;
	public Bit EnableFirmwareUpdate;
	public int TimeZone;
	public Bit POAIsBreak;
	public int LCDColor;
	public int AutoDelete;
	public ShowOptions ShowOptions;
	public ExtendedOptions ExtendedOptions;
	public Bit EnableTelematics;
	public Bit EnableModem;
	public SinceLastDefault SinceLastDefault;
	/// <summary>
	/// Holds the constructor's own array, so bytes beyond offset 14 pass through ToBytes unchanged.
	/// </summary>
	private byte[] _data;

	internal SystemOptions(byte[] b) 
	{		
		_data = b;
		EnablePrinter = (Bit)b[0];
		EnableTechnical = (Bit)b[1];
		LCDContrast = (int)b[2];
		PowerSave = (int)b[3];
		ConnectModeTimeout = (int)b[4];
		EnableFirmwareUpdate = (Bit)b[5];
		TimeZone = (int)b[6];
		POAIsBreak = (Bit)b[7];
		LCDColor = (int)b[8];
		AutoDelete = (int)b[9];
		ShowOptions = (ShowOptions)b[10];
		ExtendedOptions = (ExtendedOptions)b[11];
		EnableTelematics = (Bit)b[12];
		EnableModem = (Bit)b[13];
		SinceLastDefault = (SinceLastDefault)b[14];
	}
	
	internal byte[] ToBytes {
		get {
			// The fields are written into the stored array itself, so the array returned is the
			// same one given to the constructor, now changed.
			byte[] b = _data;
			
			b[0] = (byte)EnablePrinter;
			b[1] = (byte)EnableTechnical;
			b[2] = (byte)LCDContrast;
			b[3] = (byte)PowerSave;
			b[4] = (byte)ConnectModeTimeout;
			b[5] = (byte)EnableFirmwareUpdate;
			b[6] = (byte)TimeZone;
			b[7] = (byte)POAIsBreak;
			b[8] = (byte)LCDColor;
			b[9] = (byte)AutoDelete;
			b[10] = (byte)ShowOptions;
			b[11] = (byte)ExtendedOptions;
			b[12] = (byte)EnableTelematics;
			b[13] = (byte)EnableModem;
			b[14] = (byte)SinceLastDefault;
			
			return b;
		}
	}
}

}
