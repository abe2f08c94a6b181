/*
 * Holds a shared database connection and the application's main form, and offers helpers that act
 * on that form: cursor changes, a report object set from outside, and restoring and saving the
 * window size for each user in the users table. Every constructor ends in the first one, which
 * stores its arguments through Initialize. The forms without a connection argument create a new
 * SqlConnection, and those without a form leave it null, so MainForm must be set before any method
 * that touches the form.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Data.Common;
using VelvoVex.SQL;

namespace VelvoVex
{
	/// <summary>
	/// Linkage links a database connection and the main form.
	/// </summary>
	public class Linkage
	{
		private SqlConnection sqlCon = null;

		private Form fMain = null;
		private clsReport reporter = null;

		/*-----------------------------------------------------------------*/

		// Default Constructor - params match _Initalize() method
		public Linkage(SqlConnection sqlCon, Form fMainIn)
		{
			this.Initialize(sqlCon, fMainIn, false);
		}

		public Linkage(Form fMainIn, bool LogConnection) : this(new SqlConnection(LogConnection), fMainIn) { }
		public Linkage(Form fMainIn) : this(fMainIn, true) { }
		public Linkage(bool LogConnection) : this((Form) null, LogConnection) {	}
		public Linkage(): this((Form) null, true) { }

		#region Internal Module Functions

		private void Initialize(SqlConnection oSQLIn, Form fMainIn, bool TimerLogOn)
		{
			// CurrentState-Connection between (OBJECTS) other Classes & this one and setting initail object properties
			sqlCon = oSQLIn;
			fMain = fMainIn;
		}

		#endregion

		#region "Set / Get Properties"

		public SqlConnection SqlCon
		{
			get
			{
				return sqlCon;
			}
		}

		public Form MainForm
		{
			get
			{
				return fMain;
			}
			set
			{
				this.fMain = value;
			}
		}

		#endregion

		#region "Cursor Methods"

		/// <summary>
		/// These three cursor methods throw NullReferenceException when MainForm is null.
		/// </summary>
		public void SetCursorWait()
		{
			fMain.Cursor = Cursors.WaitCursor;
		}

		public void SetCursorDefault()
		{
			fMain.Cursor = Cursors.Default;
		}

		public void SetCursor(Cursor cursor)
		{
			fMain.Cursor = cursor;
		}

		#endregion

		#region "Reporter"
		public clsReport Reporter
		{
			get
			{ 
				// Reading Reporter before SetReporter has been called throws instead of returning
				// null.
				if (reporter == null)
					throw new Exception("Reporter not initialized / set in Linkage");

				return reporter;
			}
		}

		public void SetReporter(clsReport report)
		{
			reporter = report;
		}
		#endregion

		#region "Saving Application Screen Size Methods"

		public void SetApplicationSize(string appname)
		{
			//Set the Client height and width
			SQL.rrDbDataReader Rec;
			string SqlStr;
			int appHeight = 0;
			int appWidth = 0;

			// The column names are built from appname, so the users table needs an
			// appname_app_height and appname_app_width column pair for each application.
			SqlStr = "SELECT " + appname + "_app_height, " + appname + "_app_width FROM users WHERE username = '" + SqlFunc.Escape(ClientSettings.UserName) + "'";
			Rec = SqlCon.Query(SqlStr);
			if ( Rec.Read() )
			{
				if ( ! Rec.IsDBNull(0) )
					appHeight = Rec.GetInt32(0);

				if ( ! Rec.IsDBNull(1) )
					appWidth = Rec.GetInt32(1);
			}
			Rec.Close();

			// A null column leaves its value at 0, which leads to a maximized window. Otherwise
			// the size is clamped to the working area of the screen at the form's location; for
			// example, a stored 1200 by 2000 on a 1040 by 1920 area gives 1040 by 1920.
			if ( (appHeight > 0) && (appWidth > 0) )
			{
				Rectangle rect = Screen.GetWorkingArea(fMain.Location);

				if (appHeight > rect.Height)
					appHeight = rect.Height;

				if (appWidth > rect.Width)
					appWidth = rect.Width;

				fMain.Height = appHeight;
				fMain.Width = appWidth;
				fMain.StartPosition = FormStartPosition.CenterScreen;
			}
			else
			{
				fMain.WindowState = FormWindowState.Maximized;
			}
		}

		public void SaveApplicationSize(string appname)
		{
			/*
			 * If the window is not maxmimized then save the height and width;
			 * otherwise save nulls for the height and width
			 */

			if (fMain.WindowState != FormWindowState.Minimized)
			{
				string SqlStr;
				string sAppHeight = SqlConnection.DbNull;
				string sAppWidth = SqlConnection.DbNull;

				// A maximized window stores nulls, which SetApplicationSize reads back as 0 and
				// turns into a maximized window again. A minimized window saves nothing at all.
				if (fMain.WindowState != FormWindowState.Maximized)
				{
					// The height is saved as it is, and SetApplicationSize
					// restores the number as stored.
					sAppHeight = "'" + fMain.Height.ToString() + "'";
					sAppWidth = "'" + fMain.Width.ToString() + "'";
				}

				SqlStr = "UPDATE users SET " + appname + "_app_height = " + sAppHeight + ", " + appname + "_app_width = " + sAppWidth + " WHERE username = '" + SqlFunc.Escape(ClientSettings.UserName) + "'";
				SqlCon.ExecuteNoReturn(SqlStr);
			}
		}

		#endregion
	}
}
