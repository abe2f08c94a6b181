using System;

namespace TM.Objects.Tacho
{
	// The enums of the tacho objects, with the names every caller uses. Names that stand for the
	// same thing share one value. Where the value is stored by its name (ToString), the names of
	// one value stand in the order under which the runtime's name lookup gives the name the
	// readers (TachoEnums, GetMode, GetEventState) take back.

	/// <summary>Where a tacho image came from; stored by name in tg_card_img/at_chart_img data_source.</summary>
	public enum TachoDataSources
	{
		unknown,
		scanner,
		file = 2,
		File = 2,
		LocalFile = 2,
		CardReader = 3,
		card_reader = 3,
		ValnenixSmartReader,
		Tacho_VU,
		MemoryCard,
		Import,
		Download,
		rrdsWebService
	}

	/// <summary>The kind of tacho card or image; stored by name (card_type, tg_card_img_anon).</summary>
	public enum TachoTypes
	{
		Digital = 0,
		Image = 0,
		driver = 0,
		Driver = 0,
		VehicleUnit = 1,
		Vehicle = 1,
		vehicle = 1,
		company,
		control,
		workshop,
		analog = 5,
		analogue = 5,
		vu
	}

	/// <summary>The crew state of a chart event; stored as a number in at_chart_periods (1 to 3).</summary>
	public enum ActivityStates
	{
		MANUAL = 0,
		DriverOnly = 1,
		DriverSingle = 1,
		DriverAndCo = 2,
		DriverCrew = 2,
		CoDriver = 3
	}

	/// <summary>The mode of a chart event; stored by name, read back by AnalogueEvent.GetMode.</summary>
	public enum AnalogueEventModes
	{
		AsMarker_Start = 0,
		Start = 0,
		START_OF_DUTY = 0,
		EndStartDuty = 0,
		End = 1,
		AsMarker_End = 1,
		END_OF_DUTY = 1,
		EndFinishDuty = 1,
		DRIVE = 2,
		Driving = 2,
		Drive = 2,
		Rest = 3,
		REST = 3,
		RestBreak = 3,
		Work = 4,
		WORK = 4,
		Available = 5,
		AVAILABILITY = 5,
		ProcessSymbol = 5
	}

	/// <summary>How a chart was analysed: by the analyser (turned by rotation) or entered by hand on the dial.</summary>
	public enum AnalysisMethods
	{
		Automatic = 0,
		ROTATION = 0,
		auto = 0,
		manual = 1,
		DIAL = 1
	}

	public enum AnalogueImageStoreFilter
	{
		All,
		ScannedByUser,
		MyScannedCharts = ScannedByUser
	}

	/// <summary>The kind of upload written to tg_upload_log (by name).</summary>
	public enum UploadTypes
	{
		Vehicle,
		Users,
		Chart
	}

	/// <summary>The state of a stored tacho image (tg_card_img img_state, by number).</summary>
	public enum TachoImageState
	{
		New
	}

	/// <summary>A driving period of a chart, checked against other charts for overlap.</summary>
	public struct DriverPeriod
	{
		public DateTime start;
		public DateTime end;
		public string vehCode;
	}
}
