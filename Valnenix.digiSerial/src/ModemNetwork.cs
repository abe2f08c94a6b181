/*
 * A modem network profile holding a name, APN, user and password. It converts to and from a
 * 96-byte record with fields at offsets 0 (16 bytes), 16 (32), 48 (24) and 72 (24). Each
 * constructor first sets all four strings to empty, so a profile read from an empty slot has no
 * null fields.
 */
using Valnenix.System;

namespace Valnenix.digiSerial{

public class ModemNetwork
{
	private string _name;
	public string Name {
		get {
			return _name;
		}
		set {
			_name = value;
		}
	}
	private string _APN;
	
	public string APN {
		get {
			return _APN;
		}
		set {
			_APN = value;
		}
	}
	private string _user;
	
	public string User {
		get {
			return _user;
		}
		set {
			_user = value;
		}
	}
	private string _pwd;
	
	public string PWD {
		get {
			return _pwd;
		}
		set {
			_pwd = value;
		}
	}
	
	public ModemNetwork()
	{
		_name = "";
		_APN = "";
		_user = "";
		_pwd = "";
	}
	
	public ModemNetwork(string name, string APN, string user, string pwd)
	{
		_name = "";
		_APN = "";
		_user = "";
		_pwd = "";
		
		Name = name;
		this.APN = APN;
		User = user;
		PWD = pwd;
	}
	
	internal ModemNetwork(byte[] b) 
	{
		_name = "";
		_APN = "";
		_user = "";
		_pwd = "";
		
		// A first byte of 0xFF or 0 marks an unused slot, and the profile stays with empty
		// strings.
		if (b[0] == '\x00FF' || b[0] == '\x0000') return;
		
		Name = TrimFromNullChar(ByteArray.ToIA5String(b, 0, 16));
		APN = TrimFromNullChar(ByteArray.ToIA5String(b, 16, 32));
		User = TrimFromNullChar(ByteArray.ToIA5String(b, 48, 24));
		PWD = TrimFromNullChar(ByteArray.ToIA5String(b, 72, 24));
	}
	
	public byte[] ToBytes() 
	{
		ByteArray ba = new ByteArray(96);
	
		ba.SetRange(0, ByteArray.FromIA5String(Name));
		ba.SetRange(16, ByteArray.FromIA5String(APN));
		ba.SetRange(48, ByteArray.FromIA5String(User));
		ba.SetRange(72, ByteArray.FromIA5String(PWD));
	
		return ba.ToBytes();
	}

	/// <summary>
	/// Cuts the text at its first NUL, so a padded field such as "web\0\0\0" becomes "web"; text
	/// without a NUL is returned whole.
	/// </summary>
	private string TrimFromNullChar(string value)
	{
		if (value.IndexOf("\0") == -1)
		return value;
		else
		return value.Substring(0, value.IndexOf("\0"));
	}
}

}
