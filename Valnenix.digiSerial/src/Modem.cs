/*
 * Reads the selected and last used network from bytes 0 and 1, and ToBytes writes them back into
 * the constructor's own array, keeping every other byte.
 */
using System.Xml.Serialization;
using Valnenix.System;

namespace Valnenix.digiSerial{

public class Modem
{
	public byte SelectedNetwork;
	public byte LastUsedNetwork;
	private byte[] _data;

	internal Modem(byte[] b) 
	{
		_data = b;
		SelectedNetwork = b[0];
		LastUsedNetwork = b[1];
	}
	
	internal byte[] ToBytes {
		get {
			byte[] b = _data;
			b[0] = SelectedNetwork;
			b[1] = LastUsedNetwork;
			return b;
		}
	}
}

}
