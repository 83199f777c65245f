/*
 * Drill buttons for a chart axis label. The label always gets the collapse and next-level buttons.
 * On a horizontal axis they are stacked vertically; on other axes they sit side by side. Drawing
 * shifts the buttons by the label, axis and list-axis positions and paints a shadowed background
 * behind them. Hit testing removes the same axis offsets before the base label-relative test.
 */
using System.Collections.Generic;
using System.Drawing;
using SydeMex.Common;
using SydeMex.CommonChart;
using SydeMex.WinForms.GridChart;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
	internal class TPTDrillLabel : TPTDrillButtons<TChartLabel>
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		private TPTDrillLabel(SliceChart AChartGrid, TChartLabel ALabel)
			: base(AChartGrid, ALabel)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static TPTDrillLabel CreateDrillCell(SliceChart AChartGrid, TChartLabel ALabel)
		{
			// Init always adds two actions, so ItsDrillable is true and this returns the new
			// instance rather than null.
			TPTDrillLabel r = new TPTDrillLabel(AChartGrid, ALabel);
			
			if (r.ItsDrillable)
				return r;

			return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Init()
		{
			ILevelCell levelCell = this.DrillParent.Data as ILevelCell;

			// Both actions are added for every label, regardless of its data.
			this._Actions.Add(TPossibleDrillActions.esCollapsed, Rectangle.Empty);
			this._Actions.Add(TPossibleDrillActions.esNextLevel, Rectangle.Empty);

			TOLAPGridBaseSettings bgs = this.Parent.Grid.OLAPGridSettingsGeneral;

			// Buttons start 2 pixels from the label's top-left corner.
			_Bounds.X = 2;
			_Bounds.Y = 2;

			Rectangle rect = new Rectangle(_Bounds.Location, bgs.Collapsed.Size);
			List<TPossibleDrillActions> ps = new List<TPossibleDrillActions>();
			ps.AddRange(this._Actions.Keys);

			// Horizontal-axis labels stack buttons downward. For example, two 16×16 images get Y
			// offsets 2 and 20, a height of 36 and a width of 16. Other axes step along X in the
			// same way.
			if (this.DrillParent.Axis.Direction == TAxisDirection.adHorizontal)
			{
				foreach (TPossibleDrillActions pda in ps)
				{
					Image img = bgs.GetDrillButtonImage(pda);
					rect.Size = img.Size;
					this._Actions[pda] = rect;
					int off = rect.Height + 2;
					rect.Y += off;
					this._Bounds.Height += off;
					this._Bounds.Width = img.Width;
				}
			}
			else
			{
				foreach (TPossibleDrillActions pda in ps)
				{
					Image img = bgs.GetDrillButtonImage(pda);
					rect.Size = img.Size;
					this._Actions[pda] = rect;
					int off = rect.Width + 2;
					rect.X += off;
					this._Bounds.Width += off;
					this._Bounds.Height = img.Height;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override TPossibleDrillActions Actions(Point ALocation)
		{
			// The buttons are drawn shifted by the axis and list-axis offsets as well (see Draw),
			// so those are taken off the chart point before the label-relative test.
			TPlotAxisBase xa = this.DrillParent.Axis;
			ALocation.Offset(-(xa.Left + xa.ListAxis.Left), -(xa.Top + xa.ListAxis.Top));
			return base.Actions(ALocation);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Draw(Graphics g, Rectangle ARect)
		{
			// The clip is cleared so the background, its shadow and the images can draw outside
			// the current clip, and it is restored at the end. ARect is not used.
			Region clip = g.Clip;
			g.ResetClip();

			TPlotAxisBase xa = this.DrillParent.Axis;
			Point l = Point.Empty;
			l.X = this.DrillParent.Left + xa.Left + xa.ListAxis.Left;
			l.Y = this.DrillParent.Top + xa.Top + xa.ListAxis.Top;

			TOLAPChartbase chart = this.Parent.Grid;

			TOLAPGridBaseSettings bgs = chart.OLAPGridSettingsGeneral;
			TOLAPChartSettings s = chart.OLAPChartSettings;

			// Bounds is rebuilt from _Bounds through Left, Top, Width and Height, then moved to
			// chart coordinates with the same offset used for the images.
			Rectangle r = this.Bounds;
			r.Offset(l.X, l.Y);

			// The background takes the Y axis background colour, and the border uses the same
			// colour, so no separate outline shows. The shadow fades from that colour to
			// transparent over 6 pixels, offset 5 right and 4 down.
			this.DrawData.Background = s.AxisY.Background;
			this.DrawData.BorderColor = this.DrawData.Background;
			this.DrawData.FillType = TFillType.gtUsual;
			this.DrawData.Shadow = new TGradientColorMarginal();
			this.DrawData.Shadow.Colors = new Color[] { this.DrawData.Background, Color.Transparent };
			this.DrawData.Shadow.WidthUnit = TWidthUnit.Pixel;
			this.DrawData.Shadow.WidthPixel = 6;
			this.DrawData.Shadow.Offset = new Point(5, 4);

			// The background is painted first so the button images land on top of it.
			TDrawRouting.DrawBackground(g, this.DrawData, r);

			foreach (var kv in this._Actions)
			{
				Rectangle d = kv.Value;
				d.Offset(l.X, l.Y);

				Image e = bgs.GetDrillButtonImage(kv.Key);

				g.DrawImage(e, d.Location);
			}

			g.Clip = clip;
		}
	}
}
