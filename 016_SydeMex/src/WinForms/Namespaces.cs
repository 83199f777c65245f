/*
 * Holds Office spreadsheet XML namespace URNs as constants, which compile into every caller.
 */
namespace SydeMex.WinForms
{
    internal static class Namespaces
    {
        public const string ss = "urn:schemas-microsoft-com:office:spreadsheet";
        public const string x = "urn:schemas-microsoft-com:office:excel";
    }
}
