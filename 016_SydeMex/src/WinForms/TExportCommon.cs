/*
 * Converts lengths between millimetres, inches, dots at 72 per inch, twips at 20 per dot and
 * hundredths of an inch, and uses these conversions to build page sizes, paddings, printer margins
 * and page-size labels. Most methods switch on TMeasureUnits and chain the two-unit helpers, with
 * the inch in the middle: millimetres reach dots through inches, and twips are reached through
 * dots. The int overloads and the rectangle, size and padding builders round each converted value
 * to a whole number. The only shared state is the default font, which the static constructor
 * captures once.
 */
using SydeMex;
using SydeMex.Common;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace SydeMex.WinForms
{
	internal class TExportCommon
	{
		/// <summary>
		/// Dots are points, 72 per inch, the same factor written directly in InchToDot, DotToInch
		/// and UnitsToPixel.
		/// </summary>
		public const int PixelsPerInch = 72;
		public const string CRLF = "\n";
		static System.Drawing.Font systemFont;
		public static System.Drawing.Font SystemFont { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] get { return systemFont; } }
		/// <summary>
		/// Runs once before the class is first used, so SystemFont keeps whatever
		/// SystemFonts.DefaultFont returned at that moment.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static TExportCommon() { systemFont = System.Drawing.SystemFonts.DefaultFont; }
		/// <summary>
		/// Unit ids other than millimetre, inch and dot, such as muPrintDot, yield 0 rather than an
		/// error. For example, 50.8 mm as muDot gives 50.8 / 25.4 * 72 = 144.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double MMToUnits(double Value, TMeasureUnits AUnits) { switch(AUnits) { case TMeasureUnits.muMM: return Value; case TMeasureUnits.muInch: return TExportCommon.MMToInch(Value); case TMeasureUnits.muDot: return TExportCommon.MMToDot(Value); default: return 0.0;}}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double MMToInch(double Value) { return (Value / 25.4f); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double InchToMM(double Value) { return (Value * 25.4f); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double InchToDot(double Value) { return (Value * 72); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double MMToDot(double Value) { return TExportCommon.InchToDot(TExportCommon.MMToInch(Value)); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double DotToInch(double Value) { return (Value / 72); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double DotToMM(double Value) { return TExportCommon.InchToMM(TExportCommon.DotToInch(Value)); }
		/// <summary>
		/// At twenty twips per dot there are 1440 twips per inch: 1 inch is 72 dots, which is 1440
		/// twips.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double DotToTwip(double Value) { return (Value * 20); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double InchToTwip(double Value) { return TExportCommon.DotToTwip(TExportCommon.InchToDot(Value)); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double MMToTwip(double Value) { return TExportCommon.DotToTwip(TExportCommon.MMToDot(Value)); }
		/// <summary>
		/// Reverses MMToTwip by dividing by 20 first: 1440 twips is 72 dots, which is 1 inch, which
		/// is 25.4 mm.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double TwipToMM(double Value) { return TExportCommon.DotToMM((Value / 20)); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double InchToUnits(double Value, TMeasureUnits AUnits) { switch(AUnits) { case TMeasureUnits.muMM: return TExportCommon.InchToMM(Value); case TMeasureUnits.muInch: return Value; case TMeasureUnits.muDot: return TExportCommon.InchToDot(Value); default: return 0.0;}}
		/// <summary>
		/// Like the other UnitsTo methods, converts from AUnits into one fixed unit and returns 0
		/// for any unit it does not list, including muPrintDot.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double UnitsToMM(double Value, TMeasureUnits AUnits) { switch(AUnits) { case TMeasureUnits.muMM: return Value; case TMeasureUnits.muInch: return TExportCommon.InchToMM(Value); case TMeasureUnits.muDot: return TExportCommon.DotToMM(Value); default: return 0.0;}}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double UnitsToInch(double Value, TMeasureUnits AUnits) { switch(AUnits) { case TMeasureUnits.muMM: return TExportCommon.MMToInch(Value); case TMeasureUnits.muInch: return Value; case TMeasureUnits.muDot: return TExportCommon.DotToInch(Value); default: return 0.0;}}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double UnitsToDot(double Value, TMeasureUnits AUnits) { switch(AUnits) { case TMeasureUnits.muMM: return TExportCommon.MMToDot(Value); case TMeasureUnits.muInch: return TExportCommon.InchToDot(Value); case TMeasureUnits.muDot: return Value; default: return 0.0;}}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double UnitsToTwip(double Value, TMeasureUnits AUnits) { switch(AUnits) { case TMeasureUnits.muMM: return TExportCommon.MMToTwip(Value); case TMeasureUnits.muInch: return TExportCommon.InchToTwip(Value); case TMeasureUnits.muDot: return TExportCommon.DotToTwip(Value); default: return 0.0;}}
		/// <summary>
		/// Multiplies inches by 72, so the result matches UnitsToDot for millimetres, inches and
		/// dots; other units give 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double UnitsToPixel(double Value, TMeasureUnits AUnits) { return (TExportCommon.UnitsToInch(Value, AUnits) * 72); }
		/// <summary>
		/// Each case converts from AUnits into that same unit, so millimetres, inches and dots come
		/// back unchanged and any other unit gives 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static double ValueToUnits(double Value, TMeasureUnits AUnits) { switch(AUnits) { case TMeasureUnits.muMM: return TExportCommon.UnitsToMM(Value, AUnits); case TMeasureUnits.muInch: return TExportCommon.UnitsToInch(Value, AUnits); case TMeasureUnits.muDot: return TExportCommon.UnitsToDot(Value, AUnits); default: return 0.0;}}
		/// <summary>
		/// Converts each edge to dots and rounds it with Convert.ToInt32, which sends halves to the
		/// even neighbour (2.5 becomes 2). TCommon.RectangleLTRB then rebuilds the rectangle from
		/// left, top, right and bottom, so width and height come from the rounded edges.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static System.Drawing.Rectangle RectToPDF(System.Drawing.Rectangle ARect, TMeasureUnits AUnits) { return SydeMex.Common.TCommon.RectangleLTRB(System.Convert.ToInt32(UnitsToDot(ARect.Left, AUnits)), System.Convert.ToInt32(TExportCommon.UnitsToDot(ARect.Top, AUnits)), System.Convert.ToInt32(TExportCommon.UnitsToDot(ARect.Right, AUnits)), System.Convert.ToInt32(TExportCommon.UnitsToDot(ARect.Bottom, AUnits))); }
		/// <summary>
		/// Convert.ToInt32 throws OverflowException for values outside the int range instead of
		/// truncating.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int LongToInt23(long p) { return System.Convert.ToInt32(p); }
		/// <summary>
		/// Only portrait swaps the stored width and height, so 842x595 becomes 595x842. Any other
		/// orientation returns predefinedSize.Size unchanged.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static System.Drawing.Size PageTypeToSize(SydeMex.TPredefinedPageSize predefinedSize, TPageOrientation APageOrientation) { 
			System.Drawing.Size Result = predefinedSize.Size;
			if (APageOrientation == TPageOrientation.poPortrait) {
				Result = new System.Drawing.Size(Result.Height, Result.Width);
			}
			return Result;
		}
		/// <summary>
		/// Each side is converted and rounded separately through the int ConvertTo.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static Padding PaddingTo(Padding APad, TMeasureUnits AFrom, TMeasureUnits ATo) { return new Padding(TExportCommon.ConvertTo(APad.Left, AFrom, ATo), TExportCommon.ConvertTo(APad.Top, AFrom, ATo), TExportCommon.ConvertTo(APad.Right, AFrom, ATo), TExportCommon.ConvertTo(APad.Bottom, AFrom, ATo)); }
		/// <summary>
		/// Rounds the double result to the nearest int, with halves going to even: 10 mm to dots is
		/// 28.35, giving 28.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static int ConvertTo(int val, TMeasureUnits AFrom, TMeasureUnits ATo) { return System.Convert.ToInt32(ConvertTo((double)val, AFrom, ATo)); }
		/// <summary>
		/// Switches on the target unit and passes the source to the matching UnitsTo method; an
		/// unlisted target falls back to millimetres. Only UnitsToPrintDot accepts muPrintDot as a
		/// source, so converting from it to any other unit gives 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static double ConvertTo(double val, TMeasureUnits AFrom, TMeasureUnits ATo) { switch(ATo) { case TMeasureUnits.muDot: return UnitsToDot(val, AFrom); case TMeasureUnits.muInch: return TExportCommon.UnitsToInch(val, AFrom); case TMeasureUnits.muMM: return TExportCommon.UnitsToMM(val, AFrom); case TMeasureUnits.muPrintDot: return (UnitsToPrintDot(val, AFrom)); default: return UnitsToMM(val, AFrom);}}
		/// <summary>
		/// Produces hundredths of an inch: 72 dots is 1 inch, giving 100, and 25.4 mm also gives
		/// 100. A muPrintDot source passes through unchanged, and unknown units give 0.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static double UnitsToPrintDot(double a, TMeasureUnits b) { switch(b) { case TMeasureUnits.muMM: return TExportCommon.MMToInch(a) * 100.0; case TMeasureUnits.muInch: return a * 100.0; case TMeasureUnits.muDot: return TExportCommon.DotToInch(a) * 100.0; case TMeasureUnits.muPrintDot: return a; default: return 0.0;} }
		/// <summary>
		/// Converts a size given in dots into AUnit, rounding width and height separately.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.Drawing.Size SizeToFromDot(System.Drawing.Size ASize, TMeasureUnits AUnit) { return new System.Drawing.Size(TExportCommon.ConvertTo(ASize.Width, TMeasureUnits.muDot, AUnit), TExportCommon.ConvertTo(ASize.Height, TMeasureUnits.muDot, AUnit)); }
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string PageSizeToString(string AName, TExportOptions AEO) { return TExportCommon.PageSizeToString(AName, AEO.PageSize, AEO.PageOrientation, AEO.Unit); }
		/// <summary>
		/// The page size is read as dots, oriented, converted to AUnit and rounded. A 595x842 dot
		/// page named A4 in millimetres therefore reads "A4 210x297 mm". Inches and unlisted units
		/// get an empty suffix, which leaves a trailing space, and inches are rounded to whole
		/// inches.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static string PageSizeToString(string AName, TPredefinedPageSize APage, TPageOrientation APageOrientation, TMeasureUnits AUnit) { System.Drawing.Size a = PageTypeToSize(APage, APageOrientation); var Width = TExportCommon.ConvertTo(a.Width, TMeasureUnits.muDot, AUnit); var Height = TExportCommon.ConvertTo(a.Height, TMeasureUnits.muDot, AUnit); string Postfix; switch(AUnit) { case TMeasureUnits.muDot: Postfix = "point"; break; case TMeasureUnits.muMM: Postfix = "mm"; break; case TMeasureUnits.muPrintDot: Postfix = "(1/100) inch"; break; default: Postfix = ""; break; } return string.Format("{0} {1}x{2} {3}", AName, Width, Height, Postfix); }
		/// <summary>
		/// Margins in System.Drawing.Printing are measured in hundredths of an inch, so the padding
		/// is first converted through muPrintDot. For example, 10 mm becomes 39.37 and rounds to 39
		/// on each side.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static System.Drawing.Printing.Margins MarginTo100Inches(Padding APad, TMeasureUnits AFrom) { var padding = TExportCommon.PaddingTo(APad, AFrom, TMeasureUnits.muPrintDot); return new Margins(padding.Left, padding.Top, padding.Right, padding.Bottom); }
	}
}
