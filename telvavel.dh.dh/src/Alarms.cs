/*
 * Keeps alarm messages in one ArrayList, which count, enumeration and getArrayList all read
 * directly. add appends and clear empties it, with no check for duplicates. intAlarms folds every
 * stored message's alarm bit into one mask.
 */
using System.Collections;

namespace telvavel.dh.dh
{
	public class Alarms: IEnumerable
	{
        public int count
        {
            get
            {
                return al.Count;
            }
        }

		//***************************************************************************************
		public ArrayList getArrayList()
		{
			// Returns the internal list itself, not a copy, so changes the caller makes show up
			// here.
			return al;
		}

		//***************************************************************************************
		public IEnumerator GetEnumerator()
		{
            return al.GetEnumerator();
		}

        //***************************************************************************************
        // here starts the methods that form the public interface
        //***************************************************************************************
		public void add( Message m)
		{
			al.Add( m );
		}

		//***************************************************************************************
		public void clear()
		{
			al.Clear();
		}

        //***************************************************************************************
        public uint intAlarms
        {
            get
            {
                // Starts at zero, so an empty collection yields 0.
                uint bits = new uint();
                foreach( Message a in al )
                {
                  // ORing makes repeats harmless: AlNoDayRest (4) twice plus
                  // AlPeriodDriveLimitExpired (256) gives 260.
                  bits |= (uint)a.message;
                }
                return bits;
            }
        }

        //***************************************************************************************
        // here starts internal methods and member variables
        //***************************************************************************************
        private ArrayList al = new ArrayList();
   }
}
