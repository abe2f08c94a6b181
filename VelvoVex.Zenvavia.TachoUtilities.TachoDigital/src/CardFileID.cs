/*
 * Names the 16-bit IDs of card-image files; Gen2 Card.Read keys its Files list by them and rejects
 * any other ID.
 */
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex
{
	namespace Zenvavia
	{
		namespace TachoUtilities
		{
			namespace TachoDigital
			{
				/// <summary>
				/// Members are not in numeric order; a new ID must also join the accepted list in
				/// Gen2 Card.Read, or images holding it will throw.
				/// </summary>
				public enum CardFileID : ushort
				{
					IC = 0x0005,
					ICC = 0x0002,
					Tachograph = 0x0500,
					ApplicationIdentification = 0x0501,
					EventsData = 0x0502,
					FaultsData = 0x0503,
					DriverActivityData = 0x0504,
					VehiclesUsed = 0x0505,
					Places = 0x0506,
					CurrentUsage = 0x0507,
					ControlActivityData = 0x0508,
					Calibration = 0x050A,
					SensorInstallationData = 0x050B,
					ControllerActivityData = 0x050C,
					CardDownload = 0x050E,
					Identification = 0x0520,
					DrivingLicenseInfo = 0x0521,
					SpecificConditions = 0x0522,
					CardCertificate = 0xC100,
					CACertificate = 0xC108,
					MF = 0x3F00,
					VehicleUnitsUsed = 0x0523,
					GnssPlaces = 0x0524,
					CardSignCertificate = 0xC101,
					Link_Certificate = 0xC109
				}
			}
		}
	}
}
