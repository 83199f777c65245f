using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

namespace Tests
{
    /// <summary>
    /// Test helper: starts a demo through its own Main from beside the demo's exe (Mono takes
    /// Application.ExecutablePath from the process's first argument, so the demo finds its files),
    /// selects the examples named on the command line in the demo's tree once the form is idle,
    /// prints each example's cell set (a row a line, cells by tabs) and closes the form.
    /// usage: mono DemoHost.exe DEMO.DESKTOP.exe "Simple Sales" ["Grouping!" ...]; a "!" after a
    /// name also clicks the example's helper button; "*" runs every example with its button; a name
    /// may be given under its group, as "Chart examples/Simple Sales", "menu:Show data only" clicks
    /// that item of the toolbox and "filter:Product/Food" the filter button of the level header of
    /// the hierarchy Product ("sort:2" sorts the example's rows down by the values of its column 2,
    /// as a data cell's menu item "Sort descending" does), whose hierarchy editor (printed as "Hierarchy editor", its top members
    /// one row) ticks or unticks the member Food and is answered with OK, "close:Grid||GridChart" closes
    /// that tab of the dock panel as its × does (the example before any of these stays). The cube connection dialog (after printing the cubes it lists as "Connection dialog", one row) and the MDX dialog are answered with OK,
    /// the MDX dialog with the query of an argument "mdx=..." if one is given; an error dialog is printed
    /// as "Error dialog" (its message, one row) and closed, the program's own error window (after an error
    /// in a command) answered with Ignore. An argument "exit" ends the program as that window's Abort
    /// does (Application.Exit) instead of closing its form. Each example's cells follow a line
    /// "screen", the dark pixels and a hash of what its control shows on the screen (after its
    /// button; then the same of before it), a line "panes", the texts of the dock panes shown, and a line
    /// "format", the values of the cells its grid's conditional formatting gives rules to.
    /// </summary>
    static class DemoHost
    {
        static string[] fExamples;
        static string fMDX;
        static string fToggle;
        static bool fExit;
        static int fExitCode;

        [STAThread]
        static int Main(string[] args)
        {
            Assembly demo = Assembly.LoadFrom(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, args[0]));
            fExamples = args.Skip(1).Where(a => !a.StartsWith("mdx=") && a != "exit").ToArray();
            fExit = args.Contains("exit");
            fMDX = args.Skip(1).Where(a => a.StartsWith("mdx=")).Select(a => a.Substring(4)).FirstOrDefault();
            Application.Idle += OnIdle;
            Application.ThreadException += (s, e) => Fail(e.Exception);
            demo.EntryPoint.Invoke(null, null);
            Console.Out.Flush();
            return fExitCode;
        }

        static void Fail(Exception ex)
        {
            Console.WriteLine("ERROR " + ex);
            fExitCode = 1;
        }

        static void OnIdle(object sender, EventArgs e)
        {
            Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().BaseType.FullName == "DEMO.TfmMain");
            if (form == null) return;
            Application.Idle -= OnIdle;
            try
            {
                TreeView tree = (TreeView)Field(form, "tvExamples");
                // "Browsing your OLAP cube" asks for a connection and, by its button, for an MDX query:
                // each is answered with the one it offers
                Timer answer = new Timer { Interval = 100 };
                answer.Tick += delegate
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && (f.GetType().Name == "MDConnectionEditor" || f.GetType().Name == "fmInputMDX" || f.GetType().Name == "ExceptionHandlerForm" || f.GetType().Name == "ThreadExceptionDialog" || f.GetType().Name == "THierarchyEditor")).ToList())
                    {
                        if (f.GetType().Name == "THierarchyEditor")
                        {
                            TreeNode[] members = All(f).OfType<TreeView>().First().Nodes[0].Nodes.Cast<TreeNode>().ToArray();
                            Console.WriteLine("== Hierarchy editor\nmembers\t" + string.Join("\t", members.Select(n => n.Text)));
                            foreach (TreeNode n in members.Where(n => n.Text == fToggle))
                                n.Checked = !n.Checked;
                            ((Button)Field(f, "btnOK")).PerformClick();
                            continue;
                        }
                        if (f.GetType().Name == "MDConnectionEditor")
                            Console.WriteLine("== Connection dialog\ncubes\t" + string.Join("\t", ((ComboBox)Field(f, "cbCube")).Items.Cast<object>()));
                        if (f.GetType().Name == "fmInputMDX" && fMDX != null)
                            f.GetType().GetProperty("MDX").SetValue(f, fMDX, null);
                        if (f.GetType().Name == "ExceptionHandlerForm")
                            Console.WriteLine("== Error dialog\nmessage\t" + f.Controls.OfType<Label>().First().Text);
                        ((Button)f.AcceptButton).PerformClick();
                    }
                };
                answer.Start();
                if (fExamples.Length == 1 && fExamples[0] == "*")
                    fExamples = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Select(n => n.Text + "!").ToArray();
                TreeNode node = null;
                foreach (string name in fExamples)
                {
                    bool click = name.EndsWith("!");
                    string title = click ? name.Substring(0, name.Length - 1) : name;
                    if (title.StartsWith("menu:"))
                        All(form).OfType<ToolStrip>().Where(t => t.Visible && t.GetType().BaseType.Name == "TToolbox").SelectMany(t => Items(t.Items))
                            .First(i => i.Text == title.Substring(5)).PerformClick();
                    else if (title.StartsWith("filter:"))
                    {
                        string[] hm = title.Substring(7).Split('/');
                        fToggle = hm[1];
                        Control filter = All(form).First(x => x.Visible && x.GetType().Name == "TgFilterGridButton" && (string)Get(Get(x, "Hierarhy"), "DisplayName") == hm[0]);
                        typeof(Control).GetMethod("OnMouseUp", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(filter, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0) });
                    }
                    else if (title.StartsWith("sort:"))
                    {
                        // as a data cell's menu item "Sort descending" does, the cell's column given
                        object cs = Get(node.Tag.GetType().GetProperty("Control").GetValue(node.Tag, null), "CellSet");
                        PropertyInfo direction = cs.GetType().GetProperty("ValueSortingDirection");
                        direction.SetValue(cs, Enum.Parse(direction.PropertyType, "sdDescending"), null);
                        cs.GetType().GetProperty("ValueSortedColumn").SetValue(cs, int.Parse(title.Substring(5)), null);
                    }
                    else if (title.StartsWith("close:"))
                    {
                        Control tab = All(form).First(x => x.GetType().Name == "DashContent" && x.Text == title.Substring(6));
                        object pane = Get(tab, "Pane");
                        pane.GetType().GetProperty("ActiveContent").SetValue(pane, tab, null);
                        pane.GetType().GetMethod("CloseActiveContent").Invoke(pane, null);
                    }
                    else
                        tree.SelectedNode = node = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>())
                            .First(n => n.Text == title || n.Parent.Text + "/" + n.Text == title);
                    Application.DoEvents();
                    ToolStripButton button = (ToolStripButton)Field(form, "btnHelper");
                    Control control = (Control)node.Tag.GetType().GetProperty("Control").GetValue(node.Tag, null);
                    string before = "";
                    if (click && button != null)
                    {
                        before = "\t" + Screen(form, control);
                        button.PerformClick();
                        Application.DoEvents();
                    }
                    Console.WriteLine("== " + title);
                    Console.WriteLine("screen\t" + Screen(form, control) + before);
                    Console.WriteLine("panes\t" + string.Join("\t", All(form).Where(x => x.Visible && x.GetType().Name == "DashContent").Select(x => x.Text)));
                    Console.WriteLine("panels\t" + string.Join("\t", All(form).Where(x => x.Visible && x.GetType().Name.StartsWith("TDockPivot") && x.Controls.Count > 0).Select(x => x.GetType().IsGenericType ? x.GetType().GetGenericArguments()[0].Name : x.GetType().Name)));
                    Console.WriteLine("format\t" + Formatted(control));
                    fLabels = null;
                    Console.Write(Cells(control));
                    if (fLabels != null) Console.WriteLine("labels" + fLabels);
                }
            }
            catch (Exception ex)
            {
                Fail(ex);
            }
            if (fExit) Application.Exit(); else form.Close();
        }

        /// <summary>
        /// What the control shows on the form's part of the screen (the control's view there, the
        /// largest visible one that names it as its owner): its dark pixels and a hash of all, by a
        /// tab ("0\t-" when the form shows none).
        /// </summary>
        static string Screen(Form form, Control control)
        {
            form.Refresh();
            Application.DoEvents();
            Control c = All(form).Where(x => x.Visible && x.GetType().GetProperty("OwnerOLAP") != null && x.GetType().GetProperty("OwnerOLAP").GetValue(x, null) == control)
                .OrderByDescending(x => x.Width * x.Height).FirstOrDefault();
            if (c == null || !c.Visible) return "0\t-";
            Rectangle r = c.RectangleToScreen(c.ClientRectangle);
            r.Intersect(form.RectangleToScreen(form.ClientRectangle));
            if (r.Width <= 0 || r.Height <= 0) return "0\t-";
            using (Bitmap b = new Bitmap(r.Width, r.Height, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(b))
                    g.CopyFromScreen(r.Location, Point.Empty, r.Size);
                BitmapData d = b.LockBits(new Rectangle(Point.Empty, b.Size), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
                int[] px = new int[d.Stride / 4 * d.Height];
                System.Runtime.InteropServices.Marshal.Copy(d.Scan0, px, 0, px.Length);
                b.UnlockBits(d);
                int dark = 0;
                long hash = 17;
                foreach (int p in px)
                {
                    if (Color.FromArgb(p).GetBrightness() < 0.4f) dark++;
                    hash = hash * 31 + p;
                }
                return dark + "\t" + hash.ToString("x");
            }
        }

        static System.Collections.Generic.IEnumerable<Control> All(Control c)
        {
            yield return c;
            foreach (Control x in c.Controls)
                foreach (Control y in All(x))
                    yield return y;
        }

        /// <summary>The items of a tool strip, each followed by those of its drop-down.</summary>
        static System.Collections.Generic.IEnumerable<ToolStripItem> Items(ToolStripItemCollection items)
        {
            foreach (ToolStripItem i in items)
            {
                yield return i;
                if (i is ToolStripDropDownItem)
                    foreach (ToolStripItem j in Items(((ToolStripDropDownItem)i).DropDownItems))
                        yield return j;
            }
        }

        static object Field(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (f != null) return f.GetValue(o);
            }
            throw new MissingFieldException(name);
        }

        /// <summary>A chart cell: the count and the sum of the numeric Y values (X values where the measure is on X) of the points of its charts, as "n:sum".</summary>
        static string ChartSum(object areas)
        {
            int n = 0;
            double sum = 0;
            string labels = "";
            foreach (object area in (IEnumerable)areas)
                foreach (object series in (IEnumerable)Get(area, "SeriesList"))
                    foreach (object point in (IEnumerable)Get(series, "Data"))
                    {
                        object y = Get(point, "YValue");
                        if (!(y is IConvertible) || y is string) y = Get(point, "XValue");
                        if (!(y is IConvertible) || y is string) continue;
                        object label = Get(point, y == Get(point, "YValue") ? "XValue" : "YValue");
                        if (!(label is IConvertible)) labels += "\t" + label;
                        n++;
                        sum += Convert.ToDouble(y, CultureInfo.InvariantCulture);
                    }
            if (fLabels == null && labels != "") fLabels = labels;
            return n == 0 ? "" : n + ":" + sum.ToString("0.##", CultureInfo.InvariantCulture);
        }

        /// <summary>The members along the discrete axis of the first chart cell with points, in the order of its points (each after a tab).</summary>
        static string fLabels;

        static object Get(object o, string property)
        {
            return o.GetType().GetProperty(property).GetValue(o, null);
        }

        /// <summary>The values of the cells a grid's conditional formatting gives rules to, row by row, by tabs ("" for other controls).</summary>
        static string Formatted(Control control)
        {
            BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            PropertyInfo inner = control.GetType().GetProperty("InternalGridInner", any);
            object grid = inner == null ? null : inner.GetValue(control, null);
            if (grid == null) return "";
            object oi = grid.GetType().GetProperty("OIColorer", any).GetValue(grid, null);
            object pool = oi.GetType().GetProperty("OICellPool", any).GetValue(oi, null);
            object cs = Get(control, "CellSet");
            PropertyInfo cells = cs.GetType().GetProperty("Item", new[] { typeof(int), typeof(int) });
            System.Collections.Generic.List<string> values = new System.Collections.Generic.List<string>();
            for (int r = 0; r < (int)Get(cs, "RowCount"); r++)
                for (int c = 0; c < (int)Get(cs, "ColumnCount"); c++)
                {
                    object oiCell = pool.GetType().GetProperty("Item", any).GetValue(pool, new object[] { new Point(c, r) });
                    if (oiCell != null && ((ICollection)Get(oiCell, "OIActions")).Count > 0)
                        values.Add(Convert.ToString(Get(cells.GetValue(cs, new object[] { c, r }), "Value")));
                }
            return string.Join("\t", values);
        }

        /// <summary>The control's cell set: a row a line, each cell's value (its text where it has none), by tabs.</summary>
        static string Cells(Control control)
        {
            object cs = control.GetType().GetProperty("CellSet").GetValue(control, null);
            Type t = cs.GetType();
            int cols = (int)t.GetProperty("ColumnCount").GetValue(cs, null);
            int rows = (int)t.GetProperty("RowCount").GetValue(cs, null);
            PropertyInfo cells = t.GetProperty("Item", new[] { typeof(int), typeof(int) });
            StringBuilder sb = new StringBuilder();
            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < cols; c++)
                {
                    object cell = cells.GetValue(cs, new object[] { c, r });
                    PropertyInfo v = cell == null ? null : cell.GetType().GetProperty("Value");
                    PropertyInfo charts = cell == null ? null : cell.GetType().GetProperty("Charts");
                    sb.Append(c > 0 ? "\t" : "").Append(charts != null ? ChartSum(charts.GetValue(cell, null)) : v == null ? "" : Convert.ToString(v.GetValue(cell, null)));
                }
                sb.Append('\n');
            }
            return sb.ToString();
        }
    }
}
