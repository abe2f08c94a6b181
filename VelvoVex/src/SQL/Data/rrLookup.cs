/*
 * Defines value types for a lookup definition and its conditions, plus a list class holding the
 * conditions. rrLookup only stores its settings, while rrLookupCondition accepts just "F" or "V"
 * as its Type. Because both are structs, a copy taken from a variable or from the collection's
 * indexer is independent, and changing it leaves the original unchanged until it is assigned back.
 * Conditions holds a reference to an rrLookupConditionCollection, so copies of one rrLookup share
 * the same condition list.
 */
using System;
using System.Collections.Generic;

namespace VelvoVex.SQL.Data
{
    /// <summary>
    /// A default rrLookup has null strings, false for both order flags and a null Conditions. A
    /// collection therefore has to be assigned before conditions can be added through this
    /// property.
    /// </summary>
    public struct rrLookup 
    {
        private string lookupname;
        private string valuecode;
        private string displaycode;
        private string displaytext;
        private bool orderasc;
        private bool orderbycode;
        private string h_left;
        private string h_right;
        private string h_primary_key;
        private string h_parent;
        private rrLookupConditionCollection conditions;

        public string LookupName 
        {
            get
            {
                return lookupname;
            }
            set
            {
                lookupname = value;
            }
        }
        public string ValueCode 
        {
            get 
            { 
                return valuecode; 
            }
            set 
            { 
                valuecode = value; 
            } 
        }
        public string DisplayCode 
        {
            get 
            { 
                return displaycode;
            }
            set 
            { 
                displaycode = value; 
            } 
        }
        public string DisplayText 
        {
            get 
            { 
                return displaytext; 
            }
            set 
            { 
                displaytext = value; 
            } 
        }
        public bool OrderAsc 
        {
            get 
            { 
                return orderasc; 
            }
            set 
            { 
                orderasc = value; 
            } 
        }
        public bool OrderByCode 
        {
            get 
            { 
                return orderbycode; 
            }
            set 
            { 
                orderbycode = value; 
            } 
        }
        public string H_Left     
        {
            get 
            { 
                return h_left; 
            }
            set 
            { 
                h_left = value; 
            } 
        }
        public string H_Right 
        {
            get 
            { 
                return h_right; 
            }
            set 
            { 
                h_right = value; 
            } 
        }
        public string H_PrimaryKey 
        {
            get 
            { 
                return h_primary_key; 
            }
            set 
            { 
                h_primary_key = value; 
            } 
        }
        public string H_Parent 
        {
            get 
            { 
                return h_parent; 
            }
            set 
            { 
                h_parent = value; 
            } 
        }
        public rrLookupConditionCollection Conditions
        {
            get 
            { 
                return conditions; 
            }
            set 
            { 
                conditions = value; 
            } 
        }
    }

    /// <summary>
    /// A default rrLookupCondition has a null Type, because default initialisation bypasses the
    /// checking setter.
    /// </summary>
    public struct rrLookupCondition
    {
        private string lookupfield;
        private string type;        // F;ield or V;alue
        private string condition;
        private string tableinstance;

        public string LookupField
        {
            get
            {
                return lookupfield;
            }
            set
            {
                lookupfield = value;
            }
        }
        public string Type
        {
            get
            {
                return type;
            }
            set
            {
                // Only the exact upper-case letters are accepted. "f", an empty string or null all
                // throw, and the stored type is then left as it was.
                if (value == "F")
                {
                    type = value;
                } 
                else if (value == "V")
                {
                    type = value;
                }
                else
                {
                    throw new Exception("string " + value + " is not a valid rrLookup Condition Type.");
                } 
            
            }
        }
        public string Condition
        {
            get
            {
                return condition;
            }
            set
            {
                condition = value;
            }
        }

        public string TableInstance
        {
            get
            {
                return tableinstance;
            }
            set
            {
                tableinstance = value;
            }
        }
    }

    
    /// <summary>
    /// Keeps conditions in CollectionBase's untyped list, so each struct is boxed on entry and
    /// unboxed as a copy on read. Neither Add checks for duplicates.
    /// </summary>
    public class rrLookupConditionCollection : System.Collections.CollectionBase
    {
        public rrLookupConditionCollection()
		{
		}

        /// <summary>
        /// Stores the condition as given, with no check on its Type, so a default condition whose
        /// Type is null can be added.
        /// </summary>
        public void Add(rrLookupCondition lookupcondition)
        {
            List.Add(lookupcondition);
        }
        /// <summary>
        /// The condition is stored only after all four fields are set. An invalid Type throws
        /// first, so nothing is added.
        /// </summary>
        public void Add(string TableInstance, string LookupField, string Type, string Condition)
        {
            rrLookupCondition lookupcondition = 
                new rrLookupCondition();
            
            lookupcondition.LookupField = LookupField;
            lookupcondition.Type = Type;
            lookupcondition.Condition = Condition;
            lookupcondition.TableInstance = TableInstance; 
            List.Add(lookupcondition);
        }

        /// <summary>
        /// The getter returns a copy, so changing a stored condition means reading it, changing the
        /// copy and assigning it back through the setter. An index outside 0 to Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public rrLookupCondition this [int index]
        {
            get
            {
                return (rrLookupCondition) List[index];
            }
            set
            {
                List[index] = value;
            }
        }

    }
}
