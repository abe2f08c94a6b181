/*
 * Signs text files by putting a ten-line header above their lines and later reads, checks or
 * removes that header. The header holds an MD5 hash, a timestamp and some descriptive fields.
 * SignFile calls CreateSignatureValue, which rejects a file that ReadSignature already finds
 * signed and hashes the file's lines plus a timestamp line; AddSignature then writes the header
 * above the unchanged lines. CheckFile reads the header back through ReadSignature, rebuilds the
 * same lines-plus-timestamp text from everything after the header and compares the two hashes.
 * UnsignFile and CheckFile both rely on the header being ten lines long.
 */
namespace VelvoVex.FileEncryptor
{
	using System;
	using System.Windows.Forms;
	using System.IO;
	using System.Security.Cryptography;

	public class FileSigner
	{
		#region File Signer Constructors
		#endregion File Signer Constructors

		#region File Signer Fields
		private const string version = "00.000.000";
		private const string release = "20050104-1553";

		/// <summary>
		/// These markers and prefixes are matched exactly: line by line in ReadSignature and
		/// character by character in GetVars. Changing any of them makes files signed earlier
		/// unreadable.
		/// </summary>
		private const string sBeginString = "-- RT SIGNATURE BEGIN";
		private const string sEndString = "-- RT SIGNATURE END";

		private const string sDatabase = "-- RTDB: ";
		private const string sDbVersion = "-- RTDV: ";
		private const string sDateTime = "-- DATE: ";
		private const string sAuthor = "-- AUTH: ";
		private const string sSignature = "-- CODE: ";
		private const string sDescription = "-- DESC: ";
		#endregion File Signer Fields

		#region File Signer Methods
		/// <summary>
		/// Returns false only when AddSignature fails. A null signature, which CreateSignatureValue
		/// returns for a file that is already signed or cannot be read, still gives true and leaves
		/// the file as it was.
		/// </summary>
		public bool  SignFile(string sFileName, string database, string databaseVersion, string author, string descrition)
		{
			Signature mySignature = CreateSignatureValue(sFileName,database,databaseVersion,author, descrition);
			if (mySignature != null)
			{
				// The message box is modal, so signing waits here until the user closes it.
				MessageBox.Show(sFileName + ": signatue " + mySignature.Code);
				if (!AddSignature(sFileName, mySignature))
				{
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Removes a header by rewriting the file. The original is renamed to .old, every line
		/// after the first ten is copied to .unsigned, that copy is moved back to the original
		/// name, and .old is deleted. The first ten lines are dropped whatever they contain.
		/// </summary>
		public bool  UnsignFile(string sFileName)
		{
			string sNewFile = sFileName + ".unsigned";
			string sOldFile = sFileName + ".old";
			string nxtLine;
			FileStream NewFile;
			StreamReader fileInput;
			StreamWriter fileOutput;

			//Rename file
			try 
			{
				// Renaming first frees the original name for the final File.Move of the rewritten
				// copy.
				File.Move(sFileName,sOldFile);
				fileInput = new StreamReader(sOldFile);
			}
			catch
			{
				string sError = "Cannot open file " + sFileName;
				Console.WriteLine(sError);
				MessageBox.Show (sError);
				return false;
			}

			try
			{
				NewFile = new FileStream(sNewFile, System.IO.FileMode.Create, System.IO.FileAccess.Write);
				fileOutput = new StreamWriter(NewFile);
			}
			catch
			{
				string sError = "Cannot open file " + sFileName;
				Console.WriteLine(sError);
				MessageBox.Show (sError);
				fileInput.Close();
				return false;
			}
			// These ten reads skip the ten header lines that AddSignature writes.
			fileInput.ReadLine();
			fileInput.ReadLine();
			fileInput.ReadLine();
			fileInput.ReadLine();
			fileInput.ReadLine();
			fileInput.ReadLine();
			fileInput.ReadLine();
			fileInput.ReadLine();
			fileInput.ReadLine();
			fileInput.ReadLine();


			while((nxtLine = fileInput.ReadLine()) != null)
			{
				fileOutput.WriteLine(nxtLine);
			}

			// All streams are closed first, so no file is still held open when it is moved and
			// deleted.
			fileInput.Close();
			fileOutput.Close();
			NewFile.Close();
			File.Move(sNewFile,sFileName);
			File.Delete(sOldFile);

			return true;
		}




		/// <summary>
		/// Hashes the file's lines followed by one extra line holding the current time in
		/// yyyy-MM-dd HH:mm:ss form. It returns that hash with the same time string as the Date, so
		/// CheckFile can rebuild the identical text. Returns null if the file already has a
		/// signature or cannot be copied.
		/// </summary>
		public Signature CreateSignatureValue(string sFileName, string Database, string DatabaseVersion, string Author, string description)
		{

			string encryption;

			// The time is taken once and formatted twice with the same pattern, so the hashed line
			// and the stored Date are the same string.
			DateTime myDate = System.DateTime.Now;
			encryption = myDate.ToString("yyyy-MM-dd HH:mm:ss");
			Console.WriteLine("Create new signature for file: " + sFileName);
			// A file whose first lines already parse as a header is rejected, so this path adds at
			// most one header.
			if (this.ReadSignature(sFileName) != null)
			{
				Console.WriteLine("ERROR: File is already signed.");
				return null;
			}
			
			// Create temp file with appended time
			string tempfileName = sFileName + ".sign";
			FileStream myFileStreamWriter;
			FileStream myFileStreamReader;
			try
			{
				// Lines are rewritten with WriteLine, so the hashed text uses the writer's line
				// endings rather than the file's own. CheckFile builds its text the same way,
				// which lets the two hashes agree.
				myFileStreamWriter = new FileStream(tempfileName, FileMode.Create);
				StreamWriter myStreamWriter = new StreamWriter(myFileStreamWriter);
				StreamReader sReader = new StreamReader(sFileName);
				string outstring;
				while ((outstring = sReader.ReadLine()) != null)
				{
					myStreamWriter.WriteLine(outstring);
				}
				myStreamWriter.WriteLine(encryption);
				myStreamWriter.Close();
				sReader.Close();
				myFileStreamWriter.Close();
				// The temp file is reopened read-only after the writer is closed, so the hash
				// covers everything that was flushed.
				myFileStreamReader = new FileStream(tempfileName,System.IO.FileMode.Open,System.IO.FileAccess.Read);
			}
			catch
			{
				string sError = "Cannot open file " + sFileName;
				Console.WriteLine(sError);
				MessageBox.Show (sError);
				return null;
			}

			// Calculate checksum
			byte[] HashBytes1 = MD5.Create().ComputeHash(myFileStreamReader);
			// Each byte becomes lowercase hex without zero padding: a byte 0x0A adds "a" and 0xFF
			// adds "ff". The string can therefore be shorter than 32 characters. CheckFile formats
			// its hash the same way.
			encryption = string.Empty;
			foreach (byte hashItem in HashBytes1)
				encryption += hashItem.ToString("x");
			myFileStreamReader.Close();
			File.Delete(tempfileName);

			Console.WriteLine("MD5 Hash: {0}", encryption);
			Signature mySignature =  new Signature (encryption,  myDate.ToString("yyyy-MM-dd HH:mm:ss"), Database, DatabaseVersion, Author, description);
			return mySignature;
		}


		/// <summary>
		/// Writes the ten header lines in the order ReadSignature checks them, then copies the
		/// original lines unchanged. It uses the same rename, write, move-back and delete steps as
		/// UnsignFile.
		/// </summary>
		public bool AddSignature(string sFileName, Signature sig)
		{
			string sNewFile = sFileName + ".signed";
			string sOldFile = sFileName + ".old";
			FileStream NewFile;
			StreamReader fileInput;
			StreamWriter fileOutput;

			//Rename file
			try 
			{
				File.Move(sFileName,sOldFile);
				fileInput = new StreamReader(sOldFile);
			}
			catch
			{
				string sError = "Cannot open file " + sFileName;
				Console.WriteLine(sError);
				MessageBox.Show (sError);
				return false;
			}

			try
			{
				NewFile = new FileStream(sNewFile, System.IO.FileMode.Create);
				fileOutput = new StreamWriter(NewFile);
			}
			catch
			{
				string sError = "Cannot open file " + sFileName;
				Console.WriteLine(sError);
				MessageBox.Show (sError);
				fileInput.Close();
				return false;
			}

			fileOutput.WriteLine(sBeginString);
			fileOutput.WriteLine("--");
			fileOutput.WriteLine(sDateTime + sig.Date);
			fileOutput.WriteLine(sSignature + sig.Code);
			fileOutput.WriteLine(sDatabase + sig.Database);
			fileOutput.WriteLine(sDbVersion + sig.DatabaseVersion);
			fileOutput.WriteLine(sDescription + sig.Description);
			fileOutput.WriteLine(sAuthor + sig.Author);
			fileOutput.WriteLine("--");
			fileOutput.WriteLine(sEndString);

			string nxtLine;

			while((nxtLine = fileInput.ReadLine()) != null)
			{
				fileOutput.WriteLine(nxtLine);
			}


			fileInput.Close();
			fileOutput.Close();
			NewFile.Close();

			File.Move(sNewFile,sFileName);

			// Delete stuff
			File.Delete(sOldFile);
			return true;
		}

		/// <summary>
		/// The stream must be seekable, because ReadSignature and the private CheckFile both reset
		/// Position to zero. Returns false when no header can be parsed.
		/// </summary>
		public bool CheckFile(Stream stream)
		{
			Signature oldSig = ReadSignature(stream);
			if (oldSig != null)
			{
				return CheckFile(stream, oldSig);
			}
			Console.WriteLine("File Does not have a recognizable signature");
			return false;
		}

		private bool CheckFile(Stream stream, Signature signature)
		{
			#region Reset a read stream
			// ReadSignature's reader has already buffered data from the stream. Rewinding and
			// using a fresh reader makes the ten-line skip start at the true first line.
			stream.Position = 0;
			#endregion Reset a read stream

			#region Get Unsigned File Value
			StreamReader  myStreamReader;
			myStreamReader = new StreamReader(stream);
			string nxtLine;
			#endregion Get Unsigned File Value

			#region Capture the signed section and add extrapolate file date
			// Copy input text to temporary stream
			MemoryStream tempStream = new MemoryStream();
			StreamWriter tempWriter = new StreamWriter(tempStream);

			// These ten reads skip the header, so only the original text goes into the hash.
			myStreamReader.ReadLine();//beginString
			myStreamReader.ReadLine();//--
			myStreamReader.ReadLine();//sDateTime
			myStreamReader.ReadLine();//sSignature
			myStreamReader.ReadLine();//sDatabase
			myStreamReader.ReadLine();//sDbVersion
			myStreamReader.ReadLine();//sAuthor
			myStreamReader.ReadLine();//sDescription
			myStreamReader.ReadLine();//--
			myStreamReader.ReadLine();//sEndString
					
			while((nxtLine = myStreamReader.ReadLine()) != null)
			{
				tempWriter.WriteLine(nxtLine);
			}
			// Appending the stored Date recreates the timestamp line that CreateSignatureValue
			// hashed, so an edited Date in the header changes the hash.
			tempWriter.WriteLine(signature.Date);
			tempWriter.Flush(); 
			tempStream.Position = 0;
			Console.WriteLine("Length of Stream: " + tempStream.Length);
			#endregion Capture the signed section and add extrapolate file date

			#region Calculate a new Signture
			// Flush has already pushed the writer's buffer into the memory stream, and the stream
			// was rewound to zero, so the hash covers all of it.
			byte[] HashBytes = MD5.Create().ComputeHash(tempStream);
			string encryption = string.Empty;
			foreach (byte hashItem in HashBytes)
				encryption += hashItem.ToString("x");
			#endregion Calculate a new Signture

			#region Compare and close
			Console.WriteLine("File is signed as      : " + signature.Code);
			Console.WriteLine("Signature Calculated as: " + encryption);
			#endregion Compare and close

			tempWriter.Close();
			tempStream.Close();
			// A match needs a non-empty stored code that equals the recomputed string. The ==
			// comparison is ordinal and case-sensitive.
			if( (encryption != string.Empty) && 
				(signature.Code != null) &&
				(signature.Code != string.Empty) && 
				(encryption == signature.Code) )
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		/// <summary>
		/// Scans the file byte by byte for a header and returns the text after "-- CODE: " as an
		/// unsigned 64-bit number. It returns 0 when the file cannot be opened, no code line is
		/// found or the text is not a decimal number. The text after "-- DATE: " goes into
		/// sDateTimeStamp, which is left unchanged if no date line is found. Unlike ReadSignature,
		/// this scan does not require the header to start on the first line.
		/// </summary>
		public ulong GetVars(string sFileName, ref string sDateTimeStamp)
		{
			FileStream fs;
			ulong returnVal = 0;
			try 
			{
				fs = new FileStream(sFileName,FileMode.Open,FileAccess.Read);
			}
			catch 
			{
                System.IO.StringWriter errString = new System.IO.StringWriter();
				errString.WriteLine("Cannot open file \"{0}\"",sFileName);
				MessageBox.Show(errString.ToString());
				return 0;
			}

			int bytVal;	// -1 = End of file -> no new line so Int32
			int sigPos = 0;
			int dbPos = 0;
			int dictPos;
			string workStr = "";
			bool inSignature = false;
			bool endSignature = false;
			while((bytVal = fs.ReadByte()) != -1)
			{
				// Carriage returns are dropped, so CRLF and LF files give the same lines.
				if( (char)bytVal != '\r') // Ignore Carriage Returns
				{
					if( (char)bytVal == '\n' ) // New Line !
					{
						if (inSignature)
						{
							int indexDateStr = 0;
							int indexSign = 0;
							// Each prefix is matched with a running index that moves forward on an
							// equal character and drops to zero on a mismatch. When the index
							// reaches the prefix length, the rest of the line after the current
							// character is the value.
							for(dictPos=0; dictPos<workStr.Length; dictPos++)
							{
								bytVal = workStr.ToCharArray(dictPos,1)[0];
								// Check for sDate
								if( bytVal == sDateTime.ToCharArray(indexDateStr++,1)[0])
								{
									if (indexDateStr == sDateTime.Length)
									{
										sDateTimeStamp = workStr.Substring(dictPos+1);
										sDateTimeStamp = sDateTimeStamp.Trim();
										indexDateStr = 0;
									}
								}
									else
								{
									indexDateStr = 0;
								}

								// Check for sSignature
								if( bytVal == sSignature.ToCharArray(indexSign++,1)[0])
								{
									// Example: for the line "-- CODE: 42" the match completes at
									// position 8, Substring(9) gives " 42" before trimming, and
									// the method returns 42.
									if (indexSign == sSignature.Length)
									{						
										string sSignatureStr = workStr.Substring(dictPos+1);
										sSignatureStr = sSignatureStr.Trim();
										try 
										{
											returnVal = System.Convert.ToUInt64(sSignatureStr.ToString());
										}
										catch
										{
											returnVal = 0;
										}
										indexSign = 0;
									}
								}
								else
								{
									indexSign = 0;
								}
							}
						}
						else if (endSignature)
						{
							endSignature = false;
							inSignature = false;
						}
						// Each newline clears the collected line and the marker indexes, so a
						// marker is recognised only within a single line.
						workStr = "";
						sigPos = dbPos = 0;
					}
					else // Not a return
					{
						// The begin and end markers are matched against the characters as they
						// arrive, using the same move-forward-or-reset index as the prefix search.
						if( (sBeginString.ToCharArray(sigPos++,1)[0]) == bytVal)
						{
							if (sigPos == sBeginString.Length)
							{
								inSignature = true;
								sigPos = 0;
							}
						}
						else 
						{
							sigPos = 0;
						}
						if( (sEndString.ToCharArray(dbPos++,1)[0]) == bytVal )
						{
							if (dbPos == sEndString.Length)
							{
								endSignature = true;
								dbPos = 0;
							}
						}
						else 
						{
							dbPos = 0;
						}
						workStr += ((char)bytVal).ToString();
					}
				}
			}
			fs.Close();
			return returnVal;
		}

		/// <summary>
		/// Opens the file only to pass its stream to the stream overload, then closes it.
		/// </summary>
		public Signature ReadSignature(string sFileName)
		{
			Console.WriteLine("Reading Files Signature: " + sFileName);
			StreamReader sr = new StreamReader(sFileName);
			Signature mySig = ReadSignature(sr.BaseStream);
			sr.Close();
			return mySig;
		}

		/// <summary>
		/// Parses the header from the first line and returns null at the first line that does not
		/// fit. Every line must be present in AddSignature's order, except the description line,
		/// which may be missing. A header with an empty code also gives null. The stream is rewound
		/// first, so it must be seekable.
		/// </summary>
		public Signature ReadSignature(Stream stream)
		{
			string line=string.Empty;
            string date=string.Empty;
            string sig=string.Empty;
			string database = string.Empty;
			string db_version = string.Empty;
			string author = string.Empty;
			string description = string.Empty;

			#region Reset the Stream
			stream.Position = 0;
			#endregion Reset the Stream

			#region Read the Signature block
			StreamReader theReader = new StreamReader(stream);
			line= theReader.ReadLine();
			if (line != sBeginString) //check if the block of signature exists.
				return null;

			line = theReader.ReadLine();
			if (line != "--") //check if the block of signature exists.
				return null;

			line = theReader.ReadLine();	//retreive the date
			// Replace strips the prefix to leave the value. It would also strip a repeat of the
			// prefix found inside the value.
			if(line.StartsWith(sDateTime))
				date = line.Replace(sDateTime, string.Empty);
			else 
				return null;

			line = theReader.ReadLine();   //retreive the hash value
			if(line.StartsWith(sSignature))
				sig= line.Replace(sSignature, string.Empty);
			else 
				return null;

			line = theReader.ReadLine();   //retreive the database value
			if(line.StartsWith(sDatabase))
				database = line.Replace(sDatabase, string.Empty);
			else 
				return null;

			line = theReader.ReadLine();   //retreive the db version value
			if(line.StartsWith(sDbVersion))
				db_version= line.Replace(sDbVersion, string.Empty);
			else 
				return null;

			// The description is optional: if this line is not a description, the same line is
			// then tested as the author line.
			line = theReader.ReadLine();
			if (line.StartsWith(sDescription))
			{
				description = line.Replace(sDescription, string.Empty);
				line = theReader.ReadLine();
			}
			if(line.StartsWith(sAuthor))
				author = line.Replace(sAuthor, string.Empty);
			else
				return null;
			
			line = theReader.ReadLine();
			if (line != "--") //check if the block of signature exists.
				return null;

			line = theReader.ReadLine();
			if (line != sEndString) //check if the block of signature exists.
				return null;
			#endregion Read the Signature block

			if (sig != string.Empty)
				return new Signature (sig, date, database, db_version , author, description);
			else 
				return null;

		}

		#endregion File Signer Methods

	}




	/// <summary>
	/// Holds one parsed or newly built header as read-only values. IsValid is true exactly when the
	/// code passed in was neither null nor empty.
	/// </summary>
	public class Signature
	{
		#region signature object
		private bool _isvalid;				// File is Signed
		private string _rt_database = string.Empty;	        // Database Name
		private string _db_version = string.Empty;	// Database Version
		private string _date = string.Empty;		// Signin Date
		private string _author = string.Empty;		// Author
		private string _code = string.Empty;		// MD5 Hash Code
        private string desc = string.Empty;

		public Signature(string code, string date,  string rt_database, string rt_db_version, string author, string desc)
		{
			if (code != null  &&  code != string.Empty)
			{
				this._isvalid = true;
			}
			this._code	=	code;
			this._rt_database	=	rt_database;
			this._db_version = rt_db_version;
			this._date = date;
			this._author = author;
            this.desc = desc;
		}

		#endregion  // signature object
		#region Signature Properties

		public bool IsValid
		{
			get {return this._isvalid;}
		}

		public string Database
		{
			get { return this._rt_database;}
		}

		public string DatabaseVersion
		{
			get {return this._db_version;}
		}

		public string Date
		{
			get {return this._date;}
		}

        public string Description
        {
            get { return this.desc; }
        }

		public string Author
		{
			get {return this._author;}
		}

		public string Code
		{
			get {return this._code;}
		}

		#endregion // Signature Properties
	}
}
