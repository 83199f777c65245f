/*
 * Holds a legend rendered as a bitmap and exposes it as a glyph anchored at the origin. Width and
 * Height come from the bitmap, and the size setters ignore their input. Draw copies the bitmap to
 * the glyph's bounds location. A text helper splits captions that contain the gradient break
 * symbol into two halves.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SydeMex.Common;
using SydeMex.WinForms.GridChart;


namespace SydeMex.WinForms.GridChart
{
	internal class TExportLegend : TPTGlyphContainer
	{
		private Bitmap FBitmap;
		private TOLAPChartbase FChart;

		#region ┘ройств√ 

		private List<TDrawDataAdvanced> FLegend;

		public Image Image
		{
			get { return FBitmap; }
		}

		public TExportLegend(SliceChart AChartGrid, TExportOptions AOptions)
			: base(AChartGrid)
		{
			FLegend = new List<TDrawDataAdvanced>();

		}

		/// <summary>
		/// Text without the break symbol, or text that splits into anything other than exactly two
		/// parts, is drawn as one piece. For two parts, in a 200-px rect the left 100 px get the
		/// first part aligned near and the right 100 px get the second part aligned far.
		/// </summary>
		private void ATeOnDrawText(Graphics a, TDrawDataAdvanced b)
		{
			if (!b.DrawingText.Contains(TAPSIMPLEAddonSettingsGradient.__BreakSymbolS)) TDrawRouting.DrawTextImage(a, b);
			else
			{
				string[] aParts = b.DrawingText.Split(TAPSIMPLEAddonSettingsGradient.__BreakSymbol);
				if (aParts.Length != 2) TDrawRouting.DrawTextImage(a, b);
				else
				{
					string aTemp = b.TextSTART;
					Rectangle aRect = b.Rect;
					Rectangle rect = b.Rect;
					StringAlignment aAlign = b.AlignText;

					aRect.Width = aRect.Width/2;
					b.Rect = aRect;
					b.TextSTART = aParts[0];
					b.AlignText = StringAlignment.Near;
					TDrawRouting.DrawTextImage(a, b);
					aRect.X = aRect.X + aRect.Width;
					b.Rect = aRect;
					b.TextSTART = aParts[1];
					b.AlignText = StringAlignment.Far;
					TDrawRouting.DrawTextImage(a, b);

					// Rect, text and alignment are restored so the caller's draw data is unchanged
					// after the call.
					b.AlignText = aAlign;
					b.TextSTART = aTemp;
					b.Rect = rect;
				}
			}
		}

		public override int Height
		{
			get
			{
				// A missing bitmap gives height zero, which the chart exporters treat as "no
				// legend".
				return FBitmap != null ? FBitmap.Height : 0;
			}
			protected set { }
		}

		public override int Left
		{
			get { return 0; }
		}

		public override int Top
		{
			get { return 0; }
		}

		public override int Width
		{
			get
			{
				return FBitmap != null ? FBitmap.Width : 0;
			}
			protected internal set { }
		}

		public override void Draw(Graphics g, Rectangle Clip)
		{
			if (FBitmap != null)
				g.DrawImage(FBitmap, Bounds.Location);
		}

		#endregion
	}
}
