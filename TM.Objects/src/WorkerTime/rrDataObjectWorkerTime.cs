/*
 * Maps one row of wtd_times onto a data object with seven fields, each created by InitialiseField
 * from its column name and exposed through read-only properties. Unlike the visit and vehicle
 * objects, no column gets a company default here. There is also no commit override, so saving goes
 * straight through the base class.
 */
using VelvoVex.SQL;
using VelvoVex.Data;
using VelvoVex.SQL.Data;

namespace TM.Objects.WorkerTime
{
    public class rrDataObjectWorkerTime : rrDataObject
    {
        /// <summary>
        /// Table name shared by all four constructors.
        /// </summary>
        const string tbName = "wtd_times";

        rrDataObjectField f_lk_id;
        rrDataObjectField f_id;
        rrDataObjectField f_lk_mem_code;
        rrDataObjectField f_at_time_date;
        rrDataObjectField f_descript;
        rrDataObjectField f_method;
        rrDataObjectField f_comp_code;


        public rrDataObjectWorkerTime(SqlConnection sqlCon, rrDbFilterCollection dbfilters, bool read_only) : 
            base(tbName, sqlCon, dbfilters, read_only)
        {            
        }


        /// <summary>
        /// Same as the filtered constructor with read_only fixed to false, so the loaded rows can
        /// be edited.
        /// </summary>
        public rrDataObjectWorkerTime(SqlConnection sqlCon, rrDbFilterCollection dbfilters)
            : base(tbName, sqlCon, dbfilters, false)
        { 
        }


        public rrDataObjectWorkerTime(SqlConnection sqlCon, SqlConnection sqlTrans)
            : base(tbName, sqlCon, sqlTrans)
        {            
        }


        public rrDataObjectWorkerTime(SqlConnection sqlCon, SqlConnection sqlTrans, rrDbFilterCollection dbfilters, bool read_only) : 
            base(tbName, sqlCon, sqlTrans, dbfilters, read_only)
        {
        }


        public override void SetupFields()
        {
            DisplayNewAutoIncrement = false;

            // Each field is built from its stored column setup unchanged, since none of these
            // columns takes a company default.
            f_lk_id = InitialiseField("lk_id");
            f_id = InitialiseField("id");
            f_lk_mem_code = InitialiseField("lk_mem_code");
            f_at_time_date = InitialiseField("at_time_date");
            f_descript = InitialiseField("descript");
            f_method = InitialiseField("method");
            f_comp_code = InitialiseField("comp_code");


            // The base setup runs only after all seven fields are initialised.
            base.SetupFields();
        }


        public rrDataObjectField fLKID { get { return f_lk_id; } }
        public rrDataObjectField fID { get { return f_id; } }
        public rrDataObjectField fLKMemberCode { get { return f_lk_mem_code; } }
        public rrDataObjectField fAtTimeDate { get { return f_at_time_date; } }
        public rrDataObjectField fDescript { get { return f_descript; } }
        public rrDataObjectField fMethod { get { return f_method; } }
        public rrDataObjectField fCompanyCode { get { return f_comp_code; } }
    }
}
