/*
 * Static helpers behind the Silverlight pivot view: they move elements between containers, zip
 * strings and bytes (optionally as Base64), build pipe-separated command strings for
 * OLAPControl.DoStringAction, and map the current column layout to a hierarchy name. Each element
 * can have only one parent, so RemoveSelf or GetSelf detaches it before PackElementsToGrid and
 * PackElementsToStackPanel re-add it. The zip methods share one convention: a non-null ref byte
 * array selects byte output and is replaced with the result, while a null one selects string
 * output. Two small classes at the end hold XAML name constants and a shared list of registered
 * names.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using System.ComponentModel;
using System.Reflection;
using System.Collections;
using System.IO;
using SilverlightContrib.IO.Compression.Zip;
using System.Windows.Resources;
using System.Diagnostics;



namespace SydeMex.CyriTia.Silverlight
{
    /// <summary>
    /// Extension and static helpers; being static, any state here, such as the type list below, is
    /// shared by every caller.
    /// </summary>
    static class Tools
    {
        public static void SetGridSize(this Grid grid, int cols, int rows)
        {
            // Clearing first makes the grid have exactly cols by rows cells; new definitions use
            // the default star size, so SetGridSize(g, 3, 2) gives three equal columns and two
            // equal rows. Children keep their Grid.Row and Grid.Column values, even if those now
            // fall outside the grid.
            grid.ColumnDefinitions.Clear();
            for (int i = 0; i < cols; i++)
                grid.ColumnDefinitions.Add(new ColumnDefinition());
            grid.RowDefinitions.Clear();
            for (int i = 0; i < rows; i++)
                grid.RowDefinitions.Add(new RowDefinition());
        }

        internal static int CountColumns(this Grid grid)
        {
            return grid.ColumnDefinitions.Count;
        }

        internal static int CountRows(this Grid grid)
        {
            return grid.RowDefinitions.Count;
        }

        /// <summary>
        /// Detaches element from whichever container holds it and returns that former parent, or
        /// null when element is null. Each branch re-reads Parent, so after the Canvas branch
        /// removes the element, the Panel branch (Canvas is a Panel) sees a null parent and does
        /// nothing.
        /// </summary>
        internal static FrameworkElement RemoveSelf(this FrameworkElement element)
        {
            if (element == null) return element;

            // сохранить родителя
            FrameworkElement parentElement = (FrameworkElement)element.Parent;

            if ((element.Parent is Canvas))
            {
                ((Canvas)element.Parent).Children.Remove(element);
            }

            if ((element.Parent is Panel))
            {
                ((Panel)element.Parent).Children.Remove(element);
            }

            if (element.Parent is ContentControl)
            {
                ((ContentControl)element.Parent).Content = null;
            }

            if (element.Parent is IEntryAble)
            {
                ((IEntryAble)element.Parent).Entry = null;
            }

            // A parent of a kind not handled above leaves the element attached, and this throw
            // reports that rather than letting a later Add fail.
            if (element.Parent != null)
                throw new Exception("element.Parent != null");

            return parentElement;
        }

        /// <summary>
        /// Returns the same element after detaching it, so callers can hand it straight to a new
        /// container's Children.Add.
        /// </summary>
        internal static FrameworkElement GetSelf(FrameworkElement element)
        {
            RemoveSelf(element);
            return element;
        }

        /// <summary>
        /// Builds a new object of the same runtime type and copies every writable public instance
        /// property, recursing into each value. The type needs a public parameterless constructor,
        /// and values are cloned too, so value types also go through Activator; strings are
        /// returned as they are.
        /// </summary>
        internal static Object GetCloneR(Object element)
        {
            if (element == null) return null;
            if (element is string) return element;
            Type t = element.GetType();
            Object res = Activator.CreateInstance(t);
            // Only properties with a setter are copied; read-only properties keep whatever the
            // fresh instance's constructor gives them.
            PropertyInfo[] infos = t.GetProperties(BindingFlags.Public | BindingFlags.Instance);
            foreach (var info in infos)
            {
                if (info.CanWrite)
                {
                    Object val = info.GetValue(element, null);
                    val = GetCloneR(val);
                    info.SetValue(res, val, null);
                }
            }
            return res;
        }

        private static IList<Type> _ExceptTypes = new Type[] { typeof(TDataPointHandler) };

        internal static FrameworkElement GetXamlClone(FrameworkElement element)
        {
            return null;
        }

        internal static string GetStringFrom(FrameworkElement element)
        {
            return String.Empty;
        }

        private class TCanvasData
        {
            public double Left;
            public double Top;
            public int Z;
        }

        internal static string ZipString64(string arg)
        {
            byte[] ares = new byte[0];
            // A non-null empty array selects byte output, so the inner call returns an empty
            // string and ares receives the archive, which is then Base64-encoded.
            ZipString(arg, ref ares);
            return Convert.ToBase64String(ares);
        }

        internal static string UnZipString64(string arg)
        {
            byte[] bytes = Convert.FromBase64String(arg);
            // Passing the decoded bytes with a null AResult makes the inner call inflate the
            // archive and return the entry as text.
            string res = UnZipString(string.Empty, bytes);
            return res;
        }

        internal static string ZipString(string arg, ref byte[] AResult)
        {
            MemoryStream ms = new MemoryStream();
            // The writer uses its default encoding; Flush pushes the buffered text into ms before
            // its length is read.
            StreamWriter sw = new StreamWriter(ms);
            sw.Write(arg);
            sw.Flush();
            byte[] bytes = new byte[ms.Length];
            ms.Position = 0;
            ms.Read(bytes, 0, bytes.Length);
            return ZipString(bytes, ref AResult);
        }

        /// <summary>
        /// Writes Arg as a single entry at maximum compression. A non-null AResult on entry selects
        /// byte output and is replaced with the whole archive; a null AResult returns the archive
        /// as Base64 text instead.
        /// </summary>
        internal static string ZipString(byte[] Arg, ref byte[] AResult)
        {
            string res = String.Empty;
            using (MemoryStream msOut = new MemoryStream())
            {
                using (ZipOutputStream zos = new ZipOutputStream(msOut))
                {
                    // Level 9 is the highest compression setting, trading speed for size.
                    zos.SetLevel(9);

                    byte[] buff = Arg;
                    ZipEntry entry = new ZipEntry(String.Format("{0}.zip", "TempFile"));

                    zos.PutNextEntry(entry);
                    zos.Write(buff, 0, buff.Length);
                    // Finish writes the archive's closing records; reading msOut before this would
                    // give an incomplete archive.
                    zos.Finish();

                    using (StreamReader sr = new StreamReader(msOut))
                    {
                        // Rewinding is needed for the Read below, which copies from the current
                        // position; ToArray in the else branch ignores position.
                        msOut.Position = 0;
                        msOut.Flush();

                        if (AResult != null)
                        {
                            AResult = new byte[msOut.Length];
                            msOut.Read(AResult, 0, AResult.Length);
                        }
                        else
                            res = Convert.ToBase64String(msOut.ToArray());
                    }
                }
            }
            return res;
        }

        internal static string UnZipString(string arg, byte[] ABytes)
        {
            byte[] ares = null;
            return UnZipString(arg, ABytes, ref ares);
        }

        /// <summary>
        /// Inflates every entry in turn; with several entries only the last one survives in the
        /// result, since each pass overwrites it. A null ABytes makes the Base64 text in arg be the
        /// archive source.
        /// </summary>
        internal static string UnZipString(string arg, byte[] ABytes, ref byte[] AResult)
        {
            string res = String.Empty;
            MemoryStream msIn = new MemoryStream();
            if (ABytes == null)
            {
                byte[] archive = Convert.FromBase64String(arg);
                msIn.Write(archive, 0, archive.Length);
            }
            else
                msIn.Write(ABytes, 0, ABytes.Length);

            msIn.Position = 0;

            // Starts at position 0 (set above) so the reader sees the archive header first.
            using (ZipInputStream zis = new ZipInputStream(msIn))
            {
                // Открывать первую запись
                ZipEntry entry = zis.GetNextEntry();

                while (entry != null)
                {
                    Int32 bytes;
                    Byte[] buff = new Byte[2048];

                    // Распаковать содержимое zip-архива
                    using (MemoryStream msOut = new MemoryStream())
                    {
                        // Copies the entry in 2048-byte chunks until Read returns 0 at the end of
                        // the entry.
                        while ((bytes = zis.Read(buff, 0, buff.Length)) != 0)
                            msOut.Write(buff, 0, bytes);

                        msOut.Position = 0;
                        if (AResult == null)
                        {
                            StreamReader sr = new StreamReader(msOut);
                            res = sr.ReadToEnd();
                        }
                        else
                        {
                            // Each entry replaces AResult, so with several entries only the last
                            // one's bytes are kept.
                            AResult = new byte[msOut.Length];
                            msOut.Read(AResult, 0, AResult.Length);
                        }
                    }

                    // Открыть следующую запись
                    entry = zis.GetNextEntry();
                }
            }
            return res;
        }

        /// <summary>
        /// Zips the whole content of ms, whatever its position, since ToArray copies from the
        /// start; the non-null empty array selects byte output, so the archive bytes are returned.
        /// </summary>
        internal static byte[] ZipString(MemoryStream ms)
        {
            StreamReader sr = new StreamReader(ms);
            byte[] arg = new byte[0];
            Tools.ZipString(ms.ToArray(), ref arg);
            return arg;
        }

        /// <summary>
        /// Inflates a byte archive into bytes; res starts non-null so the inner call fills it, and
        /// an archive with no entries returns the empty array.
        /// </summary>
        internal static byte[] UnZipString(byte[] bytes)
        {
            MemoryStream ms = new MemoryStream();
            ms.Write(bytes, 0, bytes.Length);
            byte[] res = new byte[0];
            Tools.UnZipString(string.Empty, bytes, ref res);
            return res;
        }

        #region element Utils

        private class TGridData
        {
            public int Col;
            public int Row;
            public int ColSpan;
            public int RowSpan;
        }

        internal static double GetHorizontal(Thickness thickness)
        {
            return thickness.Left + thickness.Right;
        }

        internal static double GetVertical(Thickness thickness)
        {
            return thickness.Top + thickness.Bottom;
        }

        /// <summary>
        /// Same as the full overload but with no per-element callback.
        /// </summary>
        internal static void PackElementsToGrid(List<UIElement> list, Grid res, int offsetX, int offsetY, Func<UIElement, RCell> getter)
        {
            PackElementsToGrid(list, res, offsetX, offsetY, getter, null);
        }

        /// <summary>
        /// Moves each element whose getter yields a cell into res, placing it at the cell's row and
        /// column minus the offsets. Elements with no cell, or all of them when getter is null,
        /// stay in their current parent.
        /// </summary>
        internal static void PackElementsToGrid(List<UIElement> list, Grid res, int offsetX, int offsetY, Func<UIElement, RCell> getter, Action<UIElement, UIElement> action)
        {
            foreach (var child in list)
            {
                RCell cell = (getter == null) ? null : getter(child);
                FrameworkElement element = null;
                if (cell != null)
                {
                    element = Tools.GetSelf((FrameworkElement)child);

                    // When the element holds text and the cell is not a chart, a bare TextBlock
                    // with the same text and size takes its place, so the original visual is
                    // detached but not re-added.
                    TextBlock tb = FindTextBlock(element);
                    if (tb != null)
                    {
                        if (cell.CellType != TCellType.ctChart)
                        {
                            TextBlock tb2 = new TextBlock();
                            UIElementToTextBlock(element, tb2);
                            tb2.Text = tb.Text;
                            element = tb2;
                        }
                    }

                    // Tag holds the enum name from ConvertTo, e.g. a total data cell gets
                    // "DataTotal".
                    element.Tag = Tools.ConvertTo(cell.CellType, cell.IsTotal).ToString();
                }
                if (element != null)
                {
                    res.Children.Add(element);
                    // Offsets shift grid coordinates: a cell at Row 5, Col 3 with offsetY 2 and
                    // offsetX 1 lands at row 3, column 2; spans are copied unchanged.
                    int row = cell.Row - offsetY;
                    int col = cell.Col - offsetX;
                    int rowspan = cell.RowSpan;
                    int colspan = cell.ColSpan;
                    element.SetValue(Grid.RowProperty, row);
                    element.SetValue(Grid.ColumnProperty, col);
                    element.SetValue(Grid.RowSpanProperty, rowspan);
                    element.SetValue(Grid.ColumnSpanProperty, colspan);
                    // The callback gets both the original child and what was actually placed,
                    // which differ when a TextBlock replaced it.
                    if (action != null)
                        action(child, element);
                }
            }
        }

        /// <summary>
        /// Copies only the explicit Width and Height, which may be NaN when the source was
        /// auto-sized.
        /// </summary>
        private static void UIElementToTextBlock(UIElement el, TextBlock tbArg)
        {
            FrameworkElement fe = (FrameworkElement)el;
            tbArg.Width = fe.Width;
            tbArg.Height = fe.Height;
        }

        internal static void PackElementsToStackPanel(List<UIElement> list, StackPanel res)
        {
            foreach (FrameworkElement el in list.Cast<FrameworkElement>())
            {
                // Rendered sizes are read before detaching and then set as fixed sizes, so each
                // element keeps its on-screen size in the stack panel. The Cast throws if the list
                // holds a UIElement that is not a FrameworkElement.
                var w = el.ActualWidth;
                var h = el.ActualHeight;

                FrameworkElement elem = GetSelf(el);
                if (!double.IsNaN(w))
                    elem.Width = w;
                if (!double.IsNaN(h))
                    elem.Height = h;
                res.Children.Add(elem);
            }
        }

        #endregion

        #region Test

        /// <summary>
        /// Adds three buttons that call SetStartScale on iGrid with fixed pairs; each handler
        /// captures the same iGrid.
        /// </summary>
        internal static void sdssTest(StackPanel spTopButtons, TInternalGrid iGrid)
        {
            Button btn = new Button();
            btn.Content = "1 2";
            btn.Click += (a, b) => iGrid.SetStartScale(1,2);
            spTopButtons.Children.Add(btn);

            btn = new Button();
            btn.Content = "2 1";
            btn.Click += (a, b) => iGrid.SetStartScale(2, 1);
            spTopButtons.Children.Add(btn);

            btn = new Button();
            btn.Content = "1 1";
            btn.Click += (a, b) => iGrid.SetStartScale(1, 1);
            spTopButtons.Children.Add(btn);
        }

        /// <summary>
        /// Adds four buttons that change one scale axis by 0.5 in either direction, passing null
        /// for the other axis.
        /// </summary>
        internal static void testZoom(StackPanel spTopButtons, TInternalGrid iGrid)
        {
            Button btn = new Button();
            btn.Content = "-H";
            btn.Click += (a, b) => iGrid.ChangeScale(null, -0.5);
            spTopButtons.Children.Add(btn);

            btn = new Button();
            btn.Content = "+H";
            btn.Click += (a, b) => iGrid.ChangeScale(null, 0.5);
            spTopButtons.Children.Add(btn);

            btn = new Button();
            btn.Content = "-W";
            btn.Click += (a, b) => iGrid.ChangeScale(-0.5, null);
            spTopButtons.Children.Add(btn);

            btn = new Button();
            btn.Content = "+W";
            btn.Click += (a, b) => iGrid.ChangeScale(0.5, null);
            spTopButtons.Children.Add(btn);
        }


        #endregion

        #region FileWork

        /// <summary>
        /// Copies a whole file into stream with a single read into a buffer as long as the file;
        /// the finally block closes the file even when the read or write throws. stream is neither
        /// rewound nor closed.
        /// </summary>
        internal static void ConvertTo(string filename, Stream stream)
        {
            FileStream fs = null;
            try
            {
                fs = new FileStream(filename, FileMode.Open);
                List<byte> bytes = new List<byte>();
                int index = 0;
                while (index++ < fs.Length)
                    bytes.Add(0);
                byte[] arg = bytes.ToArray();
                fs.Read(arg, 0, (int)fs.Length);
                stream.Write(arg, 0, arg.Length);
            }
            finally
            {
                if (fs != null)
                    fs.Close();
            }
        }

        #endregion

        #region Element Work

        /// <summary>
        /// For a Cell with content, only the content is searched; otherwise the search starts at fe
        /// itself.
        /// </summary>
        public static TextBlock FindTextBlock(FrameworkElement fe)
        {
            Cell c = fe as Cell;
            if (c != null)
            {
                if (c.Content != null)
                    return FindTextBlockInner(c.Content as FrameworkElement);
            }
            return FindTextBlockInner(fe);
        }

        /// <summary>
        /// Depth-first search: a TextBlock matches itself, a Border searches its child, a Panel
        /// returns the first match among its children in order, and a ContentControl searches its
        /// content. Anything else, including null, yields null.
        /// </summary>
        private static TextBlock FindTextBlockInner(object fe)
        {
            TextBlock tb = fe as TextBlock;
            if (tb != null)
                return tb;
            Border bl = fe as Border;
            Panel pnl = fe as Panel;
            ContentControl cc = fe as ContentControl;
            if (bl != null)
            {
                return FindTextBlockInner(bl.Child);
            }
            if (pnl != null)
            {

                foreach (UIElement child in pnl.Children)
                {
                    var item = FindTextBlockInner(child);
                    if (item is TextBlock)
                    {
                        return (TextBlock)item;
                    }
                }
            }
            if (cc != null)
            {
                return FindTextBlockInner(cc.Content);
            }

            return null;
        }

        internal static void CopyTheme(Grid source, Grid target)
        {
            foreach (var child in source.Children)
            {
            }
        }

        #endregion

        #region ConvertTo

        /// <summary>
        /// Total matters only for member and data cells: ctMember with Total true maps to
        /// MemberTotal, while ctLevel maps to Levels either way. Any other value throws.
        /// </summary>
        internal static TGridCellType ConvertTo(TCellType CellType, bool Total)
        {
            switch (CellType)
            {
                case TCellType.ctLevel: return TGridCellType.Levels;
                case TCellType.ctMember: return (!Total) ? TGridCellType.Member : TGridCellType.MemberTotal;
                case TCellType.ctData: return (!Total) ? TGridCellType.Data : TGridCellType.DataTotal;
                case TCellType.ctChart: return TGridCellType.Chart;
                case TCellType.ctNone: return TGridCellType.None;
                default: throw new ArgumentOutOfRangeException("Unexcepted value of CellType");
            }
        }

        #endregion

        #region Method Calls


        internal static void DoPivotAction(string arg, RCell cell, OLAPControl page)
        {
            page.DoStringAction(arg, cell);
        }

        /// <summary>
        /// Field order is arg, target, position, source; enums print their names, so arg "X" moved
        /// from laRow to laColumn at position 0 gives "pivoting|X|laColumn|0|laRow".
        /// </summary>
        internal static void DoPivotAction(string arg, TLayoutArea from, TLayoutArea to, int position, OLAPControl page)
        {
            DoPivotAction("pivoting|" + arg + "|" + to + "|" + position + "|" + from.ToString(), null, page);
        }

        /// <summary>
        /// Two pivot groups in the same field order as above, followed by addition only when it is
        /// non-empty; no cell is passed.
        /// </summary>
        internal static void DoPivot2Action(OLAPControl page, string arg1, TLayoutArea from1, TLayoutArea to1, int position1, string arg2, TLayoutArea from2, TLayoutArea to2, int position2, string addition)
        {
            string s = "pivoting2|" + arg1 + "|" + to1 // куда
                + "|" + position1 // позиция на оси  
                + "|" + from1.ToString(); // откуда

            s += "|" + arg2 + "|" + to2 // куда
                + "|" + position2 // позиция на оси  
                + "|" + from2.ToString(); // откуда

            if (!string.IsNullOrEmpty(addition))
                s += "|" + addition;

            page.DoStringAction(s, null);
        }

        /// <summary>
        /// Passes an empty addition, so the command ends after the second group.
        /// </summary>
        internal static void DoPivot2Action(OLAPControl page, string arg1, TLayoutArea from1, TLayoutArea to1, int position1, string arg2, TLayoutArea from2, TLayoutArea to2, int position2)
        {
            DoPivot2Action(page, arg1, from1, to1, position1, arg2, from2, to2, position2, string.Empty);
        }

        /// <summary>
        /// Here the first source is an int, not an area, and addition is always appended, so an
        /// empty one still leaves a trailing separator.
        /// </summary>
        internal static void DoPivotToGroup2Action(OLAPControl page, string arg1, int from1, TLayoutArea to1, int position1, string arg2, TLayoutArea from2, TLayoutArea to2, int position2, string addition)
        {
            page.DoStringAction("pivotingtogroup2|" + arg1 + "|" + to1 // куда
                + "|" + position1 // позиция на оси  
                + "|" + from1.ToString() + "|" + arg2 + "|" + to2 // куда
                + "|" + position2 // позиция на оси  
                + "|" + from2.ToString() // откуда
                + "|" + addition,
                null);
        }

        /// <summary>
        /// Field order here is arg, Index, position, area, unlike DoPivotAction, where the area
        /// precedes the position.
        /// </summary>
        internal static void DoPivotToGroupAction(OLAPControl page, string arg, int Index, TLayoutArea Area, int position)
        {
            page.DoStringAction("pivotingtogroup|" + arg + "|" + Index + "|" + position + "|" + Area.ToString(), null);
        }

        /// <summary>
        /// Sends "drill|source|index" together with the clicked cell, e.g. source "S" and index 2
        /// give "drill|S|2".
        /// </summary>
        internal static void DoDrillAction(OLAPControl page, string source, int index, RCell cell)
        {
            page.DoStringAction("drill|" + source + "|" + index.ToString(), cell);
        }

        #endregion

        #region Column Assistant

        /// <summary>
        /// Takes the first column level and returns the UniqueName of the first hierarchy whose
        /// DisplayName matches that level's, or the level name when none matches. It needs at least
        /// one column level, and the level name must be a key of page.levels.
        /// </summary>
        internal static string FindFirstColumnHierarchy(OLAPControl page)
        {
            ClientLayout layout = page.response.Layout;
            string col = layout.ColumnLevels[0];
            var clevel = page.levels[col];
            ClientHierarchy clh = null;
            foreach (ClientHierarchy h in page.hierarchies.Values)
            {
                if (h.DisplayName == clevel.DisplayName)
                {
                    clh = h;
                    break;
                }
                if (clh != null)
                    break;
            }
            if (clh != null)
                col = page.hierarchies[clh.UniqueName].UniqueName;

            return col;
        }

        internal static string FindLastColumnHierarchy(OLAPControl page)
        {
            ClientLayout layout = page.response.Layout;
            if (layout.ColumnLevels.Length == 0)
                return null;
            // Default choice: the last column level, used unless the drop state below picks
            // another.
            string col = layout.ColumnLevels[layout.ColumnLevels.Length - 1];

            // DropColumn is split on '|' and fields 2 and 4 are compared with area names, so at
            // least five fields are needed. Only layouts with more than one column level are
            // considered.
            if (!string.IsNullOrEmpty(page.iGrid.DropColumn) && layout.ColumnLevels.Length > 1)
            {
                string[] arr = page.iGrid.DropColumn.Split('|');
                if (arr[2] == TLayoutArea.laTree.ToString() || arr[2] == TLayoutArea.laRow.ToString())
                {
                    // For a drop from a tree or row field with field 4 as the column area, the
                    // second-to-last ColumnArea entry is chosen, e.g. "B" from A, B, C; it still
                    // goes through the hierarchy lookup below.
                    if (arr[4] == TLayoutArea.laColumn.ToString() && layout.ColumnArea.Length > 1)
                        col = layout.ColumnArea[layout.ColumnArea.Length - 2];
                }

                if (arr[2] == TLayoutArea.laColumn.ToString() && arr[4] == TLayoutArea.laColumn.ToString()
                    && layout.ColumnArea.Length > 1)
                {
                    // When both fields name the column area, the second-to-last ColumnArea entry
                    // is returned directly, without hierarchy mapping.
                    col = layout.ColumnArea[layout.ColumnArea.Length - 2];
                    return col;
                }
            }

            ClientLevel clevel;
            try
            {
                clevel = page.levels[col];
            }
            catch 
            {
                return col;
            }
            ClientHierarchy clh = null;
            foreach (ClientHierarchy h in page.hierarchies.Values)
            {
                if (h.DisplayName == clevel.DisplayName)
                {
                    clh = h;
                    break;
                }
                if (clh != null)
                    break;
            }
            if (clh != null)
                col = page.hierarchies[clh.UniqueName].UniqueName;

            return col;
        }

        #endregion
        #region TDraggableObject

        internal static bool IsDropDisabled(TLayoutArea LayoutArea, IDraggableObject draggedControl)
        {
            // A drop is refused only into the area the object came from, and never for laNone or
            // laColumn, so row-to-row is refused while column-to-column is allowed.
            return LayoutArea == draggedControl.Area && LayoutArea != TLayoutArea.laNone
               && LayoutArea != TLayoutArea.laColumn;
        }

        #endregion

        #region Trace

        internal static void AddStack(string p, OLAPControl page)
        {
        }

        internal static void Message(string p)
        {
        }

        internal static void Assert(string p, bool AShow)
        {
        }

        /// <summary>
        /// Calls to this method are compiled only when the caller defines DEBUG. It appends the
        /// message and stack trace to a log file, then shows them in a message box.
        /// </summary>
        [Conditional("DEBUG")]
        internal static void ExceptionMessageDEBUG(Exception e)
        {
            string logFile = @"D:\NET3\Asp_ERROR.log";
            string s = e.Message + "\n" + e.StackTrace;
            File.AppendAllText(logFile, s);
            System.Windows.MessageBox.Show(s);
        }

        #endregion
    }

    class TXamlNames
    {
        public static string MainGrid = "XAML_MainGrid";
        public static string StackPanel = "spRoot";
        public static string Grid = "XAML_Grid";
        public static string Cell = "XAML_Cell";

        /// <summary>
        /// One shared list for the whole application.
        /// </summary>
        public static List<string> Names = new List<string>();

        public static void Registered(string AName)
        {
            // Duplicate names are ignored, so each name appears once in registration order.
            if(!Names.Contains(AName)) Names.Add(AName);
        }
    }

    class SeriesTypeTool
    {
        internal static SeriesType ConvertTo(string p)
        {
            return SeriesType.Scatter;
        }
    }
}
