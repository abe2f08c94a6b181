using System.IO;
using VelvoVex;
using VelvoVex.FileEncryptor;

namespace TM.LanguageFile
{
	/// <summary>
	/// Build-time tool: writes tmlanguage.tmlang, the language file StartUp.LoadLanguageOptions
	/// reads, in its plainest working form: an empty dictionary (every text falls back to the
	/// default its caller passes), encrypted with the program's own FileEncryption.
	/// With "install schema.sql out": writes DatabaseInstaller's install script instead: the schema
	/// and the rights setup.sh gives rt_web, one command whose last line ends in GO (here a comment) as
	/// SqlScriptReader reads it, signed with the program's own FileSigner (no base version: it runs on an empty database
	/// only) and encrypted with its FileEncryption.
	/// </summary>
	class Program
	{
		static void Main(string[] args)
		{
			if (args[0] == "install")
			{
				string sql = Path.GetTempFileName();
				File.WriteAllText(sql, File.ReadAllText(args[1])
					+ "\nGRANT USAGE ON SCHEMA public, wtd, rt TO rt_web;"
					+ "\nGRANT SELECT, INSERT, UPDATE, DELETE, TRUNCATE ON ALL TABLES IN SCHEMA public, wtd, rt TO rt_web;"
					+ "\nGRANT USAGE, SELECT, UPDATE ON ALL SEQUENCES IN SCHEMA public, wtd, rt TO rt_web; --GO\n");
				FileSigner signer = new FileSigner();
				signer.AddSignature(sql, signer.CreateSignatureValue(sql, "rt_web_local", "", "build", "install"));
				Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(args[2])));
				new FileEncryption().Encrypt(sql, args[2]);
				File.Delete(sql);
				return;
			}
			string xml = Path.GetTempFileName();
			new LangItemList().Save(xml);
			new FileEncryption().Encrypt(xml, args[0]);
			File.Delete(xml);
		}
	}
}
