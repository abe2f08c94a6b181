/*
 * Checks that PostgreSQL configuration files in a data directory can be read, changed and written
 * back, and that the version-named server archive unpacks with its folders. Each test works in a
 * temp directory of its own: it writes the input files, drives the classes, reloads from disk to
 * see what was actually saved, and deletes the directory in finally.
 */
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using VelvoVex.Postgresql;
using VelvoVex.Postgresql.Configuration;
using Xunit;

namespace TM.Tests
{
	public class PostgresqlConfigurationTests
	{
		// 011 frmSystem's job: read postgresql.conf and pg_hba.conf from a data directory, change them, write them back.
		[Fact]
		public void ConfigurationFilesReadAndWriteBack()
		{
			// A new GUID in "N" format (32 hex digits, no hyphens) gives each run a directory of
			// its own, so runs never share or clobber files.
			string dir = Path.Combine(Path.GetTempPath(), "tm-pgconf-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				// The input mixes a trailing tab comment, commented-out settings and a plain
				// setting, so the asserts below show that the comment is dropped from the value
				// and a commented line can be set.
				File.WriteAllLines(Path.Combine(dir, "postgresql.conf"), new[] {
					"listen_addresses = 'localhost'\t# what IP address(es) to listen on",
					"port = 5432",
					"#max_connections = 100",
					"#autovacuum = on",
					"shared_buffers = 32MB",
					"track_activities = on",
					"custom_variable_classes = 'pljava'" });
				File.WriteAllLines(Path.Combine(dir, "pg_hba.conf"), new[] {
					"# TYPE  DATABASE    USER        CIDR-ADDRESS          METHOD",
					"# IPv4 local connections:",
					"host    all         all         127.0.0.1/32          md5",
					"# IPv6 local connections:",
					"host    all         all         ::1/128               md5" });

				ConfigurationFile conf = ConfigurationFile.LoadConfiguration(dir);
				Assert.Equal(5432, conf.Port);
				conf.Port = 5433;
				conf.MaxConnections = 50;
				conf.SharedBuffers = new MemorySize(128, MemoryUnits.MB);
				conf.TrackActivities = "off";
				conf.CustomVariableClasses = "plperl,pljava";
				conf.Save();
				// Loading afresh proves that Save wrote the new values to disk rather than only
				// holding them in memory.
				conf = ConfigurationFile.LoadConfiguration(dir);
				Assert.Equal(5433, conf.Port);
				Assert.Equal(50, conf.MaxConnections);
				// 128 MB is 128 × 1024 = 131072 kilobytes, so the unit survives the round trip.
				Assert.Equal(128 * 1024, conf.SharedBuffers.Kilobytes);
				Assert.Equal("localhost", conf.ListenAddresses);
				Assert.Equal("off", conf.TrackActivities);
				Assert.Equal("plperl,pljava", conf.CustomVariableClasses);
				// a commented-out setting that was not changed stays commented out
				Assert.Contains("#autovacuum = on", File.ReadAllLines(Path.Combine(dir, "postgresql.conf")));

				ClientAuthenticationFile hba = new ClientAuthenticationFile(dir);
				// Only the two "host" lines count as connections, so the four comment lines are
				// not parsed as entries.
				Assert.Equal(2, hba.ClientConnetions.Count);
				ClientConnection v4 = (ClientConnection)hba.ClientConnetions[0];
				Assert.Equal(IpTypes.IPv4, v4.IPType);
				Assert.Equal("127.0.0.1/32", v4.Address);
				v4.Method = "trust";
				Assert.True(hba.IsDirty);
				hba.Save();
				hba = new ClientAuthenticationFile(dir);
				// Trim allows for Method keeping the column padding it was read with.
				Assert.Equal("trust", ((ClientConnection)hba.ClientConnetions[0]).Method.Trim());
				Assert.Equal(IpTypes.IPv6, ((ClientConnection)hba.ClientConnetions[1]).IPType);
				Assert.Equal("md5", ((ClientConnection)hba.ClientConnetions[1]).Method.Trim());
			}
			finally { Directory.Delete(dir, true); }
		}

		// PGInstaller's job: the server archive shipped for the required version is unpacked, folders kept.
		[Fact]
		public void ServerBinariesUnpackFromTheVersionArchive()
		{
			string dir = Path.Combine(Path.GetTempPath(), "tm-pgbin-" + System.Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				System.Version v = PGServerInformation.RequiredPostgreSQLVersion;
				// The archive name joins the required version's Major, Minor and Build with
				// hyphens, so the test follows whatever version the code requires.
				string zip = Path.Combine(dir, "pgbin-" + v.Major + "-" + v.Minor + "-" + v.Build + ".zip");
				using (ZipOutputStream z = new ZipOutputStream(File.Create(zip)))
				{
					// A directory entry with no content tests that empty folders are still created
					// (see the share assertion).
					z.PutNextEntry(new ZipEntry("share/"));
					z.PutNextEntry(new ZipEntry("bin/initdb.txt"));
					byte[] b = System.Text.Encoding.ASCII.GetBytes("initdb");
					z.Write(b, 0, b.Length);
				}
				new PGBinaries(dir).UnpackPgBinaries(Path.Combine(dir, "9.3"));
				Assert.Equal("initdb", File.ReadAllText(Path.Combine(dir, "9.3", "bin", "initdb.txt")));
				Assert.True(Directory.Exists(Path.Combine(dir, "9.3", "share")));
			}
			finally { Directory.Delete(dir, true); }
		}
	}
}
