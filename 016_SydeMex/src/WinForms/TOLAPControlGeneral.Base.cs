/*
 * Base class for the OLAP grid controls. It hosts a set of dock panels and a toolbox, fills them
 * from skin defaults and settings objects obtained through the derived class's InstanceFabrica,
 * and turns input from the internal grid into public events. Derived classes supply the pivot
 * manager, internal grid, dock panel and appearance objects through abstract members. They also
 * override the skin, zoom and size hooks, which here throw or do nothing. The toolbox is either
 * the control's own inner instance or an outside one set with SetOLAPToolStrip, and dock-state
 * changes switch back to the inner one while they run. A static instance counter ties the
 * constructor to Close, which releases owned menus, panels and settings and closes the shared XML
 * serializer once the last instance closes.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Drawing.Printing;
using System.Diagnostics;
using System.IO;
using SydeMex.Common;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SydeMex.WinForms.Docking;
using System.Runtime.CompilerServices;
using SydeMex.WinForms;
using System.Linq;
using System.Collections.ObjectModel;
using WeifenLuo.WinFormsUI.Docking;

namespace SydeMex.WinForms
{
    /// <summary>The main GRID class</summary>
    [DefaultProperty("Cube")]
    public abstract class TOLAPControlGeneral : TCustomOLAPGrid, IXmlSerializable, ISupportInitialize, ITDockPanel, ITOLAPControlGeneral, IOLAPDockContent, SydeMex.Common.IDockPanel
    {
        /// <summary>
        /// Palettes live in these fields but are reached only through the virtual *_inner
        /// properties, so a derived class that overrides those also changes where BackgroundPalette
        /// reads and writes.
        /// </summary>
        private Palette FBackgroundPalette;
        private Palette FForegroundPalette;
        /// <summary>
        /// collect excepion while remote server OLAP
        /// </summary>
        private List<Exception> FExceptions;

        /// <summary>
        /// Virtual storage for the background palette; the public BackgroundPalette property goes
        /// through it in both directions.
        /// </summary>
        internal virtual Palette BackgroundPalette_inner
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FBackgroundPalette; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FBackgroundPalette = value; }
        }

        internal virtual Palette ForegroundPalette_inner
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FForegroundPalette; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FForegroundPalette = value; }
        }

        public Palette BackgroundPalette
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return BackgroundPalette_inner; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { BackgroundPalette_inner = value; }
        }

        /// <summary>
        /// Starts a collection pass by replacing the list with a new empty one, which drops
        /// anything gathered earlier. AddException and EndGetException both depend on this call
        /// coming first, since the list is created only here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void BeginGetException()
        {
            FExceptions = new List<Exception>();
        }
        /// <summary>
        /// Ends the pass. If anything was collected, the first exception is thrown again, wrapped
        /// in a new Exception that carries its message and keeps the original as the inner
        /// exception, so the loop never reaches a second item. An empty list returns normally. The
        /// list is not cleared, so a second call without BeginGetException throws the same first
        /// exception again.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void EndGetException()
        {
            foreach (var e in FExceptions)
            {
                throw new Exception(e.Message, e);
            }
        }
        /// <summary>
        /// Appends to the list opened by BeginGetException; duplicates are kept, but only the first
        /// entry ever reaches the caller through EndGetException.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void AddException(Exception e)
        {
            FExceptions.Add(e);
        }

        internal TMeasureFilter _MeasureFilterVisiblity;
        internal bool _IsMagnificantQuickFilter;

        internal bool IsMagnificantQuickFilter { [MethodImpl(MethodImplOptions.NoInlining)] get { return _IsMagnificantQuickFilter; } }

        /// <summary>
        /// Raw dock panel field, tested directly by IsOLAPDockPanelNull, EndChange and
        /// RefreshToolboxes; the abstract OLAPDockPanel property is the accessor most other members
        /// use.
        /// </summary>
        internal TOLAPDockPanel _DockPanel;

        /// <summary>
        /// Supplied by derived classes: the pivot manager feeds the filter event and filter menu,
        /// InstanceFabrica supplies skin factories, dialogs and menu objects, and GetInternalGrid
        /// is returned by the public InternalGrid.
        /// </summary>
        internal abstract TPivotManager PivotManager { get; }		

        internal abstract TInternalGridGeneral GetInternalGrid { get; }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public abstract Rectangle Selection { get; set; }

        internal abstract bool GetCellText(int ACol, int ARow, out string AText);

        internal abstract void ResetAll();

        internal abstract TInstanceFabrica InstanceFabrica { get; }

        /// <summary>
        /// Row heights and column widths of the control's view; the controls that show rows and
        /// columns override these.
        /// </summary>
        internal virtual int GetRowHeight(int index) { throw new NotSupportedException(); }

        internal virtual void SetRowHeight(int index, int value) { throw new NotSupportedException(); }

        internal virtual int GetColumnWidth(int index) { throw new NotSupportedException(); }

        internal virtual void SetColumnWidth(int index, int colWidth) { throw new NotSupportedException(); }

        [Browsable(false)]
        public abstract ReadOnlyCollection<TConvertType> AllowedConvertType { get; }

        internal bool IsOLAPDockPanelNull { [MethodImpl(MethodImplOptions.NoInlining)] get { return _DockPanel == null; } }

        /// <summary>
        /// Resolves the dock content for one pivot area type through the dock panel;
        /// GetPivotControlsEnumerable calls it for every TPivotType value and skips the null
        /// results.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public IDockContent GetDockContent(TPivotType AType)
        {
            return OLAPDockPanel.GetDockContentInner(AType);
        }

        /// <summary>
        /// Set once by the constructor. True gives the full docking layout. With false, the Show*
        /// getters return false, LoadDockState and the AllowEndUser* setters do nothing, and
        /// panel-related toolbox clicks are reported as handled.
        /// </summary>
        private bool FIsDockGridMode = true;
        internal bool IsDockGridMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)] get { return FIsDockGridMode; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FIsDockGridMode = value; }
        }

        /// <summary>
        /// Virtual null test on the abstract dock panel; Close and SetOLAPToolStrip check it before
        /// they touch the panel.
        /// </summary>
        internal virtual bool OLAPDockPanelIsNull { [MethodImpl(MethodImplOptions.NoInlining)] get { return OLAPDockPanel == null; } }

        private TOLAPPanelSettings FOLAPPanelSettings;
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Category("Appearance")]
        public TOLAPPanelSettings OLAPPanelSettings
        {
           [MethodImpl(MethodImplOptions.NoInlining)]
           get
            {
                // The constructor makes this object, but Close clears it and the setter may store
                // null; in that case a new one is built from the skin factory defaults and bound
                // to this control. The second check binds any object that has no Grid yet. The
                // constructor's own object only had defaults copied, so the first read always
                // calls Init on it.
                if (FOLAPPanelSettings == null)
                {
                    FOLAPPanelSettings = new TOLAPPanelSettings();
                    TSkinFactoryBase skinFactory = InstanceFabrica.GetSkinFactory();
                    FOLAPPanelSettings.Assign(skinFactory.DefaultSettings.OLAPPanelSettings, true);
                    FOLAPPanelSettings.Init(this);
                }
                if (FOLAPPanelSettings.Grid == null)
                    FOLAPPanelSettings.Init(this);
                return FOLAPPanelSettings;                
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                FOLAPPanelSettings = value;
            }
        }

        /// <summary>
        /// Created with the control and filled by LoadImages in the constructor. Close disposes it
        /// and clears the field, after which ImageList returns null.
        /// </summary>
        private System.Windows.Forms.ImageList ImageList_inner = new System.Windows.Forms.ImageList();
        internal System.Windows.Forms.ImageList ImageList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ImageList_inner; }
        }

        private TPanelTransparent FMainPanel;
        internal TPanelTransparent MainPanel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            { 
                // Created on first access. Once the control is disposed, no new panel is made and
                // the getter returns whatever the field holds, which is null after Close.
                if (FMainPanel == null && !this.IsDisposed && !this.IsDisposed2)
                    FMainPanel = new TPanelTransparent();
                return FMainPanel; 
            }
        }

        /// <summary>
        /// Unlike MainPanel, this is created eagerly together with the control; Close disposes it
        /// and leaves the field null.
        /// </summary>
        private TPanelTransparent decoratorInternalGrid = new TPanelTransparent();
        internal TPanelTransparent DecoratorInternalGrid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return decoratorInternalGrid; }
        }

        /// <summary>
        /// Backing field of DockState. The Show* setters write None into it directly when a panel
        /// is hidden, without going through LoadDockState.
        /// </summary>
        internal TDockState _DockState = TDockState.AllArea;

        internal int noInternalGridResize;

        internal bool SkinNowPresentSkin;

        internal bool _AlreadyBackgroundSaved;

        internal TSkinType LastSkin = TSkinType.Blue;

        /// <summary>
        /// Shared by all instances: the constructor increments it and Close decrements it, and when
        /// the count returns to zero Close also closes the shared TxmlSerializator.
        /// </summary>
        internal static int CountOLAPControlGeneral = 0;

        /// <summary>
        /// Layout context menu, created on the first qualifying right click over the dock panel and
        /// reused afterwards; its items are rebuilt on every click.
        /// </summary>
        private ContextMenuStrip FLayoutMenu;

        /// <summary>
        /// Full access to the methods of the Dock panels
        /// Through this panels are opened, closed and moved
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Appearance")]
        [Description("The property that defines the display parameters of the Dock panels")]
        public TDockPanel DockPanel
        {
                [MethodImpl(MethodImplOptions.NoInlining)]
            [DebuggerStepThrough]
            get { return OLAPDockPanel; }
        }
    
        /// <summary>
        /// The use of user's moving panels
        /// </summary>
        /// <value>Property value will be the same as <see cref="TDockPanel.AllowEndUserDocking"/> </value>
        [DefaultValue(true)]
        public bool AllowEndUserDocking
        {
        // The getter always reads DockPanel, but the setter is ignored outside dock mode;
        // AllowEndUserSplitting below behaves the same way.
        [MethodImpl(MethodImplOptions.NoInlining)]
            get { return DockPanel.AllowEndUserDocking; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (IsDockGridMode)
                    DockPanel.AllowEndUserDocking = value;
            }
        }
        /// <summary>
        /// Whether to use splitting
        /// </summary>
        /// <value>Property value will be the same as <see cref="TDockPanel.AllowEndUserSplitting"/></value>
        [DefaultValue(true)]
        public bool AllowEndUserSplitting
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return DockPanel.AllowEndUserSplitting; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (IsDockGridMode)
                    DockPanel.AllowEndUserSplitting = value;
            }
        }

        /// <summary>
        /// Reaches the tree through the dock panel's tree area, so it needs the dock panel and that
        /// area to exist.
        /// </summary>
        [Browsable(false)]
        public TreeView CubeStructureTree { [MethodImpl(MethodImplOptions.NoInlining)]get { return OLAPDockPanel.DockGridTree.CubeStructureTree; } }

        /// <summary>
        /// Shows whether the DrawTreeNode event has handlers
        /// </summary>
        internal bool PresentOnDrawTreeNode { [MethodImpl(MethodImplOptions.NoInlining)]get { return OnDrawTreeNode != null; } }

        /// <summary>
        /// The event occurs when a node of the cube structure tree is drawn
        /// </summary>
        public event TEventDrawTreeNode OnDrawTreeNode;

        /// <summary>
        /// Execute the OnDrawTreeNode
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void DrawTreeNode(TEventDrawTreeNodeArgs e)
        {
            if (OnDrawTreeNode != null)
                OnDrawTreeNode(this, e);
        }

        /// <summary>
        /// Fills the list in a fixed order whose positions equal the TImages values, from Root at 0
        /// to Level5 at 22, and keys each image by its enum name. Tree nodes, including those set
        /// by SetImagesForDimentionNode, use these numbers as ImageIndex. Inserting or reordering
        /// an entry here therefore shifts every later image unless TImages is changed the same way.
        /// Clear runs first, so refilling an existing list does not append a second set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadImages(System.Windows.Forms.ImageList AImageList)
        {
            // A 32-bit colour depth keeps the alpha channel of the resource bitmaps.
            AImageList.ColorDepth = ColorDepth.Depth32Bit;
            AImageList.Images.Clear();
            AImageList.Images.Add(TImages.Root.ToString(), TCommonWF.GetResBitmap("levelMember"));
            AImageList.Images.Add(TImages.MeasuresRoot.ToString(), TCommonWF.GetResBitmap("MeasuresRoot"));
            AImageList.Images.Add(TImages.picKPI.ToString(), TCommonWF.GetResBitmap("picKPI"));
            AImageList.Images.Add(TImages.NamedSets.ToString(), TCommonWF.GetResBitmap("NamedSets"));
            AImageList.Images.Add(TImages.NamedSetsHier.ToString(), TCommonWF.GetResBitmap("NamedSetsHier"));
            AImageList.Images.Add(TImages.Folder.ToString(), TCommonWF.GetResBitmap("FolderTree"));
            AImageList.Images.Add(TImages.FolderOpened.ToString(), TCommonWF.GetResBitmap("FolderOpenedTree"));
            AImageList.Images.Add(TImages.MeasureFile.ToString(), TCommonWF.GetResBitmap("MeasuresRoot"));
            AImageList.Images.Add(TImages.FolderDimen.ToString(), TCommonWF.GetResBitmap("FolderDimen"));
            // The three hierarchy-origin images use the TransparentWhite loader. For these and the
            // later loops, the resource name is the enum name itself.
            foreach (TImages image in new[] { TImages.hoAttribute, TImages.hoUserDefined, TImages.hoParentChild })
                AImageList.Images.Add(image.ToString(), TCommonWF.GetResBitmapTransparentWhite(image.ToString()));
            foreach (TImages image in new[] { TImages.CalcHierarchy, TImages.CalcMeasure, TImages.hoEmpty })
                AImageList.Images.Add(image.ToString(), TCommonWF.GetResBitmap(image.ToString()));
            // NewDocument is loaded through TCommon rather than TCommonWF; its position is still
            // 15, between hoEmpty and hoInfoAttribute.
            AImageList.Images.Add(TImages.NewDocument.ToString(), TCommon.GetResBitmap("NewDocument"));
            foreach (TImages image in new[] { TImages.hoInfoAttribute, TImages.AllMembers, TImages.Level1, TImages.Level2, TImages.Level3, TImages.Level4, TImages.Level5 })
                AImageList.Images.Add(image.ToString(), TCommonWF.GetResBitmap(image.ToString()));
        }

        /// <summary>
        /// The internal grid control
        /// </summary>
        [Browsable(false)]
        public Control InternalGrid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetInternalGrid; }
        }

        /// <summary>
        /// These base versions throw. Derived controls must override this method and ApplySkin
        /// before skins are loaded or the Skin setter is used.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void LoadSkinFromResource(String AResourceName, TOLAPControlGeneral AGrid)
        {
            throw new Exception("Use only derived method !!!");
        }

        /// <summary>
        /// Counterpart of AssignToChangedEvent; here AH is removed without the null check that the
        /// assign method applies.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void UnAssignToChangedEvent(System.EventHandler AHandler, EventHandler<TGridEventArgs> AH)
        {
            OLAPPivotAppearanceGeneral.OnChanged -= AHandler;
            OnGridEvent -= AH;
        }

        /// <summary>
        /// Attaches AHandler to the change event of whatever appearance object
        /// OLAPPivotAppearanceGeneral returns at the time of the call. AH is attached to grid
        /// events only when it is not null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void AssignToChangedEvent(System.EventHandler AHandler, EventHandler<TGridEventArgs> AH)
        {
            OLAPPivotAppearanceGeneral.OnChanged += AHandler;
            if (AH != null)
                OnGridEvent += AH;
        }

        /// <summary>
        /// Prepares a cube tree node for a hierarchy. The image index follows the hierarchy origin:
        /// attribute, user-defined, parent-child or named set. The text comes from DisplayName, and
        /// the Tag holds the hierarchy itself. For example, hoParentChild gives index 11 for both
        /// the normal and the selected image. Any other origin gives -1.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetImagesForDimentionNode(THierarchy AHierarchy, TreeNode ANode)
        {
            int m;

            switch (AHierarchy.Origin)
            {
                case THierarchyOrigin.hoAttribute:
                    m = (int)TImages.hoAttribute;
                    break;
                case THierarchyOrigin.hoUserDefined:
                    m = (int)TImages.hoUserDefined;
                    break;
                case THierarchyOrigin.hoParentChild:
                    m = (int)TImages.hoParentChild;
                    break;
                case THierarchyOrigin.hoNamedSet:
                    m = (int)TImages.NamedSetsHier;
                    break;
                default:
                    m = -1;
                    break;
            }

            ANode.ImageIndex = m;
            ANode.SelectedImageIndex = ANode.ImageIndex;

            ANode.Text = AHierarchy.DisplayName;
            ANode.Tag = AHierarchy;
        }

    
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ApplySkin(TSkinType ast)
        {
            throw new Exception("Use only derived method !!!");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void UpdateSkinMenu()
        {  }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void AfterActiveChange(object Source)
        {}

             /// <summary>
             /// Returns true when no update is in progress, whatever the event type; overrides can
             /// decide per type.
             /// </summary>
             [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual bool NowIsUpdating(TGridEventType AGridEventType)
        {
            return !IsUpdating;			
        }

        /// <summary>
        /// Counts nested SuspendLayout calls made through this class. Each call still reaches the
        /// base method, and ResumeLayout lowers the count only after the base resume. For example,
        /// two SuspendLayout calls and one ResumeLayout leave the count at 1, so LayoutProcessing
        /// stays true. The two methods hide the Control versions rather than override them, so
        /// calls made through a Control reference do not change the count.
        /// </summary>
        private int LayoutProcessingCount = 0;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public new void SuspendLayout()
        {
            LayoutProcessingCount++;
            base.SuspendLayout();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public new void ResumeLayout()
        {
            base.ResumeLayout();
            LayoutProcessingCount--;
        }
        internal bool LayoutProcessing
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return LayoutProcessingCount != 0; }
        }

        /// <summary>
        /// Does nothing after disposal. Otherwise the base finishes the change first. For a pivot
        /// action, the cube tree's checkboxes are then refreshed, as long as the dock panel, its
        /// tree area and a TTreeCubeView tree are all present.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void EndChange(TGridEventType EventType, params object[] Data)
        {
            if (IsDisposed2)
                return;
            
            base.EndChange(EventType, Data);            
            
            if (EventType == TGridEventType.gePivotAction)
            {
                if (_DockPanel != null && _DockPanel.DockGridTree != null)
                {
                    if (_DockPanel.DockGridTree.CubeStructureTree is TTreeCubeView)
                        ((TTreeCubeView)_DockPanel.DockGridTree.CubeStructureTree).RefreshCheckBoxes(false);
                }
            }
        }

        /// <summary>
        /// Only the outermost BeginUpdate sets the wait cursor, because IsUpdating is checked
        /// before the base raises the level. EndUpdate restores the cursor only after the base has
        /// brought the level back to none. For example, the sequence Begin, Begin, End, End changes
        /// the cursor on the first call and restores it on the last.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void BeginUpdate()
        {
            if (!IsUpdating)
            {
                //If not in update state, when change cursor
                BeginCursorChange(Cursors.WaitCursor);
            }
            base.BeginUpdate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void EndUpdate()
        {
            base.EndUpdate();
            if (!IsUpdating)
            {
                EndCursorChange();
            }
        }

 #region BEGIN! Dock panels

        /// <summary>
        /// Class constructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TOLAPControlGeneral() : this(true)
        {
            
        }

        /// <summary>
        /// Order matters here. Dock mode is set first because the later steps read it, and the
        /// image list is filled before any tree uses it. InstanceFabrica and OLAPDockPanel are
        /// abstract and are read inside this base constructor, before any derived constructor body
        /// has run, so their overrides must work with only field initializers in place.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TOLAPControlGeneral(bool AIsDockGridMode)
        {
            IsDockGridMode = AIsDockGridMode;
            CountOLAPControlGeneral++;            
            // Turns on every style in TCommon.ControlStyles_ALL except AllPaintingInWmPaint.
            SetStyle(TCommon.ControlStyles_ALL & ~ControlStyles.AllPaintingInWmPaint, true);
            LoadImages(ImageList_inner);
            SubscribeOLAPDockPanel(OLAPDockPanel);

            TSkinFactoryBase skinFactory = InstanceFabrica.GetSkinFactory();
            // Dock settings are created eagerly only in dock mode; otherwise the OLAPDockSettings
            // getter creates them on first use.
            if (IsDockGridMode)
            {
                FOLAPDockSettings = new TOLAPDockSettings();
                FOLAPDockSettings.Assign(skinFactory.DefaultSettings.OLAPDockSettings, true);
            }
            
            // Panel settings receive their defaults here, but they are bound to this control only
            // when the OLAPPanelSettings getter first finds no Grid.
            FOLAPPanelSettings = new TOLAPPanelSettings();
            FOLAPPanelSettings.Assign(skinFactory.DefaultSettings.OLAPPanelSettings, true);

            // Goes through the property. The field starts false, so this raises the ShowToolbox
            // change notification during construction.
            ShowToolbox = true;

            // Adding, hiding, closing or removing any dock content all lead to
            // DockContentVisibleChange; Close detaches the same four events.
            if (IsDockGridMode && OLAPDockPanel != null)
            {
                OLAPDockPanel.ContentClose += OnDockContentHide_CloseEtc;
                OLAPDockPanel.ContentHide += OnDockContentHide_CloseEtc;
                OLAPDockPanel.ContentRemoved += OnDockContentHide_CloseEtc;
                OLAPDockPanel.ContentAdded += OnDockContentHide_CloseEtc;
            }

            _AlreadyBackgroundSaved = false;
        }

        private void OnDockContentHide_CloseEtc(Object o, DockContentEventArgs args)
        {
            DockContentVisibleChange();
        }

        /// <summary>
        /// Raised for every content change reported by the dock panel; FillToolBoxSinglePanel
        /// attaches OnDockContentCloseSetChanged here so the toolbox buttons are checked again.
        /// </summary>
        internal event System.EventHandler OnDockContentVisibleChange;

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void DockContentVisibleChange()
        {
            if (OnDockContentVisibleChange != null)
                OnDockContentVisibleChange(this, EventArgs.Empty);
        }
        /// <summary>
        /// A null panel is ignored. Removing the handler before adding it leaves exactly one
        /// subscription if this runs again for the same panel.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SubscribeOLAPDockPanel(TOLAPDockPanel ADockPanel)
        {
            if (ADockPanel == null)
                return;
            ADockPanel.MouseDown -= OnDockPanelGridMouseDown;
            ADockPanel.MouseDown += OnDockPanelGridMouseDown;
        }
        /// <summary>
        /// On a right click, and only when the grid settings allow layout selection, the layout
        /// menu is built and shown. The menu is created once and then cleared on each click. It
        /// gets a parent item filled with the dock-panel entries, is offered to OnGetPopupMenu
        /// handlers, and is shown at the cursor. The event args are disposed before Show, so
        /// handlers must finish their changes to the menu during the event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDockPanelGridMouseDown(Object Sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right && OLAPGridSettingsGeneral.SelectLayout)
            {
                if (FLayoutMenu == null)
                    FLayoutMenu = InstanceFabrica.GetContextMenu();
                FLayoutMenu.Items.Clear();
                ToolStripMenuItem parentTsmiPanels = InstanceFabrica.GetToolStripMenuItem();
                TInternalGridGeneral.FillDockMenu(parentTsmiPanels, this);
                FLayoutMenu.Items.Add(parentTsmiPanels);

                TEventPopupMenuArgs dArgs = new TEventPopupMenuArgs(this, FLayoutMenu, null, null);

                GetPopupMenu(dArgs);
                dArgs.Dispose();
                FLayoutMenu.Show(Control.MousePosition);                
            }
        }

        #endregion END! Dock panels
#region BEGIN! Export

        /// <summary>
        /// Export grid to a data stream
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExportTo(Stream AStream, TConvertType AConvertType)
        {
            // Passes Rectangle.Empty as the selection; what an empty rectangle covers is decided
            // by the export object.
            this.ExportTo(AStream, AConvertType, Rectangle.Empty);
        }

        /// <summary>
        /// Export grid to a data stream
        /// </summary>
        /// <param name="AStream">the data stream to which the grid will be exported to</param>
        /// <param name="AConvertType">the export format</param>
        /// <param name="ASelection">a rectangle in array coordinates to specify the exportable area</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExportTo(Stream AStream, TConvertType AConvertType, Rectangle ASelection)
        {
            // The export object is shared and kept between calls. The format and selection are
            // written into it before the export runs, so they stay set for any later use of
            // OLAPExport.
            TOLAPExportBase export = OLAPExport;
            export.ConvertType = AConvertType;
            export.Options.Selection = ASelection;

            export.ExportTo(AStream, AConvertType, ASelection);
        }

        /// <summary>
        /// Export grid to a file
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExportTo(String AFileName, TConvertType AConvertType)
        {
            ExportTo(AFileName, AConvertType, Rectangle.Empty);
        }

        /// <summary>
        /// Export grid to a file
        /// </summary>
        /// <param name="AFileName">the file name in which the grid will be exported to</param>
        /// <param name="AConvertType">the export format</param>
        /// <param name="ASelection">a rectangle in array coordinates to specify the exportable area</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExportTo(String AFileName, TConvertType AConvertType, Rectangle ASelection)
        {
            // Same steps as the stream overload, except that the output goes to the named file.
            TOLAPExportBase export = OLAPExport;
            export.ConvertType = AConvertType;
            export.Options.Selection = ASelection;
            export.ExportTo(AFileName, AConvertType, ASelection);
        }
        #endregion END! Export

        #region BEGIN! User-defined dialog calls

        /// <summary>
        /// The dialog opens only in query-result mode; otherwise the method returns false and shows
        /// nothing. SkinNowPresentSkin ends up as the opposite of the dialog result, and the using
        /// block disposes the dialog even when returning from inside it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean ShowSettingDialog()
        {            
            if (Mode == OLAPGridMode.gmQueryResult)
            {
                using (TSettingsDialogBase dialog = InstanceFabrica.GetSettingsDialog())
                {
                    Boolean result = dialog.ShowDialogInternal();                    
                    SkinNowPresentSkin = !result;
                    return result;                    
                }
            }
            else
                return false;
        }

        #endregion END! User-defined dialog calls

        private bool FShowToolbox;

        /// <summary>
        /// Sets the toolbox visibility state
        /// </summary>
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool ShowToolbox
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FShowToolbox; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only a real change raises the notification; assigning the current value does
                // nothing.
                if (FShowToolbox == value)
                    return;
                FShowToolbox = value;

                OnPropertyNameChanged("ShowToolbox");
            }
        }

        private TOLAPDockSettings FOLAPDockSettings;

        /// <summary>
        /// The setting class of the Dock
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        [Category("Appearance")]
        [Description("The property that defines the display parameters of the Dock panels")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public TOLAPDockSettings OLAPDockSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Rebuilt from the skin factory defaults when missing, for example outside dock
                // mode or after Close has cleared it. Unlike OLAPPanelSettings, there is no Init
                // step.
                if (FOLAPDockSettings == null)
                {
                    FOLAPDockSettings = new TOLAPDockSettings();
                    TSkinFactoryBase skinFactory = InstanceFabrica.GetSkinFactory();
                    FOLAPDockSettings.Assign(skinFactory.DefaultSettings.OLAPDockSettings, true);
                }
                return FOLAPDockSettings;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                FOLAPDockSettings = value;
            }
        }

        /// <summary>
        /// Does nothing outside dock mode. DockState calls it when its value changes, and the
        /// toolbox area commands call it through ChangeToStateInner.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadDockState(TDockState ADockState)
        {
            if (IsDockGridMode)
                OLAPDockPanel.LoadDockState(ADockState);
        }

        [DefaultValue(TDockState.AllArea)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(true)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public TDockState DockState
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _DockState; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // An equal value returns early. Otherwise the layout is loaded before the field is
                // stored, so if LoadDockState throws, the old state remains recorded.
                if (_DockState == value)
                    return;                    
                if (_DockState != value)
                {
                    LoadDockState(value);
                }
                _DockState = value;
            }


        }

        internal static readonly TDockState DockStateDefault = TDockState.AllArea;

        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal bool ShowQuickFilter
        {
            // The getters report false outside dock mode, but the setters pass the value to the
            // dock panel in every mode. Hiding any panel records DockState as None through the
            // field, without loading a layout; showing a panel leaves the recorded state
            // unchanged. The column, grid, measure, page, row and tree properties below follow the
            // same pattern.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { if (!IsDockGridMode) return false; return OLAPDockPanel.ShowQuickFilter; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                OLAPDockPanel.ShowQuickFilter = value;
                if (!value)
                    _DockState = TDockState.None;
            }
        }
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ShowColumn
        {
                [MethodImpl(MethodImplOptions.NoInlining)]
            get { if (!IsDockGridMode)return false; return OLAPDockPanel.ShowColumn; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                OLAPDockPanel.ShowColumn = value;
                if (!value)
                    _DockState = TDockState.None;
            }
        }
        [Browsable(false)]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowGrid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { if (!IsDockGridMode)return false; return OLAPDockPanel.ShowGrid; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                OLAPDockPanel.ShowGrid = value;
                if (!value)
                    _DockState = TDockState.None;
            }
        }
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ShowMeasure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { if (!IsDockGridMode)return false; return OLAPDockPanel.ShowMeasure; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                OLAPDockPanel.ShowMeasure = value;
                if (!value)
                    _DockState = TDockState.None;
            }
        }
        [Browsable(false)]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowPage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { if (!IsDockGridMode)return false; return OLAPDockPanel.ShowPage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                OLAPDockPanel.ShowPage = value;
                if (!value)
                    _DockState = TDockState.None;
            }
        }
        [Browsable(false)]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowRow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { if (!IsDockGridMode)return false; return OLAPDockPanel.ShowRow; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                OLAPDockPanel.ShowRow = value;
                if (!value)
                    _DockState = TDockState.None;
            }
        }
        [Browsable(false)]
        [DefaultValue(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowTree
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { if (!IsDockGridMode)return false; return OLAPDockPanel.ShowTree; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                OLAPDockPanel.ShowTree = value;
                if (!value)
                    _DockState = TDockState.None;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool IsRemoteProvider()
        {
            // True when the pivot manager's grid is in query-result mode, the same mode that
            // ShowSettingDialog requires.
            return PivotManager.GridInner.Mode == OLAPGridMode.gmQueryResult;
        }

        #region BEGIN! Skin

        [DefaultValue(TSkinType.Blue)]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("Design")]
        public TSkinType Skin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return LastSkin; }
            // Unchanged values return early. The new skin is stored before ApplySkin runs, then
            // the control repaints and raises the change notification. Because ApplySkin throws in
            // this class, the setter relies on a derived override.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (LastSkin == value)
                    return;

                LastSkin = value;
                ApplySkin(value);
                Refresh();
                OnPropertyNameChanged("Skin");
            }
        }

        #endregion END! Skin
        /// <summary>The event of specifying the cell sizes <br />
        /// Appears when specifying the cell sizes</summary>
        [Browsable(true)]
        [Description("The event of specifying the cell sizes. Appears when specifying the cell sizes")]
        public event TEventDrawCell OnDrawCell;

        /// <summary>The event of specifying the cell sizes <br />
        /// Appears when a cell is drawn</summary>
        [Browsable(true)]
        [Description("Drawing cell event")]
        public event TEventPaintCell OnPaintCell;

        /// <summary>
        /// Dragging cell event
        /// </summary>
        [Description("Drag cell event")]
        [Browsable(true)]
        public event TEventPaintDraggingCell OnPaintDraggingCell;

        /// <summary>
        /// The event occurs when selection changed
        /// </summary>
        [Description("The event occurs when selection changed")]
        [Browsable(true)]
        public event TEventSelectionChanged OnSelectionChanged;

        /// <summary>
        /// The event occurs when pressing any key while the control has focus
        /// </summary>
        [Browsable(true)]
        [Description("The event occurs when pressing any key while the control has focus")]
        public event TEventKeyDown OnKeyDown;

        /// <summary>
        /// The event occurs when a user releases a key that has been pressed
        /// </summary>
        [Browsable(true)]
        [Description("The event occurs when a user releases a key that has been pressed")]
        public event TEventKeyUp OnKeyUp;

        /// <summary>
        /// The event occurs when pressing the mouse button under the component
        /// </summary>
        [Browsable(true)]
        [Description("The event occurs when pressing the mouse button under the component")]
        public event TEventMouseDown OnMouseDown;

        /// <summary>
        /// The event occurs when moving the mouse cursor over the component
        /// </summary>
        [Browsable(true)]
        [Description("The event occurs when moving the mouse cursor over the component")]
        public event TEventMouseMove OnMouseMove;

        /// <summary>
        /// The event occurs when releasing the mouse button over the component
        /// </summary>
        [Description("The event occurs when releasing the mouse button over the component")]
        [Browsable(true)]
        public event TEventMouseUp OnMouseUp;

        /// <summary>
        /// The event which is executed when changing the pivot panels display mode
        /// </summary>
        [Browsable(true)]
        [Description("The event which is executed when changing the pivot panels display mode")]
        public event EventHandler OnChangeAreaShowMode;

        /// <summary>
        /// Changing the grid style (skin)
        /// </summary>
        [Browsable(true)]
        [Description("Changing the grid style (skin)")]
        public event EventHandler OnChangeStyle;

        /// <summary>
        /// Changing the pivoting area display style
        /// </summary>
        [Description("Changing the pivoting area display style")]
        [Browsable(true)]
        public event EventHandler OnChangePivotStyle;

        /// <summary>
        /// The handling of this event allows changing a pop-up menu which appears when users right-click the grid elements
        /// </summary>
        [Browsable(true)]
        [Description("The handling of this event allows changing a pop-up menu which appears when users right-click the grid elements")]
        public event TEventPopupMenu OnGetPopupMenu;

        /// <summary>
        /// The event occurs when the Drillthrough action is raised
        /// </summary>
        public event DrillthroughActionEvent OnDrillthrough;

        /// <summary>
        /// When a measure is filtered/ changed its filtering state
        /// </summary>
        internal event EventHandler OnFilteredChanged
        {
            // Subscriptions are forwarded straight to the pivot manager, so the handlers live on
            // that object and the pivot manager must exist when they are added or removed.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { PivotManager.OnFilteredChanged += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { PivotManager.OnFilteredChanged -= value; }
        }

        /// <summary>
        /// Shows whether the event Drawing a cell was drawn
        /// </summary>
        internal bool PresentDrawCell { [MethodImpl(MethodImplOptions.NoInlining)]get { return OnDrawCell != null; } }

        /// <summary>
        /// Shows whether the cell drawing event was triggered
        /// </summary>
        internal bool PresentPaintCell { [MethodImpl(MethodImplOptions.NoInlining)]get { return OnPaintCell != null; } }
        /// <summary>
        /// Shows whether the event selecting cells grid was triggered
        /// </summary>
        internal bool PresentSelectedCellChanged { [MethodImpl(MethodImplOptions.NoInlining)]get { return OnSelectionChanged != null; } }

        /// <summary>
        /// Shows whether the event GetPopupMenu  was triggered
        /// </summary>
        internal bool PresentGetPopupMenu { [MethodImpl(MethodImplOptions.NoInlining)]get { return OnGetPopupMenu != null; } }

        /// <summary>
        /// Shows whether the ChangeAreaShowMode event was triggered
        /// </summary>
        internal bool PresentChangeAreaShowMode { [MethodImpl(MethodImplOptions.NoInlining)]get { return OnChangeAreaShowMode != null; } }
        /// <summary>
        /// Shows whether the PresentChangePivotStyle event was triggered
        /// </summary>
        internal bool PresentChangePivotStyle { [MethodImpl(MethodImplOptions.NoInlining)]get { return OnChangePivotStyle != null; } }
        /// <summary>
        /// Shows whether the PaintDragingCell event was triggered
        /// </summary>
        internal bool PresentDragCell { [MethodImpl(MethodImplOptions.NoInlining)]get { return OnPaintDraggingCell != null; } }

        #region BEGIN! When the events: pressing keys ...

        

        /// <summary>
        /// Execute the OnDrawCell
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void DrawCell(TEventDrawCellArgs e)
        {
            if (OnDrawCell != null)
                OnDrawCell(this, e);
        }

        /// <summary>
        /// Execute the PaintCell
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void PaintCell(TEventPaintCellArgs e)
        {
            if (OnPaintCell != null)
                OnPaintCell(this, e);
        }

        /// <summary>
        /// Generates the event SelectionChanged
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void SelectionChanged(TEventSelectionChangedArgs e)
        {
            if (OnSelectionChanged != null)
                OnSelectionChanged(this, e);
        }
 
        /// <summary>
        /// Generates the OnKeyDown event
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void KeyDownM(TEventKeyDownArgs e)
        {
            // The typed OnKeyDown event fires first, then the standard Control key-down processing
            // runs with args converted by AsBaseInstance, so handlers of both events see the key.
            // KeyUpM, MouseMoveM and MouseUpM follow the same order.
            if (OnKeyDown != null)
                OnKeyDown(this, e);
            base.OnKeyDown(e.AsBaseInstance());
        }
        /// <summary>
        /// Generates the OnKeyUp event
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void KeyUpM(TEventKeyUpArgs e)
        {
            if (OnKeyUp != null)
                OnKeyUp(this, e);
            base.OnKeyUp(e.AsBaseInstance());
        }


        /// <summary>
        /// Generates the OnKeyPress event
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void KeyPressM(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }
        /// <summary>
        /// Generates the OnMouseDown event
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void MouseDownGRID(Object o, TEventMouseDownArgs e)
        {
            // Raises the typed event with the given sender, then Click, MouseClick and MouseDown
            // on the control. When the args report two clicks, DoubleClick and MouseDoubleClick
            // follow, so a double click also raises a single Click first.
            if (OnMouseDown != null)
                OnMouseDown(o, e);

            base.OnClick(EventArgs.Empty);
            base.OnMouseClick(e.AsBaseInstance());
            base.OnMouseDown(e.AsBaseInstance());
            if (e.Clicks == 2)
            {
                base.OnDoubleClick(EventArgs.Empty);
                base.OnMouseDoubleClick(e.AsBaseInstance());
            }
        }
        /// <summary>
        /// Generates the OnMouseMove event
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void MouseMoveM(TEventMouseMoveArgs e)
        {
            if (OnMouseMove != null)
                OnMouseMove(this, e);
            base.OnMouseMove(e.AsBaseInstance());
        }
        /// <summary>
        /// The OnMouseUp event generator
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void MouseUpM(TEventMouseUpArgs e)
        {
            if (OnMouseUp != null)
                OnMouseUp(this, e);
            base.OnMouseUp(e.AsBaseInstance());
        }

        /// <summary>
        /// The OnMouseWheel event generator
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void MouseWheelM(TEventMouseUpArgs e)
        {
            if (OnMouseUp != null)
                OnMouseUp(this, e);
            base.OnMouseWheel(e.AsBaseInstance());
        }
        /// <summary>
        /// The OnMouseLeave event generator
        /// </summary>

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void MouseLeaveM(EventArgs e)
        {
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Execute the OnGetPopupMenu
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void GetPopupMenu(TEventPopupMenuArgs e)
        {
            // The Present* checks guard each raise, so with no handler attached nothing is called
            // and, for the popup menu, the menu is left as it was.
            if (PresentGetPopupMenu)
                OnGetPopupMenu(this, e);
        }

        /// <summary>
        /// Changing the pivot panels display mode
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void ChangeAreaShowMode(EventArgs e)
        {
            if (PresentChangeAreaShowMode)
                OnChangeAreaShowMode(this, e);
        }

        /// <summary>
        /// Changing the display mode of panels pivot table
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void ChangePivotStyle(EventArgs e)
        {
            if (PresentChangePivotStyle)
                OnChangePivotStyle(this, e);
        }

        /// <summary>
        /// Changing the grid style (skin)
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void ChangeStyle(EventArgs e)
        {
            if (OnChangeStyle != null)
                OnChangeStyle(this, e);
        }

        /// <summary>
        /// Dragging cell event
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal virtual void PaintDragingCell(TEventPaintDraggingCellArgs e)
        {
            if (OnPaintDraggingCell != null)
                OnPaintDraggingCell(this, e);
        }

        /// <summary>
        /// check Drillthrough
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Boolean PresentDrillthrough() { return OnDrillthrough != null; }

        /// <summary>
        /// Execute the OnDrillthrough
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected internal void Drillthrough(DrillthroughActionArgs e)
        {
            if (PresentDrillthrough())
                OnDrillthrough(this, e);
        }

        #endregion END! Events: pressing keys ...

        #region BEGIN! ISupportInitialize Members

        /// <summary>
        /// Signals the object that initialization is starting
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void BeginInit()
        {
            // Opens an update state on UpdaterInitialize for the initialization phase and calls
            // TxmlSerializatorHelper.DoThread with the design-mode flag.
            UpdaterInitialize.BeginUpdate();
            TxmlSerializatorHelper.DoThread(this, this.DesignMode);
        }

        /// <summary>
        /// Signals the object that initialization is complete
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void EndInit()
        {
            // The settings objects announce their changes while the update from BeginInit is still
            // open, and only then is that update closed.
            EndInitInner(EventArgs.Empty);            
            UpdaterInitialize.EndUpdate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void EndInitInner(EventArgs e)
        {
            // Grid settings come first, then dock and panel settings; the getters used here create
            // the dock and panel settings if they are missing.
            OLAPGridSettingsGeneral.Changed(e);
            OLAPDockSettings.Changed(e);
            OLAPPanelSettings.Changed(e);

        }

        #endregion END! ISupportInitialize Members

        #region BEGIN! Dispose

        /// <summary>
        /// Release allocated resources.
        /// </summary>
        /// <param name="dispose"><c>True</c> if managed object should be disposed, otherwise <c>false</c>.</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool dispose)
        {
            // Suppresses finalization of this instance before the base disposal runs; owned
            // objects are released in Close.
            GC.SuppressFinalize(this);
            base.Dispose(dispose);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void Close(bool dispose)
        {
            // The serializer helper thread is stopped before the lock is taken, and all later
            // teardown runs under a lock on this instance.
            TxmlSerializatorHelper.StopThread();
            lock (this)
            {
                // Clears a static field of TOLAPAxisLayoutSerializer that is shared by all
                // instances, whichever grid it last pointed to.
                TOLAPAxisLayoutSerializer._SOLAPGrid = null;

                // Detaches the handler that FillToolBoxSinglePanel attached.
                OnDockContentVisibleChange -= OnDockContentCloseSetChanged;
                // Disposes the menu items created by AddDockElement, whose Disposed handler
                // removes their click wiring, then clears and drops the dictionary.
                if (ItemsDockPanelsVisiblity != null)
                {
                    foreach (ToolStripMenuItem d in ItemsDockPanelsVisiblity.Values)
                    {
                        if (!d.IsDisposed)
                        {
                            d.Dispose();
                        }
                    }
                    ItemsDockPanelsVisiblity.Clear();
                    ItemsDockPanelsVisiblity = null;
                }

                // Toolbox items recorded by SetToolStripItemByType are disposed as well; a null
                // entry is skipped.
                if (FDictionaryItemsToolBoxCollection != null)
                {
                    foreach (ToolStripItem d in FDictionaryItemsToolBoxCollection.Values)
                    {
                        if (d != null)
                            if (!d.IsDisposed)
                                d.Dispose();
                    }
                    FDictionaryItemsToolBoxCollection.Clear();
                    FDictionaryItemsToolBoxCollection = null;
                }

                // The four content events attached in the constructor are removed before the dock
                // panel is disposed; a panel that is already disposed is left alone.
                if (!OLAPDockPanelIsNull && OLAPDockPanel != null)
                {
                    if (!OLAPDockPanel.IsDisposed)
                    {
                        OLAPDockPanel.ContentClose -= OnDockContentHide_CloseEtc;
                        OLAPDockPanel.ContentHide -= OnDockContentHide_CloseEtc;
                        OLAPDockPanel.ContentRemoved -= OnDockContentHide_CloseEtc;
                        OLAPDockPanel.ContentAdded -= OnDockContentHide_CloseEtc;

                        OLAPDockPanel.Dispose();
                    }
                }
                // Only the inner toolbox, the one this control created, is disposed. An outside
                // toolbox passed to SetOLAPToolStrip is only released by clearing the field.
                if (olapToolStrip_inner != null)
                {
                    if (!olapToolStrip_inner.IsDisposed)
                        olapToolStrip_inner.Dispose();
                }
                olapToolStrip_OutterInner = null;
                olapToolStrip_inner = null;

                // Pairs with the increment in the constructor; the last instance to close also
                // closes the shared TxmlSerializator.
                CountOLAPControlGeneral--;
                if (CountOLAPControlGeneral == 0)
                    TxmlSerializator.Close();                    

                if (FOLAPExport != null)
                {
                    FOLAPExport.Dispose();
                    FOLAPExport = null;
                }
                                

                if (decoratorInternalGrid != null)
                {
                    decoratorInternalGrid.Dispose();
                    decoratorInternalGrid = null;
                }

                if (FOLAPPanelSettings != null)
                {
                    FOLAPPanelSettings.Dispose();
                    FOLAPPanelSettings = null;
                }

                // Toolbox settings are dropped, not disposed.
                if (FOLAPToolboxSettings != null)
                {
                    FOLAPToolboxSettings = null;
                }

                if (FOLAPDockSettings != null)
                {
                    FOLAPDockSettings.Dispose();
                    FOLAPDockSettings = null;
                }

                if (FMainPanel != null)
                {
                    FMainPanel.Dispose();
                    FMainPanel = null;
                }

                // The ImageList property is read before the field is cleared; after this block it
                // returns null.
                if (ImageList != null)
                {
                    ImageList.Dispose();
                    ImageList_inner = null;
                }

                FCurrencyFormatString = null;
                FEmptyDataString = null;
                
                // Layout runs one last time before the base Close, still inside the lock.
                PerformLayout();
                base.Close(dispose);
            }
        }
        #endregion END! Dispose

        #region BEGIN! IXmlSerializable Members

        /// <summary>
        /// Returning null is the usual IXmlSerializable answer. ReadXml and WriteXml hand the work
        /// to TxmlSerializator with this control as the target.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            TxmlSerializator.DeSerialize(reader, this);
        }

        internal int CountChange_inner;
        internal int CountChange
        { [MethodImpl(MethodImplOptions.NoInlining)]get { return CountChange_inner; } [MethodImpl(MethodImplOptions.NoInlining)]set { CountChange_inner = value; } }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            TxmlSerializator.Serialize(writer, this);
        }

        #endregion END! IXmlSerializable Members


        /// <summary>
        /// Applies the same action to the dock, grid and panel settings, in that order; the getters
        /// create the dock and panel settings if they are missing.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void ForEach(TActionSettings Action)
        {
            Action(OLAPDockSettings);
            Action(OLAPGridSettingsGeneral);
            Action(OLAPPanelSettings);
        }

        private TScrollable InnerScrollable;

        internal TScrollable Scrollable {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return InnerScrollable; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { InnerScrollable = value; }
        }

        /// <summary>
        /// The base version has no scrollable for any control and returns null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual TScrollable GetScrollable(Control AControl)
        {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void ChangedScrollFullGrid(EventArgs eventArgs)
        {
        }

        /// <summary>
        /// Occurs when a dock content is hidden
        /// </summary>
        public event EventHandler<DockContentEventArgs> ContentHide
        {
            // These events, DeserializeDockContent and the layout load and save methods act
            // directly on DockPanel, so they need the dock panel to exist.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { DockPanel.ContentHide += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { DockPanel.ContentHide -= value; }
        }

        /// <summary>
        /// Occurs when a dock content is removed
        /// </summary>
        public event EventHandler<DockContentEventArgs> ContentRemoved
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { DockPanel.ContentRemoved += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { DockPanel.ContentRemoved -= value; }
        }

        /// <summary>
        /// DeserializeDockContent is needed to loads the dock layout
        /// </summary>
        [Browsable(false)]
        public DeserializeDockContent DeserializeDockContent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return DockPanel.DeserializeDockContent; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { DockPanel.DeserializeDockContent = value; }
        }

        /// <summary>
        /// Loads a saved docking layout from a file
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadDockFrom(String fileName)
        {
            DockPanel.LoadDockFrom(fileName);
        }

        /// <summary>
        /// Loads a saved docking layout from a stream
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void LoadDockFrom(Stream stream)
        {
            DockPanel.LoadDockFrom(stream);
        }

        /// <summary>
        /// Saves the layout of the dock content as an XML document to a stream
        /// </summary>
        /// <param name="stream">to save as</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveAsXml(Stream stream)
        {
            DockPanel.SaveAsXml(stream);
        }

        /// <summary>
        /// Saves the layout of the dock content as an XML document to a file
        /// </summary>
        /// <param name="fileName">to save to</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SaveAsXml(String fileName)
        {
            DockPanel.SaveAsXml(fileName);
        }

        /// <summary>
        /// Show dock content as a floating window
        /// </summary>
        /// <param name="dockcontent">docking dialog</param>
        /// <param name="floatWindowBounds">bounds of the floating window</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Show(IDockContent dockcontent, Rectangle floatWindowBounds)
        {
            // Shows the content inside this control's dock panel as a floating window with the
            // given bounds; the overloads below take a dock state or no placement at all.
            dockcontent.DockHandler.Show(DockPanel, floatWindowBounds);
        }
        /// <summary>
        /// Show dock content with specify state
        /// </summary>
        /// <param name="dockcontent">docking dialog</param>
        /// <param name="dockState">state of docking</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Show(IDockContent dockcontent, DockState dockState)
        {
            dockcontent.DockHandler.Show(DockPanel, dockState);
        }

        /// <summary>
        /// Show dock content
        /// </summary>
        /// <param name="dockcontent">dockcontent</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Show(IDockContent dockcontent)
        {
            dockcontent.DockHandler.Show(DockPanel);
        }


        /// <summary>
        /// Raises Changed on the dock settings, grid settings and pivot appearance in turn; unlike
        /// EndInitInner, it includes the appearance object and leaves out the panel settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void ChangedSettings()
        {
            OLAPDockSettings.Changed(EventArgs.Empty);
            OLAPGridSettingsGeneral.Changed(EventArgs.Empty);
            OLAPPivotAppearanceGeneral.Changed(EventArgs.Empty);
        }

        /// <summary>
        /// Explicit interface members expose the abstract InstanceFabrica, PivotManager and grid
        /// settings under the base types the interface expects.
        /// </summary>
        TInstanceFabricaBase ITOLAPControlGeneral.InstanceFabricaBase
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return InstanceFabrica; }
        }

        internal abstract TOLAPPivotAppearance OLAPPivotAppearanceGeneral { get; set; }

        internal abstract TOLAPGridBaseSettings OLAPGridSettingsGeneral { get; set; }

        internal abstract TOLAPControlSettings OLAPControlSettingsGeneral { get; set; }

        /// <summary>
        /// Colours the inner toolbox whenever it exists, otherwise the active one. Reading
        /// OLAPToolStrip creates the inner toolbox if no outside toolbox is set. The colour comes
        /// from the MenuToolStrip value in the control settings. In dock mode with a dock panel
        /// present, the quick filter's own menu gets the same colour with system rendering.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void RefreshToolboxes()
        {
            TToolbox t = OLAPToolStrip;
            if (olapToolStrip_inner != null && t != olapToolStrip_inner)
                t = olapToolStrip_inner;

            t.BackColor = TCommon.GetColor(OLAPControlSettingsGeneral.MenuToolStrip);
            
            TOLAPControl quickFilterControl = null;
            if (IsDockGridMode && _DockPanel != null)
                quickFilterControl = OLAPDockPanel.DockQuickFilter.QuickFilter.QuickFilterControl.OlapControl;
            
            if (quickFilterControl != null)
            {
                quickFilterControl.tsMenu.RenderMode = ToolStripRenderMode.System;
                quickFilterControl.tsMenu.BackColor = TCommon.GetColor(OLAPControlSettingsGeneral.MenuToolStrip);
            }
        }

        #region BEGIN! Zoom

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void DrawThisCellInternal(Graphics FCanvas, TCustomSpan tCustomSpan, TDrawArgs da, TDrawPartCell tDrawPartCell)
        {

        }
        #endregion END! Zoom

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void FillFilterMenu(TLevel CurrentLevel, string dn, ContextMenuStrip cms, ref ToolStripItem toolStripItem, ref ToolStripItem toolStripItem_5, ref ToolStripItem toolStripItem_6, ref ToolStripItem toolStripItem_7)
        {
            // Passes null as the third pivot manager argument and hands the four menu items
            // through by reference.
            PivotManager.FillFilterMenu(CurrentLevel, dn, null, cms, ref toolStripItem, ref toolStripItem_5, ref toolStripItem_6, ref toolStripItem_7);
        }

        TPivotManagerBase ITOLAPControlGeneral.PivotManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return PivotManager; }
        }

        ITOLAPGridBaseSettings ITOLAPControlGeneral.OLAPGridSettingsGeneral
        {
            [MethodImpl(MethodImplOptions.NoInlining)]get { return OLAPGridSettingsGeneral; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void ITOLAPControlGeneral.DockContentVisibleChange()
        {
            DockContentVisibleChange();
        }

            /// <summary>
            /// Access direct to the OLAP panel. Only for internal usage.
            /// </summary>
        internal abstract TOLAPDockPanel OLAPDockPanel { get; }

        internal bool FfshowTreeCheckBoxes = false;

        /// <summary>
        /// Show checkboxes for each cube node in the cube structure tree
        /// </summary>
        [DefaultValue(false)]
        public bool ShowCubeStructureTreeCheckBoxes
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FfshowTreeCheckBoxes;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Only a change is applied. The tree's CheckBoxes flag is set, and a TTreeCubeView
                // also refreshes its check states with true, whereas EndChange refreshes with
                // false.
                if (FfshowTreeCheckBoxes != value)
                {
                    FfshowTreeCheckBoxes = value;
                    CubeStructureTree.CheckBoxes = value;
                    if (CubeStructureTree is TTreeCubeView)
                        ((TTreeCubeView)CubeStructureTree).RefreshCheckBoxes(true);
                }
            }
        }

        #region Actions
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Boolean EditExpression(ref String AExpression, ref String DisplayName, ref String AFormat)
        {
            // The three strings are passed by reference, so the caller receives whatever
            // TFormulaEditor writes back; the bool result is the editor's.
            return TFormulaEditor.EditExpression(this, ref AExpression, ref DisplayName, ref AFormat);
        }
        #endregion

        private bool FIsDashMDI = true;

        /// <summary>
        /// The flag of gripping to the border: if true, pivot table does not grow, otherwise it does.
        /// The option effects not only "atInplace" mode
        /// </summary>
        [DefaultValue(true)]
        public virtual bool IsDashMDI
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FIsDashMDI; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (FIsDashMDI == value)
                    return;
                FIsDashMDI = value;
                OnPropertyNameChanged("IsDashMDI");
            }
        }

        /// <summary>
        /// Refresh grid selected cell's analisys
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void RefreshSelectedAnalysis()
        {
            
        }

        /// <summary>
        /// Sets the by user list of cells for analysis
        /// </summary>
        /// <param name="cells">list of cells</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void SetSelectedICells(IEnumerable<IDataCell> cells)
        {
            
        }

        /// <summary>
        /// Lazy iterator over every field of TPivotType as listed by TCommon.GetStructFields. It
        /// yields the dock content of each value that has one, and nothing runs until the caller
        /// enumerates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private IEnumerable<IDockContent> GetPivotControlsEnumerable()
        {
            foreach (TPivotType pivotType in TCommon.GetStructFields<TPivotType>())
            {
                IDockContent dockContent = GetDockContent(pivotType);
                if (dockContent == null) continue;
                yield return dockContent;
            }
        }

        /// <summary>
        /// Enumerates eagerly into a list and marks each dock content as extracted along the way,
        /// so every content must implement IMediator. RestoredPivotControls walks the same set and
        /// clears the flag.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal IEnumerable<IMediator> GetPivotControls()
        {
            var mediators = new List<IMediator>();
            foreach (var dockContent in GetPivotControlsEnumerable())
            {
                var mediator = dockContent as IMediator;
                mediator.IsExtracted = true;
                mediators.Add(mediator);
            }
            return mediators;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RestoredPivotControls()
        {
            foreach (var dockContent in GetPivotControlsEnumerable())
                (dockContent as IMediator).IsExtracted = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ShowHierarchyEditor(THierarchy AHierarchy)
        {
            THierarchyEditor.ShowEditor(AHierarchy, this);
        }

        public virtual event ShowToolboxButtonEventHandler ShowToolboxButton;

        /// <summary>
        /// Menu opened via pressing the button 'All Areas' at the left to the pivot table.<br/>
        /// Using this menu user can adjust visiblity of the areas on a grid.
        /// </summary>
        [Browsable(false)]
        public System.Windows.Forms.ToolStrip Toolbox { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return OLAPToolStrip; } 
        }

        /// <summary>
        /// True while the active toolbox is the inner one; both fields being null also counts as
        /// true.
        /// </summary>
        internal bool IsInnerToolBoxUsing { [MethodImpl(MethodImplOptions.NoInlining)]get { return olapToolStrip_inner == olapToolStrip_OutterInner; } }

        /// <summary>
        /// olapToolStrip_OutterInner is the toolbox in use, either an outside one or the inner one.
        /// olapToolStrip_inner is the toolbox this control creates and owns.
        /// </summary>
        TToolbox olapToolStrip_OutterInner = null;
        TToolbox olapToolStrip_inner = null;
        internal TToolbox OLAPToolStrip {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // When no toolbox is active, the inner one is created (unless the control is
                // disposed) and made active. Once an outside toolbox is set, it is returned and no
                // inner toolbox is created here.
                if (olapToolStrip_OutterInner == null)
                {
                    if (olapToolStrip_inner == null && !this.IsDisposed)
                    {
                        olapToolStrip_inner = new TToolbox(this);
                        olapToolStrip_inner.Name = "toolbox_Inner";
                        olapToolStrip_inner.IsInnerToolBoxUsing = true;
                    }
                    olapToolStrip_OutterInner = olapToolStrip_inner;
                }
                return olapToolStrip_OutterInner;
            }
        }

        /// <summary>
        /// Switches the active toolbox. A disposed control or a disposed new toolbox clears both
        /// fields, and null selects the inner toolbox. Leaving the inner toolbox hides it, and also
        /// hides the dock grid's toolbox panel when the inner toolbox sits there. The old toolbox
        /// loses its Grid link and the new one is linked to this control. On a return to the inner
        /// toolbox with a dock panel present, an old toolbox parented to that panel is hidden and
        /// detached, then the inner toolbox and the panel are shown.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetOLAPToolStrip(TToolbox newToolStrip)
        {
            if (this.IsDisposed || this.IsDisposed2 || (newToolStrip != null && newToolStrip.IsDisposed))
            {
                olapToolStrip_OutterInner = null;
                olapToolStrip_inner = null;
                return;
            }
            if (newToolStrip == null) newToolStrip = olapToolStrip_inner;
            if (olapToolStrip_OutterInner != newToolStrip)
            {
                if (olapToolStrip_OutterInner == olapToolStrip_inner && olapToolStrip_inner != null)
                {

                    olapToolStrip_inner.Hide();
                    // OLAPToolStrip still returns the inner toolbox at this point, because it is
                    // still the active one.
                    if (IsDockGridMode && OLAPToolStrip.Parent == OLAPDockPanel.DockGrid.pnToolbox)
                        OLAPDockPanel.DockGrid.pnToolbox.Visible = false;
                }

                TToolbox oldToolStrip = olapToolStrip_OutterInner;
                if (oldToolStrip != null)
                    oldToolStrip.Grid = null;
                olapToolStrip_OutterInner = newToolStrip;
                if (olapToolStrip_OutterInner != null)
                    olapToolStrip_OutterInner.Grid = this;
                if (olapToolStrip_OutterInner == olapToolStrip_inner && olapToolStrip_inner != null && !OLAPDockPanelIsNull)
                {
                    if (oldToolStrip != null && oldToolStrip.Parent == OLAPDockPanel.DockGrid.pnToolbox)
                    {
                        oldToolStrip.Hide();
                        oldToolStrip.Parent = null;
                    }
                    olapToolStrip_inner.Show();
                    OLAPDockPanel.DockGrid.pnToolbox.Visible = true;
                }
            }
        }

        /// <summary>
        /// Moves an active outside toolbox into the dock grid's toolbox panel. The toolbox is
        /// hidden while it is reparented, takes the panel's background colour, gets its earlier
        /// visibility back, and then the panel is shown. Nothing happens for the inner toolbox, a
        /// disposed toolbox or a disposed control.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void EmbendToolStrip()
        {
            if (this.IsDisposed)
                return;
            if (olapToolStrip_OutterInner != null && olapToolStrip_OutterInner != olapToolStrip_inner)
            {
                if (olapToolStrip_OutterInner.IsDisposed)
                    return;
                Boolean wasVisible = olapToolStrip_OutterInner.Visible;
                olapToolStrip_OutterInner.Visible = false;
                olapToolStrip_OutterInner.Parent = OLAPDockPanel.DockGrid.pnToolbox;
                olapToolStrip_OutterInner.BackColor = olapToolStrip_OutterInner.Parent.BackColor;
                olapToolStrip_OutterInner.Visible = wasVisible;
                OLAPDockPanel.DockGrid.pnToolbox.Show();
            }
        }

        private TOLAPExportBase FOLAPExport;
        /// <summary>
        /// Export settings
        /// </summary>
        [Browsable(true)]
        [Description("Customize export settings")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public TOLAPExportBase OLAPExport
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Created on first access and kept until Close disposes it.
                if (FOLAPExport == null)
                    FOLAPExport = new TOLAPExportBase(this);
                return FOLAPExport;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void CheckAllowedButtons()
        {
            if (OLAPDockPanel != null && !this.OLAPDockPanel.IsDisposedDockPanel)
                OLAPToolStrip.CheckAllowedButtons();
        }

        /// <summary>
        /// Sets the state of one toolbox item by its type. The area layout entries are always
        /// enabled, and the panel entries are checked from the Show* properties; panel types assume
        /// the item is a ToolStripMenuItem. The quick-filter entry reads the dock panel directly
        /// and is visible only when the quick filter mode is None. Export and print entries follow
        /// Active.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void OnShowToolboxButton(ToolStripItem item, ToolboxButtons itemType)
        {
            switch (itemType)
            {
                case ToolboxButtons.PanelsAllAreas:
                    item.Enabled = true;
                    break;
                case ToolboxButtons.PanelsDataOnly:
                    item.Enabled = true;
                    break;
                case ToolboxButtons.PanelColumn:
                    (item as System.Windows.Forms.ToolStripMenuItem).Checked = ShowColumn;
                    break;
                case ToolboxButtons.PanelGrid:
                    (item as System.Windows.Forms.ToolStripMenuItem).Checked = ShowGrid;
                    break;
                case ToolboxButtons.PanelMeasure:
                    (item as System.Windows.Forms.ToolStripMenuItem).Checked = ShowMeasure;
                    break;
                case ToolboxButtons.PanelPage:
                    (item as System.Windows.Forms.ToolStripMenuItem).Checked = ShowPage;
                    break;
                case ToolboxButtons.PanelQuickFilter:
                    (item as System.Windows.Forms.ToolStripMenuItem).Checked = OLAPDockPanel.ShowQuickFilter;
                    item.Visible = OLAPDockPanel.DockQuickFilter.QuickFilter.QuickFilterControl.QFMode == TQFMode.None;
                    break;
                case ToolboxButtons.PanelRow:
                    (item as System.Windows.Forms.ToolStripMenuItem).Checked = ShowRow;
                    break;
                case ToolboxButtons.PanelTree:
                    (item as System.Windows.Forms.ToolStripMenuItem).Checked = ShowTree;
                    break;
                case ToolboxButtons.ExportGroup:
                    item.Enabled = this.Active;
                    break;
                case ToolboxButtons.Print:
                    item.Enabled = this.Active;
                    break;
                case ToolboxButtons.PrintPreview:
                    item.Enabled = this.Active;
                    break;
                default:
                    break;
            }

            // The item is recorded on every call, so GetToolStripItemByType and ToolboxCallCommand
            // see the latest item for each type before ShowToolboxButton handlers adjust it.
            SetToolStripItemByType(itemType, item);

            if (ShowToolboxButton != null)
            {
                ShowToolboxButtonEventArgs args = new ShowToolboxButtonEventArgs(item, itemType);
                ShowToolboxButton(this, args);
            }
        }

        #region Toolbox Call

        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool ToolboxCallCommand(ToolboxButtons AButtons)
        {
            return ToolboxCallCommandInner(AButtons, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ToolboxCallCommandInner(ToolboxButtons AButtons, bool DoRaiseError)
        {
            // Returns false when no item is registered for the type. Otherwise the item is made
            // Available and Enabled just long enough for PerformClick, and the finally blocks
            // restore both flags, Enabled first, even if the click throws. For example, a hidden
            // and disabled Print item is shown, enabled, clicked, and then disabled and hidden
            // again.
            ToolStripItem _tsItem = GetToolStripItemByType(AButtons);
            if (_tsItem == null || (DoRaiseError && _tsItem == null))
                return false;
            else
            {
                Boolean _lastAvail = _tsItem.Available, _lastEnabled = _tsItem.Enabled;                
                if (!_tsItem.Available)
                    _tsItem.Available = true;
                try
                {
                    if (!_tsItem.Enabled)
                        _tsItem.Enabled = true;
                    try
                    {
                        if (!_tsItem.Available || !_tsItem.Enabled)
                            return false;
                        _tsItem.PerformClick();
                        
                    }
                    finally
                    {
                        if (_tsItem.Enabled != _lastEnabled)
                            _tsItem.Enabled = _lastEnabled;
                    }
                }
                finally
                {
                    if (_tsItem.Available != _lastAvail)
                        _tsItem.Available = _lastAvail;
                }
            }

            return true;
        }


        /// <summary>
        /// Returns null when the dictionary has not been created yet or the type was never
        /// registered through OnShowToolboxButton.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ToolStripItem GetToolStripItemByType(ToolboxButtons key)
        {
            if (FDictionaryItemsToolBoxCollection != null && FDictionaryItemsToolBoxCollection.ContainsKey(key))
            {
                return FDictionaryItemsToolBoxCollection[key];
            }
            return null;
        }

        #endregion   END! Toolbox Call

        private Dictionary<ToolboxButtons, System.Windows.Forms.ToolStripItem> FDictionaryItemsToolBoxCollection;

        /// <summary>
        /// The dictionary is created on first use. An existing type is overwritten, so each type
        /// maps to the last item reported for it.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetToolStripItemByType(ToolboxButtons key, ToolStripItem item)
        {
            if (FDictionaryItemsToolBoxCollection == null)
                FDictionaryItemsToolBoxCollection = new Dictionary<ToolboxButtons, System.Windows.Forms.ToolStripItem>();

            if (FDictionaryItemsToolBoxCollection.ContainsKey(key))
            {
                FDictionaryItemsToolBoxCollection[key] = item;
            }
            else
            {
                FDictionaryItemsToolBoxCollection.Add(key, item);
            }
        }

        /// <summary>
        /// Re-applies OnShowToolboxButton to every known item. The keys are copied to an array
        /// first because OnShowToolboxButton writes back into the dictionary. If new types appear
        /// during a pass, the key count grows and the loop runs another full pass. For example, a
        /// pass that starts with 5 keys and ends with 6 gives 5 &lt; 6, so all 6 are visited again;
        /// the loop stops after a pass that adds no keys.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshToolboxItems()
        {
            if (FDictionaryItemsToolBoxCollection == null || FDictionaryItemsToolBoxCollection.Count == 0)
                return;
            ToolboxButtons[] x;
            do
            {
                x = new ToolboxButtons[FDictionaryItemsToolBoxCollection.Keys.Count];
                FDictionaryItemsToolBoxCollection.Keys.CopyTo(x, 0);
                foreach (ToolboxButtons y in x)
                    OnShowToolboxButton(FDictionaryItemsToolBoxCollection[y], y);
            }
            while (x.Length < FDictionaryItemsToolBoxCollection.Keys.Count);
        }

        /// <summary>
        /// Created with the control and exposed read-only; Close only drops the reference.
        /// </summary>
        private TOLAPToolboxSettings FOLAPToolboxSettings = new TOLAPToolboxSettings();

        /// <summary>
        /// Toolbox settings.
        /// </summary>
        [Category("Appearance")]
        [Description("The OLAP Toolbox settings.")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public TOLAPToolboxSettings OLAPToolboxSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FOLAPToolboxSettings; }
        }

        /// <summary>
        /// Event for handling the click of the Toolbox button
        /// </summary>
        public event ClickToolboxButtonsEventHandler ClickToolboxButton;

        /// <summary>
        /// When toolbox button clicked
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnClickToolboxButton(Object sender, ClickToolboxButtonEventArgs e)
        {
            if (ClickToolboxButton != null)
                ClickToolboxButton(sender, e);
        }
        /// <summary>
        /// Internal when toolbox button clicked
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool OnClickToolboxButtonInner(ToolStripItem item, ToolboxButtons itemType)
        {
            // Outside dock mode, buttons whose type lies between PanelTree and PanelsPivotAndData
            // in enum order are reported as handled at once, without raising ClickToolboxButton.
            // Otherwise the event is raised when it has handlers and its Handled flag is returned;
            // with no handlers the result is false.
            if(!IsDockGridMode && (ToolboxButtons.PanelTree <= itemType && itemType <= ToolboxButtons.PanelsPivotAndData))
                return true;

            if (ClickToolboxButton != null)
            {
                var args = new ClickToolboxButtonEventArgs(item, itemType);
                OnClickToolboxButton(this, args);
                return args.Handled;
            }
            return false;
        }

        /// <summary>
        /// The data-area, all-areas and pivot-area commands all go through ChangeToStateInner;
        /// resetting to the default also uses AllArea.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void CallToolBoxDataAreaVisible()
        {
            ChangeToStateInner(TDockState.DataArea);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void CallToolBoxAllAreasVisible()
        {
            ChangeToStateInner(TDockState.AllArea);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void CallToolBoxAreaResetDefault()
        {
            ChangeToStateInner(TDockState.AllArea);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ChangeToStateInner(TDockState AState)
        {
            // With an outside toolbox active, the state is loaded while the inner toolbox stands
            // in. First the outside toolbox's parenting and visibility are noted, and
            // SetOLAPToolStrip(null) makes the inner one active. After the state loads, the
            // finally block puts the outside toolbox back, embeds it again if it sat in the
            // toolbox panel, and shows it if it was visible. With the inner toolbox active, the
            // state loads directly. In both cases the dock panel portions are corrected
            // afterwards.
            if (olapToolStrip_OutterInner != null && olapToolStrip_OutterInner != olapToolStrip_inner)
            {
                TToolbox oldToolStrip = olapToolStrip_OutterInner;
                bool wasEmbanded = olapToolStrip_OutterInner != olapToolStrip_inner && olapToolStrip_OutterInner.Parent == OLAPDockPanel.DockGrid.pnToolbox;
                Boolean wasVisible = olapToolStrip_OutterInner.Visible;
                SetOLAPToolStrip(null);
                try
                {
                    LoadDockState(AState);
                }
                finally
                {
                    SetOLAPToolStrip(oldToolStrip);
                    // If the control or the old toolbox was disposed in the meantime,
                    // SetOLAPToolStrip clears both fields; they are then equal and this block is
                    // skipped.
                    if (olapToolStrip_OutterInner != olapToolStrip_inner)
                    {
                        if (wasEmbanded)
                            EmbendToolStrip();
                        if (wasVisible)
                            olapToolStrip_OutterInner.Show();
                    }
                }
            }
            else
                LoadDockState(AState);            

            DockPanel.CorrectPortions();
        }

        /// <summary>
        /// The zoom and copy commands do nothing in this class; derived controls that support them
        /// override these methods.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void CallToolBoxZoomOut()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void CallToolBoxZoomIn()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void CallToolBoxResetZoom()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void CallToolBoxZoom()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void CallToolBoxPivotAreaVisible()
        {
            ChangeToStateInner(TDockState.PivotArea);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void CallToolBoxCopy()
        {
        }

        #region Show Dock Panels via Toolbox

        /// <summary>
        /// Holds one menu item per panel type, filled by AddDockElement and disposed in Close.
        /// </summary>
        internal Dictionary<ToolboxButtons, ToolStripMenuItem> ItemsDockPanelsVisiblity = new Dictionary<ToolboxButtons, ToolStripMenuItem>();

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnDockContentCloseSetChanged(object sender, EventArgs e)
        {
            CheckAllowedButtons();
        }

        internal void AddDockElement(ToolStripSplitButton menu, ToolboxButtons ATB, String Name, EventHandler Handler)
        {
            //Если такой пункт уже есть - пункт не добавлем
            if (ItemsDockPanelsVisiblity.ContainsKey(ATB))
                return;

            ItemsDockPanelsVisiblity.Add(ATB, new ToolStripMenuItem(Name));
            // The handler is wrapped in an action stored in the item's Tag, and one shared Click
            // handler runs whatever action the Tag holds. When Toolbox is a TToolbox, the action
            // calls OnBeforeClick before the handler and OnAfterClick in a finally block. A null
            // handler makes a click do nothing.
            EventHandler tmp_Handler = Handler;
            Action<object, EventArgs> tmp_action = (sender, e) =>
            {
                if (tmp_Handler != null)
                {
                    TToolbox toolbox = Toolbox as TToolbox;
                    if (toolbox != null)
                        toolbox.OnBeforeClick(sender, e, ATB);
                    try
                    {
                        tmp_Handler(sender, e);
                    }
                    finally
                    {
                        if (toolbox != null)
                            toolbox.OnAfterClick(sender, e, ATB);
                    }
                }
            };
            ItemsDockPanelsVisiblity[ATB].Disposed += TOLAPControlGeneral_Disposed;
            ItemsDockPanelsVisiblity[ATB].Click += TOLAPControlGeneral_Click;
            ItemsDockPanelsVisiblity[ATB].Tag = tmp_action;            
            menu.DropDownItems.Add(ItemsDockPanelsVisiblity[ATB]);
        }

        /// <summary>
        /// Expects the sender to be a ToolStripMenuItem whose Tag holds the action set by
        /// AddDockElement.
        /// </summary>
        private void TOLAPControlGeneral_Click(object sender, EventArgs e)
        {
            (((sender as ToolStripMenuItem)).Tag as Action<object, EventArgs>).Invoke(sender, e);
        }

        /// <summary>
        /// When an item is disposed, detaches both shared handlers and clears the Tag, releasing
        /// the captured handler and button type.
        /// </summary>
        private void TOLAPControlGeneral_Disposed(object sender, EventArgs e)
        {
            ((sender as ToolStripMenuItem)).Disposed -= TOLAPControlGeneral_Disposed;
            ((sender as ToolStripMenuItem)).Click -= TOLAPControlGeneral_Click;
           ((sender as ToolStripMenuItem)).Tag = null;
        }

        /// <summary>
        /// Asks the docking panel whether the content for this area type is present, reading the
        /// _DockPanel field directly.
        /// </summary>
        private Boolean IsDockContentPresent(TPivotType a) { return SydeMex.WinForms.Docking.TDockPanel.PresentOn(_DockPanel.GetDockContentInner(a) as WeifenLuo.WinFormsUI.Docking.DockContent); }

        #region BEGIN! DOCK PANFELS EVENTS

        /// <summary>
        /// Each toggle goes through its Show* property, so hiding a panel from the menu also
        /// records DockState as None.
        /// </summary>
        private void DockPanelTree(object sender, System.EventArgs e)
        {
            ShowTree = !ShowTree;
        }

        private void DockPanelColumn(object sender, System.EventArgs e)
        {
            ShowColumn = !ShowColumn;
        }

        private void DockPanelRow(object sender, System.EventArgs e)
        {
            ShowRow = !ShowRow;
        }

        private void DockPanelPage(object sender, System.EventArgs e)
        {
            ShowPage = !ShowPage;
        }

        private void DockPanelMeasure(object sender, System.EventArgs e)
        {
            ShowMeasure = !ShowMeasure;
        }
        private void DockPanelGrid(object sender, System.EventArgs e)
        {
            ShowGrid = !ShowGrid;
        }

        #endregion  END! DOCK PANFELS EVENTS
        #endregion  END! Show Dock Panels via Toolbox

        internal virtual void FillToolBoxSinglePanel(ToolStripSplitButton menu)
        {
            // Removing the handler before adding it keeps a single subscription when the menu is
            // filled repeatedly. The separator is added only while no panel items exist, which is
            // the first fill; later fills add nothing, because AddDockElement skips known types.
            // The labels come from resource strings.
            OnDockContentVisibleChange -= OnDockContentCloseSetChanged;
            OnDockContentVisibleChange += OnDockContentCloseSetChanged;

            #region Panels

            if (ItemsDockPanelsVisiblity.Count == 0)
                TPivotManager.AddSeparator(menu.DropDownItems);
            AddDockElement(menu, ToolboxButtons.PanelTree, SydeMex.Common.RadarUtils.GetResStr("rsCubeTree"), DockPanelTree);
            AddDockElement(menu, ToolboxButtons.PanelColumn, SydeMex.Common.RadarUtils.GetResStr("rsColumnArea"), DockPanelColumn);
            AddDockElement(menu, ToolboxButtons.PanelRow, SydeMex.Common.RadarUtils.GetResStr("rsRowArea"), DockPanelRow);
            AddDockElement(menu, ToolboxButtons.PanelPage, SydeMex.Common.RadarUtils.GetResStr("rsFilterArea"), DockPanelPage);
            AddDockElement(menu, ToolboxButtons.PanelMeasure, SydeMex.Common.RadarUtils.GetResStr("rsValues"), DockPanelMeasure);
            AddDockElement(menu, ToolboxButtons.PanelGrid, SydeMex.Common.RadarUtils.GetResStr("rsGridArea"), DockPanelGrid);
            #endregion

        }

        internal virtual void FillToolBoxSinglePanelPalette(ToolStripSplitButton menu)
        {
        }

        #region IZooming Members


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void ResetAllChart()
        {

        }
        #endregion

        #region ITOLAPControlGeneral Members


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual TIntervalDouble GetMeasureInterval(TMeasure AMeasure)
        {
            // The base version returns a default-constructed interval for any measure.
            return new TIntervalDouble();

        }
        #endregion
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void UpdateUIGrid(bool DoReFill)
        {

        }

        /// <summary>
        /// Each value is a position in the image list filled by LoadImages and must follow that
        /// order; None is -1 and has no image in the list.
        /// </summary>
        internal enum TImages : int
        {
            None = -1,
            Root = 0,
            MeasuresRoot = 1,
            picKPI = 2,
            NamedSets = 3,
            NamedSetsHier = 4,
            Folder = 5,
            FolderOpened = 6,
            MeasureFile = 7,
            FolderDimen = 8,
            hoAttribute = 9,
            hoUserDefined = 10,
            hoParentChild = 11,
            CalcHierarchy = 12,
            CalcMeasure = 13,
            hoEmpty = 14,
            NewDocument = 15,
            hoInfoAttribute = 16,
            AllMembers = 17,
            Level1 = 18,
            Level2 = 19,
            Level3 = 20,
            Level4 = 21,
            Level5 = 22,
        }
    }
}
