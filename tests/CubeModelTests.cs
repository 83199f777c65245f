using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using SydeMex.Common;
using SydeMex.WinForms;
using SydeMex.WinForms.Desktop;
using SydeMex.WinForms.Grid;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The desktop cube (TOLAPCube) over an in-memory table with a Region and a Goods dimension
    /// (Goods drills from Category to Product), a Date dimension (the month of a day) and an
    /// Amount measure, shown in the grid as the helpdesk statistics program shows its cubes.
    /// </summary>
    public class CubeModelTests : IDisposable
    {
        readonly TOLAPCube cube = new TOLAPCube();
        readonly TOLAPGrid grid = new TOLAPGrid();

        public CubeModelTests()
        {
            DataTable t = new DataTable("Sales");
            t.Columns.Add("Region", typeof(string));
            t.Columns.Add("Category", typeof(string));
            t.Columns.Add("Product", typeof(string));
            t.Columns.Add("Amount", typeof(double));
            t.Columns.Add("Day", typeof(DateTime));
            t.Rows.Add("North", "Fruit", "Apple", 10.0, new DateTime(2020, 1, 5));
            t.Rows.Add("North", "Fruit", "Apple", 2.0, new DateTime(2020, 2, 5));
            t.Rows.Add("North", "Fruit", "Pear", 5.0, new DateTime(2021, 1, 5));
            t.Rows.Add("South", "Fruit", "Apple", 7.0, new DateTime(2021, 3, 5));
            t.Rows.Add("South", "Veg", "Leek", 3.0, new DateTime(2021, 4, 5));
            cube.DataSource = t;
            cube.AddMeasure(t, "Amount", "Amount").AggregateFunction = TFunction.stSum;
            cube.AddCalculatedMeasure(t, typeof(double), "Amount in cents").AggregateFunction = TFunction.stSum;
            cube.OnCalculateField += (sender, e) => e.Row["Amount in cents"] = Convert.ToDouble(e.Row["Amount"]) * 100;
            cube.AddHierarchy("Region", t, "Region", "", "Region");
            TCubeHierarchy product = cube.AddHierarchy("Goods", t, "Product", "", "Product");
            TCubeHierarchy category = cube.AddHierarchy("Goods", t, "Category", "", "Category");
            cube.MakeUpCompositeHierarchy("Goods", "Category by Product", new[] { category, product });
            cube.AddBIHierarchy("Date", t, "Month", "Day", TBIMembersType.ltTimeMonthLong);
            cube.Active = true;
            grid.Cube = cube;
        }

        public void Dispose()
        {
            grid.Dispose();
            cube.Dispose();
        }

        TMeasure Amount { get { return grid.Measures.FindByDisplayName("Amount"); } }

        /// <summary>Regions on the rows, goods on the columns, the amount shown.</summary>
        void PivotRegionsByGoods()
        {
            PivotRegionsByGoods(grid);
        }

        static void PivotRegionsByGoods(TOLAPGrid of)
        {
            of.BeginUpdate();
            of.Pivoting(of.Dimensions.FindHierarchyByDisplayName("Region"), TLayoutArea.laRow, 0);
            of.Pivoting(of.Dimensions.FindHierarchyByDisplayName("Category by Product"), TLayoutArea.laColumn, 0);
            of.Measures.FindByDisplayName("Amount").Visible = true;
            of.EndUpdate();
        }

        /// <summary>The caption of the innermost member (not a measure or show mode) of a data cell's row or column.</summary>
        static string Caption(IMemberCell m)
        {
            while (m != null && (m.Member == null ? !m.IsTotal : m.Member.MemberType == TMemberType.mtMeasure))
                m = m.Parent;
            return m == null ? null : m.Value;
        }

        /// <summary>The data cells by their row and column captions (and the show mode's caption when there is one).</summary>
        Dictionary<string, object> Cells()
        {
            return Cells(grid);
        }

        static Dictionary<string, object> Cells(TOLAPGrid of)
        {
            TCellSet cs = of.CellSet;
            Dictionary<string, object> result = new Dictionary<string, object>();
            for (int r = cs.FixedRows; r < cs.RowCount; r++)
                for (int c = cs.FixedColumns; c < cs.ColumnCount; c++)
                {
                    IDataCell d = (IDataCell)cs[c, r];
                    string key = Caption(d.RowMember) + "/" + Caption(d.ColumnMember);
                    if (d.Address.MeasureMode != null && d.Address.MeasureMode.Mode != TMeasureShowModeType.smNormal)
                        key += "/" + d.Address.MeasureMode.Caption;
                    result[key] = d.Data;
                }
            return result;
        }

        static double? D(object v)
        {
            return v == null ? (double?)null : Math.Round(Convert.ToDouble(v), 6);
        }

        [Fact]
        public void ASummedMeasureOnRowsAndColumns_GivesItsCellsAndTotals()
        {
            PivotRegionsByGoods();

            Dictionary<string, object> cells = Cells();
            Assert.Equal(9, cells.Count);
            Assert.Equal(17.0, D(cells["North/Fruit"]));
            Assert.Null(cells["North/Veg"]);
            Assert.Equal(7.0, D(cells["South/Fruit"]));
            Assert.Equal(3.0, D(cells["South/Veg"]));
            Assert.Equal(17.0, D(cells["North/Grand Total"]));
            Assert.Equal(10.0, D(cells["South/Grand Total"]));
            Assert.Equal(24.0, D(cells["Grand Total/Fruit"]));
            Assert.Equal(3.0, D(cells["Grand Total/Veg"]));
            Assert.Equal(27.0, D(cells["Grand Total/Grand Total"]));
        }

        [Fact]
        public void DrillingAMemberDown_ShowsItsChildren_AndDrillingUpHidesThem()
        {
            PivotRegionsByGoods();

            grid.CellSet.FindMember("Fruit").DrillAction(TPossibleDrillActions.esNextLevel);
            Dictionary<string, object> cells = Cells();
            Assert.Equal(12.0, D(cells["North/Apple"]));
            Assert.Equal(5.0, D(cells["North/Pear"]));
            Assert.Equal(7.0, D(cells["South/Apple"]));
            Assert.Null(cells["South/Pear"]);
            Assert.Equal(27.0, D(cells["Grand Total/Grand Total"]));

            grid.CellSet.FindMember("Fruit").DrillAction(TPossibleDrillActions.esCollapsed);
            Assert.False(Cells().ContainsKey("North/Apple"));
            Assert.Equal(17.0, D(Cells()["North/Fruit"]));
        }

        [Fact]
        public void ALayoutSavedToAFile_ShowsTheSameCellsInAnotherGrid()
        {
            PivotRegionsByGoods();
            grid.CellSet.FindMember("Fruit").DrillAction(TPossibleDrillActions.esNextLevel);
            string file = System.IO.Path.GetTempFileName();
            using (TOLAPGrid other = new TOLAPGrid())
            {
                grid.Serializer.WriteXML(file, TWriteProperty.wpAxisLayout);
                other.Cube = cube;
                other.Serializer.ReadXML(file);
                System.IO.File.Delete(file);

                Assert.Equal(grid.CellSet.RowCount, other.CellSet.RowCount);
                Assert.Equal(grid.CellSet.ColumnCount, other.CellSet.ColumnCount);
                Assert.Equal(Cells(grid), Cells(other));
                Assert.Equal(12.0, D(Cells(other)["North/Apple"]));
            }
        }

        [Fact]
        public void ADateHierarchy_GroupsTheFactRowsByTheMonthOfTheirDay_InCalendarOrder()
        {
            grid.BeginUpdate();
            grid.PivotingLast(grid.Dimensions.FindHierarchyByDisplayName("Region"), TLayoutArea.laRow);
            grid.PivotingLast(grid.Dimensions.FindHierarchyByDisplayName("Month"), TLayoutArea.laColumn);
            Amount.Visible = true;
            grid.EndUpdate();

            TCellSet cs = grid.CellSet;
            Assert.Equal(new[] { "January", "February", "March", "April", "Grand Total" },
                Enumerable.Range(cs.FixedColumns, cs.ColumnCount - cs.FixedColumns).Select(c => cs[c, 0].Value));
            Dictionary<string, object> cells = Cells();
            Assert.Equal(15.0, D(cells["North/January"]));
            Assert.Equal(2.0, D(cells["North/February"]));
            Assert.Equal(7.0, D(cells["South/March"]));
            Assert.Equal(3.0, D(cells["Grand Total/April"]));
        }

        [Theory]
        [InlineData(TFunction.stCount, 3.0, 5.0)]
        [InlineData(TFunction.stAverage, 5.666667, 5.4)]
        [InlineData(TFunction.stMin, 2.0, 2.0)]
        [InlineData(TFunction.stMax, 10.0, 10.0)]
        [InlineData(TFunction.stMedian, 5.0, 5.0)]
        [InlineData(TFunction.stVariance, 16.333333, 10.3)]
        [InlineData(TFunction.stStdDevB, 3.299832, 2.87054)]
        public void TheMeasuresFunction_AggregatesTheFactRowsOfACellAndOfTheGrandTotal(TFunction function, double northFruit, double grandTotal)
        {
            PivotRegionsByGoods();
            Amount.AggregateFunction = function;

            Dictionary<string, object> cells = Cells();
            Assert.Equal(northFruit, D(cells["North/Fruit"]));
            Assert.Equal(grandTotal, D(cells["Grand Total/Grand Total"]));
        }

        [Theory]
        [InlineData(TMeasureShowModeType.smPercentRowTotal, 0.7)]
        [InlineData(TMeasureShowModeType.smPercentColTotal, 0.291667)]
        [InlineData(TMeasureShowModeType.smPercentGrandTotal, 0.259259)]
        [InlineData(TMeasureShowModeType.smRowRank, 1.0)]
        [InlineData(TMeasureShowModeType.smColumnRank, 2.0)]
        public void AShowMode_ShowsTheValueBesideItsShareOrRank(TMeasureShowModeType mode, double southFruit)
        {
            PivotRegionsByGoods();
            TMeasureShowMode shown = Amount.ShowModes.Find(mode);
            grid.BeginUpdate();
            shown.Visible = true;
            grid.EndUpdate();

            Dictionary<string, object> cells = Cells();
            Assert.Equal(7.0, D(cells["South/Fruit"]));
            Assert.Equal(southFruit, D(cells["South/Fruit/" + shown.Caption]));
        }

        [Fact]
        public void AShowModeTheProgramAddsAsTheMeasuresAreMade_TakesItsValuesFromTheControlsEvent()
        {
            using (TOLAPGrid other = new TOLAPGrid())
            {
                other.OnInitMeasures += (sender, e) => other.Measures.FindByDisplayName("Amount").ShowModes.Add("Twice");
                other.OnShowMeasure += (sender, e) =>
                {
                    if (e.ShowMode.Caption == "Twice") e.ReturnData = Convert.ToDouble(e.OriginalData) * 2;
                };
                other.Cube = cube;
                PivotRegionsByGoods(other);
                other.BeginUpdate();
                other.Measures.FindByDisplayName("Amount").ShowModes.Find("Twice").Visible = true;
                other.EndUpdate();

                Assert.Equal(34.0, D(Cells(other)["North/Fruit/Twice"]));
                Assert.Equal(54.0, D(Cells(other)["Grand Total/Grand Total/Twice"]));
            }
        }

        [Fact]
        public void ACalculatedMeasure_SumsTheValuesTheCubesEventGivesEachFactRow()
        {
            PivotRegionsByGoods();
            grid.BeginUpdate();
            Amount.Visible = false;
            grid.Measures.FindByDisplayName("Amount in cents").Visible = true;
            grid.EndUpdate();

            Dictionary<string, object> cells = Cells();
            Assert.Equal(1700.0, D(cells["North/Fruit"]));
            Assert.Equal(2700.0, D(cells["Grand Total/Grand Total"]));
        }

        [Fact]
        public void ACalculatedMember_TakesItsValuesFromTheControlsEvent()
        {
            PivotRegionsByGoods();
            THierarchy region = grid.Dimensions.FindHierarchyByDisplayName("Region");
            grid.OnCalcMember += (sender, e) =>
            {
                object north = e.Evaluator.SiblingValue(region.FindMemberByName("North"));
                object south = e.Evaluator.SiblingValue(region.FindMemberByName("South"));
                e.ReturnData = (north == null ? 0 : Convert.ToDouble(north)) - (south == null ? 0 : Convert.ToDouble(south));
            };
            grid.BeginUpdate();
            region.CreateCalculatedMember("North less South", "", region.Levels[0], null, TCustomMemberPosition.cmpLast);
            grid.EndUpdate();

            Dictionary<string, object> cells = Cells();
            Assert.Equal(10.0, D(cells["North less South/Fruit"]));
            Assert.Equal(-3.0, D(cells["North less South/Veg"]));
            Assert.Equal(7.0, D(cells["North less South/Grand Total"]));
            Assert.Equal(27.0, D(cells["Grand Total/Grand Total"]));
        }

        /// <summary>The cells of a calculated measure of the grid with an MDX expression, shown alone.</summary>
        Dictionary<string, object> CalculatedCells(string name, string expression)
        {
            grid.BeginUpdate();
            grid.Measures.ForEach(m => m.Visible = false);
            grid.Measures.Add(new TMeasure(grid) { FUniqueName = "[Measures].[" + name + "]", FDisplayName = name, FFunction = TFunction.stCalculated, Expression = expression });
            grid.Measures.ClearCache();
            grid.Measures.FindByDisplayName(name).Visible = true;
            grid.EndUpdate();
            return Cells();
        }

        [Fact]
        public void ACalculatedMeasuresMaxOrMin_OfEmptyCellsIsEmpty_AndItsLagMayBeNegated()
        {
            PivotRegionsByGoods();
            // North sold no veg
            Assert.Null(CalculatedCells("Max", "Max({[Region].[Region].[North]}, [Measures].[Amount])")["South/Veg"]);
            Assert.Null(CalculatedCells("Min", "Min({[Region].[Region].[North]}, [Measures].[Amount])")["South/Veg"]);
            Assert.Equal(17.0, D(Cells()["South/Fruit"]));
            // the region one after the current one: South's for North
            Assert.Equal(7.0, D(CalculatedCells("Next", "(ParallelPeriod([Region], -1), [Measures].[Amount])")["North/Fruit"]));
        }

        [Fact]
        public void ACalculatedMeasureReadingAnotherOne_GoesOnWithItsOwnCell()
        {
            PivotRegionsByGoods();
            CalculatedCells("Twice", "[Measures].[Amount]*2");
            // South's Fruit: twice North's (17) and its own (7)
            Assert.Equal(41.0, D(CalculatedCells("Sum", "(ParallelPeriod([Region]), [Measures].[Twice]) + [Measures].[Amount]")["South/Fruit"]));
        }

        [Fact]
        public void HidingAMember_TakesItOutOfTheRowsAndTotals_UnlessTheHierarchyTakesNoFiltersIntoCalculations()
        {
            PivotRegionsByGoods();
            THierarchy region = grid.Dimensions.FindHierarchyByDisplayName("Region");
            grid.BeginUpdate();
            region.FindMemberByName("South").Visible = false;
            grid.EndUpdate();

            Assert.Null(grid.CellSet.FindMember("South"));
            Assert.False(Cells().Keys.Any(k => k.StartsWith("South/")));
            Assert.Equal(17.0, D(Cells()["North/Fruit"]));
            Assert.Equal(17.0, D(Cells()["Grand Total/Grand Total"]));
            Assert.Equal(17.0, D(Cells()["Grand Total/Fruit"]));

            region.TakeFiltersIntoCalculations = false;
            Assert.Equal(27.0, D(Cells()["Grand Total/Grand Total"]));
            Assert.Equal(24.0, D(Cells()["Grand Total/Fruit"]));
        }

        [Theory]
        [InlineData(TDiscretizationMethod.dmEqualAreas, new[] { 40.0, 10.0, 30.0, 20.0 }, "10 - 20", 6.0)]
        [InlineData(TDiscretizationMethod.dmEqualRanges, new[] { 5.0 }, "5 - 5", 1.0)]
        public void ALevelPutIntoBuckets_SumsTheRowsOfEachBucket(TDiscretizationMethod method, double[] prices, string bucket, double amount)
        {
            DataTable t = new DataTable("Sales");
            t.Columns.Add("Price", typeof(double));
            t.Columns.Add("Amount", typeof(double));
            for (int i = 0; i < prices.Length; i++)
                t.Rows.Add(prices[i], i + 1.0);
            using (TOLAPCube priced = new TOLAPCube())
            using (TOLAPGrid g = new TOLAPGrid())
            {
                priced.DataSource = t;
                priced.AddMeasure(t, "Amount", "Amount").AggregateFunction = TFunction.stSum;
                TCubeHierarchy price = priced.AddHierarchy("Price", t, "Price", "", "Price");
                price.DiscretizationMethod = method;
                price.DiscretizationBucketCount = 2;
                priced.Active = true;
                g.Cube = priced;
                g.BeginUpdate();
                g.Pivoting(g.Dimensions.FindHierarchyByDisplayName("Price"), TLayoutArea.laRow, 0);
                g.Measures.FindByDisplayName("Amount").Visible = true;
                g.EndUpdate();

                Assert.Equal(amount, D(Cells(g)[bucket + "/"]));
            }
        }

        /// <summary>Sales (the fact table) and the products they name, related by ProductID.</summary>
        static DataSet Shop()
        {
            DataSet ds = new DataSet("Shop");
            DataTable products = ds.Tables.Add("Products");
            products.Columns.Add("ProductID", typeof(int));
            products.Columns.Add("ProductName", typeof(string));
            products.Columns.Add("Category", typeof(string));
            products.PrimaryKey = new[] { products.Columns[0] };
            products.Rows.Add(1, "Apple", "Fruit");
            products.Rows.Add(2, "Pear", "Fruit");
            products.Rows.Add(3, "Leek", "Veg");
            DataTable sales = ds.Tables.Add("Sales");
            sales.Columns.Add("SaleID", typeof(int));
            sales.Columns.Add("ProductID", typeof(int));
            sales.Columns.Add("Region", typeof(string));
            sales.Columns.Add("Amount", typeof(double));
            sales.Rows.Add(1, 1, "North", 10.0);
            sales.Rows.Add(2, 2, "North", 5.0);
            sales.Rows.Add(3, 1, "South", 7.0);
            sales.Rows.Add(4, 3, "South", 3.0);
            ds.Relations.Add("FK_Sales_Products", products.Columns["ProductID"], sales.Columns["ProductID"]);
            return ds;
        }

        /// <summary>Answers the new dimension's name prompt with the next name.</summary>
        static bool NameTheDimension(System.Windows.Forms.Form f, Queue<string> names)
        {
            Dialogs.All(f).OfType<System.Windows.Forms.TextBox>().Single().Text = names.Dequeue();
            Dialogs.Click(f, "OK");
            return true;
        }

        /// <summary>The cube's hierarchies as dimension/hierarchy (table.field).</summary>
        static string[] Structure(TOLAPCube of)
        {
            return of.Dimensions.SelectMany(d => d.Hierarchies.Select(h => d.DisplayName + "/" + h.DisplayName + " (" + h.DataTable + "." + h.DisplayField + ")"))
                .Concat(of.Measures.Select(m => "Measures/" + m.DisplayName)).OrderBy(x => x).ToArray();
        }

        /// <summary>A grid over the cube with the categories (of the related products) on its rows and Amount shown.</summary>
        static Dictionary<string, object> AmountByCategory(TOLAPCube of)
        {
            using (TOLAPGrid g = new TOLAPGrid())
            {
                g.Cube = of;
                g.BeginUpdate();
                g.Pivoting(g.Dimensions.FindHierarchyByDisplayName("Category"), TLayoutArea.laRow, 0);
                g.Measures.FindByDisplayName("Amount").Visible = true;
                g.EndUpdate();
                return Cells(g);
            }
        }

        [Fact]
        public void TheCubeWizard_MakesADimensionOfEachTablesFields_AndMeasuresOfTheFactTablesNumbers()
        {
            using (TOLAPCube shop = new TOLAPCube())
            {
                shop.DataSource = Shop();
                bool made;
                using (Dialogs dialogs = new Dialogs(f =>
                {
                    // the wizard's first step: the recommended fact table; its second: build the structure
                    System.Windows.Forms.ListBox tables = Dialogs.All(f).OfType<System.Windows.Forms.ListBox>().SingleOrDefault();
                    if (tables != null)
                    {
                        tables.SelectedIndex = tables.Items.Cast<object>().Select(i => i.ToString()).ToList().IndexOf("Sales");
                        Dialogs.Click(f, "OK");
                        return false;
                    }
                    Dialogs.All(f).OfType<System.Windows.Forms.RadioButton>().Single(r => r.Name == "rbYes").Checked = true;
                    Dialogs.Click(f, "OK");
                    return true;
                }))
                {
                    made = shop.ShowWizard();
                    Assert.Empty(dialogs.Messages);
                }

                Assert.True(made);
                Assert.Equal("Sales", shop.FactTableName);
                Assert.Equal(new[] {
                    "Measures/Amount", "Measures/SaleID", "Products/Category (Products.Category)",
                    "Products/ProductName (Products.ProductName)", "Sales/Region (Sales.Region)" }, Structure(shop));
                shop.Active = true;
                Dictionary<string, object> cells = AmountByCategory(shop);
                Assert.Equal(22.0, D(cells["Fruit/"]));
                Assert.Equal(3.0, D(cells["Veg/"]));
            }
        }

        // the shop's cube with the Amount measure and a Place dimension of the sales' regions, active
        static TOLAPCube AmountByPlace()
        {
            TOLAPCube shop = new TOLAPCube();
            DataSet ds = Shop();
            shop.DataSource = ds;
            shop.FactTableName = "Sales";
            shop.AddMeasure(ds.Tables["Sales"], "Amount", "Amount");
            shop.AddHierarchy("Place", ds.Tables["Sales"], "Region", "", "Region");
            shop.Active = true;
            return shop;
        }

        [Fact]
        public void TheCubeEditorsOK_GivesTheCubeTheStructureMadeInIt_AndTheCubeIsActiveAgain()
        {
            using (TOLAPCube shop = AmountByPlace())
            {
                Queue<string> names = new Queue<string>(new[] { "Goods" });
                bool ok;
                using (Dialogs dialogs = new Dialogs(f =>
                {
                    if (f.GetType().Name == "InputBox")
                        return NameTheDimension(f, names);
                    TCubeEditor editor = (TCubeEditor)f;
                    Func<string, string, TRadarListItem> item = (table, field) => editor.CubeTables.Single(t => t.TableName == table)
                        .Single(i => i.DataColumn != null && i.DataColumn.ColumnName == field);
                    Func<string, System.Windows.Forms.ToolStripItem> button = name => Dialogs.All(f).OfType<System.Windows.Forms.ToolStrip>()
                        .SelectMany(s => s.Items.Cast<System.Windows.Forms.ToolStripItem>()).Single(i => i.Name == name);
                    // as the table fields' menus do (the new dimension's name is asked for), then OK
                    f.BeginInvoke((Action)(() =>
                    {
                        item("Products", "Category").CMAddHierToNewDim(editor, EventArgs.Empty);
                        item("Sales", "SaleID").CMAddMeasure(editor, EventArgs.Empty);
                        item("Sales", "Region").CMRemoveHierarchy(editor, EventArgs.Empty);
                        button("tsbUndo").PerformClick();
                        button("tsbUndo").PerformClick();
                        button("tsbRedo").PerformClick();
                        button("tsbOK").PerformClick();
                    }));
                    return true;
                }))
                {
                    ok = shop.ShowEditor();
                    Assert.Empty(dialogs.Messages);
                }

                Assert.True(ok);
                // the Region hierarchy's removal undone, the measure's addition undone and redone
                Assert.Equal(new[] { "Goods/Category (Products.Category)", "Measures/Amount", "Measures/SaleID", "Place/Region (Sales.Region)" }, Structure(shop));
                Assert.True(shop.Active);
                Dictionary<string, object> cells = AmountByCategory(shop);
                Assert.Equal(22.0, D(cells["Fruit/"]));
                Assert.Equal(3.0, D(cells["Veg/"]));
            }
        }

        [Fact]
        public void TheCubeEditorsRemovalOfADimension_LeavesTheCalculatedMeasureOfATable()
        {
            using (TOLAPCube shop = AmountByPlace())
            {
                List<string> shown = new List<string>();
                using (Dialogs dialogs = new Dialogs(f =>
                {
                    TCubeEditor editor = (TCubeEditor)f;
                    TCubeTable sales = editor.CubeTables.Single(t => t.TableName == "Sales");
                    // as the Sales table's new calculated measure entry and the Place dimension's Remove do; then Cancel
                    f.BeginInvoke((Action)(() =>
                    {
                        editor.Manager.NewCalculatedMeas(editor, new TManagerArgs(sales));
                        editor.Manager.RemoveDimention(editor, new TManagerArgs(editor.Cube.Dimensions.Single(d => d.DisplayName == "Place"), null));
                        shown.AddRange(sales.Where(i => i.Measure != null).Select(i => i.Text));
                        Dialogs.All(f).OfType<System.Windows.Forms.ToolStrip>().SelectMany(s => s.Items.Cast<System.Windows.Forms.ToolStripItem>())
                            .Single(b => b.Name == "tsbCancel").PerformClick();
                    }));
                    return true;
                }))
                {
                    shop.ShowEditor();
                    Assert.Empty(dialogs.Messages);
                }

                Assert.Equal(new[] { "Amount", "Sales" }, shown);
            }
        }

        [Fact]
        public void TablesRelatedBothWays_AreReadAndGiveTheirCells()
        {
            DataSet ds = Shop();
            // each product also names a sale, so each of the two tables waits for the other
            ds.Tables["Products"].Columns.Add("FirstSaleID", typeof(int));
            ds.Relations.Add("FK_Products_Sales", ds.Tables["Sales"].Columns["SaleID"], ds.Tables["Products"].Columns["FirstSaleID"], false);
            using (TOLAPCube shop = new TOLAPCube())
            {
                shop.DataSource = ds;
                shop.FactTableName = "Sales";
                shop.AddMeasure(ds.Tables["Sales"], "Amount", "Amount");
                shop.AddHierarchy("Goods", ds.Tables["Products"], "Category", "", "Category");
                Assert.True(System.Threading.Tasks.Task.Run(() => shop.Active = true).Wait(30000), "the cube's read did not end");

                Dictionary<string, object> cells = AmountByCategory(shop);
                Assert.Equal(3.0, D(cells["Veg/"]));
                Assert.Equal(25.0, D(cells["Grand Total/"]));
            }
        }

        [Fact]
        public void AWorkingDirectoryReadBack_HasTheSavedCustomFolder()
        {
            TWorkingDirectory saved = new TWorkingDirectory { UseSystemTemp = false, CustomDirectory = "/tmp/cube-work" };
            System.IO.MemoryStream ms = new System.IO.MemoryStream();
            ((IStreamedObject)saved).WriteStream(new System.IO.BinaryWriter(ms), null);
            ms.Position = 0;
            TWorkingDirectory read = new TWorkingDirectory();
            ((IStreamedObject)read).ReadStream(new System.IO.BinaryReader(ms), null);
            Assert.Equal("/tmp/cube-work/", read.GetDirectory());
        }

        public class ShopData : DataSet
        {
            public class SalesDataTable : DataTable { public SalesDataTable() : base("Sales") { } }
            public ShopData() { Tables.Add(new SalesDataTable()); }
        }

        [System.ComponentModel.DataObject, System.ComponentModel.Designer("Sales")]
        public class SalesAdapter : System.ComponentModel.Component
        {
            [System.ComponentModel.DataObjectMethod(System.ComponentModel.DataObjectMethodType.Fill)]
            public int Fill(ShopData.SalesDataTable table) { return 0; }
        }

        // a designer's site: its type discovery gives the Sales adapter
        class DesignSite : System.ComponentModel.ISite, System.ComponentModel.Design.ITypeDiscoveryService
        {
            public System.ComponentModel.IComponent Component { get { return null; } }
            public System.ComponentModel.IContainer Container { get { return null; } }
            public bool DesignMode { get { return true; } }
            public string Name { get; set; }
            public object GetService(Type t) { return t == typeof(System.ComponentModel.Design.ITypeDiscoveryService) ? this : null; }
            public System.Collections.ICollection GetTypes(Type baseType, bool excludeGlobalTypes) { return new[] { typeof(SalesAdapter) }; }
        }

        [Fact]
        public void ATypedDataSetChosenInTheDesigner_GetsItsTablesAdapters()
        {
            using (TOLAPCube shop = new TOLAPCube())
            {
                shop.Site = new DesignSite();
                shop.DataSet = typeof(ShopData).AssemblyQualifiedName;
                Assert.Equal(new[] { "Sales " + typeof(SalesAdapter).FullName + " Fill" },
                    shop.TableAdapters.Select(a => a.TableName + " " + a.AdapterType + " " + a.MethodName));
            }
        }
    }
}
