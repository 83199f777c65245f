/*
 * Defines the demo scenarios that an OLAP grid desktop sample can switch between. Each scenario
 * builds its own layout in Init, may attach grid event handlers and set up a shared helper button
 * in SetButton, and undoes this in Close. TExampleDESKTOP<T> activates the cube before any
 * scenario's Init runs. Its Close removes groups and calculated members, clears value sorting and
 * resets the Date hierarchy's sort override in one update. Handlers attached in Init or on a
 * button click are detached in the matching Close so they do not fire in the next scenario.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using SydeMex.CommonChart;
using SydeMex.Common;
using SydeMex.WinForms;
using SydeMex.WinForms.Grid;
using SydeMex.WinForms.Desktop;

namespace DEMO.DESKTOP
{
    #region TExampleSampleReportsGrid in Table mode

    /// <summary>
    /// For description se TExampleSampleReportsGeneral abstract class
    /// </summary>
    internal class TExampleSampleReportsGrid: TExampleSampleReportsGeneral
    {
        /// <summary>
        /// Only passes the main form on; the report file paths and table-mode flag below are what
        /// set this scenario apart.
        /// </summary>
        public TExampleSampleReportsGrid(TfmMain AGrid)
            : base(AGrid)
        {
        }

        public override string FileDescription
        {
            get { return "html\\AllReportsGrid.htm"; }
        }

        /// <summary>
        /// Returning true asks for the grid in table mode rather than the usual pivot layout.
        /// </summary>
        public override bool GridModeTable
        {
            get { return true; }
        }

        public override string FileShortDescription
        {
            get { return "html\\descrSampleRepotrsGrid.htm"; }
        }

        /// <summary>
        /// As the other examples' Close, the rows are no longer sorted by a column's values (the
        /// user may sort them from a data cell's menu), so the next example does not open sorted.
        /// </summary>
        public override void Close()
        {
            // -1 means no column drives the row order, so the next scenario does not open sorted.
            Grid.CellSet.ValueSortedColumn = -1;
            base.Close();
        }
    }

    #endregion

    /// <summary>
    /// Generic abstract class derived from TExample
    /// </summary>
    public abstract class TExampleDESKTOP<T> : TExample<T>
        where T : TOLAPControlGeneral
    {
        /// <summary>
        /// Base for the grid scenarios; T ties the example to a TOLAPControlGeneral-derived
        /// control.
        /// </summary>
        protected TExampleDESKTOP(TfmMain AMain)
            : base(AMain)
        {
        }
        
        /// <summary>
        /// The cube is activated before base.Init and before any derived Init looks hierarchies and
        /// measures up by display name.
        /// </summary>
        public override void Init()
        {
            ((TfmMain)_Main).ActivateOLAPCube();
            base.Init();
        }

        /// <summary>
        /// Groups and calculated members are removed, the rows are no longer sorted by a column's
        /// values and the Date hierarchy goes back to its default ordering, all in one update, so
        /// the next scenario starts from a clean layout.
        /// </summary>
        public override void Close()
        {
            // Batching the resets between BeginUpdate and EndUpdate lets the grid apply them
            // together; the finally keeps the calls paired even if a reset or base.Close throws.
            Grid.BeginUpdate();
            try
            {
                Grid.Dimensions.DeleteGroups();
                Grid.Dimensions.DeleteCalculatedMembers();
                Grid.CellSet.ValueSortedColumn = -1;

                // The Date hierarchy may be missing from the cube, so the reset is skipped when
                // the lookup returns null.
                THierarchy H = Grid.Dimensions.FindHierarchyByDisplayName("Date");

                if (H != null)
                {
                    H.OverrideSortMethods = false;
                }

                base.Close();
            }
            finally
            {
                Grid.EndUpdate();
            }
        }
    }

    #region TExampleSimpleSales

    /// <summary>
    /// This example demonstrates simple sales report.
    /// </summary>
    internal class TExampleSimpleSales : TExampleDESKTOP<TOLAPGrid>
    {
        public TExampleSimpleSales(TfmMain AGrid)
            : base(AGrid)
        {
        }

        /// <summary>
        /// Builds the layout after base.Init so the cube is already active; each lookup is
        /// null-checked so a missing hierarchy or measure is skipped instead of failing.
        /// </summary>
        public override void Init()
        {
            base.Init();
            Grid.BeginUpdate();

            try
            {
                THierarchy H = Grid.Dimensions.FindHierarchyByDisplayName("Products by categories");

                if (H != null)
                {
                    Grid.PivotingLast(H, 0);
                }

                H = Grid.Dimensions.FindHierarchyByDisplayName("Date");

                if (H != null)
                {
                    // Date is placed on rows, so sales are broken down by date.
                    Grid.PivotingLast(H, TLayoutArea.laRow);
                }

                TMeasure M = Grid.Measures.FindByDisplayName("Sales");

                if (M != null)
                {
                    M.Visible = true;
                }
            }
            finally
            {
                Grid.EndUpdate();
            }
        }

        public override string DisplayName
        {
            get { return "Simple Sales"; }
        }

        public override string FileShortDescription
        {
            get { return "html\\descrSimpleSales.htm"; }
        }

        public override string FileDescription
        {
            get { return "SimpleSales.htm"; }
        }
    }

    #endregion

    #region Measure and measure view modes

    /// <summary>
    /// This example demonstrates what possibilities you have in presenting
    /// data simultaneously by using a few different measures and adding new
    /// measure view modes.
    /// </summary>
    internal class TExampleMeasureModes : TExampleDESKTOP<TOLAPGrid>
    {
        public TExampleMeasureModes(TfmMain AGrid)
            : base(AGrid)
        {
        }

        /// <summary>
        /// The OnShowMeasure handler is attached before the layout is built so the rank mode it
        /// computes is in place when the grid shows values; Close detaches it.
        /// </summary>
        public override void Init()
        {
            base.Init();

            Grid.OnShowMeasure += OnShowMeasure;
            Grid.BeginUpdate();

            try
            {
                THierarchy H = Grid.Dimensions.FindHierarchyByDisplayName("Products by categories");

                if (H != null)
                {
                    Grid.PivotingLast(H, 0);
                }

                H = Grid.Dimensions.FindHierarchyByDisplayName("Date");

                if (H != null)
                {
                    // Unlike the simple sales scenario, Date goes to columns, so row siblings
                    // compared by the rank mode are the cells of one row across dates.
                    Grid.PivotingLast(H, TLayoutArea.laColumn);
                }

                TMeasure M = Grid.Measures.FindByDisplayName("Sales");

                if (M != null) M.Visible = true;

                if (M != null)
                {
                    // Index 1 is the second show mode in the measure's list; it is made visible
                    // alongside the plain values without being looked up by caption.
                    M.ShowModes[1].Visible = true;
                    // The rank mode is looked up by its caption "Rank by row" and then by "Row
                    // rank"; if neither exists, no rank mode is shown.
                    TMeasureShowMode SM = M.ShowModes.Find("Rank by row");

                    if (SM == null)
                    {
                        SM = M.ShowModes.Find("Row rank");
                    }

                    if (SM != null)
                    {
                        SM.Visible = true;
                    }
                }

                M = Grid.Measures.FindByDisplayName("Quantity");

                if (M != null)
                {
                    M.Visible = true;
                }
            }
            finally
            {
                Grid.EndUpdate();
            }
        }

        public override void Close()
        {
            Grid.OnShowMeasure -= OnShowMeasure;
            base.Close();
        }

        /// <summary>
        /// Computes the "Rank by row" show mode for one cell; any other show mode is left to the
        /// grid. The rank is 1 plus the number of row siblings whose value is strictly greater.
        /// Example: row values 5, 8 and 3 give ranks 2, 1 and 3. Equal values are not counted, so
        /// ties share a rank.
        /// </summary>
        private void OnShowMeasure(object Sender, TShowMeasureArgs EventArgs)
        {
            // Only the caption "Rank by row" is handled here; a mode found under "Row rank" is
            // left to the grid.
            if (EventArgs.ShowMode.Caption == "Rank by row")
            {
                // The empty text is set first so that a cell whose data cannot be compared ends up
                // blank.
                EventArgs.ReturnValue = "";

                if (!(EventArgs.OriginalData is IComparable))
                    return;

                int Rank = 1;
                IComparable Val = EventArgs.OriginalData as IComparable;

                for (int i = 0; i < EventArgs.RowSiblings.Count; i++)
                {
                    try
                    {
                        // A comparison that throws, such as against a sibling value of another
                        // type, is caught and that sibling does not raise the rank.
                        if (Val.CompareTo(EventArgs.Evaluator.SiblingValue(EventArgs.RowSiblings[i])) < 0)
                        {
                            Rank++;
                        }
                    }
                    catch
                    {
                    }
                }

                EventArgs.ReturnValue = Rank.ToString();
                // Both the display text and the numeric value are returned so the rank reads as a
                // number.
                EventArgs.ReturnData = Rank;
            }
        }

        public override string DisplayName
        {
            get { return "Measures and measure view modes"; }
        }

        public override string FileShortDescription
        {
            get { return "html\\descrMeasureModes.htm"; }
        }

        public override string FileDescription
        {
            get { return "MeasureModes.htm"; }
        }
    }

    #endregion

    #region Changing Sort Order

    /// <summary>
    /// This example demonstrates the sorting feature of TOLAPGrid.
    /// </summary>
    internal class TExampleChangeSortOrder : TExampleDESKTOP<TOLAPGrid>
    {
        public TExampleChangeSortOrder(TfmMain AGrid)
            : base(AGrid)
        {
        }

        public override void Init()
        {
            base.Init();

            // The custom comparison is attached in Init; it decides the order once the helper
            // button turns the Date hierarchy's sort override on.
            Grid.OnMemberSort += Grid_OnMemberSort;
            Grid.BeginUpdate();
            
            try
            {
                THierarchy H = Grid.Dimensions.FindHierarchyByDisplayName("Date");

                if (H != null)
                {
                    Grid.PivotingFirst(H, TLayoutArea.laColumn);
                }

                TMeasure M = Grid.Measures.FindByDisplayName("Sales");

                if (M != null)
                {
                    M.Visible = true;
                }

                M = Grid.Measures.FindByDisplayName("Quantity");

                if (M != null)
                {
                    M.Visible = true;
                }
            }
            finally
            {
                Grid.EndUpdate();
            }
        }

        /// <summary>
        /// The handler is removed before it is added so repeated SetButton calls leave exactly one
        /// subscription. Storing the button in _Main.btnHelper is what lets Close reach it to
        /// detach the handler.
        /// </summary>
        public override void SetButton()
        {
            BtnHelper.Text = "Change sorting order";
            BtnHelper.Visible = true;
            BtnHelper.Enabled = true;
            BtnHelper.Click -= btnHelper_Click;
            BtnHelper.Click += btnHelper_Click;
            BtnHelper.Owner = _Main.tsHelper;
            _Main.btnHelper = BtnHelper;
        }

        /// <summary>
        /// Disables the button, then flips the Date hierarchy's OverrideSortMethods and re-sorts it
        /// so the new order is applied. The base Close sets the flag back to false.
        /// </summary>
        private void btnHelper_Click(object sender, EventArgs e)
        {
            _Main.btnHelper.Enabled = false;
            THierarchy H = Grid.Dimensions.FindHierarchyByDisplayName("Date");

            if (H != null)
            {
                Grid.OnMemberSort += Grid_OnMemberSort;
                H.OverrideSortMethods = !H.OverrideSortMethods;
                H.Sort();
            }
        }

        public override void Close()
        {
            Grid.OnMemberSort -= Grid_OnMemberSort;
            _Main.btnHelper.Click -= btnHelper_Click;
            base.Close();
        }

        /// <summary>
        /// Compares two Date members on the same level and negates the result, so every level sorts
        /// in descending order. The level index picks the rule: 0 compares years, 1 compares
        /// quarters, 2 compares months. Members on any other level leave e.Result as it was.
        /// </summary>
        private void Grid_OnMemberSort(object Sender, TEventMemberSortArgs e)
        {
            DateTime BIDateLow = e.MemberLow.CubeMember.BIDate;
            DateTime BIDateHigh = e.MemberHigh.CubeMember.BIDate;
            int TypeLevel = e.MemberLow.Level.Index;

            // Order by Desc year
            if (TypeLevel == 0)
            {
                e.Result = BIDateLow.Year.CompareTo(BIDateHigh.Year);
                e.Result *= -1;
            }

            // Order by Desc quoters
            int QuoterH;
            int QuoterL;
            
            // Quarters are keyed as year*10 + quarter so the year decides first. Example: July
            // 1998 gives (7-1)/3+1 = 3, key 19983. April 1998 gives key 19982. Negated, the third
            // quarter sorts before the second.
            if (TypeLevel == 1)
            {
                QuoterL = (BIDateLow.Month - 1) / 3 + 1;
                QuoterH = (BIDateHigh.Month - 1) / 3 + 1;
                QuoterL += BIDateLow.Year * 10;
                QuoterH += BIDateHigh.Year * 10;
                e.Result = QuoterL.CompareTo(QuoterH);
                e.Result *= -1;
            }

            // Order by Desc months
            if (TypeLevel == 2)
            {
                // Only the month number is compared, not the year, so months in different years
                // with the same number compare as equal.
                e.Result = BIDateLow.Month.CompareTo(BIDateHigh.Month);
                e.Result *= -1;
            }
        }

        public override string DisplayName
        {
            get { return "Change Sorting Order"; }
        }

        public override string FileShortDescription
        {
            get { return "html\\descrChangeSortOrder.htm"; }
        }

        public override string FileDescription
        {
            get { return "ChangeSortOrder.htm"; }
        }
    }

    #endregion

    #region Group Members

    /// <summary>
    /// This example shows you how to group on-level members into a new create group.
    /// </summary>
    internal class TExampleGroupMembers : TExampleDESKTOP<TOLAPGrid>
    {
        public TExampleGroupMembers(TfmMain AGrid)
            : base(AGrid)
        {
        }

        public override void Init()
        {
            base.Init();
            Grid.BeginUpdate();
            
            try
            {
                // Product categories are put on columns; the button later groups that hierarchy's
                // top-level members.
                THierarchy H = Grid.Dimensions.FindHierarchyByDisplayName("Products by categories");

                if (H != null)
                {
                    Grid.PivotingFirst(H, TLayoutArea.laColumn);
                }

                TMeasure M = Grid.Measures.FindByDisplayName("Sales");

                if (M != null)
                {
                    M.Visible = true;
                }
            }
            finally
            {
                Grid.EndUpdate();
            }
        }

        public override void SetButton()
        {
            BtnHelper.Text = "Grouping";
            BtnHelper.Visible = true;
            BtnHelper.Enabled = true;
            BtnHelper.Click -= btnHelper_Click;
            BtnHelper.Click += btnHelper_Click;
            BtnHelper.Owner = _Main.tsHelper;
            _Main.btnHelper = BtnHelper;
        }

        /// <summary>
        /// Collects every top-level member except "Beverages" and members of type mtUnknown. If at
        /// least one is found, they are grouped as "All but Beverages" at the first position. The
        /// button is disabled first, so at most one group is created per click; the base Close
        /// deletes the groups.
        /// </summary>
        private void btnHelper_Click(object sender, EventArgs e)
        {
            _Main.btnHelper.Enabled = false;
            THierarchy H = Grid.Dimensions.FindHierarchyByDisplayName("Products by categories");

            if (H != null)
            {
                TLevel L = H.Levels[0];
                List<TMember> M = new List<TMember>();

                foreach (TMember IM in L.Members)
                {
                    // string.Compare here is case-sensitive, so a member named "beverages" would
                    // still be grouped.
                    if ((IM.MemberType != TMemberType.mtUnknown) && (string.Compare(IM.DisplayName, "Beverages") != 0))
                    {
                        M.Add(IM);
                    }
                }

                if (M.Count > 0)
                {
                    H.CreateGroup("All but Beverages", TCustomMemberPosition.cmpFirst, M);
                }
            }
        }

        public override void Close()
        {
            // The button is disabled as well as detached so a click after the switch cannot reach
            // this scenario's handler.
            _Main.btnHelper.Enabled = false;
            _Main.btnHelper.Click -= btnHelper_Click;
            base.Close();
        }

        public override string DisplayName
        {
            get { return "Group Members"; }
        }

        public override string FileShortDescription
        {
            get { return "html\\descrGroupMembers.htm"; }
        }

        public override string FileDescription
        {
            get { return "GroupMembers.htm"; }
        }
    }

    #endregion

    #region Calculated Members

    /// <summary>
    /// This example demonstrates how to create calculated members.
    /// </summary>
    internal class TExampleCalculatedMembers : TExampleDESKTOP<TOLAPGrid>
    {
        public TExampleCalculatedMembers(TfmMain AGrid)
            : base(AGrid)
        {
        }

        public override void Init()
        {
            base.Init();
            // Cell drawing is hooked in Init so calculated members and their data cells are drawn
            // bold as soon as one is created.
            Grid.OnDrawCell += Grid_OnDrawCell;
            Grid.BeginUpdate();
            
            try
            {
                THierarchy H = Grid.Dimensions.FindHierarchyByDisplayName("Products by categories");

                if (H != null)
                {
                    Grid.PivotingLast(H, TLayoutArea.laColumn);
                }

                H = Grid.Dimensions.FindHierarchyByDisplayName("Date");

                if (H != null)
                {
                    Grid.PivotingLast(H, TLayoutArea.laRow);
                }

                TMeasure M = Grid.Measures.FindByDisplayName("Sales");

                if (M != null)
                {
                    M.Visible = true;
                }

                // The cell set is rebuilt before FindMember so the search for "1998" sees the
                // layout just built; the 1998 member is then drilled to its next level.
                Grid.CellSet.Rebuild();
                IMemberCell MemberCell = Grid.CellSet.FindMember("1998");

                if (MemberCell != null)
                {
                    MemberCell.DrillAction(TPossibleDrillActions.esNextLevel);
                }

                // Reset on every Init so the forecast member can be created once per run of this
                // scenario; base.Close deletes calculated members.
                ForecastedCreated = false;
            }
            finally
            {
                Grid.EndUpdate();
            }
        }

        public override void SetButton()
        {
            BtnHelper.Text = "Calculated";
            BtnHelper.Visible = true;
            BtnHelper.Enabled = true;
            BtnHelper.Click -= btnHelper_Click;
            BtnHelper.Click += btnHelper_Click;
            BtnHelper.Owner = _Main.tsHelper;
            _Main.btnHelper = BtnHelper;
        }

        /// <summary>
        /// The button is disabled and the flag is checked, so repeat clicks do nothing. The
        /// OnCalcMember handler is attached before the member is created so it is in place to
        /// supply the member's values. The member "3rd Quarter" goes on level 1 under 1998, in
        /// first position.
        /// </summary>
        private void btnHelper_Click(object sender, EventArgs e)
        {
            _Main.btnHelper.Enabled = false;

            if (ForecastedCreated)
            {
                return;
            }

            THierarchy H = Grid.Dimensions.FindHierarchyByDisplayName("Date");

            if (H != null)
            {
                Grid.OnCalcMember += Grid_OnCalcMember;
                H.CreateCalculatedMember("3rd Quarter", "This calculated member displays the forecasted values for the 3rd quarter of 1998", H.Levels[1],
                    H.FindMemberByName("1998"), TCustomMemberPosition.cmpFirst);
                ForecastedCreated = true;
            }
        }

        /// <summary>
        /// Fills in the forecast value. It checks only the first calculated member in the
        /// evaluator, ignoring case. It gathers the evaluator's values for every non-calculated
        /// member of level 1 and fits a linear trend to them. It then evaluates b + k·x at x equal
        /// to the number of values; for example, with 3 quarter values the result is b + 3k.
        /// </summary>
        private void Grid_OnCalcMember(object Sender, TCalcMemberArgs e)
        {
            if (string.Compare(e.Evaluator.CalculatedMembers[0].DisplayName, "3rd Quarter", true) == 0)
            {
                THierarchy H = Grid.Dimensions.FindHierarchyByDisplayName("Date");

                if (H != null)
                {
                    List<double> Vals = new List<double>();
                    TLevel L = H.Levels[1];

                    foreach (TMember M in L.Members)
                    {
                        if (M.MemberType != TMemberType.mtCalculated)
                        {
                            object o = e.Evaluator.SiblingValue(M);
                            // A missing sibling value counts as 0 so every non-calculated member
                            // keeps a slot in the trend series.
                            Vals.Add(o == null ? 0 : Convert.ToDouble(o));
                        }
                    }

                    double b, k, val;
                    TEvaluator.LinearTrend(Vals, out b, out k);
                    e.ReturnData = (val = b + k * Vals.Count);

                    // A forecast of exactly 0 gets null as its text while ReturnData still holds
                    // 0.
                    if (val != 0)
                    {
                        e.ReturnValue = val.ToString("#,0.00");
                    }
                    else
                    { 
                        e.ReturnValue = null;
                    }
                }
            }
        }

        /// <summary>
        /// Makes a member or data cell bold when any level of its cube address holds a calculated
        /// member; all other cell types are left as drawn.
        /// </summary>
        private void Grid_OnDrawCell(object Sender, TEventDrawCellArgs e)
        {
            ICubeAddress Addr;

            if (e.Cell.CellType == TCellType.ctMember)
            {
                Addr = ((IMemberCell)e.Cell).Address;
            }
            else if (e.Cell.CellType == TCellType.ctData)
            {
                Addr = ((IDataCell)e.Cell).Address;
            }
            else
            {
                return;
            }

            if (Addr != null)
            {
                for (int i = 0; i < Addr.LevelsCount; i++)
                {
                    if (Addr.Members(i).MemberType == TMemberType.mtCalculated)
                    {
                        // The bold font is built from the current one, so its family and size are
                        // kept.
                        e.Font = new Font(e.Font, FontStyle.Bold);
                    }
                }
            }
        }

        /// <summary>
        /// All three handlers are detached before the base cleanup so none fires while the
        /// calculated members are deleted.
        /// </summary>
        public override void Close()
        {
            _Main.btnHelper.Click -= btnHelper_Click;
            Grid.OnDrawCell -= Grid_OnDrawCell;
            Grid.OnCalcMember -= Grid_OnCalcMember;
            base.Close();
        }

        public override string DisplayName
        {
            get { return "Calculated Members"; }
        }

        public override string FileShortDescription
        {
            get { return "html\\descrCalculatedMembers.htm"; }
        }

        public override string FileDescription
        {
            get { return "CalculatedMembers.htm"; }
        }

        /// <summary>
        /// Set once the forecast member exists so later clicks do not create a second one; Init
        /// resets it.
        /// </summary>
        private bool ForecastedCreated;
    }

    #endregion

    #region Replacing Cells Content

    /// <summary>
    /// Replacing cells content.
    /// This example shows you how to replace cell contents with something else using an event handler for the OnDrawCell event.
    /// </summary>
    internal class TExampleReplaceCellsContent : TExampleDESKTOP<TOLAPGrid>
    {
        public TExampleReplaceCellsContent(TfmMain AGrid)
            : base(AGrid)
        {
        }

        public override void Init()
        {
            base.Init();
            Grid.BeginUpdate();
            
            try
            {
                THierarchy H = Grid.Dimensions.FindHierarchyByDisplayName("Date");

                if (H != null)
                {
                    Grid.PivotingFirst(H, TLayoutArea.laColumn);
                }

                TMeasure M = Grid.Measures.FindByDisplayName("Sales");

                if (M != null)
                {
                    M.Visible = true;
                }

                M = Grid.Measures.FindByDisplayName("Quantity");

                if (M != null)
                {
                    M.Visible = true;
                }
            }
            finally
            {
                Grid.EndUpdate();
            }
        }

        public override void SetButton()
        {
            BtnHelper.Text = "Replace cells content";
            BtnHelper.Visible = true;
            BtnHelper.Enabled = true;
            BtnHelper.Click -= btnHelper_Click;
            BtnHelper.Click += btnHelper_Click;
            BtnHelper.Owner = _Main.tsHelper;
            _Main.btnHelper = BtnHelper;
        }

        /// <summary>
        /// The drawing handler is attached only when the button is clicked; rebuilding the cell set
        /// makes the grid draw again with the new text.
        /// </summary>
        private void btnHelper_Click(object sender, EventArgs e)
        {
            _Main.btnHelper.Enabled = false;
            Grid.OnDrawCell += Grid_OnDrawCell;
            Grid.CellSet.Rebuild();
        }

        /// <summary>
        /// Only member cells on a level whose display name is "Year", ignoring case, are changed.
        /// For example, a member 1998 is shown as "Year 1998"; data cells and other levels keep
        /// their text.
        /// </summary>
        private void Grid_OnDrawCell(object Sender, TEventDrawCellArgs e)
        {
            if (e.Cell.CellType == TCellType.ctMember)
            {
                IMemberCell Cell = (IMemberCell)e.Cell;

                // A member cell can have a null Member, so it is checked before the level name is
                // read.
                if ((Cell.Member != null) && (string.Compare(Cell.Member.Level.DisplayName, "Year", true) == 0))
                {
                    e.Text = "Year " + Cell.Member.DisplayName;
                }
            }
        }

        public override void Close()
        {
            // Detaching OnDrawCell is needed even if the button was never clicked.
            _Main.btnHelper.Click -= btnHelper_Click;
            Grid.OnDrawCell -= Grid_OnDrawCell;
            base.Close();
        }

        public override string DisplayName
        {
            get { return "Replacing Cell Content"; }
        }

        public override string FileShortDescription
        {
            get { return "html\\descrReplaceCellsContent.htm"; }
        }

        public override string FileDescription
        {
            get { return "ReplaceCellsContent.htm"; }
        }
    }

    #endregion
}
