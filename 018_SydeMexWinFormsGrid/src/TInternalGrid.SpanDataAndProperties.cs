/*
 * Rebuilds the grid's layout after its span data changes and exposes the grid's state fields
 * through accessors. UpDateSpanData turns repainting off, suspends layout and clears the cached
 * span and draw data. If the cell set is invalid it empties the grid through UpdateDataToNull.
 * Otherwise it recalculates fixed info, draw info, cell rectangles and the selection, then raises
 * OnUpDatingSpanData and turns repainting back on. DefineWidthOfCol sets one column's width from a
 * remembered user width, the auto-width setting and the width of the column's formatted value. The
 * cumulative width and height arrays supply the total and fixed extents read by other properties.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Grid
{
	internal partial class TInternalGrid : TInternalGridGeneral, IAPContainer, IPTPlacementGetSet, IDisposable, IAPDragContainer, SydeMex.Common.IDescriptionable, IAPDragItem, IAPDrag, IOLAPGridParent, SydeMex.Common.IMinSizeable
	{
		/// <summary>
		/// Zeroes the boundary, last visible cell, fixed count, first cell and count of one axis;
		/// any other fields of the axis info keep their values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal static void ResetAll(ref TgGridAxisDrawInfo AxisInfo)
		{
			AxisInfo.FixedBoundary = 0;
			AxisInfo.LastVisibleCell = 0;
			AxisInfo.FixedCount = 0;
			AxisInfo.FirstGridCell = 0;
			AxisInfo.Count = 0;
		}

		/// <summary>
		/// Empties every per-cell collection that exists; each one is null-checked because
		/// CellDataALL is nulled at the end of UpDateSpanData.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void UpdateDataToNull()
		{
			// The rows and columns go, so the cells the mouse was over are forgotten.
			FCellUnderMouse = null;
			FCellUnderMouseLast = null;
			if (CellMemALL != null)
			{
				CellMemALL.Clear();
			}
			if (CellDataALL != null)
			{
				CellDataALL.Clear();
			}
			if (WidthCumularr != null)
			{
				WidthCumularr.Clear();
			}
			if (HeightCumularr != null)
			{
				HeightCumularr.Clear();
			}
			if (FColWidths != null)
			{
				FColWidths.Clear();
			}
			if (FRowHeights != null)
			{
				FRowHeights.Clear();
			}
			// Walks the child controls from the end, because disposing a WinForms control removes
			// it from its parent's Controls collection and would shift the later indices.
			for (int num = base.Controls.Count - 1; num >= 0; num--)
			{
				if (base.Controls[num] is TgFilterGridButton)
				{
					TgFilterGridButton filterGridButton = (TgFilterGridButton)base.Controls[num];
					filterGridButton.Dispose();
				}
			}
			// Replaces the draw info with a fresh object rather than resetting the old one field
			// by field.
			FGridDrawInfo = new TgGridDrawInfo();
		}

		/// <summary>
		/// Backing delegate for OnUpDatingSpanData.
		/// </summary>
		EventHandler FOnUpDatingSpanData;

		internal event EventHandler OnUpDatingSpanData
		{
			// Synchronized on an instance accessor locks the grid instance, so adding and removing
			// handlers are serialized.
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			add
			{
				FOnUpDatingSpanData += value;
			}
			[MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
			remove
			{
				FOnUpDatingSpanData -= value;
			}
		}

		/// <summary>
		/// Raised near the end of UpDateSpanData, after the grid state is back to normal and
		/// repainting is on again, so handlers see the rebuilt grid.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void UpDatingSpanData(EventArgs e)
		{
			if (FOnUpDatingSpanData != null)
			{
				FOnUpDatingSpanData(this, e);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void UpDateSpanData(SydeMex.Common.TGridEventType AGridEventType)
		{
			// Repainting stays off and the state stays at updating until the rebuild finishes;
			// both exit paths restore them.
			FEnabledRePaint = false;
			FGridState = TrsGridState.gsUpdating;
			SuspendLayout();
			if (_OIColorer != null)
			{
				OIColorer.OICellPool.ClearAll();
				OIColorer.Hide();
			}
			// When the cell set is invalid, the grid is only emptied. Repainting is turned back on
			// here because the normal end of the method is skipped. The state is reset and
			// layout is resumed on this path as well.
			if (CellSetInvalid)
			{
				UpdateDataToNull();
				FGridState = TrsGridState.gsNormal;
				FEnabledRePaint = true;
				ResumeLayout(performLayout: false);
				Invalidate();
				return;
			}
			// The width and height lists are cleared before CalcFixedInfo so that the later steps
			// fill them from scratch.
			FColWidths.Clear();
			FRowHeights.Clear();
			FHeightCumul.Clear();
			FWidthCumul.Clear();
			CalcFixedInfo();
			HideEditor(true);
			// Disposes each span data object in the pool that is still alive; entries whose weak
			// target has already been collected are skipped.
			foreach (System.Collections.DictionaryEntry item in _CellDataPool)
			{
				WeakReference weakReference = (WeakReference)item.Value;
				if (weakReference.Target != null)
				{
					TSpanData tSpanData = (TSpanData)weakReference.Target;
					tSpanData.Dispose();
				}
			}
			// Iterates over a copy of the settings' handler list, so disposing a handler's target
			// or having it unsubscribe cannot change the list during the loop.
			List<EventHandler> handlers = new List<EventHandler>(((SydeMex.Common.TOLAPBaseSettings<TGridCells, SydeMex.Common.TSettings>)VisualSettings).OnChangedHandlers);
			foreach (EventHandler handler in handlers)
			{
				IDisposable disposable = handler.Target as IDisposable;
				if (disposable != null)
				{
					// Targets of type TDashDockPanel.DashGrid are left alive; other disposable
					// targets are disposed, and targets that are IEventCleaner only have their
					// handlers removed.
					if (disposable is TDashDockPanel.DashGrid)
					{
						continue;
					}
					disposable.Dispose();
					continue;
				}
				SydeMex.Common.IEventCleaner eventCleaner = handler.Target as SydeMex.Common.IEventCleaner;
				if (eventCleaner != null)
				{
					eventCleaner.EventHandlerRemover(eventCleaner);
				}
			}
			// The pools are cleared only after their live entries have been disposed.
			_CellDataPool.Clear();
			_DrawDataPool.Clear();
			UpDateFixSpans();
			// Draw info is computed twice: once before the start heights and the button rectangles
			// are refreshed, and once after, so the second pass uses the updated sizes.
			CalcDrawInfo(true);
			ReSaveStartHeights();
			UpdateRectsBtnsAllCell();
			CalcDrawInfo(true);
			RefreshINFOVisible();
			ReStoreSelection(AGridEventType);
			// After this, CellDataALL returns null until the field is assigned again.
			if (FSpansDataLists != null)
			{
				FSpansDataLists.Dispose();
				FSpansDataLists = null;
			}
			UpdateScrollRegionPlacement();
			UpDateDataRegion(true);
			UpdateDesigner(-1, false);
			FGridState = TrsGridState.gsNormal;
			FEnabledRePaint = true;
			UpDatingSpanData(EventArgs.Empty);
			ResumeLayout(performLayout: false);
			Invalidate();
		}

		/// <summary>
		/// Adds one drill button width plus a 2 px gap for each of the four low bits set in
		/// PossibleDrillActions; higher bits are ignored. Example: button width 16 with bits 0x1
		/// and 0x4 set gives 18 + 18 = 36.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal int CalcBtnsWidths(TSpanMember ACell)
		{
			int num = 0;
			if ((0x1 & (int)ACell.PossibleDrillActions) != 0)
			{
				num += VisualSettings.DrillButtonSize.Width + 2;
			}
			if ((0x2 & (int)ACell.PossibleDrillActions) != 0)
			{
				num += VisualSettings.DrillButtonSize.Width + 2;
			}
			if ((0x4 & (int)ACell.PossibleDrillActions) != 0)
			{
				num += VisualSettings.DrillButtonSize.Width + 2;
			}
			if ((0x8 & (int)ACell.PossibleDrillActions) != 0)
			{
				num += VisualSettings.DrillButtonSize.Width + 2;
			}
			return num;
		}

		/// <summary>
		/// Sets ColWidths[ACol] and the column's OptimW and minimum width.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void DefineWidthOfCol(int ACol)
		{
			TSpansMemberList tSpansMemberList = CellMemALL[ACol];
			// Uses the last fixed row, clamped to the last row of the cell set. Example: 3 fixed
			// rows and 10 rows gives row 2; 3 fixed rows and 2 rows gives row 1.
			int headerRow = Math.Min(FixedRows - 1, CellSet.RowCount - 1);
			ICell cell = ParentOLAP.CellSet.Cells(ACol, headerRow);
			ICubeAddress argAddress;
			// Only a member cell supplies an address; any other cell type passes null to the
			// remembered-width lookup.
			if (cell.CellType == SydeMex.Common.TCellType.ctMember)
			{
				argAddress = ((IMemberCell)cell).Address;
			}
			else
			{
				argAddress = null;
			}
			tSpansMemberList.minWidthColumn = VisualSettings.DefaultColumnWidth;
			// Marks every member's text size as not yet calculated, so the width calculations
			// below measure the text again.
			for (int i = 0; i < tSpansMemberList.Count; i++)
			{
				tSpansMemberList[i].CalcedSizesText = false;
			}
			// A result above -1 is a width remembered for this column and address, and it takes
			// precedence over the computed optimum.
			int rememberedWidth = FSizingWidths.RememberWidthWithA(ACol, argAddress);
			if (rememberedWidth > -1)
			{
				ColWidths[ACol] = rememberedWidth;
				if (AutoWidthsMode)
				{
					// In auto-width mode the remembered width is passed by ref to CalcPaintRect,
					// which may change it before it is stored as OptimW.
					SetBoundsTextRectFor(ACol);
					CalcPaintRect(tSpansMemberList, ACol, ref rememberedWidth);
					tSpansMemberList.OptimW = rememberedWidth;
				}
				else
				{
					tSpansMemberList.OptimW = rememberedWidth;
				}
			}
			else if (AutoWidthsMode)
			{
				// The optimum gets 4 px of padding but never falls below the default width.
				// Example: default 64 and optimum 50 gives 64; optimum 80 gives 84.
				DefineOptColumnWidth(tSpansMemberList, ACol, VisualSettings.DefaultColumnWidth);
				tSpansMemberList.OptimW = Math.Max(tSpansMemberList.OptimW + 4, VisualSettings.DefaultColumnWidth);
			}
			else
			{
				tSpansMemberList.OptimW = VisualSettings.DefaultColumnWidth;
			}
			int columnWidth = tSpansMemberList.OptimW;
			int valueWidth;
			// Data columns, those at or past the fixed count, are widened to fit the formatted
			// value's GDI+ text width plus 4 px.
			if (AutoWidthsMode)
			{
				if (ACol >= GridDrawInfo.Horz.FixedCount)
				{
					string formattedValue = GetFormattedValue(ParentOLAP, ACol);
					columnWidth = Math.Max(columnWidth, WidthByGDIPLUS(formattedValue, VisualSettings.CellData.Font) + 4);
				}
			}
			else if (ACol >= GridDrawInfo.Horz.FixedCount)
			{
				string formattedValue2 = GetFormattedValue(ParentOLAP, ACol);
				valueWidth = WidthByGDIPLUS(formattedValue2, VisualSettings.CellData.Font);
				valueWidth += 4;
				columnWidth = Math.Max(columnWidth, valueWidth);
				// Outside auto-width mode the column's minimum width is raised to the new width as
				// well.
				CellMemALL[ACol].minWidthColumn = Math.Max(CellMemALL[ACol].minWidthColumn, columnWidth);
			}
			// Outside auto-width mode a fixed column gets the default width added on top. Example:
			// default 64 with no remembered width gives 64 + 64 = 128.
			if (!AutoWidthsMode && ACol < GridDrawInfo.Horz.FixedCount)
			{
				columnWidth += VisualSettings.DefaultColumnWidth;
			}
			ColWidths[ACol] = columnWidth;
		}

		internal TgMemUserSizing SizingWidths
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FSizingWidths;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				FSizingWidths = value;
			}
		}

		private TSpansDataLists CellDataALL
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FSpansDataLists;
			}
		}

		private TSpansMemberLists CellMemALL
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FCellMems;
			}
		}

		internal TgGridDrawInfo GridDrawInfo
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FGridDrawInfo;
			}
		}

		private TCustomSpan CellUnderMouseLast
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FCellUnderMouseLast;
			}
		}

		private TCustomSpan CellTarget
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FCellTarget;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				FCellTarget = value;
			}
		}

		private TCustomSpan CellSource
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FCellSource;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				FCellSource = value;
			}
		}

		private SydeMex.Common.TMemberType TargetType
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FTargetType;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				FTargetType = value;
			}
		}

		/// <summary>
		/// Null unless a non-data span is under the mouse, a cell set exists and the span's cell is
		/// a member cell.
		/// </summary>
		private TMember MemberUnderMouse
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				ICell cell;
				TMember result = null;
				if (CellUnderMouse != null && !TCommonGrid.PresentDataBIT(CellUnderMouse.SpanType) && CellSet != null)
				{
					cell = CellUnderMouse.Cell;
					CellSet.Cells(CellUnderMouse.Col, CellUnderMouse.Row);
					if (cell.CellType == SydeMex.Common.TCellType.ctMember)
					{
						result = ((IMemberCell)cell).Member;
					}
				}
				return result;
			}
		}

		private rsHintDrag Hint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FHint;
			}
		}

		private TMember MemberForDrag
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FMemberForDrag;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				FMemberForDrag = value;
			}
		}

		/// <summary>
		/// The editor is created on first access, hidden and parented to the grid, so later reads
		/// return the same instance.
		/// </summary>
		private TgInplaceEdit InplaceEditor
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (FInplaceEditor == null)
				{
					FInplaceEditor = new TgInplaceEdit(this);
					FInplaceEditor.Visible = false;
					FInplaceEditor.Parent = this;
				}
				return FInplaceEditor;
			}
		}

		internal System.Drawing.Point MouseLastMove
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FMouseLastMove;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				FMouseLastMove = value;
			}
		}

		internal System.Drawing.Point MouseLastDown
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FMouseLastDown;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				FMouseLastDown = value;
			}
		}

		internal System.Drawing.Rectangle SelectionInternal
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Built from the current cell and the anchor; an empty rectangle is returned as
				// Rectangle.Empty.
				System.Drawing.Rectangle rectangle = SydeMex.Common.TCommon.GridRect(FCurrent, (System.Drawing.Point)FAnchor);
				if (rectangle.IsEmpty)
				{
					return System.Drawing.Rectangle.Empty;
				}
				return rectangle;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				_ = SelectionInternal;
				// Moves the current cell to the top-left corner and the anchor to the inclusive
				// bottom-right corner. Example: X 2, Y 3, width 2, height 1 gives current (2,3)
				// and anchor (3,3).
				MoveCurrent(value.X, value.Y, false, true);
				MoveAnchor(new System.Drawing.Point(value.Right - 1, value.Bottom - 1));
			}
		}

		private System.Drawing.Rectangle SelectionFix
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return SydeMex.Common.TCommon.GridRect(FCurrentFix, FAnchorFix);
			}
		}

		private System.Drawing.Rectangle AllRectColRow
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// These ranges are given as column and row indices for left, top, right and
				// bottom, with the last column and row written as count minus one.
				return SydeMex.Common.TCommon.RectangleLTRB(0, 0, ColCount - 1, RowCount - 1);
			}
		}

		internal System.Drawing.Rectangle DataRectColRow
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Covers the non-fixed cells, from the first column and row after the fixed ones
				// to the last column and row.
				return SydeMex.Common.TCommon.RectangleLTRB(FixedCols, FixedRows, ColCount - 1, RowCount - 1);
			}
		}

		private System.Drawing.Rectangle CaptionRectColRow
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return SydeMex.Common.TCommon.RectangleLTRB(0, 0, FixedCols, FixedRows);
			}
		}

		private System.Drawing.Rectangle FixColRectColRow
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return SydeMex.Common.TCommon.RectangleLTRB(0, FixedRows, FixedCols, RowCount - 1);
			}
		}

		private System.Drawing.Rectangle FixRowRectColRow
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return SydeMex.Common.TCommon.RectangleLTRB(FixedCols, 0, ColCount - 1, FixedRows);
			}
		}

		internal TgMemPosition MemPosition
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FMemPosition;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				FMemPosition = value;
			}
		}

		private System.Drawing.Point StartMouseDrag
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FStartMouseDrag;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				FStartMouseDrag = value;
			}
		}

		private SydeMex.Common.TPossibleDrillActions BtnUnderMouse
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FBtnUnderMouse;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The previous button is recorded only when the value actually changes, so
				// BtnUnderMouseLast holds the button that was under the mouse before the latest
				// change.
				if (FBtnUnderMouse != value)
				{
					FBtnUnderMouseLast = FBtnUnderMouse;
					FBtnUnderMouse = value;
				}
			}
		}

		private SydeMex.Common.TPossibleDrillActions BtnUnderMouseLast
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FBtnUnderMouseLast;
			}
		}

		private System.Windows.Forms.Keys ShiftLast
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FShiftLast;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				FShiftLast = value;
			}
		}

		internal int WidthAllCellSet
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The last cumulative entry is the full extent of the cell set; an empty array
				// gives 0.
				if (WidthCumularr.Count > 0)
				{
					return WidthCumularr[WidthCumularr.Count - 1];
				}
				return 0;
			}
		}

		internal int HeightAllCellSet
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (HeightCumularr.Count > 0)
				{
					return HeightCumularr[HeightCumularr.Count - 1];
				}
				return 0;
			}
		}

		internal SydeMex.Common.TIntArray WidthCumularr
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FWidthCumul;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				FWidthCumul = value;
			}
		}

		internal SydeMex.Common.TIntArray HeightCumularr
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FHeightCumul;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				FHeightCumul = value;
			}
		}

		internal TgScrollBarV ScrollBarV
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FScrollBarV;
			}
		}

		internal TgScrollBarH ScrollBarH
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FScrollBarH;
			}
		}

		public override int FixedWidth
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Reads the cumulative array at index FixedCols, so the array must hold at least
				// FixedCols + 1 entries when this is read.
				return WidthCumularr[FixedCols];
			}
		}

		public override int FixedHeight
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return HeightCumularr[FixedRows];
			}
		}

		internal TrsGridState GridState
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FGridState;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				FGridState = value;
			}
		}

		internal int LeftColPix
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FTopLeftPix.X;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// The pixel offset is always stored. The scrollbar is moved only when its value
				// differs and InLine accepts the value against 0 and the scrollbar's Maximum;
				// otherwise the offset and the scrollbar can disagree.
				FTopLeftPix.X = value;
				if (ScrollBarH.Value != value && SydeMex.Common.TCommon.InLine(value, 0, ScrollBarH.Maximum))
				{
					ScrollBarH.Value = value;
				}
			}
		}

		internal int TopRowPix
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FTopLeftPix.Y;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Same rule as LeftColPix, applied to the vertical offset and the vertical
				// scrollbar.
				FTopLeftPix.Y = value;
				if (ScrollBarV.Value != value && SydeMex.Common.TCommon.InLine(value, 0, ScrollBarV.Maximum))
				{
					ScrollBarV.Value = value;
				}
			}
		}

		private bool EditorMode
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FEditorMode;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				FEditorMode = value;
			}
		}

		internal bool EnabledRePaint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FEnabledRePaint;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// UpDateSpanData sets the backing field directly and turns repainting off for the
				// whole rebuild.
				FEnabledRePaint = value;
			}
		}
	}
}
