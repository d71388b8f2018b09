/*
 * Builds a clipboard log of the episodes one hard-coded user watched on the date chosen in the
 * picker. A click loads the watch history, keeps the entries where that user has a watch on that
 * local date, sorts them by the user's latest such watch, and writes a date header plus one
 * marked-up line per entry. Series and episode text come from each file path and can be overridden
 * by a names list and by a list of date-labelled shows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using MelviLin.CopySeries;
using MelviLin.ToolBox.Generics;
using MelviLin.WatchHistory.Data;

namespace MelviLin.TVJunkie {
    internal partial class MainForm : Form {

        public MainForm() {
            InitializeComponent();
        }

        private void OnProcessButtonClick(object sender, EventArgs e) {
            // ToList materializes the deferred filter so the in-place sort has a concrete list to
            // work on.
            var files = this.GetFiles().ToList();

            files.Sort(this.CompareWatchDates);

            var text = this.GetText(files);

            SetText(text);
        }

        private static void SetText(string text) {
            // Clipboard exceptions are shown in an error box instead of escaping the click
            // handler.
            try {
                Clipboard.SetText(text);
            }
            catch (Exception ex) {
                MessageBox.Show(
                    ex.Message,
                    string.Empty,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private string GetText(List<FileEntry> files) {
            var text = new StringBuilder();

            // The header is the picked date as an abbreviated month and a two-digit day.
            text.AppendLine(this.DatePicker.Value.Date.ToString("MMM dd"));

            var names = GetNames();
            var dateShows = GetDateShows();

            foreach (var entry in files) {
                var (seriesName, episodeNumber, episodeName) = GetEpisodeData(entry, names, dateShows);

                text.AppendLine($"[b]{seriesName}[/b] {episodeNumber} [i]{episodeName}[/i]");
            }

            return text.ToString();
        }

        private static (string seriesName, string episodeNumber, string episodeName) GetEpisodeData(
            FileEntry entry,
            IEnumerable<Name> names,
            IEnumerable<string> dateShows) {

            // Segment 2 of the backslash-split path is the default series name and segment 5 is
            // the file name; the file name's first space-separated token is the short name and its
            // second is the default episode number, so "Abc s01e02 [ Pilot ].mkv" gives "Abc" and
            // "s01e02".
            var segments = entry.FullName.Split('\\');
            var seriesName = segments[2];
            var fileName = segments[5];
            var fileSegments = fileName.Split(' ');
            var shortName = fileSegments[0];

            // The first entry with a matching short name wins; with no match, the folder name from
            // the path stays.
            var name = names.Where(n => n.ShortName == shortName).FirstOrDefault();

            if (name != null) {
                seriesName = name.DisplayName;
            }

            var (episodeNumber, episodeName) = GetEpisodeName(
                fileName, fileSegments[1], dateShows.Contains(shortName));

            return (seriesName, episodeNumber, episodeName);
        }

        private static (string episodeNumber, string episodeName) GetEpisodeName(
            string fileName,
            string episodeNumber,
            bool isDateShow) {

            var episodeName = GetEpisodeName(fileName);

            // In date shows the bracketed text starts with a ten-character date, which replaces
            // the episode number, and the separator after it is skipped.
            if (isDateShow) {
                episodeNumber = episodeName.Substring(0, 10);
                episodeName = episodeName.Substring(11);
            }

            return (episodeNumber, episodeName);
        }

        private static string GetEpisodeName(string fileName) {
            var start = fileName.IndexOf("[");
            var end = fileName.IndexOf("]");

            // Trims one character just inside each bracket: in "Abc s01e02 [ Pilot ].mkv" the
            // start is 11 and the end is 19, so Substring(13, 5) yields "Pilot".
            return fileName.Substring(start + 2, end - start - 3);
        }

        private int CompareWatchDates(FileEntry left, FileEntry right) {
            var leftValue = this.GetLastWatched(left);
            var rightValue = this.GetLastWatched(right);

            return leftValue.CompareTo(rightValue);
        }

        /// <summary>
        /// Other users yield the minimum DateTime, so the maximum is the target user's latest watch
        /// on the picked date.
        /// </summary>
        private DateTime GetLastWatched(FileEntry entry)
            => entry.Users.Max(this.GetLastWatched);

        private DateTime GetLastWatched(User user) {
            if (user?.UserName != "Sample Viewer") {
                return new DateTime();
            }

            var watches = user.Watches.Where(this.WatchesContainsDate);
            return watches.Max().ToLocalTime();
        }

        private static IEnumerable<Name> GetNames() {
            var fileName = Path.Combine("N:", "Filme 1", "!Tools", "Names.xml");
            var data = Serializer<Names>.Deserialize(fileName);

            // Null results fall back to an empty sequence, so lookups simply find nothing.
            return data?.NameList ?? Enumerable.Empty<Name>();
        }

        private static IEnumerable<string> GetDateShows() {
            var fileName = Path.Combine("N:", "Filme 1", "!Tools", "DateShows.xml");
            var data = Serializer<DateShows>.Deserialize(fileName);

            return data?.ShortNameList ?? Enumerable.Empty<string>();
        }

        private IEnumerable<FileEntry> GetFiles() {
            var fileName = Path.Combine(
                Environment.GetEnvironmentVariable("AppData"),
                "MelviLin.",
                "WatchHistory",
                "Files.xml");

            var files = Serializer<Files>.Deserialize(fileName);

            var entries = files?.Entries?.Where(this.EntryContainsUserWithWatchedDate);

            if (entries == null) {
                entries = Enumerable.Empty<FileEntry>();
            }

            return entries;
        }

        private bool EntryContainsUserWithWatchedDate(FileEntry entry)
            => entry?.Users?.Any(this.UserIsCorrectAndContainsDate) == true;

        private bool UserIsCorrectAndContainsDate(User user)
            => user?.UserName == "Sample Viewer" && user?.Watches?.Any(this.WatchesContainsDate) == true;

        private bool WatchesContainsDate(DateTime watch)
            => watch.ToLocalTime().Date == this.DatePicker.Value.Date;

    }
}
