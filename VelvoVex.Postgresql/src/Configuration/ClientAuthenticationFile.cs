using System;
using System.IO;
using System.Collections;

namespace VelvoVex.Postgresql.Configuration
{
	/// <summary>
	/// Methods and data for working with the pg_hba.conf file
	/// </summary>
	public class ClientAuthenticationFile
	{
		private const string ca_file = "pg_hba.conf";
		private string filename;
		private ArrayList clientconnections = new ArrayList();
		private bool isdirty = false;

		/// <summary>
		/// Initialises a new instance of a ClientAuthenticationFile class
		/// </summary>
		/// <param name="postgresql_data_path">The path to the pg_hba.conf file</param>
		public ClientAuthenticationFile(string postgresql_data_path)
		{
			// The argument is the data directory, and the file name is appended to it. For
			// example, "C:\pg\data" becomes "C:\pg\data\pg_hba.conf".
			filename = postgresql_data_path;
			if(!filename.EndsWith("\\"))
				filename += "\\";
			filename += ca_file;
			if(!File.Exists(filename))
				throw new Exception("File " + filename + " does not exist!");
			
			ReadFile();
		}

		/// <summary>
		/// Gets the client connection settings
		/// </summary>
		public ArrayList ClientConnetions
		{
			get {return clientconnections;}
		}

		/// <summary>
		/// Gets wether the settings have changed since you read the file
		/// </summary>
		public bool IsDirty
		{
			get {return isdirty;}
		}
		
		/// <summary>
		/// Only lines after the "# IPv4" marker are collected. A later "# IPv6" line switches the
		/// type for the entries after it. Comment and blank lines are skipped.
		/// </summary>
		private void ReadFile()
		{
			bool record = false;
			bool ipv6 = false;
			
			StreamReader sr = new StreamReader(filename);
			string line;

			//read every line
			while((line = sr.ReadLine()) != null)
			{
				line = line.Trim();
				IpTypes iptype;
				if(record)
				{
					if(ipv6) iptype = IpTypes.IPv6;
					else iptype = IpTypes.IPv4;

					//Check to see if we are now at the IPv6 area
					if(line.StartsWith("# IPv6"))
						ipv6 = true;
					else if(!line.StartsWith("#") && line != string.Empty)  //no comments
					{
						//read here
						ClientConnection cc = new ClientConnection(iptype, line, this);
						clientconnections.Add(cc);
					}
				}
				// Checked after the parsing block, so the marker line itself is never read as an
				// entry.
				if(line.StartsWith("# IPv4"))
					record = true;
			}

			sr.Close();

		}//eo ReadFile

		/// <summary>
		/// Rewrites the file through a temp file. Comment and blank lines are copied as they are.
		/// At the first entry line after a section marker, the live entries of that section are
		/// written in its place. Entry lines from the old file are never copied.
		/// </summary>
		private void WriteFileChanges()
		{
			string tempfile = filename + ".NEW.txt";
			//write the required lines
			bool writeip4 = false;
			bool writeip6 = false;
			StreamReader sr = null;
			StreamWriter sw = null;


			try
			{
				sr = new StreamReader(filename);
				sw = new StreamWriter(tempfile);
				string BigString;

				
				while((BigString = sr.ReadLine()) != null)
				{
					string line = BigString.Trim();
					//ignore all comments and blank lines
					if(!(line.StartsWith("#") || line == string.Empty))
					{
						
						if(writeip4 || writeip6)
						{
							//write the connection lines of the current section
							foreach(ClientConnection cc in ClientConnetions)
							{
								// Entries that are not Live are left out of the new file.
								if((writeip4 && cc.IPType == IpTypes.IPv4) && cc.Live)
									sw.WriteLine(cc.Line());
								else
									if((writeip6 && cc.IPType == IpTypes.IPv6) && cc.Live)
									sw.WriteLine(cc.Line());
							}
							writeip4 = false;
							writeip6 = false;
						}
					}
					else //now write the "#" and "" bit
					{
						sw.WriteLine(BigString);
					}
					//now check what the next section is
					if(BigString.StartsWith("# IPv4"))
						writeip4 = true;
					else if(BigString.StartsWith("# IPv6"))
						writeip6 = true;
				}

				sr.Close();
				sw.Close();

				// The original is deleted first because File.Move fails when the destination
				// exists.
				File.Delete(filename);
				File.Move(tempfile, filename);
				// Reached only after the replace succeeds. On any exception nothing is marked
				// clean, so IsDirty keeps its value.
				Clean();
			}
			catch
			{
				//release the files and drop the partial temp file while the original remains
				try { if(sw != null) sw.Close(); } catch {}
				try { if(sr != null) sr.Close(); } catch {}
				try { if(File.Exists(filename) && File.Exists(tempfile)) File.Delete(tempfile); } catch {}
				throw;
			}
			
		}//eo WriteFileChanges

		/// <summary>
		/// Writes the changes to the pg_hba.conf file
		/// </summary>
		/// <returns>Always true; a failure to write throws</returns>
		public bool Save()
		{
			//write the changed data
			WriteFileChanges();
			return true;
		}

		/// <summary>
		/// Marks the file as having changed
		/// </summary>
		public void Dirty()
		{
			isdirty = true;
		}

		/// <summary>
		/// Marks the file as not having changed
		/// </summary>
		private void Clean()
		{
			foreach(ClientConnection cc in ClientConnetions)
			{
				cc.Clean();
			}
			isdirty = false;
		}
	}
}
