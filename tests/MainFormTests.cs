/*
 * Runs MainForm end to end against temporary XML inputs and checks the text it leaves on the
 * clipboard. Process writes the files under a fresh temp folder and points the AppData variable
 * and the current directory there. It then shows the form on its own thread, sets the date, clicks
 * Process and returns the clipboard text. Each test builds its XML with the Entry and User
 * helpers.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Xunit;

namespace MelviLin.TVJunkie {
    public sealed class MainFormTests {
        private static string Entry(string fullName, string users)
            => $"<Entry><FullName>{fullName}</FullName><Users>{users}</Users></Entry>";

        private static string User(string userName, params string[] watches)
            => $"<User UserName=\"{userName}\"><Watches><Watched>"
                + string.Join("</Watched><Watched>", watches)
                + "</Watched></Watches></User>";

        /// <summary>
        /// Writes the given files where the program reads them (null leaves a file out), then
        /// picks 2019-03-05, presses Process and returns the clipboard text.
        /// </summary>
        private static string Process(string files, string names, string dateShows) {
            // A random folder name keeps each run apart from earlier runs and from the other test.
            var root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var history = Path.Combine(root, "MelviLin.", "WatchHistory");
            var tools = Path.Combine(root, "N:", "Filme 1", "!Tools");
            Directory.CreateDirectory(history);
            Directory.CreateDirectory(tools);
            Write(Path.Combine(history, "Files.xml"), files);
            Write(Path.Combine(tools, "Names.xml"), names);
            Write(Path.Combine(tools, "DateShows.xml"), dateShows);
            Environment.SetEnvironmentVariable("AppData", root);
            Environment.CurrentDirectory = root;

            string text = null;
            // Text is assigned inside the lambda and read only after Join, so the caller sees the
            // clipboard result.
            var thread = new Thread(() => {
                // The invariant culture keeps the month header as "Mar 05" whatever the machine's
                // culture.
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                using (var form = new MainForm()) {
                    form.Show();
                    ((DateTimePicker)form.Controls["DatePicker"]).Value = new DateTime(2019, 3, 5);
                    ((Button)form.Controls["ProcessButton"]).PerformClick();
                    text = Clipboard.GetText();
                }
            });
            // WinForms and Clipboard.GetText need a single-threaded apartment, and an xUnit worker
            // thread is not guaranteed to be one.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();

            return text;
        }

        private static void Write(string fileName, string xml) {
            // A null argument leaves no file, so a test can run with any input absent.
            if (xml != null) {
                File.WriteAllText(fileName, xml);
            }
        }

        [Fact]
        public void ProcessListsTheDaysEpisodesInWatchOrder() {
            // Only Sample Viewer's watches on 2019-03-05 appear. OT belongs to Other Viewer and BE
            // falls on 03-04. LO is watched at 08:00 and 12:00 but appears once, between SA at
            // 11:00 and UN at 13:00.
            var files = "<Files><Entries>"
                + Entry(@"N:\Filme 1\Unnamed\S2\x\UN 2x03 [ Third ].mkv",
                    User("Sample Viewer", "2019-03-05T13:00:00Z", "2019-03-06T15:00:00Z"))
                + Entry(@"N:\Filme 1\Alpha\S1\x\SA 1x02 [ Second ].mkv",
                    User("Other Viewer", "2019-03-05T14:00:00Z") + User("Sample Viewer", "2019-03-05T11:00:00Z"))
                + Entry(@"N:\Filme 1\Other\S1\x\OT 1x01 [ Theirs ].mkv",
                    User("Other Viewer", "2019-03-05T12:00:00Z"))
                + Entry(@"N:\Filme 1\Daily\2019\x\DS 100 [ 2019-03-04 Guest Name ].mkv",
                    User("Sample Viewer", "2019-03-05T10:00:00Z"))
                + Entry(@"N:\Filme 1\Before\S1\x\BE 1x01 [ Earlier ].mkv",
                    User("Sample Viewer", "2019-03-04T12:00:00Z"))
                + Entry(@"N:\Filme 1\Long\S1\x\LO 1x01 [ Pilot ].mkv",
                    User("Sample Viewer", "2019-03-05T08:00:00Z", "2019-03-05T12:00:00Z"))
                + "</Entries></Files>";
            // SA shows its DisplayName, LO has none and shows its LongName, and UN has no entry
            // and shows its folder name.
            var names = "<Names><NameList>"
                + "<Name><ShortName>SA</ShortName><LongName>Show A Long</LongName><DisplayName>Show A</DisplayName></Name>"
                + "<Name><ShortName>LO</ShortName><LongName>Long Only Show</LongName></Name>"
                + "</NameList></Names>";
            // Because DS is listed here, its line gives the bracketed date in place of a season
            // and episode.
            var dateShows = "<DateShows><ShortNameList><ShortName>DS</ShortName></ShortNameList></DateShows>";

            var text = Process(files, names, dateShows);

            Assert.Equal(
                string.Join(
                    Environment.NewLine,
                    "Mar 05",
                    "[b]Daily[/b] 2019-03-04 [i]Guest Name[/i]",
                    "[b]Show A[/b] 1x02 [i]Second[/i]",
                    "[b]Long Only Show[/b] 1x01 [i]Pilot[/i]",
                    "[b]Unnamed[/b] 2x03 [i]Third[/i]",
                    string.Empty),
                text);
        }

        [Fact]
        public void ProcessWithoutFilesGivesTheDateHeaderAlone() {
            // With all three files missing, the output is the date header and a line break.
            var text = Process(null, null, null);

            Assert.Equal("Mar 05" + Environment.NewLine, text);
        }
    }
}
