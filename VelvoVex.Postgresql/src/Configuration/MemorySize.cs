using System;

namespace VelvoVex.Postgresql.Configuration
{
    public class MemorySize
    {
        private int memValue;
        private MemoryUnits memUnit;

        public MemorySize(int mValue, MemoryUnits mUnit)
        {
            this.memValue = mValue;
            this.memUnit = mUnit;
        }

        /// <summary>
        /// For PGVersion "8.1", values are written as bare kilobyte counts with no unit suffix.
        /// </summary>
        private static bool outputMemoryUnit
        {
            get
            {
                if (ConfigurationFile.PGVersion == "8.1") return false;
                else return true;
            }
        }

        /// <summary>
        /// value as an int
        /// </summary>
        public int MemoryValue
        {
            get
            {
                return memValue;
            }
        }

        /// <summary>
        /// Unit of memory, ie MB, kB etc
        /// </summary>
        public MemoryUnits MemoryUnit
        {
            get
            {
                return memUnit;
            }
        }

        /// <summary>
        /// value of setting in kilobytes
        /// </summary>
        public int Kilobytes
        {
            get
            {
                switch (MemoryUnit)
                {
                    // The result is an int, so GB values of 2048 or more, or MB values of 2097152
                    // or more, exceed its range.
                    case MemoryUnits.kB: 
                        return MemoryValue;
                    case MemoryUnits.MB: 
                        return MemoryValue * 1024;
                    case MemoryUnits.GB: 
                        return MemoryValue * 1024 * 1024;
                    // A unit not listed here counts as zero kilobytes.
                    default: return 0;
                }
            }
        }

        /// <summary>
        /// output as string - only use this for writing to PostgreSQL configuration
        /// </summary>
        public override string ToString()
        {
            // 64 MB is written as "65536" for 8.1 and as "64MB" otherwise.
            if (!outputMemoryUnit) return Kilobytes.ToString();
            else return memValue.ToString() + memUnit.ToString();
        }

        /// <summary>
        /// Parse a PostgreSQL configuration file value
        /// </summary>
        public static MemorySize Parse(string s)
        {
            string memUnit;
            string memValueString;

            // The first unit name found in s wins, so enum order matters. The match is
            // case-sensitive, and every occurrence of that name is removed before parsing.
            foreach (MemoryUnits unit in Enum.GetValues(typeof(MemoryUnits)))
            {
                memUnit = unit.ToString();
                if (s.Contains(memUnit))
                {
                    memValueString = s.Replace(memUnit, string.Empty);

                    return new MemorySize(int.Parse(memValueString), unit);
                }
            }            

            //if here, must be value specified as integer
            return new MemorySize(int.Parse(s), MemoryUnits.kB);
        }

    }
}
