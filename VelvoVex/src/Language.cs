using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using System.Data.SQLite;
using System.IO;
using VelvoVex.FileEncryptor;

namespace VelvoVex
{
	/// <summary>
	/// Native Language functionality 
	/// </summary>
	/// 
	[Serializable]
	public class LangItem
	{
		// item-type codes (ItemType) that LangLoader routes on
		public const int HeaderType = 1;
		public const int TableType = 2;
		public const int FieldType = 3;
		public const int StaticType = 4;

		private string token;
		private string lang;
		private string text;
		private int itemType;
		private DateTime updated;

		public LangItem()
		{
		}

		public LangItem(string tok, string lan, string txt, int odn, DateTime updated)
		{
			this.token = tok;
			this.lang = lan;
			this.text = txt;
			this.itemType = odn;
			this.updated = updated;
		}

		public string Token
		{
			get { return token; }
			set { token = value; }
		}
		public string Lang
		{
			get { return lang; }
			set { lang = value; }
		}
		public string Text
		{
			get { return text; }
			set { text = value; }
		}
		public int ItemType
		{
			get { return itemType; }
			set { itemType = value; }
		}
		public DateTime Updated
		{
			get { return updated; }
			set { updated = value; }
		}
	}

	[Serializable]
	public class LangItemList
	{
		private ArrayList itemList = new ArrayList();
		private DateTime updateFrom = new DateTime(2000, 1, 1);
		private DateTime updateTo = new DateTime(2000, 1, 1);

		public LangItemList()
		{
		}

		[ System.Xml.Serialization.XmlArrayItem(typeof(LangItem)) ]

		public ArrayList ItemList
		{
			get { return itemList; }
			set { itemList = value; }
		}

		public DateTime UpdateFrom
		{
			get { return updateFrom; }
			set { updateFrom = value; }
		}

		public DateTime UpdateTo
		{
			get { return updateTo; }
			set { updateTo = value; }
		}

		public static LangItemList Load(string filename)
		{  
			LangItemList pc = new LangItemList();
			System.Xml.Serialization.XmlSerializer sr = 
				new System.Xml.Serialization.XmlSerializer(typeof(LangItemList));
			// The reader is closed only when Deserialize succeeds; a malformed file leaves it open
			// until it is collected.
			TextReader textReader = new StreamReader(filename);
			LangItemList objModel = (LangItemList) sr.Deserialize(textReader);
			textReader.Close();

			return objModel;
		}

		public static LangItemList Load(System.IO.Stream stream)
		{  
			LangItemList pc = new LangItemList();
			System.Xml.Serialization.XmlSerializer sr = 
				new System.Xml.Serialization.XmlSerializer(typeof(LangItemList));
			// Rewinds first so a stream handed over after being written (such as a decrypted file)
			// is read from the start; the stream has to be seekable.
			stream.Position = 0;
			LangItemList objModel = (LangItemList) sr.Deserialize(stream);

			return objModel;
		}

		public void Save(string filename)
		{
			System.Xml.Serialization.XmlSerializer xsGrossRevImport = 
				new System.Xml.Serialization.XmlSerializer(typeof(LangItemList));

			TextWriter textWriter = new StreamWriter(filename);
			xsGrossRevImport.Serialize(textWriter, this);
			textWriter.Close();
		}
	}

	public class GlobalLanguageVariable
	{
		private string code;
		private string text;

		public GlobalLanguageVariable(string code, string text)
		{
			this.code = code;
			this.text = text;
		}

		public string Code
		{
			get{ return code; }
		}

		public string Text
		{
			get{ return text; }
		}
	}


	/// <summary>
	/// Static translation service: lookups go to the in-memory token cache first, then to the open
	/// SQLite file for the current language, and fall back to the English text passed in.
	/// </summary>
	public class Language
	{
		private const string noToken = "NT"; 
		private const string tokenInCache = "TFC";
		private const string tokenInDatabase = "TFD";
		private const string tokenInMysql = "TFM";
		private const string tokenNotFound = "TNF";
		private const string noEnglishText = "NE";

		private static bool languageOn = true;
		private static string currentLangauge = "ENG";
		private static bool langDebug = false;
		private static bool langAddToDb = false;
		private static bool showToken = false;

		private static ArrayList globalsCache = null;
		private static Hashtable tokenCache = null;
		private static string langFilePrefix = "lang-";
		private static string langFileSuffix = ".db";

		private static ArrayList languageList = null;

		private static SQLiteConnection slCon = null;

		/// <summary>
		/// "ENG" is always in the list, so SetLanguage's fallback to languageList[0] has something
		/// to pick.
		/// </summary>
		static Language()
		{
			languageList = new ArrayList();
			// Always available, you need at least 1 honest language
			AddToLanguageList("ENG");

			// Create the Cache
			tokenCache = new Hashtable();
		}

		#region "Public Access Read only"

		public static string CurrentLangauge
		{
			get{ return currentLangauge ; }
		}

		#endregion

		#region "Public Access Read / Write"

		public static bool LanguageOn
		{
			get { return languageOn; }
			set { languageOn = value; }
		}

		public static bool LanguageDebug
		{
			get { return langDebug; }
			set { langDebug = value; }
		}

		public static bool ShowToken
		{
			get { return showToken; }
			set { showToken = value; }
		}

		public static bool LanguageAddToDatabase
		{
			get { return langAddToDb; }
			set { langAddToDb = value; }
		}

		public static string LangFilePrefix
		{
			get { return langFilePrefix; }
			set {langFilePrefix = value;}
		}
		#endregion

		/*-----------------------------------------------------------------*/

		//Call this once, when the application starts
		public static void SetLanguage(string language)
		{
			// The language code is checked first, then the OS language, then the first listed
			// language. Any failure, such as a missing file, is only written to the console, and
			// lookups then fall back to English text.
			try
			{
				// Is the new language available
				if (!LanguageAvailabe(language))
				{
					// lets find the default one 
					language = GetOSLanguage();
					if (!LanguageAvailabe(language))
					{
						// No we need a language
						language = languageList[0].ToString();
					}
				}
				// Is this a change or the same language
				language = language.ToUpper();
				if (currentLangauge != language)
				{
					// Reload the activate language
					currentLangauge = language;
					// Clear the Token Cache only if the language changed
					if (tokenCache != null) { tokenCache.Clear(); }
					// and the form cache
					rrCache.ClearCache();
				}

				// Make sure our database is closed
				if (sqliteDbOpen)
					slCon.Close();

				// Set the language file to active
				string fileName = LangFilePrefix + language.ToLower() + langFileSuffix;

				fileName = System.IO.Path.Combine(Application.StartupPath, fileName);

				// New=False keeps SQLite from creating a missing file, so Open fails and lands in
				// the catch.
				slCon = new System.Data.SQLite.SQLiteConnection("Data Source=" + fileName + ";Version=3;New=False;Compress=True;");
				slCon.Open();
			}
			catch(Exception e)
			{
				Console.WriteLine("ERROR: Language.SetLanguage()");
				Console.WriteLine(e.Message);
			}

		}

		/// <summary>
		/// Once connected: the database's translated lists (StaticLists) follow the language set at
		/// start, English where they have no text.
		/// </summary>
		public static void IntialiseLanguage(Linkage L)
		{
			ClientSettings.UserLanguage = CurrentLangauge;
			ClientSettings.DefaultLanguage = "ENG";
		}

		private static bool LanguageAvailabe(string newLang)
		{
			// The check is case-insensitive because list entries are always stored upper-cased.
			if (languageList.Contains(newLang.ToUpper()))	{ return true; }
			return false;
		}

		public static void AddToLanguageList(string language)
		{
			if (! languageList.Contains(language.ToUpper()) )
				languageList.Add(language.ToUpper());
		}

		#region "Text Get"

		/// <summary>A text that is its own token.</summary>
		public static string GetText(string englishText)
		{
			return GetText(englishText, englishText);
		}

		/// <summary>A text that is its own token.</summary>
		public static string T(string englishText)
		{
			return GetText(englishText);
		}

		/// <summary>A text of a class, by its key; the key stands for it when the language has none.</summary>
		public static string GetText(Type owner, string key)
		{
			return GetText(key);
		}

		/// <summary>The text number of a text module; "module.number" stands for it when the language has none.</summary>
		public static string GetText(string module, int number)
		{
			return GetText(module + "." + number);
		}

		public static string GetText(string module, int number, string var1)
		{
			return GetText(module + "." + number, module + "." + number, var1);
		}

		/// <summary>A token and default text given as numbers; the number stands for the text.</summary>
		public static string GetText(uint token, uint englishText)
		{
			return GetText(token.ToString(), englishText.ToString());
		}

		public static string GetText(int token, string englishText)
		{
			return GetText(token.ToString(), englishText);
		}

		public static string GetText(int token, string englishText, string var1)
		{
			return GetText(token.ToString(), englishText, var1);
		}

		public static string GetText(string token, string englishText)
		{
			return GetText(token, englishText, new string[]{});
		}

		public static string GetText(string token, string englishText, string var1)
		{
			return GetText(token, englishText, new string[]{ var1 });
		}

		public static string GetText(string token, string englishText, string var1, string var2)
		{
			return GetText(token, englishText, new string[]{ var1, var2 });
		}

		public static string GetText(string token, string englishText, string var1, string var2, string var3)
		{
			return GetText(token, englishText, new string[]{ var1, var2, var3 });
		}

		public static string GetText(string token, string englishText, string var1, string var2, string var3, string var4)
		{
			return GetText(token, englishText, new string[]{ var1, var2, var3, var4 });
		}
		
		public static string GetText(string token, string englishText, string var1, string var2, string var3, string var4, string var5)
		{
			return GetText(token, englishText, new string[]{ var1, var2, var3, var4, var5 });
		}

		public static string GetText(string token, string englishText, string var1, string var2, string var3, string var4, string var5, string var6)
		{
			return GetText(token, englishText, new string[]{ var1, var2, var3, var4, var5, var6 });
		}

		/// <summary>A token and default text given as numbers, with a variable; the number stands for the text.</summary>
		public static string GetText(uint token, uint text, string var1)
		{
			return GetText(token.ToString(), text.ToString(), var1);
		}

		/// <summary>The dictionary groups that a token may be given as.</summary>
		public static class Layer
		{
			public const string Tacho = "Tacho";
			public const string Driver = "Driver";
			public const string Worker = "Worker";
		}

//This method does most of the work.  it receives a string and 
//replaces all the defined variables the method expects in the argument
//list and what is explained in the text
		public static string GetText(string token, string englishText, string[] vars)
		{
			string text = string.Empty;
			string debugPrefix = string.Empty;

			if (!LanguageOn) 
				return englishText;

			if (token == string.Empty) 
				debugPrefix = addToPrefix(debugPrefix, noToken);

			if (englishText == string.Empty) 
				debugPrefix = addToPrefix(debugPrefix, noEnglishText);
			
			// Search for token in the cache
			text = searchCache(token);
			
			// Not found, search the Sqlite database for it
			if (text == string.Empty)
				text = searchSqliteDatabase(CurrentLangauge, token);

			// Not found, use the English text and debug if on
			if (text == string.Empty)
			{
				text = englishText;
			}
			else
			{
				checkEnglishText(token,englishText,text);
			}

			// Process any global variables
			text = processGlobals(text);

			// Process any varables in this token
			text = processVariables(text, vars);

			// Show the token on the screen
			if (ShowToken)
				text = "[" + token + "]" + text;

			if (langDebug)
				text = "(" + debugPrefix + ")" + text;
				
			return text;
		}

		#endregion

		/*-----------------------------------------------------------------*/
		#region "Language internal methods"

		public static void AddToGlobalCache(string code, string text)
		{
			if (globalsCache == null) { globalsCache = new ArrayList(); }

			globalsCache.Add(new GlobalLanguageVariable(code, text));
		}

		private static string addToPrefix(string prefix, string add)
		{
			if (prefix != string.Empty) { prefix = prefix + "/"; }
			prefix = prefix + add;
			return prefix; 
		}

		//Used to replace cached items in the text, like Linkage Description
		private static string processGlobals(string text)
		{
			if (globalsCache == null) { return text; }

			// Globals are written as %%CODE%%. They are replaced before the single-"%" pass, which
			// would otherwise take those signs.
			string cachePrefix = "%%";
			string retText = text;

			string swapToken = "";
			foreach (GlobalLanguageVariable x in globalsCache)
			{
				swapToken = cachePrefix + x.Code + cachePrefix;
				retText = retText.Replace(swapToken, x.Text);
			}
			return retText;
		}

		private static string processVariables(string text, string[] vars)
		{
			// Each "%" in turn takes the next var. Example: "Copy % of %" with {"3","10"} gives
			// "Copy 3 of 10". Extra vars are ignored and extra "%" signs stay as they are.
			// Then each "{n}" takes the var at that number: "Licence {0}" with {"AB12"} gives
			// "Licence AB12".
			if (vars.Length == 0) { return text; }

			string prefix = "%";
			string retText = text;
			int startPos = 0;
			foreach (string x in vars)
			{
				// startPos is not moved past the inserted value, so a value that itself contains
				// "%" is taken as the next placeholder.
				if (startPos >= retText.Length) { break; }
				startPos = retText.IndexOf(prefix, startPos);
				if (startPos  < 0) { break; }
				retText = retText.Remove(startPos, prefix.Length);
				retText = retText.Insert(startPos, x);
			}
			for (int i = 0; i < vars.Length; i++)
				retText = retText.Replace("{" + i + "}", vars[i]);
			return retText;
		}

		private static void addToCache(string token, string text)
		{
			if (tokenCache == null) { tokenCache = new Hashtable(); }

			// The first text cached for a token stays; later adds, such as from the XML load, do
			// not overwrite it.
			if (! tokenCache.ContainsKey(token))
			{
				tokenCache.Add(token, text);
			}
		}

		private static void checkEnglishText(string token, string englishText, string text)
		{
			if (!LanguageDebug)
				return;

			if (CurrentLangauge != "ENG")
				return;

			if ( englishText != text )
				Console.WriteLine("Language: English Text DOES NOT MATCH - token: " + token + " eng_text: "+englishText);
		}

		public static bool sqliteDbOpen
		{
			get
			{
				if (slCon == null)
					return false;

				if (slCon.State == ConnectionState.Open)
					return true;
				
				return false;
			}
		}

		private static string searchCache(string token)
		{
			string text = string.Empty;

			if (tokenCache == null)
				return text;

			object val = tokenCache[token];
			if (val != null)
			{
				text = val.ToString();
			}

			return text;
		}

		private static string searchSqliteDatabase(string lang, string token)
		{
			string text = string.Empty;
			string sql;
			try
			{
				if (! sqliteDbOpen) 
					return text;
				
				sql = "SELECT " + "long_text FROM token_dictionary " + "WHERE " + "lang = @lang" + " AND " + "token = @token";
				SQLiteCommand command = new SQLiteCommand(sql, slCon);
				command.Parameters.AddWithValue("@lang", lang);
				command.Parameters.AddWithValue("@token", token);

				SQLiteDataReader rec = command.ExecuteReader();
				if (rec.Read())
				{
					text = rec.GetString(0);
				}
				rec.Close();

				if (text != string.Empty)
				{
					addToCache(token,text);
				}

				return text;
			}
			catch (Exception e)
			{
				ClientSettings.Log.LogEvent("Error in Language Class: " + e.Message);
				return string.Empty;
			}

		}

		public static void LoadTokensFromXml(string filename, bool encrypted)
		{
			LangItemList items = null;

			if (tokenCache == null) { tokenCache = new Hashtable(); }

			// If the file is encoded , decode it first
			if (encrypted)
			{
				FileEncryption fEn = new FileEncryption();
				items = LangItemList.Load(fEn.DecryptFile(filename));
			}
			else
			{
				items = LangItemList.Load(filename);
			}

			// loop through the xml and extract the language specific tokens
			foreach (LangItem item in items.ItemList)
			{
				// Only items for the current language are cached, so this has to be called again
				// after SetLanguage clears the cache.
				if (item.Lang == CurrentLangauge)
				{
					// Cache the items
					addToCache(item.Token, item.Text);	
				}
			}

		}

		public static string GetOSLanguage() 
		{
			// Maps .NET three-letter culture codes to the codes used to name the language files;
			// any other code is passed through unchanged.
			string slang = System.Windows.Forms.Application.CurrentCulture.ThreeLetterISOLanguageName.ToUpper();

			switch(slang)
			{
				case "SPA":
					return "ESP";

				case "NLD":
				case "DUT":
				case "NLA":
					return "NDL";

				case "FRE":
					return "FRA";

				case "GER":
					return "DEU";

				default:
					return slang;
			}
	    }    

		#endregion

	}
}
