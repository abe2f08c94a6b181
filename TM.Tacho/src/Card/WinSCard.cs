/*
 * Declares the winscard.dll entry points, the Windows smart card API, used by SmartCard. Contexts
 * are passed as IntPtr and card handles as uint. The calling order is: establish a context, list
 * reader groups and readers, connect, transmit, disconnect, and release the context.
 */
using System;
using System.Runtime.InteropServices;

namespace TM.Tacho.Card
{
	public class WinSCard
	{
		/// <summary>
		/// The callers set pcchGroups to uint.MaxValue. The API then allocates the multi-string
		/// itself and returns its pointer in mszGroups, with the length counted in characters.
		/// CharSet.Auto matches the PtrToStringAuto the callers use to read it.
		/// </summary>
		[DllImport("winscard.dll", CharSet=CharSet.Auto)]
		internal static extern uint SCardListReaderGroups(
			IntPtr hContext, 
			ref IntPtr mszGroups,
			ref uint pcchGroups
			);

		[DllImport("winscard.dll", CharSet=CharSet.Auto)]
		internal static extern uint SCardListReaders(
			IntPtr hContext,
			string mszGroups,
			ref IntPtr mszReaders,
			ref uint pcchReaders
			);

		/// <summary>
		/// The first argument is the scope. SmartCard passes its still-zero context field here,
		/// which selects the user scope.
		/// </summary>
		[DllImport("winscard.dll", SetLastError=true)]
		internal static extern uint SCardEstablishContext(IntPtr dwScope,
			uint pvReserved1,
			uint pvReserved2,
			ref IntPtr phContext
			);

		[DllImport("winscard.dll", SetLastError=true)]
		internal static extern uint SCardReleaseContext(IntPtr phContext);

		[DllImport("winscard.dll", SetLastError=true, CharSet=CharSet.Auto)]
		internal static extern uint SCardConnect(IntPtr hContext, 
			string szReader, 
			uint dwShareMode,
			uint dwPreferredProtocols,
			ref uint phCard,
			ref uint pdwActiveProtocol
			);

		/// <summary>
		/// SmartCard passes a disposition of 1, which resets the card on disconnect.
		/// </summary>
		[DllImport("winscard.dll", SetLastError=true)]
		internal static extern uint SCardDisconnect(uint hCard, uint dwDisposition);

		/// <summary>
		/// The receive length goes in as the size of RecvBuff, which the callers size for data plus
		/// status word, and comes back as the number of bytes received.
		/// </summary>
		[DllImport("winscard.dll", SetLastError=true)]
		internal static extern uint SCardTransmit(uint hCard,
			ref SCardIORequest pioSendPci, 
			byte[] SendBuff,
			uint SendBuffLen,
			IntPtr pioRecvPci,
			[Out] byte[] RecvBuff,
			ref uint RecvBuffLen);

		[DllImport("winscard.dll", SetLastError=true)]
		internal static extern uint SCardBeginTransaction(uint hCard);

		[DllImport("winscard.dll", SetLastError=true)]
		internal static extern uint SCardEndTransaction(uint hCard, uint dwDisposition);

		[DllImport("winscard.dll", SetLastError=true)]
		internal static extern uint SCardGetAttrib(uint hCard,
			uint dwAttrId,
			[Out] byte[] pbAttr, 
			ref uint pcbAttrLen);

		[DllImport("winscard.dll", SetLastError=true)]
		internal static extern uint SCardIntroduceCardType(uint hContext,
			string scCardName,
			IntPtr pguidPrimaryProvider,
			IntPtr pguidPrimaryProviders,
			uint dwPrimaryProviderCount,
			byte[] pbAtr,
			byte[] pbAtrMask,
			uint cbAtrLen);

		[DllImport("winscard.dll", SetLastError=true)]
		internal static extern uint SCardSetCardTypeProviderName(uint hContext,
			string scCardName,
			uint dwProviderId,
			string scProviderName);

		/// <summary>
		/// The reader state array is marshalled both ways, so the API writes the current states
		/// back into the caller's elements.
		/// </summary>
		[DllImport("winscard.dll", SetLastError=true)]
		internal static extern uint SCardGetStatusChange(uint hContext, uint dwTimeout,
			[In, Out]SCardReaderState[] ReaderStates,
			uint cReaders
			);


	}
}
