/*
 * Runs the desktop demo's examples through Demo.Run and checks what they show against figures
 * computed straight from Northwind.db. Sums builds a grouped SQL query over one shared join of
 * order details, and each test reads the returned grids as rows of string cells, looking cells up
 * by header text or fixed row offsets. QuarterTrends turns the quarterly sums into a least-squares
 * line that the forecast, arrow and angle tests share. Other tests read Demo.Drawn, which holds
 * per-step screen data: pixel counts and hashes, panels, panes, chart labels and formatted cells.
 * Several tests pass examples in a set order to check that one example's sorting or layout does
 * not carry over into the next.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Mono.Data.Sqlite;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 008 desktop demo: its examples, selected in its tree, over the Northwind cube read from
    /// Northwind.db; the cells are checked against sums over the same file.
    /// </summary>
    public class DemoDesktopTests
    {
        /// <summary>
        /// Every Sums query reads from this inner join, so grouping keys may come from any of these
        /// tables; a detail row without a matching order, product, category, customer or shipper is
        /// left out of all sums.
        /// </summary>
        const string Details = "FROM [Order Details] d JOIN Orders o ON o.OrderID = d.OrderID JOIN Products p ON p.ProductID = d.ProductID " +
            "JOIN Categories c ON c.CategoryID = p.CategoryID JOIN Customers u ON u.CustomerID = o.CustomerID JOIN Shippers s ON s.ShipperID = o.ShipVia ";
        /// <summary>
        /// Net amount of a detail line after its discount; for example 10 units at 20.00 with a
        /// 0.05 discount give 10 * 20 * 0.95 = 190.
        /// </summary>
        const string Sales = "SUM(d.Quantity * d.UnitPrice * (1 - d.Discount))";

        /// <summary>Key (the selected columns joined by "|") to value, from Northwind.db.</summary>
        static Dictionary<string, double> Sums(string keys, string value)
        {
            // Filled by assignment rather than Add, so if two groups produce the same joined key,
            // the later row's value replaces the earlier one without an error.
            Dictionary<string, double> result = new Dictionary<string, double>();
            // Opens the database kept in the demo's folder under Repo.Root; the using block closes
            // the connection once all rows are read.
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path.Combine(Repo.Root, "008_DEMODESKTOP", "Northwind.db") + ";Version=3"))
            {
                connection.Open();
                // The key text goes into the SQL unchanged and appears in both SELECT and GROUP
                // BY, so it must be a comma-separated list of expressions that SQLite accepts in
                // both places.
                SqliteCommand command = new SqliteCommand("SELECT " + keys + ", " + value + " " + Details + "GROUP BY " + keys, connection);
                // Every column but the last becomes part of the key, joined with "|", and the last
                // column is the value, so "Beverages" and "1997" produce the key "Beverages|1997".
                using (SqliteDataReader reader = command.ExecuteReader())
                    while (reader.Read())
                        result[string.Join("|", Enumerable.Range(0, reader.FieldCount - 1).Select(i => Convert.ToString(reader.GetValue(i))))] = Convert.ToDouble(reader.GetValue(reader.FieldCount - 1));
            }
            return result;
        }

        /// <summary>
        /// SQLite returns the order year as four-digit text, such as "1997", which is the same text
        /// the grids use as year labels.
        /// </summary>
        const string Year = "strftime('%Y', o.OrderDate)";

        [Fact]
        public void SalesByCategoryAndYearWithQuantityAndShowModes()
        {
            // The result is indexed by example name and gives that example's grid as rows of
            // string cells.
            var shown = Demo.Run("DEMO.DESKTOP", "Simple Sales", "Measures and measure view modes");
            var sales = Sums("c.CategoryName, " + Year, Sales);
            // Skips two header rows and keeps the rows whose second cell is four characters long,
            // which are the year rows under each category.
            var rows = shown["Simple Sales"].Skip(2).Where(r => r[1].Length == 4).ToList();
            // Equal counts mean each category and year pair in the database has exactly one row in
            // the grid.
            Assert.Equal(sales.Count, rows.Count);
            foreach (string[] r in rows)
                Assert.Equal(Math.Round(sales[r[0] + "|" + r[1]], 2), Demo.Number(r[2]), 2);

            // columns: year, measure, show mode; rows: a category each
            var modes = shown["Measures and measure view modes"];
            var quantity = Sums("c.CategoryName, " + Year, "SUM(d.Quantity)");
            var categorySales = Sums("c.CategoryName", Sales);
            // The first four rows are headers; the year is read from row 0 and the show mode from
            // row 2 of the same column.
            foreach (string[] r in modes.Skip(4).Where(r => r[0] != "Grand Total"))
                for (int col = 1; col < r.Length; col++)
                {
                    string year = modes[0][col], mode = modes[2][col];
                    // Grand Total columns have no entry in the per-year sums, so they are skipped.
                    if (year == "Grand Total") continue;
                    if (mode == "Quantity") Assert.Equal(quantity[r[0] + "|" + year], Demo.Number(r[col]));
                    if (mode == "% of row total")
                        Assert.InRange(Demo.Number(r[col]) - 100 * sales[r[0] + "|" + year] / categorySales[r[0]], -0.005, 0.005);
                    // the example's own mode: the category's place among the categories of the year
                    if (mode == "Rank by row")
                        Assert.Equal(1 + sales.Count(s => s.Key.EndsWith("|" + year) && s.Value > sales[r[0] + "|" + year]), Demo.Number(r[col]));
                }
            // Makes sure the rank column is actually present, so the loop above cannot pass
            // without testing it.
            Assert.Contains("Rank by row", modes[2]);
        }

        [Fact]
        public void ButtonsSortYearsDownwardsAndGroupAllButBeverages()
        {
            // Names ending in "!" are passed this way, but their grids are read back under the
            // name without the "!".
            var shown = Demo.Run("DEMO.DESKTOP", "Change Sorting Order!", "Group Members!");
            // Year headers can repeat across the columns below them, so Distinct reduces them to
            // the order in which they first appear.
            var years = shown["Change Sorting Order"][0].Skip(1).Where(y => y != "Grand Total").Distinct().ToArray();
            Assert.Equal(new[] { "1998", "1997", "1996" }, years);

            var grouped = shown["Group Members"];
            var sales = Sums("c.CategoryName", Sales);
            // If either header is missing, IndexOf gives -1 and reading total[-1] makes the test
            // fail with an exception.
            int all = Array.IndexOf(grouped[0], "All but Beverages"), beverages = Array.IndexOf(grouped[0], "Beverages");
            string[] total = Demo.Row(grouped, "Grand Total");
            // The grouped member must add up to the total of all categories minus Beverages.
            Assert.Equal(Math.Round(sales.Values.Sum() - sales["Beverages"], 2), Demo.Number(total[all]), 2);
            Assert.Equal(Math.Round(sales["Beverages"], 2), Demo.Number(total[beverages]), 2);
        }

        [Fact]
        public void CalculatedMembersForecastAndTrendBesideTheQuarterSums()
        {
            var shown = Demo.Run("DEMO.DESKTOP", "Calculated Members!", "Embedding images into cells", "Painting Within Cells");
            // Integer division (month + 2) / 3 gives the quarter: July gives 9 / 3 = 3 and
            // December gives 14 / 3 = 4, so a key looks like "Beverages|1998|2".
            var quarters = Sums("c.CategoryName, " + Year + ", (CAST(strftime('%m', o.OrderDate) AS INT) + 2) / 3", Sales);
            var calculated = shown["Calculated Members"];
            foreach (string[] r in calculated.Where(r => r[0] == "1998" && r[1].Contains("Quarter")))
                for (int col = 2; col < r.Length - 1; col++)
                    if (r[1] == "3rd Quarter") Assert.NotEqual("", r[col]);
                    else Assert.Equal(Math.Round(quarters[calculated[0][col] + "|1998|" + r[1].Substring(8)], 2), Demo.Number(r[col]), 2);

            var images = shown["Embedding images into cells"];
            int trend = Array.IndexOf(images[0], "Trend");
            // After the four header rows, every trend cell must hold exactly -1 or 1.
            Assert.All(images.Skip(4), r => Assert.Contains(r[trend], new[] { "-1", "1" }));

            var painting = shown["Painting Within Cells"];
            int angle = Array.IndexOf(painting[0], "Trend, °");
            var sales = Sums("c.CategoryName, " + Year, Sales);
            // Category rows are the ones whose first two cells repeat the category name; the Grand
            // Total row is excluded because it has no key in the sums.
            foreach (string[] r in painting.Skip(2).Where(r => r[0] == r[1] && r[0] != "Grand Total"))
            {
                Assert.Equal(Math.Round(sales[r[0] + "|1997"], 2), Demo.Number(r[Array.IndexOf(painting[0], "1997")]), 2);
                // An arctangent in degrees always falls within -90 to 90.
                Assert.InRange(Demo.Number(r[angle]), -90, 90);
            }
        }

        [Fact]
        public void ChartsPlotQuantityByCategoryYearAndCustomer()
        {
            var shown = Demo.Run("DEMO.DESKTOP", "Shapes", "Cross Sales vs Quantity");
            var quantity = Sums("c.CategoryName, " + Year, "SUM(d.Quantity)");
            var shapes = shown["Shapes"];
            // Rows are years and columns are categories, so each cell is looked up as
            // category|year.
            foreach (string[] r in shapes.Skip(1))
                for (int col = 1; col < r.Length; col++)
                    Assert.Equal(quantity[shapes[0][col] + "|" + r[0]], Demo.Number(r[col]));

            var byCustomer = Sums("u.CompanyName", "SUM(d.Quantity)");
            var cross = shown["Cross Sales vs Quantity"];
            // The second row holds the quantity for each customer named in the header row.
            for (int col = 1; col < cross[0].Length; col++)
                Assert.Equal(byCustomer[cross[0][col]], Demo.Number(cross[1][col]));
        }

        [Fact]
        public void ChartExamplesShowWhatTheirInitSets_OneAfterAnother()
        {
            // The three chart examples run one after another in the same session, and each one is
            // checked for the settings its own init applies.
            var shown = Demo.Run("DEMO.DESKTOP", "Chart examples/Compare Sales & Quantity", "Chart examples/Shapes", "Chart examples/Density of distribution");
            // a chart a shipper and year: the Sales points over its months and the Quantity bars
            var compare = shown["Chart examples/Compare Sales & Quantity"];
            var sales = Sums("s.CompanyName, " + Year, Sales);
            var quantity = Sums("s.CompanyName, " + Year, "SUM(d.Quantity)");
            for (int col = 1; col < compare[0].Length; col++)
            {
                string key = compare[0][col] + "|" + compare[1][col];
                // The cell is checked against sales plus quantity for that shipper and year; for
                // example 1000.5 and 40 must show 1040.5.
                Assert.Equal(Math.Round(sales[key] + quantity[key], 2), Demo.Number(compare[2][col]), 2);
            }

            // Quarter on the shape area: a point a quarter
            var shapes = shown["Chart examples/Shapes"];
            // Counts the distinct quarters in which a category had orders in a given year, so a
            // year whose data starts in July can count at most 2.
            var quarters = Sums("c.CategoryName, " + Year, "COUNT(DISTINCT (CAST(strftime('%m', o.OrderDate) AS INT) + 2) / 3)");
            foreach (string[] r in shapes.Skip(1))
                for (int col = 1; col < r.Length; col++)
                    Assert.Equal(quarters[shapes[0][col] + "|" + r[0]], double.Parse(r[col].Split(':')[0]));

            // after them, Sales alone by customer: neither Quantity nor Quarter left on the chart
            var density = shown["Chart examples/Density of distribution"];
            // Keys are year|shipper|customer; each density row starts with a year and a shipper,
            // customers run across from the third column, and empty cells are skipped.
            var byCustomer = Sums(Year + ", s.CompanyName, u.CompanyName", Sales);
            foreach (string[] r in density.Skip(1))
                for (int col = 2; col < r.Length; col++)
                    if (r[col] != "")
                        Assert.Equal(Math.Round(byCustomer[r[0] + "|" + r[1] + "|" + density[0][col]], 2), Demo.Number(r[col]), 2);
        }

        /// <summary>The dark (text) pixels of what the example's control showed on the screen.</summary>
        static int Dark(string example)
        {
            // The count of dark pixels is the first entry of the step's "screen" data.
            return int.Parse(Demo.Drawn[example]["screen"][0]);
        }

        [Fact]
        public void ExampleButtonsChangeTheGridOnTheScreen()
        {
            string[] buttons = { "Change Sorting Order", "Group Members", "Calculated Members", "Replacing Cell Content" };
            Demo.Run("DEMO.DESKTOP", buttons.Select(b => b + "!").ToArray());
            foreach (string b in buttons)
            {
                // the hash of the grid's pixels after the button, then before it
                string[] screen = Demo.Drawn[b]["screen"];
                // Each button must change the grid's pixel hash; identical hashes would mean the
                // button had no visible effect.
                Assert.True(screen[1] != screen[3], b + ": the grid on the screen is the same after the button");
            }
        }

        [Fact]
        public void PaintingWithinCellsShowsThePaintedCells()
        {
            Demo.Run("DEMO.DESKTOP", "Painting Within Cells");
            // the texts of the cells, as many as the plain grids show (a blank grid has none)
            Assert.InRange(Dark("Painting Within Cells"), 1000, int.MaxValue);
        }

        static readonly string[] PivotPanels = { "TDockPivotTree", "TPivotRow", "TPivotColumn", "TPivotPage", "TDockPivotMeasure" };

        [Fact]
        public void TheBundledLayoutShowsThePivotPanels()
        {
            Demo.Run("DEMO.DESKTOP", "Simple Sales");
            // Assert.Subset with the drawn panels as the superset requires every pivot panel type
            // to be among the panels drawn.
            Assert.Subset(new HashSet<string>(Demo.Drawn["Simple Sales"]["panels"]), new HashSet<string>(PivotPanels));
        }

        [Fact]
        public void RestartedWithItsSavedLayout_ShowsTheGridAndThePivotPanels()
        {
            // the first start saves DockPanel.config beside the exe as it closes, the second loads it
            Demo.Run("DEMO.DESKTOP", 2, "Simple Sales");
            Assert.InRange(Dark("Simple Sales"), 1000, int.MaxValue);
            Assert.Subset(new HashSet<string>(Demo.Drawn["Simple Sales"]["panels"]), new HashSet<string>(PivotPanels));
        }

        [Fact]
        public void ChartMonthsComeInCalendarOrder()
        {
            Demo.Run("DEMO.DESKTOP", "Chart examples/Simple Sales");
            // the points of 1996's first cell, a month each
            Assert.Equal(new[] { "July", "August", "September", "October", "November", "December" }, Demo.Drawn["Chart examples/Simple Sales"]["labels"]);
        }

        /// <summary>Of each category ("" for all), the linear trend of its Sales over the quarters in date order, the first quarter's and the trend's next quarter's.</summary>
        static Dictionary<string, double[]> QuarterTrends()
        {
            // The year and the quarter digit are joined into one key part, such as
            // "Beverages|19963", so ordering these strings also orders the quarters by date.
            var sales = Sums("c.CategoryName, " + Year + " || ((CAST(strftime('%m', o.OrderDate) AS INT) + 2) / 3)", Sales);
            // Ordinal string order of the year-and-quarter parts is date order, because years are
            // four digits and quarters a single digit.
            var quarters = sales.Keys.Select(k => k.Split('|')[1]).Distinct().OrderBy(q => q).ToList();
            var result = new Dictionary<string, double[]>();
            // An extra "" entry stands for all categories together; StartsWith("") matches every
            // key.
            foreach (string category in sales.Keys.Select(k => k.Split('|')[0]).Distinct().Concat(new[] { "" }))
            {
                // Sales for each quarter in date order; a quarter with no sales for the category
                // adds 0 rather than being dropped.
                double[] y = quarters.Select(q => sales.Where(s => s.Key.StartsWith(category == "" ? "" : category + "|") && s.Key.EndsWith("|" + q)).Sum(s => s.Value)).ToArray();
                double mx = (y.Length - 1) / 2.0, my = y.Average();
                // Least-squares slope over the indices 0..n-1; if there is only one quarter the
                // denominator is zero and the slope is not a number.
                double k = y.Select((v, i) => (i - mx) * (v - my)).Sum() / y.Select((v, i) => (i - mx) * (i - mx)).Sum();
                // Stores the first quarter's value and the line's value at index n; for y = [10,
                // 20, 30], mx = 1, my = 20, k = 10, so the next value is 20 + 10 * 2 = 40.
                result[category] = new[] { y[0], my + k * (y.Length - mx) };
            }
            return result;
        }

        [Fact]
        public void CalculatedMembers_ForecastIsTheTrendOverTheQuartersInDateOrder()
        {
            var shown = Demo.Run("DEMO.DESKTOP", "Calculated Members!")["Calculated Members"];
            var trends = QuarterTrends();
            string[] forecast = Demo.Row(shown, "1998", "3rd Quarter");
            for (int col = 2; col < forecast.Length; col++)
                Assert.Equal(Math.Round(trends[shown[0][col] == "Grand Total" ? "" : shown[0][col]][1], 2), Demo.Number(forecast[col]), 2);
        }

        [Fact]
        public void ArrowsAndAnglesFollowTheQuartersInDateOrder()
        {
            var shown = Demo.Run("DEMO.DESKTOP", "Embedding images into cells", "Painting Within Cells");
            var trends = QuarterTrends();
            foreach (string example in new[] { "Embedding images into cells", "Painting Within Cells" })
            {
                var rows = shown[example];
                int trend = Array.FindIndex(rows[0], h => h.StartsWith("Trend"));
                // Selects category rows, where the label is repeated, and category total rows such
                // as "Beverages Total".
                foreach (string[] r in rows.Where(r => r[0] == r[1] || r[1] == r[0] + " Total"))
                {
                    double[] t = trends[r[0] == "Grand Total" ? "" : r[0]];
                    if (example == "Painting Within Cells")
                        Assert.Equal(Math.Round(Math.Atan((t[1] - t[0]) / t[0]) * 180 / Math.PI, 1), Demo.Number(r[trend]), 1);
                    else
                        Assert.Equal(Math.Sign(t[1] - t[0]), Demo.Number(r[trend]));
                }
            }
        }

        [Fact]
        public void PaintingWithinCells_TrendCellsShowTheHandlersText()
        {
            var rows = Demo.Run("DEMO.DESKTOP", "Painting Within Cells")["Painting Within Cells"];
            int angle = Array.IndexOf(rows[0], "Trend, °");
            // the handler's text: the angle with one decimal and a degree sign
            Assert.All(rows.Skip(4), r => Assert.Matches(@"^-?\d+\.\d°$", r[angle]));
        }

        [Fact]
        public void SortOrderChangedByItsButton_IsUndoneForTheNextExample()
        {
            var shown = Demo.Run("DEMO.DESKTOP", "Change Sorting Order!", "Simple Sales");
            // Shows the button's effect first, then the next example below checks that its years
            // are back in ascending order.
            Assert.Equal(new[] { "1998", "1997", "1996" }, shown["Change Sorting Order"][0].Skip(1).Where(y => y != "Grand Total").Distinct());
            Assert.Equal(new[] { "1996", "1997", "1998" }, shown["Simple Sales"].Where(r => r[0] == "Beverages" && r[1].Length == 4).Select(r => r[1]));
        }

        [Fact]
        public void ConditionalFormattingsSortByAColumn_IsUndoneForTheNextExample()
        {
            var rows = Demo.Run("DEMO.DESKTOP", "Conditional Formatting", "Drill Through")["Drill Through"];
            // the categories down the rows in their own order, not by the values of a column
            var categories = Sums("c.CategoryName", Sales).Keys.OrderBy(c => c, StringComparer.Ordinal).ToList();
            // Filtering the rows down to category names must give each category once, in ordinal
            // name order.
            Assert.Equal(categories, rows.Select(r => r[0]).Where(categories.Contains));
        }

        [Fact]
        public void SampleReportsSortByAColumn_IsUndoneForTheNextExample()
        {
            // sorted by its data cell's menu in the grid's sample report, which the user lays out
            var rows = Demo.Run("DEMO.DESKTOP", "Sample reports", "sort:1", "Drill Through")["Drill Through"];
            var categories = Sums("c.CategoryName", Sales).Keys.OrderBy(c => c, StringComparer.Ordinal).ToList();
            Assert.Equal(categories, rows.Select(r => r[0]).Where(categories.Contains));
        }

        [Fact]
        public void ConditionalFormattingGivesItsRulesToTheFirstThreeCategoriesInTheYears()
        {
            var rows = Demo.Run("DEMO.DESKTOP", "Conditional Formatting")["Conditional Formatting"];
            // a year down each row, the categories across from the second column
            var years = rows.Where(r => r[0].Length == 4 && r[0].All(char.IsDigit)).ToList();
            Assert.Equal(3, years.Count);
            // The formatted cells must be the first three category cells of each year row, taken
            // year by year in row order.
            Assert.Equal(years.SelectMany(r => r.Skip(1).Take(3)), Demo.Drawn["Conditional Formatting"]["format"]);
        }

        [Fact]
        public void EndedByTheErrorWindowsAbort_ClosesItsPanesWithoutAnError()
        {
            // Abort (after an error in a command) ends the program by Application.Exit, which closes
            // each pane of the dock panel as a window of its own
            Demo.Run("DEMO.DESKTOP", "Simple Sales", "exit");
        }

        [Fact]
        public void PanelsShowDataOnly_ShowsTheGridAlone_ShowDefaultBringsThePanelsBack()
        {
            Demo.Run("DEMO.DESKTOP", "Simple Sales", "menu:Show data only", "menu:Show default");
            // After "Show data only", the only pane left is the grid.
            Assert.Equal(new[] { "Grid||Grid" }, Demo.Drawn["menu:Show data only"]["panes"]);
            // "Show default" must bring back every pane the first example showed.
            Assert.Subset(new HashSet<string>(Demo.Drawn["menu:Show default"]["panes"]), new HashSet<string>(Demo.Drawn["Simple Sales"]["panes"]));
        }

        [Fact]
        public void PanelsShowExceptTree_InChartMode_LeavesTheChartWithoutTheCubeTree()
        {
            Demo.Run("DEMO.DESKTOP", "Chart examples/Simple Sales", "menu:Show except tree");
            Assert.Contains("Grid||GridChart", Demo.Drawn["menu:Show except tree"]["panes"]);
            // Hiding the tree leaves the chart pane in place while removing the cube tree that the
            // chart example had shown.
            Assert.DoesNotContain("Cube tree", Demo.Drawn["menu:Show except tree"]["panes"]);
            Assert.Contains("Cube tree", Demo.Drawn["Chart examples/Simple Sales"]["panes"]);
        }

        [Fact]
        public void TheChartsTabClosed_AChartExampleBringsTheChartBack_AndTheGridsLikewise()
        {
            // Closes the chart tab, brings it back with a chart example, then closes the grid tab
            // and brings it back with Simple Sales.
            var shown = Demo.Run("DEMO.DESKTOP", "Simple Sales", "close:Grid||GridChart", "Chart examples/Simple Sales", "close:Grid||Grid", "Simple Sales");
            Assert.DoesNotContain("Grid||GridChart", Demo.Drawn["close:Grid||GridChart"]["panes"]);
            Assert.Contains("Grid||GridChart", Demo.Drawn["Chart examples/Simple Sales"]["panes"]);
            Assert.Equal(new[] { "July", "August", "September", "October", "November", "December" }, Demo.Drawn["Chart examples/Simple Sales"]["labels"]);
            Assert.Contains("Grid||Grid", Demo.Drawn["Simple Sales"]["panes"]);
            // The grid shown after reopening must match the grid as it was right after the chart
            // tab closed.
            Assert.Equal(shown["close:Grid||GridChart"], shown["Simple Sales"]);
        }
    }
}
