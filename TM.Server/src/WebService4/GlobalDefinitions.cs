/*
 * Defines plain data classes that a web service exchanges as XML. Every class here except the
 * TGStory part carries the same XmlType namespace, so XmlSerializer writes each public field as a
 * namespaced element. The classes hold no logic: TGCardFull nests a card with its company link and
 * issue record, and each collection class pairs a count with an array. Field names are the element
 * names on the wire, so renaming or retyping a field changes the XML that the other side must
 * read.
 */
using System;
using System.Xml.Serialization;

namespace TM.Server.WebService4
{
    /// <summary>
    /// Bundles the three records kept for one card, which are tied together by the cardNo each of
    /// them holds. Any of the three may be null, in which case XmlSerializer leaves its element out
    /// of the XML.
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
        /// <summary>
        /// DateTime fields cannot be null. When an element is missing on reading, XmlSerializer
        /// leaves the field at its default, DateTime.MinValue, so that value is what marks an
        /// absent time.
        /// </summary>
        public DateTime created;
        public DateTime lastUpdate;
    }
  
    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGCommentCollection
    {
        /// <summary>
        /// count is sent as its own element, and nothing here ties it to comments.Length. Whoever
        /// fills the object sets both, for example count 3 with a three-element array.
        /// </summary>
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
        /// <summary>
        /// The enum is written as its member name, not its number, so renaming an EAuthorType
        /// member changes the XML and breaks readers expecting the old name.
        /// </summary>
        public EAuthorType author_type;
        public string comment;
        public bool show_on_infringement_letter;
        public DateTime last_update;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class ServerDownTime
    {
        public DateTime atTimeDate;
        public int downTime;            
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class ServerStatus
    {
        /// <summary>
        /// Same pairing as the other collections: count travels beside downTimes, and no code here
        /// checks that it matches the array length.
        /// </summary>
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
        /// <summary>
        /// crew is a byte, so it holds 0 to 255, and odometer is unsigned 64-bit, unlike the int
        /// odometer fields in TGChartCF; copying a value between the two needs a range check.
        /// </summary>
        public ulong odometer;
        public bool manual;
    }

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
        /// <summary>
        /// actualDistance is carried as its own value, and nothing here derives it from endOdometer
        /// minus startOdometer, so the two can disagree.
        /// </summary>
        public int actualDistance;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGChartFlags
    {
        /// <summary>
        /// Each stage time below pairs with the matching By string naming who set it. They are
        /// separate fields, so setting one leaves the other untouched.
        /// </summary>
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

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGChart
    {
        public int rrid;                  // tgChart.rrid : SERIAL  
        public string fileFormat;		  // tgChart.fileFormat : VARCHAR(10)	 
        /// <summary>
        /// The attribute makes XmlSerializer write the chart bytes as base64 text, so a 3-byte
        /// array becomes 4 characters; a null array is left out of the XML.
        /// </summary>
        [XmlElement(DataType = "base64Binary")]
        public byte[] fileData;			  // tgChart.fileData : BLOB 
        public DateTime scanned;          // tgChart.scanned : TIMESTAMP 
        public string scannedBy;          // tgChart.scannedBy : VARCHAR(10)  
        public DateTime uploaded;         // tgChart.uploaded : TIMESTAMP 
        public int centrePointX;          // tgChart.centrePointX : INTEGER 
        public int centrePointY;          // tgChart.centrePointY : INTEGER 
        public float diskAngle;           // tgChart.diskAngle : INTEGER 
        public bool gotBack;              // tgChart.gotBack : BOOLEAN 
        public string analysis_method;    // tgChart.analysis_method : VARCHAR(128)
        public string chart_timezone;     // tgChart.chart_timezone : VARCHAR (32)
        public string scannerName;        // tgChart.scannerName : VARCHAR(64)
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGChartInfringeMl
    {
        /// <summary>
        /// Has the same fields as TGChartInfringe plus lan. The two are separate types, so a change
        /// to one shape does not carry over to the other.
        /// </summary>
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
    public class TgAgency
    {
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
    public class TGCardCollection
    {
        public int count;
        public TGCard[] cards;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGCardIssueCollection
    {
        public int count;
        /// <summary>
        /// The array element is named cards, as in TGCardCollection, even though it holds issue
        /// records. The field name is the wire name, so renaming it changes the XML.
        /// </summary>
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
        /// <summary>
        /// Also serialized under the name cards while holding TGCardComp records; readers
        /// distinguish the collections by their type, not by this element name.
        /// </summary>
        public TGCardComp[] cards;
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGCardComp
    {
        public string cardNo;    // tgCardComp.cardNo : VARCHAR(16), FK tgCard(cardNo)
        public string compCode;  // tgCardComp.compCode : VARCHAR(8)
        public int memCode;      // tgCardComp.memCode : INTEGER
        public string vehCode;   // tgCardComp.vehCode : VARCHAR(12)
        public DateTime created; // tgCardComp.created : TIMESTAMP
        public DateTime lastUpdate; // tgCardComp.lastUpdate : TIMESTAMP
        public string cType;     // driver or vehicle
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
    public class SyncStats : ValueType
    {
        public int syncCount;
        public string clientUsername;
        public string clientIP;
        public string clientAppVersion;
        public DateTime lastUsed;
    }
    
    public partial class TGStory
    {
        /// <summary>
        /// Because TGStory is partial, this field joins the members declared elsewhere in the
        /// class, and attributes placed on any declaration of the class apply to the whole type.
        /// </summary>
        public string rcode;              // the country code of the story line
    }

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TgAgencyLog
    {
        public DateTime startTime;
        /// <summary>
        /// Each Unknown flag sits beside the id it describes. An int cannot be null, so the flag,
        /// not the id value, shows whether agency, site or customerContract was known.
        /// </summary>
        public int agency;
        public int site;
        public bool agencyUnknown;
        public bool siteUnknown;
        public int customerContract;
        public bool customerContractUnknown;
    }
}
