/*
 * Packs what kind of image this is into one byte of bit flags: card or vehicle unit, Gen1 or Gen2,
 * whether a card was read inside a VU, and a Null marker for an unrecognised image. The public
 * properties read and write single bits. Every getter throws while the Null bit is set, so AsNull
 * values can only be printed with ToString. The all-zero default reads as a Gen1 card not in a VU.
 */
using System;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital
{
    public struct ImageFlags
    {
        [Flags]
        private enum EImageFlags : byte
        {
            Default = 0,
            Null = 1,
            Vu = 2,
            Gen2 = 4,
            CardInVu = 8
        }

        /// <summary>
        /// The only stored state. Being private, it is not serialised itself; the three attribute
        /// properties carry it instead.
        /// </summary>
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

                return (Flags & EImageFlags.CardInVu) == EImageFlags.CardInVu;
            }
            // Setters neither check nor clear the Null bit, so setting a property on an AsNull
            // value leaves its getters still throwing.
            set
            {
                if (value)
                {
                    Flags |= EImageFlags.CardInVu;
                }
                else
                {
                    Flags &= ~EImageFlags.CardInVu;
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

                return ((Flags & EImageFlags.Gen2) == EImageFlags.Gen2) ? EGen.gen2 : EGen.gen1;
            }
            set
            {
                switch (value)
                {
                    case EGen.gen1:
                        Flags &= ~EImageFlags.Gen2;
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

                return ((Flags & EImageFlags.Vu) == EImageFlags.Vu) ? EImageType.VU : EImageType.Card;
            }
            // Values other than Card and VU are ignored here and leave the bit unchanged, while
            // the constructor throws for them.
            set
            {
                switch (value)
                {
                    case EImageType.Card:
                        Flags &= ~EImageFlags.Vu;
                        break;
                    case EImageType.VU:
                        Flags |= EImageFlags.Vu;
                        break;
                }
            }
        }

        /// <summary>
        /// Returns flags with only the Null bit set, marking an image that was not recognised.
        /// </summary>
        public static ImageFlags AsNull
        {
            get
            {
                ImageFlags r = new ImageFlags();
                r.Flags = EImageFlags.Default;
                r.Flags |= EImageFlags.Null;
                return r;
            }
        }

        public override string ToString()
        {
            // Null is checked first because the getters used below would throw for it.
            if ((Flags & EImageFlags.Null) == EImageFlags.Null)
            {
                return string.Format("[ImageFlags Null='true']");
            }

            return string.Format("[ImageFlags ImageType='{0}' Generation='{1}' CardInVu='{2}']", ImageType, Generation, CardInVu);
        }

        /// <summary>
        /// Starts from Default and ORs in one bit per argument. For example, (VU, gen2, true) gives
        /// 2|4|8 = 14.
        /// </summary>
        public ImageFlags(EImageType imgType, EGen gen, bool cardInVu)
        {
            Flags = EImageFlags.Default;

            switch (imgType)
            {
                case EImageType.Card:
                    break;
                case EImageType.VU:
                    Flags |= EImageFlags.Vu;
                    break;
                default:
                    throw new Exception("Unhanded EImgType: " + imgType);
            }


            switch (gen)
            {
                case EGen.gen1:
                    break;
                case EGen.gen2:
                    Flags |= EImageFlags.Gen2;
                    break;
                default:
                    throw new Exception("Unhandled EGen: " + gen);
            }

            if (cardInVu)
            {
                Flags |= EImageFlags.CardInVu;
            }
        }
    }
}
