namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared {
	using System.Collections.Generic;

	internal class LoopLogic {
		/// <summary>
		/// Reads exactly the given number of records in sequence; zero or a negative count gives an
		/// empty list.
		/// </summary>
		internal static List<T> LoopRead<T>(PackedAlignedReader r, int records) where T: IReadable, new(){
			var list = new List<T> ();
			for (var i = 0; i < records; i++) {
				var item = new T ();
				item.Read (r);
				list.Add (item);
			}
			return list;
		}

		/// <summary>
		/// As above, then skips extraBytes after each record (fields a later layout adds).
		/// </summary>
		internal static List<T> LoopRead<T>(PackedAlignedReader r, int records, int extraBytes) where T: IReadable, new(){
			var list = new List<T> ();
			for (var i = 0; i < records; i++) {
				var item = new T ();
				item.Read (r);
				r.ReadBytes (extraBytes);
				list.Add (item);
			}
			return list;
		}
	}	
}
