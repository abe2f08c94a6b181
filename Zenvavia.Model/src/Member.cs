/*
 * Maps one row of the Member table to properties and writes it back through a SqlConnection,
 * building SQL text from SqlFunc-formatted values. Save runs Update when LkMemCode is positive and
 * Insert otherwise. Insert leaves LkMemCode out of its column list and afterwards reads back the
 * value the database generated, so a later Save on the same object updates that row. Two static
 * loaders build an instance and fill it from the first row matching either LkMemCode or MemCode
 * within a CompCode, copying columns 0 to 28 by position. NewRecord tests the same zero key that
 * marks an unsaved member.
 */
using System;
using VelvoVex.SQL;


namespace Zenvavia.Model
{
	public class Member
	{
		// Auto Properties
		private long _LkMemCode;
		/// <summary>
		/// Nullable, so a member can be saved without this code; Load reads it with
		/// SqlFunc.ReadNullInt.
		/// </summary>
		private int? _MemCode;
		private string _FirstName;
		private string _Surname;
		private string _Gender;
		private string _Title;
		private string _CompCode;
		private int _LkSiteNo;
		private string _Phone;
		private string _Mobile;
		private string _Fax;
		private string _Email;
		private bool _OnStop;
		private System.Nullable<System.DateTime> _DateOfBirth;
		private string _Name;
		private bool _Deleted;
		private string _EmployeeNumber;
		private System.Nullable<System.DateTime> _StartDate;
		private System.Nullable<System.DateTime> _FinishDate;
		private System.Nullable<System.DateTime> _LastEmployDataDate;
		private System.Nullable<int> _SupervisorMemCode;
		private string _PreferredLanguage;
		/// <summary>
		/// The three feedback totals are plain ints, written and read like any other column;
		/// nothing in this class changes them.
		/// </summary>
		private int _FeedbackCount;
		private int _FeedbackRatingSum;
		private int _FeedbackBadCount;
		private System.Nullable<int> _LkCustomerContract;
		private System.Nullable<System.DateTime> _CreationDate;
		private System.Nullable<System.DateTime> _LastUpdate;
		/// <summary>
		/// Persisted to the Updated column like any other field; this class never sets it itself.
		/// </summary>
		private bool _Updated;

		/// <summary>
		/// Every field starts at its default, so LkMemCode is 0, NewRecord is true and the first
		/// Save inserts.
		/// </summary>
		public Member()
		{

		}

		public long LkMemCode
		{
			get { return this._LkMemCode; }
			set { this._LkMemCode = value; }
		}

		public Nullable<int> MemCode
		{
			get { return this._MemCode; }
			set { this._MemCode = value; }
		}

		public string FirstName
		{
			get { return this._FirstName; }
			set { this._FirstName = value; }
		}

		public string Surname
		{
			get { return this._Surname; }
			set { this._Surname = value; }
		}

		public string Gender
		{
			get { return this._Gender; }
			set { this._Gender = value; }
		}

		public string Title
		{
			get { return this._Title; }
			set { this._Title = value; }
		}

		public string CompCode
		{
			get { return this._CompCode; }
			set { this._CompCode = value; }
		}

		public int LkSiteNo
		{
			get { return this._LkSiteNo; }
			set { this._LkSiteNo = value; }
		}

		public string Phone
		{
			get { return this._Phone; }
			set { this._Phone = value; }
		}

		public string Mobile
		{
			get { return this._Mobile; }
			set { this._Mobile = value; }
		}

		public string Fax
		{
			get { return this._Fax; }
			set { this._Fax = value; }
		}

		public string Email
		{
			get { return this._Email; }
			set { this._Email = value; }
		}

		public bool OnStop
		{
			get { return this._OnStop; }
			set { this._OnStop = value; }
		}

		public Nullable<System.DateTime> DateOfBirth
		{
			get { return this._DateOfBirth; }
			set { this._DateOfBirth = value; }
		}

		public string Name
		{
			get { return this._Name; }
			set { this._Name = value; }
		}

		public bool Deleted
		{
			get { return this._Deleted; }
			set { this._Deleted = value; }
		}

		public string EmployeeNumber
		{
			get { return this._EmployeeNumber; }
			set { this._EmployeeNumber = value; }
		}

		public Nullable<System.DateTime> StartDate
		{
			get { return this._StartDate; }
			set { this._StartDate = value; }
		}

		public Nullable<System.DateTime> FinishDate
		{
			get { return this._FinishDate; }
			set { this._FinishDate = value; }
		}

		public Nullable<System.DateTime> LastEmployDataDate
		{
			get { return this._LastEmployDataDate; }
			set { this._LastEmployDataDate = value; }
		}

		public Nullable<int> SupervisorMemCode
		{
			get { return this._SupervisorMemCode; }
			set { this._SupervisorMemCode = value; }
		}

		public string PreferredLanguage
		{
			get { return this._PreferredLanguage; }
			set { this._PreferredLanguage = value; }
		}

		public int FeedbackCount
		{
			get { return this._FeedbackCount; }
			set { this._FeedbackCount = value; }
		}

		public int FeedbackRatingSum
		{
			get { return this._FeedbackRatingSum; }
			set { this._FeedbackRatingSum = value; }
		}

		public int FeedbackBadCount
		{
			get { return this._FeedbackBadCount; }
			set { this._FeedbackBadCount = value; }
		}

		public Nullable<int> LkCustomerContract
		{
			get { return this._LkCustomerContract; }
			set { this._LkCustomerContract = value; }
		}

		public Nullable<System.DateTime> CreationDate
		{
			get { return this._CreationDate; }
			set { this._CreationDate = value; }
		}

		public Nullable<System.DateTime> LastUpdate
		{
			get { return this._LastUpdate; }
			set { this._LastUpdate = value; }
		}

		public bool Updated
		{
			get { return this._Updated; }
			set { this._Updated = value; }
		}

		/// <summary>
		/// Save tests LkMemCode &gt; 0 instead, so the two differ only for a negative key: Save
		/// inserts it while NewRecord reports false.
		/// </summary>
		public bool NewRecord
		{
			get { return (LkMemCode == 0); }
		}

		/// <summary>
		/// SELECT * means Load relies on the table's column order matching positions 0 to 28.
		/// </summary>
		private static string SQLLoad()
		{
			string sSQL = "SELECT * FROM Member ";
			return sSQL;
		}

		/// <summary>
		/// Worked cases: a fresh object with LkMemCode 0 goes to Insert, and one loaded with
		/// LkMemCode 42 goes to Update. A lookup that found nothing also leaves 0 and so inserts.
		/// </summary>
		public void Save(SqlConnection sqlCon)
		{
			// LkMemCode is 0 for a new record
			if (LkMemCode > 0)
				Update(sqlCon);
			else
				Insert(sqlCon);
		}

		/// <summary>
		/// The 28 listed columns and the 28 values that follow must stay in the same order. After
		/// executing, LkMemCode is replaced by the table's last auto-increment value, which is what
		/// later switches Save over to Update.
		/// </summary>
		public void Insert(SqlConnection sqlCon)
		{
			// Generate SQL
			string sSQL = "INSERT INTO Member " + "\r";
			sSQL += "([MemCode], [FirstName], [Surname], [Gender], [Title], [CompCode], [LkSiteNo], [Phone], [Mobile], [Fax], [Email], [OnStop], [DateOfBirth], [Name], [Deleted], [EmployeeNumber], [StartDate], [FinishDate], [LastEmployDataDate], [SupervisorMemCode], [PreferredLanguage], [FeedbackCount], [FeedbackRatingSum], [FeedbackBadCount], [LkCustomerContract], [CreationDate], [LastUpdate], [Updated]) ";
			sSQL += "VALUES (";
			sSQL += SqlFunc.SqlValue(MemCode);
			sSQL += "," + SqlFunc.SqlValue(FirstName);
			sSQL += "," + SqlFunc.SqlValue(Surname);
			sSQL += "," + SqlFunc.SqlValue(Gender);
			sSQL += "," + SqlFunc.SqlValue(Title);
			sSQL += "," + SqlFunc.SqlValue(CompCode);
			sSQL += "," + SqlFunc.SqlValue(LkSiteNo);
			sSQL += "," + SqlFunc.SqlValue(Phone);
			sSQL += "," + SqlFunc.SqlValue(Mobile);
			sSQL += "," + SqlFunc.SqlValue(Fax);
			sSQL += "," + SqlFunc.SqlValue(Email);
			sSQL += "," + SqlFunc.SqlValue(OnStop);
			sSQL += "," + SqlFunc.SqlValue(DateOfBirth);
			sSQL += "," + SqlFunc.SqlValue(Name);
			sSQL += "," + SqlFunc.SqlValue(Deleted);
			sSQL += "," + SqlFunc.SqlValue(EmployeeNumber);
			sSQL += "," + SqlFunc.SqlValue(StartDate);
			sSQL += "," + SqlFunc.SqlValue(FinishDate);
			sSQL += "," + SqlFunc.SqlValue(LastEmployDataDate);
			sSQL += "," + SqlFunc.SqlValue(SupervisorMemCode);
			sSQL += "," + SqlFunc.SqlValue(PreferredLanguage);
			sSQL += "," + SqlFunc.SqlValue(FeedbackCount);
			sSQL += "," + SqlFunc.SqlValue(FeedbackRatingSum);
			sSQL += "," + SqlFunc.SqlValue(FeedbackBadCount);
			sSQL += "," + SqlFunc.SqlValue(LkCustomerContract);
			sSQL += "," + SqlFunc.SqlValue(CreationDate);
			sSQL += "," + SqlFunc.SqlValue(LastUpdate);
			sSQL += "," + SqlFunc.SqlValue(Updated);
			sSQL += ")";

			// Execute SQL
			sqlCon.ExecuteNoReturn(sSQL);

			// Get Last Auto Increment Member Code
			LkMemCode = sqlCon.GetLastAutoIncrement64("Member", "LkMemCode");
		}

		/// <summary>
		/// Every non-key column is overwritten from the object, so any property left at its
		/// default, such as a null string or a zero count, is written as that default.
		/// </summary>
		public void Update(SqlConnection sqlCon)
		{
			// Generate SQL
			string sSQL = "UPDATE Member " + "\r";
			sSQL += " SET [MemCode] = " + SqlFunc.SqlValue(MemCode);
			sSQL += ", [FirstName] = " + SqlFunc.SqlValue(FirstName);
			sSQL += ", [Surname] = " + SqlFunc.SqlValue(Surname);
			sSQL += ", [Gender] = " + SqlFunc.SqlValue(Gender);
			sSQL += ", [Title] = " + SqlFunc.SqlValue(Title);
			sSQL += ", [CompCode] = " + SqlFunc.SqlValue(CompCode);
			sSQL += ", [LkSiteNo] = " + SqlFunc.SqlValue(LkSiteNo);
			sSQL += ", [Phone] = " + SqlFunc.SqlValue(Phone);
			sSQL += ", [Mobile] = " + SqlFunc.SqlValue(Mobile);
			sSQL += ", [Fax] = " + SqlFunc.SqlValue(Fax);
			sSQL += ", [Email] = " + SqlFunc.SqlValue(Email);
			sSQL += ", [OnStop] = " + SqlFunc.SqlValue(OnStop);
			sSQL += ", [DateOfBirth] = " + SqlFunc.SqlValue(DateOfBirth);
			sSQL += ", [Name] = " + SqlFunc.SqlValue(Name);
			sSQL += ", [Deleted] = " + SqlFunc.SqlValue(Deleted);
			sSQL += ", [EmployeeNumber] = " + SqlFunc.SqlValue(EmployeeNumber);
			sSQL += ", [StartDate] = " + SqlFunc.SqlValue(StartDate);
			sSQL += ", [FinishDate] = " + SqlFunc.SqlValue(FinishDate);
			sSQL += ", [LastEmployDataDate] = " + SqlFunc.SqlValue(LastEmployDataDate);
			sSQL += ", [SupervisorMemCode] = " + SqlFunc.SqlValue(SupervisorMemCode);
			sSQL += ", [PreferredLanguage] = " + SqlFunc.SqlValue(PreferredLanguage);
			sSQL += ", [FeedbackCount] = " + SqlFunc.SqlValue(FeedbackCount);
			sSQL += ", [FeedbackRatingSum] = " + SqlFunc.SqlValue(FeedbackRatingSum);
			sSQL += ", [FeedbackBadCount] = " + SqlFunc.SqlValue(FeedbackBadCount);
			sSQL += ", [LkCustomerContract] = " + SqlFunc.SqlValue(LkCustomerContract);
			sSQL += ", [CreationDate] = " + SqlFunc.SqlValue(CreationDate);
			sSQL += ", [LastUpdate] = " + SqlFunc.SqlValue(LastUpdate);
			sSQL += ", [Updated] = " + SqlFunc.SqlValue(Updated);
			// The row is matched on LkMemCode alone, while both loaders also filter by CompCode.
			sSQL += " WHERE [LkMemCode] = " + SqlFunc.SqlValue(LkMemCode);
			
			// Execute SQL
			sqlCon.ExecuteNoReturn(sSQL);
		}

		/// <summary>
		/// Always returns an instance; when no row matches, LkMemCode stays 0, so callers can test
		/// NewRecord to tell a miss from a hit.
		/// </summary>
		public static Model.Member LoadLkMemCode(SqlConnection sqlCon, int lkmemcode, string compcode)
		{
			Member mem = new Member();
			mem.FillLkMemCode(sqlCon, lkmemcode, compcode);
			return mem;
		}

		/// <summary>
		/// MemCode is not the generated key. If several rows share it within the CompCode, only the
		/// first returned is loaded.
		/// </summary>
		public static Model.Member LoadMemCode(SqlConnection sqlCon, int memcode, string compcode)
		{
			Member mem = new Member();
			mem.FillMemCode(sqlCon, memcode, compcode);
			return mem;
		}

		/// <summary>
		/// Reads at most one row and closes the reader whether or not a row was found; on a miss
		/// the object keeps its defaults.
		/// </summary>
		private void FillLkMemCode(SqlConnection sqlCon, int lkmemcode, string compcode)
		{
			string sSQL = SQLLoad();
			sSQL += " WHERE LkMemCode = " + SqlFunc.SqlValue(lkmemcode);
			sSQL += " AND CompCode = " + SqlFunc.SqlValue(compcode);

			// run the query
			rrDbDataReader rr = sqlCon.Query(sSQL);
			if (rr.Read())
			{
				Load(rr);
			}
			rr.Close();
		}

		/// <summary>
		/// Same shape as FillLkMemCode but filters on MemCode, so a loaded member still gets its
		/// LkMemCode from column 0 and will update that row on Save.
		/// </summary>
		private void FillMemCode(SqlConnection sqlCon, int memcode, string compcode)
		{
			string sSQL = SQLLoad();
			sSQL += " WHERE MemCode = " + SqlFunc.SqlValue(memcode);
			sSQL += " AND CompCode = " + SqlFunc.SqlValue(compcode);

			// run the query
			rrDbDataReader rr = sqlCon.Query(sSQL);
			if (rr.Read())
			{
				Load(rr);
			}
			rr.Close();
		}

		/// <summary>
		/// LkMemCode is read as a 32-bit int and widened into the long property. FirstName,
		/// Surname, Gender and CompCode use GetString, the other text columns use the indexer with
		/// ToString, and the nullable ints and dates go through SqlFunc.ReadNullInt and
		/// ReadNullDate.
		/// </summary>
		private void Load(rrDbDataReader rr)
		{
			LkMemCode = rr.GetInt32(0);
			MemCode = SqlFunc.ReadNullInt(rr, 1);
			FirstName = rr.GetString(2);
			Surname = rr.GetString(3);
			Gender = rr.GetString(4);
			Title = rr[5].ToString();
			CompCode = rr.GetString(6);
			// LkSiteNo, the three feedback totals and the flags at 12, 15 and 28 are read with
			// typed getters into non-nullable properties.
			LkSiteNo = rr.GetInt32(7);
			Phone = rr[8].ToString();
			Mobile = rr[9].ToString();
			Fax = rr[10].ToString();
			Email = rr[11].ToString();
			OnStop = rr.GetBoolean(12);
			DateOfBirth = SqlFunc.ReadNullDate(rr, 13);
			Name = rr[14].ToString();
			Deleted = rr.GetBoolean(15);
			EmployeeNumber = rr[16].ToString();
			StartDate = SqlFunc.ReadNullDate(rr, 17);
			FinishDate = SqlFunc.ReadNullDate(rr, 18);
			LastEmployDataDate = SqlFunc.ReadNullDate(rr, 19);
			// SupervisorMemCode and LkCustomerContract are read with SqlFunc.ReadNullInt, as is
			// MemCode, because their properties are nullable.
			SupervisorMemCode = SqlFunc.ReadNullInt(rr, 20);
			PreferredLanguage = rr[21].ToString();
			FeedbackCount = rr.GetInt32(22);
			FeedbackRatingSum = rr.GetInt32(23);
			FeedbackBadCount = rr.GetInt32(24);
			LkCustomerContract = SqlFunc.ReadNullInt(rr, 25);
			// Both dates are read with SqlFunc.ReadNullDate and are written back unchanged by
			// Insert and Update; this class never stamps them itself.
			CreationDate = SqlFunc.ReadNullDate(rr, 26);
			LastUpdate = SqlFunc.ReadNullDate(rr, 27);
			Updated = rr.GetBoolean(28);
		}
	}
}
