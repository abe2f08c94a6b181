/*
 * Holds one Gen2 record of a data download. After the shared base fields it reads the card number
 * and generation, then the company or workshop name. Records order by downloading time.
 */
using System;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	public class VuDownloadActivityData : Shared.VuDownloadActivityDataBase, Shared.IReadable, IComparable<VuDownloadActivityData>
	{
		public Shared.FullCardNumberAndGeneration FullCardNumberAndGeneration;
		public Shared.Name CompanyOrWorkshopName;

		public override void Read(PackedAlignedReader r)
		{
			// The card number is read before the name, both after the base fields, matching the
			// stream order.
			base.Read(r);

			FullCardNumberAndGeneration = Shared.FullCardNumberAndGeneration.Read(r);
			CompanyOrWorkshopName = Shared.Name.Read(r);
		}

		public override string ToString()
		{
			return
				string.Format("[VuDownloadActivityData: DownloadingTime={0}, FullCardNumberAndGeneration={1}, CompanyOrWorkshopName={2}]",
							  new Object[] { DownloadingTime.ToString(), FullCardNumberAndGeneration.ToString(), CompanyOrWorkshopName.ToString() }
							 );
		}

        public int CompareTo(VuDownloadActivityData other)
        {
            // Records with a null downloading time sort first.
            return Nullable.Compare<DateTime>(DownloadingTime.Time, other.DownloadingTime.Time);
        }
    }
}
