namespace SydeMex.CyriTia.Web
{
    using SydeMex.CyriTia;
    using System;
    using System.Drawing;
    using System.Drawing.Printing;
    using System.Linq;
    using System.Text;
    using System.Windows.Forms;

    internal class TExportCommon
    {
        /// <summary>
        /// A dot is 1/72 inch. For example, 210 mm is 210 / 25.4 * 72, about 595.3 dots.
        /// </summary>
        public const int PixelsPerInch = 72;
        public const string CRLF = "\n";
        private static Font _SystemFont;
        public static Font SystemFont
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _SystemFont;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static TExportCommon()
        {
            // The default font is read once, when the class is first used. SystemFont always
            // returns that same instance.
            _SystemFont = SystemFonts.DefaultFont;
        }
        /// <summary>
        /// Convert Value from mm to the given Unit (MM, Inch, Dot).
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="AUnits"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double MMToUnits(double Value, TMeasureUnits AUnits)
        {
            // Units other than MM, Inch and Dot, muPrintDot included, give 0 rather than an error.
            // The same holds for the other unit switches in this class.
            switch (AUnits)
            {
                case TMeasureUnits.muMM:
                    return Value;
                case TMeasureUnits.muInch:
                    return MMToInch(Value);
                case TMeasureUnits.muDot:
                    return MMToDot(Value);
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Convert Value from mm to inch.
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double MMToInch(double Value)
        {
            // 25.4f is a float literal widened to double, so results differ from exact millimetre
            // arithmetic in about the eighth significant digit.
            return (Value / 25.4f);
        }
        /// <summary>
        /// Convert value from Inch to mm.
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double InchToMM(double Value)
        {
            return (Value * 25.4f);
        }
        /// <summary>
        /// Convert Value from inch to dot.
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double InchToDot(double Value)
        {
            return (Value * PixelsPerInch);
        }
        /// <summary>
        /// Convert value from mm to dot.
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double MMToDot(double Value)
        {
            return (InchToDot(MMToInch(Value)));
        }
        /// <summary>
        /// Convert value from Pixel to Inch.
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double DotToInch(double Value)
        {
            return (Value / PixelsPerInch);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double DotToMM(double Value)
        {
            return InchToMM(DotToInch(Value));
        }
        /// <summary>
        /// Convert value from dot to twip
        /// </summary>
        /// <param name="Value"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double DotToTwip(double Value)
        {
            // A twip is 1/1440 inch, so one 1/72-inch dot is 20 twips. One inch is 72 dots, which
            // is 1440 twips.
            return (Value * 20);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double InchToTwip(double Value)
        {
            return DotToTwip(InchToDot(Value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double MMToTwip(double Value)
        {
            return DotToTwip(MMToDot(Value));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double TwipToMM(double Value)
        {
            // Twips are divided by 20 to get dots, then converted to mm. For example, 1440 twips
            // becomes 72 dots, then 25.4 mm.
            return (DotToMM(Value / 20));
        }
        /// <summary>
        /// Convert Value from Inch to the given Unit (MM, Inch, Dot).
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="AUnits"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double InchToUnits(double Value, TMeasureUnits AUnits)
        {
            switch (AUnits)
            {
                case TMeasureUnits.muMM:
                    return InchToMM(Value);
                case TMeasureUnits.muInch:
                    return Value;
                case TMeasureUnits.muDot:
                    return InchToDot(Value);
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Convert Value from the given Unit (MM, Inch, Dot) to mm.
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="AUnits"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double UnitsToMM(double Value, TMeasureUnits AUnits)
        {
            switch (AUnits)
            {
                case TMeasureUnits.muMM:
                    return Value;
                case TMeasureUnits.muInch:
                    return InchToMM(Value);
                case TMeasureUnits.muDot:
                    return DotToMM(Value);
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Convert Value from the given Unit (MM, Inch, Dot) to inch.
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="AUnits"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double UnitsToInch(double Value, TMeasureUnits AUnits)
        {
            switch (AUnits)
            {
                case TMeasureUnits.muMM:
                    return MMToInch(Value);
                case TMeasureUnits.muInch:
                    return Value;
                case TMeasureUnits.muDot:
                    return DotToInch(Value);
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Convert Value from the given Unit (MM, Inch, Dot) to dot.
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="AUnits"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double UnitsToDot(double Value, TMeasureUnits AUnits)
        {
            switch (AUnits)
            {
                case TMeasureUnits.muMM:
                    return MMToDot(Value);
                case TMeasureUnits.muInch:
                    return InchToDot(Value);
                case TMeasureUnits.muDot:
                    return Value;
                default:
                    return 0;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double UnitsToTwip(double Value, TMeasureUnits AUnits)
        {
            switch (AUnits)
            {
                case TMeasureUnits.muMM:
                    return MMToTwip(Value);
                case TMeasureUnits.muInch:
                    return InchToTwip(Value);
                case TMeasureUnits.muDot:
                    return DotToTwip(Value);
                default:
                    return 0;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double UnitsToPixel(double Value, TMeasureUnits AUnits)
        {
            // Pixels here are the same 1/72-inch unit as dots, so this matches UnitsToDot for MM,
            // Inch and Dot, and gives 0 for any other unit.
            return UnitsToInch(Value, AUnits) * PixelsPerInch;
        }
        /// <summary>
        /// Converts the given Value of the given MeasureUnits to another MeasureUnits.
        /// </summary>
        /// <param name="Value"></param>
        /// <param name="AUnits"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static double ValueToUnits(double Value, TMeasureUnits AUnits)
        {
            switch (AUnits)
            {
                case TMeasureUnits.muMM:
                    return UnitsToMM(Value, AUnits);
                case TMeasureUnits.muInch:
                    return UnitsToInch(Value, AUnits);
                case TMeasureUnits.muDot:
                    return UnitsToDot(Value, AUnits);
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Converts R from the given MeasureUnits to Dot.
        /// </summary>
        /// <param name="ARect"></param>
        /// <param name="AUnits"></param>
        /// <returns></returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Rectangle RectToPDF(Rectangle ARect, TMeasureUnits AUnits)
        {
            // Each of the four values is converted to dots and rounded on its own before
            // TCommon.RectangleLTRB receives it.
            return TCommon.RectangleLTRB
            (
                Convert.ToInt32(UnitsToDot(ARect.Left, AUnits)),
                Convert.ToInt32(UnitsToDot(ARect.Top, AUnits)),
                Convert.ToInt32(UnitsToDot(ARect.Right, AUnits)),
                Convert.ToInt32(UnitsToDot(ARect.Bottom, AUnits))
            );
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int LongToInt23(long p)
        {
            // Convert.ToInt32 throws OverflowException for values outside the Int32 range instead
            // of truncating.
            return Convert.ToInt32(p);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static Size PageTypeToSize(TPredefinedPageSize predefinedSize, TPageOrientation APageOrientation)
        {
            Size R = predefinedSize.Size;
            // The stored size is used unchanged for every orientation except oLandscape, where
            // width and height are swapped.
            if (APageOrientation == TPageOrientation.poLandscape)
            {
                R = new Size(R.Height, R.Width);
            }
            return R;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Padding PaddingTo(Padding APad, TMeasureUnits AFrom, TMeasureUnits ATo)
        {
            // Each side is converted and rounded on its own, so the sides can round in different
            // directions.
            Padding res = new System.Windows.Forms.Padding
            (
                ConvertTo(APad.Left, AFrom, ATo),
                ConvertTo(APad.Top, AFrom, ATo),
                ConvertTo(APad.Right, AFrom, ATo),
                ConvertTo(APad.Bottom, AFrom, ATo)
            );
            return res;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static int ConvertTo(int val, TMeasureUnits AFrom, TMeasureUnits ATo)
        {
            // Convert.ToInt32 rounds halves to even, so 2.5 becomes 2 and 3.5 becomes 4. A result
            // outside the Int32 range throws OverflowException.
            return Convert.ToInt32(ConvertTo((double)val, AFrom, ATo));
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static double ConvertTo(double val, TMeasureUnits AFrom, TMeasureUnits ATo)
        {
            // Only this method and UnitsToPrintDot handle muPrintDot as a target. Any other target
            // unit falls back to millimetres. A muPrintDot source converted to Dot, Inch or MM
            // gives 0.
            switch (ATo)
            {
                case TMeasureUnits.muDot:
                    return UnitsToDot(val, AFrom);
                case TMeasureUnits.muInch:
                    return UnitsToInch(val, AFrom);
                case TMeasureUnits.muMM:
                    return UnitsToMM(val, AFrom);
                case TMeasureUnits.muPrintDot:
                    return UnitsToPrintDot(val, AFrom);
                default:
                    return UnitsToMM(val, AFrom);
            }
        }
        /// <summary>
        /// A print dot is a hundredth of an inch. For example, 25.4 mm gives 100, and 72 dots also
        /// give 100.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static double UnitsToPrintDot(double Value, TMeasureUnits AFrom)
        {
            switch (AFrom)
            {
                case TMeasureUnits.muMM:
                    return MMToInch(Value) * 100;
                case TMeasureUnits.muInch:
                    return Value * 100;
                case TMeasureUnits.muDot:
                    return DotToInch(Value) * 100;
                case TMeasureUnits.muPrintDot:
                    return Value;
                default:
                    return 0;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Size SizeToFromDot(Size ASize, TMeasureUnits AUnit)
        {
            Size res = new Size
            (
                ConvertTo(ASize.Width, TMeasureUnits.muDot, AUnit),
                ConvertTo(ASize.Height, TMeasureUnits.muDot, AUnit)
            );
            return res;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string PageSizeToString(string AName, TExportOptions AEO)
        {
            return PageSizeToString(AName, AEO.PageSize, AEO.PageOrientation, AEO.Unit);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static string PageSizeToString(string AName, TPredefinedPageSize APage, TPageOrientation APageOrientation,
            TMeasureUnits AUnit)
        {
            Size PageSize = PageTypeToSize(APage, APageOrientation);
            // The page size is held in dots and rounded to whole target units. For example, 595 x
            // 842 dots becomes 210 x 297 in mm. In inches it becomes 8 x 12, because the rounding
            // drops the fractions.
            int pw = ConvertTo(PageSize.Width, TMeasureUnits.muDot, AUnit);
            int ph = ConvertTo(PageSize.Height, TMeasureUnits.muDot, AUnit);
            string un;
            switch (AUnit)
            {
                case TMeasureUnits.muDot:
                    un = " dots";
                    break;
                case TMeasureUnits.muMM:
                    un = " mm";
                    break;
                case TMeasureUnits.muPrintDot:
                    un = " 1/100 of inch";
                    break;
                // Inches get no unit label in the description.
                default:
                    un = "";
                    break;
            }
            // The result ends with a bare "\n", for example "1 1 Name(210x297 page) mm;\n".
            return String.Format("1 1 {0}({1}x{2} page){3};\n", AName, pw, ph, un);
        }
        /// <summary>
        /// System.Drawing.Printing.Margins is measured in hundredths of an inch, so the padding is
        /// converted to muPrintDot. For example, 10 mm becomes 39.37, which rounds to 39.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static Margins MarginTo100Inches(Padding APad, TMeasureUnits AFrom)
        {
            Padding mm = PaddingTo(APad, AFrom, TMeasureUnits.muPrintDot);
            return new Margins(mm.Left, mm.Top, mm.Right, mm.Bottom);
        }
    }

    #region Abstract Object
#if !CYRITIA_WEB
    internal abstract class pdfPositionableObject
    {
        protected int _coordX;
        protected int _coordY;
        public int coordX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _coordX;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _coordX = value;
            }
        }
        public int coordY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _coordY;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _coordY = value;
            }
        }
    }
#endif
    #endregion

    #region TextElement
#if !CYRITIA_WEB
    /// <summary>
    /// Holds one positioned run of text. getText writes it as a PDF object whose content stream is
    /// stored hex-formatted.
    /// </summary>
    internal class textElement : pdfElement
    {
        private string _content;
        private int _fontSize;
        private pdfAbstractFont _fontType;
        private TTextFormat _TF;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public textElement(string newContent, int newFontSize, pdfAbstractFont newFontType, int newCoordX, int newCoordY,
                        pdfColor newStrokeColor, params TTextFormat[] ATF)
        {
            _content = newContent;
            _fontSize = newFontSize;
            _fontType = newFontType;
            _coordX = newCoordX;
            _coordY = newCoordY;
            _strokeColor = newStrokeColor;
            // Height and width are worked out once, from the font and size given here. Setting
            // fontSize, fontType or content later does not update Size.
            _height = newFontType.fontDefinition.fontHeight * newFontSize;
            _width = newFontType.getWordWidth(newContent, newFontSize);

            // Characters are registered with a TrueType font only here. Text assigned later
            // through content is not passed to addCharacters.
            if (newFontType is pdfTrueTypeFont)
            {
                (newFontType as pdfTrueTypeFont).addCharacters(newContent);
            }
            // At least one TTextFormat must be passed. Only the first is kept, any extras are
            // ignored, and an empty array throws IndexOutOfRangeException.
            _TF = ATF[0];
        }
        public TTextFormat TF
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _TF;
            }
        }

        public Size Size
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return new Size(_width, _height);
            }
        }
        /// <summary>
        /// pdfX and pdfY read and write the same fields as coordX and coordY, and those fields are
        /// the ones getText writes.
        /// </summary>
        public int pdfX
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _coordX;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _coordX = value;
            }
        }

        public int pdfY
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _coordY;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _coordY = value;
            }
        }

        public string content
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _content;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _content = value;
            }
        }

        public int fontSize
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _fontSize;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _fontSize = value;
            }
        }

        public pdfAbstractFont fontType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return _fontType;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                _fontType = value;
            }
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override string getText()
        {
            StringBuilder X_Object = new StringBuilder();
            StringBuilder Text = new StringBuilder();
            // The object header and the stream body are built in separate builders so that the
            // length of the body is known before /Length is written into the header.
            X_Object.Append(_objectID.ToString() + objDescription);
            X_Object.Append(fieldFilter);
            X_Object.Append(fieldFontDescriptor);
            Text.Append(fieldContentStream);
            Text.Append(textMode);
            Text.Append(fieldFont + _fontType.fontNumber.ToString() + Space + _fontSize.ToString() + endLine);
            // No colour operator is written unless the stroke colour reports isColor.
            if (_strokeColor.isColor())
            {
                Text.Append(_strokeColor.rColor + Space + _strokeColor.gColor + Space + _strokeColor.bColor + setStrokeColorSpace);
            }
            // The coordinates are written exactly as stored, so they must already be in the page's
            // PDF units.
            Text.Append(_coordX.ToString() + Space + _coordY.ToString() + updateMatrix);
            if (_fontType is pdfTrueTypeFont)
            {
                // Unicode
                Text.Append(openText + textAdapter.checkText(_fontType.encodeText(_content)) + closeTextHEX);
            }
            else
            {
                Text.Append(openText + _fontType.encodeText(textAdapter.checkText(_content)) + closeText);
            }
            Text.Append(endText);
            Text.Append(end);
            // Length must stay in step with the stream body written just below. It assumes
            // HEXFormatter writes two characters for each character of Text, plus one more.
            // Changing the formatter or the newline after it means changing this formula too.
            X_Object.Append("/Length " + ((Text.Length * 2) + 1).ToString() + newLine);
            X_Object.Append(endLine);
            X_Object.Append(streamSpace);
            X_Object.Append(textAdapter.HEXFormatter(Text.ToString()) + newLine);
            X_Object.Append(endStream);
            X_Object.Append(endObj);
            Text = null;
            return X_Object.ToString();
        }
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override object Clone()
        {
            // The clone goes back through the constructor, so Size is recomputed and a TrueType
            // font receives addCharacters again. The font object itself is shared, not copied.
            return new textElement((string)(_content.Clone() as string), _fontSize, _fontType, _coordX, _coordY,
                (_strokeColor.Clone() as pdfColor), _TF);
        }
    }
#endif
    #endregion

#if !CYRITIA_WEB
    /// <summary>
    /// Adds a GDI rectangle and metric fields to textElement. The constructor only forwards its
    /// arguments, so dec, asc and height start at 0 and nothing here sets them.
    /// </summary>
    internal sealed class TPDFText : textElement
    {
        Rectangle _RectangleGDI;
        public Int32 dec = 0;
        public Int32 asc = 0;
        /// <summary>
        /// This height is separate from the base _height that Size reports.
        /// </summary>
        public Int32 height = 0;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TPDFText(string newContent, int newFontSize, pdfAbstractFont newFontType, int newCoordX, int newCoordY,
                        pdfColor newStrokeColor, params TTextFormat[] ATF)
            : base(newContent, newFontSize, newFontType, newCoordX, newCoordY, newStrokeColor, ATF)
        {
        }

        public Rectangle RectangleGDI
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _RectangleGDI; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set { _RectangleGDI = value; }
        }
    }
#endif
}
