/*
 * Holds fixed lookup tables for page sizes and export formats, plus two small helper containers.
 * TPredefinedPageSize and TConvertType each fill a static dictionary keyed by their internal TKey
 * enum in a static constructor, which runs once per type. Each exposes its entries through static
 * properties, its description through ToString and all entries through Items. TEMFCollection keeps
 * images in insertion order for enumeration. THashICells caches cells fetched from a TCellSet by
 * column and row, so its cell set must be assigned through Clear or setCellSet before the first
 * lookup that is not yet cached.
 */
using System;
using System.CodeDom;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Reflection;
using System.Web.UI;
using System.Web.UI.Design;

using SydeMex.CyriTia.Common;
using System.Data;
using SydeMex.CyriTia.Web.Design;
using System.Security.Permissions;
using System.Windows.Forms;

namespace SydeMex.CyriTia.Web
{
    #region Internal Types
    /// <summary>
    /// Ordered list of images that supports foreach through the non-generic IEnumerable, so items
    /// come back typed as object and need a cast to Image.
    /// </summary>
    internal class TEMFCollection : System.Collections.IEnumerable
    {
        private List<Image> _List;

        public TEMFCollection()
        {
            _List = new List<Image>();
        }
        public void Add(Image AImage)
        {
            _List.Add(AImage);
        }
        public int Count
        {
            get { return _List.Count; }
        }
        /// <summary>
        /// Drops the references only. List.Clear does not dispose the images, so disposing them is
        /// left to whoever created them.
        /// </summary>
        public void Clear()
        {
            _List.Clear();
        }
        // This IEnumerable method is implemented by GetEnumerator of List class
        public IEnumerator GetEnumerator()
        { 
            // The List enumerator throws InvalidOperationException if Add or Clear runs while a
            // foreach over this collection is still in progress.
            return _List.GetEnumerator();
        }
    }

    /// <summary>
    /// Closed set of named page sizes. The private constructor means the only instances are the
    /// entries the static constructor registers, so callers compare them by reference and read them
    /// through the static properties, Parse or ParseByProperty.
    /// </summary>
    [TypeConverter(typeof(TPredefinedPageSizeTypeConverter))]
    public class TPredefinedPageSize
    {
        internal enum TKey
        {
            csA1Page, csA2Page, csA3Page, csA4Page, csA5Page, csB4JISPage, csB5JISPage, cs11x17Page,
            csLetter10, csLetterDL, csLetterC5, csLetterB5, csLetterMonarch, cs16K, csB5ISO, csDoublePostCardJIS,
            cs85x13, cs8K, csLetter, csLegal, csExecutive
        }

        /// <summary>
        /// One entry per TKey value, filled once by the static constructor and only read
        /// afterwards.
        /// </summary>
        static private Dictionary<TKey, TPredefinedPageSize> _Dict;
        private string _Description;
        private TKey _Key;
        private PaperKind _PaperKind;
        private int _Width;
        private int _Height;

        internal int Width { get { return _Width; } }
        internal int Height { get { return _Height; } }
        /// <summary>
        /// Builds a new Size on every call from the stored width and height, for example (595, 841)
        /// for the A4 entry.
        /// </summary>
        internal Size Size { get { return new Size(_Width, _Height); } }
        internal PaperKind PaperKind { get { return _PaperKind; } }

        /// <summary>
        /// Live view over the dictionary values, enumerated in the order the entries were added.
        /// </summary>
        internal static Dictionary<TKey, TPredefinedPageSize>.ValueCollection Items
        {
            get { return _Dict.Values; }
        }

        /// <summary>
        /// Each AddPaper call adds one key. A repeated key makes Dictionary.Add throw, and because
        /// that happens inside a static constructor every later use of the type fails with
        /// TypeInitializationException.
        /// </summary>
        static TPredefinedPageSize()
        {
            _Dict = new Dictionary<TKey, TPredefinedPageSize>();
            AddPaper("A1", TKey.csA1Page, PaperKind.Custom, 1655, 2288);
            AddPaper("A2", TKey.csA2Page, PaperKind.A2, 1191, 1684);
            AddPaper("A3", TKey.csA3Page, PaperKind.A3, 842, 1191);
            AddPaper("A4", TKey.csA4Page, PaperKind.A4, 595, 841);
            AddPaper("A5", TKey.csA5Page, PaperKind.A5, 422, 595);
            AddPaper("B4 (JIS)", TKey.csB4JISPage, PaperKind.B4JisRotated, 728, 1031);
            AddPaper("B5 (JIS)", TKey.csB5JISPage, PaperKind.B5JisRotated, 516, 728);
            AddPaper("11x17", TKey.cs11x17Page, PaperKind.Standard11x17, 792, 1223);
            AddPaper("#10 Envelope", TKey.csLetter10, PaperKind.Number10Envelope, 297, 684);
            AddPaper("DL Envelope", TKey.csLetterDL, PaperKind.PrcEnvelopeNumber5, 312, 623);
            AddPaper("C5 Envelope", TKey.csLetterC5, PaperKind.C5Envelope, 459, 649);
            AddPaper("B5 Envelope", TKey.csLetterB5, PaperKind.B5, 499, 708);
            AddPaper("Monarch Envelope", TKey.csLetterMonarch, PaperKind.MonarchEnvelope, 279, 540);
            AddPaper("16K", TKey.cs16K, PaperKind.Custom, 558, 773);
            AddPaper("B5 (ISO) Envelope", TKey.csB5ISO, PaperKind.B5Envelope, 498, 708);
            AddPaper("Double Post Card (JIS)", TKey.csDoublePostCardJIS, PaperKind.JapaneseDoublePostcard, 496, 566);
            AddPaper("8.5x13", TKey.cs85x13, PaperKind.GermanLegalFanfold, 612, 936);
            AddPaper("8K", TKey.cs8K, PaperKind.Custom, 773, 1115);
            AddPaper("Letter", TKey.csLetter, PaperKind.Letter, 612, 792);
            AddPaper("Legal", TKey.csLegal, PaperKind.Legal, 612, 1008);
            AddPaper("Executive", TKey.csExecutive, PaperKind.Executive, 522, 756);
        }

        /// <summary>
        /// Linear, exact, case-sensitive match on the description that ToString returns. Parse("B4
        /// (JIS)") returns the csB4JISPage entry, while "b4 (jis)" or an unknown text returns null
        /// rather than throwing.
        /// </summary>
        static internal TPredefinedPageSize Parse(string ADescription)
        {
            foreach (TKey key in _Dict.Keys)
            {
                TPredefinedPageSize ps = _Dict[key];
                if (ps.ToString() == ADescription)
                    return ps;
            }
            return null;
        }

        /// <summary>
        /// Resolves the enum member by its field name through reflection, so "csA4Page" gives the
        /// A4 entry. The argument to GetValue is ignored for a static enum field. A name that
        /// matches no member makes GetField return null, and the next line then throws
        /// NullReferenceException.
        /// </summary>
        static public TPredefinedPageSize ParseByProperty(string APropertyName)
        {
            FieldInfo field = typeof(TKey).GetField(APropertyName);
            TKey key = (TKey)field.GetValue(typeof(TKey));
            return _Dict[key];
        }

        /// <summary>
        /// Private so that only AddPaper creates instances, and each instance is stored in the
        /// dictionary at the same time it is created.
        /// </summary>
        private TPredefinedPageSize(string ADescription, TKey AKey, PaperKind APaperKind, int AWidth, int AHeight)
        {
            _Description = ADescription;
            _Key = AKey;
            _PaperKind = APaperKind;
            _Width = AWidth;
            _Height = AHeight;
        }

        static private void AddPaper(string ADescription, TKey AKey, PaperKind APaperKind, int AWidth, int AHeight)
        {
            TPredefinedPageSize ps = new TPredefinedPageSize(ADescription, AKey, APaperKind, AWidth, AHeight);
            _Dict.Add(AKey, ps);
        }
        /// <summary>
        /// Each static property indexes the dictionary directly and returns the same shared
        /// instance on every call.
        /// </summary>
        public static TPredefinedPageSize cs11x17Page
        {
            get { return _Dict[TKey.cs11x17Page]; }
        }
        public static TPredefinedPageSize cs16K
        {
            get { return _Dict[TKey.cs16K]; }
        }
        public static TPredefinedPageSize cs85x13
        {
            get { return _Dict[TKey.cs85x13]; }
        }
        public static TPredefinedPageSize cs8K
        {
            get { return _Dict[TKey.cs8K]; }
        }
        public static TPredefinedPageSize csA1Page
        {
            get { return _Dict[TKey.csA1Page]; }
        }
        public static TPredefinedPageSize csA2Page
        {
            get { return _Dict[TKey.csA2Page]; }
        }
        public static TPredefinedPageSize csA3Page
        {
            get { return _Dict[TKey.csA3Page]; }
        }
        public static TPredefinedPageSize csA4Page
        {
            get { return _Dict[TKey.csA4Page]; }
        }
        public static TPredefinedPageSize csA5Page
        {
            get { return _Dict[TKey.csA5Page]; }
        }
        public static TPredefinedPageSize csB4JISPage
        {
            get { return _Dict[TKey.csB4JISPage]; }
        }
        public static TPredefinedPageSize csB5ISO
        {
            get { return _Dict[TKey.csB5ISO]; }
        }
        public static TPredefinedPageSize csB5JISPage
        {
            get { return _Dict[TKey.csB5JISPage]; }
        }
        public static TPredefinedPageSize csDoublePostCardJIS
        {
            get { return _Dict[TKey.csDoublePostCardJIS]; }
        }
        public static TPredefinedPageSize csExecutive
        {
            get { return _Dict[TKey.csExecutive]; }
        }
        public static TPredefinedPageSize csLegal
        {
            get { return _Dict[TKey.csLegal]; }
        }
        public static TPredefinedPageSize csLetter
        {
            get { return _Dict[TKey.csLetter]; }
        }
        public static TPredefinedPageSize csLetter10
        {
            get { return _Dict[TKey.csLetter10]; }
        }
        public static TPredefinedPageSize csLetterB5
        {
            get { return _Dict[TKey.csLetterB5]; }
        }
        public static TPredefinedPageSize csLetterC5
        {
            get { return _Dict[TKey.csLetterC5]; }
        }
        public static TPredefinedPageSize csLetterDL
        {
            get { return _Dict[TKey.csLetterDL]; }
        }
        public static TPredefinedPageSize csLetterMonarch
        {
            get { return _Dict[TKey.csLetterMonarch]; }
        }

        /// <summary>
        /// Returns the description passed to AddPaper. Parse matches on this same text, so changing
        /// a description also changes what Parse accepts.
        /// </summary>
        public override string ToString()
        {
            return _Description;
        }
    }

    /// <summary>
    /// Registry of export formats. Each entry pairs a description and a file extension with an
    /// optional ImageFormat and the Type returned by TypeCreator.
    /// </summary>
    [Description("Types of export format")]
    public class TConvertType
    {
        internal enum TKey
        {
            ctTXT, ctCSV, ctBMP, ctTIFF, ctJPG, ctPNG, ctGIF, ctHTML, ctPDF, ctXLS, ctXML, ctXPS
        }
        private string _Description;
        private string _Extention;
        private TKey _ConvertType;
        private ImageFormat _ImageFormat;
        private Type _TypeCreator;

        static private Dictionary<TKey, TConvertType> _Dict;

        internal static Dictionary<TKey, TConvertType>.ValueCollection Items 
        {
            get { return _Dict.Values; }
        }

        /// <summary>
        /// AText is accepted but not stored, and AImageFormat is non-null only for the image
        /// entries.
        /// </summary>
        internal TConvertType(string ADescription, string AExt, TKey ACT, ImageFormat AImageFormat, bool AText, Type AType)
        {
            _Description = ADescription;
            _Extention = AExt;
            _ConvertType = ACT;
            _ImageFormat = AImageFormat;
            _TypeCreator = AType;
        }

        /// <summary>
        /// Descriptions come from RadarUtils.GetResStr with a key per format, so their text depends
        /// on that lookup. Each format key may be added only once, because Dictionary.Add throws on
        /// a duplicate.
        /// </summary>
        static TConvertType()
        {
            if (_Dict == null)
            {
                _Dict = new Dictionary<TKey, TConvertType>();
            }
            AddNew(RadarUtils.GetResStr(RadarUtils.ResFileName, "SBmpImage"), ".bmp", TKey.ctBMP, ImageFormat.Bmp, false, typeof(TExportToImage));
            AddNew(RadarUtils.GetResStr(RadarUtils.ResFileName, "SGifImage"), ".gif", TKey.ctGIF, ImageFormat.Gif, false, typeof(TExportToImage));
            AddNew(RadarUtils.GetResStr(RadarUtils.ResFileName, "SJpegImage"), ".jpg", TKey.ctJPG, ImageFormat.Jpeg, false, typeof(TExportToImage));
            AddNew(RadarUtils.GetResStr(RadarUtils.ResFileName, "SPngImage"), ".png", TKey.ctPNG, ImageFormat.Png, false, typeof(TExportToImage));
            AddNew(RadarUtils.GetResStr(RadarUtils.ResFileName, "STiffImage"), ".tiff", TKey.ctTIFF, ImageFormat.Tiff, false, typeof(TExportToImage));
            AddNew(RadarUtils.GetResStr(RadarUtils.ResFileName, "STextFormat"), ".txt", TKey.ctTXT, null, true, typeof(TExportToText));
            AddNew(RadarUtils.GetResStr(RadarUtils.ResFileName, "SCSVFormat"), ".csv", TKey.ctCSV, null, true, typeof(TExportToCSV));
            AddNew(RadarUtils.GetResStr(RadarUtils.ResFileName, "SHTMLFormat"), ".html", TKey.ctHTML, null, false, typeof(TExportToHTML));
            AddNew(RadarUtils.GetResStr(RadarUtils.ResFileName, "SPDFFormat"), ".pdf", TKey.ctPDF, null, false, typeof(TExportToPDF));
            AddNew(RadarUtils.GetResStr(RadarUtils.ResFileName, "SXLSFormat"), ".xls", TKey.ctXLS, null, false, typeof(TExportToXLS));
            AddNew(RadarUtils.GetResStr(RadarUtils.ResFileName, "SXMLFormat"), ".xml", TKey.ctXML, null, false, typeof(TExportToXML));
            // Registered with a literal description. It has no static property below, so it can be
            // reached only through Items.
            AddNew("XPS", ".xps", TKey.ctXPS, null, false, typeof(int));
        }

        /// <summary>
        /// Being internal, this can add entries after the static constructor has run. Passing a
        /// TKey that is already present throws ArgumentException.
        /// </summary>
        static internal void AddNew(string Description, string Ext, TKey ACT, ImageFormat AIF, bool AItsText, Type AType)
        {
            TConvertType ct = new TConvertType(Description, Ext, ACT, AIF, AItsText, AType);
            _Dict.Add(ACT, ct);
        }

        public static TConvertType ctBMP
        {
            get { return _Dict[TKey.ctBMP]; }
        }
        public static TConvertType ctGIF
        {
            get { return _Dict[TKey.ctGIF]; }
        }
        public static TConvertType ctJPG
        {
            get { return _Dict[TKey.ctJPG]; }
        }
        public static TConvertType ctPNG
        {
            get { return _Dict[TKey.ctPNG]; }
        }
        public static TConvertType ctTIFF
        {
            get { return _Dict[TKey.ctTIFF]; }
        }
        public static TConvertType ctCSV
        {
            get { return _Dict[TKey.ctCSV]; }
        }
        public static TConvertType ctHTML
        {
            get { return _Dict[TKey.ctHTML]; }
        }
        public static TConvertType ctPDF
        {
            get { return _Dict[TKey.ctPDF]; }
        }
        public static TConvertType ctTXT
        {
            get { return _Dict[TKey.ctTXT]; }
        }
        public static TConvertType ctXLS
        {
            get { return _Dict[TKey.ctXLS]; }
        }
        public static TConvertType ctXML
        {
            get { return _Dict[TKey.ctXML]; }
        }

        internal string Description { get { return _Description; } }
        internal ImageFormat ImageFormat { get { return _ImageFormat; } }
        /// <summary>
        /// True only for the BMP, GIF, JPEG, PNG and TIFF entries, because these are the only ones
        /// registered with a non-null ImageFormat.
        /// </summary>
        internal bool ItsImage { get { return _ImageFormat != null; } }
        internal Type TypeCreator { get { return _TypeCreator; } }
        public string Extention { get { return _Extention; } }
        /// <summary>
        /// Returns the description of the registered entry that has this instance's key, not
        /// necessarily this instance's own _Description. For every entry created through AddNew the
        /// two are the same object.
        /// </summary>
        public override string ToString()
        {
            return _Dict[_ConvertType].Description; 
        }
    }

    /// <summary>
    /// Memoizes cells by (column, row). Cached entries are never checked against the current cell
    /// set, so they stay valid only until Clear is called.
    /// </summary>
    internal class THashICells
    {
        /// <summary>
        /// Keyed by boxed Point values. Point compares by X and Y, so separate Point instances with
        /// the same coordinates hit the same entry.
        /// </summary>
        private Hashtable _Hashtable;

        private TCellSet _CellSet;
        public THashICells()
        {
            _Hashtable = new Hashtable();
        }

        /// <summary>
        /// The first request for a coordinate asks the cell set for the cell and stores the result.
        /// Later requests for that coordinate return the stored object without asking the cell set
        /// again.
        /// </summary>
        public ICell this[int ACol, int ARow]
        {
            get
            {
                Point p = new Point(ACol, ARow);
                if( _Hashtable.ContainsKey(p) )
                {
                    return (ICell)_Hashtable[p];
                }
                else
                {
                    // _CellSet must already be set here, otherwise this call throws
                    // NullReferenceException. Whatever PagedCells returns is cached, including
                    // null, and ContainsKey still finds that key on later calls.
                    ICell c = _CellSet.PagedCells(ACol, ARow);
                    _Hashtable.Add(p, c);
                    return c;
                }
            }
        }

        /// <summary>
        /// Empties the cache before switching cell sets, so no cell fetched from the previous set
        /// can be returned for the new one.
        /// </summary>
        public void Clear(TCellSet ACellSet)
        {
            _Hashtable.Clear();
            setCellSet(ACellSet);
        }

        /// <summary>
        /// Changes the source without clearing the cache, so coordinates that are already cached
        /// keep returning cells from the earlier set.
        /// </summary>
        public void setCellSet(TCellSet ACellSet)
        {
            _CellSet = ACellSet;
        }
    }
    #endregion
}
