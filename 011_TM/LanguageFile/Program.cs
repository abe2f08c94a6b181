using System.IO;
using VelvoVex;
using VelvoVex.FileEncryptor;

namespace TM.LanguageFile
{
	/// <summary>
	/// Build-time tool: writes tmlanguage.tmlang, the language file StartUp.LoadLanguageOptions
	/// reads, in its plainest working form: an empty dictionary (every text falls back to the
	/// default its caller passes), encrypted with the program's own FileEncryption.
	/// </summary>
	class Program
	{
		static void Main(string[] args)
		{
			string xml = Path.GetTempFileName();
			new LangItemList().Save(xml);
			new FileEncryption().Encrypt(xml, args[0]);
			File.Delete(xml);
		}
	}
}
