/*
 * Holds an XML-serialized set of named definitions. Each definition maps column names in both
 * directions: Localize goes from Key to Value and Delocalize goes from Value to Key. A name with
 * no match comes back unchanged.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ValmenexAppPlatform;

namespace Valmenex.ValmenexDB
{
	[XmlRootAttribute("DB_Definitions")]
    public class DB_Definitions
    {
        [XmlArrayItem("DB_Definition")]
        public List<DB_Definition> Definitions;

        public DB_Definition DefaultDefinition;

        public DB_Definitions()
        {
            Definitions = new List<DB_Definition>();
        }
    }

    public class DB_Definition
    {
        public class XmlKeyValueNode
        {
            /// <summary>
            /// XmlSerializer needs this parameterless constructor.
            /// </summary>
            public XmlKeyValueNode() { }
            public XmlKeyValueNode(string key, string value)
            {
                Key = key;
                Value = value;
            }
            [XmlAttribute]
            public string Key { get; set; }
            [XmlAttribute]
            public string Value { get; set; }
        }

        public DB_Definition()
        {
            ColumnNames = new List<XmlKeyValueNode>();
        }

        [XmlAttribute]
        public string Name { get; set; }

        public List<XmlKeyValueNode> ColumnNames { get; set; }

        public string Localize(string columnName)
        {
            // The first matching Key wins if keys repeat. For example, with ("Name","Nom") stored,
            // Localize("Name") returns "Nom" and Localize("Zip") returns "Zip".
            var foundNode = ColumnNames.FirstOrDefault(tempNode => tempNode.Key == columnName);
            return foundNode == null ? columnName : foundNode.Value;
        }
        public string Delocalize(string columnName)
        {
            // This is the reverse lookup, matched on Value, so duplicate values resolve to the
            // first Key found.
            var foundNode = ColumnNames.FirstOrDefault(tempNode => tempNode.Value == columnName);
            return foundNode == null ? columnName : foundNode.Key;
        }
    }
}
