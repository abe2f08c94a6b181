/*
 * Language ids for the texts of the AssociateDriver screen. They are kept in the 230xx range,
 * while the other part of LID uses 225xx, so ids from the two parts never clash.
 */
namespace TM.Server
{
    /// <summary>Language ids of the texts 023's AssociateDriver shows (distinct numbers; the text falls back to its id).</summary>
    public static partial class LID
    {
        /// <summary>
        /// The numbers run consecutively in alphabetical order of the names; the next unused one is
        /// 23015.
        /// </summary>
        public const string AssociateDriver = "23001";
        public const string AssociateWorker = "23002";
        public const string CancelRoadWorx = "23003";
        public const string DriverCardWorker = "23004";
        public const string DriverCardorccNotFound = "23005";
        public const string DriverHasDigiCard = "23006";
        public const string EmployeeForename = "23007";
        public const string EmployeeForm = "23008";
        public const string EmployeeSurname = "23009";
        public const string ErrorUpdatingDatabase = "23010";
        public const string IdNumber = "23011";
        public const string LMemberCode = "23012";
        public const string SearchResultsColumnDateOfBirth = "23013";
        public const string ToPresetDriver = "23014";
    }
}
