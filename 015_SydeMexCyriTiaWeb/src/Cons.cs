namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The fixed values of the grid's "loading" panel (TLoading): its width and border, the string
    /// table's keys of its texts, the wait image, and the cancel button's script.
    /// </summary>
    internal static class Cons
    {
        internal const string RADAR_LOADINGTABLEWIDTH = "200";
        internal const string RADAR_BOLD = "bold";
        internal const string RADAR_BORDERSTYLE = "solid";
        internal const string RADAR_BORDERWIDTH = "1px";
        internal const string RADAR_ONE_STRING = "1";
        internal const string RADAR_LOAD_CELLS_OROWS = "rsLoadingCells";
        internal const string RADAR_ORLAPGRIDWAITIMAGE = "wait.gif";
        internal const string RADAR_WAITCANCEL = "rsCancel";
        internal const string RADAR_ONCLICK_PROP = "onclick";
        internal const string RADAR_ONCLICK_VAL = "CyriTiaCancelCallback();";
    }
}
