/*
 * Proxy settings converted to and from a 128-byte record. The record holds the option at byte 0,
 * the port at bytes 1 and 2, the host at 3 (61 bytes), the username at 64 (32) and the password at
 * 96 (32). The password is kept only as DPAPI-protected bytes at machine scope. The Password
 * property protects the value on set and unprotects it on get, and XML serialization stores the
 * protected bytes under the element name "Password".
 */
using System;
using System.Security.Cryptography;
using System.Xml.Serialization;
using Valnenix.System;
using Valnenix.digiDevice;

namespace Valnenix.digiSerial{

public class Proxy
{
	public ProxyOptions UseProxy;
	public int PortNumber;
	public string HostName;
	public string Username;

	[XmlElement("Password")]
	public byte[] PasswordEncrypted;
	
	/// <summary>
	/// Both constructors set the same fixed entropy, and Unprotect succeeds only with the entropy
	/// used by Protect. The field is private, so the XML serializer does not store it.
	/// </summary>
	private byte[] entropy;

	[XmlIgnore]	
	public string Password {
		get {
			// Returns null when no password has been set, instead of calling Unprotect on nothing.
			if (PasswordEncrypted == null) return null;
			byte[] pass = ProtectedData.Unprotect(PasswordEncrypted, entropy, DataProtectionScope.LocalMachine);
			return global::System.Text.Encoding.Unicode.GetString(pass);
		}
		set {
			byte[] pass = global::System.Text.Encoding.Unicode.GetBytes(value);
			PasswordEncrypted = ProtectedData.Protect(pass, entropy, DataProtectionScope.LocalMachine);
		}
	}
	
	public Proxy()
	{
		PortNumber = 1080;
		entropy = global::System.Text.Encoding.Unicode.GetBytes("ENTROPY_PLACEHOLDER");
	}
	
	internal Proxy(byte[] b) 
	{
		PortNumber = 1080;
		entropy = global::System.Text.Encoding.Unicode.GetBytes("ENTROPY_PLACEHOLDER");
		
		UseProxy = (ProxyOptions)b[0];
		PortNumber = ByteArray.ToInt16(b, 1);
		
		// A zero port in the record is treated as unset and falls back to 1080.
		if (PortNumber == 0) PortNumber = 1080;
		
		HostName = TrimFromNullChar(ByteArray.ToIA5String(b, 3, 61));
		Username = TrimFromNullChar(ByteArray.ToIA5String(b, 64, 32));
		Password = TrimFromNullChar(ByteArray.ToIA5String(b, 96, 32));
	}
	
	internal byte[] ToBytes {
		get {
			ByteArray ba = new ByteArray(128);
			
			ba[0] = (byte)UseProxy;
			ba.SetRange(1, ByteArray.FromUInt16((ushort)PortNumber));
			ba.SetRange(3, ByteArray.FromIA5String(HostName));
			ba.SetRange(64, ByteArray.FromIA5String(Username));
			ba.SetRange(96, ByteArray.FromIA5String(Password));
			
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

}
