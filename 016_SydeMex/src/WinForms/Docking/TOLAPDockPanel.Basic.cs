/*
 * A dock panel bound to one grid control that builds and owns a fixed set of pivot panes: tree,
 * columns, rows, pages, measure and quick filter, plus a grid pane in SDI mode only. The panes are
 * exposed through enum lookups and Show* visibility properties. They also answer persisted layout
 * strings with the same instances, so reloading a layout reuses them. LoadFromStream detaches them
 * through CloseAllContents before it reads the XML. Dispose unhooks the grid events and disposes
 * each pane.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using SydeMex.WinForms.Grid;
using SydeMex.WinForms.Analysis;
using WeifenLuo.WinFormsUI.Docking;
using DockContent = WeifenLuo.WinFormsUI.Docking.DockContent;
using Common = SydeMex.Common;

namespace SydeMex.WinForms.Docking
{
	internal abstract class TOLAPDockPanel : TDockPanel, ITOLAPDockPanel
	{
		/// <summary>
		/// The grid control this panel serves. The constructor sets it before any pane is built,
		/// because each Create* method reads it. Dispose sets it to null.
		/// </summary>
		protected TOLAPControlGeneral _Grid = null;
		private Common.TPanelTransparent _APPanel_ = null;
		
		/// <summary>
		/// The grid pane. It stays null in MDI mode, so every consumer of this field must allow for
		/// null.
		/// </summary>
		private TDockPivotGrid _frmPvtGrid = null;
		private TDockPivotTree _frmPvtTree = null;
		
		private TDockPivotList<TPivotColumn> _frmPvtColumns = null;
		private TDockPivotList<TPivotRow> _frmPvtRows = null;
		private TDockPivotList<TPivotPage> _frmPvtPages = null;
		private TDockPivotMeasure _frmPvtMeasure = null;
		private TDockPivotQuickFilter _frmPvtQuickfilter = null;        

		/// <summary>
		/// Set at the start of the first Dispose call. Later calls see it and return at once.
		/// </summary>
		private bool _disposeflag = false;
		/// <summary>
		/// True only while LoadFromStream is loading a layout. It is exposed through
		/// LoadFromStream_processed.
		/// </summary>
		private bool m_LoadFromStream_processed = false;

		#region Basic

		/// <summary>
		/// LoadDockState forwards here. Derived classes supply the actual restore.
		/// </summary>
		internal abstract void LoadDockStateInner(TDockState ADockState);
		/// <summary>
		/// Maps a pivot type to the pane that owns it. An unlisted value returns null. Grid also
		/// returns null in MDI mode, because no grid pane is built there.
		/// </summary>
		internal virtual IDockContent GetDockContentInner(TPivotType AType)
		{
			switch (AType)
			{
				case TPivotType.Grid:
					return _frmPvtGrid;
				case TPivotType.Tree:
					return _frmPvtTree;
				case TPivotType.Column:
					return _frmPvtColumns;
				case TPivotType.Row:
					return _frmPvtRows;
				case TPivotType.Page:
					return _frmPvtPages;
				case TPivotType.Measure:
					return _frmPvtMeasure;
				case TPivotType.QuickFilter:
					return _frmPvtQuickfilter;
				default:
					return null;
			}
		}

		/// <summary>
		/// Does the same mapping as GetDockContentInner, keyed by the panel-type enum instead and
		/// returning DockContent. An unlisted value gives null.
		/// </summary>
		internal DockContent ConvertTo(TPivotPanelType AType)
		{
			switch (AType)
			{
				case TPivotPanelType.pptGrid:
					return _frmPvtGrid;
				case TPivotPanelType.pptTree:
					return _frmPvtTree;
				case TPivotPanelType.pptCol:
					return _frmPvtColumns;
				case TPivotPanelType.pptRow:
					return _frmPvtRows;
				case TPivotPanelType.pptPage:
					return _frmPvtPages;
				case TPivotPanelType.pptMeasure:
					return _frmPvtMeasure;
				case TPivotPanelType.pptQuickFilter:
					return _frmPvtQuickfilter;
				default:
					return null;
			}
		}

		/// <summary>
		/// Tree-panel
		/// </summary>
		public TDockPivotTree DockGridTree
		{ get{ return this._frmPvtTree; } }

		/// <summary>
		/// Grid-panel
		/// </summary>
		public TDockPivotGrid DockGrid
		{ get { return this._frmPvtGrid; } }

		internal TDockPivotQuickFilter DockQuickFilter
		{ get { return this._frmPvtQuickfilter; } }

		/// <summary>
		/// The grid must be assigned and hooked before the panes are built. The grid pane comes
		/// last because it reads OLAPDocumentMode through Grid.
		/// </summary>
		protected TOLAPDockPanel(TOLAPControlGeneral AGrid, Common.TPanelTransparent APPanel)
		{
			this.m_LoadFromStream_processed = false;
			
			_Grid = AGrid;
			_Grid.OnChangeStyle += Form_OLAP_sender_OnChangeStyle;
			_Grid.PropertyNameChanged += new PropertyChangedEventHandler(_Grid_PropertyNameChanged);
			
			this._APPanel_ = APPanel;

			this.CreateDockPivotTree();
			this.CreateDockPivotColumns();
			this.CreateDockPivotRows();
			this.CreateDockPivotPages();
			this.CreateDockPivotMeasure();
			this.CreateDockPivotQuickFilter();
			
			this.CreateDockPivotGridSDI(APPanel);
		}

		/// <summary>
		/// Reacts only to the "ShowToolbox" property. It copies the grid's ShowToolbox value into
		/// the grid pane's toolbox visibility, but only when a grid is present, the grid is in dash
		/// MDI and dock-grid mode, and it has a dock panel.
		/// </summary>
		protected virtual void _Grid_PropertyNameChanged(object sender, PropertyChangedEventArgs e)
		{
			if (e.PropertyName == "ShowToolbox")
			{
				if (this.Grid != null)
				{
					if (this.GridNormalize.IsDashMDI)
					{
						if (this.GridNormalize.IsDockGridMode)
						{
							if (this.GridNormalize.OLAPDockPanel != null)
							{
								// show hide toolbox
                                DockGrid.pnToolbox.Visible = this.GridNormalize.ShowToolbox;
							}
						}
					}
				}
			}
		}
        #region Dispose

        internal bool IsDisposedDockPanel { get { return _disposeflag; } }

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Repeated calls return here, so the panes and base.Dispose are released once only.
			if (_disposeflag)
                return;

            _disposeflag = true;
			lock (this)
			{
                if (_Grid != null)
				{
					_Grid.OnChangeStyle -= Form_OLAP_sender_OnChangeStyle;
					// A newly constructed delegate still removes the handler added earlier,
					// because delegate equality compares target and method.
					_Grid.PropertyNameChanged -= new PropertyChangedEventHandler(_Grid_PropertyNameChanged);
				}
				_Grid = null;
				_APPanel_ = null;

				// Clearing Controls first detaches the grid pane's child controls. Disposing the
				// pane then does not dispose them, since a control disposes only the children it
				// still holds.
				if (_frmPvtGrid != null && !_frmPvtGrid.IsDisposed)
				{ 
					_frmPvtGrid.Controls.Clear();

					if (!_frmPvtGrid.IsDisposed)
						_frmPvtGrid.Dispose();
				}
				_frmPvtGrid = null;

				if (_frmPvtTree != null)
					_frmPvtTree.Dispose();

				if (_frmPvtColumns != null)
					_frmPvtColumns.Dispose();

				if (_frmPvtRows != null)
					_frmPvtRows.Dispose();

				if (_frmPvtPages != null)
					_frmPvtPages.Dispose();

				if (_frmPvtMeasure != null)
					_frmPvtMeasure.Dispose();

				if (_frmPvtQuickfilter != null)
					_frmPvtQuickfilter.Dispose();

				this._frmPvtTree = null;
				this._frmPvtColumns = null;
				this._frmPvtRows = null;
				this._frmPvtPages = null;
				this._frmPvtMeasure = null;
				this._frmPvtQuickfilter = null;				

			}
			// The base is disposed only after every pane has been released and cleared.
			base.Dispose( disposing );

		}
		#endregion


		/// <summary>
		/// On a grid style change, the panel and each of the six pivot panes are repainted. The
		/// grid pane is not repainted here.
		/// </summary>
		private void Form_OLAP_sender_OnChangeStyle(object sender, System.EventArgs e)
		{
			this.Refresh();
			this._frmPvtTree.Refresh();
			this._frmPvtColumns.Refresh();
			this._frmPvtRows.Refresh();
			this._frmPvtPages.Refresh();
			this._frmPvtMeasure.Refresh();
			this._frmPvtQuickfilter.Refresh();
		}

		#region Create

		/// <summary>
		/// sdi
		/// </summary>
        private void CreateDockPivotGridSDI(Common.TPanelTransparent aPanel)
		{
            // Grid must be a TOLAPAnalysis here. Otherwise the as-cast yields null and the member
            // access throws. SDI builds a grid pane that hides on close. MDI sets it to null, and
            // any other mode leaves the field unchanged.
            switch ((this.Grid as TOLAPAnalysis).OLAPDocumentMode)
            {
                case OLAPDocumentMode.SDI:
	                this._frmPvtGrid = new TDockPivotGrid(_Grid, aPanel);
	                this._frmPvtGrid.HideOnClose = true;
                    break;
                case OLAPDocumentMode.MDI:
                    this._frmPvtGrid = null;
                    break;
            }
		}

        /// <summary>
        /// Does nothing here. Because it is protected virtual, derived classes can override it.
        /// </summary>
        protected virtual void Document_OnBeforClose(object sender, System.EventArgs e)
        {
        }


        #endregion Create

        #region Create internal

        /// <summary>
        /// Like the other Create* methods, this sets text from a resource string, an icon, the grid
        /// and a DockStateChanged hook. It sets HideOnClose so that closing only hides the pane and
        /// the same instance can be shown again.
        /// </summary>
        private void CreateDockPivotMeasure()
		{
			_frmPvtMeasure = new TDockPivotMeasure(); 
			_frmPvtMeasure.Text = Common.RadarUtils.GetResStr("rsValues");

            TCellsetMode mode = _Grid.CellsetMode;

            // The icon follows the grid's cellset mode. cmChart picks "PivotChart", and every
            // other mode picks "PivotGrid".
            if (mode == TCellsetMode.cmChart)
            {
                _frmPvtMeasure.Image = TCommonWF.GetResBitmap("PivotChart");
            }
            else
            {
                _frmPvtMeasure.Image = TCommonWF.GetResBitmap("PivotGrid");
            }

			_frmPvtMeasure.Grid = _Grid;
			_frmPvtMeasure.TabText = _frmPvtMeasure.Text;
			// The handler attached here is empty, so dock-state changes currently have no effect.
			_frmPvtMeasure.DockStateChanged += new System.EventHandler(this._frmPvtGrid_BeforeDockStateChange);
			_frmPvtMeasure.HideOnClose = true;
		}

		private void CreateDockPivotPages()
		{
			this._frmPvtPages = new TDockPivotList<TPivotPage>();
			this._frmPvtPages.Text = Common.RadarUtils.GetResStr("rsFilterArea");
			this._frmPvtPages.Image = TCommonWF.GetResBitmap("PivotPage");
			this._frmPvtPages.Grid = _Grid;
			this._frmPvtPages.TabText = _frmPvtPages.Text;
			this._frmPvtPages.DockStateChanged += new System.EventHandler(this._frmPvtGrid_BeforeDockStateChange);
			this._frmPvtPages.HideOnClose = true;
		}

		private void CreateDockPivotRows()
		{
			this._frmPvtRows = new TDockPivotList<TPivotRow>();
			this._frmPvtRows.Text = Common.RadarUtils.GetResStr("rsRowArea");
			this._frmPvtRows.Image = TCommonWF.GetResBitmap("PivotRow");
			this._frmPvtRows.Grid = _Grid;
			this._frmPvtRows.TabText = _frmPvtRows.Text;
			this._frmPvtRows.DockStateChanged += new System.EventHandler(this._frmPvtGrid_BeforeDockStateChange);
			this._frmPvtRows.HideOnClose = true;
		}

		private void CreateDockPivotColumns()
		{
			_frmPvtColumns = new TDockPivotList<TPivotColumn>(); 
			this._frmPvtColumns.Text = Common.RadarUtils.GetResStr("rsColumnArea");
			this._frmPvtColumns.Image = TCommonWF.GetResBitmap("PivotColumn");
			this._frmPvtColumns.Grid = _Grid;
			this._frmPvtColumns.TabText = this._frmPvtColumns.Text;
			this._frmPvtColumns.DockStateChanged += new System.EventHandler(this._frmPvtGrid_BeforeDockStateChange);
			this._frmPvtColumns.HideOnClose = true;
			// The columns pane saves itself under the fixed string "PivotColumn" instead of its
			// type name. GetContentFromPersistString maps that string back to this pane.
			this._frmPvtColumns.DockHandler.GetPersistStringCallback = delegate { return "PivotColumn"; };
		}

		/// <summary>
		/// Unlike the area panes, the tree pane leaves TabText unset.
		/// </summary>
		private void CreateDockPivotTree()
		{
			this._frmPvtTree = new TDockPivotTree();
			this._frmPvtTree.Text = Common.RadarUtils.GetResStr("rsCubeTree");
			this._frmPvtTree.Image = TCommonWF.GetResBitmap("PivotTree");
			this._frmPvtTree.Grid = _Grid;
			this._frmPvtTree.DockStateChanged += new System.EventHandler(this._frmPvtGrid_BeforeDockStateChange);
			this._frmPvtTree.HideOnClose = true;
		}


		private void CreateDockPivotQuickFilter()
		{
			this._frmPvtQuickfilter = new TDockPivotQuickFilter();
            this._frmPvtQuickfilter.Text = Common.RadarUtils.GetResStr("rsQuickFilter");
            this._frmPvtQuickfilter.Image = null;
			this._frmPvtQuickfilter.Grid = _Grid;
			this._frmPvtQuickfilter.DockStateChanged += new System.EventHandler(this._frmPvtGrid_BeforeDockStateChange);
            // Clears only the Document flag and keeps the other allowed areas, so the quick filter
            // can never become a document tab.
            this._frmPvtQuickfilter.DockAreas = this._frmPvtQuickfilter.DockAreas & ~DockAreas.Document;
			this._frmPvtQuickfilter.HideOnClose = true;
		}

		/// <summary>
		/// Cube
		/// </summary>
		[Category("Data")]
		[DefaultValue((string)null)]
		[Browsable(true)]
		internal TCyriTia Cube
		{ 
			// Cube is stored on the grid, not on the panel. Reading it after Dispose fails,
			// because _Grid is then null.
			get{ return _Grid.Cube; }
			set{ _Grid.Cube = value; }
		}

		/// <summary>
		/// Grid
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Data")]
		[RefreshProperties(RefreshProperties.All)]
		[DisplayName("OLAPGrid")]
		[Browsable(true)]
		internal override ITOLAPControlGeneral Grid
		{
			get{ return _Grid; }
		}

        /// <summary>
		/// Pivot settings
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[Category("Appearance")]				
        [Browsable(true)]
        internal TOLAPPivotAppearance OLAPPivotSettings
		{
			get { return _Grid.OLAPPivotAppearanceGeneral; }
			set { _Grid.OLAPPivotAppearanceGeneral = value; }
		}

		[Browsable(true)]
		[Category("Appearance")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		internal override Common.TOLAPDockSettings Settings
		{
			get
			{
				// Returns null when no grid is attached, for example after Dispose. The setter
				// makes no such check.
				if (Grid == null)
					return null;

				return Grid.OLAPDockSettings;
			}
			set{ Grid.OLAPDockSettings = value; }
		}

		#endregion Create internal

		#region DockStateChange

		private void _frmPvtGrid_BeforeDockStateChange(object Sender, System.EventArgs e)
		{
		}


		#endregion DockStateChange
        #region ExternalVisibility

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowGrid
        {
            get
            {
                // Each Show* property reads and writes its own pane through the inherited
                // PresentOn and SetDockContentVisible. In MDI mode ShowGrid passes a null pane.
                return PresentOn(_frmPvtGrid);
            }
            set
            {
                this.SetDockContentVisible(_frmPvtGrid, value);
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ShowTree
        {
            get
            {
                return PresentOn(_frmPvtTree);
            }
            set
            {
                this.SetDockContentVisible(_frmPvtTree, value);
            }
        }
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowColumn
        {
            get
            {
                return PresentOn(_frmPvtColumns);                
            }
            set
            {
                this.SetDockContentVisible(_frmPvtColumns, value);                
            }
        }
        
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowRow
        {
            get
            {
                return PresentOn(_frmPvtRows);
            }
            set
            {
                this.SetDockContentVisible(_frmPvtRows, value);
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ShowPage
        {
            get
            {
                return PresentOn(_frmPvtPages);
            }
            set
            {
                this.SetDockContentVisible(_frmPvtPages, value);
            }
        }
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ShowMeasure
        {
            get
            {
                return PresentOn(_frmPvtMeasure);
            }
            set
            {
                this.SetDockContentVisible(_frmPvtMeasure, value);
            }
        }
        
		/// <summary>
		/// set if show quickfilter
		/// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        internal bool ShowQuickFilter
        {
            get
            {
                return PresentOn(_frmPvtQuickfilter);
            }
            set
            {
                this.SetDockContentVisible(_frmPvtQuickfilter, value);                
            }
        }
        #endregion ExternalVisibility

		#region GetContentFromPersistString

		/// <summary>
		/// GetContentFromPersistString
		/// </summary>
		/// <param name="persistString"></param>
		/// <returns></returns>
		protected override IDockContent GetContentFromPersistString(string persistString)
		{
            // Persisted names resolve back to the existing pane instances, so loading a layout
            // reuses the panes built in the constructor. The generic list panes compare against
            // their closed generic type names. In MDI mode the grid pane's name yields null,
            // because that pane does not exist.
            if (persistString == typeof(TDockPivotGrid).ToString() && ((TOLAPAnalysis)this.Grid).OLAPDocumentMode == OLAPDocumentMode.MDI)
			{
			    return null;
			}
			else if (persistString == typeof(TDockPivotTree).ToString())
			{
			    return _frmPvtTree;
			}
			else if (persistString == typeof(TDockPivotList<TPivotColumn>).ToString())
			{
			    return _frmPvtColumns;
			}
			else if (persistString == typeof(TDockPivotList<TPivotRow>).ToString())
			{
			    return _frmPvtRows;
			}
			else if (persistString == typeof(TDockPivotList<TPivotPage>).ToString())
			{
			    return _frmPvtPages;
			}
			else if (persistString == typeof(TDockPivotMeasure).ToString())
			{
			    return _frmPvtMeasure;
			}
			else if (persistString == typeof(TDockPivotQuickFilter).ToString())
			{
			    return _frmPvtQuickfilter;
			}
			else if ((persistString == "PivotColumn") && (_frmPvtColumns != null))
			{
			    return _frmPvtColumns;
			}

		    // Unmatched names go to the base class. In SDI mode that includes the grid pane's type
		    // name.
		    return base.GetContentFromPersistString(persistString);
		}

		/// <summary>
		/// The pivot panes and the grid pane are detached before the base close runs, so they
		/// survive as the same instances and can be re-added by GetContentFromPersistString.
		/// </summary>
		protected override void CloseAllContents()
		{
			_frmPvtTree.DockPanel = null;
			_frmPvtColumns.DockPanel = null;
			_frmPvtRows.DockPanel = null;
			_frmPvtPages.DockPanel = null;
			_frmPvtMeasure.DockPanel = null;
			_frmPvtQuickfilter.DockPanel = null;
			// The grid's own pane is detached too (closing it would dispose the grid's panel) and
			// is re-added like them.
			DisposeFloatOLAP();

            // The base close runs only after every pivot pane has lost its DockPanel.
            base.CloseAllContents();
		}

		private void DisposeFloatOLAP()
		{
			// for hide floating OLAPGrid
			if(_frmPvtGrid != null)
				_frmPvtGrid.DockPanel = null;
		}
		#endregion GetContentFromPersistString


        /// <summary>
        /// Delegates to the derived class's LoadDockStateInner.
        /// </summary>
        public void LoadDockState(TDockState ADockState)
        {
            LoadDockStateInner(ADockState);
        }

        /// <summary>
        /// Casts Grid to the concrete grid type. It yields null after Dispose.
        /// </summary>
        internal TOLAPControlGeneral GridNormalize
        { get { return (TOLAPControlGeneral)this.Grid; } }

        internal void LoadFromResource(string AResourceName)
        {
            // A null or empty resource name is ignored. The stream is rewound because
            // LoadFromStream reads it from the start.
            if (string.IsNullOrEmpty(AResourceName))
                return;

            System.IO.Stream stream = TCommonGrid.GetResXmlStream(AResourceName);

            stream.Position = 0;
            this.LoadFromStream(stream);
        }

        internal void LoadFromFile(string AFileName)
        {
            // A missing file is silently ignored. The file is opened read-only and closed once
            // loading ends.
            if (!System.IO.File.Exists(AFileName))
                return;

            using (System.IO.FileStream stream = new System.IO.FileStream(AFileName, System.IO.FileMode.Open, System.IO.FileAccess.Read))
            {
                this.LoadFromStream(stream);
            }
        }

        internal bool LoadFromStream_processed { get { return m_LoadFromStream_processed; } private set { m_LoadFromStream_processed = value; } }

        internal void LoadFromStream(System.IO.Stream AStream)
        {
            // Layout stays suspended for the whole reload and resumes only after the XML has been
            // applied.
            this.SuspendLayout(true);


            // The current AllowEndUserDocking value is saved here and written back after loading,
            // so a loaded layout cannot leave it changed.
            bool allowEndUserDocking = this.AllowEndUserDocking;


            // No try/finally surrounds the load. An exception from CloseAllContents or LoadFromXml
            // therefore leaves this flag true and layout suspended.
            LoadFromStream_processed = true;
            CloseAllContents();

            // Setting Position requires a seekable stream. On a stream that cannot seek, this line
            // throws NotSupportedException.
            AStream.Position = 0;

            this.LoadFromXml(AStream);

           
            this.AllowEndUserDocking = allowEndUserDocking;

            this.LoadFromStream_processed = false;
            this.ResumeLayout(true, true);

            // After the layout is applied, the grid re-evaluates which of its buttons are allowed.
            this.GridNormalize.CheckAllowedButtons();
        }


        /// <summary>
        /// Always true, so double-clicking a pane's caption toggles between minimizing and
        /// restoring it.
        /// </summary>
        public override bool IsMinimizeRestorePaneOnDoubleClick
        {
            get { return true; }
        }
        #endregion Basic
        
    }
}
