/*
 * Keeps one row of the Login table in step with a SqlConnection by building INSERT, UPDATE and
 * SELECT statements as text, with each value formatted by SqlFunc. The static loaders create a
 * fresh instance and query on either LkMemCode or LkLoginCode together with Domain. They copy the
 * first returned row into the properties by column position, then recompute LocalNew. LocalNew is
 * what Save uses to choose between Insert and Update. ServerNew and ServerUpdate travel with the
 * object, and ServerUpdate is also written to the row.
 */
using System;
using VelvoVex.SQL;



namespace Zenvavia.Model
{
	[Obsolete]
	public class Login
	{
		// Auto Properties
		private string _LkLoginCode; // Login Code
		private int _LkMemCode; // Member Code
		private string _LoginCode;
		private string _Domain;
		private string _Password;
		private DateTime? _CreationDate;
		private DateTime? _LastUpdate;
		private bool _ServerUpdate;
		private bool _LocalNew;
    

		/// <summary>
		/// A new instance counts as not yet stored locally, so Save inserts it, and it is flagged
		/// for the server; both loaders later overwrite LocalNew from the loaded key.
		/// </summary>
		public Login()
		{
			// Defaults
			LocalNew = true;    // Always insert locally new accout
			ServerUpdate = true;    // Always update on server on save
		}

		public string LkLoginCode
		{
			get { return this._LkLoginCode; }
			set { this._LkLoginCode = value; }
		}

		public int LkMemCode
		{
			get { return this._LkMemCode; }
			set { this._LkMemCode = value; }
		}

		public string LoginCode
		{
			get { return this._LoginCode; }
			set { this._LoginCode = value; }
		}

		public string Domain
		{
			get { return this._Domain; }
			set { this._Domain = value; }
		}

		public string Password
		{
			get { return this._Password; }
			set { this._Password = value; }
		}

		public DateTime? CreationDate
		{
			get { return this._CreationDate; }
			set { this._CreationDate = value; }
		}

		public DateTime? LastUpdate
		{
			get { return this._LastUpdate; }
			set { this._LastUpdate = value; }
		}

		public bool ServerNew
		{
			// Derived from LoginCode rather than stored, so it is true whenever LoginCode is null
			// or empty, for example after a lookup that matched no row.
			get { return String.IsNullOrEmpty(LoginCode); }
		}

		public bool ServerUpdate
		{
			get { return this._ServerUpdate; }
			set { this._ServerUpdate = value; }
		}

		public bool LocalNew
		{
			get { return this._LocalNew; }
			set { this._LocalNew = value; }
		}

		/// <summary>
		/// Selects every column, so Load depends on the table's column order rather than on column
		/// names.
		/// </summary>
		private static string SQLLoad()
		{
			string sSQL = "SELECT * FROM Login ";
			return sSQL;
		}

		/// <summary>
		/// Only LocalNew decides the statement; the key values are not checked here.
		/// </summary>
		public void Save(SqlConnection sqlCon)
		{
			if (LocalNew)
				Insert(sqlCon);
			else
				Update(sqlCon);
		}

		/// <summary>
		/// LkLoginCode is written as supplied by the caller, not generated by the database, so it
		/// has to be set before inserting.
		/// </summary>
		public void Insert(SqlConnection sqlCon)
		{
			// Generate SQL
			string sSQL = "INSERT INTO Login " + "\r";
			sSQL += "([LkLoginCode], [LkMemCode], [LoginCode], [Domain], [Password], [CreationDate], [LastUpdate], [ServerUpdate]) " + "\r";
			sSQL += "VALUES (";
			sSQL += SqlFunc.SqlValue(LkLoginCode);
			sSQL += "," + SqlFunc.SqlValue(LkMemCode);
			sSQL += "," + SqlFunc.SqlKeyValue(LoginCode);		// KeyValue checks for nulls or zero length strings
			sSQL += "," + SqlFunc.SqlValue(Domain);
			sSQL += "," + SqlFunc.SqlValue(Password);
			sSQL += "," + SqlFunc.SqlValue(CreationDate);
			sSQL += "," + SqlFunc.SqlValue(LastUpdate);
			sSQL += "," + SqlFunc.SqlValue(ServerUpdate);
			sSQL += ")";

			// Execute SQL
			sqlCon.ExecuteNoReturn(sSQL);

		}

		/// <summary>
		/// The row is found by LkLoginCode and Domain, which is why neither appears in the SET
		/// list. If either is changed on the object, this statement targets a different row.
		/// </summary>
		public void Update(SqlConnection sqlCon)
		{
			// Generate SQL
			string sSQL = "UPDATE Login " + "\r";
			sSQL += " SET [LkMemCode] = " + SqlFunc.SqlValue(LkMemCode);
			sSQL += ", [LoginCode] = " + SqlFunc.SqlKeyValue(LoginCode);		// KeyValue checks for nulls or zero length strings
			sSQL += ", [Password] = " + SqlFunc.SqlValue(Password);
			sSQL += ", [CreationDate] = " + SqlFunc.SqlValue(CreationDate);
			sSQL += ", [LastUpdate] = " + SqlFunc.SqlValue(LastUpdate);
			sSQL += ", [ServerUpdate] = " + SqlFunc.SqlValue(ServerUpdate);
			sSQL += " WHERE [LkLoginCode] = " + SqlFunc.SqlValue(LkLoginCode);
			sSQL += " AND [Domain] = " + SqlFunc.SqlValue(Domain);

			// Execute SQL
			sqlCon.ExecuteNoReturn(sSQL);
		}

		public static Model.Login LoadLkMemCode(SqlConnection sqlCon, int lkMemCode, string domain)
		{
			Login acc = new Login();
			acc.FillLkMemCode(sqlCon, lkMemCode, domain);
			return acc;
		}

		/// <summary>
		/// Only the first matching row is read; if none matches, every property keeps its default.
		/// </summary>
		private void FillLkMemCode(SqlConnection sqlCon, int lkMemCode, string domain)
		{
			string sSQL = SQLLoad();
			sSQL += " WHERE LkMemCode = " + SqlFunc.SqlValue(lkMemCode);
			sSQL += " AND Domain = " + SqlFunc.SqlValue(domain);

			// run the query
			rrDbDataReader rr = sqlCon.Query(sSQL);
			if (rr.Read())
			{
				Load(rr);
			}
			rr.Close();

			// A found row normally carries a non-zero LkMemCode, giving false so Save updates.
			// With no row, LkMemCode stays 0, giving true so Save inserts.
			this.LocalNew = (LkMemCode == 0);
		}

		public static Model.Login LoadLkLoginCode(SqlConnection sqlCon, string lkLoginCode, string domain)
		{
			Login acc = new Login();
			acc.FillLkLoginCode(sqlCon, lkLoginCode, domain);
			return acc;
		}

		private void FillLkLoginCode(SqlConnection sqlCon, string lkLoginCode, string domain)
		{
			string sSQL = SQLLoad();
			sSQL += " WHERE LkLoginCode = " + SqlFunc.SqlValue(lkLoginCode);
			sSQL += " AND Domain = " + SqlFunc.SqlValue(domain);

			// run the query
			rrDbDataReader rr = sqlCon.Query(sSQL);
			if (rr.Read())
			{
				Load(rr);
			}
			rr.Close();

			// The same LkMemCode test is used here although the lookup is by LkLoginCode, so a
			// found row whose LkMemCode is 0 is still treated as new.
			this.LocalNew = (LkMemCode == 0);
		}


		/// <summary>
		/// Positions 0 to 7 follow the column order of the Login table. The dates go through
		/// SqlFunc.ReadNullDate, the strings through the indexer and ToString.
		/// </summary>
		private void Load(rrDbDataReader rr)
		{
			LkLoginCode = rr[0].ToString();
			LkMemCode = rr.GetInt32(1);
			LoginCode = rr[2].ToString();
			Domain = rr[3].ToString();
			Password = rr[4].ToString();
			CreationDate = SqlFunc.ReadNullDate(rr, 5);
			LastUpdate = SqlFunc.ReadNullDate(rr, 6);
			ServerUpdate = rr.GetBoolean(7);
		}
	}
}
