/*
 * Holds the export options for paging and captions; a new instance breaks pages by columns and
 * prints both column and row captions.
 */
namespace SydeMex.CyriTia.Web
{
    internal class ExportSettings
    {
        public ExportSettings()
        {
            PageBreakMode = PageBreakMode.Columns;
            PrintColCaptions = true;
            PrintRowCaptions = true;
        }

        public PageBreakMode PageBreakMode
        {
            get;
            set;
        }

        public bool PrintColCaptions
        {
            get;
            set;
        }

        public bool PrintRowCaptions
        {
            get;
            set;
        }
    }
}
