namespace Valnenix.digiSerial
{
    /// <summary>A file-naming convention the device offers: its id and its text.</summary>
    public class NamingConvention
    {
        public int ID;
        public string Name;

        internal NamingConvention(int id, string name)
        {
            ID = id;
            Name = name;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
