/*
 * Server address converted to and from a 127-byte record: a 16-bit port at offset 0 and a 125-byte
 * host name at offset 2, cut at its first NUL. The port defaults to 4616, including when the
 * record holds 0.
 */
using System.Xml.Serialization;
using Valnenix.System;

namespace Valnenix.digiSerial{

public class Server
{
	public int PortNumber;
	public string HostName;
	
	public Server() 
	{
		PortNumber = 4616;
	}
	
	internal Server(byte[] b) 
	{
		PortNumber = 4616;
		PortNumber = ByteArray.ToInt16(b, 0);
		
		if (PortNumber == 0) PortNumber = 4616;
		
		HostName = TrimFromNullChar(ByteArray.ToIA5String(b, 2, 125));
	}
	
	internal byte[] ToBytes {
		get {
			ByteArray ba = new ByteArray(127);
			
			ba.SetRange(0, ByteArray.FromUInt16((ushort)PortNumber));
			ba.SetRange(2, ByteArray.FromIA5String(HostName));
			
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
