/*
 * Holds the data side of an abstract OLAP control: default formatting values, the handlers raised
 * while grids change and while measures or hierarchies are set up, the syncing of the control's
 * dimensions, hierarchies and measures with the cube's metadata, and several builders that flatten
 * cube or cell-set values into DataTables. UpdateCubeStructures runs UpdateDimesions (which calls
 * UpdateHierarchy per dimension), then UpdateMeasures, then reassigns the layout node lists and
 * rebuilds the cell set. DoReconnect first empties everything with Clear, then runs that chain and
 * replaces the cell set through UpdateCellSet. Each GetOLAPData overload throws when the control
 * is not Active and reads FCellSet, FLayout and Engine, which are shared with the rest of the
 * class. The paging properties reset the levels' page state before rebuilding the cell set.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Web;
using SydeMex.Common;
using System.Windows.Forms;


namespace SydeMex.WinForms
{
    /// <summary>
    /// Base OLAP control class
    /// </summary>
    /// 

    #region TCustomOLAPControl
    public abstract partial class TCustomOLAPControl : Control, IListSource, IStreamedObject
    {
        /// <summary>
        /// Gets its columns from InitCellsetTableColumns in the constructor, so it starts with a
        /// column layout but no rows.
        /// </summary>
        internal DataTable fCellSetTable = new DataTable();
        internal Rectangle fSavedCellsetRect = Rectangle.Empty;
        /// <summary>
        /// Language passed to RadarUtils.GetResStr for the inactive-cube messages; the cell-set
        /// overload of GetOLAPData calls GetResStr without it.
        /// </summary>
        internal string FPreferredLang = "en";

        internal string FEmptyDataString = "";
        /// <summary>
        /// Must equal the DefaultValue attribute on CurrencyFormatString, because the designer
        /// serializes the property only when it differs from that attribute.
        /// </summary>
        internal string FCurrencyFormatString = "$#,#.00";

        private bool fAllowDeferLayout = true;

        /// <summary>
        /// The constructor creates the history, dimensions and measures collections with this
        /// control as their owner, before anything can read them.
        /// </summary>
        protected TCustomOLAPControl()
        {
            PivotingBehavior = PivotingBehavior.Excel2010;
            // Paging fields are set directly, not through AllowPaging or LinesInPage, so the
            // setters' page-state reset, Rebuild and change notification do not run during
            // construction, and LinesInPage's lower bound of 5 is not applied to __LINES_IN_PAGE.
            fAllowPaging = false;
            fLinesInPage = __LINES_IN_PAGE;
            fHistory = new HistoryManager(this);
            FDimensions = new TDimensions(this);
            fMeasures = new TMeasures(this);
            HierarchiesDisplayMode = HierarchiesDisplayMode.TreeLike;
            InitCellsetTableColumns(fCellSetTable);
            // The filter lists start empty, and Clear and DoReconnect empty them again through
            // FilteredHierarchiesClear and FilteredLevelsClear.
            FFilteredHierarchies = new List<THierarchy>();
            FFilteredLevels = new List<TLevel>();
        }


        #region OLAP events
        /// <summary>
        /// Records every handler subscribed through OnGridEvent alongside the combined delegate in
        /// fGridEvent. Adding the same handler twice stores it twice, and List.Remove drops only
        /// its first occurrence.
        /// </summary>
        private List<EventHandler<TGridEventArgs>> _OnGridEvent = new List<EventHandler<TGridEventArgs>>();
        /// <summary>
        /// The OLAP slice table event that occures when the table data was changed
        /// </summary>
        public event EventHandler<TGridEventArgs> OnGridEvent
        {
            // Each subscriber goes into both stores: the combined delegate that gets invoked and
            // the plain list.
            add
            {
                GridEventInternal += value;
                _OnGridEvent.Add(value);
            }
            remove
            {
                GridEventInternal -= value;
                if (_OnGridEvent != null)
                    _OnGridEvent.Remove(value);
            }
        }

        /// <summary>
        /// Changes fGridEvent without a lock, so handlers can be added or removed from any thread
        /// without losing a concurrent change.
        /// </summary>
        private event EventHandler<TGridEventArgs> GridEventInternal
        {
            add
            {
                EventHandler<TGridEventArgs> current = fGridEvent;
                EventHandler<TGridEventArgs> previous;
                // Compare-and-swap loop: combine onto the value last read, then write only if
                // fGridEvent still holds that value. If another thread changed it in between,
                // CompareExchange returns the newer delegate and the loop retries with it.
                do
                {
                    previous = current;
                    EventHandler<TGridEventArgs> combined = (EventHandler<TGridEventArgs>)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref fGridEvent, combined, previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler<TGridEventArgs> current = fGridEvent;
                EventHandler<TGridEventArgs> previous;
                // Same retry loop as add. Delegate.Remove takes out the last occurrence of value,
                // and if value is not in the list it returns the list unchanged, so the swap still
                // succeeds.
                do
                {
                    previous = current;
                    EventHandler<TGridEventArgs> reduced = (EventHandler<TGridEventArgs>)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref fGridEvent, reduced, previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Raised by UpdateMeasures only when the measure list changed. It passes a new empty
        /// EventArgs and does nothing when no handler is attached.
        /// </summary>
        internal void EventInitMeasures()
        {
            if (fOnInitMeasures != null)
                fOnInitMeasures(this, new EventArgs());
        }

        /// <summary>
        /// isCalculatedState is true only while the AfterCalcMember handler runs, so code called
        /// from inside the handler can tell it is in a calculated-member callback.
        /// </summary>
        internal void EventCalcMember(TCalcMemberArgs E)
        {
            if (fAfterCalcMember != null)
            {
                isCalculatedState = true;
                fAfterCalcMember(this, E);
                isCalculatedState = false;
            }
        }
        /// <summary>
        /// The handler runs between h.BeginUpdate and h.EndUpdate, so every change it makes to the
        /// hierarchy is inside one update bracket. Without a handler, the hierarchy is not touched.
        /// </summary>
        internal void EventInitHierarchy(THierarchy h)
        {
            if (fOnInitHierarchy != null)
            {
                TEventInitHierarchyArgs E = new TEventInitHierarchyArgs();
                E.H = h;
                h.BeginUpdate();
                fOnInitHierarchy(this, E);
                h.EndUpdate();
            }
        }

        /// <summary>
        /// Invokes the handler without a null check, so a null fOnMemberSort throws
        /// NullReferenceException; callers test EventMemberSortAssigned first.
        /// </summary>
        internal void EventMemberSort(TEventMemberSortArgs E)
        {
            fOnMemberSort(this, E);
        }
        internal bool EventMemberSortAssigned
        {
            get { return fOnMemberSort != null; }
        }

        /// <summary>
        /// Like EventMemberSort, this needs EventShowMeasureAssigned to be true before it is
        /// called.
        /// </summary>
        internal void EventShowMeasure(TShowMeasureArgs E)
        {
            fOnShowMeasure(this, E);
        }
        internal bool EventShowMeasureAssigned
        {
            get { return fOnShowMeasure != null; }
        }
        #endregion

        /// <summary>
        /// Returns the control to an inactive, empty state. Setting FActive to false here makes a
        /// following UpdateMeasures clear the measure list and its cache, so DoReconnect recreates
        /// every measure from the cube.
        /// </summary>
        internal void Clear()
        {
            FActive = false;
            if (FEngine != null) FEngine.Clear();
            // The cell set's members are released before the reference is dropped, so nothing
            // still reached through FCellSet keeps them.
            if (FCellSet != null) FCellSet.ClearMembers();
            FCellSet = null;
            FilteredHierarchiesClear();
            FilteredLevelsClear();
            fMeasures.Clear();
            // The measures' level is unset together with the list, so no level refers to cleared
            // measures.
            fMeasures.FLevel = null;
            FDimensions.ClearMembers();
            FLayout.Clear();
        }

        internal void UpdateCellSet()
        {
            // The old cell set is disposed once the new one has taken its drills (a switch between
            // grid and chart replaces the cell set). The new one is rebuilt right away so it
            // reflects the current layout.
            TCellSet old = FCellSet;
            FCellSet = CreateCellset();
            if (old != null) { FCellSet.FDrillActions.AddRange(old.FDrillActions); old.Dispose(); }
            FCellSet.Rebuild();
        }

        /// <summary>
        /// Matches the control's measures to the cube's by UniqueName. Example: cube {A,B} and
        /// control {A,C}: B is created and initialized, A is relinked to its cube measure, and C is
        /// removed unless it is calculated. Something changed, so OnInitMeasures fires once.
        /// </summary>
        internal void UpdateMeasures()
        {
            // When the control is inactive, the list and cache are emptied first, so every cube
            // measure is created again rather than relinked.
            if (!Active)
            {
                fMeasures.Clear();
                fMeasures.ClearCache();
            }

            // Records whether any measure was added or removed; the cleanup and the event that
            // follow run only when it is set.
            bool b = false;
            if (Cube != null && Cube.Active)
            {
                foreach (TCubeMeasure m in Cube.Measures)
                {
                    TMeasure n = fMeasures.Find(m.UniqueName);
                    if (n == null)
                    {
                        n = new TMeasure(this);
                        fMeasures.Add(n);
                        n.InitMeasure(m);
                        b = true;
                    }
                    else
                    {
                        // An existing measure keeps its own settings but points at the current
                        // cube measure and takes the cube's VisibleInTree flag.
                        n.FCubeMeasure = m;
                        n.VisibleInTree = m.VisibleInTree;
                    }
                }
            }
            // Walks backward so Remove does not shift the measures still to be visited. Calculated
            // measures are kept even though the cube does not know them.
            for (int i = fMeasures.Count - 1; i >= 0; i--)
            {
                TMeasure m = fMeasures[i];
                if (m.FFunction != TFunction.stCalculated &&
                  Cube.Measures.Find(m.UniqueName) == null)
                {
                  fMeasures.Remove(m);
                  b = true;
                }
            }

            // After a change, every measure left without a linked cube measure is dropped.
            if(b)
              fMeasures.RemoveAll(new Predicate<TMeasure>(m => m.FCubeMeasure == null));
            // The program adds its own show modes to the measures made (OnInitMeasures).
            if(b)
              EventInitMeasures();
        }

        /// <summary>
        /// Syncs one dimension's hierarchies with its cube dimension by UniqueName. New ones are
        /// created and initialized from the cube hierarchy, existing ones are relinked, and ones
        /// the cube no longer has are removed by a backward walk that keeps indexes valid.
        /// </summary>
        private void UpdateHierarchy(TDimension d)
        {
            foreach (TCubeHierarchy ch in d.CubeDimension.Hierarchies)
            {
                THierarchy h1 = d.FHierarchies.Find(ch.UniqueName);
                if (h1 == null)
                {
                    h1 = new THierarchy(d);
                    d.FHierarchies.Add(h1);
                    h1.InitHierarchyProperties(ch);
                }
                else
                {
                    h1.FCubeHierarchy = ch;
                }
            }
            for (int i = d.FHierarchies.Count - 1; i >= 0; i--)
            {
                THierarchy h = d.FHierarchies[i];
                if (d.CubeDimension.Hierarchies.Find(h.UniqueName) == null)
                {
                    d.FHierarchies.Remove(h);
                }
            }
        }

        [Category("Localization")]
        [Description("A formatting string for \"Currency\" formatted measures. It must be obeyed general rules of NET's \"Numeric format strings\" described in MSDN.")]
        [DefaultValue("$#,#.00")]
        public string CurrencyFormatString
        {
            get { return FCurrencyFormatString; }
            set { FCurrencyFormatString = value; }
        }

        [Description("The sting which value will be displayed if a read string value from the OLAP slice will be empty")]
        [DefaultValue("")]
        [Category("Appearance")]
        public string EmptyCellString 
        { 
            get { return FEmptyDataString; } 
            set { FEmptyDataString = value; }
        }

        /// <summary>
        /// Null by default; the DecimalSeparator summary gives the meaning of null or empty.
        /// </summary>
        internal string FDecimalSeparator;

        /// <summary>The decimal separator of the numbers in the data cells; empty or null: the current culture's.</summary>
        [Category("Localization")]
        [DefaultValue(null)]
        public string DecimalSeparator
        {
            get { return FDecimalSeparator; }
            set { FDecimalSeparator = value; }
        }

        /// <summary>The unit of RowHeaderWidth and TotalRowHeaderWidth (and of the analysis control's GridLineWidth).</summary>
        [Category("Appearance")]
        [DefaultValue(TUnits.Pixel)]
        public TUnits Units { get; set; }

        /// <summary>The least width of each column of row headers (the member cells left of the data), in Units; 0: no least width beyond the grid's default column width.</summary>
        [Category("Appearance")]
        [DefaultValue(0f)]
        public float RowHeaderWidth { get; set; }

        /// <summary>The least width of all the columns of row headers together, in Units; the last of them widens to make it up.</summary>
        [Category("Appearance")]
        [DefaultValue(0f)]
        public float TotalRowHeaderWidth { get; set; }

        /// <summary>The least width in pixels of the row header column ACol of AFixedCols, from RowHeaderWidth and TotalRowHeaderWidth.</summary>
        internal int RowHeaderMinWidth(int ACol, int AFixedCols)
        {
            // Every row-header column gets RowHeaderWidth. Only the last fixed column grows to
            // fill the rest of TotalRowHeaderWidth. Example: RowHeaderWidth 50,
            // TotalRowHeaderWidth 200, three fixed columns: columns 0 and 1 get 50, and column 2
            // gets max(50, 200 - 2*50) = 100, for a total of 200. With TotalRowHeaderWidth 0, the
            // last column gets max(50, -100) = 50.
            float w = RowHeaderWidth;
            if (ACol == AFixedCols - 1)
                w = Math.Max(w, TotalRowHeaderWidth - (AFixedCols - 1) * RowHeaderWidth);
            // Math.Round rounds halves to even by default, so 62.5 becomes 62 and 63.5 becomes 64.
            return (int)Math.Round(w);
        }

        /// <summary>
        /// Creates dimensions and hierarchies that are new in the cube and removes those that are no longer there (when structure changed!)
        /// </summary>
        private void UpdateDimesions()
        {
            // Existing dimensions are relinked to the current cube dimension as well as new ones,
            // so UpdateHierarchy always reads the cube's current hierarchies.
            foreach (TCubeDimension d in Cube.Dimensions)
            {
                TDimension d1 = FDimensions.Find(d.UniqueName);
                if (d1 == null)
                {
                    d1 = new TDimension(this);
                    FDimensions.Add(d1);
                    d1.FUniqueName = d.UniqueName;
                }
                d1.FCubeDimension = d;
                UpdateHierarchy(d1);
            }
            // Backward walk, so removing a dimension the cube dropped does not skip the one after
            // it.
            for (int i = FDimensions.Count - 1; i >= 0; i--)
            {
                TDimension d = FDimensions[i];
                if (Cube.Dimensions.Find(d.UniqueName) == null)
                {
                    FDimensions.Remove(d);
                }
            }
        }

        /// <summary>
        /// Update measures, hierarchies, levels and members
        /// </summary>
        internal void UpdateCubeStructures()
        {
            // The metadata GUID is copied from the cube before the structures are refreshed.
            FMetadataGuid = Cube.FMetadataGuid;

            UpdateDimesions();
            UpdateMeasures();
            // Each layout node list is assigned back to its own property, so the property setters
            // run again against the refreshed dimensions and measures.
            FLayout.RowNodes = FLayout.fRowNodes;
            FLayout.ColumnNodes = FLayout.fColumnNodes;
            FLayout.PageNodes = FLayout.fPageNodes;
            // The cell set is rebuilt and the grid's change is closed with geChangeCubeStructure
            // only when a cell set exists and the cube is active.
            if (CellSet != null && Cube != null && Cube.Active)
            {
              CellSet.Rebuild();
              CellSet.Grid.EndChange(TGridEventType.geChangeCubeStructure);
            }
        }
        
        /// <summary>
        /// Full resync after the cube reconnects. Clear marks the control inactive, so
        /// UpdateCubeStructures recreates every measure. UpdateCellSet then creates and rebuilds a
        /// new cell set, and only after that is FActive copied from the cube.
        /// </summary>
        internal void DoReconnect()
        {
            Clear();
            FilteredHierarchiesClear();
            FilteredLevelsClear();

            UpdateCubeStructures();
            UpdateCellSet();
            FActive = Cube.Active;
            FMetadataGuid = Cube.FMetadataGuid;
        }

        /// <summary>
        /// HttpContext.Current is null outside an ASP.NET request, so this returns null in a
        /// desktop process.
        /// </summary>
        internal HttpContext Context { get { return HttpContext.Current; } }

        /// <summary>
        /// Builds a simple table for viewing the current cube data for the first hierarchy of the rows or columns axis and the visible measures
        /// </summary>
        /// <param name="isRowsData">True to use the rows axis, false to use the columns axis</param>
        /// <returns>A table containing the hierarchy members as rows and measure values as cells</returns>
        public DataTable GetOLAPData(bool isRowsData)
        {
            if (!Active)
                throw new Exception(RadarUtils.GetResStr("rsInactiveCube", FPreferredLang));

            if (isRowsData)
            {
                if ((FCellSet == null) || (FLayout.fRowAxis.Count == 0))
                    return null;
                else
                    return GetOLAPData(Engine.CreateCubeAddress(), FLayout.fRowAxis[0], FCellSet.FVisibleMeasures);
            }
            else
            {
                if ((FCellSet == null) || (FLayout.fColumnAxis.Count == 0))
                    return null;
                else
                    return GetOLAPData(Engine.CreateCubeAddress(), FLayout.fColumnAxis[0], FCellSet.FVisibleMeasures);
            }
        }


        /// <summary>
        /// Builds "rowLevels\columnLevels\visibleMeasures", with "|" between the names in each
        /// group. Example: row levels Year and Quarter, column level Region, visible measures Sales
        /// and Qty give "Year|Quarter\Region\Sales|Qty".
        /// </summary>
        private string GetCellSetCaption()
        {
            System.Text.StringBuilder res = new System.Text.StringBuilder();
            // The flag means "an item has already been written". A separator goes before every
            // item except the first, and a level with a null FLevel still counts as an item, so it
            // leaves an empty slot between separators.
            bool first = false;
            foreach (TCellsetLevel levelInfo in FCellSet.FRowLevels)
            {
                if (first)
                    res.Append("|");
                else
                    first = true;

                if (levelInfo.FLevel != null)
                    res.Append(levelInfo.FLevel.DisplayName);
            }
            first = false;
            res.Append("\\");
            foreach (TCellsetLevel levelInfo in FCellSet.FColumnLevels)
            {
                if (first)
                    res.Append("|");
                else
                    first = true;

                if (levelInfo.FLevel != null)
                    res.Append(levelInfo.FLevel.DisplayName);
            }
            first = false;
            res.Append("\\");
            // Only visible measures are listed, and the flag was reset above, so the measure group
            // starts without a leading "|".
            foreach (TMember m in Measures.Level.Members)
            {
                if (m.Visible)
                {
                    if (first)
                        res.Append("|");
                    else
                        first = true;
                    res.Append(m.DisplayName);
                }
            }

            return res.ToString();
            
        }



        /// <summary>
        /// Builds a simple table for a current cellset
        /// </summary>
        /// <returns>DataTable</returns>
        public DataTable GetOLAPData(DataTable table, Rectangle selection, TCellsetTableMode mode)
        {
            if (!Active)
                throw new Exception(RadarUtils.GetResStr("rsInactiveCube"));
            // IsInitialized is false while the table is inside its own BeginInit/EndInit, so the
            // table is wrapped here only when no caller has already opened that bracket.
            bool isInitialize = table.IsInitialized;
            if (isInitialize)
                table.BeginInit();

            table.Rows.Clear();
            table.Columns.Clear();

            // The three modes that lay out a full grid create their own columns. The other modes
            // write a caption into column 0 and a double into column 1 of the columns
            // InitCellsetTableColumns sets up.
            if ((mode != TCellsetTableMode.ctmSelectionOnly) && (mode != TCellsetTableMode.ctmWholeCellset) && (mode != TCellsetTableMode.ctmWholeCellsetExceptTotals))
                InitCellsetTableColumns(table);

            switch (mode)
            {
                // Leaves the table with its columns but no rows.
                case TCellsetTableMode.ctmNone: return table;
                case TCellsetTableMode.ctmSelectedCellColumn:
                    {
                        // Reads every data row of the column at selection.Left. Rows without a
                        // member, pager rows, and cells that are null or not numeric add no row.
                        for (int i = FCellSet.FFixedRows; i < FCellSet.RowCount; i++)
                        {
                            IDataCell c = (IDataCell)FCellSet.Cells(selection.Left, i);
                            IMemberCell m = c.RowMember;
                            if ((m != null) && (m.Member != null) && (!m.IsPager))
                                if ((c.Data != null) && (RadarUtils.IsNumeric(c.Data)))
                                {
                                    double v = Convert.ToDouble(c.Data);
                                    string cap = "";
                                    // Walks from the leaf member up to the root and prepends each
                                    // value, so the caption reads from root to leaf. Example:
                                    // parent "Europe", leaf "France" gives "Europe | France". The
                                    // same walk builds every caption below.
                                    for (; m != null; m = m.Parent)
                                    {
                                        if (!String.IsNullOrEmpty(cap))
                                        {
                                           cap = " | " + cap;
                                        }
                                        cap = m.Value + cap;
                                    }
                                    DataRow dr = table.NewRow();
                                    dr[0] = cap;
                                    dr[1] = v;
                                    table.Rows.Add(dr); 
                                }
                        }
                        break;
                    }

                case TCellsetTableMode.ctmSelectedCellRow:
                    {
                        // Mirror of the column case: it reads every data column of the row at
                        // selection.Top and takes captions from the column members.
                        for (int i = FCellSet.FFixedColumns; i < FCellSet.ColumnCount; i++)
                        {
                            IDataCell c = (IDataCell)FCellSet.Cells(i, selection.Top);
                            IMemberCell m = c.ColumnMember;
                            if ((m != null) && (m.Member != null) && (!m.IsPager))
                                if ((c.Data != null) && (RadarUtils.IsNumeric(c.Data)))
                                {
                                    double v = Convert.ToDouble(c.Data);
                                    string cap = "";
                                    for (; m != null; m = m.Parent)
                                    {
                                        if (!String.IsNullOrEmpty(cap))
                                        {
                                            cap = " | " + cap;
                                        }
                                        cap = m.Value + cap;
                                    }
                                    DataRow dr = table.NewRow();
                                    dr[0] = cap;
                                    dr[1] = v;
                                    table.Rows.Add(dr); 
                                }
                        }
                        break;
                    }

                case TCellsetTableMode.ctmSelectedCellNeighborsVertical:
                    {
                        // Lists the selected cell's row member and its siblings. Each sibling's
                        // member is added to the selected cell's address, and the value comes from
                        // Engine.GetCellValue rather than from the grid, so siblings not shown in
                        // the grid are read as well.
                        IDataCell c = (IDataCell)FCellSet.Cells(selection.Left, selection.Top);
                        IMemberCell m = c.RowMember;
                        if ((m != null) && (m.Member != null) && (!m.IsPager))
                        {
                            ICubeAddress ca = c.Address;
                            for (int i = 0; i < m.SiblingsCount; i++)
                            {
                                IMemberCell sibling = m.Siblings(i);
                                ca.AddMember(sibling.Member);
                                object data;
                                // A sibling adds a row only when the engine returns a value and
                                // that value is numeric.
                                if (Engine.GetCellValue(ca, out data) && RadarUtils.IsNumeric(data))
                                {
                                    double v = Convert.ToDouble(data);
                                    string cap = "";
                                    for (; sibling != null; sibling = sibling.Parent)
                                    {
                                        if (!String.IsNullOrEmpty(cap))
                                        {
                                            cap = " | " + cap;
                                        }
                                        cap = sibling.Value + cap;
                                    }
                                    DataRow dr = table.NewRow();
                                    dr[0] = cap;
                                    dr[1] = v;
                                    table.Rows.Add(dr); 
                                }
                            }
                        }
                        break;
                    }

                case TCellsetTableMode.ctmSelectedCellNeighborsHorizontal:
                    {
                        // Same as the vertical case, but it uses the selected cell's column member
                        // and its siblings.
                        IDataCell c = (IDataCell)FCellSet.Cells(selection.Left, selection.Top);
                        IMemberCell m = c.ColumnMember;
                        if ((m != null) && (m.Member != null) && (!m.IsPager))
                        {
                            ICubeAddress ca = c.Address;
                            for (int i = 0; i < m.SiblingsCount; i++)
                            {
                                IMemberCell sibling = m.Siblings(i);
                                ca.AddMember(sibling.Member);
                                object data;
                                if (Engine.GetCellValue(ca, out data) && RadarUtils.IsNumeric(data))
                                {
                                    double v = Convert.ToDouble(data);
                                    string cap = "";
                                    for (; sibling != null; sibling = sibling.Parent)
                                    {
                                        if (!String.IsNullOrEmpty(cap))
                                        {
                                            cap = " | " + cap;
                                        }
                                        cap = sibling.Value + cap;
                                    }
                                    DataRow dr = table.NewRow();
                                    dr[0] = cap;
                                    dr[1] = v;
                                    table.Rows.Add(dr); 
                                }
                            }
                        }
                        break;
                    }

                case TCellsetTableMode.ctmWholeCellset:
                    {
                        // Maps each grid column index to the table column that holds it, so that
                        // skipped pager columns leave no gaps. Example: FFixedColumns 2 and grid
                        // columns 2 to 5 with column 4 a pager give {2→1, 3→2, 5→3}.
                        Dictionary<int, int> Hashtable = new Dictionary<int, int>();                         
                        table.Columns.Add(new DataColumn(GetCellSetCaption(), typeof(string))); 
                        for (int i = FCellSet.FFixedColumns; i < FCellSet.ColumnCount; i++)
                        {
                            IMemberCell m = null;
                            if (FCellSet.FFixedRows > 0)
                                m = FCellSet.Cells(i, FCellSet.FFixedRows - 1) as IMemberCell;
                            string cap = ""; 
                            if ((m == null) || (!m.IsPager))
                            {
                                Hashtable.Add(i, table.Columns.Count);  
                                for (; m != null; m = m.Parent)
                                {
                                    if (!String.IsNullOrEmpty(cap))
                                    {
                                        cap = " | " + cap;
                                    }
                                    cap = m.Value + cap;
                                }
                                // A DataTable gives an empty column name a generated one, but a
                                // repeated non-empty caption makes Columns.Add throw
                                // DuplicateNameException.
                                table.Columns.Add(new DataColumn(cap, typeof(double)));
                            }
                        }
                        for (int i = FCellSet.FFixedRows; i < FCellSet.RowCount; i++)
                        {
                            DataRow dr = table.NewRow();  
                            IMemberCell m = null;
                            if (FCellSet.FFixedColumns > 0)
                            {
                                // The row caption comes from the last fixed column, the innermost
                                // row header. Pager rows add no table row.
                                m = FCellSet.Cells(FCellSet.FFixedColumns - 1, i) as IMemberCell;
                            }
                            string cap = ""; 
                            if ((m == null) || (!m.IsPager))
                            {
                                for (; m != null; m = m.Parent)
                                {
                                    if (!String.IsNullOrEmpty(cap))
                                    {
                                        cap = " | " + cap;
                                    }
                                    cap = m.Value + cap;
                                }
                                dr[0] = cap;
                                for (int j = FCellSet.FFixedColumns; j < FCellSet.ColumnCount; j++)
                                {
                                    int x;
                                    // Only columns recorded in the map are written, so pager
                                    // columns never reach the table.
                                    if (Hashtable.TryGetValue(j, out x))
                                    {
                                        IDataCell cc = FCellSet.Cells(j, i) as IDataCell; 
                                        IMemberCell mc = cc.ColumnMember; 
                                        // Numeric data is stored as a double; null or non-numeric
                                        // data becomes DBNull.
                                        if (!((cc == null) || (cc.Data == null) || (!RadarUtils.IsNumeric(cc.Data))))
                                            dr[x] = Convert.ToDouble(cc.Data); 
                                        else
                                            dr[x] = DBNull.Value;
                                    }
                                }
                                table.Rows.Add(dr); 
                            }
                        }
                        break;
                    }

                case TCellsetTableMode.ctmWholeCellsetExceptTotals:
                    {
                        Dictionary<int, int> Hashtable = new Dictionary<int, int>();                         
                        table.Columns.Add(new DataColumn(GetCellSetCaption(), typeof(string))); 
                        for (int i = FCellSet.FFixedColumns; i < FCellSet.ColumnCount; i++)
                        {
                            IMemberCell m = null;
                            if (FCellSet.FFixedRows > 0)
                                m = FCellSet.Cells(i, FCellSet.FFixedRows - 1) as IMemberCell;
                            // Unlike the whole-cellset mode, a column is kept only when it has a
                            // header member that is neither a total nor a pager. With no fixed
                            // rows, therefore, no data columns are made.
                            if ((m != null) && (!m.IsTotal) && (!m.IsPager))
                            {
                                Hashtable.Add(i, table.Columns.Count);
                                string cap = "";   
                                for (; m != null; m = m.Parent)
                                {
                                    if (!String.IsNullOrEmpty(cap))
                                    {
                                        cap = " | " + cap;
                                    }
                                    cap = m.Value + cap;
                                }
                                table.Columns.Add(new DataColumn(cap, typeof(double)));
                            }
                        }
                        for (int i = FCellSet.FFixedRows; i < FCellSet.RowCount; i++)
                        {
                            DataRow dr = table.NewRow();  
                            IMemberCell m = null;
                            if (FCellSet.FFixedColumns > 0)
                            {
                                m = FCellSet.Cells(FCellSet.FFixedColumns - 1, i) as IMemberCell;
                            }
                            // Rows need a row member that is not a total or a pager, so with no
                            // fixed columns the table gets no rows.
                            if ((m != null) && (!m.IsTotal) && (!m.IsPager))
                            {
                            string cap = "";  
                            for (; m != null; m = m.Parent)
                            {
                                if (!String.IsNullOrEmpty(cap))
                                {
                                    cap = " | " + cap;
                                }
                                cap = m.Value + cap;
                            }
                            dr[0] = cap;
                            for (int j = FCellSet.FFixedColumns; j < FCellSet.ColumnCount; j++)
                            {
                                int x;
                                if (Hashtable.TryGetValue(j, out x))
                                {
                                    IDataCell cc = FCellSet.Cells(j, i) as IDataCell; 
                                    IMemberCell mc = cc.ColumnMember;
                                    // Cells whose column member is a total or a pager are left
                                    // unset and keep the column default, which is DBNull here.
                                    if ((mc != null) && (!mc.IsTotal) && (!mc.IsPager))
                                    {
                                        if (!((cc == null) || (cc.Data == null) || (!RadarUtils.IsNumeric(cc.Data))))
                                            dr[x] = Convert.ToDouble(cc.Data);
                                        else
                                            dr[x] = DBNull.Value;
                                    }
                                }
                            }

                            table.Rows.Add(dr); 
                            }
                        }
                        break;
                    }

                case TCellsetTableMode.ctmSelectionOnly:
                    {
                        // A zero-sized selection is widened to one cell, so a single selected cell
                        // still gives one row and one value column.
                        if (selection.Height == 0)
                            selection.Height = 1;
                        if (selection.Width == 0)
                            selection.Width = 1;
                        table.Columns.Add(new DataColumn(GetCellSetCaption(), typeof(string))); 
                        for (int i = selection.Left; i < selection.Left + selection.Width; i++)
                        {
                            // Headers come from the last fixed row and the last fixed column, with
                            // no filtering of totals or pagers. Every selected cell gets a column
                            // or a row.
                            IMemberCell m = FCellSet.Cells(i, FCellSet.FFixedRows - 1) as IMemberCell;
                            string cap = "";  
                            for (; m != null; m = m.Parent)
                            {
                                if (!String.IsNullOrEmpty(cap))
                                {
                                    cap = " | " + cap;
                                }
                                cap = m.Value + cap;
                            }
                            table.Columns.Add(new DataColumn(cap, typeof(double)));
                        }
                        for (int i = selection.Top; i < selection.Top + selection.Height; i++)
                        {
                            DataRow dr = table.NewRow(); 
                            IMemberCell m = FCellSet.Cells(FCellSet.FFixedColumns - 1, i) as IMemberCell;
                            string cap = "";
                            for (; m != null; m = m.Parent)
                            {
                                if (!String.IsNullOrEmpty(cap))
                                {
                                    cap = " | " + cap;
                                }
                                cap = m.Value + cap;
                            }
                            dr[0] = cap;
                            for (int j = selection.Left; j < selection.Left + selection.Width; j++)
                            {
                                IDataCell cc = FCellSet.Cells(j, i) as IDataCell; 
                                if (!((cc == null) || (cc.Data == null) || (!RadarUtils.IsNumeric(cc.Data))))
                                    dr[j - selection.Left + 1] = Convert.ToDouble(cc.Data);
                                else
                                    dr[j - selection.Left + 1] = DBNull.Value;
                            }
                            table.Rows.Add(dr); 
                        }
                        break;
                    }
            }
            // Closes the BeginInit opened above, only when this method opened it.
            if (isInitialize)
                table.EndInit();
            return table;
        }



        /// <summary>
        /// Builds a simple table for viewing the current cube data for the provided dimesion and measure 
        /// </summary>
        /// <param name="rootAddress">The cube address the data is taken for</param>
        /// <param name="axis">THierarchy class instance</param>
        /// <param name="measures">List of measures. If the paramater is null thenvthe only measure cube address is used/</param>
        /// <returns>A table containing the provided dimesion as rows and measure value as cells</returns>
        internal DataTable GetOLAPData(ICubeAddress rootAddress, THierarchy axis, List<TMeasure> measures)
        {
            if (!Active)
                throw new Exception(RadarUtils.GetResStr("rsInactiveCube", FPreferredLang));
            TEvaluator e = new TEvaluator(this, rootAddress);
            TMembers useMembers = null;
            // A hierarchy that rootAddress already fixes to a member is expanded one step: the
            // member's children, or FNextLevelChildren when it has none. The loop does not break,
            // so the last level of that hierarchy found in the address decides. An undetermined
            // hierarchy is initialized and its first level's members are used.
            bool determinedHierarchy = e.IsHierarchyDetermined(axis);
            if (determinedHierarchy)
            {
                for (int i = 0; i < rootAddress.LevelsCount; i++)
                    if (rootAddress.Levels(i).Hierarchy == axis)
                    {
                        TMember m = rootAddress.Members(i);
                        if (m.Children.Count > 0)
                        {
                            useMembers = m.Children;
                        }
                        else
                        {
                            useMembers = m.FNextLevelChildren;
                        }
                    }
            }
            else
            {
                axis.InitHierarchy(1);
                useMembers = axis.Levels[0].Members;
            }

            DataTable res = new DataTable();
            // No members gives an empty table without any columns.
            if (useMembers == null || useMembers.Count == 0) return res;

            // Works on a clone with the first member added, so the address has a level for the
            // axis before the columns are made from its levels. The evaluator is recreated for
            // that address.
            ICubeAddress address = rootAddress.Clone();
            address.AddMember(useMembers[0]);
            e = new TEvaluator(this, address);

            //1. create table columns for dimesnions and measures
            if (measures == null)
            {
                // A null measure list falls back to the address's own measure. If that measure is
                // also missing, the empty table is returned.
                measures = new List<TMeasure>(1);
                if (address.Measure != null) measures.Add(address.Measure);
            }
            if (measures.Count == 0) return res;

            for (int j = 0; j < address.LevelsCount; j++)
            {
                res.Columns.Add(new DataColumn(address.Levels(j).DisplayName));
            }

            foreach (TMeasure m in measures)
            {
                res.Columns.Add(new DataColumn(m.DisplayName, typeof(double)));
            }

            // For each member, the address is given that member, each level column takes the
            // address member's DisplayName, and each measure is set on the address in turn and
            // evaluated. A null value becomes DBNull.
            foreach (TMember m in useMembers)
            {
                address.AddMember(m);
                DataRow dr = res.NewRow();
                for (int j = 0; j < address.LevelsCount; j++)
                {
                    dr[j] = address.Members(j).DisplayName;
                }
                for (int j = 0; j < measures.Count; j++)
                {
                    TMeasure measure = measures[j];
                    address.Measure = measure;
                    object value = e.GetValue(address);
                    dr[j + address.LevelsCount] = (value == null) ? DBNull.Value : value;
                }
                res.Rows.Add(dr);
            }
            return res;
        }
        
        /// <summary>
        /// Builds a simple table for viewing the current cube data for the provided dimesion and measure 
        /// </summary>
        /// <param name="dataHierarchy">THierarchy class instance</param>
        /// <param name="valueMeasure">TMeasure class instance</param>
        /// <returns>A table containing the provided dimesion as rows and measure value as cells</returns>
        public DataTable GetOLAPData(THierarchy dataHierarchy, TMeasure valueMeasure, ICubeAddress FilterAddress)
        {
            if (!Active)
                throw new Exception(RadarUtils.GetResStr("rsInactiveCube", FPreferredLang));
            TMembers useMembers = null;
            DataTable res = new DataTable();
            ICubeAddress addr = FilterAddress == null ? Engine.CreateCubeAddress() : FilterAddress.Clone();

            TEvaluator e = new TEvaluator(this, addr);
            bool determinedHierarchy = e.IsHierarchyDetermined(dataHierarchy);
            // A hierarchy fixed by the address is expanded one step to its member's children, or
            // FNextLevelChildren when it has none, and the search stops at the first match.
            // Otherwise the first level's members are used, without calling InitHierarchy.
            if (determinedHierarchy)
            {
                for (int i = 0; i < addr.LevelsCount; i++)
                    if (addr.Levels(i).Hierarchy == dataHierarchy)
                    {
                        TMember m = addr.Members(i);
                        if (m.Children.Count > 0)
                        {
                            useMembers = m.Children;
                        }
                        else
                            useMembers = m.FNextLevelChildren;
                        break; //Found
                    }
            }
            else
            {
                useMembers = dataHierarchy.Levels[0].Members;
            }

            //1. create table columns for dimesnions and measures
            if (useMembers == null || useMembers.Count == 0) return res;

            // The first column is named after the level of the first listed member.
            DataColumn dc = new DataColumn(useMembers[0].Level.DisplayName, typeof(string));
            res.Columns.Add(dc);

            dc = new DataColumn(valueMeasure.DisplayName, typeof(double));
            res.Columns.Add(dc);

            addr.Measure = valueMeasure;
            foreach (TMember m in useMembers)
            {
                // Invisible members add no row.
                if (m.Visible != true)
                    continue;
                addr.AddMember(m);
                DataRow dr = res.NewRow();
                dr[0] = m.DisplayName;
                object v = e.GetValue(addr);
                // Values that are null or not numeric become DBNull, so the double column only
                // receives numbers.
                dr[1] = (v == null) || !RadarUtils.IsNumeric(v) ? DBNull.Value : v;
                res.Rows.Add(dr);
            }
            return res;
        }
        
        #region Styles

        bool fStylesEnabled = true;

        #endregion

        bool fAllowDrilling = true;

        #region Paging params

        /// <summary>
        /// Allows organizing a hierarchy page view in the OLAP Slice table.
        /// </summary>
        [DefaultValue(false), NotifyParentProperty(true), Description("Allows organizing a hierarchy page view in the OLAP Slice table."), Category("Appearance")]
        public bool AllowPaging
        {
            get { return fAllowPaging; }
            set
            {
                if (fAllowPaging != value)
                {
                    fAllowPaging = value;
                    InvalidateLevelsPageState();
                    if (CellSet != null) CellSet.Rebuild();
                    OnPropertyNameChanged("AllowPaging");
                }
            }
        }

        /// <summary>
        /// Determines the number of lines in a "hierarchy page" by default.
        /// </summary>
        [DefaultValue(__LINES_IN_PAGE), Description("Determines the number of lines in a \"hierarchy page\" by default."), Category("Appearance")]
        public int LinesInPage
        {
            get { return fLinesInPage; }
            set
            {
                // The value is compared before it is clamped, so setting 3 while the value is
                // already 5 still stores 5, rebuilds and notifies. Any value under 5 is stored as
                // 5.
                if (fLinesInPage != value)
                {
                    value = Math.Max(5, value);
                    fLinesInPage = value;
                    InvalidateLevelsPageState();
                    if (CellSet != null) CellSet.Rebuild();
                    OnPropertyNameChanged("LinesInPage");
                }
            }
        }
        #endregion

        #region Details params


        int fMaxRowsInGrid = 5000;

        int fMaxColumnsInGrid = 1000;

        #endregion
    }
    #endregion
}
