/*
 * Drill buttons for a single chart cell. The factory builds an instance and returns null when the
 * cell allows no drill action. Init reads the allowed actions from the cell, when the cell is a
 * member or level cell, and adds one button per action. It then lays the buttons out left to
 * right, starting 2 pixels inside the cell's padding.
 */
using System.Collections.Generic;
using System.Drawing;
using SydeMex.Common;
using SydeMex.CommonChart;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
	/// <summary>
	/// Drill buttons drawn inside a chart cell, one button for each drill action the cell's member
	/// or level allows.
	/// </summary>
	internal class TPTDrillCell : TPTDrillButtons<TPTCell>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private TPTDrillCell(SliceChart AChartGrid, TPTCell ACell)
			: base(AChartGrid, ACell)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static TPTDrillCell CreateDrillCell(SliceChart AChartGrid, TPTCell ACell)
		{
			// Init has already run inside the constructor, so ItsDrillable reflects the cell's
			// allowed actions.
			TPTDrillCell r = new TPTDrillCell(AChartGrid, ACell);
			
			if (r.ItsDrillable)
				return r;

			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Init()
		{
			IMemberCell memberCell = this.DrillParent.Cell as IMemberCell;
			ILevelCell levelCell = this.DrillParent.Cell as ILevelCell; 
			TPossibleDrillActions possibleDrilActions = TPossibleDrillActions.esNone;

			if (memberCell != null)
				possibleDrilActions = memberCell.PossibleDrillActions;

			// When the cell is both a member and a level cell, the level cell's actions replace
			// the member cell's.
			if (levelCell != null)
				possibleDrilActions = levelCell.PossibleDrillActions;

			// No flags set means no buttons are added, so ItsDrillable stays false and the factory
			// returns null.
			if ((int)possibleDrilActions == 0)
				return;

			if (TCommon.PresentParam(possibleDrilActions, TPossibleDrillActions.esCollapsed))
				this._Actions.Add(TPossibleDrillActions.esCollapsed, Rectangle.Empty);

			if (TCommon.PresentParam(possibleDrilActions, TPossibleDrillActions.esNextHierarchy))
				this._Actions.Add(TPossibleDrillActions.esNextHierarchy, Rectangle.Empty);

			if (TCommon.PresentParam(possibleDrilActions, TPossibleDrillActions.esNextLevel))
				this._Actions.Add(TPossibleDrillActions.esNextLevel, Rectangle.Empty);

			if (TCommon.PresentParam(possibleDrilActions, TPossibleDrillActions.esParentChild))
				this._Actions.Add(TPossibleDrillActions.esParentChild, Rectangle.Empty);

			Padding constraints = DrillParent.DrawData.Constraints;
			TOLAPGridBaseSettings bgs = this.Parent.Grid.OLAPGridSettingsGeneral;

			// Buttons start 2 pixels inside the cell's left and top constraints.
			_Bounds.X = constraints.Left + 2;
			_Bounds.Y = constraints.Top + 2;

			// The starting size comes from the Collapsed image and is replaced by each button's
			// own image size in the loop.
			Rectangle rect = new Rectangle(_Bounds.Location, bgs.Collapsed.Size);

			List<TPossibleDrillActions> ps = new List<TPossibleDrillActions>();
			// Keys are copied first so the loop can write rectangles back into _Actions without
			// enumerating the dictionary it changes.
			ps.AddRange(this._Actions.Keys);

			foreach (TPossibleDrillActions pda in ps)
			{
				Image img = bgs.GetDrillButtonImage(pda);
				rect.Size = img.Size;
				this._Actions[pda] = rect;
				// Each button advances X by its width plus a 2-pixel gap. For example, two 16×16
				// images sit at offsets 0 and 18 from the start, and the width ends at 36,
				// trailing gap included. Height is taken from the last image.
				int off = rect.Width + 2;
				rect.X += off;
				this._Bounds.Width += off;
				this._Bounds.Height = img.Height;
			}
		}
	}
}
