/*
 * Reads and holds three AES keys stored back to back, in order 128, 192, 256. Each key is a length
 * byte followed by a fixed-width field whose width in bytes is the key size divided by 8: 128
 * gives 16, 192 gives 24, 256 gives 32. The read length and trimmed string are kept and shown by
 * ToString.
 */
namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class AESKey
    {
        public AES128Key Aes128Key;
        public AES192Key Aes192Key;
        public AES256Key Aes256Key;

        public AESKey()
        {
        }

        /// <summary>
        /// Order matters: each key starts where the previous one's fixed-width field ends, for
        /// 1+16, 1+24 and 1+32 bytes.
        /// </summary>
        public static AESKey Read(PackedAlignedReader r)
        {
            AESKey aesKey = new AESKey();
            aesKey.Aes128Key = Gen2.AES128Key.Read(r);
            aesKey.Aes192Key = Gen2.AES192Key.Read(r);
            aesKey.Aes256Key = Gen2.AES256Key.Read(r);
            return aesKey;
        }

        /// <summary>
        /// Each key must be set, since ToString is called on all three.
        /// </summary>
        public override string ToString()
        {
            return string.Format("[AESKey AES128Key='{0}', AES192Key='{1}', AES256Key='{2}']",
                                 Aes128Key.ToString(), Aes192Key.ToString(), Aes256Key.ToString());
        }
    }

    public class AES128Key
    {
        [System.Xml.Serialization.XmlAttribute]
        public byte Length;
        [System.Xml.Serialization.XmlAttribute]
        public string Val;

        public AES128Key()
        {
        }

        public static AES128Key Read(PackedAlignedReader r)
        {
            // The length byte comes first and is passed with the field width of 16.
            var length = r.ReadByte();
            string val = r.ReadString(16, length);
            return new AES128Key(length, val);
        }

        /// <summary>
        /// Trim drops leading and trailing whitespace; a null string throws here.
        /// </summary>
        public AES128Key(byte newLength, string newAES128Key)
        {
            this.Length = newLength;
            this.Val = newAES128Key.Trim();
        }
        public override string ToString()
        {
            return string.Format("[AES128Key length='{0}' val='{1}']",
                                 Length, Val);
        }
    }

    public class AES192Key
    {
        [System.Xml.Serialization.XmlAttribute]
        public byte Length;
        [System.Xml.Serialization.XmlAttribute]
        public string Val;

        public AES192Key()
        {
        }

        public static AES192Key Read(PackedAlignedReader r)
        {
            // Same layout as the 128-bit key, but with a 24-byte field.
            var length = r.ReadByte();
            var val = r.ReadString(24, length);
            return new AES192Key(length, val);
        }

        public AES192Key(byte newLength, string newAES192Key)
        {
            this.Length = newLength;
            this.Val = newAES192Key.Trim();
        }

        public override string ToString()
        {
            return string.Format("[AES192Key length='{0}' val='{1}']",
                       Length, Val);
        }
    }

    public class AES256Key
    {
        [System.Xml.Serialization.XmlAttribute]
        public byte Length;

        [System.Xml.Serialization.XmlAttribute]
        public string Val;

        public AES256Key()
        {
        }

        public static AES256Key Read(PackedAlignedReader r)
        {
            var length = r.ReadByte();
            // The field is 32 bytes wide for the 256-bit key.
            var val = r.ReadString(32, length);
            return new AES256Key(length, val);
        }

        public AES256Key(byte newLength, string newAES256Key)
        {
            this.Length = newLength;
            this.Val = newAES256Key.Trim();
        }

        public override string ToString()
        {
            return string.Format("[AES256Key length='{0}' val='{1}']",
                       Length, Val);
        }
    }
}
