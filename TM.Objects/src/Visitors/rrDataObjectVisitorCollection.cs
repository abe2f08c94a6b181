/*
 * Loads the wtd_visitors_people rows of one visit master and builds each row as an
 * rrDataObjectVisitor under that master.
 */
using VelvoVex.Data;
using System.Data;
using VelvoVex.SQL;
using TM.Settings;
using VelvoVex.SQL.Data;

namespace TM.Objects.Visitors
{
    public class rrDataObjectVisitorCollection : rrDataObjectCollection
    {
        private const string tablename = "wtd_visitors_people";

        public rrDataObjectVisitorCollection(rrDataObjectVisitMaster rrdoVisitComp) : base(tablename, rrdoVisitComp) { }

        protected override string CreateSelectSql_where()
        {
            string ret = string.Empty;
            // Rows are limited to those whose lk_comps_id equals the master's lk_id, written into
            // the clause through SqlValue.
            ret += "WHERE lk_comps_id = " + base.parentObject.Fields["lk_id"].SqlValue() + " ";

            return ret;
        }

        public override rrDataObject NewDataObject()
        {
            // A new visitor is built through the row overload with a null row.
            return this.NewDataObject((DataRow)null);
        }

        public override rrDataObject NewDataObject(DataRow dbRow)
        {
            return new rrDataObjectVisitor(this.parentObject, dbRow, false);
        }
    }
}
