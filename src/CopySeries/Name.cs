/*
 * Maps a short series name to its long, sort and display names, where the sort and display names
 * fall back to the long name when they are unset or empty.
 */
using System.Diagnostics;

namespace MelviLin.CopySeries {
    [DebuggerDisplay("ShortName: {ShortName}, DisplayName: {DisplayName}")]
    public class Name {
        private string m_SortName;
        private string m_DisplayName;

        public string ShortName;

        public string LongName;

        public string SortName {
            get => string.IsNullOrEmpty(this.m_SortName) ? this.LongName : this.m_SortName;
            set { this.m_SortName = value; }
        }

        public string DisplayName {
            get => string.IsNullOrEmpty(this.m_DisplayName) ? this.LongName : this.m_DisplayName;
            set { this.m_DisplayName = value; }
        }
    }
}
