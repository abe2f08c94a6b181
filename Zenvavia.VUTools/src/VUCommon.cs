#region Using Statements

using System;
using System.Management;
using System.Security.Cryptography;

using Valnenix.System;

#endregion

namespace Zenvavia.VUTools
{
	#region Delegates
	/// <summary>
	/// Connection event signature that also passes the device.
	/// </summary>
	public delegate void DigiDeviceConnectionHandler(Object sender, EventArgs e, ValnenixDevice device);

	public delegate void DigiVUFileDelegate(VUDeviceBaseFile vuFile);

	public delegate void VUToolListenerDelegte();
	#endregion

	#region Enumeratiors
	/// <summary>
	/// Vu device type. This indicate what kind of tool are connected.
	/// </summary>
	public enum VUDeviceType : int
	{
		/// <summary>
		/// First member, so it is 0 and is the default value of an unset VUDeviceType.
		/// </summary>
		None,
		DigiDown,
		Optac,
		VDODownloadKey,
		VDODownloadTerminalKey,
	}

	public enum VUDeviceFileType
	{
		DriverCard,
		VehicleUnit,
		VDOSpecial,
		Unknown,
		// the VU's memory images and the names the sign-in kiosk (021) uses
		VU_RAM,
		VU_SRAM,
		DriverCardFile = DriverCard,
		VehicleDataFile = VehicleUnit,
	}
	#endregion
}
