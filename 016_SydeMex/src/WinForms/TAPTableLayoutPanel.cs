/*
 * Provides a drop-enabled, transparent, double-buffered Windows Forms panel that stacks
 * TAPContainer items in a single-column table. The outer Panel builds an inner TableLayoutPanel
 * subclass and makes itself its parent. Both classes answer drag queries (panel type, data at a
 * point, sender) by handing them to the container that owns them. Callers add items through the
 * outer panel, which places each in column 0 of the inner table.
 */
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.WinForms
{
	internal class TAPTableLayoutPanelWF : TableLayoutPanel, IAPDragContainer
	{
		/// <summary>
		/// Owner that receives the forwarded drag queries; the outer panel passes itself here.
		/// </summary>
		private Control _AContainer;

		private TAPTableLayoutPanelWF()
		{
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.BackColor = Color.Transparent;
			this.AllowDrop = true;
			RowStyles.Add(new RowStyle(SizeType.AutoSize));
		}

		public TAPTableLayoutPanelWF(Control AContainer) : this()
		{
			_AContainer = AContainer;
			Parent = AContainer;
			this.Dock = DockStyle.Fill;
		}

		TPivotPanelType IAPDrag.PanelType
		{
			get
			{
				return (_AContainer as IAPDragContainer).PanelType;
			}
		}

		IAPDragItem IAPDragContainer.GetData(Point ALocation)
		{
			return (_AContainer as IAPDragContainer).GetData(ALocation);
		}

		IAPContainer IAPDrag.Sender
		{
			get
			{
				// Goes one level above the owner and yields null when that parent is not a
				// TAPContainer.
				return _AContainer.Parent as TAPContainer;
			}
		}
	}

	internal class TAPTableLayoutPanel : Panel, IAPDragContainer
	{
		private TAPTableLayoutPanelWF _TableLayoutPanel;
		private TAPContainer _AContainer;

		internal TAPTableLayoutPanelWF TableLayoutPanel
		{
			get
			{
				return _TableLayoutPanel;
			}
		}

		public TAPTableLayoutPanel()
		{
			// Created first; its constructor makes this panel its parent and docks it to fill.
			_TableLayoutPanel = new TAPTableLayoutPanelWF(this);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.BackColor = Color.Transparent;
			this.AllowDrop = true;
		}

		public TAPTableLayoutPanel(TAPContainer AContainer) : this()
		{
			_AContainer = AContainer;
			Parent = AContainer;
			Dock = DockStyle.Fill;
			Margin = new Padding(2);
			Padding = new Padding(2);
		}
		public int RowCount 
		{ 
			get
			{
				return _TableLayoutPanel.RowCount;
			}
			set
			{
				_TableLayoutPanel.RowCount = value;
			}
		}

		public void Add(TAPContainer AContainer)
		{
			// Targets the last existing row, so with RowCount 3 the item goes to row 2 and with 0
			// it goes to row 0.
			if (RowCount != 0)
				Add(AContainer, RowCount - 1);
			else
				Add(AContainer, 0);
		}

		internal void Add(TAPContainer item, int AIndex)
		{
			// Width is zeroed so that top docking sets the width inside the cell.
			item.Width = 0;
			item.Dock = DockStyle.Top;
			_TableLayoutPanel.Controls.Add(item, 0, AIndex);
		}

		TPivotPanelType IAPDrag.PanelType
		{
			get
			{
				return (_AContainer as IAPDragContainer).PanelType;
			}
		}

		IAPDragItem IAPDragContainer.GetData(Point ALocation)
		{
			return (_AContainer as IAPDragContainer).GetData(ALocation);
		}

		internal void Clear()
		{
			// Reattaches the table to this panel, then removes only its controls and leaves
			// RowCount unchanged.
			_TableLayoutPanel.Parent = this;
			_TableLayoutPanel.Controls.Clear();
		}

		IAPContainer IAPDrag.Sender
		{
			get
			{
				return _AContainer;
			}
		}
	}
}
