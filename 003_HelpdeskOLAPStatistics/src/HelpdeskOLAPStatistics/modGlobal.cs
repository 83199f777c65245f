using System;
using System.IO;

namespace HelpdeskOLAPStatistics
{
    internal static class modGlobal
    {
        /// <summary>
        /// The helpdesk product the statistics serve: "SCO" (TeamHelpdeskManager.dll beside the
        /// program) or "SCOSU" (PersonalHelpdesk.dll); empty when neither is there. frmMain.Load sets it.
        /// </summary>
        public static string strProductCode = "";

        /// <summary>The folder that views are saved to and listed from, ending with a separator.</summary>
        public static string GetViewsFolder()
        {
            string strFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "PeldeNor", strProductCode, "OLAP Views");
            Directory.CreateDirectory(strFolder);
            return strFolder + Path.DirectorySeparatorChar;
        }
    }
}
