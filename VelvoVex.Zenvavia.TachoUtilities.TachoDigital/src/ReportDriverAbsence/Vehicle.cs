namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.ReportDriverAbsence
{
    /// <summary>
    /// Immutable class containing vehicle registration number and nation.
    /// </summary>
    class Vehicle
    {
        /// <summary>
        /// Vehicle registration number
        /// </summary>
        public string RegNumber { get; private set; }


        /// <summary>
        /// Vehicle registration nation
        /// </summary>
        public int RegNation { get; private set; }


        /// <summary>
        /// Key to use in a dictionary
        /// </summary>
        internal string Key
        {
            get
            {
                // This must match the VehInCompany.Key format. Otherwise no vehicle matches in
                // GetDateMap and every day reads as absence.
                return this.RegNumber + "_" + this.RegNation;
            }
        }


        public Vehicle(string regCode, int regNation)
        {
            this.RegNumber = regCode;
            this.RegNation = regNation;
        }


        public override string ToString()
        {
            return string.Format("[Vehicle RegCode='{0}' RegNumber='{1}']", this.RegNumber, this.RegNation);
        }

    }//End of class Vehicle
}
