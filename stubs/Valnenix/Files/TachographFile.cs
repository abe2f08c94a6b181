// Stand-in for the Valnenix SDK core (not served by any registry): TachographFile, a file the device
// stores or uploads. It tells the file's type from its contents and builds part 017's VehicleUnit or
// WorkshopCard from it (compiled into 017, whose constructors are internal).
// Stand-in firmware format (the vendor's is not known): a ".tupf" file whose first byte is the
// device-type digit it is for ('0' = any device, a portable image) and whose last two bytes are the
// 16-bit sum of the bytes before them.
using System;
using System.IO;
using Valnenix.System;

namespace Valnenix.Files
{
    public class TachographFile
    {
        readonly byte[] data;
        readonly string filename;

        public TachographFile(string filename)
        {
            this.filename = filename;
            data = File.ReadAllBytes(filename);
        }

        public TachographFile(byte[] data)
        {
            this.filename = "";
            this.data = data;
        }

        public int Length { get { return data.Length; } }

        public Types Type
        {
            get
            {
                if (data.Length > 1 && data[0] == 0x76) return Types.VehicleUnit;
                FileContent application = new FileContents(data)["0501", 0];
                if (application != null && application.contents.Length > 0)
                    return application.contents[0] == 2 ? Types.WorkshopCard : Types.DriverCard;
                if (Path.GetExtension(filename).Equals(".tupf", StringComparison.OrdinalIgnoreCase)) return Types.Firmware;
                return Types.Custom;
            }
        }

        public VehicleUnit VehicleUnit { get { return Type == Types.VehicleUnit ? new VehicleUnit(new FileContents(data)) : null; } }
        public WorkshopCard WorkshopCard { get { return Type == Types.WorkshopCard ? new WorkshopCard(new FileContents(data)) : null; } }
        public FirmwareFile Firmware { get { return Type == Types.Firmware ? new FirmwareFile(data) : null; } }

        /// <summary>The 60-byte header the device keeps with a stored file.</summary>
        public byte[] GetDeviceFileHeader()
        {
            switch (Type)
            {
                case Types.VehicleUnit: return VehicleUnit.GetDeviceFileHeader();
                case Types.WorkshopCard: return WorkshopCard.GetDeviceFileHeader();
                default: return new byte[60];
            }
        }
    }

    public class FirmwareFile
    {
        readonly byte[] data;
        internal FirmwareFile(byte[] data) { this.data = data; }

        public bool IsChecksumCorrect()
        {
            if (data.Length < 3) return false;
            int sum = 0;
            for (int i = 0; i < data.Length - 2; i++) sum = (sum + data[i]) & 0xFFFF;
            return sum == ByteArray.ToUInt16(data, data.Length - 2);
        }

        public bool IsUpgradeAllowed(string serialNumber)
        {
            return serialNumber.Length > 0 && data[0] == serialNumber[0];
        }

        public bool IsPortableAllowed(string serialNumber)
        {
            return data[0] == '0';
        }
    }
}
