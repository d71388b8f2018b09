// Stand-in for the maker's toolbox (MelviLin.ToolBox), which no registry serves: only the member
// that TV Junkie Log calls, reading an XML file with XmlSerializer.
using System.IO;
using System.Xml.Serialization;

namespace MelviLin.ToolBox.Generics {
    public static class Serializer<T> where T : class {
        /// <summary>
        /// A file that does not exist gives null; any other file is deserialized as it stands.
        /// </summary>
        public static T Deserialize(string fileName) {
            if (!File.Exists(fileName)) {
                return null;
            }

            using (var stream = File.OpenRead(fileName)) {
                var serializer = new XmlSerializer(typeof(T));

                return (T)serializer.Deserialize(stream);
            }
        }
    }
}
