using System.IO;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The print dialog: the export settings dialog in print mode, which prints the slice when
    /// confirmed. It also renders the printed pages into streams without a printer.
    /// </summary>
    internal class TOLAPPrint : TOLAPDialogExportSettings
    {
        private readonly TOLAPExportBase FExport;

        public TOLAPPrint(TOLAPExportBase AOLAPExport)
            : base(AOLAPExport, true)
        {
            FExport = AOLAPExport;
        }

        /// <summary>
        /// Opens on the given page (from 0) of ACountPage pages, so the current page can be
        /// printed alone.
        /// </summary>
        public TOLAPPrint(TOLAPExportBase AOLAPExport, int ACurrentPage, int ACountPage)
            : base(AOLAPExport, true, ACurrentPage, ACountPage)
        {
            FExport = AOLAPExport;
        }

        /// <summary>
        /// Opens the print dialog of the export (the toolbox's print button); its OK prints.
        /// </summary>
        public static new void Show(TOLAPExportBase AOLAPExport)
        {
            using (TOLAPPrint print = new TOLAPPrint(AOLAPExport))
                print.ShowDialog();
        }

        /// <summary>
        /// Each printed page as a picture in the given format at the given resolution; a format
        /// that is no picture gives the document in that format instead.
        /// </summary>
        internal MemoryStream[] ToStreams(TConvertType AConvertType, TPrintResolution APrintResolution)
        {
            using (TPrintDocumentToStream doc = new TPrintDocumentToStream(FExport))
            {
                doc.ConvertType = AConvertType;
                doc.Resolution = APrintResolution;
                doc.Print();
                return doc.Streams;
            }
        }
    }
}
