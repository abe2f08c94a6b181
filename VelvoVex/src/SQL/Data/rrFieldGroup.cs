using System.Windows.Forms;

namespace VelvoVex.SQL.Data
{
	/// <summary>
	/// A place to store all the group details for the table.
	/// </summary>
    public struct rrFieldGroup
    {
        /// <summary>
        /// Fields default to null; assigning this struct copies all three strings' references.
        /// </summary>
        public string TableName;
        public string GroupName;
        public string FriendlyName;
    }

}
