/*
 * XML-bound per-user watch record: a name, an ignore flag and the list of watch times.
 */
using System;
using System.Xml.Serialization;

namespace MelviLin.WatchHistory.Data {
    public sealed class User {
        private DateTime[] m_Watches;

        [XmlAttribute]
        public string UserName {
            get;
            set;
        }

        [XmlAttribute]
        public bool Ignore {
            get;
            set;
        }

        /// <summary>
        /// Follows the XmlSerializer Specified convention: when this is false, the Ignore attribute
        /// is left out on write.
        /// </summary>
        [XmlIgnore]
        public bool IgnoreSpecified {
            get;
            set;
        }

        [XmlArray("Watches")]
        [XmlArrayItem("Watched")]
        public DateTime[] Watches {
            // Converts the stored times to UTC in place on each read, and returns null for a
            // missing or empty array, so an empty list reads the same as no list.
            get {
                if (m_Watches?.Length > 0) {
                    for (var i = 0; i < m_Watches.Length; i++) {
                        m_Watches[i] = m_Watches[i].ToUniversalTime();
                    }
                }
                else {
                    return null;
                }

                return m_Watches;
            }

            set {
                m_Watches = value;
                WatchesChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler WatchesChanged;
    }
}
