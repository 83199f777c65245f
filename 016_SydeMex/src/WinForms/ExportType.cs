using System.ComponentModel;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The export type.
    /// </summary>
    public enum ExportType
    {
        /// <summary>
        /// The Excel 97 format (extension *.xls).
        /// </summary>
        [Description("Export to xls format")]
        XLS,

        /// <summary>
        /// The Excel 2010 format (extension *.xlsx).
        /// </summary>
        [Description("Export to xlsx format")]
        XLSX,

        /// <summary>
        /// The export to text format (extention *.txt), delimiter is the tabulation.
        /// </summary>
        [Description("Export to txt format")]
        TXT,

        /// <summary>
        /// The export to csv format (extension *.csv), delimiter is a comma, semicolon or tabulation.
        /// </summary>
        [Description("Export to csv format")]
        CSV,

        /// <summary>
        /// The export to html format (extension *.html).
        /// </summary>
        [Description("Export to html format")]
        HTML,

        /// <summary>
        /// The export to pdf format (extension *.pdf).
        /// </summary>
        [Description("Export to pdf format")]
        PDF,

        /// <summary>
        /// The export to BMP format (extension *.bmp).
        /// </summary>
        [Description("Export to bmp format")]
        BMP,

        /// <summary>
        /// The export to TIFF format (extension *.tiff).
        /// </summary>
        [Description("Export to tiff format")]
        TIFF,

        /// <summary>
        /// The export to JPEG format (extension *.jpg).
        /// </summary>
        [Description("Export to jpeg format")]
        JPG,

        /// <summary>
        /// The export to PNG format (extension *.png).
        /// </summary>
        [Description("Export to png format")]
        PNG,

        /// <summary>
        /// The export to GIF format (extension *.gif).
        /// </summary>
        [Description("Export to gif format")]
        GIF,
    }
}
