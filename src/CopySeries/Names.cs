/*
 * XML-bound root holding the list of series name mappings.
 */
using System.Xml.Serialization;

namespace MelviLin.CopySeries {
    [XmlRoot]
    public class Names {
        public Name[] NameList;
    }
}
