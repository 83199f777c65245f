/*
 * Draws an axis title as a list of measure captions, each with a small marker icon to the left of
 * its text. It rebuilds its image whenever the grid's settings pool reports a changed icon.
 */
using SydeMex.Common;
using SydeMex.CommonChart;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.WinForms.GridChart
{
	/// <summary> Axis title. </summary>
	internal class TLabelGridTitleStack : TLabelTitleStack
	{
		/// <summary> Axis. </summary>
		TPlotAxis FAxis;
		/// <summary> The parent element is a grid. </summary>
		SliceChart FGrid;
		Size FLabelSize;
		/// <summary> Creates an axis title from the grid. </summary>
		public TLabelGridTitleStack(SliceChart AGrid, TPlotAxis Axis, IList<IDescriptionable> AList)
			: base(Axis.Settings.Title, AList)
		{
			FAxis = Axis; FGrid = AGrid; FLabelSize = Size.Empty;
			// Subscribing here keeps the icons in step with series settings changes.
			FGrid.SettingsPool.OnIconChanged += new System.EventHandler(SettingsPoolIconChanged);
		}
		/// <summary> Gets the drawing data. </summary>
		protected override TDrawDataAdvanced GetDrawDataAdvanced(ISettings ASettings)
		{
			TDrawDataAdvanced _Result = base.GetDrawDataAdvanced(ASettings);
			_Result.AlignLine = StringAlignment.Center;
			_Result.AlignText = StringAlignment.Near;
			_Result.ImagePosition = TImagePosition.ipLeftOnText;
			_Result.TextGap = new Padding(5, 1, 1, 1);
			return _Result;
		}
		private void SettingsPoolIconChanged(object sender, System.EventArgs e)
		{
			InvalideImage();
		}
		/// <summary>
		/// Non-measures throw. The measure's point view is switched to Bubble for a 10x10 render
		/// and then restored, and the result is placed at (3,3) on a 16x16 bitmap.
		/// </summary>
		protected override Image ConvertImage(IDescriptionable ADesc)
		{
			TMeasure FItem = ADesc as TMeasure;
			if (FItem == null) throw new System.ArgumentOutOfRangeException("not a TMeasure !!!");
			TChartSettingSeries _chartSettings = FGrid.SettingsPool.GetPlotSeriesSettingsFor(FItem);
			TMarkerType _old = _chartSettings.Points.View;
			_chartSettings.Points.View = TMarkerType.Bubble;
			var _result = TCommonGC.GetNewImage(FGrid, TChartView.pvPoint, _chartSettings, new Size(10, 10),2);
			_chartSettings.Points.View = _old;
			var bitmap = new Bitmap(16, 16);
			Graphics.FromImage(bitmap).DrawImage(_result, 3, 3);
			return bitmap;
		}
		protected override void InitImage()
		{
			base.InitImage();
		}
	}
}
