/*
 * Base panel for a chart add-on slot: a header text strip on top and a vertical stack of item
 * controls below it. Once at Init and again whenever the grid's advanced settings change, the
 * header height and recommended size are recomputed from the current appearance, and a
 * ModificatorChanged grid event is raised, which TAddonPlaceBoxChanger handles by rebuilding its
 * items. ReLayoutToBottom stacks the visible children under the header and sets MinSize. OnPaint
 * draws the list background, then the header text, then the children, all through the shared
 * DrawData, whose temporary edits are bracketed by Stored and Restored.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using SydeMex.Common;
using SydeMex.WinForms;
using SydeMex.WinForms.Docking;
namespace SydeMex.WinForms.GridChart
{
	internal abstract class TAddonPlaceBox : TAPSIMPLEList
	{
		private TAddonType _AddonType;
		public ISettings SettingsExport;
		protected TOLAPChart GridChart
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return (TOLAPChart)Grid;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TAddonPlaceBox(TAddonType AAddonType, TPivotPanelType AChanger) : base(TPivotPanelType.Addon, AChanger)
		{
			_AddonType = AAddonType;
			// Small starting size; the real recommended height is computed in
			// OLAPAdvancedSettings_OnChanged once a grid is attached.
			MinSize = new Size(10, 10);
			RecomendedSize = MinSize;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void Init(TOLAPControlGeneral AGrid)
		{
			base.Init(AGrid);
			// The sizing pass runs right after base.Init because it reads appearance settings
			// through Grid.
			OLAPAdvancedSettings_OnChanged(this, EventArgs.Empty);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override ContextMenuStrip FillContextMenu(IAPContainer AItem)
		{
			ContextMenuStrip menu = base.FillContextMenu(AItem);
			IAPDragItem iAPDragItem = Current as IAPDragItem;
			if (iAPDragItem != null)
			{
				// The hierarchy and measure checks are independent, so data passing both gets both
				// sets of entries; any other data leaves the menu as the base built it.
				if (TDragDroper.ItsHierOrLevel(iAPDragItem.Data))
				{
					((TPivotManager)GridChart.Manager).FillContextMenuForHierarchy(menu, (IAPDragItem)Current);
				}
				if (TDragDroper.ItsMeasure(iAPDragItem.Data))
				{
					((TPivotManager)GridChart.Manager).FillContextMenuForMeasure(menu, (IAPDragItem)Current);
				}
			}
			return menu;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OLAPAdvancedSettings_OnChanged(object sender, EventArgs e)
		{
			base.OLAPAdvancedSettings_OnChanged(sender, e);
			// An empty caption is given the fixed sample text before StringOnce.Height is read
			// below.
			if (string.IsNullOrEmpty(DrawData.DrawingText))
			{
				DrawData.TextSTART = "09-AZ";
			}
			// Header height is one text line plus the vertical text gap, and the gap is cleared
			// before Constrains is read. Example: text height 15 and gap 4 give textHeight 19.
			int textHeight = DrawData.StringOnce.Height + DrawData.TextGap.Vertical;
			DrawData.TextGap = Padding.Empty;
			int listHeight = DrawData.Constrains.Vertical;
			TDrawDataAdvanced tDrawDataAdvanced = null;
			tDrawDataAdvanced = new TDrawDataAdvanced(base.Grid.OLAPPivotAppearanceGeneral[TPivotElement.dsItemDetailsAxis]);
			tDrawDataAdvanced.TextSTART = "09-AZ";
			// Room for one item: the minimum height of the details-axis appearance with the sample
			// text, plus 2. Example: Constrains.Vertical 6 and item height 20 give listHeight 28,
			// so with a 19-pixel header the recommended height is 47.
			listHeight += tDrawDataAdvanced.MinSize.Height + 2;
			DrawData.ResetChanges();
			Padding = new Padding(0, textHeight, 0, 0);
			base.RecomendedSize = new Size(0, Padding.Top + listHeight);
			// Raising ModificatorChanged makes item-holding subclasses clear and rebuild their
			// children against the new sizes.
			Grid_OnGridEvent(this, new TGridEventArgs(Grid, TGridEventType.ModificatorChanged, new object[0]));
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public override void EndLayoutAction()
		{
			if (DrawData == null)
			{
				base.EndLayoutAction();
				return;
			}
			// With draw data present, the base EndLayoutAction is replaced: children are
			// restacked, each one is sent a mouse-leave, and layout resumes without forcing an
			// immediate layout pass.
			ReLayoutToBottom();
			foreach (IAPContainer item in APControls)
			{
				item.APMouseLeave(EventArgs.Empty);
			}
			ResumeLayout(false);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override Padding GetPadding()
		{
			return GetPadding(true);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual Padding GetPadding(bool AUseTextGap)
		{
			Padding padding = Padding;
			if (DrawData != null)
			{
				Padding textGap = Padding.Empty;
				if (!AUseTextGap)
				{
					textGap = DrawData.TextGap;
					DrawData.TextGap = Padding.Empty;
				}
				Padding constrains = DrawData.Constrains;
				padding = Padding.Add(padding, constrains);
				if (!AUseTextGap)
				{
					DrawData.TextGap = textGap;
				}
			}
			return padding;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void ReLayoutToBottom()
		{
			if (DrawData == null)
			{
				return;
			}
			Padding padding = GetPadding(false);
			// Children are stacked from one pixel inside the padding; each takes its recommended
			// height minus 1, and top advances by that amount. Example: padding top 19 and two
			// visible children recommending 21 give tops 20 and 40 and a final top of 60, which
			// becomes MinSize. Hidden children take no space.
			int top = padding.Top + 1;
			int itemWidth = base.Width - padding.Horizontal - 3;
			int lastHeight = 0;
			foreach (IAPContainer item in APControls)
			{
				if (item.Visible)
				{
					item.BeginLayout();
					item.Left = padding.Left + 1;
					item.Top = top;
					item.Width = itemWidth;
					item.Height = item.RecomendedSize.Height - 1;
					lastHeight = item.Height;
					item.EndLayout();
					top += item.Height;
				}
			}
			MinSize = new Size(0, top);
			// Details boxes also resize themselves. The extra room below the stack is the larger
			// of the vertical padding and one text line, or of the vertical padding and two
			// minimum heights when no child was visible or the last visible one had zero height.
			if (AddonType == TAddonType.Details)
			{
				if (lastHeight == 0)
				{
					MinSize = new Size(0, top + Math.Max(padding.Vertical, 2 * DrawData.MinSize.Height));
				}
				else
				{
					MinSize = new Size(0, top + Math.Max(padding.Vertical, DrawData.StringOnce.Height));
				}
				Height = MinSize.Height;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Rectangle GetTextRect()
		{
			// Header strip across the full width, as tall as the Padding.Top set in
			// OLAPAdvancedSettings_OnChanged.
			return new Rectangle(0, 0, base.Width - 1, Padding.Top);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private Rectangle GetListRect()
		{
			// Area below the header, 2 pixels narrower and shorter than the control.
			return new Rectangle(0, Padding.Top, base.Width - 2, base.Height - 2 - Padding.Top);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void OnPaint(PaintEventArgs e)
		{
			if (DrawData == null)
			{
				base.OnPaint(e);
				return;
			}
			Rectangle rectangle = new Rectangle(0, 0, base.Width - 2, base.Height - 2);
			new TRectUsial(rectangle);
			// Nothing is painted when the clip region misses the control's area.
			if (!rectangle.IntersectsWith(e.ClipRectangle))
			{
				return;
			}
			Rectangle listRect = GetListRect();
			// The background fills the whole list area, while the manager's overdraw gets that
			// area shrunk by DrawData.Decreases.
			Rectangle rect = TCommon.RectDecrease(listRect, DrawData.Decreases);
			DrawData.Rect = listRect;
			TDrawRouting.DrawBackground(e.Graphics, DrawData);
			DrawData.Rect = rect;
			((TPivotManagerBase)base.Grid.PivotManager).OverDrawDataLast(e.Graphics, this, DrawData, null);
			// The header text is drawn with temporary changes: no top or bottom decrease and no
			// corner radius. Restored brings back the values saved by Stored before the children
			// are drawn.
			DrawData.Stored();
			Padding decreases = DrawData.Decreases;
			decreases.Top = 0;
			decreases.Bottom = 0;
			DrawData.Decreases = decreases;
			DrawData.Radiuses = new TRadiuses(0);
			DrawData.Rect = GetTextRect();
			TDrawRouting.DrawTextImage(e.Graphics, DrawData);
			DrawData.Restored();
			if (base.APControls.Count > 0)
			{
				DrawChildren(e);
			}
			DrawData.ResetChanges();
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected virtual void DrawChildren(PaintEventArgs e)
		{
			foreach (IAPContainer item in APControls)
			{
				// Only visible children whose last drawing rectangle meets the clip region are
				// redrawn.
				if (item.Visible && e.ClipRectangle.IntersectsWith(item.DrawData.Rect))
				{
					item.Draw(e);
				}
			}
		}
		public TAddonType AddonType
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _AddonType;
			}
		}
		public override ISettings Settings
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// SettingsExport, when assigned, takes precedence over the grid's AddonHeader
				// appearance.
				if (SettingsExport != null)
				{
					return SettingsExport;
				}
				return base.Grid.OLAPPivotAppearanceGeneral[TPivotElement.AddonHeader];
			}
		}
	}
}
