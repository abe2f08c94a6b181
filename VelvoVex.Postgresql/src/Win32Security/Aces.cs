/*
 * Holds a typed list of Ace entries over CollectionBase's InnerList.
 */
namespace VelvoVex.Postgresql.Win32Security
{
    class Aces : System.Collections.CollectionBase
    {
        public Aces()
        { }

        public Ace this[int index]
        {
            get { return (Ace)InnerList[index]; }
        }

        public void SetAce(int i, Ace ace)
        {
            // Replaces the entry at i. The indexer is read-only, so this is the only setter.
            InnerList[i] = ace;
        }

        public void Add(Ace ace)
        {
            InnerList.Add(ace);
        }
    }
}
