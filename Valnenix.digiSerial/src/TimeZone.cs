namespace Valnenix.digiSerial
{
    /// <summary>A time zone setting the device offers: its id and its text.</summary>
    public class TimeZone
    {
        public int ID;
        public string Name;

        internal TimeZone(int id, string name)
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
