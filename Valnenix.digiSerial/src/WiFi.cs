/*
 * WiFi settings in a 194-byte record. Byte 1 packs the encryption in its low nibble and the
 * passphrase format in its high nibble, the SSID takes 64 bytes at offset 2 and the passphrase 128
 * bytes at offset 66. WiFiScan holds one scan result.
 */
using Microsoft.VisualBasic;
using Valnenix.System;
using Valnenix.digiDevice;

namespace Valnenix.digiSerial{
    
public class WiFi
{
	public Encryption Encryption;
	public string SSID;
	public PassphraseFormat PassphraseFormat;
	public string Passphrase;
	
	public WiFi() {}
	
	internal WiFi(byte[] b) 
	{
		Encryption = (Encryption)(b[1] & 15);
		// Splits byte 1 into its two nibbles: for example, 0x23 gives Encryption 3 and
		// PassphraseFormat 2.
		PassphraseFormat = (PassphraseFormat)((b[1] & 0xF0) / 16);
		
		// A first SSID byte of 0xFF marks an unset SSID, which is read as empty.
		if (b[2] == 0xFF) SSID = "";
		else SSID = TrimFromNullChar(ByteArray.ToIA5String(b, 2, 64));
		
		Passphrase = TrimFromNullChar(ByteArray.ToIA5String(b, 66, 128));
	}
	
	internal byte[] ToBytes {
		get {
			ByteArray ba = new ByteArray(194);
			// Packs byte 1 the same way, for example 3 | 2*16 = 0x23; byte 0 is left zero.
			ba[1] = (byte)((byte)Encryption | (byte)PassphraseFormat * 16);
			ba.SetRange(2, ByteArray.FromIA5String(SSID));
			ba.SetRange(66, ByteArray.FromIA5String(Passphrase));
			
			return ba.ToBytes();
		}
	}

	private string TrimFromNullChar(string value)
	{
		if (value.IndexOf("\0") == -1)
		return value;
		else
		return value.Substring(0, value.IndexOf("\0"));
	}
}


public struct WiFiScan
{
	public bool IsAdhoc;
	public bool IsEncrypted;
	public string SSID;
	
	internal WiFiScan(bool adhoc, bool encrypted, string ssid)
	{
		IsAdhoc = adhoc;
		IsEncrypted = encrypted;
		SSID = ssid;
	}
}

}
