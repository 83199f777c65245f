/*
 * Shows one colour-axis measure as a legend item: a header line with the measure's name, then a
 * gradient strip split into labelled value ranges. CreateDrawData builds the range labels through
 * GetDescriptionableList and wraps them in a TGradientColorStack. OnDraw paints the header and
 * then the stack below it. OnMouseMove hit-tests the stack to set the chart manager's focused
 * container, which PaintFocused then highlights. Double-clicking opens the gradient editor, and
 * right-clicking a focused range picks a new colour for it. Both paths write back through UpDate,
 * which replaces the axis layout's selected back colour and refreshes every chart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.CompilerServices;
using SydeMex.WinForms.Docking;

using SydeMex;
using SydeMex.CommonChart;
using SydeMex.Common;
using SydeMex.WinForms;

namespace SydeMex.WinForms.GridChart
{
	/// <summary>
	/// The measure passed to the constructor is the item's data, so the legend and its editors
	/// always work on that measure's colour axis.
	/// </summary>
	internal class TAPSIMPLEAddonSettingsGradient : TAPSIMPLEChartListItem
	{
	    #region Add Declaration

	    /// <summary>
	    /// Separator placed between the formatted minimum and maximum in the single description
	    /// built for non-continuous gradients.
	    /// </summary>
	    internal static readonly char __BreakSymbol = (char)0x7C;
	    internal static readonly string __BreakSymbolS = @"|";

        #endregion;

        #region Field Declaration

	    /// <summary>
	    /// Created in CreateDrawData, drawn in OnDraw and hit-tested in OnMouseMove and
	    /// OnMouseDown, so those handlers assume CreateDrawData has already run.
	    /// </summary>
	    private TGradientColorStack _GradientColorStack;

	    #endregion;

        #region Publick Properties
        #endregion;

        #region ClassInfo

        #endregion;

        #region Constructor&Destructor

	    private TMeasure _Measure;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TAPSIMPLEAddonSettingsGradient(TAPSIMPLEList AList, TDrawDataChangeAbleAdvanced ADrawDataChange, TMeasure AData) : base(AList, ADrawDataChange, AData)
	    {
	        _Measure = ((IAPDragItem)this).Data as TMeasure;
	    }

	    #endregion;

        #region PublickMethods

		[MethodImpl(MethodImplOptions.NoInlining)]
		private int GradLineHeight()
		{
            IAPContainer thisItem = this;
			if (thisItem.DrawData == null)
				return 0;

			// Twice the font size, rounded by Convert; a 9-point font gives 18.
			return Convert.ToInt32(thisItem.DrawData.Font.Size * 2);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static List<IDescriptionable> GetDescriptionableList(TOLAPChartbase AChart, TMeasure AMeasure)
        {
	        TChartsInternalGrid ILChart = AChart.ChartsInternalGrid;

	        // The gradient comes from the selected back colour of the axis layout, not from the
	        // colour pool used in OnDraw.
	        TGradientColor gg = ILChart.VM_AxisLayout.SelectedBackColor.Model;
           TChartAxis axisd = null;
	        // With no chart cell set (grid mode) or no colour axis descriptor, axisd stays null and
	        // only the blank entry is returned.
	        if (OLAPToVM_AxisConverter.GetChartCellSet(AChart)?.ColorAxisDescriptor != null)
		        axisd = OLAPToVM_AxisConverter.GetChartCellSet(AChart).ColorAxisDescriptor.AxisData;

	        List<IDescriptionable> ListDescriptions = new List<IDescriptionable>();
	        TDescription newA = null;

	        TDrawDataAdvanced g = new TDrawDataAdvanced(AChart.OLAPPivotAppearance.ModificatorCustomGradient);
	        g.FillType = TFillType.gtToRight;
	        g.Gradient = gg;

	        // The first entry is always a blank label, so the list is never empty and each range
	        // label starts at index 1.
	        newA = new TDescription(@" ");
	        ListDescriptions.Add(newA);

	        // Min and Max still equal to double.MinValue or double.MaxValue mean the axis has no
	        // real range yet, so only the blank entry is returned.
	        if (axisd != null && (axisd.Min != double.MinValue) &&(axisd.Max != double.MinValue)
		        && (axisd.Min != double.MaxValue) && (axisd.Max != double.MaxValue))

		        switch (gg.GradientType)
		        {
			        case TGradientType.Continuous:
                        // Each pair of neighbouring gradient positions, taken as fractions of the
                        // axis span, becomes one range. With Min 0, Max 100 and Positions {0, 0.5,
                        // 1}, the labels are "0 - 50" and "50 - 100", formatted by the measure.
                        double diff = axisd.Max - axisd.Min;
				        for (int i = 0; i < gg.Positions.Length - 1; i++)
				        {
                            double PositionStart = axisd.Min + diff * gg.Positions[i];
                            double PositionEnd = axisd.Min + diff * gg.Positions[i + 1];
					        newA = new TDescription(
						        string.Format("{0} - {1}", GetFormatted(AMeasure, PositionStart), GetFormatted(AMeasure, PositionEnd)));

					        ListDescriptions.Add(newA);
				        }
				        break;
			        // Any other gradient type gets one entry holding the formatted minimum and
			        // maximum joined by the break symbol.
			        default:
				        newA = new TDescription(
                                string.Format("{0}{1}{2}", GetFormatted(AMeasure, axisd.Min), __BreakSymbol, GetFormatted(AMeasure, axisd.Max)));

				        ListDescriptions.Add(newA);
				        break;
		        }

	        return ListDescriptions;

        }

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void CreateDrawData()
		{
			base.CreateDrawData();

            IAPContainer thisItem = this;
			// The item first takes the height of the header line alone; the stack's height is
			// added below once the stack exists.
			thisItem.Height = thisItem.DrawData.MinSize.Height;
			thisItem.RecomendedSize = new Size(0, thisItem.Height);
			thisItem.DrawData.ResetChanges();

			// The label list is rebuilt on every call, so the stack always reflects the current
			// axis range and gradient.
			List<IDescriptionable> DescriptionCharts = GetDescriptionableList(GridChart, _Measure);

			TChartsInternalGrid ILChart = GridChart.ChartsInternalGrid;
			TGradientColor gg = ILChart.VM_AxisLayout.SelectedBackColor.Model;

			_GradientColorStack = 
				new TGradientColorStack(GridChart, gg, DescriptionCharts);

	        // When the stack paints a focused range, the chart manager draws its highlight.
	        _GradientColorStack.OnPaintFocused +=
		        new HandlerDataChanged<TDrawDataAdvanced>(PaintFocused);

			if ((_GradientColorStack != null) && (_GradientColorStack.Image != null))
			{
				thisItem.Height += _GradientColorStack.Height;
				thisItem.RecomendedSize = new Size(
					thisItem.RecomendedSize.Height, thisItem.Height);
			}


			// Repaints the owning list so the new height takes effect.
			if (_List != null)
				_List.Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
	    private static string GetFormatted(TMeasure AMeasure, double AData)
	    {
		    return AMeasure.FormatValue(AData, AMeasure.DefaultFormat);
	    }

		[MethodImpl(MethodImplOptions.NoInlining)]
	    private string GetFormatted(double AData)
        {
	        return _Measure.FormatValue(AData, _Measure.DefaultFormat);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
		private void PaintFocused(object sender, TEventDataChanged<TDrawDataAdvanced> arg)
		{
			// The stack passes its Graphics as the sender.
			Graphics gg = sender as Graphics;

			GridChart.ChartsInternalGrid.Manager.OverDrawDataBack(gg, arg.Data, arg.Data);		
			GridChart.ChartsInternalGrid.Manager.OverDrawDataLast(gg, arg.Data, arg.Data, null);		
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			Rectangle rTmp;

			object currFocused = GridChart.ChartsInternalGrid.Manager.FocusedContainer;

			TDrawDataAdvanced tmpControl = null;

			// Focus is cleared first and set again only if the cursor is over a range, so leaving
			// the strip removes the highlight.
			GridChart.ChartsInternalGrid.Manager.FocusedContainer = null;

			// Starts at 1 to skip the entry that matches the leading blank description.
			for(int i = 1; i <  _GradientColorStack.ListDescriptions.Count; i++)
			{
				TDrawDataAdvanced newA = _GradientColorStack._drawdatas[i];
				rTmp = newA.Rect;
				// Range rectangles are relative to the stack, so they are shifted by the stack's
				// left edge and by the header line's height before comparing them with the mouse
				// position.
				rTmp.Offset(_GradientColorStack.Left, _DrawData.MinSize.Height);

				if (rTmp.Contains(e.Location))
				{
					tmpControl = newA;
					GridChart.ChartsInternalGrid.Manager.FocusedContainer = tmpControl;
				}
			}

			// Repaints only when the focused range actually changed.
			if (currFocused != tmpControl)
				_List.Invalidate();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnDraw(PaintEventArgs e)
		{
            IAPContainer thisItem = this;
			if(thisItem.DrawData == null) return;
			
			TDrawDataAdvanced drawData = thisItem.DrawData;
			if(_List.DrawData.TextGap == Padding.Empty) 
				_List.DrawData.TextGap = new Padding(2);
			
			// The item spans the list's width minus the list's horizontal constraints.
			thisItem.Width = _List.Width - (_List.DrawData.Constrains).Horizontal;
			Rectangle rOld = drawData.Rect;
			TRectUsial rUse = new TRectUsial(rOld);

			Padding pad = drawData.Constrains;

			TDrawRouting.DrawBackground(e.Graphics, drawData);
			drawData.AlignText = StringAlignment.Center;
						
			drawData.TextSTART = ((TMeasure)((IAPDragItem)this).Data).DisplayName;
            // The header is drawn centred and trimmed with an ellipsis inside a rectangle one
            // header line tall.
            rUse.Bottom = rUse.Top + drawData.MinSize.Height;
			drawData.StringFormat.Trimming |= StringTrimming.EllipsisCharacter;

			drawData.Rect = rUse.ToRectangle;

			TDrawRouting.DrawTextImage(e.Graphics, drawData);
			
			TGradientColor gg = GridChart.ChartsInternalGrid.ColorsPool.GetGradientColor(
				((IAPDragItem)this).Data as TMeasure, GridChart.OLAPChartSettings.Chart.PaletteKindGradient);
	 		rUse = new TRectUsial(rOld);
			// The stack starts right under the header line, offset left by the list's left
			// constraint. That Left and Top are what OnMouseMove uses for hit-testing.
			rUse.Top += drawData.MinSize.Height - pad.Top;
			drawData.ResetChanges();
			rUse.Left += _List.DrawData.Constrains.Left;

			// The transform is translated so the stack draws at its own origin, then the saved
			// transform is restored.
			System.Drawing.Drawing2D.Matrix m = e.Graphics.Transform;
			e.Graphics.TranslateTransform(rUse.Left, rUse.Top);

			_GradientColorStack.Left = rUse.Left;
			_GradientColorStack.Top = rUse.Top;

			rUse.Right = drawData.Rect.Right - pad.Horizontal;


            _GradientColorStack.Draw(e.Graphics, rUse.Width);

			e.Graphics.ResetTransform();

			e.Graphics.Transform = m;
						
			// The alignment and rectangle changed above are put back so later drawing sees the
			// original draw data.
			drawData.AlignText = StringAlignment.Near;
			drawData.Rect = rOld;
		}
	
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);


			int dataStart = (_DrawData.Rect.Right + _DrawData.Rect.Left)/2;
			bool nearMiddle = TCommon.InLine(e.X, dataStart - _DrawData.Rect.Width/3, dataStart + _DrawData.Rect.Width/3) ;

			TDrawDataAdvanced current = GridChart.ChartsInternalGrid.Manager.FocusedContainer as TDrawDataAdvanced;
			TGradientColor gg = GridChart.ChartsInternalGrid.VM_AxisLayout.SelectedBackColor.Model;

			TChartAxis axisd = null;
			if (OLAPToVM_AxisConverter.GetChartCellSet(GridChart).ColorAxisDescriptor != null)
				axisd = OLAPToVM_AxisConverter.GetChartCellSet(GridChart).ColorAxisDescriptor.AxisData;

			if ((axisd.Min != double.MinValue) &&(axisd.Max != double.MinValue)
				&& (axisd.Min != double.MaxValue) && (axisd.Max != double.MaxValue))
				switch (e.Clicks)
				{
					case 2: //appearance editor show
						if (e.Button != MouseButtons.Left)
							break;
						TGradientEditorForm gradEditor = new TGradientEditorForm(gg, 
							GetFormatted(axisd.Min), GetFormatted(axisd.Max), 
							axisd.Min, axisd.Max, _List.Grid);

						gradEditor.OnPreview += new EventHandler(GradientEditor_OnPreview);

						if (gradEditor.ShowDialog() != DialogResult.OK)
						{
							// The preview handler has already applied changes live, so Cancel
							// puts back the gradient that was selected before the dialog.
							if (GridChart.ChartsInternalGrid.VM_AxisLayout.SelectedBackColor.Model != gg)
								UpDate(gg);
							break;
						}

						// On OK the edited gradient is applied; on Cancel the original is restored
						// above.
						UpDate(gradEditor.ReturnGradient);
						break;

					case 1:
						if ((e.Button == MouseButtons.Right) && (current != null))
						{
							if (gg.GradientType == TGradientType.Continuous)
							{
								// Subtracting one removes the blank entry's offset, so the index
								// picks the colour at the start of the focused range.
								int index = this._GradientColorStack._drawdatas.IndexOf(current) - 1;
								Color tmp = gg.Colors[index];

								tmp = DialogAll.ShowDialog(tmp);

								if (gg.Colors[index] != tmp)
								{
									// The colour axis's gradient is changed in place before being written
									// back.
									gg.Colors[index] = tmp;
									UpDate(gg);
								}
							}
						}
						break;
				}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void UpDate(TGradientColor GradientColor)
		{
			// The gradient is wrapped in a new view-model each time, so the layout's Model becomes
			// the passed gradient.
			GridChart.ChartsInternalGrid.VM_AxisLayout.SelectedBackColor = new VM_ColorGradient(GradientColor);

			GridChart.ChartsInternalGrid.RefreshAllCharts(true);

			IAPContainer lastChanger = this;
			// The width is saved before the draw data is dropped and the dock settings are
			// resized, and then restored afterwards.
			int tmpWidth = lastChanger.Width;
			_DrawData = null;
			OLAPToVM_AxisConverter.GetDockModificatorsSettings(GridChart).PerformResize();
			lastChanger.Width = tmpWidth;
			_List.Invalidate();
			_List.Refresh();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void GradientEditor_OnPreview(object sender, EventArgs e)
		{
			IAPDragItem item = this;

			// Called on each preview from the editor, so changes apply live while the dialog is
			// open.
			if (item != null)
				UpDate((sender as TGradientEditorForm).ReturnGradient);
		}

        #endregion;
    }
}
