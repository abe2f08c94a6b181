using System;
using System.Xml.Serialization;

namespace VelvoVex.Postgresql
{
    /// <summary>
    /// Groups one card's base record with its company link and its issue details so the three
    /// travel as a single service value.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGCardFull
    {
        public TGCard card;
        public TGCardComp cardComp;
        public TGCardIssue cardIssue;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGCard
    {
        public string cardNo;
        public string cType;
        public DateTime created;
        public DateTime lastUpdate;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGWorkerSummary
    {
        public int reference_period;
        public string weeks;
        public decimal total_time_worked;
        public decimal average_time_week;
        public decimal time_available_this_week;
        public decimal time_available_next_week;
        public int fortnight_drive;
        public int week_rest_required;
    }
  
    /// <summary>
    /// Collection types pair an element array with a count; the count is a separate field and is
    /// not derived from the array length.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGCommentCollection
    {
        public int count;
        public TGComment[] comments;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGComment
    {
        public long rec_id;
        public int mem_code;
        public DateTime t;
        public string comp_code;
        public int author_mem_code;
        public string author_name;
        public EAuthorType author_type;
        public string comment;
        public bool show_on_infringement_letter;
        public DateTime last_update;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGLeaveCollection
    {
        public int count;
        public TGLeave[] leave_list;
    }


    [XmlType(Namespace = "http://tempuri.org/")]
    public class WTDTime
    {
        public int mem_code;
        public DateTime t;
        public string act;
        public EWtdMethods method;
        public DateTime last_update;
    }

    /// <summary>
    /// One scheduled outage: when it starts and how long it lasts.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class ServerDownTime
    {
        public DateTime atTimeDate;
        public int downTime;            
    }

    /// <summary>
    /// Reports whether the service is up, the time it stays down until, and the list of planned
    /// outages.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class ServerStatus
    {
        public int count;               
        public bool serverUp;           
        public DateTime downTill;       
        public ServerDownTime[] downTimes;    
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGChartActivity
    {
        public EChartActivity activity;
        public DateTime t;
        public byte crew;
        public string vehicleCode;
        public string place;
        public ulong odometer;
        public bool manual;
    }

    /// <summary>
    /// Centre-field details written on an analogue chart: up to five vehicles, start and end
    /// places, duty times and odometer readings.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGChartCF
    {
        public string vehCode;
        public string vehCode2;
        public string vehCode3;
        public string vehCode4;
        public string vehCode5;
        public string startPlace;
        public string endPlace;
        public DateTime startDuty;
        public DateTime endDuty;
        public int startOdometer;
        public int endOdometer;
        public int actualDistance;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGChartFlags
    {
        public DateTime analysed;
        public DateTime centreFieldPopulated;
        public DateTime audited;
        public DateTime submittedZenvavia;
        public DateTime submittedFleetmaster;
        public string analysedBy;
        public string centreFieldPopulatedBy;
        public string auditedBy;
        public string submittedZenvaviaBy;
        public string submittedFleetmasterBy;
        public string compCode;
        public string bureauCode;
    }

    /// <summary>
    /// Mirrors one row of tgChart; each field's trailing comment gives the column and its database
    /// type.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGChart
    {
        public int rrid;                  // tgChart.rrid : SERIAL  
        public string fileFormat;		  // tgChart.fileFormat : VARCHAR(10)	 
        /// <summary>
        /// Marks the scan bytes as base64Binary so XmlSerializer writes the image as base64 text
        /// inside the element.
        /// </summary>
        [XmlElement(DataType = "base64Binary")]
        public byte[] fileData;			  // tgChart.fileData : BLOB 
        public DateTime scanned;          // tgChart.scanned : TIMESTAMP 
        public string scannedBy;          // tgChart.scannedBy : VARCHAR(10)  
        public DateTime uploaded;         // tgChart.uploaded : TIMESTAMP 
        public int centrePointX;          // tgChart.centrePointX : INTEGER 
        public int centrePointY;          // tgChart.centrePointY : INTEGER 
        /// <summary>
        /// Held as float here although the column comment says INTEGER, so fractional angles may
        /// not survive storage.
        /// </summary>
        public float diskAngle;           // tgChart.diskAngle : INTEGER 
        public bool gotBack;              // tgChart.gotBack : BOOLEAN 
        public string analysis_method;    // tgChart.analysis_method : VARCHAR(128)
        public string chart_timezone;     // tgChart.chart_timezone : VARCHAR (32)
        public string scannerName;        // tgChart.scannerName : VARCHAR(64)
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGChartInfringeMl
    {
        public int recId;
        public string short_desc;
        public string long_desc;
        public string section;
        public bool detailed;
        public DateTime lastUpdate;
        public string lan;
    }
    
    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGChartInfringe
    {
        public int recId;
        public string short_desc;
        public string long_desc;
        public string section;
        public bool detailed;
        public DateTime lastUpdate;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGInfringeMl
    {
        public string lan;
        public long code;                 // tgInfringeMl.code : BIGINT
        public string internal_code;      // tgInfringeMl.internalCode : VARCHAR(16)
        public string descript;           // tgInfringeMl.descript : VARCHAR(255)
        public string detailed_descript;  // tgInfringeMl.detailedDescript : VARCHAR(20000)
        public DateTime lastUpdate;       // tgInfringeMl.lastUpdate : TIMESTAMP
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGInfringeCollectionMl
    {
        public int count;
        public TGInfringeMl[] infringe_list;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGInfringe
    {
        public long code;                 // tgInfringe.code : BIGINT
        public string internal_code;      // tgInfringe.internalCode : VARCHAR(16)
        public string descript;           // tgInfringe.descript : VARCHAR(255)
        public string detailed_descript;  // tgInfringe.detailedDescript : VARCHAR(20000)
        public DateTime lastUpdate;       // tgInfringe.lastUpdate : TIMESTAMP
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGInfringeCollection
    {
        public int count;
        public TGInfringe[] infringe_list;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGStorySummary
    {
        public int memCode;               // tgStory.memCode : INTEGER
        public string recType;            // tgStory.recType : VARCHAR(15)
        public string period;             // tgStory.period : VARCHAR(255)
        public DateTime atTimeDate;       // tgStory.atTimeDate : TIMESTAMP
        public int s0;                    // tgStory.s0 : INTEGER
        public int s1;                    // tgStory.s1 : INTEGER
        public int s2;                    // tgStory.s2 : INTEGER
        public int s3;                    // tgStory.s3 : INTEGER
        public int s4;                    // tgStory.s4 : INTEGER
        public int s5;                    // tgStory.s5 : INTEGER
        public int s6;                    // tgStory.s6 : INTEGER
        public int s7;                    // tgStory.s7 : INTEGER
        public int s8;                    // tgStory.s8 : INTEGER
        public int s9;					  // tgStory.s9 : INTEGER
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGStorySummaryCollection
    {
        public int count;
        public TGStorySummary[] story_sum_list;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGStory
    {
        public long recID;				  // tgStory.recID : SERIAL, Primary Key
        public int memCode;               // tgStory.memCode : INTEGER
        public string recType;            // tgStory.recType : VARCHAR(15)
        public DateTime atTimeDate;       // tgStory.atTimeDate : TIMESTAMP
        public long origID;               // tgStory.origID : BIGINT
        public string vehCode;            // tgStory.vehCode : VARCHAR(5)
        public string c0;                 // tgStory.c0 : VARCHAR(26)
        public short c1;                  // tgStory.c1 : SMALLINT
        public short c2;                  // tgStory.c2 : SMALLINT
        public short c3;                  // tgStory.c3 : SMALLINT
        public short c4;                  // tgStory.c4 : SMALLINT
        public string c5;                 // tgStory.c5 : VARCHAR(255)
        public short c6;                  // tgStory.c6 : SMALLINT
        public string c7;                 // tgStory.c7 : VARCHAR(255)
        public short onDuty;              // tgStory.onDuty : SMALLINT
    }
    
    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGStoryCollection
    {
        public int count;
        public TGStory[] story_list;
    }
   
    [XmlType(Namespace = "http://tempuri.org/")]
    public class TReturn
    {
        public DateTime created;
        public DateTime lastUpdate;
        public int recId;
    }
    
    [XmlType(Namespace = "http://tempuri.org/")]
    public class TgAgency
    {
        /// <summary>
        /// The record id is set by the client rather than left to the database, since rows can be
        /// created offline and must keep their id when synced.
        /// </summary>
        public int recId;                 // tgAgency.recId : "serial" (but we are explicit since the sync server generates and we can create data offline)
        public string compCode;           // tgAgency.compCode : VARCHAR(8)
        public string agency;             // tgAgency.agency : VARCHAR(32)
        public string contactName;        // tgAgency.contactName : VARCHAR(32)
        public string address1;           // tgAgency.address1 : VARCHAR(32)
        public string address2;           // tgAgency.address2 : VARCHAR(32)
        public string address3;           // tgAgency.address3 : VARCHAR(32)
        public string town;               // tgAgency.town : VARCHAR(32)
        public string county;             // tgAgency.county : VARCHAR(32)
        public string postCode;           // tgAgency.postCode : VARCHAR(10)
        public string country;            // tgAgency.country : VARCHAR(64)	
        public string phone1;             // tgAgency.phone1 : VARCHAR(16)	
        public string fax;                // tgAgency.fax : VARCHAR(16)	
        public string email;              // tgAgency.email : VARCHAR(64)	
        public string agencyCompCode;     // tgAgency.agencyCompCode : VARCHAR(8)
        public DateTime lastUpdate;       // tgAgency.lastUpdate : TIMESTAMP
        public DateTime created;          // tgAgency.created : TIMESTAMP
    }
    
    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGVehicleCollection
    {
        public int count;
        public TGVehicle[] vehicles;
    }
    
    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGVehicle
    {
        public string veh_code;          // tgVehicle.veh_code : VARCHAR(12)
        public string comp_code;         // tgVehicle.comp_code : VARCHAR(8)
        public short reg_nation;         // tgVehicle.reg_nation : INTEGER
        public string reg_no;            // tgVehicle.reg_no : VARCHAR(13)
        public string descript;          // tgVehicle.descript : VARCHAR(30)
        public string fleet_no;          // tgVehicle.fleet_no : VARCHAR(7)
        public string make;              // tgVehicle.make : VARCHAR(25)
        public string model;             // tgVehicle.model : VARCHAR(25)
        public int site_no;              // tgVehicle.site_no : INTEGER
        public string owner_type;        // tgVehicle.owner_type : VARCHAR(2)
        public string veh_type;          // tgVehicle.veh_type : VARCHAR(2)
        public string colour;            // tgVehicle.colour : VARCHAR(3)
        public string odometer_type;     // tgVehicle.odometer_type : VARCHAR(1)
        /// <summary>
        /// Dates on this type travel as strings, unlike DateTime fields elsewhere, so the text
        /// format must match what the service parses.
        /// </summary>
        public string date_started;      // tgVehicle.date_started : TIMESTAMP
        public string date_left;         // tgVehicle.date_left : TIMESTAMP
        public string tax_date;          // tgVehicle.tax_date : TIMESTAMP
        public string mot_date;          // tgVehicle.mot_date : TIMESTAMP
        public string inspection_date;   // tgVehicle.inspection_date : TIMESTAMP
        public string service_date;      // tgVehicle.service_date : TIMESTAMP
        public string antifreeze_date;   // tgVehicle.antifreeze_date : TIMESTAMP
        public string tacho_recal_date;  // tgVehicle.tacho_recal_date : TIMESTAMP
        public string tacho_2_year_check;// tgVehicle.tacho_2_year_check : TIMESTAMP
        public string engine_no;         // tgVehicle.engine_no : VARCHAR(20)
        public string chassis_no;        // tgVehicle.chassis_no : VARCHAR(20)
        public string ignition_key;      // tgVehicle.ignition_key : VARCHAR(50)
        public string tacho_unit_last_read; // tgVehicle.tacho_unit_last_read : TIMESTAMP
        public string vin;               // tgVehicle.vin : VARCHAR(32)
        public DateTime created;         // tgVehicle.created : TIMESTAMP
        public DateTime last_update;     // tgVehicle.last_update : TIMESTAMP
        public string tacho_media;       // tgVehicle.tacho_media : VARCHAR(32)
        public string hidden;            // tgVehicle.hidden : VARCHAR(2)
        public EVehRule vehRule;         // tgVehicle.vehRule : VARCHAR(2)
        /// <summary>
        /// Serialized as a bool although the column is stored as INTEGER.
        /// </summary>
        public bool hasBeenAnalogue;     // tgVehicle.hasBeenAnalogue : INTEGER
    }
    
    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGCardCollection
    {
        public int count;
        public TGCard[] cards;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGCardIssueCollection
    {
        public int count;
        public TGCardIssue[] cards;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGCardIssue
    {
        public int rrid;                   

        public string cardNo;                     
        public int cardConsecutive;        
        public string cardReplacement;     
        public string cardRenewal;         
        public string cardType;            

	    public int cardIssuingMemberState;	      
	    public string cardIssuingAuthorityName;	  
	    public DateTime cardIssueDate;
	    public DateTime cardValidityBegin;
	    public DateTime cardExpiryDate;
	    public string vuManuName;	              
	    public string vuManuAddress;	          
	    public DateTime vuManuDate;	              
	    public string vuPartNumber;	              
	    public string vuApprovalNumber;	          
	    public string vuSoftwareVerison;	      
	    public DateTime vuSoftwareInstallDate;

        public DateTime created;
        public DateTime lastUpdate;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGCardCompCollection
    {
        public int count;
        public TGCardComp[] cards;
    }

    /// <summary>
    /// Links a card number to a company, member and vehicle; cType holds whether the card is a
    /// driver or vehicle card.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGCardComp
    {
        /// <summary>
        /// Must match an existing tgCard cardNo because of the foreign key.
        /// </summary>
        public string cardNo;    // tgCardComp.cardNo : VARCHAR(16), FK tgCard(cardNo)
        public string compCode;  // tgCardComp.compCode : VARCHAR(8)
        public int memCode;      // tgCardComp.memCode : INTEGER
        public string vehCode;   // tgCardComp.vehCode : VARCHAR(12)
        public DateTime created; // tgCardComp.created : TIMESTAMP
        public DateTime lastUpdate; // tgCardComp.lastUpdate : TIMESTAMP
        public string cType;     // driver or vehicle
    }
    
    /// <summary>
    /// XmlInclude lists every derived type XmlSerializer may meet where a ValueType is declared; a
    /// new subclass must be added here or serializing it will fail.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/"), 
    XmlInclude(typeof(TEmploymentMap)),
    XmlInclude(typeof(TMicroliseRec)),
    XmlInclude(typeof(SyncStats)),
    XmlInclude(typeof(TIsActivityActs)),
    XmlInclude(typeof(TIsActivityData2))]

    public class ValueType
    {

    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TEmploymentMap : ValueType
    {
        public DateTime dtFrom;
        public DateTime dtTo;
        public string map;
        public int memCode;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TMicroliseRec : ValueType
    {
        public int recId;
        public ECardType cardType;
        public string driverName;
        public string regNo;
        public DateTime dtCardUpload;
        public string fullCardNo;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TIsActivityActs : ValueType
    {
        public DateTime t;
        public string act;
        public int minutes;
        public int memCode;
        public string vehCode;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TIsActivityData2 : ValueType
    {
        public DateTime tFrom;
        public DateTime tTo;
        public TIsActivityActs[] actDrive;
    }
    
    [XmlType(Namespace = "http://tempuri.org/")]
    public class SyncStats : ValueType
    {
        public int syncCount;
        public string clientUsername;
        public string clientIP;
        public string clientAppVersion;
        public DateTime lastUsed;
    }
    
    [XmlType(Namespace = "http://tempuri.org/")]
    public class TgAgencyLog
    {
        public DateTime startTime;
        public int agency;
        public int site;
        public bool agencyUnknown;
        public bool siteUnknown;
    }
    
    /// <summary>
    /// Stores a scanned image with its format and scan time; the bytes are sent as base64 like
    /// chart data.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGImage
    {
        public int rrid;				//tgImage.rrid	 : SERIAL  
        public string fileFormat;		//tgImage.fileFormat	 : VARCHAR(10)	 
       [System.Xml.Serialization.XmlElement(DataType="base64Binary")]    
        public byte[] fileData;			//tgImage.fileData	 : BLOB 
        public DateTime timeScan;   // tgImage.timeScan : TIMESTAMP                              
    }
}
