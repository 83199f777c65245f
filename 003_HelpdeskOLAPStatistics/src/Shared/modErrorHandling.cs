using System.Windows.Forms;

/// <summary>
/// The error handler of both programs: every catch block hands it the error's description, number,
/// line (Erl, or the section reached) and the place it was caught in.
/// </summary>
internal static class modErrorHandling
{
    public static void subGlobalErrorHandler(string strDescription, int intNumber, int intLine, string strWhere)
    {
        MessageBox.Show("Error " + intNumber + " in " + strWhere + (intLine != 0 ? " (line " + intLine + ")" : "") + ":\r\n" + strDescription,
            Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
    }
}
