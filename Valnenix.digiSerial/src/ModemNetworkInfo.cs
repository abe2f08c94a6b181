/*
 * Parses a network entry with a 6-byte ID at offset 0 and a 16-byte name at offset 6, each cut at
 * its first NUL; the parameterless constructor leaves both fields null.
 */
using Valnenix.System;

namespace Valnenix.digiSerial{

public class ModemNetworkInfo
{
	private string _id;
	public string ID {
		get {
			return _id;
		}set {
			_id = value;
		}
	}
	private string _name;
	public string Name {
		get {
			return _name;
		}set {
			_name = value;
		}
	}
	
	public ModemNetworkInfo() 
	{
	}
	
	internal ModemNetworkInfo(byte[] b) 
	{
		_id = TrimFromNullChar(ByteArray.ToIA5String(b, 0, 6));
		_name = TrimFromNullChar(ByteArray.ToIA5String(b, 6, 16));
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
