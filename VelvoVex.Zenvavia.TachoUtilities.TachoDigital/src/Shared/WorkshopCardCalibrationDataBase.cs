namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	using System.Collections.Generic;
	using System.Xml.Serialization;

	/// <summary>
	/// Summary description for WorkshopCardCalibrationDataBase.
	/// </summary>
	public class WorkshopCardCalibrationDataBase
    {
        #region Public Fields

        /// <summary>
        /// CalibrationTotalNumber
        /// </summary>
        [XmlAttribute]
        public ushort CalibrationTotalNumber;

        /// <summary>
        /// CalibrationPointerNewestRecord
        /// </summary>
        [XmlAttribute]
        public byte CalibrationPointerNewestRecord;

        /// <summary>
        /// CalibrationRecords
        /// </summary>
        public List<WorkshopCardCalibrationRecordBase> CalibrationRecords;
        #endregion

        #region Constructors
        /// <summary>
		/// Constructor
		/// </summary>
		public WorkshopCardCalibrationDataBase()
			: base()
		{
			// The list is created empty here so callers and serialisers never find it null, even
			// when no records are read.
			CalibrationRecords = new List<WorkshopCardCalibrationRecordBase>();
        }
        #endregion

        #region Public Methods - IReadable
        /// <summary>
		/// Read
		/// </summary>
		/// <param name="r">
		/// A <see cref="PackedAlignedReader"/>
		/// </param>
		public virtual void Read(PackedAlignedReader r, int noOfRecords)
		{
			// Reads only the total count and newest-record pointer; noOfRecords is not used here.
			CalibrationTotalNumber = r.ReadUInt16();
			CalibrationPointerNewestRecord = r.ReadByte();
		}
		#endregion
	}
}
