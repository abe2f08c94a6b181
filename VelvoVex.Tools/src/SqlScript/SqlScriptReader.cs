using System;
using System.IO;

namespace VelvoVex.Tools.SqlScript
{
	/// <summary>
	/// Read Sql Commands from a Script file
	/// </summary>
	public class SqlScriptReader
	{
		/// <summary>
		/// Private StreamReader for reading the parsed file
		/// </summary>
		private StreamReader fileReader;

		/// <summary>
		/// Current Line Number in the file
		/// </summary>
		private int lineNumber;

		/// <summary>
		/// Total Number of Lines in the File
		/// </summary>
		private int totalLines;

		/// <summary>
		/// Filename
		/// </summary>
		private string filename;

		/// <summary>
		/// SQL Command
		/// </summary>
		private string command = string.Empty;

		/// <summary>
		/// True if the CurrentCommand is an Import
		/// </summary>
		private bool isImport = false;

		/// <summary>
		/// True if the CurrentCommand is a copy
		/// </summary>
		private bool isCopy = false;

		/// <summary>
		/// Creates a new Instance of the Sql Script Parser
		/// </summary>
		/// <param name="stream"></param>
		/// <param name="filename"></param>
		public SqlScriptReader(Stream stream, string filename)
		{
			// The stream must be seekable, since the line count rewinds it twice before any
			// command is read.
			stream.Position = 0;
			this.fileReader = new StreamReader(stream);
			this.countLines();
			this.filename = filename;
		}

		public SqlScriptReader(Stream stream) : this(stream, string.Empty)
		{
		}

		/// <summary>
		/// Count the total lines in the file for furture reference
		/// </summary>
		private void countLines()
		{
			this.totalLines = 0;
			while (this.fileReader.ReadLine() != null)
			{
				this.totalLines++;
			}
			// The stream is rewound under a new reader, which skips a byte-order mark as the first
			// one did (the first would read it as a character of line one).
			this.fileReader.BaseStream.Position = 0;
			this.fileReader = new StreamReader(this.fileReader.BaseStream);
		}

		/// <summary>
		/// Read the full SQL Command. SQL commands can be multiple lines
		/// in length. 
		/// </summary>
		/// <returns></returns>
		public bool ReadSqlCommand()
		{
			string buffer;
			bool inCommand = false;
			bool inDataBlock = false;
			string sqlCommand = String.Empty;
			string dataBlockTag = String.Empty;
			bool multiLineComment = false;
			bool loop = true;
			bool isTypeBlock = false;

			this.command = String.Empty;
			this.isImport = false;
			this.isCopy = false;

			if (fileReader == null)
				return false;

			// Read a line in the sql file - skip empty lines
			while (loop)
			{
				// The line number advances for blank and comment lines too, so LineNumber tracks
				// the physical line last read.
				string tempBuffer = fileReader.ReadLine();
				lineNumber++;

				if (tempBuffer == null)
				{
					// A last command with no GO after it ends at the end of the file.
					if (sqlCommand == String.Empty)
						return false;
					break;
				}

				buffer = tempBuffer.Trim();

				if (buffer == String.Empty)
				{
					continue;
				}

				if (!inDataBlock)
				{
					if (buffer.StartsWith("/*"))
					{
						isTypeBlock = true;
					}

					if (isTypeBlock)
					{
						if (buffer.EndsWith("*/"))
						{
							isTypeBlock = false;
						}

						continue;
					}

					if (buffer.StartsWith("--"))
					{
						continue;
					}
				}

				// A GO with no command gathered before it is rejected, so two GO lines in a row
				// throw.
				if (!inCommand && !multiLineComment && buffer.StartsWith("GO"))
				{
					throw new Exception("Invalid SQL Script");
				}

				if (!inCommand && buffer.StartsWith("::IMPORT"))
				{
					if (ReturnOnFileImports)
					{
						isImport = true;
						this.command = tempBuffer;
						return true;
					}
					else
					{
						continue;
					}
				}
				else if (!inCommand && !multiLineComment && buffer.StartsWith("GO"))
				{
					throw new Exception("Invalid SQL Script");
				}
				else if (!inCommand && buffer.ToUpper().StartsWith("::COPY"))
				{
					// Only the leading colons are stripped, so "::COPY a b" becomes "COPY a b".
					this.command = buffer.TrimStart("::".ToCharArray());
					this.isCopy = true;
					return true;
				}
				else
				{
					if (!inCommand)
						inCommand = true;

					string previousChar = string.Empty;
					// The untrimmed line is scanned so quote state follows the text as written;
					// previousChar grows into everything seen so far on this line.
					foreach (char curChar in tempBuffer)
					{
						if (!multiLineComment)
						{
							this.checkForDataBlock(curChar, previousChar, ref inDataBlock, ref dataBlockTag);
						}
						else if (this.checkForMultlineCommentStart(curChar, previousChar))
						{
							loop = false;
						}

						previousChar += curChar.ToString();
					}

					if (!inDataBlock && !multiLineComment)
					{

						// Before the end of the file, a command ends only when GO is reached outside
						// quoted text, either at the end of the line or followed by a "--" comment.
						if (buffer.EndsWith("GO"))
						{
							loop = false;
						}
						else if (buffer.Contains("GO"))
						{
							int startPos = buffer.LastIndexOf("GO");
							// LastIndexOf points at "G"; two steps pass the "GO".
							startPos += 2;
							string tempSQL = buffer.Substring(startPos, (buffer.Length - startPos)).TrimStart();
							if (tempSQL.StartsWith("--"))
								loop = false;
						}
					}

					// Lines are joined with the platform newline and keep their original
					// indentation.
					if (sqlCommand != string.Empty)
					{
						sqlCommand += Environment.NewLine;
					}

					sqlCommand += tempBuffer;
				}
			}

			// The returned text still contains the closing GO, where there was one.
			this.command = sqlCommand;

			return true;
		}

		#region public properties

		/// <summary>
		/// Gets the Filename of the File being Parsed
		/// </summary>
		public string Filename
		{
			get { return this.filename; }
		}

		/// <summary>
		/// Gets the Current Line Number
		/// </summary>
		public int LineNumber
		{
			get { return this.lineNumber; }
		}

		/// <summary>
		/// Gets the Total Number of Lines in the SQl Script File
		/// </summary>
		public int TotalLines
		{
			get { return this.totalLines; }
		}

		/// <summary>
		/// Gets the Current Command Literal
		/// </summary>
		public string CurrentCommand
		{
			get { return this.command; }
		}

		/// <summary>
		/// Returns True if the Command is an Import Statement
		/// </summary>
		public bool IsImportCommand
		{
			get { return this.isImport; }
		}
		
		/// <summary>
		/// Returns True if the command is a copy statement
		/// </summary>
		public bool IsCopy
		{
			get { return this.isCopy; }
		}
	
		/// <summary>
		/// Returns True if the CurrentCommand is creating a Table
		/// </summary>
		public bool IsTableCommand
		{
			get
			{
				string cmd = CurrentCommand.Trim().ToUpper();
				if (cmd.StartsWith("CREATE TABLE")) 
				{
					return true;
				}
				else if (cmd.StartsWith("CREATE SEQUENCE"))
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Returns True if the Current Command is a function
		/// </summary>
		public bool IsFunctionCommand
		{
			get
			{
				string cmd = CurrentCommand.Trim().ToUpper();
				if (cmd.StartsWith("ALTER FUNCTION")
					|| cmd.StartsWith("DROP FUNCTION")
					|| cmd.StartsWith("CREATE FUNCTION"))
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Returns True if the CurrentCommand is a schema
		/// </summary>
		public bool IsSchemaCommand
		{
			get
			{
				string cmd = CurrentCommand.Trim().ToUpper();
				if (cmd.StartsWith("ALTER SCHEMA")
					|| cmd.StartsWith("DROP SCHEMA")
					|| cmd.StartsWith("CREATE SCHEMA"))
				{
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Returns True if the CurrentCommand is a trigger
		/// </summary>
		public bool IsTriggerCommand
		{
			get
			{
				// Copy directives are grouped with triggers here.
				if (IsCopy) { return true; }
				string cmd = CurrentCommand.Trim().ToUpper();
				if (cmd.StartsWith("DROP TRIGGER"))
				{
					return true;
				}
				else if (cmd.StartsWith("CREATE TRIGGER"))
				{
					return true;
				}
				else if (cmd.StartsWith("CREATE FUNCTION") && cmd.Contains("TRIGGER"))
				{
					return true;
				}
				
				return false;
			}
		}

		/// <summary>
		/// Returns True if the CurrentCommand is data
		/// </summary>
		public bool IsDataCommand
		{
			get
			{
				string cmd = CurrentCommand.Trim().ToUpper();
				if (cmd.StartsWith("INSERT INTO"))
				{
					return true;
				}
				else if (cmd.StartsWith("INSERT"))
				{
					return true;
				}
				else if (cmd.StartsWith("UPDATE"))
				{
					return true;
				}

				return false;
			}
		}

		public bool ReturnOnFileImports { get; set; }

		#endregion

		#region data block and comment checkers

		/// <summary>
		/// Check for data blocks
		/// </summary>
		/// <param name="token"></param>
		/// <param name="previousToken"></param>
		/// <param name="inDataBlock"></param>
		/// <param name="dataBlockTag"></param>
		private void checkForDataBlock(char token, string previousToken, ref bool inDataBlock, ref string dataBlockTag)
		{
			switch (token.ToString())
			{
				case "\'":
					this.checkSingleQuote(previousToken, ref inDataBlock, ref dataBlockTag);
					break;

				case "$":
					this.checkDollarSign(previousToken, ref inDataBlock, ref dataBlockTag);
					break;
			}
		}

		/// <summary>
		/// Check for a data block delimited by a single quote (')
		/// </summary>
		/// <param name="previousToken"></param>
		/// <param name="inDataBlock"></param>
		/// <param name="dataBlockTag"></param>
		private void checkSingleQuote(string previousToken, ref bool inDataBlock, ref string dataBlockTag)
		{
			// Each quote opens or closes a quoted block, so an empty '' opens and closes one, and a
			// doubled quote inside text closes and reopens it.
			if (!inDataBlock)
			{
				inDataBlock = true;
				dataBlockTag = "\'";
			}
			else
			{
				if (dataBlockTag == "\'")
				{
					inDataBlock = false;
					dataBlockTag = string.Empty;
				}
			}
		}

		/// <summary>
		/// Check for a data block that is delimited by double dollar signs ($$)
		/// </summary>
		/// <param name="previousToken"></param>
		/// <param name="inDataBlock"></param>
		/// <param name="dataBlockTag"></param>
		private void checkDollarSign(string previousToken, ref bool inDataBlock, ref string dataBlockTag)
		{

			// has to at least contain a dollar sign
			if (!previousToken.Contains("$"))
			{
				return;
			}

			// The tag runs from the last "$" before this one to here, e.g. "x $body" gives
			// "$body", and with this "$" it becomes "$body$".
			int startIndex = previousToken.LastIndexOf('$');
	
			if (startIndex < 0)
			{
				return;
			}

			int curLength = previousToken.Length - startIndex;

			string tag = previousToken.Substring( startIndex, curLength);
		
			// A span containing a space is ordinary text, not a tag, so "$a b$" is ignored.
			if (tag.Length > 1)
			{
				foreach (char c in tag)
				{
					if (c == ' ')
						return;
				}
			}
		
			tag += "$";

			// Only an identical tag closes the block, so $a$ inside $b$ text is left alone.
			if (!inDataBlock)
			{
				inDataBlock = true;
				dataBlockTag = tag;
			}
			else
			{
				if (dataBlockTag == tag)
				{
					inDataBlock = false;
					dataBlockTag = string.Empty;
				}
			}
		}

		/// <summary>
		/// Check for the multi-line comment start
		/// </summary>
		/// <param name="curChar"></param>
		/// <param name="prevChar"></param>
		/// <returns></returns>
		private bool checkForMultlineCommentStart(char curChar, string prevChar)
		{
			// Returns true when the text read so far on the line ends in "/".
			if (prevChar.EndsWith("/"))
			{
				return true; 
			}
			return false;
		}

		#endregion
		
		/// <summary>
		/// Close the Script File Reader
		/// </summary>
		public void Close()
		{
			if (this.fileReader != null)
			{
				this.fileReader.Close();
				this.fileReader = null;
			}
		}
	}
}
