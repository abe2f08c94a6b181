/*
 * Abstract base for a parsed card image. It keeps the card's raw files in Files, keyed by file id,
 * and the typed blocks decoded from them, and it serialises itself to XML or JSON. Raw access runs
 * from Files to GetRawData or GetRawSignature to GetPackedAlignedData. Each of these returns null
 * when the file or its bytes are missing, so callers must check before parsing. The typed fields
 * are public and are set directly or through the two setters, and the getters expose them through
 * ICard and IImage, with the image type always reported as Card.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared{
	using System.Collections;
	using System.IO;
	using System.Xml.Serialization;
	
	public abstract class CardBase : ICard, IImage{

		public enum ECardGeneration {
			Gen1,
			Gen2,
			Combined
		}

		public CardIccIdentification CardICCIdentification;
		public CardChipIdentification CardChipIdentification;
		public SpecificConditions SpecificConditions;
		public Identification Identification;
		public TimeReal CardDownload;
		public CardDrivingLicenceInformation CardDrivingLicenseInfo;
		public CardEventDataBase CardEventData;
		public CardFaultData CardFaultData;
		public CardDriverActivity CardDriverActivity;
		public CardVehiclesUsedBase CardVehiclesUsed;
		public CardPlaceDailyWorkPeriodBase CardPlaceDailyWorkPeriod;
		public CardCurrentUse CardCurrentUsage;
		public CardControlActivityDataRecord CardControlActivityData;
		public ImageFlags ImageFlags;

		/// <summary>
		/// Left out of XML output. Values are cast to CardFile, so only CardFile entries may be
		/// stored here. A missing key makes the non-generic SortedList indexer return null, which
		/// the methods below pass on as a null result.
		/// </summary>
		[XmlIgnore]
		public SortedList Files;

		public string CardNotes;

		public MemoryStream GetRawData (CardFileID id)
		{
			var file = (CardFile) Files [id];
			if (file == null) {
				return null;
			}
			if (file.data == null) {
				return null;
			}
			// Each call wraps the stored array in a new stream starting at position 0, so separate
			// readers never share a read position.
			return new MemoryStream (file.data);
		}

		public MemoryStream GetRawSignature (CardFileID id)
		{
			var file = (CardFile) Files [id];
			if (file == null) {
				return null;
			}
			if (file.signature == null) {
				return null;
			}
			return new MemoryStream (file.signature);
		}

		/// <summary>
		/// Open a packed aligned reader on the specified card file.
		/// </summary>
		/// <returns>The packed aligned data.</returns>
		/// <param name="id">Identifier.</param>
		public PackedAlignedReader GetPackedAlignedData (CardFileID id)
		{
			MemoryStream rawData = GetRawData (id);
			if (null == rawData) {
				return null;
			}
			// The stream is returned as a PackedAlignedReader over the file's data bytes only; the
			// signature is reached through GetRawSignature.
			var packedAlignedReaderStream = new PackedAlignedReaderStream (rawData);
			return packedAlignedReaderStream;
		}

		public void SetCardICCIdentification (CardIccIdentification data)
		{
			CardICCIdentification = data;
		}

		public void SetCardChipIdentification (CardChipIdentification data)
		{
			CardChipIdentification = data;
		}

		public void PopulateFields ()
		{
		}

		public virtual string GetXML (string ns = null)
		{
			return GenericSerialiser.SerialiseObject (ESerialiser.xml, this, ns);
		}

		public virtual string GetJson ()
		{
			return GenericSerialiser.SerialiseObject (ESerialiser.json, this);
		}

		public ImageFlags GetImageFlags ()
		{
			return this.ImageFlags;
		}

		public CardIccIdentification GetCardIccIdentification ()
		{
			return this.CardICCIdentification;
		}

		public CardDrivingLicenceInformation GetCardDrivingLicenceInformation ()
		{
			return this.CardDrivingLicenseInfo;
		}

		public Identification GetIdentification ()
		{
			return this.Identification;
		}

		public EImageType GetImageType ()
		{
			return EImageType.Card;
		}

	}
}
