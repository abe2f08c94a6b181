/*
 * Opens a raw card or vehicle unit download image and pulls out a few identifying fields. A driver
 * card gives names, card number, birth date and licence details; a vehicle unit gives registration
 * number, registration nation and vehicle identification number. All work happens in the
 * constructor, which builds the image through ImageFactory and picks a branch by image type and
 * generation; the getters only expose what was stored. Any parse failure leaves the type
 * unsupported, except the missing-overview and missing-technical-data exceptions, which reach the
 * caller.
 */
using System;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Factory;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using System.IO;


namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.ParseHeader {

	public class ParseHeader {

		/// <summary>
		/// card and vu mark a recognised image; unsupported is the default and the result of any
		/// failure swallowed in Extract.
		/// </summary>
		public enum EHeaderType
			{
			card,
			vu,
			unsupported
			}

		/// <summary>
		/// Characters stripped from both ends of a registration before it is filtered.
		/// </summary>
		static string trimChars = "- ";

		readonly byte[]		_cardImg;
		EHeaderType			_eDataType = EHeaderType.unsupported;
		ImageFlags			_imageFlags;
		string				_driverCName = string.Empty;
		string				_driverSName = string.Empty;
		string				_driverCardNo = string.Empty;
		DateTime			_driverDOB;
		string				_licenceNumber = string.Empty;
		string				_licenceAuthority = string.Empty;
		/// <summary>
		/// Stays null unless a card with licence information sets it.
		/// </summary>
		int?				_licenceNation	= null;
		/// <summary>
		/// Remains 0 when a Gen2 unit has no installation calibration record.
		/// </summary>
		byte				_regNation = 0;
		string				_regNo = string.Empty;
		string				_vin = string.Empty;

		public EHeaderType DataType { get { return _eDataType; } }
		public ImageFlags ImageFlags { get { return _imageFlags; } }
		public string DriverCName { get { return _driverCName; } }
		public string DriverSName { get { return _driverSName; } }
		public string DriverCardNo { get { return _driverCardNo; } }
		public DateTime DriverDOB { get { return _driverDOB; } }
		public string LicenceNumber { get { return _licenceNumber; } }
		public string LicenceAuthority { get { return _licenceAuthority; } }
		public int? LicenceNation { get { return _licenceNation; } }
		public byte RegNation { get { return _regNation; } }
		public string RegNo { get { return _regNo; } }
		public string Vin { get { return _vin; } }



		/// <summary>
		/// Parsing happens here at once. Only the two missing-section exceptions escape; any other
		/// failure shows as DataType unsupported.
		/// </summary>
		public ParseHeader (byte[] cardImg)
			{
			_cardImg = cardImg;
			Extract ();
			}



		void Extract ()
			{
			try
				{
				DriverCard driverCardGen1 = null;
				VU vuGen1 = null;
				Gen2.VU vuGen2 = null;
				using (Stream stream = new MemoryStream (_cardImg))
					{
					PackedAlignedReader bitstream = new PackedAlignedReaderStream (stream);

					// The factory also fills the image flags, whose type and generation choose the
					// branch below and the cast applied to image.
					IImage image = ImageFactory.CreatePOCO (bitstream, out _imageFlags);

					switch (_imageFlags.ImageType)
						{
						case EImageType.Card:
							_eDataType = EHeaderType.card;
							switch (_imageFlags.Generation)
								{
								case EGen.gen1:
									driverCardGen1 = (DriverCard)image;
									break;
								case EGen.gen2:
									// A Gen2 card image still carries its Gen1 application, and
									// only that part is used for the driver fields.
									CombinedCard combinedCard = (CombinedCard)image;
									driverCardGen1 = (DriverCard)combinedCard.G1Card;
									break;
								default:
									throw new Exception ("Unhandled EGen: '" + _imageFlags.Generation + "'");
								}

							ExtractDriversFields (driverCardGen1);
							// Returning skips the final assignment that marks the data
							// unsupported; an image type with no case falls through to it.
							return;

						case EImageType.VU:
							_eDataType = EHeaderType.vu;
							switch (_imageFlags.Generation)
								{
								case EGen.gen1:
									vuGen1 = (VU)image;
									ExtractVuFields (vuGen1);
									break;
								case EGen.gen2:
									vuGen2 = (Gen2.VU)image;
									ExtractVuFields (vuGen2);
									break;
								default:
									throw new Exception ("Unhandled EGen: '" + _imageFlags.Generation + "'");
								}
							return;
						}
					}
				}
			catch (ExceptionNoTechnicalTrep)
				{
				// Passed on so a caller can tell a unit image lacking a needed section from one
				// that failed to parse.
				throw;
				}
			catch (ExceptionNoOverviewTrep)
				{
				throw;
				}
			catch
				{
				// Every other failure is swallowed. Fields set before it keep their values, but
				// the type is then reported as unsupported.
				; // Nothing
				}
			_eDataType = EHeaderType.unsupported;
			}



		public override string ToString ()
			{
			switch (_eDataType)
				{
				case EHeaderType.unsupported:
					return string.Format ("[ParseHeader type='unsupported']");

				case EHeaderType.card:
					// The birth date is written as year-month-day.
					return string.Format ("[ParseHeader type='card' gen='{0}' cname='{1}' sname='{2}' cardNo='{3} dob='{4}' lNo='{5}' lAuth='{6}' lNation='{7}']",
											_imageFlags.Generation, _driverCName, _driverSName, _driverCardNo,
											_driverDOB.ToString ("yyyy-MM-dd"), _licenceNumber, _licenceAuthority, _licenceNation);

				case EHeaderType.vu:
					return string.Format ("[ParseHeader type='vu' gen='{0}' regNo='{1}' regNation='{2}' vin='{3}']",
											_imageFlags.Generation, _regNo, _regNation, _vin);

				default:
					throw new Exception ("Unhandled data type: '" + _eDataType.ToString () + "'");
				}
			}



		void ExtractDriversFields (DriverCard card)
			{
			// The cast assumes a Gen1 driver card identification; anything else throws, and
			// Extract turns that into unsupported.
			DriverCardHolderIdentification driverCardHolderInfo = ((DriverCardIdentification)card.Identification).DriverCardHolderIdentification;

			_driverCardNo = card.Identification.CardIdentification.CardNumber.Val;
			_driverSName = CleanName (driverCardHolderInfo.CardHolderName.HolderSurname.Val);
			_driverCName = CleanName (driverCardHolderInfo.CardHolderName.HolderFirstNames.Val);
			// An impossible date, such as month 13, makes the DateTime constructor throw, which
			// likewise ends as unsupported.
			_driverDOB = new DateTime (Convert.ToInt32 (driverCardHolderInfo.CardHolderBirthDate.Year.Val),
										Convert.ToInt32 (driverCardHolderInfo.CardHolderBirthDate.Month.Val), 
										Convert.ToInt32 (driverCardHolderInfo.CardHolderBirthDate.Day.Val));

			
			CardDrivingLicenceInformation licInfo = card.CardDrivingLicenseInfo;
			// Licence data is optional; without it the licence strings stay empty and the nation
			// stays null.
			if (licInfo != null)
				{
				_licenceNumber = licInfo.DrivingLicenceNumber;
				_licenceAuthority = licInfo.DrivingLicenceIssuingAuthority.Val;
				_licenceNation = (int)(licInfo.DrivingLicenceIssuingNation.Val);
				}
			}



		void ExtractVuFields (VU vuGen1)
			{
			// Without an overview no registration can be read, so a dedicated exception replaces
			// the unsupported result.
			VuTrepOverview overview = (VuTrepOverview)GetVuTrepGen1 (vuGen1, typeof (VuTrepOverview));
			if (overview == null)
				throw new ExceptionNoOverviewTrep ();

			// Gen1 units take the nation straight from the overview, while Gen2 units take it from
			// calibration records.
			_regNation = (byte)overview.VehicleRegistrationIdentification.VehicleRegistrationNation.Val;
			_regNo = FilterVehCode (overview.VehicleRegistrationIdentification.VehicleRegistrationNumber.Val);
			_vin = overview.VehicleIdentificationNumber.Trim ();
			}



		void ExtractVuFields (Gen2.VU vuGen2)
			{
			Gen2.VuTrepOverview overview = (Gen2.VuTrepOverview)GetVuTrepGen2 (vuGen2, typeof (Gen2.VuTrepOverview));
			if (overview == null)
				throw new ExceptionNoOverviewTrep ();

			// Only the first entry of each Gen2 array is used.
			_regNo = FilterVehCode (overview.VuVehicleRegistrationNumberArray.Records[0].Val);
			_vin = overview.VehicleIdentificationNumberRecordArray.Records[0];
			// Must follow the registration read, because a missing calibration list throws with
			// _regNo in the exception.
			_regNation = GetRegNationFromCalibration (vuGen2);
			}

		/// <summary>
		/// Scans calibration records in stored order and returns the nation of the first one whose
		/// purpose is installation, or 0 if there is none. A missing or empty list throws instead.
		/// </summary>
		byte GetRegNationFromCalibration (Gen2.VU vu)
			{
			Gen2.VuTrepTechnicalData technicalTrep = (Gen2.VuTrepTechnicalData)GetVuTrepGen2 (vu, typeof (Gen2.VuTrepTechnicalData));

			if (technicalTrep == null || technicalTrep.VuCalibrationRecordArray == null || technicalTrep.VuCalibrationRecordArray.Records == null || technicalTrep.VuCalibrationRecordArray.Records.Count == 0)
				throw new ExceptionNoTechnicalTrep (_regNo);

			foreach (Gen2.VuCalibrationRecord calibration in technicalTrep.VuCalibrationRecordArray.Records)
				{
				if (calibration.CalibrationPurpose.Val == CalibrationPurposeCode.Installation)
					return (byte)calibration.VehicleRegistrationIdentification.VehicleRegistrationNation.Val;
				}
				
			return 0;
			}



		/// <summary>
		/// Returns the first section whose runtime type equals the requested type exactly; a
		/// subclass does not match, and null means none was found.
		/// </summary>
		static Gen2.VuTrep GetVuTrepGen2 (Gen2.VU vu, Type type)
			{
			if (vu == null)
				throw new Exception ("VU object is null");

			if (vu.VuTreps == null)
				throw new Exception ("VU.VuTreps is null");

			foreach (Gen2.VuTrep trep in vu.VuTreps)
				{
				if (trep.GetType() == type)
					return trep;
				}
			return null;
			}

		/// <summary>
		/// Same exact-type search as GetVuTrepGen1, but without its null checks on the unit or its
		/// section list.
		/// </summary>
		VuTrep GetVuFile (VU vu, Type type)
		{
			foreach (VuTrep trep in vu.VuTreps)
			{
				if (trep.GetType () == type)
					return trep;
			}
			return null;
		}


		static VuTrep GetVuTrepGen1 (VU vu, Type type)
			{
			if (vu == null)
				throw new Exception ("VU object is null");

			if (vu.VuTreps == null)
				throw new Exception ("VU.VuTreps is null");

			foreach (VuTrep trep in vu.VuTreps)
				{
				if (trep.GetType () == type) {
					return trep;
				}

				}
			return null;
			}



		/// <summary>
		/// Trims the name, then capitalises the first letter of each space-separated word and
		/// lowercases the rest; for example, ' ALPHA BETA-GAMMA ' becomes 'Alpha Beta-gamma'.
		/// </summary>
		static string CleanName (string name)
			{
			string outStr = string.Empty;
			bool first = true;
			string workStr = name.Trim ();
			for (int i = 0; i < workStr.Length; i++) {

				char c = workStr [i];

				if (first) {
					outStr += c.ToString ().ToUpper ();
					first = false;
				} else {
					outStr += c.ToString ().ToLower ();
				}
				// Only a space starts a new word; hyphens and other separators do not.
				if (c.ToString () == " ")
					first = true;
			}

			return outStr;
			}



		/// <summary>
		/// Normalises a registration to uppercase letters, digits and hyphens. For example, ' ab
		/// 12-cd ' is trimmed to 'AB 12-CD', and dropping the inner space gives 'AB12-CD'.
		/// </summary>
		static string FilterVehCode (string sReg)
			{
			// Null is rejected, but an empty string comes back as empty.
			if (sReg == null)
				throw new Exception ("null reg passed.");

			if (sReg == string.Empty)
				return string.Empty;

			// Leading and trailing hyphens and spaces go first, so only inner hyphens survive the
			// filter.
			sReg = sReg.ToUpper ().Trim (trimChars.ToCharArray ());

			string outStr = string.Empty;
			foreach (char c in sReg) {
				if (c >= 'A' && c <= 'Z') {
					outStr += c.ToString ();
					continue;
				}

				if (c >= '0' && c <= '9') {
					outStr += c.ToString ();
					continue;
				}

				if (c == '-') {
					outStr += c.ToString ();
					continue;
				}
			}

			// A non-empty input with no kept characters, such as '***', is rejected.
			if (outStr == string.Empty)
				throw new Exception ("Bad reg no: '" + sReg + "'");

			return outStr;
			}

	}

}
