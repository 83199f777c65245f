/*
 * Draws a chart's gradient colour legend as a stack of labels. ConvertImage gives each description
 * its icon: a single-space entry turns the first label into a left-to-right gradient bar. In
 * discrete mode every other entry gets a 16x16 swatch of its band colour. DrawText splits a label
 * that holds the break symbol into a left and a right half.
 */
namespace SydeMex.WinForms.GridChart
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using SydeMex.Common;

	using SydeMex.CommonChart;
	internal class TGradientColorStack : SydeMex.CommonChart.TLabelTitleStack
	{
		private TOLAPChartbase _Grid;
		private TGradientColor _GradientColor;
		private Size _Size;
		public TGradientColorStack(TOLAPChartbase AGrid,TGradientColor AGradientColor, IList<IDescriptionable> AList)
			: base(AGrid.OLAPPivotAppearance.ModificatorCustomGradient, AList)
		{
			this._GradientColor = AGradientColor;
			this._Grid = AGrid;
			this._Size = Size.Empty;
		}
		protected override TDrawDataAdvanced GetDrawDataAdvanced(ISettings ASettings)
		{
			// Each band label has its own copy of the settings, with a font two thirds of theirs
			// (12pt becomes 8pt): the shared modificator settings keep their font however often
			// the legend is rebuilt.
			TDrawDataAdvanced dd = new TDrawDataAdvanced(ASettings, true);
			dd.Font = new Font(dd.Font.FontFamily, 2 * dd.Font.Size / 3);
			dd.AlignLine = StringAlignment.Center;
			dd.AlignText = StringAlignment.Near;
			dd.ImagePosition = TImagePosition.ipLeftOnText;
			dd.TextGap = new Padding(5,1,1,1);
			dd.Radiuses = new TRadiuses(0);
			return dd;
		}
		private void SettingsPool_OnIconChanged(object sender, EventArgs e)
		{
			base.InvalideImage();
		}
		protected override Image ConvertImage(IDescriptionable ADesc)
		{

			TSettings settings = new TSettings();
			TDrawDataAdvanced _drawdatas = new TDrawDataAdvanced(settings);
			_drawdatas.Rect = new Rectangle(0, 0, 16, 16);

			// A description named with one space stands for the gradient bar: it gets no icon, and
			// label 0 is painted as a left-to-right gradient.
			if (ADesc.DisplayName == " ")
			{
				base._drawdatas[0].Gradient = _GradientColor;
				base._drawdatas[0].FillType = TFillType.gtToRight;
				return null;
			}

			// The description's position in the list selects its draw data, whose left text gap is
			// then set to zero.
			int index = base.ListDescriptions.IndexOf(ADesc);
			Padding pad = base._drawdatas[index].TextGap;
			pad.Left = 0;
			base._drawdatas[index].TextGap = pad;


			switch (_GradientColor.GradientType)
			{
				case TGradientType.Discrete:
					if (OLAPToVM_AxisConverter.GetChartCellSet(_Grid).ColorAxisDescriptor != null)
					{
						TDescriptor d = OLAPToVM_AxisConverter.GetChartCellSet(_Grid).ColorAxisDescriptor.AxisData;
					}
					_drawdatas.FillType = TFillType.gtUsual;
					// The offset of one means the description at index 2 takes Colors[1].
					_drawdatas.Background = this._GradientColor.Colors[index - 1];
					break;

				// Continuous gradients give band entries no icon.
				default:
					_drawdatas.FillType = TFillType.gtToRight;
					_drawdatas.Gradient = _GradientColor;
					return null;
			}

			// The swatch is drawn on a new bitmap the same size as the 16x16 rectangle set above.
			Image img = new Bitmap(16, 16);
			Graphics gr = Graphics.FromImage(img);
			TDrawRouting.DrawBackground(gr, _drawdatas);

			return img;

		}
		protected override void InitImage()
		{
			base.InitImage();

		}

		public override void DrawText(Graphics g, TDrawDataAdvanced drawdata)
		{
			// Only a split into exactly two parts is drawn as halves; any other count falls back
			// to plain drawing.
			if (drawdata.DrawingText.Contains(TAPSIMPLEAddonSettingsGradient.__BreakSymbolS))
			{
				string[] arr = drawdata.DrawingText.Split(new char[] { TAPSIMPLEAddonSettingsGradient.__BreakSymbol });
				if (arr.Length != 2)
				{
					base.DrawText(g, drawdata);
					return;
				}

				string ss = drawdata.TextSTART;
				Rectangle rNew = drawdata.Rect;
				Rectangle rRestore = drawdata.Rect;

				// Integer division: a 121-wide rectangle gives two 60-wide halves, the second
				// starting at X+60.
				rNew.Width /= 2;
				drawdata.Rect = rNew;
				drawdata.TextSTART = arr[0];
				drawdata.AlignText = StringAlignment.Near;
				base.DrawText(g, drawdata);

				rNew.X += rNew.Width;
				drawdata.Rect = rNew;
				drawdata.TextSTART = arr[1];
				drawdata.AlignText = StringAlignment.Far;
				base.DrawText(g, drawdata);

				// Text and rectangle are restored for later use of the same draw data.
				drawdata.TextSTART = ss;
				drawdata.Rect = rRestore;
			}
			else
			{
				base.DrawText(g, drawdata);
			}
		}
	}
}
