namespace Valnenix.digiDevice
{
	using global::System;
	using Valnenix.System;
	using global::System.Collections.Generic;

	/// <summary>Delegate to retrieve the most recent Device identity from the host application</summary>
	internal delegate byte[] DeviceIdentityRefresh();

	/// <summary>Delegate to retrieve the most recent Card Reader identity from the host application</summary>
	internal delegate byte[] CardReaderIdentityRefresh();

	/// <summary>Delegate to retrieve the most recent directory listing from the host application</summary>
	internal delegate List<DirectoryListItem> DirectoryListItemsRefresh(out int requiresArchiving);

	/// <summary>Delegate to clear the download log list in the host application</summary>
	internal delegate void DownloadLogItemsClear();

	/// <summary>Delegate to add an item to the last download list in the host application</summary>
	internal delegate void LastDownloadItemsAdd(string registration, TimeReal lastDownload);

	/// <summary>Delegate to clear the last download list in the host application</summary>
	internal delegate void LastDownloadItemsClear();

	/// <summary>Delegate to access the Configuration store in the host application</summary>
	internal delegate void SetConfiguration(byte[] data);

	/// <summary>Delegate to clear the Wi-Fi Acces Point list in the host application</summary>
	internal delegate void WiFiAccessPointsClear();

	/// <summary>Delegate to insert an item into the Wi-Fi Acces Point list in the host application</summary>
	internal delegate void WiFiAccessPointsInsertAt(byte position);

	/// <summary>Delegate to update an item in the Wi-Fi Acces Point list in the host application</summary>
	internal delegate void WiFiAccessPointsReplace(byte position, WiFiConnection wifi, LANConnection lan, ServerConfiguration server, ProxyServer proxy);
}
