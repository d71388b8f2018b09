/*
 * Runs the log form with visual styles on a single-threaded apartment thread, as Windows Forms and
 * clipboard access require.
 */
using System;
using System.Windows.Forms;

namespace MelviLin.TVJunkie {
    internal static class Program {
        [STAThread]
        private static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }
    }
}
