using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Valnenix.System;

namespace Valnenix.digiSerial{

public class DeviceNetwork
{
	public Bit UseDHCP;
	public byte[] IPAddress;
	public byte[] SubnetMask;
	public byte[] DefaultGateway;
	public byte[] PreferredDNS;
	public byte[] AlternateDNS;
	
	public DeviceNetwork()
	{
		UseDHCP = (Bit)true;
	}
	
	internal DeviceNetwork (byte[] b)
	{
		UseDHCP = (Bit)true;
		UseDHCP = (Bit)b[0];
		IPAddress = AddressToBytes(ByteArray.ToIA5String(b, 1, 16));
		SubnetMask = AddressToBytes(ByteArray.ToIA5String(b, 17, 16));
		DefaultGateway = AddressToBytes(ByteArray.ToIA5String(b, 33, 16));
		PreferredDNS = AddressToBytes(ByteArray.ToIA5String(b, 49, 16));
		AlternateDNS = AddressToBytes(ByteArray.ToIA5String(b, 65, 16));
	}
	
	internal byte[] ToBytes {
		get {
			ByteArray ba = new ByteArray(81);
			ba[0] = (byte)UseDHCP;
			ba.SetRange(1, ByteArray.FromIA5String(AddressToString(IPAddress)));
			ba.SetRange(17, ByteArray.FromIA5String(AddressToString(SubnetMask)));
			ba.SetRange(33, ByteArray.FromIA5String(AddressToString(DefaultGateway)));
			ba.SetRange(49, ByteArray.FromIA5String(AddressToString(PreferredDNS)));
			ba.SetRange(65, ByteArray.FromIA5String(AddressToString(AlternateDNS)));
			return ba.ToBytes();
		}
	}
	
	private byte[] AddressToBytes(string address)
	{
		string[] sa;
		byte[] ba = new byte[4];
		
		sa = Strings.Split(address, ".");
		
		// Exactly four dot-separated parts are read, and Conversions.ToByte turns "001" into 1, so
		// the zero-padded text written by AddressToString reads back to the same bytes.
		for (int i = 0; i <= 3; i++) ba[i] = Conversions.ToByte(sa[i]);
		
		return ba;
	}
	
	private string AddressToString(byte[] address)
	{
		string[] sa = new string[4];
		
		for (int i = 0; i <= 3; i++) sa[i] = address[i].ToString("000");
		
		return Strings.Join(sa, ".");
	}
}

}
