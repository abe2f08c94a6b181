using System;

namespace Valnenix.Files
{
    public enum Activity
    {
        Rest = 0,
        Available = 1,
        Work = 2,
        Drive = 3,
    }

    public enum CalibrationPurpose
    {
        Reserved = 0,
        Activation = 1,
        FirstInstallation = 2,
        Installation = 3,
        PeriodicInspection = 4,
    }

    public enum CardStatus
    {
        Inserted = 0,
        NotInserted = 1,
    }

    public enum DrivingStatus
    {
        Single = 0,
        Crew = 1,
        Unknown = 2,
        Known = 3,
    }

    public enum EquipmentType
    {
        Reserved = 0,
        DriverCard = 1,
        WorkshopCard = 2,
        ControlCard = 3,
        CompanyCard = 4,
        ManufacturingCard = 5,
        VehicleUnit = 6,
        MotionSensor = 7,
    }

    public enum ManualInput
    {
        NoEntry = 0,
        ManualEntries = 1,
    }

    /// <summary>
    /// Matches the slot byte of an insertion record; other byte values cast without error.
    /// </summary>
    public enum Slot
    {
        Driver = 0,
        CoDriver = 1,
    }

    /// <summary>
    /// Flags combine, e.g. Archived | Analysed is 144.
    /// </summary>
    [Flags]
    public enum Status
    {
        Archived = 16,
        RemoteArchived = 32,
        Analysed = 128,
        // The names part 013 uses: a new (primary) file has no flag; an archived one may also be
        // kept elsewhere already, or locked against being overwritten (an unused flag, 64).
        New = 0,
        Primary = New,
        Overwrite = New,
        Archive = Archived,
        AlreadyExists = RemoteArchived,
        ArchiveAndLock = Archived | 64,
        // the name part 021 gives a file not yet taken from the device
        Incoming = New,
    }

    /// <summary>
    /// Values are explicit and not in order (11 follows 12 in the list), so members are told apart
    /// by number, not position.
    /// </summary>
    public enum Types
    {
        DriverCardAnalysis = -1,
        Temp = 0,
        DriverCard = 1,
        VehicleUnit = 2,
        WorkshopCard = 3,
        Custom = 12,
        PortableFirmware = 11,
        UpgradeFirmware = 14,
        LastKnownGoodFirmware = 15,
        // The names the digiSerial part (016) uses; no number is known for VUDownload,
        // Calibrations, Database_Update or Controller_Activities, so they take unused ones.
        Card_Identification = DriverCard,
        Driver_Activities = VehicleUnit,
        VU = VehicleUnit,
        Firmware = UpgradeFirmware,
        FirmwarePortable = PortableFirmware,
        VUDownload = 4,
        Calibrations = 5,
        Database_Update = 6,
        Controller_Activities = 7,
        // The names part 013 uses
        DriversCard = DriverCard,
        VUFileDriver = DriverCard,
        VUFileActivity = VehicleUnit,
        // The names part 021 uses
        Driver_Card_File = DriverCard,
        Vehicle_Unit_File = VehicleUnit,
    }
}
