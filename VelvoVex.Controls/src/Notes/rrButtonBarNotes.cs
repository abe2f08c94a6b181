/*
 * Declares a note event that passes the note's index, and NoteDetails, a value type holding one
 * note's text, sender, creation and validity dates, importance and alarm settings.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using VelvoVex.Controls.Button;
using System.Data.SqlClient;
using VelvoVex.Controls.LookupCtrl;
using VelvoVex.SQL;


namespace VelvoVex.Controls.Notes
{
	public delegate void rrNoteEventHandler (object sender, EventArgs e, int NoteIndex);
	
	#region Note Struct
	public struct NoteDetails
	{
		public long code;
		public string Subject;
		public string Message;	
		public string From;	
		public DateTime CreatedDate;
		public DateTime ValidFrom;
		public DateTime Expiry;
		public string Importance;
		public bool AlwaysLoad;
		public bool Alarm;
		public DateTime AlarmSet;
	

	}
	#endregion Note Struct
}
