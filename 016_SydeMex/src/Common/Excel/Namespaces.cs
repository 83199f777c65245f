/*
 * Holds the XML namespace URNs of the Excel XML spreadsheet format, for the ss and x prefixes.
 */
namespace SydeMex.Common.Excel
{
    internal static class Namespaces
    {
        public const string ss = @"urn:schemas-microsoft-com:office:spreadsheet";
        public const string x = @"urn:schemas-microsoft-com:office:excel";
    }
}
