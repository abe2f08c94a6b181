/*
 * Declares plain data classes that XmlSerializer maps to and from XML, each placed in the
 * namespace given on its XmlType attribute. Their public fields serialize as child elements, and
 * the classes have no behaviour of their own. Collection classes pair a count with an array of
 * items. The empty ValueType base and its XmlInclude list let the derived types travel where that
 * base type is declared.
 */
using System;
using System.Xml.Serialization;

namespace VelvoVex.Postgresql
{

    /// <summary>
    /// These are public fields, not properties; XmlSerializer writes them in declaration order, so
    /// reordering fields changes the element order in the XML.
    /// </summary>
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

    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGLeaveCollection
    {
        /// <summary>
        /// Count is a separate field; nothing here keeps it equal to leave_list.Length, so whoever
        /// fills the object must set both.
        /// </summary>
        public int count;
        public TGLeave[] leave_list;
    }


    [XmlType(Namespace = "http://tempuri.org/")]
    public class WTDTime
    {
        public int mem_code;
        public DateTime t;
        public string act;
        /// <summary>
        /// XmlSerializer writes an enum field as the member's name, not its number, so renaming an
        /// EWtdMethods member changes the XML.
        /// </summary>
        public EWtdMethods method;
        /// <summary>
        /// DateTime is a value type, so it is always serialized; an unset one appears as
        /// DateTime.MinValue.
        /// </summary>
        public DateTime last_update;
    }

    /// <summary>
    /// Has the same fields as TGInfringe plus lan, but the two are separate types, so a change to
    /// one is not reflected in the other.
    /// </summary>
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
        /// <summary>
        /// long covers every SERIAL value, since SERIAL is a 32-bit column in PostgreSQL.
        /// </summary>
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
   
    /// <summary>
    /// Returns a record's id and its two timestamps; all three are value types, so they appear in
    /// the XML even when unset.
    /// </summary>
    [XmlType(Namespace = "http://tempuri.org/")]
    public class TReturn
    {
        public DateTime created;
        public DateTime lastUpdate;
        public int recId;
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
        /// <summary>
        /// short is narrower than the INTEGER column, so it only holds values from -32768 to 32767.
        /// </summary>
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
        /// The date columns are held as strings, so this class does no date parsing or format
        /// checking, and a missing date needs no sentinel value.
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
        /// <summary>
        /// These two, unlike the string dates, are DateTime, so they are always written and default
        /// to DateTime.MinValue.
        /// </summary>
        public DateTime created;         // tgVehicle.created : TIMESTAMP
        public DateTime last_update;     // tgVehicle.last_update : TIMESTAMP
        public string tacho_media;       // tgVehicle.tacho_media : VARCHAR(32)
        public string hidden;            // tgVehicle.hidden : VARCHAR(2)
        /// <summary>
        /// Serialized by member name, while the column holds two characters; this class does no
        /// mapping between names and column codes.
        /// </summary>
        public EVehRule vehRule;         // tgVehicle.vehRule : VARCHAR(2)
        /// <summary>
        /// Serializes as true or false, while the column is INTEGER, so any conversion to 0 or 1 is
        /// not done here.
        /// </summary>
        public bool hasBeenAnalogue;     // tgVehicle.hasBeenAnalogue : INTEGER
    }
    
    /// <summary>
    /// XmlInclude registers each listed type with XmlSerializer, so a member typed as this base can
    /// hold any of them; the serializer tags the real type with xsi:type and restores it on
    /// reading, and an unlisted derived type fails to serialize. Inside this namespace, an
    /// unqualified ValueType refers to this class and hides System.ValueType.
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
        /// <summary>
        /// Serialized as nested elements; a null array is left out of the XML, while an empty one
        /// writes an empty element.
        /// </summary>
        public TIsActivityActs[] actDrive;
    }
    
    [XmlType(Namespace = "http://tempuri.org/")]
    public class TGImage
    {
        public int rrid;				//tgImage.rrid	 : SERIAL  
        public string fileFormat;		//tgImage.fileFormat	 : VARCHAR(10)	 
       /// <summary>
       /// The bytes are written as base64 text and decoded on reading, so the whole image is held
       /// in memory and in the XML at once.
       /// </summary>
       [System.Xml.Serialization.XmlElement(DataType="base64Binary")]    
        public byte[] fileData;			//tgImage.fileData	 : BLOB 
        public DateTime timeScan;   // tgImage.timeScan : TIMESTAMP                              
    }
}
