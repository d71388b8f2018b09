/*
 * XML-bound record of one file: its full path, its creation time and its per-user watch data.
 */
using System;
using System.Xml.Serialization;

namespace MelviLin.WatchHistory.Data {
    public sealed class FileEntry {
        private User[] m_Users;
        private DateTime? m_CreationTime;

        [XmlElement]
        public string FullName {
            get;
            set;
        }

        [XmlElement]
        public DateTime CreationTime {
            // Reads back as UTC, or as the default DateTime when it was never set.
            get => (m_CreationTime ?? new DateTime()).ToUniversalTime();
            set => m_CreationTime = value;
        }
        
        [XmlArray("Users")]
        [XmlArrayItem("User")]
        public User[] Users {
            get => m_Users;
            // Every assignment raises UsersChanged after storing the new array, even when the
            // value is the same.
            set {
                m_Users = value;
                UsersChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public event EventHandler UsersChanged;
    }
}
