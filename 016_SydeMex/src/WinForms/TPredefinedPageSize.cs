using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Reflection;

namespace SydeMex
{
    /// <summary>
    /// Fixed set of named paper sizes; instances are created only in the static constructor and
    /// shared, so reference equality identifies a size.
    /// </summary>
    public class TPredefinedPageSize
    {
        internal enum TKey
        {
            csA1Page, csA2Page, csA3Page, csA4Page, csA5Page, csB4JISPage, csB5JISPage, cs11x17Page,
            csLetter10, csLetterDL, csLetterC5, csLetterB5, csLetterMonarch, cs16K, csB5ISO, csDoublePostCardJIS,
            cs85x13, cs8K, csLetter, csLegal, csExecutive
        }

        static private Dictionary<TKey, TPredefinedPageSize> _Dict;
        private string _Description;
        private TKey _Key;
        private PaperKind _PaperKind;
        private int _Width;
        private int _Height;

        internal int Width { get { return _Width; } }
        internal int Height { get { return _Height; } }
        internal Size Size { get { return new Size(_Width, _Height); } }
        internal PaperKind PaperKind { get { return _PaperKind; } }

        internal static Dictionary<TKey, TPredefinedPageSize>.ValueCollection Items
        {
            get { return _Dict.Values; }
        }

        /// <summary>
        /// Every TKey member is registered once here; the static properties below index the
        /// dictionary directly, so a key left out here would throw KeyNotFoundException on access.
        /// </summary>
        static TPredefinedPageSize()
        {
            _Dict = new Dictionary<TKey, TPredefinedPageSize>();
            // Sizes are in dots (1/72 inch), long side first: TExportCommon.PageTypeToSize swaps
            // them for portrait, so A4 841 by 595 becomes 595 by 841. Sizes with no matching
            // PaperKind use PaperKind.Custom.
            AddPaper("A1", TKey.csA1Page, PaperKind.Custom, 2288, 1655);
            AddPaper("A2", TKey.csA2Page, PaperKind.A2, 1684, 1191);
            AddPaper("A3", TKey.csA3Page, PaperKind.A3, 1191, 842);
            AddPaper("A4", TKey.csA4Page, PaperKind.A4, 841, 595);
            AddPaper("A5", TKey.csA5Page, PaperKind.A5, 595, 422);
            AddPaper("B4 (JIS)", TKey.csB4JISPage, PaperKind.B4JisRotated, 1031, 728);
            AddPaper("B5 (JIS)", TKey.csB5JISPage, PaperKind.B5JisRotated, 728, 516);
            AddPaper("11x17", TKey.cs11x17Page, PaperKind.Standard11x17, 1223, 792);
            AddPaper("#10 Envelope", TKey.csLetter10, PaperKind.Number10Envelope, 684, 297);
            AddPaper("DL Envelope", TKey.csLetterDL, PaperKind.PrcEnvelopeNumber5, 623, 312);
            AddPaper("C5 Envelope", TKey.csLetterC5, PaperKind.C5Envelope, 649, 459);
            AddPaper("B5 Envelope", TKey.csLetterB5, PaperKind.B5, 708, 499);
            AddPaper("Monarch Envelope", TKey.csLetterMonarch, PaperKind.MonarchEnvelope, 540, 279);
            AddPaper("16K", TKey.cs16K, PaperKind.Custom, 773, 558);
            AddPaper("B5 (ISO) Envelope", TKey.csB5ISO, PaperKind.B5Envelope, 708, 498);
            AddPaper("Double Post Card (JIS)", TKey.csDoublePostCardJIS, PaperKind.JapaneseDoublePostcard, 566, 496);
            AddPaper("8.5x13", TKey.cs85x13, PaperKind.GermanLegalFanfold, 936, 612);
            AddPaper("8K", TKey.cs8K, PaperKind.Custom, 1115, 773);
            AddPaper("Letter", TKey.csLetter, PaperKind.Letter, 792, 612);
            AddPaper("Legal", TKey.csLegal, PaperKind.Legal, 1008, 612);
            AddPaper("Executive", TKey.csExecutive, PaperKind.Executive, 756, 522);
        }

        /// <summary>
        /// Matches the display description exactly and case-sensitively, for example "B5 (JIS)", by
        /// a linear search over all sizes; returns null when nothing matches.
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
        /// The name must match a TKey member exactly, for example "csA4Page"; an unknown name makes
        /// GetField return null and the next line throws.
        /// </summary>
        static public TPredefinedPageSize ParseByProperty(string APropertyName)
        {
            FieldInfo field = typeof(TKey).GetField(APropertyName);
            // GetValue ignores its argument for a static field such as an enum member, so the type
            // passed here only satisfies the signature.
            TKey key = (TKey)field.GetValue(typeof(TKey));
            return _Dict[key];
        }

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
            // Dictionary.Add throws on a repeated key, so each key may be registered only once.
            _Dict.Add(AKey, ps);
        }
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

        public override string ToString()
        {
            return _Description;
        }
    }
}
