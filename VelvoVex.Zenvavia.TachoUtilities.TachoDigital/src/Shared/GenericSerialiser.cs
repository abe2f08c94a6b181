/*
 * Sends an object to the XML or JSON serialiser according to the ESerialiser value. Only the XML
 * path uses the namespaces and extra types; JSON ignores them, and any other value throws.
 */
using System;
using System.Collections.Generic;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public class GenericSerialiser
  {
    public static string SerialiseObject(ESerialiser type, object o,string nameSpace = null, string secondNamespace = null, List<Type> extraTypes = null)
    {
    	switch (type)
    	{
    		case ESerialiser.xml:
    			return ExtensionMethods.SerialiseToXML(o // Object to Serialise
    			                      ,nameSpace
    			                      , secondNamespace
    			                      , extraTypes);
    		case ESerialiser.json:
    			return ExtensionMethods.SerialiseToJson(o);
    		default: throw new Exception ("Unhandled Serialisation Type - " + type.ToString());
    	}
    }
    
  }
}
