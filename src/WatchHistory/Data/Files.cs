/*
 * XML root holding the array of file entries from the watch history.
 */
using System.Xml.Serialization;

namespace MelviLin.WatchHistory.Data {
    [XmlRoot]
    public sealed class Files {
        [XmlArray("Entries")]
        [XmlArrayItem("Entry")]
        public FileEntry[] Entries {
            get;
            set;
        }
    }
}
