namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.ReportDriverAbsence
{
    /// <summary>
    /// Class containing vehicle registration number and nation, and whether it's in the company.
    /// </summary>
    public class VehInCompany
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
        /// If the vehcile is in the company or not.  This value should be set by the user
        /// when they are called back with VehInCompany array.
        /// </summary>
        public bool? VehIsInCompany { get; set; }



        /// <summary>
        /// Key to use in a dictionary
        /// </summary>
        internal string Key
        {
            get
            {
                // This must stay identical to the Vehicle.Key format, because GetDateMap compares
                // the two key sets.
                return RegNumber + "_" + RegNation;
            }
        }


        internal VehInCompany(string regNumber, int regNation)
        {
            this.RegNumber = regNumber;
            this.RegNation = regNation;
            // The value starts as null so CallUserDelegate can detect vehicles the delegate left
            // unset. The user delegate must set it to true or false.
            this.VehIsInCompany = null;
        }


        internal VehInCompany(Vehicle item)
        {
            this.RegNumber = item.RegNumber;
            this.RegNation = item.RegNation;
            // The registration is copied from the Vehicle, and the in-company answer starts unset.
            this.VehIsInCompany = null;
        }


        public override string ToString()
        {
            // An unset answer prints as the literal text null.
            return string.Format("[VehInCompany no='{0}' nation='{1}' vehIsInCompany='{2}']",
                                 this.RegNumber,
                                 this.RegNation,
                                 this.VehIsInCompany.HasValue == false ? "null" : this.VehIsInCompany.Value.ToString());
        }




    }//End of class VehInCompany
}
