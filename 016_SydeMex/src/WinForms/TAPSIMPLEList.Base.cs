using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
	/// <summary>
	/// A pivot panel list: it holds the panel's items (drawn list items, or child controls in
	/// TAPSIMPLEListControls), lays them out top to bottom or left to right, passes the mouse to the
	/// item under it, starts drags of that item (or of the whole list when ListDragable) and shows
	/// the item's context menu. ListType is the kind of panel, ItemType the kind of its items.
	/// </summary>
	internal abstract class TAPSIMPLEList : TAPChildOfAdvancedPanel, IAPContainer, IAPDragContainer, IAPDragItem
	{
		private readonly List<IAPContainer> FAPControls = new List<IAPContainer>();
		private TPivotPanelType FListType;
		private TPivotPanelType FItemType;
		private IAPContainer FCurrent;
		private Point FStartDrag = Point.Empty;
		private bool FDragAvaliable;
		private bool FInReLayout;
		private bool FToRight;

		/// <summary>
		/// True: the direction follows the shape of the host (taller than wide: top to bottom).
		/// False: always top to bottom.
		/// </summary>
		internal bool AutoDirectionFill = true;

		/// <summary>
		/// True: a drag started on an item drags the list itself (the data is the item's); false:
		/// it drags the item.
		/// </summary>
		internal bool ListDragable;

		protected TAPSIMPLEList() : base()
		{
		}

		protected TAPSIMPLEList(TPivotPanelType AList, TPivotPanelType AItem) : this()
		{
			Init(AList, AItem);
		}

		internal void Init(TPivotPanelType AList, TPivotPanelType AItem)
		{
			FListType = AList;
			FItemType = AItem;
		}

		internal void Init(TPivotPanelType AType)
		{
			Init(AType, AType);
		}

		internal TPivotPanelType ListType
		{
			get { return FListType; }
		}

		internal TPivotPanelType ItemType
		{
			get { return FItemType; }
		}

		public override ISettings Settings
		{
			get { return Grid == null ? null : Grid.OLAPPivotAppearanceGeneral.PivotList; }
		}

		#region Items
		internal List<IAPContainer> APControls
		{
			get { return FAPControls; }
		}

		internal IEnumerable<IAPContainer> Items
		{
			get { return FAPControls; }
		}

		IEnumerable<IAPContainer> IAPContainer.Items
		{
			get { return FAPControls; }
		}

		/// <summary>
		/// The item under the mouse, or null.
		/// </summary>
		internal IAPContainer Current
		{
			get { return FCurrent; }
			set
			{
				if (FCurrent == value)
					return;
				if (FCurrent != null && FAPControls.Contains(FCurrent))
					FCurrent.APMouseLeave(EventArgs.Empty);
				FCurrent = value;
				Invalidate();
			}
		}

		internal void Add(IAPContainer AItem)
		{
			if (AItem == null)
				return;
			FAPControls.Add(AItem);
			NeedToReLayout = true;
			Invalidate();
		}

		/// <summary>
		/// Removes the items; drawn items are disposed, child controls are left to their owner.
		/// </summary>
		internal virtual void Clear()
		{
			FCurrent = null;
			ClearItems();
			NeedToReLayout = true;
			Invalidate();
		}

		private void ClearItems()
		{
			IAPContainer[] items = FAPControls.ToArray();
			FAPControls.Clear();
			foreach (IAPContainer item in items)
			{
				if (!(item is Control) && item is IDisposable)
					((IDisposable)item).Dispose();
			}
		}

		/// <summary>
		/// The list takes the mouse and drops only while a pivot manager serves it.
		/// </summary>
		internal void DefineEnabledable(TPivotManager AManager)
		{
			Enabled = AManager != null;
		}

		protected override void Close()
		{
			FCurrent = null;
			ClearItems();
			base.Close();
		}
		#endregion Items

		#region Layout
		internal bool ItsVerticalDirection
		{
			get
			{
				if (!AutoDirectionFill)
					return true;
				Control host = Parent ?? this;
				return host.Height >= host.Width;
			}
		}

		protected virtual Padding GetPadding()
		{
			if (DrawData == null)
				return Padding;
			return Padding.Add(Padding, DrawData.Constraints);
		}

		protected virtual void ReLayout()
		{
			FToRight = !ItsVerticalDirection;
			if (FToRight)
				ReLayoutToRight();
			else
				ReLayoutToBottom();
		}

		/// <summary>
		/// Stacks the visible items top to bottom at the list's inner width, each at its
		/// recommended height; MinSize height becomes the bottom of the last one.
		/// </summary>
		protected virtual void ReLayoutToBottom()
		{
			Padding padding = GetPadding();
			int top = padding.Top + 1;
			int width = Width - padding.Horizontal - 2;
			foreach (IAPContainer item in FAPControls.ToArray())
			{
				if (!item.Visible)
					continue;
				item.BeginLayout();
				item.Left = padding.Left + 1;
				item.Top = top;
				item.Width = width;
				item.Height = item.RecomendedSize.Height;
				item.EndLayout();
				top += item.Height;
			}
			MinSize = new Size(0, top);
		}

		/// <summary>
		/// Puts the visible items side by side, each at its recommended size; MinSize height
		/// becomes the height of the row.
		/// </summary>
		protected virtual void ReLayoutToRight()
		{
			Padding padding = GetPadding();
			int left = padding.Left + 1;
			int height = 0;
			foreach (IAPContainer item in FAPControls.ToArray())
			{
				if (!item.Visible)
					continue;
				item.BeginLayout();
				item.Left = left;
				item.Top = padding.Top + 1;
				item.Width = Math.Max(item.MinSize.Width, item.RecomendedSize.Width);
				item.Height = item.RecomendedSize.Height;
				item.EndLayout();
				left += item.Width;
				height = Math.Max(height, item.Height);
			}
			MinSize = new Size(0, padding.Vertical + height + 2);
		}

		private void DoReLayout()
		{
			// An item that builds its draw data during the layout asks for another one; a list lays
			// out while bound to a control that is not closing (its settings come from it).
			if (FInReLayout || Grid == null || Grid.IsDisposed2)
				return;
			FInReLayout = true;
			try
			{
				NeedToReLayout = false;
				ReLayout();
			}
			finally
			{
				FInReLayout = false;
			}
		}

		/// <summary>
		/// Lays the items out again at once and repaints the list.
		/// </summary>
		internal void RefreshLaoyut()
		{
			DoReLayout();
			Invalidate();
		}

		public override void EndLayoutAction()
		{
			DoReLayout();
			base.EndLayoutAction();
		}

		/// <summary>
		/// The size the items need: the height of the stack (top to bottom), or the width and
		/// height of the row when the last layout put them left to right.
		/// </summary>
		internal Size GetPreferredSize()
		{
			Padding padding = GetPadding();
			int right = 0;
			int bottom = 0;
			foreach (IAPContainer item in FAPControls)
			{
				if (!item.Visible)
					continue;
				right = Math.Max(right, item.Left + item.Width);
				bottom = Math.Max(bottom, item.Top + item.Height);
			}
			if (!FToRight)
				return new Size(padding.Horizontal + 2, bottom + padding.Bottom + 1);
			return new Size(right + padding.Right + 1, bottom + padding.Bottom + 1);
		}

		public override Size GetPreferredSize(Size proposedSize)
		{
			return GetPreferredSize();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			DoReLayout();
			Invalidate();
		}
		#endregion Layout

		#region Painting
		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (NeedToReLayout)
				DoReLayout();
			base.OnPaintBackground(e);
		}

		/// <summary>
		/// The list's own background, then every visible item the clip touches.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (Grid == null)
				return;
			foreach (IAPContainer item in FAPControls.ToArray())
			{
				if (!item.Visible)
					continue;
				if (new Rectangle(item.Left, item.Top, item.Width, item.Height).IntersectsWith(e.ClipRectangle))
					item.Draw(e);
			}
		}
		#endregion Painting

		#region Mouse
		private IAPContainer ItemAt(Point ALocation)
		{
			foreach (IAPContainer item in FAPControls)
			{
				if (item.Visible && new Rectangle(item.Left, item.Top, item.Width, item.Height).Contains(ALocation))
					return item;
			}
			return null;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (Grid == null)
				return;
			if (e.Button == MouseButtons.None)
				Current = ItemAt(e.Location);
			IAPContainer item = Current;
			if (item == null)
				return;
			item.APMouseMove(TAPContainer.GetMouseArgs(e, item));
			// A drag starts once the pointer has moved more than 2 pixels with the left button
			// held down on an item.
			if (e.Button == MouseButtons.Left && FStartDrag != Point.Empty && Manager != null &&
				TCommon.Distance(e.Location, FStartDrag) > 2)
			{
				FStartDrag = Point.Empty;
				FDragAvaliable = true;
				try
				{
					if (ListDragable)
						Manager.DoDrag(this);
					else
						Manager.DoDrag(item as IAPDragItem);
				}
				finally
				{
					FDragAvaliable = false;
				}
			}
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (Grid == null)
				return;
			Current = ItemAt(e.Location);
			FStartDrag = (e.Button == MouseButtons.Left && Current != null) ? e.Location : Point.Empty;
			if (Current != null)
				Current.APMouseDown(TAPContainer.GetMouseArgs(e, Current));
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			FStartDrag = Point.Empty;
			if (Grid == null)
				return;
			IAPContainer item = Current;
			if (item == null)
				return;
			item.APMouseUp(TAPContainer.GetMouseArgs(e, item));
			if (e.Button == MouseButtons.Right && FAPControls.Contains(item))
				ShowContextMenu(item);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			FStartDrag = Point.Empty;
			Current = null;
		}

		protected override void OnMouseWheel(MouseEventArgs e)
		{
			base.OnMouseWheel(e);
			if (Current != null)
				Current.APMouseWheel(TAPContainer.GetMouseArgs(e, Current));
		}

		/// <summary>
		/// The menu of an item; derived lists add their commands to it.
		/// </summary>
		internal virtual ContextMenuStrip FillContextMenu(IAPContainer AItem)
		{
			return Grid.InstanceFabrica.GetContextMenu();
		}

		private void ShowContextMenu(IAPContainer AItem)
		{
			ContextMenuStrip menu = FillContextMenu(AItem);
			IAPDragItem dragItem = AItem as IAPDragItem;
			TEventPopupMenuArgs args = new TEventPopupMenuArgs(Grid, menu, null, dragItem == null ? null : dragItem.Data);
			Grid.GetPopupMenu(args);
			args.Dispose();
			if (menu.Items.Count > 0)
				menu.Show(Control.MousePosition);
		}
		#endregion Mouse

		#region Drag and drop
		TPivotPanelType IAPDrag.PanelType
		{
			get { return ListType; }
		}

		IAPContainer IAPDrag.Sender
		{
			get { return this; }
		}

		/// <summary>
		/// The item at a point of the list's client area.
		/// </summary>
		IAPDragItem IAPDragContainer.GetData(Point ALocation)
		{
			return ItemAt(ALocation) as IAPDragItem;
		}

		bool IAPDragItem.DragAvaliable
		{
			get { return FDragAvaliable && FCurrent != null; }
		}

		object IAPDragItem.Data
		{
			get
			{
				IAPDragItem item = FCurrent as IAPDragItem;
				return item == null ? null : item.Data;
			}
		}
		#endregion Drag and drop
	}
}
