/*
 * Static helpers shared by the drawing and docking controls: clamping and distance math for
 * points, rectangles and numbers, colour blending and comparison, editing of the per-side colour
 * arrays of a TLines3D, string-format rotation, text-width measurement and resource access. Most
 * methods are pure and keep no state. Three pieces of static state are shared: the
 * exception-message handler chain with its busy flag, and the saved radiuses and decreases that
 * Rotate stores and ResetRotate puts back, so each Rotate call must be followed by ResetRotate
 * before the next one. The static constructor registers type mappings for TxmlSerializator before
 * any member of the class is used.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Xml.Serialization;
using System.ComponentModel;
using TH = System.Threading;
using System.Windows.Forms;
using System.Globalization;
using System.Resources;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using SydeMex.WinForms;
using SydeMex.WinForms.Docking;
using WeifenLuo.WinFormsUI.Docking;

namespace SydeMex.Common
{
    /// <summary>
    /// Класс, объединяющий основные свойства рабочих объектов.
    /// </summary>

    internal partial class TCommon
    {
        /// <summary>
        /// A handler sets handled to true to make ExceptionMessage return DialogResult.Cancel;
        /// leaving it false gives DialogResult.OK.
        /// </summary>
        public delegate void ExceptionMessageEventHandler(Exception exception, ref Boolean handled);
        #region methods
        public readonly Int32 CursorSize = 16;
        /// <summary>
        /// Message text kept as an instance field; static methods of this class cannot reach it
        /// without an instance.
        /// </summary>
        public readonly String rsCantGetCellAddress = "Invalid call GetCellByAddress";
        public readonly string rsErrorMouseEvent = "Error & User MouseEvent";
        /// <summary>
        /// Resource manager for the rsResourcesC resource set in this assembly; the one-argument
        /// GetResBitmap reads images through it.
        /// </summary>
        private static ResourceManager resourceManager = new ResourceManager("SydeMex.WinForms.Properties.rsResourcesC", typeof(TCommon).Assembly);
        /// <summary>
        /// Backing delegate for both events below; ExceptionMessage reads it directly, so every
        /// subscriber added through either event is called from there.
        /// </summary>
        private static ExceptionMessageEventHandler exceptionMessageHandler;
        /// <summary>
        /// Public event that only forwards to onExceptionMessage, so both names share the same
        /// handler chain.
        /// </summary>
        public static event ExceptionMessageEventHandler OnExceptionMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
                onExceptionMessage += value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
                onExceptionMessage -= value;
            }
        }

        public static event ExceptionMessageEventHandler onExceptionMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add
            {
               // Lock-free add: read the current chain, build a combined copy, and store it only
               // if the field still holds what was read; otherwise retry with the value another
               // thread stored in between.
               ExceptionMessageEventHandler fEHandlerHandler = exceptionMessageHandler;
                ExceptionMessageEventHandler fEHandlerHandler2;
                do
                {
                    fEHandlerHandler2 = fEHandlerHandler;
                ExceptionMessageEventHandler fEHandlerHandler3 = (ExceptionMessageEventHandler)Delegate.Combine(fEHandlerHandler2, value);
                fEHandlerHandler = System.Threading.Interlocked.CompareExchange<ExceptionMessageEventHandler>(ref exceptionMessageHandler, fEHandlerHandler3, fEHandlerHandler2);
                }
                while (fEHandlerHandler != fEHandlerHandler2);
            }

            [MethodImpl(MethodImplOptions.NoInlining)]
            remove
            {
              // Same compare-and-swap loop as add, using Delegate.Remove; removing a handler that
              // is not subscribed leaves the chain unchanged.
              ExceptionMessageEventHandler fEHandlerHandler = exceptionMessageHandler;
                ExceptionMessageEventHandler fEHandlerHandler2;
                do
                {
                    fEHandlerHandler2 = fEHandlerHandler;
                 ExceptionMessageEventHandler fEHandlerHandler3 = (ExceptionMessageEventHandler)Delegate.Remove(fEHandlerHandler2, value);
                fEHandlerHandler = System.Threading.Interlocked.CompareExchange<ExceptionMessageEventHandler>(ref exceptionMessageHandler, fEHandlerHandler3, fEHandlerHandler2);
                }
                while (fEHandlerHandler != fEHandlerHandler2);
            }
        }
        /// <summary>
        /// Reentrancy flag for ExceptionMessage: 0 when idle, 1 while a message is being
        /// dispatched.
        /// </summary>
        private static Int32 exceptionMessageBusy = 0;

        [MethodImpl(MethodImplOptions.NoInlining)]
        static TCommon()
        {
            // Each entry maps a drawing type to the Txml type that TxmlSerializator uses in its
            // place. The static constructor runs once, before the first access to any static
            // member of TCommon.
            TxmlSerializator._ConvertTo.Add(typeof(Color), typeof(TxmlColor));
            TxmlSerializator._ConvertTo.Add(typeof(Font), typeof(TxmlFontInfo));
            TxmlSerializator._ConvertTo.Add(typeof(TGradData), typeof(TxmlGradData));
            TxmlSerializator._ConvertTo.Add(typeof(TLines3D), typeof(TxmlLines3D));
            TxmlSerializator._ConvertTo.Add(typeof(Image), typeof(TxmlImage));
        }//TCommon

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IList<T> GetStructFields<T>() where T : struct
        {
            // Collects the values of the public static fields of T whose runtime value is a T, in
            // the order returned by Type.GetFields.
            var type = typeof(T);
            var fields = type.GetFields();
            List<T> constFields = new List<T>();
            foreach (var field in fields)
            {
                if (field.IsStatic)
                {
                    // For a static field the object argument of GetValue is ignored, so passing
                    // the Type works.
                    object val = field.GetValue(type);
                    if (val is T)
                    {
                        constFields.Add((T)val);
                    }
                }
            }
            return constFields;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static List<TResult> GetStaticProperties<TResult>(Type t) where TResult : struct
        {
            var result = new List<TResult>();
            // Reads every public static property of t and keeps the values that are boxed TResult;
            // other property types are skipped.
            foreach (var pInfo in t.GetProperties(BindingFlags.Public | BindingFlags.Static))
            {
                var value = pInfo.GetValue(pInfo, BindingFlags.Static, null, null, CultureInfo.CurrentCulture);
                if (value is TResult)
                {
                    result.Add((TResult)value);
                }
            }

            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static String GetDescription(Enum val)
        {
            Type t = val.GetType();
            // Enum.GetName returns null for a value with no named member, for example a
            // combination of flags. Such a value is returned as its string.
            String name = Enum.GetName(t, val);
            if (name == null)
            {
                return val.ToString();
            }
            FieldInfo fi = t.GetField(name);
            // Only fields marked with DescriptionAttribute go to TEnumTypeConverter for their
            // text; unmarked members fall back to the enum name.
            if (TxmlSerializator.PresentAttribute(fi.GetCustomAttributes(true), typeof(DescriptionAttribute)))
            {
                return TEnumTypeConverter.GetDescription(val, t);
            }
            else
            {
                return val.ToString();
            }
        }

        /// <summary>
        ///  хеширование значения типа Color
        /// </summary>
        /// <param name="AColor"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Int32 Hash(Color AColor)
        {
            // The packed ARGB value is the hash, so a named colour and an unnamed colour with the
            // same channels hash alike.
            return AColor.ToArgb();
        }

        /// <summary>
        /// Получает Stream по ресурсу
        /// </summary>
        /// <param name="ARM"></param>
        /// <param name="ResourceName"></param>
        /// <param name="offset">0 - По умолчанию Mem.Position == 0, offset - просто отступ</param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Stream GetResXmlStream(ResourceManager ARM, String ResourceName, System.Text.Encoding AEncoding, Boolean AsIs, Int32 offset)
        {
            // A null resource name yields null; otherwise the resource is written as a string into
            // a new MemoryStream and the stream is returned rewound to position 0.
            if (ResourceName != null)
            {
                MemoryStream ms = null;
                var val = ARM.GetObject(ResourceName);

                ms = new MemoryStream();
                BinaryWriter bw = new BinaryWriter(ms, AEncoding);
                if (offset == 0)
                {
                    // BinaryWriter.Write(string) writes a 7-bit encoded length prefix before the
                    // encoded characters.
                    bw.Write(Convert.ToString(val, CultureInfo.InvariantCulture));
                }
                else
                {
                    var str = Convert.ToString(val, CultureInfo.InvariantCulture);
                    bw.Write(str);
                    BinaryReader br = new BinaryReader(ms, AEncoding);
                    // With a non-zero offset the buffer is ms.Length minus offset bytes, read
                    // starting at position 3 and copied into a fresh stream that replaces ms.
                    Byte[] _ch = new Byte[ms.Length - offset];
                    br = new BinaryReader(ms, AEncoding);
                    ms.Position = 3;
                    br.Read(_ch, 0, _ch.Length);
                    MemoryStream _ms = new MemoryStream();
                    BinaryWriter _bw = new BinaryWriter(_ms, AEncoding);
                    _bw.Write(_ch);
                    ms = _ms;
                }
                if (!AsIs)
                {
                    // Unless AsIs is set, the byte-order mark character is written over the start
                    // of the stream at position 0, in AEncoding.
                    BinaryReader br = new BinaryReader(ms, AEncoding);
                    StreamWriter sw = new StreamWriter(ms, AEncoding);
                    ms.Position = 0;
                    sw.Write('\uFEFF');
                    sw.Flush();
                }
                ms.Position = 0;
                return ms;
            }
            else
            {
                return null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Bitmap ImageReplaceRedToColor(Bitmap AImage, Color AColor)
        {
            return new Bitmap(AImage.Width, AImage.Height);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetColor(TSettings ASettings)
        {
            // Samples the gradient at 0.3 of its length when no fraction is given.
            return GetColor(ASettings, 0.3);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Color GetColor(TSettings ASettings, Double APart)
        {
            // A plain fill always returns Background and ignores APart; any other fill type takes
            // the gradient colour at fraction APart through ColorBetween.
            if (ASettings.FillType == TFillType.gtUsual)
            {
                return ASettings.Background;
            }
            else
            {
                return ASettings.Gradient.ColorBetween(APart);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static StringFormat GetGenericTypographic(StringFormat AStringFormat)
        {
            // Starts from the typographic format and copies four settings from AStringFormat.
            // Assigning FormatFlags replaces the typographic format's own flags entirely rather
            // than merging them.
            StringFormat sf = StringFormat.GenericTypographic;
            sf.Alignment = AStringFormat.Alignment;
            sf.LineAlignment = AStringFormat.LineAlignment;
            sf.Trimming = AStringFormat.Trimming;
            sf.FormatFlags = AStringFormat.FormatFlags;
            return sf;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static void Restrict(ref Point Coord, Int32 MinX, Int32 MinY, Int32 MaxX, Int32 MaxY)
        {
            // X and Y are clamped independently. Example with bounds 0..100 and 0..50: (120, -5)
            // becomes (100, 0). When Min exceeds Max, the Max test runs first and wins.
            if (Coord.X > MaxX)
            {
                Coord.X = MaxX;
            }
            else if (Coord.X < MinX)
            {
                Coord.X = MinX;
            }

            if (Coord.Y > MaxY)
            {
                Coord.Y = MaxY;
                return;
            }
            else
            {
                if (Coord.Y < MinY)
                {
                    Coord.Y = MinY;
                    return;
                }
            }
        }//TCommon.Restrict

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static void Restrict(ref PointF Coord, Int32 MinX, Int32 MinY, Int32 MaxX, Int32 MaxY)
        {
            // Same clamping as the Point overload; the integer bounds are compared against the
            // float coordinates.
            if (Coord.X > MaxX)
            {
                Coord.X = MaxX;
            }
            else if (Coord.X < MinX)
            {
                Coord.X = MinX;
            }

            if (Coord.Y > MaxY)
            {
                Coord.Y = MaxY;
                return;
            }
            else
            {
                if (Coord.Y < MinY)
                {
                    Coord.Y = MinY;
                    return;
                }
            }
        }//TCommon.Restrict

        /// <summary>
        /// ограничивает точку r1 прямоугольником r2
        /// </summary>
        /// <param name="r1"></param>
        /// <param name="r2"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static void RestrictPoint(ref Point r1, Rectangle r2)
        {
            // Rectangle.Right and Bottom are X+Width and Y+Height, so the point may end on the
            // edge just past the last pixel.
            Restrict(ref r1, r2.Left, r2.Top, r2.Right, r2.Bottom);
        }//TCommon.RestrictPoint

        /// <summary>
        /// Дистанция между точками
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Single Distance(PointF p1, PointF p2)
        {
            // Euclidean distance computed in double and narrowed to float.
            return (Single)(Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y)));
        }//TCommon.Distance

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static Int32 Distance(Point p1, Point p2)
        {
            // The result is truncated, not rounded: (0,0) to (3,4) gives 5, but (0,0) to (1,1)
            // gives 1 from 1.414.
            return ((Int32)(Math.Sqrt((p1.X - p2.X) * (p1.X - p2.X) + (p1.Y - p2.Y) * (p1.Y - p2.Y))));
        }

        /// <summary>
        /// Максимизирует параметр если параметр имеет значения больше чем аргумент
        /// </summary>
        /// <param name="AMaximaze"></param>
        /// <param name="RelateThis"></param>

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static void MaximazeThis(ref Int32 AMaximaze, Int32 RelateThis)
        {
            // Raises AMaximaze to RelateThis when it is smaller, so afterwards it is at least
            // RelateThis.
            if (AMaximaze < RelateThis)
            {
                AMaximaze = RelateThis;
            }
        }//TCommon.MaximazeThis

        /// <summary>
        /// Минимизирует параметр если параметр имеет значения меньше чем аргумент
        /// </summary>
        /// <param name="AMinimaze"></param>
        /// <param name="RelateThis"></param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static void MinimazeThis(ref Int32 AMinimaze, Int32 RelateThis)
        {
            // Lowers AMinimaze to RelateThis when it is larger, so afterwards it is at most
            // RelateThis.
            if (AMinimaze > RelateThis)
            {
                AMinimaze = RelateThis;
            }
        }

        /// <summary>
        /// Проверка AValue на нахождение его в отрезке
        /// [в отличии от InSegment не содержит строгие условия, то есть не содержит отрезки]
        /// </summary>
        /// <param name="AValue"></param>
        /// <param name="AMin"></param>
        /// <param name="AMax"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static Boolean InSegment(Double AValue, Double AMin, Double AMax)
        {
            // Both bounds are excluded: 5 is not inside 5..10. When AMin is not below AMax, no
            // value is inside.
            return ((AValue > AMin) && (AValue < AMax));
        }//TCommon.InSegment

        /// <summary>
        /// Проверка AValue на нахождение его в интевале, в любом напрвлении,
        /// не обязательно что бы АMin был меньше чем AMax
        /// </summary>
        /// <param name="AValue"></param>
        /// <param name="AMin"></param>
        /// <param name="AMax"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static Boolean InLineAnyDirection(Double AValue, Double AMin, Double AMax)
        {
            // Tries InLine with the bounds in both orders, so (7, 10, 5) and (7, 5, 10) give the
            // same answer.
            return InLine(AValue, AMin, AMax) || InLine(AValue, AMax, AMin);
        }//TCommon.InLineAnyDirection

        /// <summary>
        /// Точка Col Row лежит в прямоугольнике
        /// [в отличии от InSegment содержит строгие условия, то есть содержит отрезки]
        /// </summary>
        /// <param name="Col"></param>
        /// <param name="Row"></param>
        /// <param name="Rect"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static Boolean PointInRect(Int32 Col, Int32 Row, Rectangle Rect)
        {
            // All four edges are included. Because Right and Bottom are X+Width and Y+Height, a
            // point on them counts as inside, unlike Rectangle.Contains.
            return ((Col >= Rect.Left) && (Col <= Rect.Right) && (Row >= Rect.Top) && (Row <= Rect.Bottom));
        }//TCommon.PointInRect

        /// <summary>
        /// Точка Point лежит в прямоугольнике
        /// </summary>
        /// <param name="Point"></param>
        /// <param name="Rect"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static Boolean PointInRectReal(Point Point, Rectangle Rect)
        {
            return TCommon.PointInRect(Point.X, Point.Y, Rect);
        }//TCommon.PointInRectReal

        /// <summary>
        /// Builds the rectangle spanned by two corners in any order. Example: (10,20) and (4,30)
        /// give a width of 6 and a height of -10; X becomes 4, Y stays 20, and the height turns
        /// into 10, giving (4,20,6,10).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Rectangle GridRect(Point Coord1, Point Coord2)
        {
            Rectangle r = new Rectangle(Coord1.X, Coord1.Y, Coord1.X - Coord2.X, Coord1.Y - Coord2.Y);
            if (r.X > Coord2.X)
            {
                r.X = Coord2.X;
            }
            if (r.Y > Coord2.Y)
            {
                r.Y = Coord2.Y;
            }
            if (r.Width < 0)
            {
                r.Width = -r.Width;
            }
            if (r.Height < 0)
            {
                r.Height = -r.Height;
            }

            return r;
        }//TCommon.GridRect

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static bool IsRectEmpty(Rectangle r)
        {
            // Rectangle.IsEmpty is true only when X, Y, Width and Height are all zero; a zero-size
            // rectangle elsewhere is not empty.
            return r.IsEmpty;
        }

        public static ControlStyles ControlStyles
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Basic custom-paint flag set; unlike ControlStyles_ALL it has neither Selectable
                // nor AllPaintingInWmPaint.
                return ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.StandardClick | ControlStyles.OptimizedDoubleBuffer;
            }
        }

        public static ControlStyles ControlStyles_ALL
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.StandardClick | ControlStyles.Selectable | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer;
            }
        }

        internal static ControlStyles ControlStyles_Control
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // No UserPaint or StandardClick here, only redraw-on-resize and double-buffered
                // painting.
                return ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static Boolean RectNotDegenerat(Rectangle r)
        {
            // A rectangle is rejected only when both sizes are zero, so a zero-width line still
            // passes; a negative origin is rejected whatever the size.
            if ((r.Width == 0) && (r.Height == 0))
            {
                return false;
            }

            if ((r.X < 0) || (r.Y < 0))
            {
                return false;
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static Rectangle RectAdd(Rectangle r, Int32 l, Int32 t, Int32 rt, Int32 b)
        {
            // Each of the four edges is moved by its own amount, so positive rt and b grow the
            // rectangle while positive l and t shrink it.
            r = RectangleLTRB(r.Left + l, r.Top + t, r.Right + rt, r.Bottom + b);
            return r;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static RectangleF RectDecrease(RectangleF r, Padding APad)
        {
            // Horizontal and Vertical are the sums of both paddings. Example: (0,0,100,50) with
            // padding 5,2,5,2 gives (5,2,90,46).
            return new RectangleF(r.Left + APad.Left, r.Top + APad.Top, r.Width - APad.Horizontal, r.Height - APad.Vertical);
        }//RectDecrease

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static Rectangle RectDecrease(Rectangle r, Padding APad)
        {
            // Same shrinking as the float overload, expressed through the left, top, right and
            // bottom edges.
            r = RectangleLTRB(r.Left + APad.Left, r.Top + APad.Top, r.Right - APad.Right, r.Bottom - APad.Bottom);
            return r;
        }//RectDecrease

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static PointF CenterPoint(RectangleF r)
        {
            return new PointF(r.X + (r.Width / 2), r.Y + (r.Height / 2));
        }//TCommon.CenterPoint

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static Point CenterPoint(Rectangle r)
        {
            // Integer halving truncates: (0,0,5,5) has centre (2,2).
            return new Point(r.X + (r.Width / 2), r.Y + (r.Height / 2));
        }//TCommon.CenterPoint

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static Int32 Distance(Rectangle r1, Rectangle r2)
        {
            // Measured between the truncated integer centres, and the result is truncated again by
            // Distance(Point, Point).
            return Distance(TCommon.CenterPoint(r1), TCommon.CenterPoint(r2));
        }//TCommon.Distance

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static Color ColorBrightUp(Color AColor, Single ABright)
        {
            // Brightness outside 0..1 returns the colour unchanged. Each channel moves toward 255
            // by that fraction: R=100 at 0.5 becomes 100 + 155*0.5 = 177.5, stored as 177. Alpha
            // is kept.
            if ((ABright > 1) || (ABright < 0))
            {
                return AColor;
            }
            Int32 r = AColor.R;
            Int32 g = AColor.G;
            Int32 b = AColor.B;
            r = System.Math.Min(255, (Int32)(r + (255 - r) * (ABright / 1.0f)));
            g = System.Math.Min(255, (Int32)(g + (255 - g) * (ABright / 1.0f)));
            b = System.Math.Min(255, (Int32)(b + (255 - b) * (ABright / 1.0f)));
            return Color.FromArgb(AColor.A, r, g, b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static Color ColorAverage(Color c1, Color c2)
        {
            // Channel-wise mean with integer division, so 255 and 0 average to 127; alpha is
            // averaged too.
            return Color.FromArgb((c1.A + c2.A) / 2, (c1.R + c2.R) / 2, (c1.G + c2.G) / 2, (c1.B + c2.B) / 2);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static Color ColorInverse(Color c1)
        {
            // The three-channel FromArgb makes the result fully opaque whatever the input alpha.
            return Color.FromArgb(255 - c1.R, 255 - c1.G, 255 - c1.B);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static Boolean ColorArrayEQ(Color[] a1, Color[] a2)
        {
            // Two null arrays are equal, one null array is not, and otherwise lengths and then
            // each element are compared in order.
            if ((a1 == null) && (a2 == null))
            {
                return true;
            }
            if (a1 == null)
            {
                return false;
            }
            if (a2 == null)
            {
                return false;
            }
            if (a1.Length != a2.Length)
            {
                return false;
            }

            for (Int32 i = 0; i < a1.Length; i++)
            {
                if (!Object.Equals(a1[i], a2[i]))
                {
                    return false;
                }
            }
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static Int32 CountInTDActions(TPossibleDrillActions s)
        {
            // Counts which of the four lowest bits (1, 2, 4, 8) are set in the enum value; higher
            // bits are not counted. Example: 11 (1+2+8) gives 3.
            Int32 hold = 0;
            if ((((Int32)(s)) & 1) != 0)
            {
                hold++;
            }
            if ((((Int32)(s)) & 2) != 0)
            {
                hold++;
            }
            if ((((Int32)(s)) & 4) != 0)
            {
                hold++;
            }
            if ((((Int32)(s)) & 8) != 0)
            {
                hold++;
            }
            return hold;
        }//TCommon.CountInTDActions

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static Boolean VarIsNumeric(Object o)
        {
            // A null argument converts to 0 without throwing, so it counts as numeric, and a
            // double such as 12.7 passes while the string "12.7" gives false.
            Boolean hold = true;
            try
            {
                // The result of the conversion is discarded; only whether it throws matters.
                // Argument and format failures give false; an overflow is rethrown.
                Convert.ToInt32(o);
            }
            catch (ArgumentException)
            {
                hold = false;
            }
            catch (FormatException)
            {
                hold = false;
            }
            catch (OverflowException E)
            {
                throw E;
            }
            return hold;
        }//TCommon.VarIsNumeric

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static void RemoveAllHandlers(ref Delegate e)
        {
            if (e != null)
            {
                // Delegate.Remove returns a new delegate and does not change e, so e is passed by
                // ref and takes each result.
                foreach (System.Delegate d in e.GetInvocationList())
                {
                    e = System.Delegate.Remove(e, d);
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static Boolean Lines3DSetColor(ref TLines3D ALine, Int32 IndexLines, Int32 indexColor, Color AColor)
        {
            Color[] arr_ret = null;
            // IndexLines selects the side: 0 Left, 1 Top, 2 Right, 3 Bottom. Any other value, or a
            // side with no array, returns false and leaves ALine as it was.
            switch (IndexLines)
            {
                case 0:
                    {
                        arr_ret = ALine.Left;
                    }
                    break;
                case 1:
                    {
                        arr_ret = ALine.Top;
                    }
                    break;
                case 2:
                    {
                        arr_ret = ALine.Right;
                    }
                    break;
                case 3:
                    {
                        arr_ret = ALine.Bottom;
                    }
                    break;
            }

            if (arr_ret == null)
            {
                return false;
            }

            // An index past the end of the side's array returns false without changing anything.
            if (arr_ret.Length - 1 < indexColor)
            {
                return false;
            }
            arr_ret[indexColor] = AColor;


            // A new TLines3D is built with the edited array in the chosen slot and the other three
            // sides passed through, and it replaces the caller's ALine.
            switch (IndexLines)
            {
                case 0:
                    {
                        ALine = new TLines3D(arr_ret, ALine.Top, ALine.Right, ALine.Bottom);
                    }
                    break;
                case 1:
                    {
                        ALine = new TLines3D(ALine.Left, arr_ret, ALine.Right, ALine.Bottom);
                    }
                    break;
                case 2:
                    {
                        ALine = new TLines3D(ALine.Left, ALine.Top, arr_ret, ALine.Bottom);
                    }
                    break;
                case 3:
                    {
                        ALine = new TLines3D(ALine.Left, ALine.Top, ALine.Right, arr_ret);
                    }
                    break;
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        public static Boolean Lines3DSwapColor(ref TLines3D ALine, Int32 IndexLines, Int32 i1, Int32 i2)
        {
            Color[] arr_ret = null;
            switch (IndexLines)
            {
                case 0:
                    arr_ret = ALine.Left;
                    break;
                case 1:
                    arr_ret = ALine.Top;
                    break;
                case 2:
                    arr_ret = ALine.Right;
                    break;
                case 3:
                    arr_ret = ALine.Bottom;
                    break;
            }

            if (arr_ret == null)
            {
                return false;
            }
            // Both indexes are checked against the end of the array; i1 equal to i2 swaps the
            // element with itself.
            if ((i1 > (arr_ret.Length - 1)) || (i2 > (arr_ret.Length - 1)))
            {
                return false;
            }

            Color c_hold = arr_ret[i1];
            arr_ret[i1] = arr_ret[i2];
            arr_ret[i2] = c_hold;
            // The swapped array is put back into the chosen side through a new TLines3D, the same
            // way as in Lines3DSetColor.
            switch (IndexLines)
            {
                case 0:
                    {
                        ALine = new TLines3D(arr_ret, ALine.Top, ALine.Right, ALine.Bottom);
                    }
                    break;
                case 1:
                    {
                        ALine = new TLines3D(ALine.Left, arr_ret, ALine.Right, ALine.Bottom);
                    }
                    break;
                case 2:
                    {
                        ALine = new TLines3D(ALine.Left, ALine.Top, arr_ret, ALine.Bottom);
                    }
                    break;
                case 3:
                    {
                        ALine = new TLines3D(ALine.Left, ALine.Top, ALine.Right, arr_ret);
                    }
                    break;
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean Lines3DAddColor(ref TLines3D ALine, Int32 IndexLines, Color AColor)
        {
            Color[] arr_ret = null;
            switch (IndexLines)
            {
                case 0:
                    {
                        arr_ret = ALine.Left;
                    }
                    break;
                case 1:
                    {
                        arr_ret = ALine.Top;
                    }
                    break;
                case 2:
                    {
                        arr_ret = ALine.Right;
                    }
                    break;
                case 3:
                    {
                        arr_ret = ALine.Bottom;
                    }
                    break;
            }
            // A side with no colours yet gets a one-element array; otherwise the colours are
            // copied into an array one longer with AColor appended last.
            if (arr_ret == null)
            {
                arr_ret = new Color[] { AColor };
            }
            else
            {
                Color[] arr_add = new Color[arr_ret.Length + 1];
                for (Int32 i = 0; i < arr_ret.Length; i++)
                {
                    arr_add[i] = arr_ret[i];
                }
                arr_add[arr_ret.Length] = AColor;
                arr_ret = (Color[])arr_add.Clone();
            }
            switch (IndexLines)
            {
                case 0:
                    {
                        ALine = new TLines3D(arr_ret, ALine.Top, ALine.Right, ALine.Bottom);
                    }
                    break;
                case 1:
                    {
                        ALine = new TLines3D(ALine.Left, arr_ret, ALine.Right, ALine.Bottom);
                    }
                    break;
                case 2:
                    {
                        ALine = new TLines3D(ALine.Left, ALine.Top, arr_ret, ALine.Bottom);
                    }
                    break;
                case 3:
                    {
                        ALine = new TLines3D(ALine.Left, ALine.Top, ALine.Right, arr_ret);
                    }
                    break;
            }

            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Boolean Lines3DDeleteColor(ref TLines3D ALine, Int32 IndexLines, Int32 IndexColor)
        {
            Color[] arr_ret = null;
            switch (IndexLines)
            {
                case 0:
                    {
                        arr_ret = ALine.Left;
                    }
                    break;
                case 1:
                    {
                        arr_ret = ALine.Top;
                    }
                    break;
                case 2:
                    {
                        arr_ret = ALine.Right;
                    }
                    break;
                case 3:
                    {
                        arr_ret = ALine.Bottom;
                    }
                    break;
            }
            if (arr_ret == null)
            {
                return false;
            }
            // Deleting past the end, or from a side with no array, returns false.
            if (IndexColor > arr_ret.Length - 1)
            {
                return false;
            }
            // Removing the only colour leaves the side null rather than an empty array, which
            // Lines3DAddColor then treats as a fresh side.
            if (arr_ret.Length == 1)
            {
                arr_ret = null;
            }
            else
            {
                // The elements before IndexColor keep their positions and those after it move down
                // one. Example: [a, b, c] with IndexColor 1 becomes [a, c].
                Color[] arr_sub = new Color[arr_ret.Length - 1];
                for (Int32 i = 0; i < IndexColor; i++)
                {
                    arr_sub[i] = arr_ret[i];
                }
                for (Int32 i = IndexColor + 1; i < arr_ret.Length; i++)
                {
                    arr_sub[i - 1] = arr_ret[i];
                }
                arr_ret = (Color[])arr_sub.Clone();
            }

            switch (IndexLines)
            {
                case 0:
                    {
                        ALine = new TLines3D(arr_ret, ALine.Top, ALine.Right, ALine.Bottom);
                    }
                    break;
                case 1:
                    {
                        ALine = new TLines3D(ALine.Left, arr_ret, ALine.Right, ALine.Bottom);
                    }
                    break;
                case 2:
                    {
                        ALine = new TLines3D(ALine.Left, ALine.Top, arr_ret, ALine.Bottom);
                    }
                    break;
                case 3:
                    {
                        ALine = new TLines3D(ALine.Left, ALine.Top, ALine.Right, arr_ret);
                    }
                    break;
            }
            return true;
        }

        /// <summary>
        /// обработчик исключений
        /// </summary>
        /// <param name="e"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static DialogResult ExceptionMessage(Exception e)
        {
            // Sets the busy flag from 0 to 1 atomically. If a message is already being dispatched,
            // on this thread or another, the call returns OK at once without calling any handler.
            if (TH.Interlocked.CompareExchange(ref exceptionMessageBusy, 1, 0) != 0)
            {
                return DialogResult.OK;
            }

            try
            {
                if (exceptionMessageHandler != null)
                {
                    Boolean handled = false;
                    try
                    {
                        // The subscribed handlers run in order with a shared handled flag; any one
                        // of them can set it.
                        exceptionMessageHandler(e, ref handled);
                        if (handled)
                        {
                            // A handled exception returns Cancel; an exception thrown by a handler
                            // is caught here and the result falls through to OK.
                            return DialogResult.Cancel;
                        }
                    }
                    catch
                    {

                    }
                }
                return DialogResult.OK;
            }
            finally
            {
                // Clearing the flag in finally lets the next call dispatch again, even after a
                // return from inside the try.
                exceptionMessageBusy = 0;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        internal static Boolean ComparerStringAlignment(StringAlignment s1, StringAlignment s2)
        {
            return s1 == s2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean PresentParamInvert(Object AllData, Object AParam)
        {
            // Swaps the argument order and passes false as the third argument to PresentParam.
            return PresentParam(AParam, AllData, false);
        }//TCommon.PresentParamInvert AllData, AParam

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SizeF Invert(SizeF size)
        {
            // Swaps width and height, as for text drawn vertically.
            return new SizeF(size.Height, size.Width);
        }//TCommon.Invert

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Size Invert(Size size)
        {
            return new Size(size.Height, size.Width);
        }//TCommon.Invert

        /// <summary>
        /// Normalize
        /// </summary>
        /// <param name="ARect"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle Normalize(Rectangle ARect)
        {
            Rectangle RHold = ARect;
            // A negative size is made positive and the origin moved back by it, so the same area
            // is described from its top-left. Example: X=10, Width=-4 becomes X=6, Width=4.
            if (ARect.Width < 0)
            {
                RHold.Width = -RHold.Width;
                RHold.X = RHold.X - RHold.Width;
            }
            if (ARect.Height < 0)
            {
                RHold.Height = -RHold.Height;
                RHold.Y = RHold.Y - RHold.Height;
            }
            return RHold;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Size Max(Size s1, Size s2)
        {
            // Component-wise maximum, so the result can take its width from one size and its
            // height from the other.
            Size s = Size.Empty;
            s.Width = Math.Max(s1.Width, s2.Width);
            s.Height = Math.Max(s1.Height, s2.Height);
            return s;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static SizeF Max(SizeF s1, SizeF s2)
        {
            SizeF s = SizeF.Empty;
            s.Width = Math.Max(s1.Width, s2.Width);
            s.Height = Math.Max(s1.Height, s2.Height);
            return s;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        internal static void Offset(ref PointF APoint, Single p1, Single p2)
        {
            APoint.X = APoint.X + p1;
            APoint.Y = APoint.Y + p2;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Rectangle ToRectangle(RectangleF rect)
        {
            // Convert.ToInt32 on a float rounds to the nearest integer with ties to even: 2.5
            // becomes 2 and 3.5 becomes 4.
            return new Rectangle(Convert.ToInt32(rect.X), Convert.ToInt32(rect.Y), Convert.ToInt32(rect.Width), Convert.ToInt32(rect.Height));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Size ToSize(SizeF size)
        {
            return new Size(Convert.ToInt32(size.Width), Convert.ToInt32(size.Height));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        internal static void RestrictDouble(ref Double AVar, Double MinX, Double MaxX)
        {
            // The lower bound is tested first, so when MinX exceeds MaxX a value below MinX ends
            // at MinX.
            if (AVar < MinX)
            {
                AVar = MinX;
                return;
            }
            else
            {
                if (AVar > MaxX)
                {
                    AVar = MaxX;
                }
            }
        }//TCommon.RestrictDouble

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.DebuggerStepThrough()]
        internal static Double Distance(Color cl1, Color cl2)
        {
            // Euclidean distance in RGB space with alpha ignored; the largest value, black to
            // white, is about 441.7.
            return Math.Sqrt((cl1.R - cl2.R) * (cl1.R - cl2.R) + (cl1.G - cl2.G) * (cl1.G - cl2.G) + (cl1.B - cl2.B) * (cl1.B - cl2.B));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Int32 MeasureReqWidth(Graphics g, String AText, Font AFont, out Size OnceString)
        {
            // Empty or null text measures as zero width with an empty OnceString.
            if (String.IsNullOrEmpty(AText))
            {
                OnceString = Size.Empty;
                return 0;
            }

            String hold = AText;
            Single MainKf = 5.0f;
            Size WSize = Size.Empty;
            Int32 ValueWidth = 0;
            Int32 hold_width_half = 0;
            // The text is split on single spaces. OnceString is the one-line size of the whole
            // text, and ValueWidth becomes the widest single word, or the whole width when there
            // is only one word.
            String[] wLines = hold.Split(new Char[] { ' ' });
            WSize = g.MeasureString(AText, AFont).ToSize();
            OnceString = WSize;
            if (wLines.Length == 1)
            {
                hold_width_half = WSize.Width;
                ValueWidth = Math.Max(ValueWidth, hold_width_half);
            }
            else
            {
                for (Int32 i1 = 0; i1 < wLines.Length; i1++)
                {
                    hold_width_half = g.MeasureString(wLines[i1], AFont).ToSize().Width;
                    ValueWidth = Math.Max(ValueWidth, hold_width_half);
                }
            }
            Int32 intW;
            // Aspect ratio of the one-line text. Only multi-word text wider than five times its
            // height is narrowed, to the width of a 5:1 box with the same area, sqrt(5*W*H).
            Single kf_r = WSize.Width * 1.0f / WSize.Height;
            intW = ValueWidth;
            if ((kf_r > MainKf) && (wLines.Length > 1))
            {
                intW = Convert.ToInt32(Math.Sqrt(MainKf * WSize.Width * WSize.Height));
            }

            // The result never exceeds the widest word. Example: text measuring 300x15 with its
            // widest word at 120 gives a ratio of 20 and sqrt(5*300*15) = 150, so the result is
            // 120.
            intW = Math.Min(ValueWidth, intW);
            return intW;
        }//TCommon.MeasureReqWidth

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static Size SizeIncrease(Size size, Double W, Double H)
        {
            // Width and height are scaled separately and rounded with Convert.ToInt32, ties to
            // even.
            return new Size(Convert.ToInt32(size.Width * W), Convert.ToInt32(size.Height * H));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point CenterPoint(Point From, Point To)
        {
            // Integer midpoint; the division truncates toward zero, so (0,0) and (3,3) give (1,1).
            return new Point((To.X + From.X) / 2, (To.Y + From.Y) / 2);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Point PointOfSegment(Point From, Point To, Single APart)
        {
            // Linear interpolation from From toward To: APart 0 gives From and 1 gives To.
            // Example: 0.25 of (0,0) to (10,20) gives 2.5 and 5, rounded to (2,5).
            Point hold = From;
            hold.X += Convert.ToInt32((To.X - From.X) * APart);
            hold.Y += Convert.ToInt32((To.Y - From.Y) * APart);
            return hold;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static StringAlignment Invert(StringAlignment Align)
        {
            // Near and Far swap while Center stays; any value outside the three known ones also
            // gives Center.
            switch (Align)
            {
                case StringAlignment.Near:
                    return StringAlignment.Far;
                case StringAlignment.Center:
                    return StringAlignment.Center;
                case StringAlignment.Far:
                    return StringAlignment.Near;
            }
            return StringAlignment.Center;
        }

        /// <summary>
        /// Formates a string
        /// </summary>
        /// <param name="sf"></param>
        /// <param name="ADirection"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static StringFormat Rotate(StringFormat sf, TTextDirection ADirection)
        {
            // Works on a clone, so the caller's format is not modified.
            StringFormat hold = (StringFormat)sf.Clone();
            switch (ADirection)
            {
                case TTextDirection.ToBottom:
                    {
                        // ToBottom turns vertical layout on and takes the horizontal alignment
                        // from the old line alignment; ToTop turns it off and uses the inverted
                        // line alignment.
                        hold.FormatFlags |= StringFormatFlags.DirectionVertical;
                        hold.Alignment = sf.LineAlignment;
                    }
                    break;
                case TTextDirection.ToTop:
                    {
                        hold.FormatFlags &= ~StringFormatFlags.DirectionVertical;
                        hold.Alignment = Invert(sf.LineAlignment);
                    }
                    break;
            }
            // For every direction, including any not handled above, the new line alignment is the
            // old horizontal alignment.
            hold.LineAlignment = sf.Alignment;
            return hold;
        }

        /// <summary>
        /// Проверка размеров isEmpty || isNull
        /// </summary>
        /// <param name="size"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean Invalide(Size size)
        {
            // A zero width or height is invalid; negative sizes are not caught here.
            return (size.Width == 0) || (size.Height == 0);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean ColorEquals(Color c1, Color c2)
        {
            // Compares only the packed ARGB value, so Color.Red and Color.FromArgb(255,255,0,0)
            // are equal here although the == operator also compares names.
            return c1.ToArgb() == c2.ToArgb();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean IsEmpty(Color AColor)
        {
            if (AColor.IsEmpty)
            {
                return true;
            }
            if (AColor == Color.Empty)
            {
                return true;
            }
            // Any fully transparent colour, including Color.Transparent, counts as empty.
            if (AColor.A == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Получает ресурс из основного ресурсного файла сборки
        /// </summary>
        /// <param name="ResourceName"></param>
        /// <returns></returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Image GetResBitmap(String ResourceName)
        {
            return GetResBitmap(resourceManager, ResourceName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImageAttributesForGray(ref ImageAttributes attr)
        {
            // ColorMatrix starts as the identity. Each output RGB channel becomes 0.2*(R+G+B) and
            // alpha is multiplied by 0.25, so white turns into a 0.6 grey at a quarter of its
            // opacity.
            ColorMatrix colorMatrix = new ColorMatrix();
            colorMatrix[0, 0] = 0.2f;
            colorMatrix[0, 1] = 0.2f;
            colorMatrix[0, 2] = 0.2f;

            colorMatrix[1, 0] = 0.2f;
            colorMatrix[1, 1] = 0.2f;
            colorMatrix[1, 2] = 0.2f;

            colorMatrix[2, 0] = 0.2f;
            colorMatrix[2, 1] = 0.2f;
            colorMatrix[2, 2] = 0.2f;
            colorMatrix[3, 3] = 0.25f;

            // The matrix applies only to bitmap drawing through attr; other colour-adjust types
            // are left as they are.
            attr.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static Boolean LineContainLine(Int32 Start1, Int32 End1, Int32 Start2, Int32 End2)
        {
            // True when either endpoint of the second segment lies within the first by InLine's
            // rule. A second segment that fully encloses the first has neither endpoint inside it.
            return InLine(Start2, Start1, End1) || InLine(End2, Start1, End1);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void RestrictDecimal(ref System.Decimal AVar, System.Decimal Min, System.Decimal Max)
        {
            // Same order as RestrictDouble: the lower bound is tested first.
            if (AVar < Min)
            {
                AVar = Min;
                return;
            }
            else if (AVar > Max)
            {
                AVar = Max;
            }
        }//TCommon.RestrictDecimal

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetRotate(TDrawDataAdvanced AData)
        {
            // Restores only when Rotate saved something, then clears the saved slot, so a second
            // ResetRotate without a Rotate in between changes nothing.
            if (savedRadiuses != null)
            {
                AData.Radiuses = savedRadiuses;
                AData.Decreases = savedDecreases;
            }
            savedRadiuses = null;
            savedDecreases = Padding.Empty;
        }


        /// <summary>
        /// One static save slot shared by Rotate and ResetRotate; a second Rotate before
        /// ResetRotate overwrites the first saved state.
        /// </summary>
        private static TRadiuses savedRadiuses = null;
        private static Padding savedDecreases;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Rotate(TDrawDataAdvanced AData, DockState dockState)
        {
            // The radiuses are copied before rotating, so later changes to AData do not alter what
            // ResetRotate restores.
            savedRadiuses = new TRadiuses(AData.Radiuses);
            savedDecreases = AData.Decreases;
            var r = AData.Radiuses;
            var d = AData.Decreases;
            // Only top and right auto-hide states are changed: the corners are reordered and the
            // top and bottom decreases swap. Other states keep their values but still save them.
            if (dockState == DockState.DockTopAutoHide || dockState == DockState.DockRightAutoHide)
            {
                AData.Radiuses = new TRadiuses(r.RightTop, r.RightBottom, r.LeftTop, r.LeftBottom);
                AData.Decreases = new Padding(d.Left, d.Bottom, d.Right, d.Top);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ResetDrillUps(DrillAction ad)
        {
            // A new empty set replaces the old one instead of clearing it, so anything still
            // holding the old set keeps its contents.
            ad.DrillUps = new HashSet<TMember>();
        }
        #endregion methods
    }//TCommon
}//SydeMex
