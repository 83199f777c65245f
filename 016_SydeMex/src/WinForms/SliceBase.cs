/*
 * Abstract base for controls that show part of an OLAP grid. It holds the owning OLAP control,
 * lets subclasses react when that owner changes, and forwards column-resize notifications through
 * an internal event. It also reports whether the owner's cell set has nothing to show. Subclasses
 * supply Rebuild and the fixed width and height.
 */
using SydeMex.Common;
using System.Windows.Forms;

namespace SydeMex.WinForms
{
	public abstract class SliceBase : Control
	{
		private TOLAPControlGeneral FOwnerOLAP;

		protected SliceBase()
			: base()
		{
		}

		internal virtual void InitLegends()
		{
		}

		public TOLAPControlGeneral OwnerOLAP
		{
			get => this.FOwnerOLAP;
			set
			{
				if (value == this.FOwnerOLAP)
					return;
				// The hook runs before the field is updated, so during OnGridChanged, OwnerOLAP
				// still returns the old owner. Assigning the same owner does nothing.
				this.OnGridChanged(this, this.FOwnerOLAP, value);
				this.FOwnerOLAP = value;
			}
		}

		protected virtual void OnGridChanged(
		  object sender,
		  TCustomOLAPControl oldvalue,
		  TCustomOLAPControl newvalue)
		{
		}

		internal event TEventColumnResize OnColumnResize;

		protected internal void ColumnResize(int ACol)
		{
			var ColumnResizeArgs = new TEventColumnResizeArgs(ACol);
			OnColumnResize?.Invoke(this, ColumnResizeArgs);
		}

		public abstract void Rebuild(bool DoReFill);

		public abstract int FixedWidth { get; }

		public abstract int FixedHeight { get; }

		/// <summary>
		/// Requires OwnerOLAP to be set, because GetCellSet reads from it. The checks short-circuit
		/// in order, so the counts are read only once the cell set and the cube exist.
		/// </summary>
		internal bool CellSetInvalid => this.GetCellSet() == null || this.OwnerOLAP.Cube == null || this.GetCellSet().ColumnCount == 0 || this.GetCellSet().RowCount == 0;

		private TCellSet GetCellSet() => this.OwnerOLAP.CellSet;
	}
}
