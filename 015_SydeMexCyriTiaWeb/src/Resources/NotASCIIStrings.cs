/*
 * Exposes a few error texts as read-only properties; each read looks its text up by the property's
 * own name in the OLAPRes resource table, using the current UI culture.
 */
namespace SydeMex.CyriTia.Web.Resources
{
    /// <summary>The error texts of the toolbox, read from the library's string table.</summary>
    internal static class NotASCIIStrings
    {
        private static string Get(string name)
        {
            // ResourceManager.GetString returns null when the table has no entry of this name, so
            // a missing key gives a null text rather than an exception.
            return OLAPRes.ResourceManager.GetString(name);
        }

        internal static string rs_GridID_Not_Assigned { get { return Get("rs_GridID_Not_Assigned"); } }
        internal static string rs_ExportID_Not_Assigned { get { return Get("rs_ExportID_Not_Assigned"); } }
        internal static string rs_Wrong_UpdatePanel_Design { get { return Get("rs_Wrong_UpdatePanel_Design"); } }
        internal static string rc_MDCube_Not_Assigned { get { return Get("rc_MDCube_Not_Assigned"); } }
    }
}
