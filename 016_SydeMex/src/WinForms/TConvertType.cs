/*
 * Holds the fixed set of export formats, each as a single shared instance. The static constructor
 * fills the dictionary once, before any static member is used, with a localized description, an
 * extension, an image format for raster images and the exporter type. The static properties look
 * each instance up by key, so callers can compare formats by reference. Items enumerates every
 * registered format, ToString shows the description in lists, and Icon picks a menu image per key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Fixed set of export formats, each with a file extension (without the dot), an optional image
    /// format and the type used to create its exporter.
    /// </summary>
    [Description("Types of export format")]
    public class TConvertType
    {
        internal enum TKey
        {
            ctTXT, ctCSV, ctBMP, ctTIFF, ctJPG, ctPNG, ctGIF, ctHTML, ctPDF, ctXLS, ctXLSX, ctXML
        }
        private string _Description;
        private string _Extention;
        private TKey _ConvertType;
        private ImageFormat _ImageFormat;
        private Type _TypeCreator;

        /// <summary>
        /// Holds one entry per TKey, and every instance returned by this class comes from it.
        /// </summary>
        static private Dictionary<TKey, TConvertType> _Dict;

        /// <summary>
        /// This is the dictionary's live value collection, not a copy.
        /// </summary>
        internal static Dictionary<TKey, TConvertType>.ValueCollection Items
        {
            get { return _Dict.Values; }
        }

        internal TConvertType(string ADescription, string AExt, TKey ACT, ImageFormat AImageFormat, Type AType)
        {
            _Description = ADescription;
            _Extention = AExt;
            _ConvertType = ACT;
            _ImageFormat = AImageFormat;
            _TypeCreator = AType;
        }

        /// <summary>
        /// The five raster formats share TExportToImage and differ only by ImageFormat. Every other
        /// format passes null, which makes ItsImage false for it.
        /// </summary>
        static TConvertType()
        {
            _Dict = new Dictionary<TKey, TConvertType>();
            AddNew(RadarUtils.GetResStr("SBmpImage"), "bmp", TKey.ctBMP, ImageFormat.Bmp, typeof(Grid.TExportToImage));
            AddNew(RadarUtils.GetResStr("SGifImage"), "gif", TKey.ctGIF, ImageFormat.Gif, typeof(Grid.TExportToImage));
            AddNew(RadarUtils.GetResStr("SJpegImage"), "jpg", TKey.ctJPG, ImageFormat.Jpeg, typeof(Grid.TExportToImage));
            AddNew(RadarUtils.GetResStr("SPngImage"), "png", TKey.ctPNG, ImageFormat.Png, typeof(Grid.TExportToImage));
            AddNew(RadarUtils.GetResStr("STiffImage"), "tiff", TKey.ctTIFF, ImageFormat.Tiff, typeof(Grid.TExportToImage));
            AddNew(RadarUtils.GetResStr("STextFormat"), "txt", TKey.ctTXT, null, typeof(TExportToText));
            AddNew(RadarUtils.GetResStr("SCSVFormat"), "csv", TKey.ctCSV, null, typeof(TExportToCSV));
            AddNew(RadarUtils.GetResStr("SHTMLFormat"), "html", TKey.ctHTML, null, typeof(TExportToHTMLBase));
            AddNew(RadarUtils.GetResStr("SPDFFormat"), "pdf", TKey.ctPDF, null, typeof(TExportToPDF));
            AddNew(RadarUtils.GetResStr("SXLSFormat"), "xls", TKey.ctXLS, null, typeof(TExportToXLS));
            AddNew(RadarUtils.GetResStr("SXLSXFormat"), "xlsx", TKey.ctXLSX, null, typeof(TExportToXLSX));
            AddNew(RadarUtils.GetResStr("SXMLFormat"), "xml", TKey.ctXML, null, typeof(TExportToXML));
        }

        /// <summary>
        /// Dictionary.Add throws ArgumentException on a key that is already present, so each TKey
        /// can be registered only once; a second AddNew for ctPDF, for example, fails.
        /// </summary>
        static internal void AddNew(string Description, string Ext, TKey ACT, ImageFormat AIF, Type AType)
        {
            _Dict.Add(ACT, new TConvertType(Description, Ext, ACT, AIF, AType));
        }

        /// <summary>
        /// Each property indexes the dictionary, so it throws KeyNotFoundException for a key the
        /// static constructor did not register.
        /// </summary>
        public static TConvertType ctBMP { get { return _Dict[TKey.ctBMP]; } }
        public static TConvertType ctGIF { get { return _Dict[TKey.ctGIF]; } }
        public static TConvertType ctJPG { get { return _Dict[TKey.ctJPG]; } }
        public static TConvertType ctPNG { get { return _Dict[TKey.ctPNG]; } }
        public static TConvertType ctTIFF { get { return _Dict[TKey.ctTIFF]; } }
        public static TConvertType ctCSV { get { return _Dict[TKey.ctCSV]; } }
        public static TConvertType ctHTML { get { return _Dict[TKey.ctHTML]; } }
        public static TConvertType ctPDF { get { return _Dict[TKey.ctPDF]; } }
        public static TConvertType ctTXT { get { return _Dict[TKey.ctTXT]; } }
        public static TConvertType ctXLS { get { return _Dict[TKey.ctXLS]; } }
        public static TConvertType ctXLSX { get { return _Dict[TKey.ctXLSX]; } }
        public static TConvertType ctXML { get { return _Dict[TKey.ctXML]; } }

        internal string Description { get { return _Description; } }
        internal ImageFormat ImageFormat { get { return _ImageFormat; } }
        /// <summary>
        /// Only the image formats are created with an ImageFormat, so this is true exactly for BMP,
        /// GIF, JPG, PNG and TIFF.
        /// </summary>
        internal bool ItsImage { get { return _ImageFormat != null; } }
        internal Type TypeCreator { get { return _TypeCreator; } }
        /// <summary>
        /// This has no leading dot, for example "pdf" rather than ".pdf".
        /// </summary>
        public string Extention { get { return _Extention; } }

        /// <summary>
        /// The menu image of the format, read from the image resources when asked for.
        /// </summary>
        internal Image Icon
        {
            get
            {
                // The default branch covers both ctXLS and ctXLSX, so both formats show the e_xls
                // image.
                switch (_ConvertType)
                {
                    case TKey.ctBMP: return Properties.ResourcesImages.e_bmp;
                    case TKey.ctGIF: return Properties.ResourcesImages.e_gif;
                    case TKey.ctJPG: return Properties.ResourcesImages.e_jpg;
                    case TKey.ctPNG: return Properties.ResourcesImages.e_png;
                    case TKey.ctTIFF: return Properties.ResourcesImages.e_tiff;
                    case TKey.ctTXT: return Properties.ResourcesImages.e_txt;
                    case TKey.ctCSV: return Properties.ResourcesImages.e_csv;
                    case TKey.ctHTML: return Properties.ResourcesImages.e_html;
                    case TKey.ctPDF: return Properties.ResourcesImages.e_pdf;
                    case TKey.ctXML: return Properties.ResourcesImages.e_xml;
                    default: return Properties.ResourcesImages.e_xls;
                }
            }
        }

        /// <summary>
        /// List and combo controls show this localized description for each format.
        /// </summary>
        public override string ToString()
        {
            return _Description;
        }
    }
}
