/*
 * Checks the cells that the demo's examples show against sums computed straight from the facts of
 * the cube file, so the expected numbers never come from the grid under test. The file is read
 * once, and its dimension and measure names are taken in file order, because that order fixes the
 * field positions in each fact line. Each test passes Demo.Run a demo name and a list of steps,
 * then reads the result by step name without the trailing "!", or by a dialog name such as
 * "Connection dialog". Sums then gives the matching totals at the depth the example shows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 007 MSAS demo: its examples, selected in its tree, over the cube "Warehouse And Sales" that
    /// the ADOMD stand-in serves from WarehouseAndSales.cub; the cells are checked against sums over
    /// the facts of that file.
    /// </summary>
    public class DemoMsasTests
    {
        /// <summary>
        /// Read once when the type is first used; every test shares this text, along with the two
        /// name arrays built from it.
        /// </summary>
        static readonly string Cube = File.ReadAllText(Path.Combine(Repo.Root, "007_DEMOMSAS", "WarehouseAndSales.cub"));
        /// <summary>
        /// The position of a name in this array is also the position of that dimension's member
        /// index in each fact line.
        /// </summary>
        static readonly string[] Dimensions = Regex.Matches(Cube, "<Dimension Name=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();
        /// <summary>
        /// The position of a name here, added to the number of dimensions, gives the field that
        /// holds that measure in a fact line.
        /// </summary>
        static readonly string[] Measures = Regex.Matches(Cube, "<Measure Name=\"([^\"]+)\"").Cast<Match>().Select(m => m.Groups[1].Value).ToArray();

        /// <summary>The sum of a measure over the facts, by the member path (levels joined by "|") of a dimension cut to depth levels.</summary>
        static Dictionary<string, double> Sums(string dimension, int depth, string measure)
        {
            // Gives -1 for a name the file does not declare; f[-1] below then throws, so a wrong
            // dimension name fails the test instead of giving empty sums.
            int d = Array.IndexOf(Dimensions, dimension);
            // Singleline lets .*? cross line breaks, and because it is lazy it stops at the first
            // closing tag, which is the one that closes this dimension.
            string body = Regex.Match(Cube, "<Dimension Name=\"" + dimension + "\"[^>]*>(.*?)</Dimension>", RegexOptions.Singleline).Groups[1].Value;
            // Each member path is cut to its first depth levels. With depth 2, "USA|CA|x" becomes
            // "USA|CA". A depth greater than the path keeps the whole path, so members that share
            // a prefix fall under one key.
            string[] members = Regex.Matches(body, "<M>(.*?)</M>").Cast<Match>().Select(m => string.Join("|", m.Groups[1].Value.Split('|').Take(depth))).ToArray();
            Dictionary<string, double> result = new Dictionary<string, double>();
            // Fact lines are split on '\n' after Trim, so there is no empty line at either end.
            // The fields within a line are separated by one or more spaces.
            foreach (string line in Regex.Match(Cube, "<Facts>(.*?)</Facts>", RegexOptions.Singleline).Groups[1].Value.Trim().Split('\n'))
            {
                string[] f = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // The fact's field for this dimension is an index into the member list, in the
                // order the <M> elements appear.
                string key = members[int.Parse(f[d])];
                double value;
                // When the key is new, TryGetValue leaves value at 0, so the first fact of a
                // member starts its sum.
                result.TryGetValue(key, out value);
                // Measures follow all the dimension fields. With five dimensions, the second
                // measure (index 1) is field 5 + 1 = 6.
                result[key] = value + Demo.Number(f[Dimensions.Length + Array.IndexOf(Measures, measure)]);
            }
            return result;
        }

        [Fact]
        public void WarehouseSalesByProductFamilyWithShowModes()
        {
            // Both examples are run in one pass, and each is read back by its own name.
            var shown = Demo.Run("DEMO.MSAS", "Fixed sales report", "Measures and measure view modes");
            var sales = Sums("Product", 1, "Warehouse Sales");
            // The columns of a family's row are read at index 1, the first value column after the
            // caption.
            var fixedSales = shown["Fixed sales report"];
            foreach (string family in sales.Keys)
                Assert.Equal(Math.Round(sales[family], 2), Demo.Number(Demo.Row(fixedSales, family)[1]), 2);
            Assert.Equal(Math.Round(sales.Values.Sum(), 2), Demo.Number(Demo.Row(fixedSales, "Grand Total")[1]), 2);

            var modes = shown["Measures and measure view modes"];
            // Row 2 of this example holds the show-mode captions. The column whose caption is "%
            // of row total" is where each family's share is read.
            int share = Array.IndexOf(modes[2], "% of row total");
            foreach (string family in sales.Keys)
            {
                Assert.Equal(Math.Round(sales[family], 2), Demo.Number(Demo.Row(modes, family)[1]), 2);
                // Each family's row holds only its own value, so that value is the whole row total
                // and its share is 100.
                Assert.Equal(100, Demo.Number(Demo.Row(modes, family)[share]), 2);
            }
        }

        [Fact]
        public void BrowsingACube_ConnectsToACubeTheConnectionLists_AndShowsItsMDXQuery()
        {
            var shown = Demo.Run("DEMO.MSAS", "Grid examples/Browsing your OLAP cube!", "Fixed sales report");
            // The connection dialog's first row lists "cubes" followed by the cube that the
            // example connects to.
            Assert.Equal(new[] { "cubes", "Warehouse And Sales" }, shown["Connection dialog"][0]);
            // the query the button offers: the first measure on columns
            var query = shown["Grid examples/Browsing your OLAP cube"];
            // The heading cell of the first value column is the first measure that the file
            // declares.
            Assert.Equal(Measures[0], query[0][1]);
            Assert.Equal(Sums("Product", 1, Measures[0]).Values.Sum(), Demo.Number(Demo.Row(query, "Grand Total")[1]), 2);
            // Close puts the sample cube back for the next example
            var sales = Sums("Product", 1, "Warehouse Sales");
            // After the browse example closes, the fixed report again shows the full Warehouse
            // Sales total of the sample cube.
            Assert.Equal(Math.Round(sales.Values.Sum(), 2), Demo.Number(Demo.Row(shown["Fixed sales report"], "Grand Total")[1]), 2);
        }

        [Fact]
        public void ButtonsOrderIncomeBandsByAmountAndGroupPrimaryLevel()
        {
            var shown = Demo.Run("DEMO.MSAS", "Overriding the sorting order!", "Grouping of hierarchy members!");
            // The two heading rows and the grand-total row are dropped, which leaves one row per
            // income band.
            var sorted = shown["Overriding the sorting order"].Skip(2).Where(r => r[0] != "Grand Total").ToList();
            // Each band's caption is reduced to its first run of digits. The rows pass only if
            // these numbers are in ascending order.
            var bounds = sorted.Select(r => int.Parse(Regex.Match(r[0], @"\d+").Value)).ToList();
            Assert.Equal(bounds.OrderBy(b => b), bounds);
            var units = Sums("Yearly Income", 1, "Unit Sales");
            // A band's caption is its member path at depth 1, so it indexes the unit sums
            // directly.
            Assert.All(sorted, r => Assert.Equal(units[r[0]], Demo.Number(r[1])));

            var grouped = shown["Grouping of hierarchy members"];
            var count = Sums("Education Level", 1, "Sales Count");
            // The "Primary Level" group's count must equal the sum of the three members placed in
            // it. A member left outside the group, such as "Bachelors Degree", keeps its own
            // count.
            Assert.Equal(count["High School Degree"] + count["Partial High School"] + count["Partial College"], Demo.Number(Demo.Row(grouped, "Primary Level")[1]));
            Assert.Equal(count["Bachelors Degree"], Demo.Number(Demo.Row(grouped, "Bachelors Degree")[1]));
            // A member moved into the group no longer shows as a row of its own.
            Assert.DoesNotContain(grouped, r => r[0] == "Partial College");
        }

        [Fact]
        public void CalculatedMembersForecastAndTrendBesideTheQuarterSums()
        {
            var shown = Demo.Run("DEMO.MSAS", "Calculated hierarchy members!", "Embedding images into cells", "Painting within cells");
            var quarters = Sums("Time", 2, "Warehouse Sales");
            var calculated = shown["Calculated hierarchy members"];
            // The grand-total row carries one value per column of the example.
            string[] total = Demo.Row(calculated, "Grand Total");
            // The first column (captions) and the last column are skipped. Row 1 of the example
            // holds the column headings.
            for (int col = 1; col < total.Length - 1; col++)
                if (calculated[1][col].StartsWith("Q"))
                    Assert.Equal(Math.Round(quarters["1997|" + calculated[1][col]], 2), Demo.Number(total[col]), 2);
                else
                    Assert.NotEqual("", total[col]);

            foreach (string example in new[] { "Embedding images into cells", "Painting within cells" })
            {
                var rows = shown[example];
                // The trend column is the first heading in row 0 that starts with "Trend". It must
                // lie past the caption column at 0, and FindIndex gives -1 when no heading
                // matches.
                int trend = Array.FindIndex(rows[0], h => h.StartsWith("Trend"));
                Assert.True(trend > 0);
                // Every row after the three heading rows must carry a trend value.
                Assert.All(rows.Skip(3), r => Assert.NotEqual("", r[trend]));
            }
        }

        [Fact]
        public void ReplacingCellContent_SelectedFirst_ShowsTheQuarters_AndTheNextExampleStartsFromItsOwnLayout()
        {
            var shown = Demo.Run("DEMO.MSAS", "Replacing cell content", "Calculated hierarchy members");
            var quarters = Sums("Time", 2, "Warehouse Sales");
            foreach (string q in new[] { "Q1", "Q2", "Q3", "Q4" })
            {
                // The row is found by its caption path 1997 / Qn / "Qn Total", and its quarter sum
                // is read at column 3.
                Assert.Equal(Math.Round(quarters["1997|" + q], 2), Demo.Number(Demo.Row(shown["Replacing cell content"], "1997", q, q + " Total")[3]), 2);
                // the year the next example opens is not closed again by the drills of the one before
                Assert.Contains(q, shown["Calculated hierarchy members"][1]);
            }
        }

        [Fact]
        public void AnExampleShowsTheMemberTheExampleBeforeHid()
        {
            // "Time intelligence" hides the customer without a name; the next example has its row
            var rows = Demo.Run("DEMO.MSAS", "Time intelligence", "Sales Count by cities")["Sales Count by cities"];
            // The member without a name shows as a row with an empty caption.
            Assert.Contains(rows, r => r[0] == "");
        }

        /// <summary>The number of points of a chart cell ("36:492" gives 36).</summary>
        static int Points(string cell)
        {
            // An empty cell counts as no points. Otherwise the count is the integer before the
            // first ':'.
            return cell == "" ? 0 : int.Parse(cell.Split(':')[0]);
        }

        [Fact]
        public void ChartsSplitByTheLevelsTheExamplesShow()
        {
            var shown = Demo.Run("DEMO.MSAS", "Mountly Sales", "Sales Count by cities", "Shapes");
            double total = Sums("Product", 1, "Sales Count").Values.Sum();
            // a point a month and product family
            string monthly = Demo.Row(shown["Mountly Sales"], "Grand Total")[1];
            // The grand-total cell has one point per month and product family: 12 × 3 = 36.
            Assert.Equal(12 * 3, Points(monthly));
            // The value of the same cell equals the Sales Count over all the facts.
            Assert.Equal(total, Demo.Number(monthly));

            // a row a state, a point a city of it
            var cities = Sums("Customers", 3, "Sales Count");
            var states = Sums("Customers", 2, "Sales Count");
            foreach (string state in new[] { "CA", "OR", "WA" })
            {
                string cell = Demo.Row(shown["Sales Count by cities"], "USA", state)[2];
                // The number of points is the number of distinct city paths under "USA|" + state
                // at depth 3. Each state row is found by its caption path USA / state, with the
                // cell at column 2.
                Assert.Equal(cities.Keys.Count(k => k.StartsWith("USA|" + state + "|")), Points(cell));
                Assert.Equal(states["USA|" + state], Demo.Number(cell));
            }

            // details down to the quarters, a shape a store state: a point a quarter, family and state
            string shapes = Demo.Row(shown["Shapes"], "Grand Total")[1];
            // The count is 4 quarters × 3 families × the number of distinct store paths at depth 2
            // (one per store state).
            Assert.Equal(4 * 3 * Sums("Store", 2, "Sales Count").Count, Points(shapes));
            Assert.Equal(total, Demo.Number(shapes));
        }

        [Fact]
        public void TimeIntelligenceChartsTheQuarterToDateSalesCount()
        {
            var rows = Demo.Run("DEMO.MSAS", "Time intelligence")["Time intelligence"];
            // a point a quarter and customer state; the quarter-to-date values of the quarters add
            // up to the year (less the customer without a name, which the example hides)
            Assert.All(rows.Skip(1), r => Assert.Equal(4 * 3, Points(r[1])));
            // The rows' values, summed, equal USA's Sales Count at depth 1.
            Assert.Equal(Sums("Customers", 1, "Sales Count")["USA"], rows.Skip(1).Sum(r => Demo.Number(r[1])));
        }

        [Fact]
        public void ChartPlotsTheSalesCountOfTheCube()
        {
            var shown = Demo.Run("DEMO.MSAS", "Cross Sales Count vs Warehouse Sales");
            // Row 1, column 1 of the chart example holds the value it plots.
            Assert.Equal(Sums("Product", 1, "Sales Count").Values.Sum(), Demo.Number(shown["Cross Sales Count vs Warehouse Sales"][1][1]));
        }

        [Fact]
        public void ConditionalFormattingGivesItsRulesToTheQuartersOfEveryRow()
        {
            var rows = Demo.Run("DEMO.MSAS", "Conditional  formatting")["Conditional  formatting"];
            // four heading rows, then the products; the quarters from the third column
            Assert.Equal(rows.Skip(4).SelectMany(r => r.Skip(2).Take(4)), Demo.Drawn["Conditional  formatting"]["format"]);
        }

        [Fact]
        public void AnMDXQueryInTheChartsCubeBrowser_ChartsItsMeasure()
        {
            // The "mdx=" step gives the query, and the browse example after it runs that query.
            // The result is read under the browse example's name.
            var rows = Demo.Run("DEMO.MSAS", "mdx=SELECT {[Measures].[Sales Count]} ON COLUMNS, {[Gender].Members} ON ROWS FROM [Warehouse And Sales]",
                "Chart examples/Browsing your OLAP cube!")["Chart examples/Browsing your OLAP cube"];
            var count = Sums("Gender", 1, "Sales Count");
            // Gender members are single-level paths, so each key is also the caption of its row.
            foreach (string gender in count.Keys)
                Assert.Equal(count[gender], Demo.Number(Demo.Row(rows, gender)[1]));
        }

        [Fact]
        public void AnMDXQueryOfAMembersChildren_TotalsThem()
        {
            var rows = Demo.Run("DEMO.MSAS", "mdx=SELECT {[Measures].[Unit Sales]} ON COLUMNS, {[Store].[USA].Children} ON ROWS FROM [Warehouse And Sales]",
                "Grid examples/Browsing your OLAP cube!")["Grid examples/Browsing your OLAP cube"];
            var units = Sums("Store", 2, "Unit Sales");
            // Column 0 holds the country and column 1 the state, so WA's units are read at column
            // 2.
            Assert.Equal(units["USA|WA"], Demo.Number(Demo.Row(rows, "USA", "WA")[2]));
            // the cities the query leaves out are under its states: the totals take them
            Assert.Equal(units.Values.Sum(), Demo.Number(Demo.Row(rows, "Grand Total")[2]));
        }

        [Fact]
        public void AnMDXQuerysSlicer_FiltersTheGrid()
        {
            // The WHERE slicer restricts every cell to Drink.
            var rows = Demo.Run("DEMO.MSAS", "mdx=SELECT {[Measures].[Unit Sales]} ON COLUMNS, {[Store].[Store Country].Members} ON ROWS FROM [Warehouse And Sales] WHERE ([Product].[Drink])",
                "Grid examples/Browsing your OLAP cube!")["Grid examples/Browsing your OLAP cube"];
            var drink = Sums("Product", 1, "Unit Sales")["Drink"];
            // The USA row and the grand total both equal Drink's unit sales, so the slicer applies
            // to the totals as well as the rows.
            Assert.Equal(drink, Demo.Number(Demo.Row(rows, "USA")[1]));
            Assert.Equal(drink, Demo.Number(Demo.Row(rows, "Grand Total")[1]));
        }

        [Fact]
        public void TheHierarchyEditorListsTheMembers_AndTheTotalsLeaveOutThoseUnticked()
        {
            var shown = Demo.Run("DEMO.MSAS", "Fixed sales report", "filter:Product/Food");
            var sales = Sums("Product", 1, "Warehouse Sales");
            // Row 0 of the hierarchy editor lists the members after its first cell. Both lists are
            // sorted, so the order the editor shows them in doesn't matter.
            Assert.Equal(sales.Keys.OrderBy(k => k), shown["Hierarchy editor"][0].Skip(1).OrderBy(k => k));
            var rows = shown["filter:Product/Food"];
            // The filter step unticks Food, so Food loses its row and the total drops by exactly
            // Food's sales.
            Assert.DoesNotContain(rows, r => r[0] == "Food");
            Assert.Equal(Math.Round(sales.Values.Sum() - sales["Food"], 2), Demo.Number(Demo.Row(rows, "Grand Total")[1]), 2);
        }

        [Fact]
        public void TheHierarchyEditorOfAnMDXQuerysMember_OKLeavesTheMembersTheQueryHid()
        {
            var shown = Demo.Run("DEMO.MSAS", "mdx=SELECT {[Measures].[Unit Sales]} ON COLUMNS, {[Store].[USA].[WA]} ON ROWS FROM [Warehouse And Sales]",
                "Grid examples/Browsing your OLAP cube!", "filter:Store/none");
            // Confirming the editor with nothing changed must keep the query's restriction to WA.
            var rows = shown["filter:Store/none"];
            // Column 1 holds the states, so neither CA nor OR may appear there.
            Assert.DoesNotContain(rows, r => r[1] == "CA" || r[1] == "OR");
            Assert.Equal(Sums("Store", 2, "Unit Sales")["USA|WA"], Demo.Number(Demo.Row(rows, "Grand Total")[2]));
        }

        [Fact]
        public void AnMDXQueryTheCubeRefuses_GivesItsMessage_AndTheDemoGoesOn()
        {
            // A query the cube rejects is followed by the browse example and then a normal
            // example. The last step shows that the demo keeps working after the error.
            var shown = Demo.Run("DEMO.MSAS", "mdx=SELECT nonsense", "Grid examples/Browsing your OLAP cube!", "Fixed sales report");
            // Row 0, column 1 of the error dialog holds its message, which must mention MDX.
            Assert.Contains("MDX", shown["Error dialog"][0][1]);
            var sales = Sums("Product", 1, "Warehouse Sales");
            Assert.Equal(Math.Round(sales.Values.Sum(), 2), Demo.Number(Demo.Row(shown["Fixed sales report"], "Grand Total")[1]), 2);
        }
    }
}
