/*
 * A WinForms control that shows one table of the cube editor as a movable box: a caption bar with
 * the table name, a top-down list of items and a status strip whose drop-down adds calculated
 * hierarchies and measures. The second constructor binds the box to the editor, the shared table
 * collection and the source table. FillItems then builds the list, and RefreshItemsData links each
 * column item to a matching cube hierarchy or measure. Each location change repositions the
 * anchors of items that have any and records the box position in the cube. The fact-table flag is
 * held in the shared collection, so marking one table clears the previous one and recolours the
 * captions.
 */
namespace SydeMex.WinForms.Desktop
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    using SydeMex.Common;
    using System.ComponentModel;
    using SydeMex.WinForms.Properties;

    /// <summary>
    /// Enumerating the control walks the items of its inner list, which is how PresentAnyMeasure
    /// and other callers visit them.
    /// </summary>
    internal class TCubeTable : UserControl, IEnumerable<TRadarListItem>
    {
        /// <summary>
        /// Source table; its columns become the first items of the list, in column order, and its
        /// TableName ties row-calculated measures and hierarchies to this box.
        /// </summary>
        private GenericDataTable FDataTable;
        internal bool ItsRecommeded;
        private bool FItsOutSider;
        private TCubeEditor FCubeEditor;
        private TCubeTables FCubeTables;
        /// <summary>
        /// While false, RefreshItemsData(true) stops after relinking column items; a completed full
        /// pass resets it to false.
        /// </summary>
        private bool FWasChanged;
        private bool FLearningMode;
        private TOLAPCube FCube;
        /// <summary>
        /// Press position inside the caption or label; the move handler subtracts it from the
        /// current position to get the drag offset.
        /// </summary>
        private Point pStartDragPoint;
        private IContainer components;
        private Panel pnCaption;
        private Label lbCaption;
        private TRadarList tRadarList1;
        private TRadarListItem tRadarListItem1;
        private TRadarListItem tRadarListItem4;
        private StatusStrip ssHelp;
        private ToolStripDropDownButton tdbAddNew;
        private Panel pnBack;
        private ToolStripMenuItem miHierarchy;
        private ToolStripMenuItem miMeasure;
        private ToolStripMenuItem miHierarchyDT;

        /// <summary>
        /// When true, the list and status strip are greyed and disabled; the caption text stays
        /// black for the fact table in both states, otherwise it is light grey when true and white
        /// when false.
        /// </summary>
        internal bool ItsOutSider
        {
            get { return FItsOutSider; }

            set
            {
                FItsOutSider = value;

                if (FItsOutSider)
                {
                    this.RadarList.BackColor = Color.LightGray;
                    this.RadarList.Enabled = false;

                    if (ItsFactTable)
                        this.lbCaption.ForeColor = Color.Black;
                    else
                        this.lbCaption.ForeColor = Color.LightGray;

                    ssHelp.Enabled = false;
                }
                else
                {
                    RadarList.BackColor = Color.White;

                    if (ItsFactTable)
                        lbCaption.ForeColor = Color.Black;
                    else
                        lbCaption.ForeColor = Color.White;

                    RadarList.Enabled = true;
                    ssHelp.Enabled = true;
                }
            }
        } // property ItsOutSider


        public GenericDataTable DataTable { get { return FDataTable; } }

        public bool WasChanged { get { return FWasChanged; } set { FWasChanged = value; } }

        public bool LearningMode { get { return FLearningMode; } set { FLearningMode = value; } }

        public StatusStrip StatusStrip
        {
            get
            {
                return ssHelp;
            }
        }

        public TCubeTables CubeTables { get { return FCubeTables; } }

        private Size MeasureWidthItems = new Size(50, 10);
        private TAnchorCollectionBase _anchors = new TAnchorCollectionBase();

        #region Constructor
        /// <summary>
        /// InitializeComponent must run before ItsOutSider is set, because that setter touches the
        /// list, label and status strip it creates.
        /// </summary>
        public TCubeTable()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw |
                     ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);

            InitializeComponent();

            // FCubeTables is still null here, so ItsFactTable reads false and the caption text
            // turns white.
            ItsOutSider = false;

            ItsRecommeded = true; 
        }

        /// <summary>
        /// The editor must already hold a Cube; it is cached in FCube before FillItems, which reads
        /// its measures and dimensions. One paint handler is shared by the control, caption and
        /// list.
        /// </summary>
        public TCubeTable(TCubeEditor ce, TCubeTables cts, GenericDataTable ADataTable)
            : this()
        {
            this.WasChanged = false;

            FCubeEditor = ce;
            FCubeTables = cts;
            FDataTable = ADataTable;
            this.FCube = FCubeEditor.Cube;

            this.Paint += new PaintEventHandler(TCubeTable_Paint);
            this.pnCaption.Paint += new PaintEventHandler(TCubeTable_Paint);
            this.RadarList.Paint += new PaintEventHandler(TCubeTable_Paint);

            // The caption text is also the value TableName returns; the final minimum width is the
            // larger of label and control widths.
            lbCaption.Text = ADataTable.TableName;
            MinimumSize = new Size(lbCaption.Width, Height);

            this.MinimumSize = new Size(Math.Max(this.lbCaption.Width, this.Width), this.Height);

            this.FillItems();

            this.LocationChanged += (DoLocationChanged);
            // Each hover over the status strip rebuilds both hierarchy sub-menus, so they list the
            // cube's current dimensions.
            this.ssHelp.MouseEnter += (DoMouseEnterSS);
            miMeasure.Click += (DoClickMeasure);

            miHierarchyDT.Text = RadarUtils.GetResStr("d_edNewCalculatedHierDateTime");
        }

        /// <summary>
        /// The clicked entry's Tag is a dimension, or null for the new-dimension entry; either is
        /// passed to the manager with this table.
        /// </summary>
        private void DoClickTask(object sender, EventArgs e)
        {
            TCubeDimension aDim = (sender as ToolStripMenuItem).Tag as TCubeDimension;
            FCubeEditor.Manager.NewCalculatedHier(FCubeEditor, new TManagerArgs(this, aDim));
        }

        /// <summary>
        /// The date-time item is added to the list before the hierarchy exists, so the manager
        /// receives it as the owner of the new hierarchy.
        /// </summary>
        private void DoClickLine(object sender, EventArgs e)
        {
            TCubeDimension dim = (sender as ToolStripMenuItem).Tag as TCubeDimension;
            TRadarListItemDataTime NewItem = new TRadarListItemDataTime(this.FCubeEditor, this.RadarList, this);
            this.RadarList.Add(NewItem);
            NewItem.BIMembersTypeSet = TDefMembers.GetDefaultSet();

            TCubeHierarchy Hierarchy = null;
            // A null Tag means the "create in new dimension" entry was chosen, so a new dimension
            // is requested. If that gives no dimension, the new item is taken away again and the
            // method stops before a hierarchy is attached.
            if (dim == null)
                dim = FCubeEditor.Manager.AddNewDimQuery(sender, new TManagerArgs(RadarUtils.GetResStr("d_edNewDimension")));

            if (dim == null)
            {
                this.RadarList.Remove(NewItem);
                return;
            }

            Hierarchy = FCubeEditor.Manager.AddHierTIMEToOLDDim(FCubeEditor, new TManagerArgs(NewItem, dim));

            NewItem.Hierarchy = Hierarchy;
            NewItem.SetItemType();

            // Counts items flagged as date-time emulators, then subtracts one. Example: for table
            // Sales, a count of 2 gives j = 1 and text "Sales 1"; a count of 0 or 1 gives just
            // "Sales".
            int j = 0;
            foreach (TRadarListItem Item in this.RadarList)
            {
                if (Item.DateTimeEmulator)
                    j++;
            }

            j--;
            if (j > 0)
            {
                NewItem.Text = string.Format("{0} {1}", this.TableName, j);
            }
            else
            {
                NewItem.Text = this.TableName;
            }
            FCubeEditor.CubeTables.FocusedListItem = NewItem;
        }

        private void DoMouseEnterSS(object sender, EventArgs e)
        {
            // The menu object is only a helper for adding entries to the existing drop-downs.
            TContextMenu Menu = new TContextMenu();

            fillDropDownList(Menu, miHierarchy, new EventHandler(DoClickTask));
            fillDropDownList(Menu, miHierarchyDT, new EventHandler(DoClickLine));
            // A measure can be added only on the fact table, or on any table while no fact table
            // is set.
            miMeasure.Enabled = ((FCubeEditor.CubeTables.FactTable == this) || FCubeEditor.CubeTables.FactTable == null);
        }

        /// <summary>
        /// Clears the sub-menu, adds one entry per cube dimension tagged with that dimension, adds
        /// a separator only when at least one dimension exists, then adds the new-dimension entry
        /// with a null tag.
        /// </summary>
        private void fillDropDownList(TContextMenu a_menu, ToolStripMenuItem a_toolStripMenuItem, EventHandler a_eventHadler)
        {
            a_toolStripMenuItem.DropDown.Items.Clear();

            foreach (TCubeDimension Item in FCube.Dimensions)
            {
                a_menu.AddDrop(a_toolStripMenuItem, Item.DisplayName, a_eventHadler, Item, "FolderDimen", Color.White);
            }

            if (FCube.Dimensions.Count > 0)
            {
                a_toolStripMenuItem.DropDown.Items.Add(new ToolStripSeparator());
            }

            a_menu.AddDrop(a_toolStripMenuItem, RadarUtils.GetResStr("d_edCreateInNewDim"), a_eventHadler,
                null, TCommon.GetResBitmap("NewDocument"), Color.White);
        }

        /// <summary>
        /// After the manager adds the measure, a table becomes the fact table if none was set yet.
        /// </summary>
        private void DoClickMeasure(object sender, EventArgs e)
        {
            FCubeEditor.Manager.NewCalculatedMeas(FCubeEditor, new TManagerArgs(this));

            if (FCubeEditor.CubeTables.FactTable == null)
                ItsFactTable = true;
        }

        /// <summary>
        /// Draws a blue frame only for the fact table. The frame follows the clip rectangle of
        /// whichever control raised the event, shrunk by one pixel so its right and bottom edges
        /// stay inside it.
        /// </summary>
        private void TCubeTable_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
            r = e.ClipRectangle;

            if (FCubeTables != null && FCubeTables.FactTable == this)
            {
                r.Height--;
                r.Width--;

                g.DrawRectangle(DrawCaches.GetPen(Color.Blue), r);
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// True lets each item size to its content. False keeps each item's current height,
        /// stretches it to the list width, and suspends layout so the list is arranged once at the
        /// end. Every control in the list is cast to TRadarListItem.
        /// </summary>
        internal void AutoSizing(bool AEnabled)
        {
            if (AEnabled)
            {
                foreach (var C in tRadarList1.Controls)
                {
                    ((Control)C as TRadarListItem).AutoSize = true;
                }
            }
            else
            {
                this.tRadarList1.SuspendLayout();

                foreach (var C in tRadarList1.Controls)
                {
                    TRadarListItem Item = ((Control)C as TRadarListItem);
                    Size s = Item.Size;
                    Item.AutoSize = false;
                    Item.Height = s.Height;
                    Item.Width = this.tRadarList1.Width;
                }
                tRadarList1.ResumeLayout(false);
                tRadarList1.PerformLayout();
            }
        }

        /// <summary>
        /// Reruns the location handling without moving the box, so anchors and the stored position
        /// can be refreshed.
        /// </summary>
        internal void RefreshLocation()
        {
            DoLocationChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// For each item with anchors, builds a zero-height strip as wide as the box at the item's
        /// vertical position in parent coordinates. Example: box Top 100, back panel Top 24, item
        /// Top 21 gives Y = 145.
        /// </summary>
        private void DoLocationChanged(object sender, EventArgs e)
        {
            bool ItsHand = true;

            foreach (var C in tRadarList1.Controls)
            {
                TRadarListItem OL = ((Control)C as TRadarListItem);
                if (OL.Anchors.Count > 0)
                {
                    Rectangle SEG = new Rectangle(0, 0, this.Width, this.Height);
                    SEG.Y += this.Top + OL.Top + tRadarList1.Parent.Top;
                    SEG.X = this.Left;
                    SEG.Width = this.Width;
                    SEG.Height = 0;
                    TRectUsial r = new TRectUsial(SEG);

                    for (int i = 0; i < OL.Anchors.Count; i++)
                    {
                        OL.Anchors[i].SetPlace(r);
                    }
                }
            }

            // Stores the location under the table name; ItsHand is true here, so every location
            // change sets HandPlaced.
            FCube.CubeTablePositions.UpdatePos(this.TableName, this.Location);
            FCube.CubeTablePositions.HandPlaced |= ItsHand;
        }

        /// <summary>
        /// Order matters: column items come first so item i matches column i, which
        /// RefreshItemsData relies on; row-calculated measures of this table follow, then
        /// row-calculated hierarchies.
        /// </summary>
        internal Size FillItems()
        {
            Size Result = new Size();
            this.tRadarList1.Clear();

            foreach (GenericDataColumn ACol in FDataTable.Columns)
            {
                TRadarListItem NewItem = new TRadarListItem(FCubeEditor, tRadarList1, ACol, this);
                this.RadarList.Add(NewItem);
            }
            
            foreach (TCubeMeasure Measure in FCube.Measures)
            {
                if (Measure.CalculatedByRows && Measure.FDataTable == FDataTable.TableName)
                {
                    TRadarListItem NewItem = new TRadarListItem(FCubeEditor, tRadarList1, null, this);
                    NewItem.Measure = Measure;

                    NewItem.Text = Measure.DisplayName;
                    this.RadarList.Add(NewItem);
                }
            }

            foreach (var Dim in FCube.Dimensions)
            {
                foreach (TCubeHierarchy Item in Dim.Hierarchies)
                {
                    if (Item.CalculatedByRows && Item.FDataTable == FDataTable.TableName)
                    {
                        // A non-year hierarchy gets a date-time item, added only if no item
                        // already shows its display field; a year hierarchy always gets a plain
                        // item. An empty display field gets a generated name, which is written
                        // back to the hierarchy.
                        if (Item.BIMembersType != TDefMembers.tYear)
                        {
                            if (!this.RadarList.ContainsField(Item.FDisplayField))
                            {
                                TRadarListItemDataTime NewItem = new TRadarListItemDataTime(FCubeEditor, tRadarList1, this);
                                NewItem.Hierarchy = Item;

                                if (String.IsNullOrEmpty(Item.FDisplayField))
                                    Item.FDisplayField = TCubeManager.GetNewFieldName(this);

                                NewItem.Text = Item.FDisplayField;
                                NewItem.SetItemType();
                                this.RadarList.Add(NewItem);
                            }
                        }
                        else
                        {
                            TRadarListItem NewItem = new TRadarListItem(FCubeEditor, tRadarList1, null, this);
                            NewItem.Hierarchy = Item;

                            if (String.IsNullOrEmpty(Item.FDisplayField))
                                Item.FDisplayField = TCubeManager.GetNewFieldName(this);

                            NewItem.Text = Item.FDisplayField;
                            this.RadarList.Add(NewItem);
                        }
                    }
                }
            }

            RefreshItemsData(true);
            return Result;
        }

        /// <summary>
        /// Pairs column i with item i. For each column it searches hierarchies of this table,
        /// skipping named sets, and the first match stops the search. A row-calculated non-year
        /// hierarchy matches by display field and yields its date-time hierarchy; any other matches
        /// when both the item's column and the display field equal the column name.
        /// </summary>
        internal void RefreshItemsData(bool AifNeed)
        {
            int I;
            TRadarListItem Item;

            I = 0;
            foreach (GenericDataColumn ACol in FDataTable.Columns)
            {
                Item = tRadarList1.Item(I++);
                TCubeHierarchy FHier = null;

                // The measure lookup runs for every column but is used only when no hierarchy
                // matched.
                TCubeMeasure FMeas = FCube.Dimensions.FindByMeasure(this.FDataTable.TableName, ACol.ColumnName);

                foreach (TCubeDimension d in FCube.Dimensions)
                {
                    foreach (TCubeHierarchy d1 in d.Hierarchies)
                    {
                        if (d1.Origin != THierarchyOrigin.hoNamedSet
                            && d1.FDataTable == FDataTable.TableName)
                        {
                            if (d1.CalculatedByRows)
                            {
                                if (d1.BIMembersType != TDefMembers.tYear
                                    && d1.DisplayField == ACol.ColumnName)
                                {
                                    FHier = TCubeManager.GetDateTimeHierarchyFor(d1);
                                    break;
                                }
                            }
                            else
                            {
                                if (Item.DataColumn != null
                                    && Item.DataColumn.ColumnName == ACol.ColumnName
                                    && d1.DisplayField == ACol.ColumnName)
                                {
                                    FHier = d1;
                                    break;
                                }
                            }
                        }
                    }

                    if (FHier != null)
                        break;
                }

                object FOld = null;

                if (Item != null)
                {
                    FOld = Item.Data;
                    if (FHier != null)
                    {
                        // A non-year hierarchy is replaced by its year hierarchy when that one
                        // lists it among its children or its dimension contains it; non-null field
                        // types on the year hierarchy become DateTime.
                        if (FHier.BIMembersType != TDefMembers.tYear)
                        {
                            TCubeHierarchy OldH = TCubeManager.GetDateTimeHierarchyFor(FHier);

                            if (OldH != null && OldH.BIMembersType == TDefMembers.tYear)
                            {
                                if (OldH.ChildrenList.Contains(FHier) 
                                    || OldH.Dimension.Hierarchies.Contains(FHier))
                                {
                                    if (OldH.IDFieldType != null)
                                        OldH.IDFieldType = typeof(DateTime);

                                    if (OldH.DisplayFieldType != null)
                                        OldH.DisplayFieldType = typeof(DateTime);

                                    FHier = OldH;
                                }
                            }
                        }

                        Item.Hierarchy = FHier;
                    }
                    else if (FMeas != null)
                    {
                        Item.Measure = FMeas;
                    }

                    // An item whose Tag is a bool has its hierarchy, measure and tag cleared, even
                    // if a link was just set above.
                    if (Item.Tag is bool)
                    {
                        Item.Hierarchy = null;
                        Item.Measure = null;
                        Item.Tag = null;
                    }

                    // Item.Data is compared by reference, so only a change of the object itself
                    // triggers a repaint.
                    if (Item.Data != FOld)
                        Item.Invalidate();
                }
            }

            // With AifNeed true and nothing changed, only column items are refreshed.
            if (AifNeed && (!this.FWasChanged))
                return;

            bool ItsInvalidate = false;
            for (int j = tRadarList1.ItemsCount - 1; j >= I; j--)
            {
                Item = tRadarList1.Item(j);
                ItsInvalidate |= (Item.Tag is bool);
                if (Item.Tag is bool)
                {
                    tRadarList1.RemoveItem(j);
                }
            }

            if (ItsInvalidate)
            {
                this.Height = this.Height;
            }

            // Items first size to their content, then are fixed at their height and stretched to
            // the list width.
            this.AutoSizing(true);
            this.AutoSizing(false);
            this.FWasChanged = false;
        }

        /// <summary>
        /// A mouse press on any item makes it the focused item of the shared collection.
        /// </summary>
        internal void MouseItemDown(object sender, TEventMouseItemDownArgs arg)
        {
            TRadarListItem it = sender as TRadarListItem;

            if (it != null)
                this.FCubeTables.FocusedListItem = it;
        }
        #endregion

        #region Properties
        internal TAnchorCollectionBase Anchors
        {
            get { return _anchors; }
        }

        public string TableName { get { return this.lbCaption.Text; } set { this.lbCaption.Text = value; } }

        /// <summary>
        /// Reads true only while the shared collection names this box as its fact table. The setter
        /// needs FCubeTables to be set.
        /// </summary>
        public bool ItsFactTable
        {
            get { return FCubeTables != null && FCubeTables.FactTable == this; }

            set
            {
                if (value)
                {
                    if (FCubeTables._FactTable != null && FCubeTables._FactTable != this)
                    {
                        // The previous fact table's setter runs with false, which also resets
                        // ItsOutSider on every table before this one takes the role.
                        FCubeTables._FactTable.ItsFactTable = false;
                        FCubeTables.CubeEditor.Cube.FactTableName = String.Empty;
                    }

                    FCubeTables.CubeEditor.Cube.FactTableName = this.TableName;
                    FCubeTables._FactTable = this;
                    pnCaption.BackColor = Color.Yellow;
                    lbCaption.ForeColor = Color.Black;

                    // Outside an update process, outsider marks are then cleared through the
                    // collection and the manager is notified.
                    TCubeTables.SetOutSidersForFactTable(this);

                    if (!FCubeTables.UpdateProcess)
                    {
                        FCubeTables.RemoveAllFromOutSiders();

                        FCubeEditor.Manager.AfterManaring(this, new TEventAfterManageringArgs());
                    }
                }
                else
                {
                    // Clearing the flag blanks the collection's fact table without checking that
                    // it was this box.
                    FCubeTables._FactTable = null;
                    pnCaption.BackColor = Color.Blue;

                    if (ItsOutSider)
                        lbCaption.ForeColor = Color.White;
                    else
                        lbCaption.ForeColor = Color.LightGray;

                    foreach (TCubeTable NewCT in CubeTables)
                    {
                        NewCT.ItsOutSider = false;
                    }
                }
            }
        }

        internal TRadarList RadarList { get { return tRadarList1; } }
        #endregion

        #region Mouse
        /// <summary>
        /// Bringing the box to front keeps it drawn above the others while it is dragged.
        /// </summary>
        private void pnCaption_MouseDown(object sender, MouseEventArgs e)
        {
            pStartDragPoint = e.Location;
            this.BringToFront();
        }

        /// <summary>
        /// Example: pressed at (10,5) and now at (14,8), the box moves by (4,3). The caption moves
        /// with the box, so the pointer keeps its offset to it. The whole parent and the old
        /// rectangle are invalidated. Status help refreshes on every move, with or without a
        /// pressed button.
        /// </summary>
        private void pnCaption_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point p = e.Location;

                p = p - new Size(pStartDragPoint);
                Rectangle slfR = new Rectangle(this.Location, this.Size);

                this.Left += p.X;
                this.Top += p.Y;
                this.Parent.Invalidate();
                this.Parent.Invalidate(slfR);
            }

            FCubeEditor.RefreshStatusHelp(this, null);
        }

        /// <summary>
        /// ARU arrives with Top measured inside the list and leaves in parent coordinates, spanning
        /// the box width. Top is shifted by the box, back panel and list offsets, and Bottom is
        /// then set from the shifted Top plus ARU.Height.
        /// </summary>
        internal void SetRectByItem(ref TRectUsial ARU)
        {
            ARU.Left = this.Left;
            ARU.Right = this.Right;
            ARU.Top += this.Top + tRadarList1.Parent.Top + tRadarList1.Top;
            ARU.Bottom = ARU.Top + ARU.Height;
        }
        #endregion

        #region IEnumerable<TRadarListItem> Members
        /// <summary>
        /// Index into the inner list; column items occupy the first indices, in column order.
        /// </summary>
        internal TRadarListItem Items(int index)
        {
            return tRadarList1.Item(index);
        }

        internal void Add(TRadarListItem AItem)
        {
            tRadarList1.Add(AItem);
        }

        private void pnBack_MouseDown(object sender, MouseEventArgs e)
        {
            pStartDragPoint = e.Location;
        }

        private void pnBack_MouseMove(object sender, EventArgs e)
        {
            Point s = Control.MousePosition;
        }

        /// <summary>
        /// Matches on item text, not on the bound data column.
        /// </summary>
        internal TRadarListItem FindColumn(string p)
        {
            return tRadarList1.FindItemWithText(p);
        }

        /// <summary>
        /// Both enumerators delegate to the list's generic enumerator.
        /// </summary>
        IEnumerator<TRadarListItem> IEnumerable<TRadarListItem>.GetEnumerator()
        {
            return ((IEnumerable<TRadarListItem>)tRadarList1).GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return ((IEnumerable<TRadarListItem>)tRadarList1).GetEnumerator();
        }

        #endregion

        internal void Remove(TRadarListItem AItem)
        {
            tRadarList1.Remove(AItem);
        }

        /// <summary>
        /// Returns true at the first item linked to a measure; an empty list gives false.
        /// </summary>
        internal bool PresentAnyMeasure()
        {
            foreach (TRadarListItem Item in this)
            {
                if (Item.Measure != null)
                    return true;
            }
            return false;
        }

        #region Visual
        /// <summary>
        /// Disposes the designer container before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the caption panel docked at the top, the status strip with the three-entry
        /// add-new drop-down, and the back panel filling the rest with the top-down item list.
        /// Caption panel and label share the drag handlers. The two designer items are in the list
        /// until FillItems calls Clear.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TCubeTable));
            this.pnCaption = new System.Windows.Forms.Panel();
            this.lbCaption = new System.Windows.Forms.Label();
            this.ssHelp = new System.Windows.Forms.StatusStrip();
            this.tdbAddNew = new System.Windows.Forms.ToolStripDropDownButton();
            this.miHierarchy = new System.Windows.Forms.ToolStripMenuItem();
            this.miHierarchyDT = new System.Windows.Forms.ToolStripMenuItem();
            this.miMeasure = new System.Windows.Forms.ToolStripMenuItem();
            this.pnBack = new System.Windows.Forms.Panel();
            this.tRadarList1 = new SydeMex.WinForms.Desktop.TRadarList();
            this.tRadarListItem1 = new SydeMex.WinForms.Desktop.TRadarListItem();
            this.tRadarListItem4 = new SydeMex.WinForms.Desktop.TRadarListItem();
            this.pnCaption.SuspendLayout();
            this.ssHelp.SuspendLayout();
            this.pnBack.SuspendLayout();
            this.tRadarList1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnCaption
            // 
            this.pnCaption.AutoSize = true;
            this.pnCaption.BackColor = System.Drawing.Color.Blue;
            this.pnCaption.Controls.Add(this.lbCaption);
            this.pnCaption.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnCaption.Location = new System.Drawing.Point(0, 0);
            this.pnCaption.Margin = new System.Windows.Forms.Padding(1);
            this.pnCaption.MinimumSize = new System.Drawing.Size(25, 10);
            this.pnCaption.Name = "pnCaption";
            this.pnCaption.Padding = new System.Windows.Forms.Padding(5);
            this.pnCaption.Size = new System.Drawing.Size(105, 24);
            this.pnCaption.TabIndex = 0;
            this.pnCaption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnCaption_MouseDown);
            this.pnCaption.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnCaption_MouseMove);
            // 
            // lbCaption
            // 
            this.lbCaption.AutoSize = true;
            this.lbCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.lbCaption.ForeColor = System.Drawing.SystemColors.Window;
            this.lbCaption.Location = new System.Drawing.Point(5, 5);
            this.lbCaption.Margin = new System.Windows.Forms.Padding(1);
            this.lbCaption.MinimumSize = new System.Drawing.Size(10, 10);
            this.lbCaption.Name = "lbCaption";
            this.lbCaption.Size = new System.Drawing.Size(60, 13);
            this.lbCaption.TabIndex = 0;
            this.lbCaption.Text = "lbCaption";
            this.lbCaption.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pnCaption_MouseDown);
            this.lbCaption.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pnCaption_MouseMove);
            // 
            // ssHelp
            // 
            this.ssHelp.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.ssHelp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tdbAddNew});
            this.ssHelp.Location = new System.Drawing.Point(0, 72);
            this.ssHelp.Name = "ssHelp";
            this.ssHelp.ShowItemToolTips = true;
            this.ssHelp.Size = new System.Drawing.Size(105, 22);
            this.ssHelp.TabIndex = 2;
            this.ssHelp.Text = "statusStrip1";
            // 
            // tdbAddNew
            // 
            this.tdbAddNew.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.tdbAddNew.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miHierarchy,
            this.miHierarchyDT,
            this.miMeasure});
            this.tdbAddNew.Image = global::SydeMex.WinForms.Properties.ResourcesImages.Calculator;
            this.tdbAddNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tdbAddNew.Name = "tdbAddNew";
            this.tdbAddNew.Size = new System.Drawing.Size(29, 20);
            this.tdbAddNew.Text = "New Calc";
            // 
            // miHierarchy
            // 
            this.miHierarchy.Image = global::SydeMex.WinForms.Properties.ResourcesImages.MeasureFile;
            this.miHierarchy.ImageTransparentColor = System.Drawing.Color.White;
            this.miHierarchy.Name = "miHierarchy";
            this.miHierarchy.Size = new System.Drawing.Size(152, 22);
            this.miHierarchy.Text = "Hierarchy";
            // 
            // miHierarchyDT
            // 
            this.miHierarchyDT.Image = global::SydeMex.WinForms.Properties.ResourcesImages.MeasureFile;
            this.miHierarchyDT.ImageTransparentColor = System.Drawing.Color.White;
            this.miHierarchyDT.Name = "miHierarchyDT";
            this.miHierarchyDT.Size = new System.Drawing.Size(152, 22);
            this.miHierarchyDT.Text = "Hierarchy as DateTime";
            // 
            // miMeasure
            // 
            this.miMeasure.Image = global::SydeMex.WinForms.Properties.ResourcesImages.OrgChart;
            this.miMeasure.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.miMeasure.Name = "miMeasure";
            this.miMeasure.Size = new System.Drawing.Size(152, 22);
            this.miMeasure.Text = "Measure";
            // 
            // pnBack
            // 
            this.pnBack.AutoSize = true;
            this.pnBack.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnBack.Controls.Add(this.tRadarList1);
            this.pnBack.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnBack.Location = new System.Drawing.Point(0, 24);
            this.pnBack.Margin = new System.Windows.Forms.Padding(1);
            this.pnBack.Name = "pnBack";
            this.pnBack.Padding = new System.Windows.Forms.Padding(1);
            this.pnBack.Size = new System.Drawing.Size(105, 48);
            this.pnBack.TabIndex = 3;
            // 
            // tRadarList1
            // 
            this.tRadarList1.AutoSize = true;
            this.tRadarList1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tRadarList1.BackColor = System.Drawing.SystemColors.Window;
            this.tRadarList1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.tRadarList1.Controls.Add(this.tRadarListItem1);
            this.tRadarList1.Controls.Add(this.tRadarListItem4);
            this.tRadarList1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tRadarList1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.tRadarList1.Location = new System.Drawing.Point(1, 1);
            this.tRadarList1.MinimumSize = new System.Drawing.Size(30, 14);
            this.tRadarList1.Name = "tRadarList1";
            this.tRadarList1.Size = new System.Drawing.Size(103, 46);
            this.tRadarList1.TabIndex = 1;
            // 
            // tRadarListItem1
            // 
            this.tRadarListItem1.AllowDrop = true;
            this.tRadarListItem1.AutoSize = true;
            this.tRadarListItem1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tRadarListItem1.DateTimeButton = false;
            this.tRadarListItem1.Hierarchy = null;
            this.tRadarListItem1.ItemsType = SydeMex.WinForms.Desktop.TItemsType.itNone;
            this.tRadarListItem1.Location = new System.Drawing.Point(0, 0);
            this.tRadarListItem1.Margin = new System.Windows.Forms.Padding(0);
            this.tRadarListItem1.Measure = null;
            this.tRadarListItem1.Name = "tRadarListItem1";
            this.tRadarListItem1.Padding = new System.Windows.Forms.Padding(1, 1, 1, 4);
            this.tRadarListItem1.Size = new System.Drawing.Size(99, 21);
            this.tRadarListItem1.TabIndex = 0;
            this.tRadarListItem1.Text = "tRadarListItem1";
            // 
            // tRadarListItem4
            // 
            this.tRadarListItem4.AllowDrop = true;
            this.tRadarListItem4.AutoSize = true;
            this.tRadarListItem4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tRadarListItem4.DateTimeButton = false;
            this.tRadarListItem4.ItemsType = SydeMex.WinForms.Desktop.TItemsType.itNone;
            this.tRadarListItem4.Location = new System.Drawing.Point(0, 21);
            this.tRadarListItem4.Margin = new System.Windows.Forms.Padding(0);
            this.tRadarListItem4.Measure = null;
            this.tRadarListItem4.Name = "tRadarListItem4";
            this.tRadarListItem4.Padding = new System.Windows.Forms.Padding(1, 1, 1, 4);
            this.tRadarListItem4.Size = new System.Drawing.Size(99, 21);
            this.tRadarListItem4.TabIndex = 0;
            this.tRadarListItem4.Text = "tRadarListItem4";
            // 
            // TCubeTable
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.pnBack);
            this.Controls.Add(this.ssHelp);
            this.Controls.Add(this.pnCaption);
            this.DoubleBuffered = true;
            this.Name = "TCubeTable";
            this.Size = new System.Drawing.Size(105, 94);
            this.pnCaption.ResumeLayout(false);
            this.pnCaption.PerformLayout();
            this.ssHelp.ResumeLayout(false);
            this.ssHelp.PerformLayout();
            this.pnBack.ResumeLayout(false);
            this.pnBack.PerformLayout();
            this.tRadarList1.ResumeLayout(false);
            this.tRadarList1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
