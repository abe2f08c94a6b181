/*
 * Reports machine facts through static helpers: installed memory and one processor's clock speed
 * from WMI, the machine-level processor architecture variable, and the .NET Framework folder names
 * under the Windows directory. Each method catches its own errors and returns 0, an empty string
 * or an empty array instead of throwing.
 */
using System;
using System.Management;
using System.IO;
using System.Collections.Generic;

namespace VelvoVex.Tools
{
	public class SystemInfo
	{
		#region -=Environment info=-
        static string processorArchitecture = "PROCESSOR_ARCHITECTURE";
		public SystemInfo()
        {
		}
		
		public static int GetRAM()
		{
			try
			{
				int ram;
				Int64 installedRam = 0;
				ManagementScope oMs = new ManagementScope();
				
				ObjectQuery oQuery = new ObjectQuery("select * from Win32_ComputerSystem");

				ManagementObjectSearcher oSearcher = new ManagementObjectSearcher(oMs, oQuery);
								
				// Adds up TotalPhysicalMemory, in bytes, over every row the query returns.
				foreach (ManagementObject os in oSearcher.Get())
				{
					installedRam = installedRam + Convert.ToInt64(os["TotalPhysicalMemory"]);
				}
			
				// Converts bytes to megabytes, e.g. 8589934592 / 1048576 = 8192.
				installedRam = installedRam / (1024 * 1024);
				ram = (int)installedRam;
				
				return ram;
			}
			catch
			{
				return 0;
			}
		}

		public static int GetCPU()
		{
			try
			{
			    // Asks only for the processor whose DeviceID is CPU0; the value read is its speed
			    // in MHz.
			    ManagementObject moProcessor = new ManagementObject("Win32_Processor.DeviceID='CPU0'");
			    // A missing or null value makes this cast throw, and the catch below then returns
			    // 0.
			    UInt32 uiSpeed = (UInt32)(moProcessor["CurrentClockSpeed"]);
                                    moProcessor.Dispose();
			    return (int)uiSpeed;
			}
			catch
			{
				return 0;
			}
		}

		public static string GetProcessorArchitecture()
		{
			try
			{
				// Reads the machine-scope value, so a process-level setting of the same variable
				// is ignored.
				return Environment.GetEnvironmentVariable(processorArchitecture,EnvironmentVariableTarget.Machine);
			}
			catch
			{
				return String.Empty;
			}
		}

		public static string[] GetInstalledNetFrameworks()
		{
			string[] frameworkVersions;
			try
			{
				string[] directories = Directory.GetDirectories(Path.Combine(Environment.GetEnvironmentVariable("Windir"), @"Microsoft.NET\Framework\"));
				List<string> dirs = new List<string>();
				foreach (string directory in directories)
				{
					string dirName = Path.GetFileName(directory);
					// Only folders that start with "v" count, e.g. "v4.0.30319" gives "4.0.30319".
					if (dirName.StartsWith("v"))
					{
						dirName = dirName.Remove(0, 1);
						dirs.Add(dirName);
					}
				}
				frameworkVersions = dirs.ToArray();
			}
			catch (Exception e)
			{
				Console.WriteLine("Unable to retrieve .NET Versions");
				Console.WriteLine(e.Message);
				frameworkVersions = new string[0];
			}
			return frameworkVersions;
		}
		#endregion
								

	}
}
