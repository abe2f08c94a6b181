namespace Valnenix.digiDevice
{
	using Valnenix.System;
	using global::System;
	using global::System.Collections.Generic;
	using global::System.Xml;

 	/// <summary>Event handler for digiDevice data events</summary>
	public delegate void DataEventHandler(object sender, DataEventArgs e);

 	/// <summary>Event handler for digiDevice connection established/closed events</summary>
	public delegate void DeviceConnectionEventHandler(object sender, DeviceConnectionEventArgs e);

 	/// <summary>Event handler for digiDevice Card Reader connection established/closed events</summary>
	public delegate void CardReaderConnectionEventHandler(object sender, CardReaderConnectionEventArgs e);

 	/// <summary>Event handler for digiDevice Battery Low events</summary>
	public delegate void BatteryLowEventHandler(object sender, BatteryLowEventArgs e);

	/// <summary>Event handler for digiDevice card read progress events</summary>
	public delegate void CardReadProgressEventHandler(object sender, CardReadProgressEventArgs e);

	/// <summary>Event handler for digiDevice file progress events</summary>
	public delegate void FileProgressEventHandler(object sender, FileProgressEventArgs e);
}
