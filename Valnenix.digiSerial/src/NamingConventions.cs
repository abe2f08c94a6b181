/*
 * Builds the list of naming conventions. It starts with three fixed entries from resources with
 * IDs 0 to 2, then adds entries parsed from bytes laid out as an ID byte, name bytes and a
 * terminating zero.
 */
using Valnenix.System;

namespace Valnenix.digiSerial{
public class NamingConventions : global::System.Collections.ArrayList
{
	
	public NamingConventions() : this(new byte[0])
	{
	}
	
	internal NamingConventions(byte[] b)
	{
		Add(new NamingConvention(0, My.Resources.Resources.NamingConvention0));
		Add(new NamingConvention(1, My.Resources.Resources.NamingConvention1));
		Add(new NamingConvention(2, My.Resources.Resources.NamingConvention2));

		int id = 0;
		string name = "";
		
		for (int i = 0; i < b.Length; i++) {
			// An id of 0 means the next byte starts an entry, so bytes {5, n1, n2, 0} add ID 5
			// with a name built from n1 and n2. A trailing entry without its zero is never added.
			if (id == 0) {
				id = b[i];
			} else {
				if (b[i] == 0) {
					Add(new NamingConvention(id, name));
					id = 0; name = "";
				} else {
					name += ByteArray.ToOctetString(b, i, 1);
				}
			}
		}
	}
}

}
