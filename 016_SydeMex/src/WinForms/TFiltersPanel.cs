/*
 * Shows the active filters of an OLAP control as a read-only grid with four columns: name,
 * description, an edit image and a clear image. Assigning Grid subscribes to the control's grid
 * events, and filter, pivot, rebuild and end-update events refill the rows. Each row's index is
 * its index into fList, so clicks, hover and drag all map a row to its measure or hierarchy. Mouse
 * moves over a row set activeItem, which is the drag data and the target of the right-click menu;
 * mouse-up clears it.
 */
namespace SydeMex.WinForms
{
	using SydeMex.Common;
	using SydeMex.WinForms.Analysis;
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	class TFiltersPanel : UserControl, IAPDragItem, IAPDrag
	{
		#region translation reg
		internal Image fbmpClear;
		private Image fbmpEdit;
		private String repResetFilter;
		private String rsEditFilter;
		/// <summary>
		/// Last measure or hierarchy the pointer passed over or clicked; it is both the drag
		/// payload and the context-menu target.
		/// </summary>
		private TPropertyForClass<IDescriptionable> activeItem = new TPropertyForClass<IDescriptionable>();
		private Point mouseDownPoint = Point.Empty;
		/// <summary>
		/// Set on every mouse move by comparing the pointer's distance from the last mouse-down
		/// point with 2.
		/// </summary>
		private bool dragAvaliable = false;
		private TCustomOLAPControl fOLAP;
		private System.ComponentModel.IContainer components;
		private TDataGridView lGrid;
		private DataGridViewTextBoxColumn Column1;
		private DataGridViewTextBoxColumn Column2;
		private DataGridViewImageColumn lcFilterEdit;
		private DataGridViewImageColumn lcFilterEnd;
		private TDrawDataAdvanced dataRowCells;
		private TDrawDataAdvanced headerCells;
		/// <summary>
		/// Row i of lGrid shows fList[i]; updateGrid replaces both together.
		/// </summary>
		private IList<VM_Filter> fList = new List<VM_Filter>();
		#endregion

		public TFiltersPanel()
		{

			InitializeComponent();

			fbmpClear = TCommonWF.GetResBitmap("FiltrClear");
			fbmpEdit = TCommonWF.GetResBitmap("filtr_edit");
			repResetFilter = RadarUtils.GetResStr("repResetFilter");
			rsEditFilter = RadarUtils.GetResStr("rsEditFilter");
			// Must follow InitializeComponent, since it reads lGrid.Columns and replaces the
			// designer header texts.
			InitGridEvents();
		}

		private void InitGridEvents()
		{
			lGrid.Columns[0].HeaderText = RadarUtils.GetResStr("rsItem");
			lGrid.Columns[1].HeaderText = RadarUtils.GetResStr("rsFilterDescription");
			lGrid.MouseMove += new MouseEventHandler(lGrid_MouseMove);
			lGrid.MouseDown += new MouseEventHandler(lGrid_MouseDown);
			lGrid.MouseUp += new MouseEventHandler(lGrid_MouseUp);
		}

		private void lGrid_MouseUp(object sender, MouseEventArgs e)
		{
			activeItem.Value = null;
		}

		private void lGrid_MouseDown(object sender, MouseEventArgs e)
		{
			mouseDownPoint = e.Location;
			// The menu acts on the item that the last mouse move over a row put into activeItem.
			if (activeItem.Value != null)
				if (e.Button == MouseButtons.Right)
				{
					var CMS = new ContextMenuStrip();
					if (activeItem.Value is TMeasure)
					{
						(this.Grid as TOLAPControlGeneral).PivotManager.FillContextMenuForMeasure(CMS,this);
					}
					if (activeItem.Value is THierarchy)
					{
						(this.Grid as TOLAPControlGeneral).PivotManager.FillContextMenuForHierarchy(CMS, this);
					}
					if (CMS.Items.Count > 0)
						CMS.Show(MousePosition);
				}
		}

		private void lGrid_MouseMove(object sender, MouseEventArgs e)
		{
			dragAvaliable = TCommon.Distance(e.Location, mouseDownPoint) > 2;
			var hit = lGrid.HitTest(e.X, e.Y);
			TMeasure M = null;
			THierarchy H = null;
			// HitTest gives -1 for the header or empty space, so only real rows are looked up in
			// fList.
			if (hit.RowIndex > -1)
			{
				M = fList[hit.RowIndex].Model as TMeasure;
				H = fList[hit.RowIndex].Model as THierarchy;
			}

			// activeItem keeps its previous item when the pointer is over a row without a measure or
			// hierarchy; only mouse-up clears it.
			if (M != null) activeItem.Value = M;
			// The hierarchy check runs last, so it wins if both casts succeed.
			if (H != null) activeItem.Value = H;

			// PivotManager.DoDrag receives this panel as the drag item and reads DragAvaliable and
			// Data through the interface.
			if (activeItem.Value != null)
				if (e.Button == MouseButtons.Left)
					(this.Grid as TOLAPControlGeneral).PivotManager.DoDrag(this);
		}


		private void PanelPaint(object x, PaintEventArgs e)
		{
			// The background rectangle is the panel bounds moved 2 pixels right and 1 up.
			if (DataRowCells == null) return;
			DataRowCells.Rect = new Rectangle(Bounds.X + 2, Bounds.Y - 1, Bounds.Width, Bounds.Height);
			TDrawRouting.DrawBackground(e.Graphics, DataRowCells);
		}

		private void OLAP_OnGridEvent(object sender, TGridEventArgs e)
		{
			// Other event types leave the rows as they are.
			switch (e.EventType)
			{
				case TGridEventType.geRebuildNodes:
				// the rebuild at the end of an update tells the control by geEndUpdate alone
				case TGridEventType.geEndUpdate:
				case TGridEventType.geFilterAction:
				case TGridEventType.gePivotAction:
					updateGrid();
					break;
			}
		}

		private void updateGrid()
		{
			// Skipped while the control is updating; the geEndUpdate event rebuilds afterwards.
			if (fOLAP == null || fOLAP.IsUpdating) return;
			SuspendLayout();

			// Each old item is cleaned up before the list is emptied.
			fList.ForEach(x => x.CleanUp());
			fList.Clear();

			// Drops the cached drawing data and resets the background color, even when the control
			// is inactive.
			Appearance_OnChanged(this, EventArgs.Empty);

			lGrid.Rows.Clear();

			if (fOLAP.Active)
			{
				fList = fOLAP.GetFilterAsIDescriptionableList(((TOLAPAnalysis)fOLAP).AllowSharedFilter);

				foreach (IDescriptionable filter in fList)
				{
					// Cell order fixes column indices 2 (edit) and 3 (clear), which CellFormatting
					// and CellClick test.
					lGrid.Rows.Add(new object[] {
					  filter.DisplayName
					, filter.Description
					, fbmpEdit
					, fbmpClear
				});
				}
			};

			var mg = this.Grid as TOLAPControlGeneral;
			// Header text takes the color and font of the pivot's level cells.
			lGrid.ColumnHeadersDefaultCellStyle.ForeColor = mg.OLAPGridSettingsGeneral.CellLevel.ForeColor;
			lGrid.ColumnHeadersDefaultCellStyle.Font = mg.OLAPGridSettingsGeneral.CellLevel.Font;


			ResumeLayout();
		}

		public TCustomOLAPControl Grid
		{
			get
			{
				return fOLAP;
			}
			set
			{
				if (fOLAP != value)
				{
					// Replacing a control rebuilds the child grid, so handlers and drag-drop
					// hookups made for the old control go with the old grid.
					if (fOLAP != null)
					{
						fOLAP.OnGridEvent -= new EventHandler<TGridEventArgs>(OLAP_OnGridEvent);
						Controls.Clear();
						InitializeComponent();
						InitGridEvents();
					}

					fOLAP = value;
					if (fOLAP != null)
					{
						// Recreates the grid if the panel has no child controls at this point.
						if (Controls.Count == 0)
						{
							InitializeComponent();
							InitGridEvents();
						}

						fOLAP.OnGridEvent += new EventHandler<TGridEventArgs>(OLAP_OnGridEvent);
						(fOLAP as TOLAPControlGeneral).PivotManager.AssignedDragDropMethods(lGrid);
					}

					// Runs for null too, where updateGrid returns at once.
					updateGrid();
				}
			}
		}

		private void lGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			var cell = lGrid.Rows[e.RowIndex].Cells[e.ColumnIndex];
			if (e.ColumnIndex == 2)
				cell.ToolTipText = rsEditFilter;
			if (e.ColumnIndex == 3)
				cell.ToolTipText = repResetFilter;
		}

		private void lGrid_CellClick(object sender, DataGridViewCellEventArgs e)
		{
			TMeasure M = null;
			THierarchy H = null;
			// A header click has RowIndex -1 and leaves M and H null.
			if (e.RowIndex > -1)
			{
				M = fList[e.RowIndex].Model as TMeasure;
				H = fList[e.RowIndex].Model as THierarchy;
			}

			if (M != null) activeItem.Value = M;
			if (H != null) activeItem.Value = H;


			if (e.ColumnIndex == 3) // Clear filter
			{
				// A measure's filter is cleared by assigning null, a hierarchy's by ResetFilter.
				if (M != null) M.Filter = null;
				else
					if (H != null) H.ResetFilter();

			}
			if (e.ColumnIndex == 2) // edit filter
			{
				if (M != null)
				{
					// The rows are refilled only when the dialog or editor reports a change.
					if (TMeasureFilterCondition.ModifyFilterDialog(M.Filter))
						updateGrid();
				}
				if (H != null)
				{
					if (THierarchyEditor.ShowEditor(H, this.Grid as TOLAPControlGeneral))
						updateGrid();
				}


			}
		}

		private TDrawDataAdvanced HeaderCells
		{
			get
			{
				// Built on first use from the level cell settings.
				if (headerCells == null)
				{
					var mg = this.Grid as TOLAPControlGeneral;
					headerCells = new TDrawDataAdvanced(mg.OLAPGridSettingsGeneral.CellLevel);
					mg.OLAPPivotAppearanceGeneral.OnChanged -= new EventHandler(Appearance_OnChanged);
					// Removing before adding keeps one subscription even though both caches
					// register the same handler and are rebuilt after each change.
					mg.OLAPPivotAppearanceGeneral.OnChanged += new EventHandler(Appearance_OnChanged);
				}
				return headerCells;
			}
		}

		private TDrawDataAdvanced DataRowCells
		{
			get
			{
				// Built on first use from the pivot page appearance.
				if (dataRowCells == null)
				{
					var mg = this.Grid as TOLAPControlGeneral;

					dataRowCells = new TDrawDataAdvanced(mg.OLAPPivotAppearanceGeneral.PivotPage);
					mg.OLAPPivotAppearanceGeneral.OnChanged -= new EventHandler(Appearance_OnChanged);
					mg.OLAPPivotAppearanceGeneral.OnChanged += new EventHandler(Appearance_OnChanged);
				}

				return dataRowCells;
			}
		}

		private void Appearance_OnChanged(object x, EventArgs e)
		{
			// Nulling the caches makes the next property access rebuild them from current
			// settings.
			headerCells = null;
			dataRowCells = null;

			var mg = (fOLAP as TOLAPControlGeneral).OLAPPivotAppearanceGeneral;
			if (mg.PivotList.FillType == TFillType.gtUsual)
				lGrid.BackgroundColor = mg.PivotList.Background;
			else
				lGrid.BackgroundColor = mg.PivotList.Gradient.Colors[0];
		}


		private void lGrid_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			// Only header cells are painted here; data cells keep default painting.
			if (e.RowIndex < 0) // header
			{
				HeaderCells.TextSTART = "";

				Rectangle r = e.CellBounds;
				// Inflating by 1 pixel makes the background also cover the cell borders.
				r.Inflate(1, 1);
				HeaderCells.Rect = r;
				TDrawRouting.DrawBackground(e.Graphics, HeaderCells);
				e.PaintContent(e.ClipBounds);
				// Handled stops the default header painting after the background and content are
				// drawn.
				e.Handled = true;
			}
		}
		bool IAPDragItem.DragAvaliable { get { return dragAvaliable; } }
		object IAPDragItem.Data
		{
			get
			{
				return activeItem.Value;
			}
		}
		DragDropEffects IAPDragItem.DoDragDrop(Object data, DragDropEffects allowedEffects)
		{
			return DoDragDrop(data, allowedEffects);
		}
		#region IAPDrag Members

		/// <summary>
		/// Drag operations report lGrid as their source container, with the page panel type.
		/// </summary>
		IAPContainer IAPDrag.Sender { get { return lGrid; } }

		TPivotPanelType IAPDrag.PanelType { get { return TPivotPanelType.pptPage; } }

		#endregion

		protected override void Dispose(bool disposing)
		{
			if (fOLAP != null)
			{
				// Both event handlers are removed so the OLAP control keeps no reference to a
				// disposed panel.
				fOLAP.OnGridEvent -= new EventHandler<TGridEventArgs>(OLAP_OnGridEvent);
				(fOLAP as TOLAPControlGeneral).OLAPPivotAppearanceGeneral.OnChanged -= new EventHandler(Appearance_OnChanged);
			}
			fOLAP = null;
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout; the Grid setter calls it again to rebuild the grid.
		/// </summary>
		private void InitializeComponent()
		{
			this.lGrid = new SydeMex.WinForms.TDataGridView();
			this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.lcFilterEdit = new System.Windows.Forms.DataGridViewImageColumn();
			this.lcFilterEnd = new System.Windows.Forms.DataGridViewImageColumn();
			((System.ComponentModel.ISupportInitialize)(this.lGrid)).BeginInit();
			this.SuspendLayout();
			// 
			// lGrid
			// 
			this.lGrid.AllowUserToAddRows = false;
			this.lGrid.AllowUserToDeleteRows = false;
			this.lGrid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
			this.lGrid.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.lGrid.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			this.lGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.lGrid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.Column2,
            this.lcFilterEdit,
            this.lcFilterEnd});
			this.lGrid.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lGrid.Location = new System.Drawing.Point(0, 0);
			this.lGrid.Name = "lGrid";
			this.lGrid.ReadOnly = true;
			this.lGrid.RowHeadersVisible = false;
			this.lGrid.RowHeadersWidth = 5;
			this.lGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
			this.lGrid.ShowEditingIcon = false;
			this.lGrid.Size = new System.Drawing.Size(624, 49);
			this.lGrid.TabIndex = 0;
			this.lGrid.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.lGrid_CellFormatting);
			this.lGrid.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.lGrid_CellPainting);
			this.lGrid.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.lGrid_CellClick);
			// 
			// Column1
			// 
			this.Column1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
			this.Column1.Frozen = true;
			this.Column1.HeaderText = "Column1";
			this.Column1.Name = "Column1";
			this.Column1.ReadOnly = true;
			this.Column1.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			this.Column1.Width = 54;
			// 
			// Column2
			// 
			this.Column2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			this.Column2.HeaderText = "Column2";
			this.Column2.Name = "Column2";
			this.Column2.ReadOnly = true;
			this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
			// 
			// lcFilterEdit
			// 
			this.lcFilterEdit.HeaderText = "";
			this.lcFilterEdit.MinimumWidth = 22;
			this.lcFilterEdit.Name = "Column3";
			this.lcFilterEdit.ReadOnly = true;
			this.lcFilterEdit.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.lcFilterEdit.Width = 22;
			// 
			// lcFilterEnd
			// 
			this.lcFilterEnd.HeaderText = "";
			this.lcFilterEnd.MinimumWidth = 22;
			this.lcFilterEnd.Name = "Column4";
			this.lcFilterEnd.ReadOnly = true;
			this.lcFilterEnd.Width = 22;
			// 
			// TFiltersPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.lGrid);
			this.Name = "TFiltersPanel";
			this.Size = new System.Drawing.Size(624, 49);
			((System.ComponentModel.ISupportInitialize)(this.lGrid)).EndInit();
			this.ResumeLayout(false);

		}

	}
}
