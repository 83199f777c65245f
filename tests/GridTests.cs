using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.WinForms;
using SydeMex.WinForms.Desktop;
using SydeMex.WinForms.Grid;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The WinForms grid (TOLAPGrid) over a small desktop cube, shown on a form under Xvfb: its
    /// painting, pivoting by drag and drop, drilling, column resizing, skins, cell menus, its Values
    /// panel and its cube tree's menu.
    /// </summary>
    public class GridTests : IDisposable
    {
        readonly Form form = new Form { Width = 1000, Height = 700 };
        readonly TOLAPGrid grid = new TOLAPGrid { Dock = DockStyle.Fill };
        readonly TOLAPCube cube = new TOLAPCube();

        public GridTests()
        {
            DataTable t = new DataTable("Sales");
            t.Columns.Add("Region", typeof(string));
            t.Columns.Add("Category", typeof(string));
            t.Columns.Add("Product", typeof(string));
            t.Columns.Add("Amount", typeof(double));
            t.Columns.Add("Units", typeof(double));
            t.Rows.Add("North", "Fruit", "Apple", 10.0, 100.0);
            t.Rows.Add("North", "Fruit", "Pear", 5.0, 200.0);
            t.Rows.Add("South", "Fruit", "Apple", 7.0, 400.0);
            t.Rows.Add("South", "Veg", "Leek", 3.0, 800.0);
            cube.DataSource = t;
            cube.AddMeasure(t, "Amount", "Amount").AggregateFunction = TFunction.stSum;
            cube.AddMeasure(t, "Units", "Units").AggregateFunction = TFunction.stSum;
            cube.AddHierarchy("Region", t, "Region", "", "Region");
            var p = cube.AddHierarchy("Goods", t, "Product", "", "Product");
            var c = cube.AddHierarchy("Goods", t, "Category", "", "Category");
            cube.MakeUpCompositeHierarchy("Goods", "Goods", new[] { c, p });
            cube.Active = true;
            form.Controls.Add(grid);
            form.Show();
            grid.Cube = cube;
        }

        public void Dispose()
        {
            form.Close();
            form.Dispose();
            cube.Dispose();
        }

        THierarchy H(string name)
        {
            return grid.Dimensions.FindHierarchyByDisplayName(name);
        }

        /// <summary>Region on the rows, Goods on the columns, Amount in the data.</summary>
        void Layout()
        {
            grid.BeginUpdate();
            grid.Pivoting(H("Goods"), TLayoutArea.laColumn, 0);
            grid.Pivoting(H("Region"), TLayoutArea.laRow, 0);
            grid.Measures.FindByDisplayName("Amount").Visible = true;
            grid.EndUpdate();
            Application.DoEvents();
        }

        static IEnumerable<T> All<T>(Control c) where T : Control
        {
            if (c is T) yield return (T)c;
            foreach (Control x in c.Controls)
                foreach (T y in All<T>(x))
                    yield return y;
        }

        TInternalGrid Inner
        {
            get { return All<TInternalGrid>(grid).First(); }
        }

        /// <summary>The captions of the cell set, row by row.</summary>
        List<string> Texts()
        {
            TCellSet cs = grid.CellSet;
            List<string> r = new List<string>();
            for (int row = 0; row < cs.RowCount; row++)
                for (int col = 0; col < cs.ColumnCount; col++)
                    r.Add(cs[col, row].Value);
            return r;
        }

        /// <summary>
        /// Paints the grid's cells into a bitmap; painted receives each cell's text and place, as
        /// the grid hands them to its paint-cell event.
        /// </summary>
        Bitmap Paint(List<KeyValuePair<string, Rectangle>> painted)
        {
            TEventPaintCell h = (s, e) => painted.Add(new KeyValuePair<string, Rectangle>(e.Text, e.Rect));
            grid.OnPaintCell += h;
            try
            {
                TInternalGrid inner = Inner;
                Bitmap b = new Bitmap(inner.Width, inner.Height);
                inner.DrawToBitmap(b, new Rectangle(Point.Empty, inner.Size));
                return b;
            }
            finally
            {
                grid.OnPaintCell -= h;
            }
        }

        internal static void Raise(Control c, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, new object[] { e });
        }

        static MouseEventArgs Mouse(MouseButtons b, int clicks, Point p)
        {
            return new MouseEventArgs(b, clicks, p.X, p.Y, 0);
        }

        [Fact]
        public void AMeasureGoesOnTheColourArea()
        {
            Layout();
            TMeasure amount = grid.Measures.FindByDisplayName("Amount");
            grid.BeginUpdate();
            grid.Pivoting(amount, TLayoutArea.laColor);
            grid.EndUpdate();
            Application.DoEvents();
            Assert.Same(amount, grid.FLayout.ColorBackAxisItem);
        }

        [Fact]
        public void PaintsMemberAndDataCellsIntoABitmap()
        {
            Layout();
            List<KeyValuePair<string, Rectangle>> painted = new List<KeyValuePair<string, Rectangle>>();
            using (Bitmap b = Paint(painted))
            {
                string[] texts = painted.Select(x => x.Key).ToArray();
                foreach (string s in new[] { "Region", "Category", "North", "South", "Grand Total", "Fruit", "Veg", "Amount", "15", "7", "3", "10", "22", "25" })
                    Assert.Contains(s, texts);
                // Short texts in columns wide enough for them take one line (the measure's captions
                // span the row of the row captions too).
                Assert.All(painted.Where(x => x.Key != "Amount"), x => Assert.InRange(x.Value.Height, 1, 40));
                // The text of each data cell is drawn: dark pixels inside its rectangle.
                foreach (var cell in painted.Where(x => x.Key == "15" || x.Key == "25"))
                {
                    Rectangle r = Rectangle.Inflate(cell.Value, -3, -3);
                    r.Intersect(new Rectangle(Point.Empty, b.Size));
                    Assert.False(r.IsEmpty, cell.Key + " lies outside the grid");
                    bool dark = false;
                    for (int x = r.Left; x < r.Right && !dark; x++)
                        for (int y = r.Top; y < r.Bottom && !dark; y++)
                            dark = b.GetPixel(x, y).GetBrightness() < 0.4f;
                    Assert.True(dark, "no text drawn in the cell " + cell.Key);
                }
            }
        }

        [Fact]
        public void DraggingAHierarchyFromRowsToColumnsPivotsIt()
        {
            Layout();
            List<TAPSIMPLEList> lists = All<TAPSIMPLEList>(grid).ToList();
            TAPSIMPLEList rows = lists.First(l => l.ListType == TPivotPanelType.pptRow);
            TAPSIMPLEList cols = lists.First(l => l.ListType == TPivotPanelType.pptCol);
            IAPDragItem item = rows.Items.OfType<IAPDragItem>().First(i => i.Data == H("Region"));

            // The data a drag of the item carries (TPivotManager.DoDrag), dropped at the end of
            // the column panel.
            DataObject data = new DataObject();
            data.SetData(TPivotManager.DragItemFormat, item);
            data.SetData(item.Data.GetType(), item.Data);
            Point at = cols.PointToScreen(new Point(cols.Width - 2, cols.Height / 2));
            DragEventArgs over = new DragEventArgs(data, 1, at.X, at.Y, DragDropEffects.Move | DragDropEffects.Copy, DragDropEffects.None);
            Raise(cols, "OnDragEnter", over);
            Raise(cols, "OnDragOver", over);
            Assert.Equal(DragDropEffects.Move, over.Effect);
            Raise(cols, "OnDragDrop", new DragEventArgs(data, 1, at.X, at.Y, DragDropEffects.Move | DragDropEffects.Copy, DragDropEffects.None));

            Assert.Empty(grid.AxesLayout.RowAxis);
            Assert.Equal(new[] { H("Goods"), H("Region") }, grid.AxesLayout.ColumnAxis.ToArray());
            TCellSet cs = grid.CellSet;
            Assert.Equal(1, cs.FixedColumns);
            Assert.Contains("North", Texts());
            Assert.Contains("South", Texts());
        }

        /// <summary>The cell of the cell set with the text.</summary>
        ICell Cell(string text)
        {
            TCellSet cs = grid.CellSet;
            for (int row = 0; row < cs.RowCount; row++)
                for (int col = 0; col < cs.ColumnCount; col++)
                    if (cs[col, row].Value == text)
                        return cs[col, row];
            return null;
        }

        /// <summary>The grid's span of the member cell with the text.</summary>
        TSpanMember MemberSpan(string text)
        {
            ICell c = Cell(text);
            return (TSpanMember)Inner.CellByColRow(c.StartColumn, c.StartRow);
        }

        /// <summary>Moves the mouse onto the drill button of the member cell and clicks it.</summary>
        void ClickDrillButton(string member, TPossibleDrillActions button)
        {
            TInternalGrid inner = Inner;
            TSpanMember span = MemberSpan(member);
            Rectangle r = span.RectByBtn(button);
            Assert.False(r.IsEmpty, member + " shows no such button");
            Point p = new Point(r.Left + r.Width / 2, r.Top + r.Height / 2);
            Raise(inner, "OnMouseMove", Mouse(MouseButtons.None, 0, p));
            Raise(inner, "OnMouseDown", Mouse(MouseButtons.Left, 1, p));
            Raise(inner, "OnMouseUp", Mouse(MouseButtons.Left, 1, p));
            Application.DoEvents();
        }

        [Fact]
        public void TheDragHintOfAMemberCellIsAPlainBoxNotClippedToAnArrow()
        {
            Layout();
            TSpanMember north = MemberSpan("North");
            // The hint a drag of the cell shows (TInternalGrid's gsDrag), loaded with the cell.
            using (rsHintDrag hint = new rsHintDrag { Parent = Inner })
            {
                hint.LoadDragData(north.Rect.Location, north);
                Application.DoEvents();
                Assert.Null(hint.Region);
            }
        }

        [Fact]
        public void ClickingADrillButtonOpensAndClosesTheMember()
        {
            grid.BeginUpdate();
            grid.Pivoting(H("Goods"), TLayoutArea.laRow, 0);
            grid.Measures.FindByDisplayName("Amount").Visible = true;
            grid.EndUpdate();
            Application.DoEvents();
            Assert.DoesNotContain("Apple", Texts());

            ClickDrillButton("Fruit", TPossibleDrillActions.esNextLevel);
            Assert.Contains("Apple", Texts());
            Assert.Contains("Pear", Texts());
            Assert.DoesNotContain("Leek", Texts());

            // The same button closes the member again.
            ClickDrillButton("Fruit", TPossibleDrillActions.esNextLevel);
            Assert.DoesNotContain("Apple", Texts());
        }

        [Fact]
        public void DoubleClickingAMemberClosesItAndOpensItAgain()
        {
            grid.BeginUpdate();
            grid.Pivoting(H("Goods"), TLayoutArea.laRow, 0);
            grid.Pivoting(H("Region"), TLayoutArea.laRow, 1);
            grid.Measures.FindByDisplayName("Amount").Visible = true;
            grid.EndUpdate();
            Application.DoEvents();
            Assert.Contains("North", Texts());

            // Fruit, open on its regions (it could also open its products), closes to its total
            // and opens on its regions again; the first row of Fruit follows.
            foreach (string first in new[] { "22", "15" })
            {
                Rectangle r = MemberSpan("Fruit").Rect;
                Point p = new Point(r.Left + r.Width / 2, r.Top + r.Height / 2);
                Raise(Inner, "OnMouseMove", Mouse(MouseButtons.None, 0, p));
                foreach (int clicks in new[] { 1, 2 })
                {
                    Raise(Inner, "OnMouseDown", Mouse(MouseButtons.Left, clicks, p));
                    Raise(Inner, "OnMouseUp", Mouse(MouseButtons.Left, clicks, p));
                }
                Application.DoEvents();
                Assert.Equal(first == "15", Texts().Contains("North"));
                Assert.Equal(first, grid.CellSet[grid.CellSet.ColumnCount - 1, Cell("Fruit").StartRow].Value);
            }
        }

        /// <summary>The measures the grid's Values panel lists.</summary>
        string[] ValuesPanel()
        {
            return All<TAPSIMPLEListMeasure>(grid).Single().Items.OfType<IAPDragItem>().Select(i => ((TMember)i.Data).DisplayName).ToArray();
        }

        [Fact]
        public void TheValuesPanelListsTheShownMeasure()
        {
            Layout();
            Assert.Equal(new[] { "Amount" }, ValuesPanel());
        }

        [Fact]
        public void TheCubeTreesMenuShowsAnotherMeasureBesideTheFirst()
        {
            Layout();
            TTreeCubeView tree = All<TTreeCubeView>(grid).Single();
            TreeNode units = tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Single(n => n.Text == "Units");
            units.EnsureVisible();
            ContextMenuStrip menu = null;
            grid.OnGetPopupMenu += (s, e) => menu = e.Popup;
            Point p = new Point(units.Bounds.Left + 5, units.Bounds.Top + units.Bounds.Height / 2);
            Raise(tree, "OnMouseMove", Mouse(MouseButtons.None, 0, p));
            Raise(tree, "OnMouseDown", Mouse(MouseButtons.Right, 1, p));
            Assert.True(menu != null, "no menu on Units");
            menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Move measure to values").PerformClick();
            menu.Close();
            Application.DoEvents();

            Assert.Equal(new[] { "Amount", "Units" }, ValuesPanel());
            // Amount and Units of Fruit, of Veg and in total, by region
            List<string> texts = Texts();
            Assert.Equal(new[] { "North", "15", "300", "", "", "15", "300" }, texts.Skip(texts.IndexOf("North")).Take(7));
            Assert.Equal(new[] { "South", "7", "400", "3", "800", "10", "1,200" }, texts.Skip(texts.IndexOf("South")).Take(7));
        }

        [Fact]
        public void DraggingAColumnBorderResizesTheColumnAndItsCells()
        {
            Layout();
            TInternalGrid inner = Inner;
            TSpanMember fruit = MemberSpan("Fruit");
            int col = fruit.Col, before = inner.ColWidths[col];
            // The right border of the column, on the column headers.
            Point from = new Point(inner.WidthCumularr[col + 1], fruit.Rect.Top + fruit.Rect.Height / 2);
            Point to = new Point(from.X + 40, from.Y);
            Raise(inner, "OnMouseMove", Mouse(MouseButtons.None, 0, from));
            Raise(inner, "OnMouseDown", Mouse(MouseButtons.Left, 1, from));
            Raise(inner, "OnMouseMove", Mouse(MouseButtons.Left, 0, to));
            Raise(inner, "OnMouseUp", Mouse(MouseButtons.Left, 1, to));
            Application.DoEvents();

            Assert.Equal(before + 40, inner.ColWidths[col]);
            List<KeyValuePair<string, Rectangle>> painted = new List<KeyValuePair<string, Rectangle>>();
            Paint(painted).Dispose();
            Assert.Equal(before + 40, painted.Single(x => x.Key == "Fruit").Value.Width);
        }

        [Fact]
        public void AFilterPageClosedBeforeTheGrid_LetsTheGridChangeItsSkin()
        {
            Layout();
            TPivotPage page = new TPivotPage { Dock = DockStyle.Top };
            form.Controls.Add(page);
            page.Grid = grid;
            page.Refresh();
            Application.DoEvents();
            page.Dispose();

            grid.Skin = TSkinType.Blend;
            Application.DoEvents();
        }

        [Fact]
        public void ApplyingASkinRepaintsTheCellsInItsColours()
        {
            Layout();
            foreach (TSkinType skin in new[] { TSkinType.Blend, TSkinType.Office })
            {
                grid.Skin = skin;
                Application.DoEvents();
                TSettingsFull look = (TSettingsFull)new TSkinFactory(grid).CreateSettings(grid, skin);
                Color expected = look.OLAPGridSettings[TGridCells.Data].Background;
                List<KeyValuePair<string, Rectangle>> painted = new List<KeyValuePair<string, Rectangle>>();
                using (Bitmap b = Paint(painted))
                {
                    // The bottom left corner of a data cell, away from its right-aligned text.
                    Rectangle r = painted.First(x => x.Key == "15").Value;
                    Assert.Equal(expected.ToArgb(), b.GetPixel(r.Left + 4, r.Bottom - 4).ToArgb());
                }
            }
        }

        /// <summary>
        /// Clicks the item at the path of texts (a submenu item after its submenu) in the menu
        /// the grid opens on the cell.
        /// </summary>
        void ClickMenuItem(ICell cell, params string[] path)
        {
            ToolStripItemCollection items = Inner.GetContextMenu(cell).Items;
            ToolStripMenuItem item = null;
            foreach (string text in path)
            {
                item = items.OfType<ToolStripMenuItem>().FirstOrDefault(i => i.Text == text);
                Assert.True(item != null, text + " is not in the menu of " + cell.Value + ": "
                    + string.Join(", ", items.Cast<ToolStripItem>().Select(i => i.Text)));
                items = item.DropDownItems;
            }
            item.PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void CellMenusSortTheLevelAndHideMembers()
        {
            Layout();
            List<string> rows = Texts();
            Assert.True(rows.IndexOf("North") < rows.IndexOf("South"));

            ClickMenuItem(Cell("Region"), "Sort descending");
            rows = Texts();
            Assert.True(rows.IndexOf("South") < rows.IndexOf("North"));

            ClickMenuItem(Cell("South"), "Hide member");
            Assert.DoesNotContain("South", Texts());
            Assert.Contains("North", Texts());
            // The totals leave the hidden member out: North alone is 15.
            Assert.Equal("15", grid.CellSet[grid.CellSet.ColumnCount - 1, grid.CellSet.RowCount - 1].Value);
        }

        [Fact]
        public void CellMenusMoveMembersIntoAGroupAndOut()
        {
            Layout();
            TGroupMember both = H("Region").CreateGroup("Both", TCustomMemberPosition.cmpGeneralOrder, new TMember[] { H("Region").FindMemberByName("North") });
            Application.DoEvents();
            Assert.Null(H("Region").FindMemberByName("South").Parent);

            ClickMenuItem(Cell("South"), "Move member to group", "Both");
            Assert.Same(both, H("Region").FindMemberByName("South").Parent);

            ClickMenuItem(Cell("Both"), "Delete group");
            Assert.Null(H("Region").FindMemberByName("Both"));
            Assert.Null(H("Region").FindMemberByName("South").Parent);
            Assert.Contains("North", Texts());
            Assert.Contains("South", Texts());
        }

        [Fact]
        public void ADrawCellHandlerChangesTheTextAndColourOfOneCell()
        {
            grid.OnDrawCell += (s, e) =>
            {
                if (e.Cell.StartRow == Cell("North").StartRow && e.Cell.StartColumn == Cell("Fruit").StartColumn)
                {
                    e.BackColor = Color.Red;
                    e.Text = "fifteen";
                }
            };
            Layout();
            List<KeyValuePair<string, Rectangle>> painted = new List<KeyValuePair<string, Rectangle>>();
            using (Bitmap b = Paint(painted))
            {
                // The corners of the changed cell and of another data cell, away from the texts.
                Rectangle r = painted.Single(x => x.Key == "fifteen").Value;
                Assert.Equal(Color.Red.ToArgb(), b.GetPixel(r.Left + 4, r.Bottom - 4).ToArgb());
                r = painted.First(x => x.Key == "7").Value;
                Assert.NotEqual(Color.Red.ToArgb(), b.GetPixel(r.Left + 4, r.Bottom - 4).ToArgb());
            }
        }

        [Fact]
        public void APaintCellHandlerThatDrawsTheCellLeavesItAsTheGridDrawsIt()
        {
            // as 008's "Painting Within Cells": the handler has the grid draw each cell (e.DrawCell)
            Layout();
            List<KeyValuePair<string, Rectangle>> painted = new List<KeyValuePair<string, Rectangle>>();
            using (Bitmap plain = Paint(painted))
            {
                TEventPaintCell h = (s, e) => e.DrawCell();
                grid.OnPaintCell += h;
                using (Bitmap drawn = Paint(new List<KeyValuePair<string, Rectangle>>()))
                    foreach (string s in new[] { "Region", "North", "Fruit", "15" })
                    {
                        Rectangle r = painted.First(x => x.Key == s).Value;
                        for (int x = r.Left; x < r.Right; x++)
                            for (int y = r.Top; y < r.Bottom; y++)
                                Assert.True(plain.GetPixel(x, y) == drawn.GetPixel(x, y), s + " drawn otherwise at " + x + "," + y);
                    }
            }
        }

        [Fact]
        public void AShowModesCellsShowTheTextTheOnShowMeasureHandlerGave()
        {
            // as 008's "Rank by row": the rank as text and as data, a blank text for some values
            grid.OnShowMeasure += (s, e) => { if (e.OriginalData != null) { e.ReturnValue = (double)e.OriginalData > 9 ? "1" : ""; e.ReturnData = 1; } };
            Layout();
            TMeasure amount = grid.Measures.FindByDisplayName("Amount");
            grid.BeginUpdate();
            amount.DefaultFormat = "#,0.00";
            amount.ShowModes[0].Visible = false;
            amount.ShowModes.Add("Rank").Visible = true;
            grid.EndUpdate();
            TCellSet cs = grid.CellSet;
            var shown = Enumerable.Range(cs.FixedRows, cs.RowCount - cs.FixedRows).SelectMany(r => Enumerable.Range(cs.FixedColumns, cs.ColumnCount - cs.FixedColumns).Select(c => cs[c, r].Value));
            Assert.Equal(new[] { "1", "", "1", "", "", "1", "1", "", "1" }, shown);
        }

        [Fact]
        public void ToggleShowsAndExportsTheSwappedGrid()
        {
            Layout();
            grid.ToggleLayout();
            Application.DoEvents();

            // Goods down the rows and the regions across; the grid paints each data cell of it.
            TCellSet cs = grid.CellSet;
            Assert.Equal("North", cs[cs.FixedColumns, 0].Value);
            List<string> painted = new List<string>();
            TEventPaintCell h = (s, e) => { if (e.Cell is IDataCell) painted.Add(e.Cell.StartColumn + "," + e.Cell.StartRow + " " + e.Text); };
            grid.OnPaintCell += h;
            using (Bitmap b = new Bitmap(Inner.Width, Inner.Height))
                Inner.DrawToBitmap(b, new Rectangle(Point.Empty, Inner.Size));
            grid.OnPaintCell -= h;
            for (int row = cs.FixedRows; row < cs.RowCount; row++)
                for (int col = cs.FixedColumns; col < cs.ColumnCount; col++)
                    Assert.Contains(col + "," + row + " " + cs[col, row].Value, painted);

            string file = System.IO.Path.Combine(Repo.NewTempFolder(), "toggled.csv");
            grid.ExportTo(file, TConvertType.ctCSV);
            string[] lines = System.IO.File.ReadAllLines(file);
            Assert.Contains("North", lines[0]);
            Assert.Contains("South", lines[0]);
            Assert.Contains(lines, l => l.StartsWith("Fruit"));
        }

        /// <summary>
        /// Drops what a drag of the item carries (TPivotManager.DoDrag) at the target's point p,
        /// as the target sees the drag enter, move and drop.
        /// </summary>
        static void Drop(IAPDragItem item, Control target, Point p)
        {
            DataObject data = new DataObject();
            data.SetData(TPivotManager.DragItemFormat, item);
            data.SetData(item.Data.GetType(), item.Data);
            Point at = target.PointToScreen(p);
            foreach (string e in new[] { "OnDragEnter", "OnDragOver", "OnDragDrop" })
                Raise(target, e, new DragEventArgs(data, 1, at.X, at.Y, DragDropEffects.Move | DragDropEffects.Copy, DragDropEffects.None));
            Application.DoEvents();
        }

        /// <summary>The Values panel's item of the measure and the middle of it.</summary>
        IAPDragItem ValuesItem(string measure, out Point middle)
        {
            IAPContainer c = All<TAPSIMPLEListMeasure>(grid).Single().Items.OfType<IAPContainer>().Single(i => ((TMember)((IAPDragItem)i).Data).DisplayName == measure);
            middle = new Point(c.Left + c.Width / 2, c.Top + c.Height / 2);
            return (IAPDragItem)c;
        }

        [Fact]
        public void AMeasureDraggedFromTheCubeTreeOntoAValuesItemIsShownBeforeIt()
        {
            Layout();
            grid.BeginUpdate();
            grid.Measures.FindByDisplayName("Amount").Visible = false;
            grid.Measures.FindByDisplayName("Units").Visible = true;
            grid.EndUpdate();
            Application.DoEvents();
            // The mouse goes down on Amount's node; the drag carries the cube tree.
            TAPTree cubeTree = All<TAPTree>(grid).Single();
            TreeNode amount = cubeTree.Tree.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>()).Single(n => n.Text == "Amount");
            amount.EnsureVisible();
            Raise(cubeTree.Tree, "OnMouseDown", Mouse(MouseButtons.Left, 1, new Point(amount.Bounds.X + 2, amount.Bounds.Y + 2)));
            Point units;
            ValuesItem("Units", out units);
            Drop(cubeTree, All<TAPSIMPLEListMeasure>(grid).Single(), units);

            Assert.Equal(new[] { "Amount", "Units" }, ValuesPanel());
            List<string> texts = Texts();
            Assert.Equal(new[] { "North", "15", "300" }, texts.Skip(texts.IndexOf("North")).Take(3));
        }

        [Fact]
        public void AValuesItemDraggedOntoAnotherMovesBeforeItInThePanelAndTheGrid()
        {
            Layout();
            grid.Measures.FindByDisplayName("Units").Visible = true;
            Application.DoEvents();
            Point amount, units;
            ValuesItem("Amount", out amount);
            Drop(ValuesItem("Units", out units), All<TAPSIMPLEListMeasure>(grid).Single(), amount);

            Assert.Equal(new[] { "Units", "Amount" }, ValuesPanel());
            // Units and Amount of Fruit, of Veg and in total, by region
            List<string> texts = Texts();
            Assert.Equal(new[] { "South", "400", "7", "800", "3", "1,200", "10" }, texts.Skip(texts.IndexOf("South")).Take(7));
        }

        [Fact]
        public void AValuesItemDraggedOntoTheCubeTreeLeavesTheGrid()
        {
            Layout();
            Point amount;
            TTreeCubeView tree = All<TTreeCubeView>(grid).Single();
            Drop(ValuesItem("Amount", out amount), tree, new Point(tree.Width / 2, tree.Height - 4));

            Assert.False(grid.Measures.FindByDisplayName("Amount").Visible);
            Assert.Empty(ValuesPanel());
            Assert.DoesNotContain("15", Texts());
        }

        /// <summary>The colour most pixels inside the first painted cell with the text have (its background, beside its text and what is drawn over the grid).</summary>
        static Color FillOf(Bitmap b, List<KeyValuePair<string, Rectangle>> painted, string text)
        {
            Rectangle r = Rectangle.Inflate(painted.First(x => x.Key == text).Value, -2, -2);
            return Color.FromArgb(Enumerable.Range(r.Left, r.Width).SelectMany(x => Enumerable.Range(r.Top, r.Height).Select(y => b.GetPixel(x, y).ToArgb()))
                .GroupBy(c => c).OrderByDescending(g => g.Count()).First().Key);
        }

        [Fact]
        public void BackColorByAMeasurePaintsTheLeastAndGreatestCellsInTheGradientsEnds()
        {
            Layout();
            grid.BeginUpdate();
            grid.Pivoting(grid.Measures.FindByDisplayName("Amount"), TLayoutArea.laColor);
            grid.EndUpdate();
            grid.VM_AxisLayout.SelectedBackColor = new VM_ColorGradient(new TGradientColor("BlueRed", Color.Blue, Color.Red));
            Application.DoEvents();
            List<KeyValuePair<string, Rectangle>> painted = new List<KeyValuePair<string, Rectangle>>();
            using (Bitmap b = Paint(painted))
            {
                // Of the regions' goods 15 (North's fruit) is the greatest, 3 (South's leeks) the least.
                Assert.Equal(Color.Red.ToArgb(), FillOf(b, painted, "15").ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), FillOf(b, painted, "3").ToArgb());
            }
        }

        [Fact]
        public void AConditionalSchemeGivenToASelectedRangePaintsItsLeastAndGreatestInItsTwoColours()
        {
            Layout();
            TGradientColor blueRed = new TGradientColor(Color.Blue, Color.Red);
            // The command the range takes, selected in the conditional menu as the demo's example does
            grid.OnFillConditionalMenu += (s, e) =>
            {
                e.Commands.Add(e.SelectCommand = new TConditionalCommand(e.Menus[0], TFormatType.BackColor, TActivityType.Gradient, blueRed, 0));
            };
            TConditionalFormat format = grid.OLAPGridSettings.ConditionalFormat;
            format.ColorSchemes = TColorSchemes.Bright;
            // South's fruit, leeks and total: 7, 3 and 10
            format.SelectionMode = TConditionalSelectionMode.Programmatically;
            grid.Selection = new Rectangle(Cell("Fruit").StartColumn, Cell("South").StartRow, 3, 1);
            format.SelectionMode = TConditionalSelectionMode.None;
            Application.DoEvents();
            List<KeyValuePair<string, Rectangle>> painted = new List<KeyValuePair<string, Rectangle>>();
            using (Bitmap b = Paint(painted))
            {
                Assert.Equal(Color.Red.ToArgb(), FillOf(b, painted, "10").ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), FillOf(b, painted, "3").ToArgb());
            }
        }

        [Fact]
        public void AConditionalFormatMadeAgainFromItsActionReachesTheLastColumn()
        {
            Layout();
            // South's fruit, leeks and total, the total in the last column, given the menu's first format
            TOICellsPool pool = Inner.OIColorer.OICellPool;
            TOIColorerInfo item = Inner.OIColorer.ListOIColorerItems.First();
            pool.LoadSelectionStandard(new Rectangle(Cell("Fruit").StartColumn, Cell("South").StartRow, 3, 1), grid.CellSet);
            pool.AddRulesToLast(item.Command);
            pool.ApplyActionToLast(item, item.Text);
            TConditionalAction made = grid.PerformedActions.Single();
            Assert.Equal(grid.CellSet.ColumnCount, made.Rect.Right);
            grid.AddAction(made);
            Assert.Equal(made.Rect, grid.PerformedActions.Last().Rect);
        }

        [Fact]
        public void AConditionalFormatWithAnEmptyPaletteIsReadBack()
        {
            TConditionalFormat format = new TConditionalFormat();
            format.Fill.Clear();
            format.Charts.Clear();
            var ser = new System.Xml.Serialization.XmlSerializer(typeof(TConditionalFormat));
            var text = new System.IO.StringWriter();
            ser.Serialize(text, format);
            TConditionalFormat back = (TConditionalFormat)ser.Deserialize(new System.IO.StringReader(text.ToString()));
            Assert.Empty(back.Fill);
            Assert.Empty(back.Charts);
            Assert.Equal(format.Selectors.Count, back.Selectors.Count);
        }

        [Fact]
        public void ClosingTheForeColorLegendGivesThePlainTextBack()
        {
            Layout();
            grid.BeginUpdate();
            grid.Pivoting(grid.Measures.FindByDisplayName("Amount"), TLayoutArea.laColorFore);
            grid.EndUpdate();
            Application.DoEvents();
            Assert.NotEqual(Color.Empty, ((IDataCell)Cell("15")).ForeColor);
            // The close button beside the gradient box of Amount in the Values panel
            TMeasureLegend legend = All<TMeasureLegend>(grid).Single(l => l.Parent is TAPSIMPLEListMeasure);
            Raise((Control)typeof(TMeasureLegend).GetField("buttonEdit", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(legend), "OnClick", EventArgs.Empty);
            Application.DoEvents();
            Assert.DoesNotContain(All<TMeasureLegend>(grid), l => l.Parent is TAPSIMPLEListMeasure);
            Assert.Equal(Color.Empty, ((IDataCell)Cell("15")).ForeColor);
        }

        /// <summary>Region, then Goods on the rows, Amount in the data, the toolbox shown.</summary>
        void RegionAndGoodsOnTheRowsWithTheToolbox()
        {
            grid.ShowToolbox = true;
            grid.BeginUpdate();
            grid.PivotingLast(H("Region"), TLayoutArea.laRow);
            grid.PivotingLast(H("Goods"), TLayoutArea.laRow);
            grid.Measures.FindByDisplayName("Amount").Visible = true;
            grid.EndUpdate();
            Application.DoEvents();
        }

        [Fact]
        public void SwitchingToTheChartAndBack_KeepsTheGridsLayout()
        {
            RegionAndGoodsOnTheRowsWithTheToolbox();
            List<string> shown = Texts();
            Assert.Contains("Fruit", shown);

            SwitchToTheOtherViewAndBack(grid);
            Assert.Equal(shown, Texts());
        }

        [Fact]
        public void AMemberUnderTheMouse_AfterTheSwitchToTheChartAndBack_GivesNoError()
        {
            RegionAndGoodsOnTheRowsWithTheToolbox();
            // the mouse over South (three rows), then over North: the chart has no rows for either
            foreach (string member in new[] { "South", "North" })
            {
                Rectangle r = MemberSpan(member).Rect;
                Raise(Inner, "OnMouseMove", Mouse(MouseButtons.None, 0, new Point(r.Left + 3, r.Top + r.Height / 2)));
            }
            SwitchToTheOtherViewAndBack(grid);
            Raise(Inner, "OnMouseLeave", EventArgs.Empty);
        }

        /// <summary>The control's toolbox button "Switch between grid and chart", twice.</summary>
        internal static void SwitchToTheOtherViewAndBack(Control control)
        {
            ToolStripSplitButton button = All<ToolStrip>(control).SelectMany(t => t.Items.OfType<ToolStripSplitButton>()).Single(b => b.Text == "Switch between grid and chart");
            button.PerformButtonClick();
            Application.DoEvents();
            button.PerformButtonClick();
            Application.DoEvents();
        }

    


        [Fact]
        public void AClickOnADataCellMakesItCurrentAndSelectsItAlone()
        {
            Layout();
            Raise(Inner, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.A));
            ICell cell = Cell("3");
            Rectangle r = Inner.CellByColRow(cell.StartColumn, cell.StartRow).Rect;
            Point p = new Point(r.Left + r.Width / 2, r.Top + r.Height / 2);
            Raise(Inner, "OnMouseMove", Mouse(MouseButtons.None, 0, p));
            Raise(Inner, "OnMouseDown", Mouse(MouseButtons.Left, 1, p));
            Raise(Inner, "OnMouseUp", Mouse(MouseButtons.Left, 1, p));
            Application.DoEvents();
            Assert.Equal(new Point(cell.StartColumn, cell.StartRow), new Point(Inner.Col, Inner.Row));
            Assert.Equal(new Rectangle(cell.StartColumn, cell.StartRow, 1, 1), Inner.Selection);
        }

        /// <summary>Clicks the middle of the cell with Shift held (Mono's keyboard state).</summary>
        void ShiftClick(TCustomSpan span)
        {
            object keyboard = typeof(Control).Assembly.GetType("System.Windows.Forms.XplatUIX11").GetField("Keyboard", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            byte[] keys = (byte[])keyboard.GetType().GetField("key_state_table", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(keyboard);
            Rectangle r = span.Rect;
            Point p = new Point(r.Left + r.Width / 2, r.Top + r.Height / 2);
            keys[(int)Keys.ShiftKey] = 0x80;
            try
            {
                Raise(Inner, "OnMouseMove", Mouse(MouseButtons.None, 0, p));
                Raise(Inner, "OnMouseDown", Mouse(MouseButtons.Left, 1, p));
                Raise(Inner, "OnMouseUp", Mouse(MouseButtons.Left, 1, p));
            }
            finally
            {
                keys[(int)Keys.ShiftKey] = 0;
            }
            Application.DoEvents();
        }

        [Fact]
        public void AShiftClickOnARowOrColumnHeaderSelectsThatWholeRowOrColumn()
        {
            // they ran down the first data column and across the first data row
            Layout();
            TInternalGrid inner = Inner;
            ShiftClick(MemberSpan("North"));
            Assert.Equal(new Rectangle(inner.FixedCols, Cell("North").StartRow, inner.ColCount - inner.FixedCols, 1), inner.Selection);
            // the Amount caption under Veg, down to the last header row
            ShiftClick(inner.CellByColRow(Cell("Veg").StartColumn, Cell("Veg").StartRow + 1));
            Assert.Equal(new Rectangle(Cell("Veg").StartColumn, inner.FixedRows, 1, inner.RowCount - inner.FixedRows), inner.Selection);
        }

        [Fact]
        public void F2OnADataCellShowsTheTextAGetEditTextHandlerGives()
        {
            // only a get-edit-text handler attached, no set-edit-text one
            grid.OLAPGridSettings.AllowEditing = true;
            grid.OnGetEditText += (s, e) => e.Text = "fifteen";
            Layout();
            ICell cell = Cell("15");
            Inner.Col = cell.StartColumn;
            Inner.Row = cell.StartRow;
            Raise(Inner, "OnKeyDown", new KeyEventArgs(Keys.F2));
            Assert.Equal("fifteen", All<TgInplaceEdit>(grid).Single().Text);
        }

        [Fact]
        public void DrillthroughListsTheFactRowsOfTheCellWithAColumnALevel()
        {
            Layout();
            DataTable rows = null;
            grid.OnDrillthrough += (s, e) => rows = e.DrillthroughData.Tables[0];
            // North, Fruit: Apple and Pear; Goods' levels are those of Category and Product
            ClickMenuItem(Cell("15"), "Drillthrough");
            Assert.Equal(5, rows.Columns.Count);
            Assert.Equal(new[] { "Apple|Fruit|North", "Pear|Fruit|North" }, rows.Rows.Cast<DataRow>()
                .Select(r => string.Join("|", new[] { "Product", "Category", "Region" }.Select(c => r[rows.Columns.Cast<DataColumn>().Single(x => x.ColumnName.EndsWith(c + "]")).Ordinal]))).OrderBy(x => x));
        }

        [Fact]
        public void TheHierarchyEditorsSearchShowsTheMembersThatMatch()
        {
            Layout();
            int width = 0, highlighted = 0;
            string[] shown = null;
            using (Dialogs dialogs = new Dialogs(f =>
            {
                // "No" typed in the search box, then Find; the member found selected
                ToolStrip strip = Dialogs.All(f).OfType<ToolStrip>().First(t => t.Items.OfType<ToolStripTextBox>().Any());
                ToolStripTextBox box = strip.Items.OfType<ToolStripTextBox>().Single();
                width = box.Bounds.Width;
                box.Text = "No";
                strip.Items.OfType<ToolStripButton>().First(b => b.Text == "Find").PerformClick();
                TreeView tree = Dialogs.All(f).OfType<TreeView>().Single();
                shown = tree.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
                tree.Focus();
                tree.SelectedNode = tree.Nodes[0].Nodes[0];
                tree.Refresh();
                Rectangle r = tree.RectangleToScreen(tree.SelectedNode.Bounds);
                using (Bitmap b = new Bitmap(r.Width, r.Height))
                {
                    using (Graphics g = Graphics.FromImage(b))
                        g.CopyFromScreen(r.Location, Point.Empty, r.Size);
                    for (int x = 0; x < b.Width; x++)
                        for (int y = 0; y < b.Height; y++)
                            if (b.GetPixel(x, y).ToArgb() == SystemColors.Highlight.ToArgb()) highlighted++;
                }
                Dialogs.Click(f, "Cancel");
                return true;
            }))
            {
                TgFilterGridButton filter = MemberSpan("Region").FFilterButton;
                Raise(filter, "OnMouseDown", Mouse(MouseButtons.Left, 1, new Point(2, 2)));
                Raise(filter, "OnMouseUp", Mouse(MouseButtons.Left, 1, new Point(2, 2)));
                Assert.Empty(dialogs.Messages);
            }
            Assert.InRange(width, 50, 1000);
            Assert.Equal(new[] { "North" }, shown);
            // the selected member's label: its text on the highlight
            Assert.InRange(highlighted, 20, int.MaxValue);
        }

        [Fact]
        public void AHiddenMemberCanBeGivenAForeColour()
        {
            Layout();
            TMember south = H("Region").FindMemberByName("South");
            south.Visible = false;
            grid.VM_AxisLayout.ForegroundMembers_Add(south, Color.Red);
            Assert.Equal(Color.Red.ToArgb(), grid.VM_AxisLayout.BrushManager.GetBrushForeground(south.UniqueName, false).ToArgb());
        }

        [Fact]
        public void SelectionInfoTurnedOffAndOnAgainShowsForASelectedRange()
        {
            Layout();
            grid.OLAPGridSettings.AllowSelectionInfo = true;
            grid.OLAPGridSettings.AllowSelectionInfo = false;
            grid.OLAPGridSettings.AllowSelectionInfo = true;
            grid.Selection = new Rectangle(Cell("Fruit").StartColumn, Cell("North").StartRow, 1, 2);
            Application.DoEvents();
            Assert.True(Inner.OIColorer.Visible);
        }

        [Fact]
        public void RemoveAllHandlersLeavesNoHandler()
        {
            EventHandler h = delegate { };
            h += delegate { };
            Delegate d = h;
            TCommon.RemoveAllHandlers(ref d);
            Assert.Null(d);
        }

        [Fact]
        public void AnUnsetSerializedAlignmentIsNotReadAsRight()
        {
            Assert.Equal(TSerializedAlignment.NotSet, default(TSerializedAlignment));
            Assert.NotEqual(TSerializedAlignment.Right, TSerializedAlignment.NotSet);
        }

        [Fact]
        public void AfterADrillOnARowScrolledAboveTheTop_TheRestoredViewStartsAtThatRow()
        {
            form.Height = 220;
            grid.BeginUpdate();
            grid.Pivoting(H("Goods"), TLayoutArea.laRow, 0);
            grid.Pivoting(H("Region"), TLayoutArea.laRow, 1);
            grid.Measures.FindByDisplayName("Amount").Visible = true;
            grid.EndUpdate();
            Application.DoEvents();
            TInternalGrid inner = Inner;
            int first = grid.CellSet.FixedRows;
            // scrolled two rows down, then a drill on the row header of the first row remembered
            // and the view restored, as after the drill's rebuild
            inner.TopRowPix = inner.HeightCumularr[first + 2] - inner.FixedHeight;
            inner.SelectionToMem(TPossibleDrillActions.esNextLevel, new Point(0, first));
            inner.ReStoreSelection(TGridEventType.geEndUpdate);
            Assert.Equal(inner.HeightCumularr[first] - inner.FixedHeight, inner.TopRowPix);
        }

        [Fact]
        public void AMeasureCaptionInALargeFontKeepsItsColumnNearTheCaptionsWidth()
        {
            // the caption Amount spans two header rows lower than its one line: no width makes it
            // fit, so its column keeps the width its text needs (it grew to the 512 pixel maximum)
            grid.OLAPGridSettings[TGridCells.Member].Font = new Font(FontFamily.GenericSansSerif, 40);
            grid.BeginUpdate();
            grid.Pivoting(H("Goods"), TLayoutArea.laRow, 0);
            grid.Pivoting(H("Region"), TLayoutArea.laRow, 1);
            grid.Measures.FindByDisplayName("Amount").Visible = true;
            grid.EndUpdate();
            Application.DoEvents();
            Assert.InRange(Inner.ColWidths[Cell("Amount").StartColumn], 1, 400);
        }

        [Fact]
        public void PageDownInAGridWithOnlyTheVerticalBarShowsTheLastRowWhole()
        {
            form.Height = 228;
            grid.BeginUpdate();
            grid.Pivoting(H("Goods"), TLayoutArea.laRow, 0);
            grid.Pivoting(H("Region"), TLayoutArea.laRow, 1);
            grid.Measures.FindByDisplayName("Amount").Visible = true;
            grid.EndUpdate();
            Application.DoEvents();
            TInternalGrid inner = Inner;
            Assert.False(inner.ScrollBarH.Visible);
            // one page from the top reaches past the end: the last row then shows whole
            Raise(inner, "OnKeyDown", new KeyEventArgs(Keys.Next));
            Assert.InRange(inner.HeightAllCellSet - inner.TopRowPix, 1, inner.Height);
        }

        [Fact]
        public void TheChartExportCellSetGivesEveryCellUpToItsCounts()
        {
            Layout();
            TCellSet cs = grid.CellSet;
            SydeMex.WinForms.GridChart.TCellSetExport export = new SydeMex.WinForms.GridChart.TCellSetExport(cs);
            for (int row = 0; row < export.RowCount; row++)
                for (int col = 0; col < export.ColumnCount; col++)
                {
                    // the added axis column and row are empty, the other cells are the slice's
                    string expected = col == cs.FixedColumns || row == cs.RowCount ? "" : cs[col < cs.FixedColumns ? col : col - 1, row].Value;
                    Assert.Equal(expected, export.Cells(col, row).Value);
                }
        }

        [Fact]
        public void AFunctionStripOfTwoItemsIsTwoCellsWide()
        {
            using (TAdaptiveMenu menu = new TAdaptiveMenu(new TSettings()))
            {
                foreach (string s in new[] { "A", "B" })
                    menu.ddToolStrip.Items.Add(new ToolStripButton(s) { AutoSize = false, Size = new Size(30, 20) });
                menu.ddToolStrip.RefreshSize();
                Assert.Equal(new Size(2 * 32, 22), menu.ddToolStrip.Size);
            }
        }
    }
}
