using System;
using System.Windows.Forms;

namespace HelpdeskOLAPStatistics
{
    /// <summary>
    /// Starts the program with frmMain. The helpdesk program starts it with the database path as
    /// the one argument, spaces written as "*_*" (frmMain.DecodeParameterFriendly).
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
