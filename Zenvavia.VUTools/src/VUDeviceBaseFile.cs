using System;
using System.IO;
using Zenvavia.VUTools;
using TM.Settings;

namespace Zenvavia.VUTools
{
   /// <summary>
   /// Holds what was learned from one download file and builds its archive name; subclasses fill
   /// the fields and supply the last activity date, card number and archive state.
   /// </summary>
   public abstract class VUDeviceBaseFile
   {
      /// <summary>
      /// Holds the vehicle registration for vehicle-unit files but the cleaned driver name for card
      /// files; FriendlyName returns it either way.
      /// </summary>
      internal string _vehicleNumber;
      internal VUDeviceFileType _fileType = VUDeviceFileType.Unknown;
      internal bool _overview;
      /// <summary>
      /// A count, not a flag: each activity record found adds one.
      /// </summary>
      internal int _activities;
      internal bool _eventsFaults;
      internal bool _speed;
      internal bool _technical;
      internal bool _driverCard;
      internal bool _vdoAddtional;
      private DateTime? _downloadDate;

      /// <summary>
      /// For VU Digital files use the VehicleRegistration
      /// For DriverCards use FirstName LastName
      /// </summary>
      public string FriendlyName
      {
         get { return _vehicleNumber; }
      }

      /// <summary>
      /// The FileType
      /// </summary>
      public VUDeviceFileType  FileType
      {
         get { return _fileType; }
      }

      public DateTime? DownloadDate
      {
         get { return _downloadDate; }
      }

      internal void SetDownloadDate(DateTime? date)
      {
         _downloadDate = date;
      }

      /// <summary>
      /// This Card has Overview
      /// </summary>
      public bool Overview
      {
         get { return _overview; }
      }

      /// <summary>
      /// Amount of Activities in this File.
      /// Everytime a new Activity has been detected this Number will increase.
      /// </summary>
      public int Activities
      {
         get { return _activities; }
      }

      /// <summary>
      /// This file has EventsFaults
      /// </summary>
      public bool EventsFaults
      {
         get { return _eventsFaults; }
      }

      /// <summary>
      /// This file has Speed informations
      /// </summary>
      public bool Speed
      {
         get { return _speed; }
      }

      /// <summary>
      /// This file has Technical
      /// </summary>
      public bool Technical
      {
         get { return _technical; }
      }

      /// <summary>
      /// This file has DriverCard Information.
      /// 
      /// The FriendlyName is the Drivername in this case.
      /// </summary>
      public bool DriverCard
      {
         get { return _driverCard; }
      }

      public bool VDOAdditional
      {
         get { return _vdoAddtional; }
      }

      /// <summary>
      /// Constructs the File name for this Archivefile.
      /// 
      /// Example: GV_20110920_VehicleRegistration.v1b
      /// </summary>
      /// <returns></returns>
      public string ConstructFileName()
      {
          // The prefix follows a fixed priority: driver card first, then VDO additional, otherwise
          // vehicle unit. A file with both flags set gets "DC".
          string nameExtension = string.Empty;
          if (this.DriverCard)
              nameExtension = "DC";
          else if (this.VDOAdditional)
              nameExtension = "VDO";
          else
              nameExtension = "GV";

          // The date part is the latest activity, not the download date. A file whose last
          // activity is 20 September 2011 for registration AB12CDE gives
          // "GV_20110920_AB12CDE.v1b". With no activity found, LastActivity may be
          // DateTime.MinValue, giving "00010101".
          nameExtension += "_" + this.LastActivity.ToString("yyyyMMdd");
          // FriendlyName is used as is; it is expected to be cleaned already, since a null leaves
          // the name part empty.
          nameExtension += "_" + this.FriendlyName;
          nameExtension += ".v1b";
          

          return nameExtension;
      }



      public abstract string CardVINNumber { get; }

      /// <summary>
      /// This needs to be filled with the latest Date from the Activity.
      /// </summary>
      public abstract DateTime LastActivity { get; }

      /// <summary>
      /// This depends on the Architecture of the Tool.
      /// 
      /// It is possible that e thefile is in Archive but isn't imported into Zenvavia. In this case it is useless for Import to Zenvavia.
      /// 
      /// For this Case you can check if the Archivefile is in Archive or not.
      /// 
      /// </summary>
      public abstract bool Archived { get; }
      private bool _marked = false;
      private bool _inZenvavia = false;
      private VUFileControl _formControl;

      public bool Marked
      {
         get { return _marked; }
         set { _marked = value; }
      }

      /// <summary>
      /// Is this File already imported into Zenvavia?
      /// </summary>
      public bool InZenvavia
      {
          get { return this._inZenvavia; }
          // The control is only redrawn when the value actually changes, so repeated sets with the
          // same value cost nothing.
          set
          {
              if (this._inZenvavia != value)
              {
                  this._inZenvavia = value;
                  if (this.FormControl != null)
                  {
                      this.FormControl.Invalidate();
                  }
              }
          }
      }

      /// <summary>
      /// Gets and sets the FormControl
      /// </summary>
      public VUFileControl FormControl
      {
          get { return _formControl; }
          set { _formControl = value; }
      }
   }
}
