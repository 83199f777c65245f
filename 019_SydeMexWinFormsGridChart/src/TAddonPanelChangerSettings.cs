/*
 * Holds the chart-modifier legend panel for one addon type (colour, shape, size or details) and
 * fills it with settings items from the grid's current layout and cell set. Grid events drive it:
 * loading a layout always rebuilds the items, and data and refresh events rebuild and re-lay out
 * only while the grid is not mid-update. DoLoadItems clears the panel, hides it, and shows it
 * again only when at least one item is added. Member items are created per hierarchy member, while
 * a measure on the colour or size axis gets a gradient item or a set of value-range rows. A left
 * click on a colour member opens a colour dialog and stores the result in the chart's colour pool.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using SydeMex.Common;

using SydeMex.WinForms.Docking;

using SydeMex.CommonChart;
using SydeMex.WinForms;

namespace SydeMex.WinForms.GridChart
{
    internal class TAddonPanelChangerSettings : TAddonPlaceBox
    {
        /// <summary>
        /// Returns null when the panel is not hosted directly in a TAPSIMLEListAddons.
        /// </summary>
        public TAPSIMLEListAddons ParentList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                TAPSIMLEListAddons tmp = this.Parent as TAPSIMLEListAddons;
                return tmp;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TAddonPanelChangerSettings(TAddonType AAddonType, TPivotPanelType AChanger)
            : base(AAddonType, AChanger)
        {
            this.AllowDrop = false;

            // The panel always registers as a chart modificator, whatever panel type is passed in.
            Init(TPivotPanelType.ChartModificator, AChanger);
        }

        /// <summary>
        /// Lets callers run the base grid-event handling without the reloading done by the override
        /// below.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Grid_OnGridEventInner(object Sender, TGridEventArgs e)
        {
            base.Grid_OnGridEvent(Sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Grid_OnGridEvent(object Sender, TGridEventArgs e)
        {
            switch (e.EventType)
            {
                case TGridEventType.LoadLayout:
                    // A new layout always rebuilds the items, even during a grid update.
                    DoLoadItems();
                    break;
                case TGridEventType.LoadCellSet:
                case TGridEventType.BindingSourceChanged:
	                case TGridEventType.RefreshAll:
	                case TGridEventType.RefreshHide:
                    // During a grid update, data and refresh events are ignored here. BeginUpdate
                    // and EndUpdate do no reload of their own.
                    if (!Grid.IsUpdating)
                    {
                        DoLoadItems();
                        RefreshLaoyut();
                    }
                    break;
                case TGridEventType.BeginUpdate:
                    break;
                case TGridEventType.EndUpdate:
                    break;
            }
            // In design mode every event flags the panel for relayout.
            if (this.DesignMode)
                NeedToReLayout = true;
            // The base handler runs after the panel's own handling for every event type.
            base.Grid_OnGridEvent(Sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DoLoadItems()
        {
            Clear();

            // The panel stays hidden unless a branch below adds an item or explicitly shows it.
            this.Visible = false;

            // Items are added between BeginLayout and EndLayout, so the layout is recalculated
            // once at the end.
            BeginLayout();

            switch (this.AddonType)
            {
                case TAddonType.Color:
	                    if (Grid.FLayout != null)
	                    {
	                        // The colour axis holds either a hierarchy or a measure. A hierarchy
	                        // gives one colour item per colour chart member, and a measure gives a
	                        // single gradient item from CreateItem.
	                        THierarchy fHier = Grid.FLayout.fColorAxisItem as THierarchy;

	                        if (fHier != null)
	                        {
	                            foreach (TMember s in this.GridChart.CellSet.ColorChartMembers)
	                            {
	                                Add(this.CreateItem(s));

	                                if (this.Visible == false)
	                                    this.Visible = true;
	                            }

	                        }

	                        TMeasure fMes = Grid.FLayout.fColorAxisItem as TMeasure;

	                        if (fMes != null)
	                        {
	                            Add(this.CreateItem(fMes));
	                            this.Visible = true;
	                        }

	                        if ((fHier == null) && (fMes == null))
	                            this.Visible = false;
	                    }
	                    else
	                        this.Visible = false;

	                break;
                case TAddonType.Shape:
					if (Grid.FLayout != null)
                    {
	                    THierarchy fHier = Grid.FLayout.fShapeAxisItem as THierarchy;

	                    if (fHier != null)
	                    {
		                    // Markers are set up for all shape members before their items are
		                    // created.
		                    this.GridChart.ChartsInternalGrid.ColorsPool.InitMarker(this.GridChart.CellSet.ShapeChartMembers);

		                    foreach (TMember s in this.GridChart.CellSet.ShapeChartMembers)
		                    {
			                    TDrawDataChangeAbleAdvanced a;

			                    // Items take the list's modificator settings when set; otherwise
			                    // they fall back to the grid's general ModificatozalreLin
			                    // appearance.
			                    if (ParentList.SettingsModificatorSettings != null)
				                    a = new TDrawDataChangeAbleAdvanced(ParentList.SettingsModificatorSettings);
			                    else
				                    a = new TDrawDataChangeAbleAdvanced(
					                    this.Grid.OLAPPivotAppearanceGeneral[TPivotElement.ModificatozalreLin]);
								TAPSIMPLEListItem addon = new TAPSIMPLEAddonSettingsShape(this, a, s);

			                    Add(addon);

			                    if (Visible == false)
				                    Visible = true;
		                    }
	                    }

	                    if (fHier == null)
		                    Visible = false;

                    }
                    else
                        this.Visible = false;

	                break;
                case TAddonType.Size:

	                    {
	                        // Size items come from the cell set's size members whenever a cell set
	                        // exists, even if the size axis holds no hierarchy.
	                        THierarchy fHier = Grid.FLayout == null ? null : Grid.FLayout.fSizeAxisItem as THierarchy;

	                        IList<TMember> MembersLocal = null;
	                        if (Grid.CellSet != null)
	                            MembersLocal = this.GridChart.CellSet.SizeChartMembers;

	                        if (MembersLocal != null)
	                        {
		                        // Multipliers are set up for all size members before their items
		                        // are created.
		                        this.GridChart.ChartsInternalGrid.ColorsPool.InitMultiply(MembersLocal);
	                            foreach (TMember s in MembersLocal)
	                            {
	                                TDrawDataChangeAbleAdvanced a;

	                                if (ParentList.SettingsModificatorSettings != null)
	                                    a = new TDrawDataChangeAbleAdvanced(ParentList.SettingsModificatorSettings);
	                                else
	                                    a = new TDrawDataChangeAbleAdvanced(
	                                        this.Grid.OLAPPivotAppearanceGeneral[TPivotElement.ModificatozalreLin]);

	                                TAPSIMPLEListItem addon = new TAPSIMPLEAddonSettingsSize(this, a, s);

	                                Add(addon);

	                                if (this.Visible == false)
	                                    this.Visible = true;
	                            }
	                        }


	                        // A measure on the size axis is shown as rows of value ranges.
	                        TMeasure fMes = Grid.FLayout == null ? null : Grid.FLayout.fSizeAxisItem as TMeasure;

	                        if (fMes != null)
	                        {
	                            {
	                                {
	                                    {
	                                        {
							                    TDrawDataChangeAbleAdvanced a;

							                    a = new TDrawDataChangeAbleAdvanced(
								                    this.Grid.OLAPPivotAppearanceGeneral[TPivotElement.ModificatozalreLin]);

	                                            TAPSIMPLEListItem addon = new TAPSIMPLEAddonSettingsSize(this, a, fMes);
	                                            int countRange = this.GridChart.OLAPChartSettings.ModifiersSettings.CountRange;

	                                            TChartAxis axisd = this.GridChart.CellSet.SizeAxisDescriptor.AxisData;
												TValues Values = new TValues();
												Values.LoadFrom(axisd);
	                                            TPlotAxisInitiator axis = null;
				                                // Five ranges are requested for the axis here.
				                                countRange = 5;
                                                // An axis with invalid values falls back to a 0 to 1
                                                // axis with a count of 2.
                                                if (Values.IsInvalide)
                                                    axis = new TPlotAxisInitiator(0, 1, 2);
                                                else
                                                    axis = new TPlotAxisInitiator(axisd.Min, axisd.Max, countRange);

				                                axis.InitAccuracyCount(countRange);

	                                            // The axis yields Count + 1 rows: the first and last
	                                            // are bounded by Min and Max, and each inner row
	                                            // spans half a step either side of its value. If the
	                                            // axis ends with Min 0, Max 100 and Count 5, the
	                                            // step is 20 and the rows are 0-10, 10-30, 30-50,
	                                            // 50-70, 70-90 and 90-100.
	                                            double dScale = (axis.Max - axis.Min) / axis.Count;
	                                            double valuePrev;
	                                            double dValueCurrent;
	                                            double dStart = axis.Min;
	                                            dValueCurrent = dStart;
	                                            valuePrev = dStart;


	                                            for (int i = 0; i <= axis.Count; i++)
	                                            {
		                                            // Rounding the running value stops floating-point
		                                            // error from adding up over the repeated steps.
		                                            dValueCurrent = Math.Round(dValueCurrent, 10);
		                                            if (ParentList.SettingsModificatorSettings != null)
			                                            a = new TDrawDataChangeAbleAdvanced(ParentList.SettingsModificatorSettings);
		                                            else
			                                            a = new TDrawDataChangeAbleAdvanced(
				                                            this.Grid.OLAPPivotAppearanceGeneral[TPivotElement.ModificatozalreLin]);
		                                            addon = new TAPSIMPLEAddonSettingsSize(this, a, fMes);

                                                    valuePrev = i == 0 ? axis.Min : dValueCurrent - dScale / 2;
                                                    double tmpMax = i == axis.Count ? axis.Max : dValueCurrent + dScale / 2;

				                                    // Rounding removes float noise from the labels; for
				                                    // example, 0.30000000000000004 becomes 0.3.
				                                    valuePrev = Math.Round(valuePrev * 10, 10) / 10;
				                                    tmpMax = Math.Round(tmpMax * 10, 10) / 10;

				                                    ((IAPContainer)addon).DrawData.TextSTART = String.Format("{0}-{1}", valuePrev, tmpMax);

				                                    Add(addon);
													dValueCurrent += dScale;
	                                            }

	                                            this.Visible = true;


	                                            // After the rows are added, the ancestor four levels
	                                            // up is re-laid out so the container resizes to fit
	                                            // them.
	                                            if (this.Parent != null && this.Parent.Parent != null
		                                            && this.Parent.Parent.Parent != null && this.Parent.Parent.Parent.Parent != null)
		                                            this.Parent.Parent.Parent.Parent.PerformLayout();
	                                        }
	                                    }
	                                }
	                            }
	                        }

	                        if (fHier == null && fMes == null)
	                            this.Visible = false;


	                    }

	                break;
							
                case TAddonType.Details:
                    this.Visible = false;
                    break;
                default:
                    // An addon type not listed above is rejected with an exception.
                    throw new Exception("Unexpected TAddonType value!");
            }

            base.EndLayout();

	        // The grandparent is re-laid out so the panel's new visibility and size are taken into
	        // account.
	        if ((this.Parent != null) && (this.Parent.Parent != null))
				this.Parent.Parent.PerformLayout(); 

            NeedToReLayout = true;
        }

	    [MethodImpl(MethodImplOptions.NoInlining)]
	    private TAPSIMPLEListItem CreateItem(IDescriptionable arg)
	    {
		    // Returns a colour item for a member and a gradient item for a measure. Any other
		    // argument gives null.
		    TAPSIMPLEListItem addon = null;
		    TMember s = arg as TMember;
			if (s != null)
	        {
	            TDrawDataChangeAbleAdvanced a;
	            
	                if (ParentList.SettingsModificatorSettings != null)
	                    a = new TDrawDataChangeAbleAdvanced(ParentList.SettingsModificatorSettings);
	                else
	                    a = new TDrawDataChangeAbleAdvanced(
	                        this.Grid.OLAPPivotAppearanceGeneral[TPivotElement.ModificatozalreLin]);

					addon = new TAPSIMPLEAddonSettingsColor(this, a, s);
	        }
	        TMeasure ss = arg as TMeasure;
	        if (ss != null)
	        {
	            TDrawDataChangeAbleAdvanced a;
	             
	                if (ParentList.SettingsModificatorSettings != null)
	                    a = new TDrawDataChangeAbleAdvanced(ParentList.SettingsModificatorSettings);
	                else
	                    a = new TDrawDataChangeAbleAdvanced(
	                        this.Grid.OLAPPivotAppearanceGeneral[TPivotElement.ModificatozalreLin]);

					addon = new TAPSIMPLEAddonSettingsGradient(this, a, ss);
	        }
		    return addon;
	    }

	    [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ReLayout()
        {
            // The panel always stacks its items from the top down.
            ReLayoutToBottom();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ReLayoutToBottom()
        {
            base.ReLayoutToBottom();

            if (this.DrawData != null)
            {
                // The text gap is cleared, and the vertical constraints are added to the minimum
                // height with a zero width. That size then becomes the recommended size.
                DrawData.TextGap = System.Windows.Forms.Padding.Empty;
                MinSize = new Size(0, MinSize.Height + DrawData.Constrains.Vertical);
            }

            RecomendedSize = MinSize;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);

            // Only left clicks on a current item in a colour panel are handled.
            if (e.Button == MouseButtons.Left && Current != null)
            {
                switch(AddonType)
                {
                    case TAddonType.Color:
                        TMember memToMod = ((IAPDragItem)(Current)).Data as TMember;
                        if(memToMod != null)
                        {
                            TColorsPool chartPool = this.GridChart.ChartsInternalGrid.ColorsPool;
                            // The colour shown in the dialog is the member's current colour from
                            // the pool for the chart's palette type. Whatever colour the dialog
                            // leaves in cc is stored back for that member.
                            Color cc = chartPool.GetColor(memToMod, this.GridChart.OLAPChartSettings.Chart.PaletteType);
                            DialogAll.ShowDialog(ref cc);
                            chartPool.SetColor(memToMod, cc);

                            this.Invalidate();
                        }
                        break;
                }
            }


        }
       
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override ContextMenuStrip FillContextMenu(IAPContainer AItem)
		{
			TOLAPPivotManagerChart pp = Manager as TOLAPPivotManagerChart;

			ContextMenuStrip Menu = Grid.InstanceFabrica.GetContextMenu();

			IAPDragItem drag = Current as IAPDragItem;

			// When no draggable item is current, the menu from the grid's instance factory is
			// returned without extra entries.
			if (drag == null)
				return Menu;

			// The chart manager fills the menu for the current item and its data.
			pp.FillContextMenuForChangerSettings(drag, Menu, drag.Data);

			return Menu;


		}
    }
}
