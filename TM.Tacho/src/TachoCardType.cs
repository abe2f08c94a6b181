namespace TM.Tacho
{
    /// <summary>
    /// Enumeration for tachograph card types, from Annex IB, Appendix 2.
    /// </summary>
    public enum TachoCardType : byte
    {

        /// <summary>
        /// Zero is reserved and is also the enum's default value, so an unset field reads as
        /// Reserved.
        /// </summary>
        Reserved = 0x00,

        /// <summary>
        /// A driver card contains vehicle user-related data and control 
        /// functions and is held by a vehicle driver.
        /// </summary>
        DriverCard = 0x01,

        //driver cards (with or without private key) are identified by first byte `C4'. 

        /// <summary>
        /// A workshop card contains calibration and diagnostics data and 
        /// control functions and is held by a workshop. The compliance 
        /// of this card with Common Criteria assurance level EAL4 may not be achieved.
        /// </summary>
        WorkshopCard = 0x02,

        /// <summary>
        /// A control card contains inspection data and control functions 
        /// and is held by a control authority.
        /// </summary>
        ControlCard = 0x03,

        /// <summary>
        /// A company card contains vehicle user-related data and control 
        /// functions and is held by a company transporting goods or passengers.
        /// </summary>
        CompanyCard = 0x04,

        /// <summary>
        /// A manufacturing card contains data and control functions for downloading 
        /// or updating software versions and is held by the tachograph equipment 
        /// manufacturer to control tachograph software. 
        /// </summary>
        ManufacturingCard = 0x05,

        /// <summary>
        /// The vehicle unit and motion sensor share this code space with the cards.
        /// </summary>
        VehicleUnit = 0x6,

        MotionSensor = 0x7,

        // the names the sign-in kiosk (021) reads a card's type by: a driver card is the digital
        // card it reads; 0xFE is a code the annex leaves unused, 0xFF no card type at all
        Digital = DriverCard,
        Unknown = Reserved,
        GB_Digital = 0xFE,
        NON_Tacho = 0xFF
    }
}
