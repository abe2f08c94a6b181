// Stand-in for the Valnenix SDK core (not served by any registry): FileContents splits a tachograph
// download into its data blocks (FileContent), so that part 017 can read them by name.
// A vehicle-unit download (Annex 1B, appendix 7) is a run of TREP blocks 76 01..76 05, each a fixed
// sequence of elements; a card download is a run of EFs: file id (2), 0 = data / 1 = signature (1),
// length (2), data.
using System;
using System.Collections.Generic;

namespace Valnenix.System
{
    /// <summary>One data element: records of fileLength bytes, noOfRecords of them.</summary>
    public class FileContent
    {
        public string name;
        public byte[] contents;
        public int noOfRecords;
        public int fileLength;

        public FileContent(string name, byte[] contents, int noOfRecords, int fileLength)
        {
            this.name = name;
            this.contents = contents;
            this.noOfRecords = noOfRecords;
            this.fileLength = fileLength;
        }
    }

    /// <summary>A TREP present in the download, with the offset of its first block and its count.</summary>
    public class TREP
    {
        public int Number;
        public int Offset;
        public int Occurrences;
    }

    public class TREPCollection
    {
        readonly SortedDictionary<int, TREP> treps = new SortedDictionary<int, TREP>();

        internal void Add(int number, int offset)
        {
            if (!treps.ContainsKey(number)) treps[number] = new TREP { Number = number, Offset = offset };
            treps[number].Occurrences++;
        }
        public bool Contains(int number) { return treps.ContainsKey(number); }
        public TREP this[int number] { get { return treps[number]; } }

        /// <summary>A technical download holds the technical data (TREP 5) and no activities (TREP 2).</summary>
        public bool IsTechnical { get { return Contains(5) && !Contains(2); } }

        public byte[] GetTREPsIncluded()
        {
            List<byte> r = new List<byte>();
            foreach (int n in treps.Keys) r.Add((byte)n);
            return r.ToArray();
        }

        /// <summary>Offsets in the file of TREPs 1 to 5, three bytes each, 0 when absent.</summary>
        public byte[] GetTREPSOffsets()
        {
            ByteArray r = new ByteArray(15);
            for (int n = 1; n <= 5; n++)
                if (Contains(n)) r.SetRange((n - 1) * 3, ByteArray.FromUInt24((uint)treps[n].Offset));
            return r.ToBytes();
        }
    }

    public class FileContents
    {
        // Element layouts: name, then a fixed size (count bytes 0) or a count of countBytes and a record size.
        struct Element
        {
            public string Name; public int CountBytes; public int Size;
            public Element(string name, int countBytes, int size) { Name = name; CountBytes = countBytes; Size = size; }
        }
        static readonly Dictionary<int, Element[]> Layouts = new Dictionary<int, Element[]>
        {
            { 1, new[] { new Element("MemberStateCertificate", 0, 194), new Element("VUCertificate", 0, 194),
                new Element("VehicleIdentification", 0, 32), new Element("CurrentDateTime", 0, 4),
                new Element("VUDownloadablePeriod", 0, 8), new Element("CardSlotsStatus", 0, 1),
                new Element("VUDownloadActivityData", 0, 58), new Element("VUCompanyLocksData", 1, 98),
                new Element("VUControlActivityData", 1, 31), new Element("Signature", 0, 128) } },
            { 2, new[] { new Element("DayOfActivity", 0, 7), new Element("VUCardIWData", 2, 129),
                new Element("VUActivityDailyData", 2, 2), new Element("VUPlaceDailyWorkPeriodData", 1, 28),
                new Element("VUSpecificConditionData", 2, 5), new Element("Signature", 0, 128) } },
            { 3, new[] { new Element("VUFaultData", 1, 82), new Element("VUEventData", 1, 83),
                new Element("VUOverSpeedingControlData", 0, 9), new Element("VUOverSpeedingEventData", 1, 31),
                new Element("VUTimeAdjustmentData", 1, 98), new Element("Signature", 0, 128) } },
            { 4, new[] { new Element("VUDetailedSpeedData", 2, 64), new Element("Signature", 0, 128) } },
            { 5, new[] { new Element("VUIdentification", 0, 116), new Element("SensorPaired", 0, 20),
                new Element("VUCalibrationData", 1, 167), new Element("Signature", 0, 128) } },
        };

        readonly Dictionary<string, FileContent> blocks = new Dictionary<string, FileContent>();
        public TREPCollection TREPs = new TREPCollection();

        /// <summary>Splits a vehicle-unit or card download; a file of neither kind gives no blocks.</summary>
        public FileContents(byte[] file)
        {
            if (file.Length > 1 && file[0] == 0x76) ReadVehicleUnit(file);
            else ReadCard(file);
        }

        void ReadVehicleUnit(byte[] file)
        {
            int pos = 0;
            while (pos + 2 <= file.Length && file[pos] == 0x76 && Layouts.ContainsKey(file[pos + 1]))
            {
                int trep = file[pos + 1];
                string id = "760" + trep;
                TREPs.Add(trep, pos);
                int occurrence = TREPs[trep].Occurrences;
                pos += 2;
                foreach (Element e in Layouts[trep])
                {
                    int count = e.CountBytes == 0 ? 1 : (int)ByteArray.ToUInt32Of(file, pos, e.CountBytes);
                    pos += e.CountBytes;
                    blocks[id + "|" + e.Name + "|" + occurrence] = new FileContent(e.Name, ByteArray.Subbyte(file, pos, count * e.Size), count, e.Size);
                    pos += count * e.Size;
                }
            }
        }

        void ReadCard(byte[] file)
        {
            Dictionary<string, int> seen = new Dictionary<string, int>();
            int pos = 0;
            while (pos + 5 <= file.Length)
            {
                string fid = ByteArray.ToHexString(file, pos, 2);
                int length = ByteArray.ToUInt16(file, pos + 3);
                if (file[pos + 2] == 0 && pos + 5 + length <= file.Length)
                {
                    int index = seen.ContainsKey(fid) ? seen[fid] + 1 : 0;
                    seen[fid] = index;
                    blocks[fid + "|" + index] = new FileContent(fid, ByteArray.Subbyte(file, pos + 5, length), 1, length);
                }
                pos += 5 + length;
            }
        }

        /// <summary>An element of a TREP block by its occurrence (1 for the first); null when absent.</summary>
        public FileContent this[string trep, string name, int occurrence]
        {
            get { FileContent fc; return blocks.TryGetValue(trep + "|" + name + "|" + occurrence, out fc) ? fc : null; }
        }

        /// <summary>A card EF by its file id ("0501") and index (0 for the first); null when absent.</summary>
        public FileContent this[string fileId, int index]
        {
            get { FileContent fc; return blocks.TryGetValue(fileId.ToUpperInvariant() + "|" + index, out fc) ? fc : null; }
        }
    }
}
