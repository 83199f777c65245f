/*
 * Hosts the input, scrolling and column-width logic of the internal OLAP grid control. The two
 * constructors build the scroll bars, hint windows, timers, draw pool and colour panel, and hook
 * their events before the grid is marked loaded. Column widths are kept in a dictionary keyed by a
 * text signature built from each column's fixed header spans, so a width can be put back after the
 * layout is rebuilt. Key and mouse handlers pass each event to ParentOLAP and, depending on
 * GridState, drive in-place editing, drill-button mode, range selection with edge auto-scroll,
 * column sizing, drag and drop, and the sort popup.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using SydeMex.Common;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Grid
{
	/// <exclude/>
	internal partial class TInternalGrid : TInternalGridGeneral, 
		IAPDrag, IAPContainer, IDisposable, IAPDragContainer, IPTPlacementGetSet, IMinSizeable, IAPDragItem, IDescriptionable, IOLAPGridParent
	{
		/// <summary>
		/// The getter has a side effect: it looks up the row nearest to TopRowPix plus the fixed
		/// boundary in the cumulative heights and stores it in FTopLeftCell.Y, so TopLeftCell shows
		/// that row only after this property has been read.
		/// </summary>
		private int TopRowIndex
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int row = 0;
				HeightCumularr.FindNearest(out row, TopRowPix + GridDrawInfo.Vert.FixedBoundary);
				FTopLeftCell.Y = row;
				return FTopLeftCell.Y;
			}
		}

		/// <summary>
		/// Returns the cached FTopLeftCell without recomputing it, so its Y may be stale until
		/// TopRowIndex is read again.
		/// </summary>
		private Point TopLeftCell
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return FTopLeftCell; }
		}

		internal int ScrollDelay
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return FScrollDelay; }
		}

		/// <summary>
		/// The getter reads the backing field directly, while the setter goes through
		/// SelectionInternal, so whatever that property does runs on every assignment.
		/// </summary>
		public Rectangle Selection
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return _SelectionInternal; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { SelectionInternal = value; }
		}

		internal TrsGridOptions Options
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return FOptions; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { FOptions = value; }
		}

		/// <summary>
		/// Returns null when no CellSet exists or the column/row pair falls outside AllCellsRect,
		/// so callers such as OnKeyUp may receive null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ICell Cells(int ACol, int ARow)
		{
			if ((CellSet != null) && TCommon.PointInRect(ACol, ARow, AllCellsRect))
			{
				return CellSet.Cells(ACol, ARow);
			}
			return null;
		}

		public TScrollStyle ScrollBars
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return FScrollBars; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { FScrollBars = value; }
		}

		/// <summary>
		/// In InputEdit mode, losing editor focus hides the editor with false, the same argument
		/// used after Enter commits a value, not the true passed on Escape.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void EditorHolder_LostFocus(object sender, EventArgs e)
		{
			TEditMode editMode = VisualSettings.EditorMode;
			if (editMode == TEditMode.InputEdit)
			{
				HideEditor(false);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void TInternalGrid_GotFocus(object sender, EventArgs e)
		{
			TEditMode editMode = VisualSettings.EditorMode;
		}

		#region Private vars

		/// <summary>
		/// Cell of the last mouse-down; during range selection the selection is only extended when
		/// the pointer cell differs from it.
		/// </summary>
		private TPointClass FLastMouseDown = new TPointClass();
		/// <summary>
		/// Default set of options; the private constructor overwrites it with a value that drops
		/// goColSizing.
		/// </summary>
		private TrsGridOptions FOptions = TrsGridOptions.goRangeSelect | TrsGridOptions.goEditing | TrsGridOptions.goColSizing;
		private TgGridDrawInfo FDrawInfo = new TgGridDrawInfo();
		internal TgScrollCalculatedSize FScrollCalcSize = new TgScrollCalculatedSize();

        private TCustomSpan[] FMemberNavigationSpans = new TCustomSpan[2];
		private readonly int defaultColumnWidth = 50;
        /// <summary>
        /// Cloning gives the grid its own Image instance rather than the object returned by the
        /// resource lookup.
        /// </summary>
        private Image m_DefaultCommentDataBitmap = (Image)TCommonWF.GetResBitmap("Comment").Clone();
        private System.Collections.Hashtable fColumnsMovingCols = new System.Collections.Hashtable();
        /// <summary>
        /// Counter of horizontal auto-scroll steps taken by ScrollTimer_Tick; it restarts at 0 if
        /// it has been set to null.
        /// </summary>
        private int? _moving = 0;
        private Dictionary<IMemberCell, PageCell> measureTransferCache = new Dictionary<IMemberCell, PageCell>();

		#endregion Private vars

		/// <summary>
		/// Builds every part that does not depend on the parent OLAP control; the public
		/// constructor chains here before calling Init.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private TInternalGrid()	:	base()
		{
			loaded = false;
			FColWidths = new TIntArray(0);
			CumulWidths = new TIntArray(0);
			CumulHeights = new TIntArray(0);
			FRowHeights = new TIntArray(0);
			// The limited arrays wrap the cumulative width and height arrays; WidthSlice,
			// HeightSlice and TopRowIndex read positions through them.
			FHeightCumularr = new TLimitedArray(0, CumulHeights);
			FWidthCumularr = new TLimitedArray(0, CumulWidths);

			// Both scroll bars are created hidden and parented to this grid; their Scroll and
			// ValueChanged handlers drive the visible offset.
			FScrollBars = TScrollStyle.ssBoth;
            FScrollBarV = new TgScrollBarV(this);
			ScrollBarV.Scroll += new ScrollEventHandler(ScrollBarV_Scroll);
			ScrollBarV.ValueChanged += new EventHandler(ScrollBarV_ValueChanged);
			ScrollBarV.Visible = false;
			ScrollBarV.Parent = this;
			FScrollBarH = new TgScrollBarH(this);
			ScrollBarH.Scroll += new ScrollEventHandler(ScrollBarH_Scroll);
			ScrollBarH.ValueChanged += new EventHandler(ScrollBarH_ValueChanged);
			ScrollBarH.Parent = this;
			ScrollBarH.Visible = false;
			
			// Replaces the field initializer, so a new grid starts with range select and editing
			// but without column sizing.
			FOptions = TrsGridOptions.goRangeSelect | TrsGridOptions.goEditing;
			FPossibleDrillAction = TPossibleDrillActions.esNone;
			possDrillActionColAxis = TPossibleDrillActions.esNone;

			OnMouseDownRow += new MouseRowColEH(TInternalGrid_OnMouseDownRow);
			OnMouseDownCol += new MouseRowColEH(TInternalGrid_OnMouseDownCol);

			GotFocus += new EventHandler(TInternalGrid_GotFocus);
			EditorHolder.LostFocus += new EventHandler(EditorHolder_LostFocus);

			memPosition = new TgMemPosition();

			// -1 is the initial value exposed through ScrollDelay.
			FScrollDelay = -1;

			// Both hint windows are borderless 200x100 forms owned by this grid through
			// ParentInternal.
			HintInternal = new TgHintInternal();
			HintInternal.ParentInternal = this;
			HintInternal.Width = 200;
			HintInternal.Height = 100;
			HintInternal.FormBorderStyle = FormBorderStyle.None;

			HintNearCursor = new TgHintNearCursor();
			HintNearCursor.ParentInternal = this;
			HintNearCursor.Width = 200;
			HintNearCursor.Height = 100;
			HintNearCursor.FormBorderStyle = FormBorderStyle.None;

            hintDrag = new rsHintDrag();
            hintDrag.Directable = false;
            hintDrag.Parent = this;
			
			// Drag timer at a 500 ms interval, left disabled here.
			DragTimer = new Timer();
			DragTimer.Interval = 500;
			DragTimer.Enabled = false;

			memUserSizing = new TgMemUserSizing(this);

			ColsHidden = new TIntArray(0);
			LastSpansVisible = 0;

			// Places the scroll bars at the right and bottom edges using the size the control has
			// now; the anchors keep them on those edges when it is resized.
			ScrollBarV.Left = this.Width - ScrollBarV.Width;
			ScrollBarH.Top = this.Height - ScrollBarH.Height;
			ScrollBarV.Anchor = AnchorStyles.Right;
			ScrollBarH.Anchor = AnchorStyles.Bottom;
            this.Disposed += new EventHandler(this.TInternalGrid_Disposed);
		}
		
		/// <summary>
		/// this() runs first, so the scroll bars, hints and arrays already exist when Init and the
		/// setup below run.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TInternalGrid(TOLAPControlGeneral AGrid)	:	this()
		{
            Init(AGrid);

			mainContextMenu = Grid.InstanceFabrica.GetContextMenu();
			this.ContextMenuStrip = mainContextMenu;
			mainContextMenu.Opening += new System.ComponentModel.CancelEventHandler(mainContextMenu_Opening);

            this.SuspendLayout();

            ParentOLAP = AGrid;

			Bitmap bm = new Bitmap(1, 1);

			// Any existing pool is disposed and cleared before a new one is built for AGrid.
			if (DrawDataPool != null)
			{
                DrawDataPool.Dispose();
                DrawDataPool.Clear();
            }
            DrawDataPool = new TDrawDataPool(AGrid);

            // The colour panel starts hidden and child of the grid; the grid listens to its cell
            // pool for added and removed cells, action changes and apply-selected.
            oiPanelColorer = new TOIColorer(this);

			oiPanelColorer.SuspendLayout();
			oiPanelColorer.Visible = false;
			oiPanelColorer.Parent = this;
			oiPanelColorer.OICellPool.OnAddOICell += new TEventOICell(OICellPool_OnAddOICell);
			oiPanelColorer.OICellPool.OnRemoveOICell += new TEventOICell(OICellPool_OnRemoveOICell);
			oiPanelColorer.OICellPool.OnChangeActions += new TEventOIActionMake(OICellPool_OnChangeActions);
			oiPanelColorer.OICellPool.OnApplySelected += new EventHandler(OICellPool_OnApplySelected);

			// loaded becomes true only after every part is built, ending the false state set by
			// the private constructor.
			loaded = true;

			oiPanelColorer.ResumeLayout(false);
			this.ResumeLayout(false);
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnParentChanged(EventArgs e)
		{
			base.OnParentChanged(e);
		}

		internal TDesignMessageHelp DesignMessageHelp
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return FDesignerMessageHelp; }
		}

		/// <summary>
		/// Total pixel width of the columns, read from the cumulative array at index ColCount; 0
		/// when there is no cell set or no columns.
		/// </summary>
		internal override int WidthSlice
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if ((CellSet == null) ||
					ColCount==0)
				{
					return 0;
				}
				return WidthCumularr[ColCount];
			}
		}

		/// <summary>
		/// Total pixel height, read the same way from the cumulative heights at index RowCount.
		/// </summary>
		internal override int HeightSlice
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if ((CellSet == null) ||
					RowCount==0)
				{
					return 0;
				}
				return HeightCumularr[RowCount];
			}
		}


		/// <summary>
		/// Creates the width table on first access, so callers never receive null.
		/// </summary>
		internal Dictionary<string, int> StoredWidths
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (ht == null)
				{
					ht = new Dictionary<string, int>();
				}
				return ht;
			}
		}

		/// <summary>
		/// Stores the current width of one column under its header signature; a column whose
		/// signature is empty is not stored, and an existing key is overwritten.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void AddStoredColumnWidth(int column)
		{
			if (ht == null)
			{
				ht = new Dictionary<string, int>();
			}
			string s = SaveCollumnsWidth(column);
		    if (string.IsNullOrEmpty(s) == true) return;
			if (ht.ContainsKey(s) == true)
			{
				ht[s] = ColWidths[column];
			}
			else
			{
				ht.Add(s, ColWidths[column]);
			}
        }

		/// <summary>
		/// Syncs the width table with the current columns and does nothing while ParentOLAP is
		/// updating or the table is empty. With setcols true the stored widths are applied to the
		/// columns; with false the current widths are copied into the table.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void UpdateStoredColumnWidths(bool setcols)
		{
			if (ParentOLAP.IsUpdating == false)
			{
				if ((ht != null) && (ht.Count > 0))
				{
					if (ColCount > 0)
					{
						// Snapshot taken before the loop; a column without a stored key gets its
						// width back from it.
						int[] ws = ColWidths.ToArray();
						List<string> keys = new List<string>(ht.Keys);
						for (int i = 0; i < ColCount; i++)
						{
							string s = SaveCollumnsWidth(i);
						    if (string.IsNullOrEmpty(s) == true) continue;
							// Each signature still present in the layout is removed from keys, so
							// the keys left over match no current column.
							keys.Remove(s);
							if (ht.ContainsKey(s) == true)
							{
								if (setcols == true)
								{
									ColWidths[i] = ht[s];
								}
								else
								{
									ht[s] = ColWidths[i];
								}
							}
							else
							{
								if (setcols == true)
								{
									ColWidths[i] = ws[i];
								}
							}
							UpdateDesigner(i, false);
						}
						// Drops the leftover signatures, which prunes the table to the current
						// layout.
						foreach (string s in keys)
						{
							ht.Remove(s);
						}
					}
					else
					{
						// With no columns there is nothing to match, so the whole table is
						// cleared.
						ht.Clear();
					}
				}
			}
		}

		/// <summary>
		/// Builds the signature that keys a column's stored width from the fixed header spans of
		/// that column, and returns empty when ColsFixed is null, the index is out of range or the
		/// column has no spans.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string SaveCollumnsWidth(int cel)
		{			
            CellByColRow(cel, 0);
		    if (ColsFixed == null) return string.Empty;
		    if ((cel < 0) || (cel >= ColsFixed.Count)) return string.Empty;
		    TSpansMemberList stack = ColsFixed[cel];
		    if ((stack == null) || (stack.Count <= 0)) return string.Empty;
		    StringBuilder res = new StringBuilder();
			T_MemberCell memCell = null;
			bool isMeasure = false;
			for (int c1 = 0; c1 < stack.Count; c1++)
			{
                TSpanMember ss = stack[c1];
				// A member span adds its text, its address fields joined by "|", and its value
				// chain up through Parent; a member span found after a level span ends the walk.
				if (((ss.Cell.CellType == TCellType.ctMember) == true) && (ss.Cell is T_MemberCell == true))
				{
					if(isMeasure == true)
					{
						break;
					}
					T_MemberCell  memberCell=(ss.Cell as T_MemberCell);
					memCell = memberCell;
					res.Append(ss.Text);
					res.Append(":");
					if ( memberCell.Address != null)
					{
						string measureName = string.Empty;
						if (memberCell.Address.Measure != null)
						{
							measureName=memberCell.Address.Measure.DisplayName;
						}
						string fromAddr = memberCell.Address.FLineID + "|" + memberCell.Address.FHierID.ToString() + "|" + measureName +
						"|" + memberCell.Address.FModeID.ToString() + "|" + memberCell.Address.FTag.ToString();
						res.Append(fromAddr);
					}
					res.Append(":");
					IMemberCell cell=memberCell as IMemberCell;
					for ( ; cell!= null; cell = cell.Parent)
					{
						res.Append(cell.Value);
						res.Append("|");
					}
					res.Append("|");
				}
				else if (((ss.Cell.CellType == TCellType.ctLevel) == true) && (ss.Cell is T_LevelCell == true))
				{
					res.Append(ss.Row.ToString());
					res.Append(":");
					res.Append(ss.Text);
					res.Append("|");
					isMeasure = true;
					res.Append("|");
				}
			}
			// When no level span was seen, the signature is rebuilt from the last member's value
			// chain alone; a member "A" whose parent is "B" gives "A|B|".
			if (isMeasure == false && memCell != null)
			{
				res = new StringBuilder();
				IMemberCell cell=memCell as IMemberCell;
				for ( ; cell!= null; cell = cell.Parent)
				{
					res.Append(cell.Value);
					res.Append("|");
				}
			}
			return res.ToString();
		}

		/// <summary>
		/// Replaces the width table from paired arrays. When both are null or empty the table is
		/// cleared; otherwise both must be non-null and of equal length, or
		/// InvalidOperationException is thrown.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void SetStoredColumnWidths(string[] keys, int[] values)
		{
			if ((keys != null && keys.Length != 0) || (values != null && values.Length != 0))
			{
				if ((keys != null && values != null) == false || (keys.Length != values.Length))
				{
					throw new InvalidOperationException();
				}
				else if (keys.Length > 0)
				{
					if (ht == null)
					{
						ht = new Dictionary<string, int>();
					}
					ht.Clear();
					for (int i = 0; i < keys.Length; i++)
					{
						// A duplicate key makes Dictionary.Add throw ArgumentException, leaving
						// only the entries added before it.
						ht.Add(keys[i], values[i]);
					}
				}
				else
				{
					if (ht != null)
					{
						ht.Clear();
					}
					return;
				}
				// Applies the loaded widths to the current columns at once.
				UpdateStoredColumnWidths(true);
			}
			else
			{
				if (ht != null)
				{
					ht.Clear();
				}
			}
		}

		/// <summary>
		/// Returns null rather than an empty array when nothing is stored; together with
		/// GetStoredColumnWidthValues it gives the input for SetStoredColumnWidths.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal string[] GetStoredColumnWidthKeys()
		{
			if (ht != null && ht.Count > 0)
			{
				return new List<string>(ht.Keys).ToArray();
			}
			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal int[] GetStoredColumnWidthValues()
		{
			if (ht != null && ht.Count > 0)
			{
				// Values are listed in the same key enumeration that GetStoredColumnWidthKeys
				// uses, so the two arrays line up index by index.
				string[] keys = new List<string>(ht.Keys).ToArray();
				List<int> res = new List<int>(keys.Length);
				for (int i = 0; i < keys.Length; i++)
				{
					res.Insert(i, ht[keys[i]]);
				}
				return res.ToArray();
			}
			return null;
		}
		
		#region keyboard
		/// <summary>
		/// The key is passed to ParentOLAP first. In InputEdit mode a letter or digit opens the
		/// editor seeded with that character unless the editor already has focus. Otherwise, when
		/// the grid is not read-only, Enter commits and hides only if ProceedEditValue succeeds,
		/// and Escape cancels a visible editor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
			ParentOLAP.KeyPressM(e);
			TEditMode editMode = VisualSettings.EditorMode;
			if (editMode == TEditMode.InputEdit)
			{
				if ((char.IsLetterOrDigit(e.KeyChar) == true) && !EditorHolder.Focused)
				{
					ShowEditor(e.KeyChar);
				}
			}
			else if (((Options & TrsGridOptions.goReadOnly) == 0) &&
				e.KeyChar == '\r')
			{
				if (ProceedEditValue() == true)
				{
					HideEditor(false);
				}
			}
			else if (((Options & TrsGridOptions.goReadOnly) == 0) &&
				e.KeyChar == Convert.ToChar(Keys.Escape))
			{
				//if editor is actual then hide
				if (isEditorVisible == true)
				{
					HideEditor(true);
				}
			}
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnKeyUp(KeyEventArgs e)
		{
			// Cells may return null here when the current position has no cell.
			TEventKeyUpArgs ea = new TEventKeyUpArgs(Col, Row, this.Cells(Col, Row) as ICell, e);
			ParentOLAP.KeyUpM(ea);
		    // When the last key code matches the drilling hotkeys, the key toggles between the
		    // pseudo all-buttons mode and the under-mouse mode; leaving the pseudo mode restores
		    // the saved mode and clears the current cell and drill actions.
		    if (TCommon.PresentParamInvert(CodeKeyLast, VisualSettings.DrillingHotKeys))
		    {
		        if (VisualSettings.DrillButtonsShowMode == TrsModeShowMembers.rsAlwaysAllBtnsPSEUDO)
		        {
		            VisualSettings.DrillButtonsShowMode = VisualSettings.DrillButtonsShowModeLast;
		            NewCell(null);
                    SetMembersActions(TPossibleDrillActions.esNone);
		            SetRowsHeigthByDrillButtonsMode(VisualSettings.DrillButtonsShowMode);
		        }
		        else
		        {
                    if (ColsFixed != null)
                    {
                        ColsFixed.NulllAllBtns();
                    }
                    VisualSettings.DrillButtonsShowMode = TrsModeShowMembers.rsBtnUnderMouse;
		            SetRowsHeigthByDrillButtonsMode(VisualSettings.DrillButtonsShowMode);
		        }
		    }
            // Any key-up that leaves the pseudo mode active clears the buttons and falls back to
            // under-mouse, so that mode lasts only while the hotkey is held.
            if ((VisualSettings.DrillButtonsShowMode == TrsModeShowMembers.rsAlwaysAllBtnsPSEUDO) && (ColsFixed != null))
            {
                ColsFixed.NulllAllBtns();
                VisualSettings.DrillButtonsShowMode = TrsModeShowMembers.rsBtnUnderMouse;
                SetRowsHeigthByDrillButtonsMode(VisualSettings.DrillButtonsShowMode);
            }
        
	        // Reset so the next key-up does not match the hotkey again.
	        CodeKeyLast = Keys.None;

			base.OnKeyUp(e);
        }
		#endregion keyboard

		#region dragging scroll by selector shift during selection
        /// <summary>
        /// Changing the value disposes any existing timer; setting true starts a new 100 ms timer
        /// that auto-scrolls while the pointer stays outside the data area, and setting the same
        /// value again does nothing.
        /// </summary>
        private bool ScrollByMouse
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return fScrollByMouse; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				if (fScrollByMouse == value)
					return;
				fScrollByMouse = value;

				if (fScrollTimer != null)
				{
					fScrollTimer.Stop();
					fScrollTimer.Tick -= new EventHandler(ScrollTimer_Tick);
					fScrollTimer.Dispose();
				}
				if (fScrollByMouse == true)
				{
					fScrollTimer = new Timer();
					fScrollTimer.Tick += new EventHandler(ScrollTimer_Tick);
					fScrollTimer.Interval = 100;
					fScrollTimer.Start();
				}
			}
		}

        /// <summary>
        /// Each tick scrolls horizontally by the width of the top-left cell's span, or 24 px when
        /// there is no span, when the pointer is left or right of the visible data rect. With
        /// LeftColPix 30, a width of 50 and the pointer on the left, the new value is max(0, -20) =
        /// 0.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
		private void ScrollTimer_Tick(object sender, EventArgs e)
		{
			Rectangle clip = FDrawInfo.GetVisibleRect();
			Rectangle cl = VisibleDataRect(clip);
			Point cursorPos = Control.MousePosition;
            cursorPos = PointToClient(cursorPos);

            int leftColPix = LeftColPix;

            Point moveScroller = new Point(24, 14);

            Point diffPos = Point.Empty;

            TCustomSpan ss = GetCellFabrica(TopLeftCell.X, TopLeftCell.Y);
            if (ss != null)
            {
                moveScroller.X = ss.Rect.Width;
                moveScroller.Y = ss.Rect.Height;
            }

            if (cursorPos.X < cl.Left)
                diffPos.X = -moveScroller.X;
            if (cursorPos.X > cl.Right)
                diffPos.X = moveScroller.X;

            if (diffPos.X != 0)
            {
                // The handler is called directly with EndScroll, so the timer takes the same path
                // as a user scroll.
                ScrollBarH_Scroll(this, new ScrollEventArgs(ScrollEventType.EndScroll, leftColPix, Math.Max(0, leftColPix + diffPos.X)));
                if (_moving == null)
                {
                    _moving = 0;
                }
                else
                {
                    _moving++;
                }
            }
		}

		#endregion drag selector behind border

		/// <summary>
		/// Every move hides any message, drops the sort popup and records the position. When the
		/// cell set is valid it also updates the span under the pointer and its drill actions and
		/// then acts on GridState. ParentOLAP gets MouseMoveM unless a drag is under way.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseMove(MouseEventArgs e)
		{
			HideMessage(null);	

			if (usv != null)
			{
				usv.Dispose();
				usv = null;
			}

			Point pMouseCell;
			Point pMouseCellMarker = MouseCellMarker(e.X, e.Y);
			MouseLastMove = new Point(e.X, e.Y);
			if (CellSetInvalid == false)
			{
				NewCell(SpanByCoords(e.X, e.Y));

				if (ext as TSpanMember != null)
				{
					SetMembersActions(CalcPossibleDrillAction(e.X, e.Y, ext as TSpanMember));
				}
				else
				{
					SetMembersActions(TPossibleDrillActions.esNone);
				}

				{
					// Controls are reset on the span being left and synced on the span being
					// entered, only when the span changes.
					if (ext != LastResetSpan)
					{
						if (LastResetSpan != null)
						{
							ResetControlInternal(new TSpanArgs(LastResetSpan));
						}
						if (ext != null)
						{
							ResetControlSync(new TSpanArgs(ext));
						}
					}
					if (HelperSpan != HelperSpanLast)
					{
						OnNeedResetControlHelper(new TSpanArgs(ext));
					}
				}
				switch (GridState)
				{
					case TrsGridState.gsSelecting:
						pMouseCell = MouseCoordInternal(e.X, e.Y);
						CheckSelectingState();
						if (ext != null && ext is TSpanData)
						{
							ScrollByMouse = false;
						}
						// The pointer counts as inside when it is past the fixed rows and columns
						// and at most one cell beyond the last visible one; outside that area the
						// auto-scroll timer takes over.
						if ((pMouseCell.X >= FixedCols)
							&& (pMouseCell.Y >= FixedRows)
							&& (pMouseCell.X <= GridDrawInfo.Horz.LastVisibleCell+1)
							&& (pMouseCell.Y <= GridDrawInfo.Vert.LastVisibleCell+1))
						{
							if (((pMouseCell.X != FLastMouseDown.X) || (pMouseCell.Y != FLastMouseDown.Y)) &&
								TCommon.PointInRectReal(pMouseCell, DataRectColRow))
							{
								CellButtonMouseMove(pMouseCell);
							}
						}
						else
						{
							ScrollByMouse = true;
						}
						break;
					case TrsGridState.gsSelectingCols:
						Point p;
						// Column selection pins the row to the last row, so the selection covers
						// whole columns; row selection below pins the column to the last column.
						if (TInternalGridSelectionMode.Columns == SelectionModeAtMouse(out p))
						{
							p.Y = RowCount - 1;
							CellButtonMouseMove(p);
						}
						break;
					case TrsGridState.gsSelectingRows:
						if (TInternalGridSelectionMode.Rows == SelectionModeAtMouse(out p))
						{
							p.X = ColCount - 1;
							CellButtonMouseMove(p);
						}
						break;
					case TrsGridState.gsColSizing:
						if (MouseButtons.Left == e.Button)
						{
							// New width = FSizingOffset + e.X - SizingColStart.X, so offset 5, e.X
							// 120 and start 40 give 85. It is capped at __MaxColWidth with a lower
							// bound read from FRowHeights at the sizing column. Only a width
							// strictly between the two bounds is applied, so a clamped value is
							// not.
							int n = FSizingOffset + e.X;
							int n2 = SizingColStart.X;
							int widht = n - n2;
							if (widht > __MaxColWidth)
							{
								widht = __MaxColWidth;
							}
							if (widht < FRowHeights[FSizingCol])
							{
								widht = FRowHeights[FSizingCol];
							}

							if ((widht > FRowHeights[FSizingCol]) &&
								(widht < __MaxColWidth))
							{
								if (ColWidths[FSizingCol] != widht)
								{
									// With RefreshOnResize the width is applied live and stored.
									// The SizingWidths entries for the column are set before and
									// after UpdateDesigner so they hold the new width after that
									// call too. Otherwise only the sizing hint moves.
									if (VisualSettings.RefreshOnResize == true)
									{
										ColWidths[FSizingCol] = widht;
										AddStoredColumnWidth(FSizingCol);
                                        for (int i = 0; i < SizingWidths.CountItems; i++)
                                        {
											if (SizingWidths[i].Col == FSizingCol)
											{
												SizingWidths[i].Width = widht;
												SizingWidths[i].WidthOLD = widht;
                                            }
                                        }
										UpdateDesigner(FSizingCol, false);
                                        for (int i = 0; i < SizingWidths.CountItems; i++)
                                        {
                                            if (SizingWidths[i].Col == FSizingCol)
                                            {
                                                SizingWidths[i].Width = widht;
                                                SizingWidths[i].WidthOLD = widht;
                                            }
                                        }
									}
									else
									{
										hintRowSizing.Left = e.X;
									}
								}
							}
						}
						break;
					case TrsGridState.gsDrag:
						// A drag starts once the pointer has moved more than 1 px from the
						// mouse-down point and ParentOLAP.Mode is 0. DoDragDrop blocks until the
						// drop ends, and is wrapped in BeginGetException and EndGetException.
						if ((TCommon.Distance(MouseLastDown, MouseLastMove) > 1) && (((int)ParentOLAP.Mode) == 0))
						{
							SetDragInfo(DragSource);
							DragDropInfo.LoadDragData(this.PointToClient(System.Windows.Forms.Cursor.Position), DragSource);
							ParentOLAP.BeginGetException();
							DragDropEffects effects = DoDragDrop(DragSource,
								DragDropEffects.Copy |
								DragDropEffects.Link |
								DragDropEffects.Move |
								DragDropEffects.Scroll);
							ParentOLAP.EndGetException();
							DragDropInfo.Visible = false;

                            // When the drop was refused, the drag cell is cleared and the source
                            // cell is analysed again; the state returns to normal in either case.
                            if (effects == DragDropEffects.None)
                            {
                                GridState = TrsGridState.gsNormal;

								Point p2 = new Point(DragSource.Col, DragSource.Row);
                                ResetDragCell(null);
								AnalizeCell(p2.X, p2.Y);
                            }

							GridState = TrsGridState.gsNormal;
						}
						break;
					default:
						if (IsSortable(ext as TSpanMember))
						{
							// The sort popup opens when the pointer is in a 20x4 strip along the
							// bottom edge of a sortable member span or in a 4x10 strip at its
							// bottom-left corner.
							Rectangle drawSortDown = new Rectangle(ext.Rect.Left, ext.Rect.Bottom - 4, 20, 4);
							Rectangle drawSortUp = new Rectangle(ext.Rect.Left, ext.Rect.Bottom - 10, 4, 10);
							if ((drawSortDown.Contains(MouseLastMove)) || (drawSortUp.Contains(MouseLastMove)))
							{
								usv = new TSortingSelector(this, ext as TSpanMember);
								usv.OnAscSort += new MouseEventHandler(usv_OnAscSort);
								usv.OnDecSort += new MouseEventHandler(usv_OnDecSort);
								usv.OnNoSort += new MouseEventHandler(usv_OnNoSort);
								usv.ShowSorter(e.Location, this);
							}
						}
						break;
				}

				Cursor = Cursors.Arrow;
				// The split cursor shows over a column marker only when the grid has at least one
				// row and one column.
				if ((pMouseCellMarker.X > -1) && (GridDims.ColumnCount > 0)
					&& (GridDims.RowCount > 0))
				{
					Cursor = Cursors.VSplit;
				}
			}
			if (GridState != TrsGridState.gsDrag)
			{
                TEventMouseMoveArgs ea = null;
                if (ext != null)
                    ea = new TEventMouseMoveArgs(ext.Cell as ICell, e, ext.Rect);
                else
                    ea = new TEventMouseMoveArgs(e);
				ParentOLAP.MouseMoveM(ea);
			}
			base.OnMouseMove(e);
		}
	}
}
