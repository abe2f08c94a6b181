/*
 * Reads one downloaded data file at construction and records a summary of it: which sections it
 * holds, how many activity days it has, the newest date seen, a name and a card number. The
 * constructor calls PrepareData, which peeks at the first two bytes to choose between the vehicle
 * unit reader and the driver card reader. The vehicle unit reader detects the data generation and
 * walks every section. A card download section inside it hands off to the matching
 * ReadDriverCardIntern overload. The results go into the base class fields, which the inherited
 * properties and ConstructFileName read.
 */
using System;
using System.IO;
using Zenvavia.VUTools;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Factory;
using TM.Settings;
using System.Linq;
using TM.Objects.Tacho;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using Gen1 = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
using Gen2 = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2;

namespace Zenvavia.VUTools
{
   public class VUDeviceFile : VUDeviceBaseFile
   {
      private string _fileName;
      private bool _archiveFlag = false;
      private string _cardNumber = string.Empty;
      /// <summary>
      /// Starts at DateTime.MinValue, so the first dated record always wins the later-than
      /// comparisons.
      /// </summary>
      private DateTime _lastActivity = DateTime.MinValue;

      /// <summary>
      /// All parsing happens here, so a missing file makes the constructor throw
      /// FileNotFoundException.
      /// </summary>
      public VUDeviceFile(string fileName)
      {
         _fileName = fileName;
         PrepareData();
      }

      private void PrepareData()
      {
          try
          {
              //Is File here?
              if (!File.Exists(_fileName))
                  throw new FileNotFoundException("Missing VUFile", _fileName);

              //IS current File Archived?
              if (File.GetAttributes(_fileName) == FileAttributes.Archive)
                  _archiveFlag = true;

              //Read the fileheader bytes
              FileStream stream = new FileStream(_fileName, FileMode.Open, FileAccess.Read);
              // ReadByte returns -1 at end of file, which the cast turns into 0xFF, so a file of
              // zero or one byte fails the test below and goes to the driver card reader.
              byte byte1 = (byte)stream.ReadByte();
              byte byte2 = (byte)stream.ReadByte();
              stream.Close();

              // The vehicle unit path needs 0x76 first and anything but 0x06 second: 0x76 0x01
              // goes to ReadVUGen1File, while 0x76 0x06, or any other first byte, goes to
              // ReadDriverCardFile.
              if (byte1 == 0x76 && byte2 != 0x06)
              {
                  //This is a VU File
                  ReadVUGen1File();
              }
              else
              {
                  //This is a Driver Card File
                  ReadDriverCardFile();
              }
          }
          catch (Exception ex)
          {
              throw ex;
          }
      }

      /// <summary>
      /// Handles both generations; the branch is chosen by ImageFlags.Generation.
      /// </summary>
      private void ReadVUGen1File()
      {
          FileStream createFileStream = new FileStream(this._fileName, FileMode.Open, FileAccess.Read);
          byte[] buffer = new byte[createFileStream.Length];
          createFileStream.Read(buffer, 0, (int)createFileStream.Length);
          createFileStream.Close();

          PackedAlignedReaderStream reader = new PackedAlignedReaderStream(new MemoryStream(buffer));
          ImageFlags flags = default(ImageFlags);
          // CreatePOCO fills flags through the ref argument; the stream is then rewound so that
          // the full VU.Read starts at the first byte, however far detection read.
          ImageFactory.CreatePOCO(reader, ref flags);
          reader.Position = 0;
          // Any generation other than Gen1 is read with the Gen2 types.
          if (flags.Generation == EGen.Gen1)
          {

              Gen1.VU importObject = Gen1.VU.Read(flags, reader, true);
              foreach (Gen1.VuTrep item in importObject.VuTreps)
              {
                  if (item is Gen1.VuTrepCardDownload)
                  {
                      Gen1.VuTrepCardDownload downLoad = (Gen1.VuTrepCardDownload)item;
                      ReadDriverCardIntern((Gen1.DriverCard)downLoad.Card);
                      // Returning here skips the VehicleUnit assignment at the end, so the file
                      // keeps the DriverCard type and the holder name replaces any registration
                      // read from an earlier overview; flags already set by earlier sections stay
                      // set.
                      return;
                  }
                  else if (item is Gen1.VuTrepOverview)
                  {
                      _overview = true;
                      Gen1.VuTrepOverview ov = (Gen1.VuTrepOverview)item;
                      // Assigns the overview time outright instead of taking a maximum, so it
                      // replaces any date that earlier sections produced; activity sections that
                      // come after it can only raise it.
                      _vehicleNumber = tmFunctions.VehicleRegNoFilter(ov.VehicleRegistrationIdentification.VehicleRegistrationNumber.Val);
                      if (ov.CurrentDateTime.Time != null)
                      {
                          _lastActivity = ov.CurrentDateTime.Time.Value;
                      }
                  }
                  else if (item is Gen1.VuTrepActivities)
                  {
                      // The reader hands each downloaded day on inside a VuTrepActivities.
                      foreach (Gen1.VuTrepActivity act in (Gen1.VuTrepActivities)item)
                      {
                          // Counts every activity day, including days whose date is missing.
                          _activities++;

                          if (act.DateOfDayDownloaded.Time != null)
                          {
                              if (act.DateOfDayDownloaded.Time > _lastActivity)
                                  _lastActivity = (DateTime)act.DateOfDayDownloaded.Time;
                          }
                      }
                  }
                  else if (item is Gen1.VuTrepDetailedSpeed)
                  {
                      _speed = true;
                  }
                  else if (item is Gen1.VuTrepEventsFaults)
                  {
                      _eventsFaults = true;
                  }
                  else if (item is Gen1.VuTrepTechnicalData)
                  {
                      _technical = true;
                  }
              }
              // A file whose only section is the overview gets the special kind, and
              // ConstructFileName then gives its name the VDO prefix; an overview plus an
              // activities section gives VehicleUnit instead.
              if (importObject.VuTreps.Count == 1 && _overview)
              {
                  this._vdoAddtional = true;
                  this._fileType = VUDeviceFileType.VDOSpecial;
                  return;
              }

          }
          else
          {

              Gen2.VU importObject = Gen2.VU.Read(flags, reader, true);
              foreach (Gen2.VuTrep item in importObject.VuTreps)
              {
                  if (item is Gen2.VuTrepCardDownload)
                  {
                      Gen2.VuTrepCardDownload downLoad = (Gen2.VuTrepCardDownload)item;
                      ReadDriverCardIntern((VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.DriverCard)downLoad.Card);
                      return;
                  }
                  else if (item is Gen2.VuTrepOverview)
                  {
                      _overview = true;
                      Gen2.VuTrepOverview ov = (Gen2.VuTrepOverview)item;
                      // Uses only the first registration record and the first current-time record.
                      VehicleRegistrationNumber regNo = ov.VuVehicleRegistrationNumberArray.Records[0];
                      _vehicleNumber = tmFunctions.VehicleRegNoFilter(regNo.Val);
                      if (ov.CurrentDateTimeRecordArray.Records.Count > 0)
                      {
                          TimeReal timeReal = ov.CurrentDateTimeRecordArray.Records[0];
                          if (timeReal.Time != null)
                          {
                              _lastActivity = timeReal.Time.Value;
                          }
                      }
                  }
                  else if (item is Gen2.VuTrepActivities)
                  {
                      foreach (Gen2.VuTrepActivity act in (Gen2.VuTrepActivities)item)
                      {
                          _activities++;

                          if (act.DateOfDayDownloadedRecordArray.Records.Count > 0)
                          {
                              // Takes the last date record of each activity day, and that date
                              // raises _lastActivity only when it is later than the value so far.
                              TimeReal timeReal = act.DateOfDayDownloadedRecordArray.Records.Last();
                              if (timeReal != null && timeReal.Time != null)
                              {
                                  if (timeReal.Time.Value > _lastActivity)
                                      _lastActivity = (DateTime)timeReal.Time;
                              }
                          }
                      }
                  }
                  else if (item is Gen2.VuTrepDetailedSpeed)
                  {
                      _speed = true;
                  }
                  else if (item is Gen2.VuTrepEventsFaults)
                  {
                      _eventsFaults = true;
                  }
                  else if (item is Gen2.VuTrepTechnicalData)
                  {
                      _technical = true;
                  }
              }
              if (importObject.VuTreps.Count == 1 && _overview)
              {
                  this._vdoAddtional = true;
                  this._fileType = VUDeviceFileType.VDOSpecial;
                  return;
              }
          }
          
        // Reached only when no card download section returned early and the single-overview case
        // did not apply.
        this._fileType = VUDeviceFileType.VehicleUnit;
      }

    
      private void ReadDriverCardFile()
      {
          FileStream createFileStream = new FileStream(this._fileName, FileMode.Open, FileAccess.Read);
          byte[] buffer = new byte[createFileStream.Length];
          createFileStream.Read(buffer, 0, (int)createFileStream.Length);
          createFileStream.Close();
          // Always parses into the Gen1 card type, so a card file read directly always takes the
          // Gen1 overload.
          VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.DriverCard driverCardImage = DriverCardImage.ParseDriverCard(buffer);
          ReadDriverCardIntern(driverCardImage);
      }
      /// <summary>
      /// The overload is picked by the static card type at each call site, and both do the same
      /// work. The holder's first names and surname go into _vehicleNumber, which FriendlyName
      /// returns, the card number feeds CardVINNumber, and _lastActivity becomes the latest daily
      /// record date. With no dated records it keeps its earlier value, which is DateTime.MinValue
      /// for a card file read directly.
      /// </summary>
      private void ReadDriverCardIntern(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.DriverCard driver)
      {
          _driverCard = true;
          _fileType = VUDeviceFileType.DriverCard;

          var id = (DriverCardIdentification)driver.Identification;
          _vehicleNumber = tmFunctions.CleanName(id.DriverCardHolderIdentification.CardHolderName.HolderFirstNames.Val + " " + id.DriverCardHolderIdentification.CardHolderName.HolderSurname.Val);
          _cardNumber = driver.Identification.CardIdentification.CardNumber.Val;
          foreach (CardActivityDailyRecord item in driver.CardDriverActivity.ActivityDailyRecords)
          {
             if (item.ActivityRecordDate.Time != null)
             {
                if (item.ActivityRecordDate.Time > _lastActivity)
                   _lastActivity = (DateTime)item.ActivityRecordDate.Time;
             }
          }
      }

      /// <summary>
      /// Does the same steps for the Gen2 card type; it is reached only from a card download
      /// section inside a Gen2 vehicle unit file.
      /// </summary>
      private void ReadDriverCardIntern(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2.DriverCard driver)
      {
          _driverCard = true;
          _fileType = VUDeviceFileType.DriverCard;

          var id = (DriverCardIdentification)driver.Identification;
          _vehicleNumber = tmFunctions.CleanName(id.DriverCardHolderIdentification.CardHolderName.HolderFirstNames.Val + " " + id.DriverCardHolderIdentification.CardHolderName.HolderSurname.Val);
          _cardNumber = driver.Identification.CardIdentification.CardNumber.Val;
          foreach (CardActivityDailyRecord item in driver.CardDriverActivity.ActivityDailyRecords)
          {
              if (item.ActivityRecordDate.Time != null)
              {
                  if (item.ActivityRecordDate.Time > _lastActivity)
                      _lastActivity = (DateTime)item.ActivityRecordDate.Time;
              }
          }
      }

     /// <summary>
      /// Returns the Filename
      /// </summary>
      public string FileName
      {
         get { return _fileName; }
      }

      public override string CardVINNumber
      {
         get { return _cardNumber; }
      }

      public override DateTime LastActivity
      {
         get
         {
            // Stays DateTime.MinValue when no date was found, and ConstructFileName then formats
            // it as 00010101.
            return _lastActivity;
         }
      }

      /// <summary>
      /// Set once in PrepareData from the file attributes, so later attribute changes are not seen.
      /// </summary>
      public override bool Archived
      {
         get { return _archiveFlag; }
      }
   }
}
