/*
 * XML-bound list of short names whose episodes are labelled by date.
 */
using System.Xml.Serialization;

namespace MelviLin.CopySeries {
    [XmlRoot]
    public sealed class DateShows {
        [XmlArrayItem("ShortName")]
        public string[] ShortNameList;
    }
}
