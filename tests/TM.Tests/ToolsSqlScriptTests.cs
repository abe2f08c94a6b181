using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using VelvoVex;
using VelvoVex.FileEncryptor;
using VelvoVex.SQL;
using VelvoVex.Tools.SqlScript;
using Xunit;

namespace TM.Tests
{
	public class ToolsSqlScriptTests
	{
		// Comments are skipped; a command ends at GO outside quoted text and $$ bodies, also when a
		// "--" comment follows the GO; semicolons and GO inside quotes do not split, and an empty '' or a
		// doubled quote inside text leaves the quoting as it was; a last command without GO ends at
		// the end of the file; a byte-order mark is not read as text.
		[Fact]
		public void ReaderSplitsCommandsAtGo()
		{
			string script = string.Join("\n", new[] {
				"-- a comment",
				"/* a block",
				"   comment */",
				"INSERT INTO t VALUES ('one; two",
				"-- kept",
				"GO', 'x'); --GO",
				"CREATE FUNCTION f() RETURNS int AS $$",
				"BEGIN",
				"  RETURN 1; --GO",
				"END;",
				"$$ LANGUAGE plpgsql; --GO --TERMINATOR--",
				"UPDATE t SET a = ''; --GO",
				"UPDATE t SET a = 'it''s'; --GO",
				"SELECT 1; --GO",
				"SELECT 2;" });
			SqlScriptReader reader = new SqlScriptReader(new MemoryStream(Encoding.UTF8.GetBytes(script)));
			List<string> commands = new List<string>();
			while (reader.ReadSqlCommand()) commands.Add(reader.CurrentCommand);
			reader.Close();

			string nl = Environment.NewLine;
			Assert.Equal(new[] {
				"INSERT INTO t VALUES ('one; two" + nl + "-- kept" + nl + "GO', 'x'); --GO",
				"CREATE FUNCTION f() RETURNS int AS $$" + nl + "BEGIN" + nl + "  RETURN 1; --GO" + nl + "END;" + nl + "$$ LANGUAGE plpgsql; --GO --TERMINATOR--",
				"UPDATE t SET a = ''; --GO",
				"UPDATE t SET a = 'it''s'; --GO",
				"SELECT 1; --GO",
				"SELECT 2;" }, commands);

			// a script saved with a byte-order mark: the mark is no part of the first command
			MemoryStream marked = new MemoryStream();
			marked.Write(Encoding.UTF8.GetPreamble(), 0, 3);
			marked.Write(Encoding.UTF8.GetBytes("SELECT 1;"), 0, 9);
			reader = new SqlScriptReader(marked);
			Assert.True(reader.ReadSqlCommand());
			Assert.Equal("SELECT 1;", reader.CurrentCommand);
			reader.Close();
		}

		// 011 DatabaseUpgrader's job: an encrypted, signed .rts script runs against the local
		// database, an "already exists" schema error is skipped when asked, and the script must
		// raise the database version.
		[Fact]
		public void ExecutorRunsSignedEncryptedScript()
		{
			DatabaseTests.Connect().SqlCon.Close();
			// as 011 DatabaseUpgrader: the executor connects as the DBA, rr_dba
			Linkage l = new Linkage(false);
			l.SqlCon.Connect("rr_dba", "", ClientSettings.Server, ClientSettings.Database, ClientSettings.DatabaseTimeout);
			Flags flags = new Flags(l);
			string oldVersion = flags.GetFlag("dbversion");
			string dir = Path.Combine(Path.GetTempPath(), "tm-rts-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				flags.SaveFlag("dbversion", "0000.test1");
				string plain = Path.Combine(dir, "upgrade.sql");
				File.WriteAllLines(plain, new[] {
					"CREATE TABLE tools_exec_test (id integer, note text); --GO",
					"CREATE TABLE tools_exec_test (id integer); --GO",
					"INSERT INTO tools_exec_test VALUES (1, 'a; b'); --GO",
					"UPDATE flags SET value = '0000.test2' WHERE users = '*' AND name = 'dbversion'; --GO" });
				FileSigner signer = new FileSigner();
				Signature sig = signer.CreateSignatureValue(plain, "rt_web_local", "0000.test1", "tests", "executor test");
				Assert.True(signer.AddSignature(plain, sig));
				string rts = new FileEncryption().Encrypt(plain, Path.Combine(dir, "upgrade.rts"));

				Executor executor = new Executor(ClientSettings.Database, ClientSettings.Server, "rr_dba", "");
				executor.IgnoreAlreadyExists = true;
				Assert.True(executor.RunScript(rts));
				Assert.Equal("0000.test2", flags.GetFlag("dbversion"));
				Assert.Equal("a; b", l.SqlCon.QueryString("SELECT note FROM tools_exec_test WHERE id = 1"));

				// the same script again: the version no longer matches, nothing runs
				Assert.Throws<Exception>(() => executor.RunScript(rts));
				executor.Close();
			}
			finally
			{
				l.SqlCon.ExecuteNoReturn("DROP TABLE IF EXISTS tools_exec_test");
				flags.SaveFlag("dbversion", oldVersion);
				l.SqlCon.Close();
				Directory.Delete(dir, true);
			}
		}
	}
}
