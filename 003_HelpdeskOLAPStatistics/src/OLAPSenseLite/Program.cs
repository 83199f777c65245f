using System;
using System.Windows.Forms;

namespace OLAPSenseLite
{
    /// <summary>
    /// Starts the program with frmMain. The command line is the database path; without one,
    /// SCO.mdb beside the program is opened.
    /// </summary>
    internal static class Program
    {
        [STAThread]
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
