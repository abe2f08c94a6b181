/*
 * Extends the visit company object with two children: a single visit row and a collection of
 * visitor rows. Both are created in InitializeChildObjects and reached through Visit and Visitors.
 * The constructors only pass their arguments to the base class. CanDeleteVisit reads the child
 * visit's date to decide whether the visit may be removed.
 */
using System;
using VelvoVex.Data;
using VelvoVex.SQL;

namespace TM.Objects.Visitors
{
    public class rrDataObjectVisitMaster : rrDataObjectVisitCompany
    {
        private rrDataObjectVisitChild visit;
        private rrDataObjectVisitorCollection visitors;

        public rrDataObjectVisitMaster(SqlConnection sqlCon, rrDbFilterCollection dbfilters, bool ReadOnly)
            : base(sqlCon, dbfilters, ReadOnly){ }

        public rrDataObjectVisitMaster(SqlConnection sqlCon, SqlConnection sqlTrans)
            : base(sqlCon, sqlTrans) { }

        public rrDataObjectVisitMaster(SqlConnection sqlCon, SqlConnection sqlTrans, rrDbFilterCollection dbfilters, bool ReadOnly)
            : base(sqlCon, sqlTrans, dbfilters, ReadOnly) { }

        #region InitalizeChildObjects

        protected override void InitializeChildObjects()
        {
            // The base children are created first, then the visit and the visitors are appended to
            // Children in that order.
            base.InitializeChildObjects();

            this.visit = new rrDataObjectVisitChild(this);
            base.Children.Add(this.visit);

            this.visitors = new rrDataObjectVisitorCollection(this);
            base.Children.Add(this.visitors);
        }

        #endregion //InitalizeChildObjects

        #region Properties

        /// <summary>
        /// Stays null until InitializeChildObjects has run.
        /// </summary>
        public rrDataObjectVisitChild Visit
        {
            get { return this.visit; }
        }
        public rrDataObjectVisitorCollection Visitors
        {
            get { return this.visitors; }
        }

        #endregion //Properties
        

        #region Public Methods


        /// <summary>
        /// Returns false, with a message, when the visit date is before today; a visit today or
        /// later, or with an empty date, returns true.
        /// </summary>
        public bool CanDeleteVisit(out string msg)
        {
            msg = string.Empty;

            // Checking for an empty value first means ToDateTime is only called on a stored date.
            // Dates are compared without the time, so a visit dated today stays deletable at any
            // hour.
            if (!Visit.f_VisitDate.ValueIsEmpty)
            {
                DateTime dt = Visit.f_VisitDate.ToDateTime();
                if (dt.Date < DateTime.Now.Date)
                {
                    msg = VelvoVex.Language.GetText("visit.cantdelpast", "Cannot Delete Visit that has already occured!");
                    return false;
                }
            }
            return true;
        }
        #endregion
    }
}
