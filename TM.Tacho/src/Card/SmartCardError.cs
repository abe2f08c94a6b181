/*
 * Turns numeric smart card return codes into Dutch messages, either through the static
 * GetErrorMessage overloads or through an instance that keeps the code and its text together.
 * Every path casts the number to SmartCardResponseCode and goes through one private switch. Codes
 * that have no case get a generic unknown-error text. SmartCardException builds its message from a
 * caller's prefix plus that text, and stores the raw code in HResult.
 */
using System;

namespace TM.Tacho.Card
{
	public class SmartCardError
	{
		private int Code;
		private string ErrorMsg;

		/// <summary>
		/// The message is worked out once, here. Setting ErrorCode later does not update Message,
		/// because the two setters only write their own field.
		/// </summary>
		public SmartCardError(int iCode) 
		{
			this.ErrorCode = iCode;
			this.Message = GetErrorText((SmartCardResponseCode)iCode);
		}

		public int ErrorCode
		{
			get {return this.Code;}
			set {this.Code = value;}
		}

		public string Message
		{
			get {return this.ErrorMsg;}
			set {this.ErrorMsg = value;}
		}

		/// <summary>
		/// Gives the same text as the uint overload for the same bit pattern. Both overloads only
		/// cast and forward to GetErrorText.
		/// </summary>
		public static string GetErrorMessage(int Error)
		{
			return GetErrorText((SmartCardResponseCode)Error);
		}

		/// <summary>
		/// Takes the raw uint returned by the WinSCard calls, so SmartCard can pass its stored
		/// iLastError to it directly.
		/// </summary>
		public static string GetErrorMessage(uint Error)
		{
			return GetErrorText((SmartCardResponseCode)Error);
		}

		/// <summary>
		/// There is no case for SCARD_S_SUCCESS, so a success code falls to default and reads as an
		/// unknown error. Several codes share one text: SCARD_E_NOT_READY and SCARD_E_NO_SERVICE,
		/// for example, give the same sentence. Callers cannot tell those codes apart from the
		/// message alone.
		/// </summary>
		private static string GetErrorText(SmartCardResponseCode e)
		{
			switch(e) 
			{
				case SmartCardResponseCode.SCARD_E_CANCELLED:
					return "De actie is geannuleerd.";
				case SmartCardResponseCode.SCARD_E_CANT_DISPOSE:
					return "De kaart maakt verwijdering onmogelijk.";
				case SmartCardResponseCode.SCARD_E_CARD_UNSUPPORTED:
					return "De kaarttype is niet ondersteund.";
				case SmartCardResponseCode.SCARD_E_DUPLICATE_READER:
					return "De kaartlezer is niet uniek.";
				case SmartCardResponseCode.SCARD_E_INSUFFICIENT_BUFFER:
					return "De gedane invoer is te lang.";
				case SmartCardResponseCode.SCARD_E_INVALID_ATR :
					return "Er werd een onjuist attributenwaarde ingegeven.";
				case SmartCardResponseCode.SCARD_E_INVALID_HANDLE:
					return "De handvatwaarde is onjuist.";
				case SmartCardResponseCode.SCARD_E_INVALID_PARAMETER:
					return "Parameterwaarde is foutief.";
				case SmartCardResponseCode.SCARD_E_INVALID_TARGET :
					return "De doelparameter is fout.";
				case SmartCardResponseCode.SCARD_E_INVALID_VALUE:
					return "De parameterwaarde is één van de toegelaten.";
				case SmartCardResponseCode.SCARD_E_NOT_READY:
					return "De kaart is niet beschikbaar.";
				case SmartCardResponseCode.SCARD_E_NOT_TRANSACTED:
					return "De binnenkomende data kon niet verwerkt worden.";
				case SmartCardResponseCode.SCARD_E_NO_MEMORY:
					return "Een poging om geheugen te alloceren is mislukt.";
				case SmartCardResponseCode.SCARD_E_NO_SERVICE:
					return "De kaart is niet beschikbaar.";
				case SmartCardResponseCode.SCARD_E_NO_SMARTCARD:
					return "Er is geen kaart in de lezer geplaatst.";
				case SmartCardResponseCode.SCARD_E_PCI_TOO_SMALL:
					return "Het stelsel voor bewaren informatie laat niet genoeg plaats over voor de verzoekstructuur.";
				case SmartCardResponseCode.SCARD_E_PROTO_MISMATCH:
					return "Het verzonden protocol wordt niet in het stelsel ondersteund.";
				case SmartCardResponseCode.SCARD_E_READER_UNAVAILABLE:
					return "De kaartlezer kan niet worden geopend. Het kan zijn dat een andere applicatie de lezer gebruikt.";
				case SmartCardResponseCode.SCARD_E_READER_UNSUPPORTED:
					return "De kaartlezer is niet ondersteund.";
				case SmartCardResponseCode.SCARD_E_SERVICE_STOPPED:
					return "De kaartdienst is onderbroken.";
				case SmartCardResponseCode.SCARD_E_SHARING_VIOLATION:
					return "De kaartkanaal kon niet bereikt worden vanwege een deling inbreuk.";
				case SmartCardResponseCode.SCARD_E_SYSTEM_CANCELLED:
					return "De kaart service werd beëindigd.";
				case SmartCardResponseCode.SCARD_E_TIMEOUT:
					return "Time-out bereikt.";
				case SmartCardResponseCode.SCARD_E_UNKNOWN_CARD:
					return "De kaartstructuur is onzichtbaar.";
				case SmartCardResponseCode.SCARD_E_UNKNOWN_READER:
					return "De kaartlezerstructuur is nit zichtbaar.";
				case SmartCardResponseCode.SCARD_F_COMM_ERROR:
					return "De kaart is uitgevallen.";
				case SmartCardResponseCode.SCARD_F_INTERNAL_ERROR:
					return "Er is een intern kaartprobleem opgetreden.";
				case SmartCardResponseCode.SCARD_F_UNKNOWN_ERROR:
					return "Een onbekend kaartprobleem is opgedoken.";
				case SmartCardResponseCode.SCARD_F_WAITED_TOO_LONG:
					return "De tijdsspanne is over.";
				case SmartCardResponseCode.SCARD_W_REMOVED_CARD:
					return "De kaart is te vroeg uitgeschakeld.";
				case SmartCardResponseCode.SCARD_W_RESET_CARD:
					return "De kaart is niet gereset geworden.";
				case SmartCardResponseCode.SCARD_W_UNPOWERED_CARD:
					return "De kaart is niet aangesloten op de stroombron.";
				case SmartCardResponseCode.SCARD_W_UNRESPONSIVE_CARD:
					return "De kaart reageert niet op de reset opdracht.";
				case SmartCardResponseCode.SCARD_W_UNSUPPORTED_CARD:
					return "De hardware ondersteunt niet met de configureerbare protocol(len).";
				default:
					return "Een onbekende fout werd ontdekt.";
			}

		}
	}

	/// <summary>
	/// Exception type for smart card failures that can carry the resource manager code.
	/// </summary>
	public class SmartCardException: Exception
	{
		public SmartCardException(string s) : base(s) {}
		/// <summary>
		/// For example, a prefix of "Connect" gives "Connect: " followed by the translated text.
		/// HResult keeps the number, so a handler can branch on the code instead of parsing the
		/// message.
		/// </summary>
		public SmartCardException(string error, int e) : base(error + ": "+ SmartCardError.GetErrorMessage(e)) 
		{
			HResult = e;
		}

		public SmartCardException()
		{
		}
	}
}
