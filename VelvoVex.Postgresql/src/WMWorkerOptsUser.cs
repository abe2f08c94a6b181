/*
 * Data record holding only the user and domain that key a set of worker options.
 */
namespace VelvoVex.Postgresql
{
     [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://tempuri.org/")]
     public class WMWorkerOptsUser
     {
          public string user;
          public string domain;
          public WMWorkerOptsUser()
          {
          }
     }
}
