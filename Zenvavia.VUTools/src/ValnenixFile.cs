using System;
using VelvoVex.Tools;
using Valnenix.digiDevice;
using TM.Objects.Tacho;
using TM.Server;
using TM.Settings;
using TM.Objects;
using System.Windows.Forms;

namespace Zenvavia.VUTools
{
    /// <summary>
    /// Interfaces a digiVU file
    /// </summary>
    public class ValnenixFile : VUDeviceBaseFile
    {
        DirectoryListItem directoryItem;
        bool blnHasTachographVersion1, blnHasCompanyCard, blnHasCompanyLockedCard, blnVDOSpecialPresent;
        int intVehicleLife;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="directoryItem">digiVU supplied directory item</param>
        public ValnenixFile(DirectoryListItem directoryItem)
        {
            // Cache for later
            this.directoryItem = directoryItem;

            // Only driver card and vehicle unit files are supported. Any other type sets Unknown
            // and then throws NotImplementedException, so no object is created.
            switch (directoryItem.Type)
            {
                case Valnenix.Files.Types.DriversCard:

                    _vehicleNumber = TM.Settings.tmFunctions.CleanName(directoryItem.Name);
                    _fileType = VUDeviceFileType.DriverCard;

                    // Driver card files are always flagged as version 1. For vehicle units the
                    // flag comes from the contents string.
                    blnHasTachographVersion1 = true;

                    break;

                case Valnenix.Files.Types.VehicleUnit:

                    _vehicleNumber = TM.Settings.tmFunctions.VehicleRegNoFilter(directoryItem.Name);
                    _fileType = VUDeviceFileType.VehicleUnit;
                    
                    ParseContents();
                    break;

                default:
                    _fileType = VUDeviceFileType.Unknown;
                    throw new NotImplementedException();
            }

            SetDownloadDate((DateTime)directoryItem.DownloadDate);
            // removeInvalidCharacters returns its input unchanged, so the cleaned or filtered name
            // is kept as it is.
            _vehicleNumber = removeInvalidCharacters(_vehicleNumber);

        }
        /// <summary>
        /// Returns the file name text unchanged
        /// </summary>
        /// <param name="text"></param>
        /// <returns></returns>
        public string removeInvalidCharacters(string text)
        {
            return text;
        }
        

        /// <summary>
        /// Parses vehicle unit card contents for file details.
        /// </summary>
        internal void ParseContents()
        {
            // Contents shorter than 5 characters set no flags and no vehicle life. Positions 0, 2,
            // 3 and 4 are checked; position 1 is not.
            if (directoryItem.Contents.Length < 5)
                return;

            if (directoryItem.Contents[0] == '1')
                blnHasTachographVersion1 = true;
            if (directoryItem.Contents[2] == '3')
                blnHasCompanyCard = true;
            if (directoryItem.Contents[3] == '4')
                blnHasCompanyLockedCard = true;
            if (directoryItem.Contents[4] == '5')
                blnVDOSpecialPresent = true;
            
            // Check for vehicle life value
            if (directoryItem.Contents.Contains("("))
            {
                try
                {
                    string strVehicleLife = directoryItem.Contents;
                    // Example: "1.345(1200)" gives "1200", which parses to 1200. Without ")" the
                    // whole tail is parsed, and a parse failure leaves intVehicleLife unchanged.
                    strVehicleLife = strVehicleLife.Remove(0, strVehicleLife.IndexOf("(") + 1);

                    if (strVehicleLife.Contains(")"))
                    {
                        strVehicleLife = strVehicleLife.Remove(strVehicleLife.IndexOf(")"));
                    }

                    intVehicleLife = int.Parse(strVehicleLife);
                }
                catch
                { }
            }

            // Check for special vdo files
            if (directoryItem.Contents.Contains("X@00731898"))
            {
                // This marker overrides the VehicleUnit type set in the constructor.
                _vdoAddtional = true;
                _fileType = VUDeviceFileType.VDOSpecial;
            }
                
        }

        /// <summary>
        /// Identification (card number or VIN) of the file
        /// </summary>
        public override string CardVINNumber
        {
            get
            {
                // A null identification is returned as an empty string.
                if (directoryItem.Identification == null)
                    return string.Empty;
                return directoryItem.Identification;
            }
        }

        /// <summary>
        /// Readonly directory object
        /// </summary>
        public Valnenix.digiDevice.DirectoryListItem DirectoryItem { get { return directoryItem; } }
        /// <summary>
        /// The date of the last activity of the file
        /// </summary>
        public override DateTime LastActivity { get { return (DateTime)directoryItem.DownloadDate; } }

        /// <summary>
        /// Indicates whether or not the file has been archived
        /// </summary>
        public override bool Archived
        {
            get
            {
                // Archive, ArchiveAndLock (the status ArchiveFile leaves) and AlreadyExists count
                // as archived.
                if (directoryItem.Status == Valnenix.Files.Status.Archive)
                    return true;
                if (directoryItem.Status == Valnenix.Files.Status.ArchiveAndLock)
                    return true;
                if (directoryItem.Status == Valnenix.Files.Status.AlreadyExists)
                    return true;
                return false;
            }
        }


    }
}
