/*
 * Packs an image's kind, generation, card-in-VU state and a not-recognised marker into one byte of
 * bit flags. The properties read and write single bits. While the Null bit is set, each of the
 * three property getters throws, and AsNull is the only member here that sets that bit. The
 * setters never clear Null, so a value built by AsNull stays unreadable through those getters.
 */
using System;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital
{
    public struct ImageFlags
    {
        /// <summary>
        /// Bits combine freely; e.g. a generation 2 VU image with a card in it is 0x02 | 0x04 |
        /// 0x08 = 0x0E, while 0 reads as a generation 1 card image not in a VU.
        /// </summary>
        [Flags]
        private enum EImageFlags : byte
        {
            Default = 0,
            Null = 0x01,
            Vu = 0x02,
            Gen2 = 0x04,
            CardInVu = 0x08
        }

        private EImageFlags Flags;

        [XmlAttribute]
        public bool CardInVu
        {
            get
            {
                if ((Flags & EImageFlags.Null) == EImageFlags.Null)
                {
                    throw new Exception("This image is not recognised.");
                }
                return ((Flags & EImageFlags.CardInVu) == EImageFlags.CardInVu);
            }
            set
            {
                if (value)
                {
                    Flags |= EImageFlags.CardInVu;
                }
                else
                {
                    // Clearing uses the complement mask so the other bits, including Null, are
                    // kept.
                    Flags &= (EImageFlags)~EImageFlags.CardInVu;
                }
            }
        }

        [XmlAttribute]
        public EGen Generation
        {
            get
            {
                if ((Flags & EImageFlags.Null) == EImageFlags.Null)
                {
                    throw new Exception("This image is not recognised.");
                }
                // A clear Gen2 bit reads as gen1, so a default-constructed value reports
                // generation 1.
                return (Flags & EImageFlags.Gen2) != EImageFlags.Gen2 ? EGen.gen1 : EGen.gen2;
            }
            set
            {
                switch (value)
                {
                    case EGen.gen1:
                        Flags &= (EImageFlags)~EImageFlags.Gen2;
                        break;
                    case EGen.gen2:
                        Flags |= EImageFlags.Gen2;
                        break;
                    default:
                        throw new Exception("Unhandles EGen: " + value);
                }
            }
        }

        [XmlAttribute]
        public EImageType ImageType
        {
            get
            {
                if ((Flags & EImageFlags.Null) == EImageFlags.Null)
                {
                    throw new Exception("This image is not recognised.");
                }
                return (Flags & EImageFlags.Vu) != EImageFlags.Vu ? EImageType.Card : EImageType.VU;
            }
            set
            {
                // Values other than Card and VU fall through with no change and no exception.
                switch (value)
                {
                    case EImageType.Card:
                        Flags &= (EImageFlags)~EImageFlags.Vu;
                        break;
                    case EImageType.VU:
                        Flags |= EImageFlags.Vu;
                        break;
                }
            }
        }

        public static ImageFlags AsNull
        {
            get
            {
                // Starting from default leaves every other bit zero; ToString still works on the
                // result, but each property getter throws.
                ImageFlags value = default(ImageFlags);
                value.Flags = EImageFlags.Default;
                value.Flags |= EImageFlags.Null;
                return value;
            }
        }

        public override string ToString()
        {
            if ((Flags & EImageFlags.Null) == EImageFlags.Null)
            {
                return string.Format("[ImageFlags Null='true']");
            }
            return string.Format("[ImageFlags ImageType='{0}' Generation='{1}' CardInVu='{2}']", ImageType, Generation, CardInVu);
        }

        /// <summary>
        /// Unlike the setters, unknown image types or generations throw here; the card-in-VU bit is
        /// only ever added, since Flags starts at Default.
        /// </summary>
        public ImageFlags(EImageType imgType, EGen gen, bool cardInVu)
        {
            this.Flags = EImageFlags.Default;
            switch (imgType)
            {
                case EImageType.Card:
                    break;
                case EImageType.VU:
                    this.Flags |= EImageFlags.Vu;
                    break;
                default:
                    throw new Exception("Unhanded EImgType: " + imgType);
            }
            switch (gen)
            {
                case EGen.gen1:
                    break;
                case EGen.gen2:
                    this.Flags |= EImageFlags.Gen2;
                    break;
                default:
                    throw new Exception("Unhandled EGen: " + gen);
            }
            if (cardInVu)
            {
                this.Flags |= EImageFlags.CardInVu;
            }
        }
    }
}
