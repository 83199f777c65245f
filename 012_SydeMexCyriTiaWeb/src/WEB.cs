/*
 * Static helpers for the web layer: grid sizing, detaching an element from its parent, SharpZipLib
 * compression of strings and bytes, padding sums, enum listing, cloning an element through a XAML
 * write and parse, and small lookups and conversions. RemoveSelf underlies GetSelf,
 * GetXamlCloneWEB and PackElementsToStackPanel, which free an element before adding it elsewhere.
 * The zip helpers funnel into one compressing and one decompressing overload, and whether the ref
 * array passed in is null selects a text or byte result. TXamlNames holds shared static element
 * names and a list of registered ones.
 */
using System;
using System.Collections.Generic;
using SydeMex.CyriTia.Common;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows;
using System.Runtime.CompilerServices;
using System.Linq;
using Padding = System.Windows.Forms.Padding;

namespace SydeMex.CyriTia.Web {
    #region Tools
    internal static class Tools {
        #region TGridSizeOperations

        /// <summary>
        /// Replaces every row and column definition with cols columns and rows rows of default star
        /// size, so 3 and 2 give six equal cells; a count of zero or less leaves that dimension
        /// without definitions.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetGridSize(this Grid grid, int cols, int rows) {
            grid.ColumnDefinitions.Clear();
            for (int i = 0; i < cols; i++) {
                grid.ColumnDefinitions.Add(new ColumnDefinition());
            }
            grid.RowDefinitions.Clear();
            for (int i = 0; i < rows; i++) {
                grid.RowDefinitions.Add(new RowDefinition());
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CountColumns(this Grid grid) {
            return grid.ColumnDefinitions.Count;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static int CountRows(this Grid grid) {
            return grid.RowDefinitions.Count;
        }

        #endregion

        #region TRemoveOperations

        /// <summary>
        /// Detaches element from a Canvas, Panel, ContentControl or IEntryAble parent and returns
        /// that former parent, or null for a null element or one without a parent. A Canvas is also
        /// a Panel, so once the first removal succeeds the later checks see a null Parent.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static FrameworkElement RemoveSelf(this FrameworkElement element) {
            if (element == null) {
                return null;
            }
            FrameworkElement parent = (FrameworkElement)element.Parent;
            if (element.Parent is Canvas) {
                ((Canvas)element.Parent).Children.Remove(element);
            }
            if (element.Parent is Panel) {
                ((Panel)element.Parent).Children.Remove(element);
            }
            if (element.Parent is ContentControl) {
                ((ContentControl)element.Parent).Content = null;
            }
            if (element.Parent is IEntryAble) {
                ((IEntryAble)element.Parent).Entry = null;
            }
            // A parent of any other kind stays attached, so this throws rather than return an
            // element that cannot be added elsewhere.
            if (element.Parent != null) {
                throw new Exception("element.Parent != null");
            }
            return parent;
        }

        /// <summary>
        /// Returns the same element once detached, so it can be handed to a new parent in one
        /// expression.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static FrameworkElement GetSelf(FrameworkElement element) {
            RemoveSelf(element);
            return element;
        }

        #endregion

        #region ZipOperations

        /// <summary>
        /// The array passed in is empty but not null, so the byte overload fills it with the
        /// archive, which is then encoded as Base64; UnZipString64 reverses this.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ZipString64(string arg) {
            byte[] bytes = new byte[] { };
            ZipString(arg, ref bytes);
            return Convert.ToBase64String(bytes);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string UnZipString64(string arg) {
            // The two-argument overload leaves AResult null, so the text result is taken; the
            // empty string is ignored because bytes are supplied.
            byte[] bytes = Convert.FromBase64String(arg);
            return UnZipString(String.Empty, bytes);
        }

        #region simple

        /// <summary>
        /// Encodes the text with the StreamWriter default UTF-8 encoding; Flush pushes the bytes
        /// into the memory stream before it is rewound and copied.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ZipString(string arg, ref byte[] AResult) {
            MemoryStream ms = new MemoryStream();
            StreamWriter sw = new StreamWriter(ms);
            sw.Write(arg);
            sw.Flush();
            byte[] b = new byte[ms.Length];
            ms.Position = 0;
            ms.Read(b, 0, b.Length);
            return ZipString(b, ref AResult);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ZipString(byte[] Arg, ref byte[] AResult) {
            string result = String.Empty;
            using (MemoryStream compressedStream = new MemoryStream()) {
                using (ZipOutputStream zipStream = new ZipOutputStream(compressedStream)) {
                    zipStream.SetLevel(9);
                    byte[] bytes = Arg;
                    ZipEntry zipEntry = new ZipEntry(String.Format("{0}.zip", "TempFile"));
                    zipStream.PutNextEntry(zipEntry);
                    zipStream.Write(bytes, 0, bytes.Length);
                    // Finish writes the archive trailer without closing compressedStream, so the
                    // complete archive can still be read from it below.
                    zipStream.Finish();
                    using (StreamReader reader = new StreamReader(compressedStream)) {
                        compressedStream.Position = 0;
                        compressedStream.Flush();

                        if (AResult != null) {
                            AResult = new byte[compressedStream.Length];
                            compressedStream.Read(AResult, 0, AResult.Length);
                        }
                        else {
                            result = Convert.ToBase64String(compressedStream.ToArray());
                        }
                    }
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string UnZipString(string arg, byte[] ABytes) {
            byte[] AResult = null;
            return UnZipString(arg, ABytes, ref AResult);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string UnZipString(string arg, byte[] ABytes, ref byte[] AResult) {
            string result = String.Empty;
            var compressedStream = new MemoryStream();
            if (ABytes == null) {
                byte[] archive = Convert.FromBase64String(arg);
                compressedStream.Write(archive, 0, archive.Length);
            }
            else
                compressedStream.Write(ABytes, 0, ABytes.Length);
            compressedStream.Position = 0;
            using (ZipInputStream zipStream = new ZipInputStream(compressedStream)) {
                ZipEntry ze = zipStream.GetNextEntry();
                while (ze != null) {
                    byte[] bytes = new byte[2048];
                    int length = 0;
                    using (MemoryStream ms = new MemoryStream()) {
                        while ((length = zipStream.Read(bytes, 0, bytes.Length)) != 0) {
                            ms.Write(bytes, 0, length);
                        }
                        ms.Position = 0;
                        // A null AResult selects text, read with StreamReader's default encoding
                        // detection; otherwise AResult is replaced by the raw bytes and the
                        // returned string stays empty.
                        if (AResult == null) {
                            StreamReader reader = new StreamReader(ms);
                            result = reader.ReadToEnd();
                        }
                        else {
                            AResult = new byte[ms.Length];
                            ms.Read(AResult, 0, AResult.Length);
                        }
                    }
                    ze = zipStream.GetNextEntry();
                }
            }
            return result;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte[] ZipString(MemoryStream ms) {
            StreamReader sw = new StreamReader(ms);
            byte[] b = new byte[] { };
            ZipString(ms.ToArray(), ref b);
            return b;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static byte[] UnZipString(byte[] bytes) {
            MemoryStream ms = new MemoryStream();
            ms.Write(bytes, 0, bytes.Length);
            byte[] buff = new byte[] { };
            UnZipString(String.Empty, bytes, ref buff);
            return buff;
        }

        #endregion

        #endregion

        #region THorzVert

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetHorizontal(Padding thickness) {
            return thickness.Left + thickness.Right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetVertical(Padding thickness) {
            return thickness.Top + thickness.Bottom;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetHorizontal(Thickness thickness) {
            return thickness.Left + thickness.Right;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static double GetVertical(Thickness thickness) {
            return thickness.Top + thickness.Bottom;
        }
        #endregion

        #region TClonner

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IList<T> GetEnumValues<T>() where T : struct {
            Type enumType = typeof(T);
            System.Reflection.FieldInfo[] fields = enumType.GetFields();
            var result = new List<T>();
            foreach (var fieldInfo in fields) {
                if (fieldInfo.IsStatic) {
                    var val = fieldInfo.GetValue(enumType);
                    if (val is T) {
                        result.Add((T)val);
                    }
                }
            }
            return result;
        }

        #region XAMLCloneWEB

        /// <summary>
        /// Holds Canvas.Left, Canvas.Top and Panel.ZIndex so they can be set again when the element
        /// returns to its Canvas.
        /// </summary>
        private class TCanvasData {
            public double Left;
            public double Top;
            public int Z;
        }

        /// <summary>
        /// Holds grid position and spans, set again when the element returns to its Grid.
        /// </summary>
        private class TGridData {
            public int Col;
            public int Row;
            public int ColSpan;
            public int RowSpan;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static UIElement GetXamlCloneWEB(FrameworkElement element) {
            FrameworkElement parent = (FrameworkElement)element.Parent;
            TCanvasData d = null;
            TGridData g = null;
            if (parent is Grid) {
                g = new TGridData();
                g.Col = (int)element.GetValue(Grid.ColumnProperty);
                g.Row = (int)element.GetValue(Grid.RowProperty);
                g.ColSpan = (int)element.GetValue(Grid.ColumnSpanProperty);
                g.RowSpan = (int)element.GetValue(Grid.RowSpanProperty);
            }
            if (parent is Canvas) {
                d = new TCanvasData();
                d.Left = (double)element.GetValue(Canvas.LeftProperty);
                d.Top = (double)element.GetValue(Canvas.TopProperty);
                d.Z = (int)element.GetValue(Panel.ZIndexProperty);
            }
            RemoveSelf(element);
            // RemoveSelf cleared this Content, and it stays empty until the element is put back
            // below, so the element can be added to the temporary Canvas.
            if (parent is ContentControl) {
                ContentControl cont = (ContentControl)parent;
                cont.Content = null;
            }
            Canvas root = null;
            FrameworkElement res = null;
            Canvas canvas = new Canvas();
            canvas.Children.Add(element);
            string s = GetStringFromWEB(canvas);
            root = (Canvas)XamlReader.Parse(s);
            // The temporary Canvas holds the element as its sole child, so the parsed root's first
            // child is the copy.
            res = (FrameworkElement)root.Children[0];
            // The clone is detached so the caller can place it, and the original so it can rejoin
            // its own parent.
            RemoveSelf(res);
            RemoveSelf(element);
            // Children.Add appends, so the original comes back at the end of its parent's
            // Children, not at its former index, though the saved values restore its cell or
            // position.
            if (parent is Grid) {
                (parent as Grid).Children.Add(element);
                element.SetValue(Grid.ColumnProperty, g.Col);
                element.SetValue(Grid.RowProperty, g.Row);
                element.SetValue(Grid.ColumnSpanProperty, g.ColSpan);
                element.SetValue(Grid.RowSpanProperty, g.RowSpan);
            }
            if (parent is Canvas) {
                (parent as Canvas).Children.Add(element);
                element.SetValue(Canvas.LeftProperty, d.Left);
                element.SetValue(Canvas.TopProperty, d.Top);
                element.SetValue(Panel.ZIndexProperty, d.Z);
            }
            if (parent is ContentControl) {
                ContentControl cont = (ContentControl)parent;
                cont.Content = element;
            }
            return res;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        static string GetStringFromWEB(Canvas element) {
            RemoveSelf(element);
            return XamlWriter.Save(element);
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void PackElementsToStackPanel(List<UIElement> list, StackPanel res) {
            // Each element's current rendered size is read before detaching and set as explicit
            // Width and Height, so it keeps that size in the StackPanel. An item that is not a
            // FrameworkElement makes the Cast throw.
            foreach (FrameworkElement element in list.Cast<FrameworkElement>()) {
                double W = element.ActualWidth, H = element.ActualHeight;
                FrameworkElement self = GetSelf(element);
                if (!double.IsNaN(W)) {
                    self.Width = W;
                }
                if (!double.IsNaN(H)) {
                    self.Height = H;
                }
                res.Children.Add(self);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void ConvertTo(string filename, Stream stream) {
            FileStream fi = null;
            try {
                fi = new FileStream(filename, FileMode.Open);
                List<byte> l = new List<byte>();
                int i = 0;
                while (i++ < fi.Length) {
                    l.Add(new byte());
                }
                byte[] bt = l.ToArray();
                fi.Read(bt, 0, (int)fi.Length);
                stream.Write(bt, 0, bt.Length);
            }
            finally {
                if (fi != null) {
                    fi.Close();
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TextBlock FindTextBlock(FrameworkElement fe) {
            return FindTextBlockInner(fe);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static TextBlock FindTextBlockInner(object fe) {
            TextBlock tb = fe as TextBlock;
            if (tb != null) {
                return tb;
            }
            Border border = fe as Border;
            Panel panel = fe as Panel;
            ContentControl contentControl = fe as ContentControl;
            if (border != null) {
                return FindTextBlockInner(border.Child);
            }
            if (panel != null) {
                foreach (UIElement child in panel.Children) {
                    UIElement tmp = FindTextBlockInner(child);
                    if (tmp is TextBlock) {
                        return (TextBlock)tmp;
                    }
                }
            }
            if (contentControl != null) {
                return FindTextBlockInner(contentControl.Content);
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void CopyTheme(Grid source, Grid target) {
            foreach (var child in source.Children) {
                UIElement uchild = (UIElement)child;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TGridCellType ConvertTo(TCellType CellType, bool Total) {
            switch (CellType) {
                case TCellType.ctLevel:
                    return TGridCellType.Levels;
                case TCellType.ctMember:
                    return !Total ? TGridCellType.Member : TGridCellType.MemberTotal;
                case TCellType.ctData:
                    return !Total ? TGridCellType.Data : TGridCellType.DataTotal;
                case TCellType.ctChart:
                    return TGridCellType.Chart;
                case TCellType.ctNone:
                    return TGridCellType.None;
                default:
                    throw new ArgumentOutOfRangeException("Unexcepted value of CellType");
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Message(string p) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Assert(string p, bool AShow) {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        [System.Diagnostics.Conditional("DEBUG")]
        internal static void ExceptionMessageDEBUG(Exception e) {
            string logfilename = @"D:\NET3\Asp_ERROR.log";
            string message = e.Message + "\n" + e.StackTrace;

            System.IO.File.AppendAllText(logfilename, message);
            System.Windows.MessageBox.Show(message);
        }

        #endregion
    }
    #endregion

    /// <summary>
    /// Static names and a single Names list shared by the whole process.
    /// </summary>
    internal class TXamlNames {
        public static string MainGrid = "XAML_MainGrid";
        public static string StackPanel = "spRoot";
        public static string Grid = "XAML_Grid";
        public static string Cell = "XAML_Cell";
        public static List<string> Names = new List<string>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void Registered(string AName) {
            if (!Names.Contains(AName)) {
                Names.Add(AName);
            }
        }
    }
}
