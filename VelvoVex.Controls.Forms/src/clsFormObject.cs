/*
 * Abstract base that links one database table to its add/edit form: subclasses build the form
 * through the three NewForm overloads, and the Add, Edit and Read methods pass the result to a
 * clsFormController to show it. Edit and Read without filters first open a search dialog over the
 * table, using the stored default column and value, field list, description, filter and join. They
 * open the form only when that search reports a match. Read passes true to NewForm for a read-only
 * form, and Edit passes false.
 */
using System.Windows.Forms;
using System.Collections;
using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Data;

namespace VelvoVex.Controls.Forms
{
    public abstract class clsFormObject
    {
        protected SqlConnection sqlCon;
        protected Form mainForm;
        /// <summary>
        /// Starts empty and is handed to the search dialog as is, so its contents at the time
        /// Search runs decide the search fields.
        /// </summary>
        protected ArrayList arrFields;
        private string dbTableName;
        protected clsFormController frmController;
        private string defaultSearchColumn;
        /// <summary>
        /// The search filter, join and description default to empty strings and are passed
        /// unchanged to the search dialog unless set through their properties.
        /// </summary>
        private string searchFilter = string.Empty;
        private string searchJoin = string.Empty;
        private string searchDescription = string.Empty;
        
        public clsFormObject(SqlConnection sqlCon, Form mainForm, string dbTableName, string defaultSearchColumn)
		{
            this.sqlCon = sqlCon;
            this.mainForm = mainForm;
            // A null main form is accepted: the cursor change is skipped and the controller then
            // shows non-modal forms without an MDI parent.
            if (this.mainForm != null)
            {
                this.mainForm.Cursor = Cursors.WaitCursor;
            }
			this.frmController = new clsFormController(this.mainForm);
			this.arrFields = new ArrayList();
			this.dbTableName = dbTableName;
			this.defaultSearchColumn = defaultSearchColumn;
		}
		
		public string DbTableName
		{
			get { return this.dbTableName; }
		}
				
		public string DefaultSearchColumn
		{
			get { return this.defaultSearchColumn; }
		}

        protected string defaultSearchValue = string.Empty;
        public string DefaultSearchValue
        {
            get { return this.defaultSearchValue; }
			set { this.defaultSearchValue = value; }
        }

        public string SearchDescription
        {
            set { this.searchDescription = value; }
            get { return this.searchDescription; }
        }

        public string SearchJoin
        {
            set { this.searchJoin = value; }
            get { return this.searchJoin; }
        }

        public string SearchFilter
        {
            get { return this.searchFilter; }
            set { this.searchFilter = value; }
        }

        public Form MainForm
        {
            get { return this.mainForm; }
        }

        public abstract frmAddEditObject_base NewForm();
        public abstract frmAddEditObject_base NewForm(rrDbFilterCollection dbFilters, bool ReadOnly);
        public abstract frmAddEditObject_base NewForm(rrDataObject rrdObject);

        public virtual bool AddForm()
        {
            return this.AddForm(false);
        }

        /// <summary>
        /// If the subclass's NewForm() returns null, the controller shows nothing and this returns
        /// false.
        /// </summary>
        public virtual bool AddForm(bool Modal)
        {
            frmAddEditObject_base frmAmend = this.NewForm();
            return this.frmController.LoadAddAmendForm(frmAmend, Modal);
        }

        public bool EditForm()
        {
            return EditForm(false);
        }

        /// <summary>
        /// The search dialog does its work inside its constructor and reports through out
        /// parameters; dbfilters is cleared first so it has a value even if nothing is found.
        /// </summary>
        protected virtual bool Search(out rrDbFilterCollection dbfilters)
        {
            dbfilters = null;
            bool Found;
            VelvoVex.Controls.Forms.Search.rrSearch frmSearch = new VelvoVex.Controls.Forms.Search.rrSearch(this.sqlCon, this.mainForm, this.dbTableName, this.DefaultSearchColumn, this.DefaultSearchValue, this.arrFields, this.searchDescription, this.searchFilter, this.searchJoin, out Found, out dbfilters);
            return Found;
        }

        /// <summary>
        /// Returns false without opening anything when the search finds no match; otherwise it
        /// opens an editable form for the found filters.
        /// </summary>
        public bool EditForm(bool Modal)
        {
            rrDbFilterCollection dbfilters;
            if (this.Search(out dbfilters))
            {
                return this.EditForm(dbfilters, Modal);
            }
            return false;
        }
        
        public bool EditForm(rrDbFilterCollection dbFilters)
        {
            return this.EditForm(dbFilters, false);
        }

        /// <summary>
        /// The false argument asks the subclass for an editable form.
        /// </summary>
        public bool EditForm(rrDbFilterCollection dbFilters, bool Modal)
        {
            frmAddEditObject_base frmAmend = this.NewForm(dbFilters, false);
            return this.frmController.LoadAddAmendForm(frmAmend, Modal);
        }

        public bool EditForm(rrDataObject rrdObject)
        {
            return this.EditForm(rrdObject, false);
        }

        /// <summary>
        /// Edits an object the caller already holds, so no search is run.
        /// </summary>
        public bool EditForm(rrDataObject rrdObject, bool Modal)
        {
            frmAddEditObject_base frmAmend = this.NewForm(rrdObject);
            return this.frmController.LoadAddAmendForm(frmAmend, Modal);
        }

        public bool ReadForm()
        {
            return ReadForm(false);
        }

        /// <summary>
        /// Same flow as EditForm(bool), but the match is opened read-only.
        /// </summary>
        public bool ReadForm(bool Modal)
        {
            rrDbFilterCollection dbfilters;
            if (this.Search(out dbfilters))
            {
                return this.ReadForm(dbfilters, Modal);
            }
            return false;
        }

        /// <summary>
        /// The true argument asks the subclass for a read-only form; the result is shown just as
        /// for editing.
        /// </summary>
        public bool ReadForm(rrDbFilterCollection dbFilters, bool Modal)
        {
            frmAddEditObject_base frmAmend = this.NewForm(dbFilters, true);
            return this.frmController.LoadAddAmendForm(frmAmend, Modal);
        }
    }
} //end namespace
