/*
 * Describes one file on a smart card: a two-byte identifier, a name, whether it carries a
 * signature and of what length, and its size limits. Three constructor forms cover a fixed size, a
 * size built from repeated items (optionally grouped), and a TLV record bounded by a minimum and
 * maximum length. Any field a form doesn't set stays zero or false. SetItemCount is the only
 * member that changes a definition after construction.
 */
namespace TM.Tacho.Card
{
	/// <summary>
	/// Providfes a definition on a card structure.
	/// Used to identify files on the card structure and defined maximum data lengths
	/// </summary>
	public class CardFileDefinition
	{
		private string fileName;
		private byte[] fileID;
		private bool isSignature;
		private int signatureLength;
		private int length;
		private int lengthFixed;
		private int itemLength;
		private int itemCount;
		private int groupCount;
		// tlv
		private bool isTLV;
		private int lengthMin;

		/// <summary>
		/// Fixed-size form: MaxLength and FixedSize both get fixedSize, while ItemSize and
		/// ItemCount are 0.
		/// </summary>
		public CardFileDefinition(string name, byte fileid1, byte fileid2, bool signature, int signatureLength, int fixedSize) : this(name, fileid1, fileid2, signature, signatureLength, fixedSize, fixedSize, 0, 0)
		{
		}

		public CardFileDefinition(string name, byte fileid1, byte fileid2, bool signature, int signatureLength, int fixedSize, int maxlength, int itemSize, int itemCount)
		{
			this.fileName = name;
			this.fileID = new byte[] { fileid1, fileid2 };
			this.length = maxlength;
			this.isSignature = signature;
			this.signatureLength = signatureLength;
			this.lengthFixed = fixedSize;
			
			this.itemLength = itemSize;
			this.itemCount = itemCount;
		}

		/// <summary>
		/// Same as the item form, but also records groupCount, which the other forms leave at 0.
		/// </summary>
		public CardFileDefinition(string name, byte fileid1, byte fileid2, bool signature, int signatureLength, int fixedSize, int maxlength, int itemSize, int itemCount, int groupCount)
		{
			this.fileName = name;
			this.fileID = new byte[] { fileid1, fileid2 };
			this.length = maxlength;
			this.isSignature = signature;
			this.signatureLength = signatureLength;
			this.lengthFixed = fixedSize;

			this.itemLength = itemSize;
			this.itemCount = itemCount;
			this.groupCount = groupCount;
		}
		/// <summary>
		/// TLV form: FixedSize, ItemSize, ItemCount and GroupCount stay 0, so only MinLength and
		/// MaxLength bound the size.
		/// </summary>
		public CardFileDefinition(string name, byte fileid1, byte fileid2, bool signature, int signatureLength, int minLength, int maxlength, bool isTLV)
		{
			this.fileName = name;
			this.fileID = new byte[] { fileid1, fileid2 };
			this.isSignature = signature;
			this.signatureLength = signatureLength;

			this.lengthMin = minLength;
			this.length = maxlength;
			this.isTLV = isTLV;
		}
		public string Name
		{
			get
			{
				return fileName;
			}
		}
		public byte[] FileID
		{
			get
			{
				return fileID;
			}
		}
		public int MaxLength
		{
			get
			{
				return length;
			}
		}

		public bool Signature
		{
			get
			{
				return isSignature;
			}
		}
		public int SignatureLength
		{
			get
			{
				return signatureLength;
			}
		}

		public int FixedSize
		{
			get
			{
				return this.lengthFixed;
			}
		}
		public int ItemSize
		{
			get
			{
				return this.itemLength;
			}
		}
		public int ItemCount
		{
			get
			{
				return this.itemCount;
			}
		}
		public int GroupCount
		{
			get
			{
				return this.groupCount;
			}
		}
		public bool IsTLV
		{
			get
			{
				return this.isTLV;
			}
		}
		public int MinLength
		{
			get
			{
				return this.lengthMin;
			}
		}
		/// <summary>
		/// Hex form of FileID with two uppercase digits per byte; for example, bytes 0x05 and 0x0A
		/// give "050A".
		/// </summary>
		public string FileName
		{
			get
			{
				string filename = string.Empty;
				foreach (byte b in this.fileID)
				{
					filename += b.ToString("X").PadLeft(2, '0');
				}
				return filename;
			}
		}

		public void SetItemCount(int count)
		{
			this.itemCount = count;
		}
	}
}
