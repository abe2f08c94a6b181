/*
 * Holds one download-dates record of ID, registration and last download time, all fixed at
 * construction.
 */
using Microsoft.VisualBasic;
using System;

namespace Valnenix.digiSerial
{
	public class DownloadDatesItem
	{
		
		private int _id;
		
		private string _registration;
		
		private Valnenix.System.TimeReal _lastDownload;
		
		public int ID
		{
			get
			{
				return _id;
			}
		}
		
		public string Registration
		{
			get
			{
				return _registration;
			}
		}
		
		public Valnenix.System.TimeReal LastDownload
		{
			get
			{
				return _lastDownload;
			}
		}
		
		internal DownloadDatesItem(int id, string registration, Valnenix.System.TimeReal lastDownload)
		{
			_id = id;
			// The registration is cut at its first null char and then loses its trailing
			// whitespace, so "AB12 \0xx" becomes "AB12".
			_registration = TrimFromNullChar(registration).TrimEnd();
			_lastDownload = lastDownload;
		}
		
		private string TrimFromNullChar(string value)
		{
			if (value.IndexOf("\0", 0) == -1)
				return value;
			value = value.Substring(0, value.IndexOf("\0", 0));
			return value;
		}
	}
}
