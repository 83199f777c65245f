/*
 * Turns drag-and-drop gestures between a chart's pivot panels (columns, rows, tree, grid, series
 * lists and the color, size, shape and details changers) into pivoting calls on the chart held in
 * Grid. The DragOver methods only decide e.Effect: they start from the base class result or from
 * None and raise it to Copy or Move, always masked by e.AllowedEffect. The DragDrop methods then
 * make the matching Pivoting, PivotingOut or Pivoting_Inner call. Dragged data is resolved through
 * TDragDroper.GetFromData, PivotManager.TryConvertToMeasure or the current item of a
 * TAPSIMPLEListSeries. Changes made of several steps are wrapped in Grid.BeginUpdate/EndUpdate or
 * docker.List.BeginLayout/EndLayout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.CommonChart;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
	/// <summary>
	/// TOLAPDragDroperChart - drag-drop implementation
	/// </summary>
	internal class TOLAPDragDroperChart : TDragDroper<TOLAPChartbase>
	{
		/// <summary>
		/// TOLAPDragDroperChart
		/// </summary>
		/// <param name="AGrid">A pivot grid</param>
		public TOLAPDragDroperChart(TOLAPChartbase AGrid) : base(AGrid)
		{
		}

	
		/// <summary>
		/// RemoveMeasure
		/// </summary>
		/// <param name="p">Measure</param>
		public override void RemoveMeasure(object p, TPivotPanelType APivotPanelType)
		{
			// p may be a measure or a hierarchy; h is passed by reference so GetFromData can set
			// it from p when the plain cast gives null.
			TMeasure mea = p as TMeasure;
			THierarchy h = p as THierarchy;
			TDragDroper.GetFromData(p, ref h);

			// Returning here, before BeginUpdate, keeps every BeginUpdate paired with its
			// EndUpdate.
			if ((mea == null) && (h == null))
				return;

			// in an update, whose end rebuilds the charts (the chart's cell set alone tells nothing)
			Grid.BeginUpdate();
			// The panel type is converted to a layout area, so PivotingOut knows which area to
			// take the item out of.
			if (mea != null)
				Grid.PivotingOut(mea, TCommonWF.ConvertTo(APivotPanelType));
			if (h != null)
				Grid.PivotingOut(h, TCommonWF.ConvertTo(APivotPanelType));
			Grid.EndUpdate();
		}

		protected internal override void InsertDataBefor(object AData, object ADestination, 
			TLayoutArea ALayoutArea, TLayoutArea from)
		{
			THierarchy hierarchy = AData as THierarchy;

			THierarchy destination = ADestination as THierarchy;

			// Both the dragged item and the drop target must resolve to hierarchies, or the drop
			// is ignored.
			TDragDroper.GetFromData(AData, ref hierarchy);
			TDragDroper.GetFromData(ADestination, ref destination);

			if ((hierarchy == null) || (destination == null))
				return;

			// The new hierarchy goes to the destination's index in the area. Math.Max turns a
			// negative index into 0, the front; for example, index 3 becomes byte 3 and -1 becomes
			// 0. Convert.ToByte throws OverflowException for an index above 255.
			Grid.Pivoting(hierarchy, ALayoutArea, Convert.ToByte(Math.Max(0, IndexHier(destination, ALayoutArea))), from);
		}

		protected internal override void InsertHierarchyTo(object AData, TLayoutArea ALayoutArea, TLayoutArea from)
		{
			THierarchy hierarchy = AData as THierarchy;
			TLevel level = AData as TLevel;

			// Levels are placed with Pivoting_Inner and hierarchies with Pivoting. Hierarchies get
			// the fixed position 999 rather than an index taken from a destination.
			if (level != null)
				Grid.Pivoting_Inner(level, ALayoutArea);

			if (hierarchy != null)
				Grid.Pivoting(hierarchy, ALayoutArea, 999, from);
		}

		protected internal override void RemoveHierarhy(object AData, TPivotPanelType APivotPanelType)
		{
			THierarchy hierarchy = AData as THierarchy;

			TDragDroper.GetFromData(AData, ref hierarchy);

			if (hierarchy == null)
				return;
			
			Grid.PivotingOut(hierarchy, TCommonWF.ConvertTo(APivotPanelType));
		}

		/// <summary>
		/// DragDropGrid
		/// </summary>
		/// <param name="e">event</param>
		public override void DragDropGrid(TEventPivotingArgs e)
		{
			// area is the layout area of the panel the drag started from; the measure pivots below
			// pass it as the source area.
			TLayoutArea area = TCommonWF.ConvertTo(e.Source.PivotPanelType);

			TPivotPanelType dest = e.Source.PivotPanelType;

			switch (dest)
			{
				case TPivotPanelType.pptCol :
				case TPivotPanelType.pptRow :
				case TPivotPanelType.pptSeries :
				case TPivotPanelType.pptTree :

					TMeasureGroup measureGroup = e.DragDataDestination as TMeasureGroup;

					TMeasure measureFrom = e.DataFrom as TMeasure;

                    // A dragged hierarchy that is not a measure is placed last: on the column axis
                    // when it is a date hierarchy, otherwise on the row axis.
                    if (measureFrom == null)// it is's not measure
                    {
                        THierarchy hdata = e.DataFrom as THierarchy;
                        if (hdata != null)
                        {
                            if (hdata.IsDate)//isdate-> place to column axises
                                Grid.PivotingLast(hdata, TLayoutArea.laColumn);
                            else//else place to row axises
                                Grid.PivotingLast(hdata, TLayoutArea.laRow);
                        }
                    }


					// A measure dropped onto a measure group it is not yet in is pivoted into that
					// group on the row area.
					if ( (measureGroup != null) && (measureFrom != null) && !measureGroup.Contains(measureFrom))
					{
						Grid.Pivoting(measureFrom, TLayoutArea.laRow, measureGroup, area);
					} 
					// This runs for every dragged measure, whether or not the group step above
					// ran, and pivots it into rows with no group.
					if (measureFrom != null)
						Grid.Pivoting(measureFrom, TLayoutArea.laRow, null, area);
					break;
			}

		}

		/// <summary>
		/// The internal chart grid's settings pool; GetMeasureGroup and AddToListSeriesFromMeasure
		/// use it to map a measure to its measure group.
		/// </summary>
		public TChartSettingsPool Pool
		{
			get { return Grid.ChartsInternalGrid.SettingsPool; }
		}

		/// <summary>
		/// DragDropMeasure
		/// </summary>
		/// <param name="e"></param>
		public override void DragDropMeasure(TEventPivotingArgs e)
        {
            // The first switch filters on the source panel. A series source only sets Copy, when
            // the series has a current measure, and returns without pivoting. Column, list-series,
            // tree and changer sources go on to the destination switch; any other source returns.
            TPivotPanelType dest = e.Source.PivotPanelType;
            switch (dest)
            {
		        case TPivotPanelType.pptSeries:

                    if (GetMeasureFromSeries(e.Source) != null)
                        e.Effect = DragDropEffects.Copy & e.AllowedEffect;

                    return;

                case TPivotPanelType.pptCol:
				case TPivotPanelType.pptListSeries :
				case TPivotPanelType.pptTree :
                case TPivotPanelType.pptChangerColor:
                case TPivotPanelType.pptChangerSize:
                    break;

                default:
                    return;
            }

            dest = e.Destination.PivotPanelType;

            switch (dest)
            {
                case TPivotPanelType.pptListSeries:
                    AddToListSeriesFromMeasure(e, TDragDroper.GetArea(e));
				    return;

                // add new list series
                case TPivotPanelType.pptListListSeries:
                case TPivotPanelType.pptNewListSeries:

                    // The measure comes from the drag data, or else from the current item of the
                    // source series list.
                    TMeasure measureFrom = e.DataFrom as TMeasure;

                    if (measureFrom == null)
                    {
                        measureFrom = GetMeasureFromSeries(e.Source);
                    }

                    if (measureFrom != null)
                    {
                        // The cell set is rebuilt inside the update, before EndUpdate, so the new
                        // series is in it.
                        this.Grid.BeginUpdate();

                        this.Grid.Pivoting(measureFrom, TLayoutArea.laRow, null, TDragDroper.GetArea(e));
                        this.Grid.CellSet.Rebuild();

                        this.Grid.EndUpdate();
                    }

                    break;
			}
		}

        /// <summary>
        /// GetMeasureFromSeries
        /// </summary>
        /// <param name="a"></param>
        /// <returns></returns>
        private TMeasure GetMeasureFromSeries(IPivotPanel a)
        {
            // Returns null unless the panel holds a series list with a current item; that item's
            // Data is returned only if it is a TMeasure.
            TAPSIMPLEListSeries list = a.Data as TAPSIMPLEListSeries;
            if (list != null)
            {
                if (list.Current != null)
                {
                    IAPDragItem drag = list.Current as IAPDragItem;
                    TMeasure m = drag.Data as TMeasure;
                    return m;
                }
            }
            return null;
        }

		/// <summary>
		/// AddMeasureToChanger
		/// </summary>
		/// <param name="GridArea">Pivot panel</param>
		/// <param name="ADataFrom">Source data</param>
		private void AddMeasureToChanger(TPivotPanelType GridArea, TMeasure ADataFrom)
		{
		}

		private void AddToListSeriesFromMeasure(TEventPivotingArgs a, TLayoutArea area)
		{
            // The first measure of the destination list stands for the whole list. The pool maps
            // it to its measure group, and the dragged measure is pivoted into that group; an
            // exception is thrown when the measure has no group.
            TMeasure from = a.DataFrom as TMeasure; 
            TMeasure dest = ((a.Destination.Data as TAPSIMPLEListSeries)).Data[0];
                       
            TMeasureGroup groupMearures = Pool.ConvertToMeasureGroup(dest);

            if (groupMearures != null)
                Grid.Pivoting(from, TLayoutArea.laRow, groupMearures, area);
            else
                throw new Exception("measuregroup == null");
		}

        /// <summary>
        /// InsertMeasureTo
        /// </summary>
        /// <param name="AData">Measure</param>
        /// <param name="ALayoutArea">Layout area</param>
        protected internal override void InsertMeasureTo(object AData, TLayoutArea ALayoutArea, TLayoutArea from)
        {
            // In chart cell-set mode the measure goes through Pivoting with no group and with the
            // source area; in any other mode Pivoting_Inner places it in the area without a
            // source.
            if (Grid.CellsetMode == TCellsetMode.cmChart)
                Grid.Pivoting(Grid.PivotManager.TryConvertToMeasure(AData), ALayoutArea, null, from);
            else
                Grid.Pivoting_Inner(Grid.PivotManager.TryConvertToMeasure(AData), ALayoutArea);
        }

        /// <summary>
        /// InsertMeasureTo
        /// </summary>
        /// <param name="a">Drag event</param>
        /// <param name="ALayoutArea">Layout area</param>
        /// <param name="from"></param>
		private void InsertMeasureToIndex(TEventPivotingArgs a, TLayoutArea ALayoutArea, TLayoutArea from)
		{
			// The dragged object is passed on unconverted; InsertMeasureTo converts it with
			// TryConvertToMeasure.
			object measureFrom= a.DataFrom;
			InsertMeasureTo(measureFrom, ALayoutArea, from);
		}


		/// <summary>
		/// DragDropTree
		/// </summary>
		/// <param name="e">A drag-drop event</param>
		public override void DragDropTree(TEventPivotingArgs e)
		{
			// After the base handling, an item dragged from a measure, series or changer panel
			// onto the tree is taken out of that panel. Both removers are called because the item
			// may be a measure or a hierarchy; each one returns early when its casts fail.
			base.DragDropTree(e);
			TPivotPanelType dest = e.Source.PivotPanelType;

			switch (dest)
			{
				case TPivotPanelType.pptMeasure :													//	Measure ->
				case TPivotPanelType.pptSeries :
				case TPivotPanelType.pptChangerColor :
				case TPivotPanelType.pptChangerSize :
				case TPivotPanelType.pptChangerShape :
				case TPivotPanelType.pptChangerDetails :
					
					RemoveMeasure(e.DataFrom, e.Source.PivotPanelType);
					RemoveHierarhy(e.DataFrom, e.Source.PivotPanelType);

					break;
				case TPivotPanelType.pptListSeries :
                    #region--list mearusres--
                    // Dropping a whole series list on the tree removes each of its measures. The
                    // loop enumerates a copy in a new TMeasureGroup rather than list.Data itself,
                    // and the outer update wraps the nested updates that RemoveMeasure opens.
                    TAPSIMPLEListSeries list = (e.Source.Data as TAPSIMPLEListSeries);
					
					if ((list != null) && (list.Data != null))
					{
						Grid.BeginUpdate();

						TMeasureGroup measureGroup = new TMeasureGroup();
						measureGroup.AddRange(list.Data);

						foreach (TMeasure m in measureGroup)
						    RemoveMeasure(m, e.Source.PivotPanelType);

						Grid.CellSet.Rebuild();
						Grid.EndUpdate();
					} 

					// A single measure dragged from the list is removed as well, after the
					// whole-list case above.
					TMeasure mea = e.DataFrom as TMeasure;
					if (mea != null)
						RemoveMeasure(mea, e.Source.PivotPanelType);

					break;

                    #endregion
			}
		}


		/// <summary>
		/// Drag over changer
		/// </summary>
		/// <param name="e">Drag event</param>
		public void DragOverChanger(TEventPivotingArgs e)
		{

            // The effect starts at None and only the cases accepted below raise it. A drop onto
            // the item's own data, or one with no destination panel, leaves it at None.
            e.Effect = DragDropEffects.None;

            if (e.DataFrom == e.DragDataDestination)
                return;

            if (e.Destination == null)
                return;

			object mea = Grid.PivotManager.TryConvertToMeasure(e.DataFrom);
			TPivotPanelType source = e.Source.PivotPanelType;

			switch (source) 
			{
				case TPivotPanelType.pptCol :				//	 Row area/Col area/Page area/Measure -> 
				case TPivotPanelType.pptRow :
				case TPivotPanelType.pptPage :
				case TPivotPanelType.pptMeasure :
				case TPivotPanelType.pptListSeries :
				case TPivotPanelType.pptTree :
				case TPivotPanelType.pptChangerColor :
				case TPivotPanelType.pptChangerSize :
				case TPivotPanelType.pptChangerShape :
				case TPivotPanelType.pptChangerDetails :
				case TPivotPanelType.pptChangerColorFore :
                    // The destination must be a changer box. Color, ColorFore and Size accept
                    // measures, hierarchies or levels; Details and Shape accept only hierarchies
                    // or levels; any other addon type throws. A destination that is not a changer
                    // leaves the effect at None.
                    TAddonPlaceBoxChanger addonPlaceColor = e.Destination.Data as TAddonPlaceBoxChanger;
                    if (addonPlaceColor != null)
                    {
                        switch (addonPlaceColor.AddonType)
                        {
                            case TAddonType.ColorFore:
                            case TAddonType.Color:
                            case TAddonType.Size:

                                if (TDragDroper.ItsMeasure(mea) || TDragDroper.ItsHierOrLevel(e.DataFrom))
						            e.Effect = DragDropEffects.Copy & e.AllowedEffect;

						        return;

                            case TAddonType.Details:
						    case TAddonType.Shape:

								if ( TDragDroper.ItsHierOrLevel(e.DataFrom) )
						            e.Effect = DragDropEffects.Copy & e.AllowedEffect;

						        return;

                            default: 
                                throw new Exception("Unexpected TAddonType value!");
                        }
                    } else break;

				default :
					// None & AllowedEffect is always None, so every other source panel refuses the
					// drop.
					e.Effect = DragDropEffects.None & e.AllowedEffect;
					break;
			}
		}

		/// <summary>
		/// DragDropChanger
		/// </summary>
		/// <param name="e">Drag event</param>
		public void DragDropChanger(TEventPivotingArgs e)
		{
			TMeasure mea = Grid.PivotManager.TryConvertToMeasure(e.DataFrom);
			TPivotPanelType source = e.Source.PivotPanelType;

			switch (source) 
			{
				case TPivotPanelType.pptCol :				//	 Row area/Col area/Page area/Measure -> 
				case TPivotPanelType.pptRow :
				case TPivotPanelType.pptPage :
				case TPivotPanelType.pptMeasure :
				case TPivotPanelType.pptListSeries :
				case TPivotPanelType.pptTree :
				case TPivotPanelType.pptChangerColor :
				case TPivotPanelType.pptChangerSize :
				case TPivotPanelType.pptChangerShape :
				case TPivotPanelType.pptChangerDetails :
				case TPivotPanelType.pptChangerColorFore :
                    
					TOLAPChartbase grid = this.Grid;
					if (grid != null)
					{
                        // Both helpers are read from the grid. All changer insertions below run
                        // between BeginLayout and EndLayout on the dock modificator's list.
                        TDockModificator docker = OLAPToVM_AxisConverter.GetDockModificator(this.Grid);
                        TOLAPPivotManagerChart pManager = OLAPToVM_AxisConverter.GetPivotManagerChart(this.Grid);

						docker.List.BeginLayout();

                        TAddonPlaceBoxChanger addonPlaceColor = e.Destination.Data as TAddonPlaceBoxChanger;
					    
                        //hier
						if (TDragDroper.ItsHierOrLevel(e.DataFrom) && addonPlaceColor != null)
						{
                            switch (addonPlaceColor.AddonType)
                            {
                                case TAddonType.Color:
								    InsertHierarchyTo(e.DataFrom, TLayoutArea.laColor, TDragDroper.GetArea(e));
								    break;

                                case TAddonType.ColorFore:
                                    InsertHierarchyTo(e.DataFrom, TLayoutArea.laColorFore, TDragDroper.GetArea(e));
                                    break;

                                case TAddonType.Size:
								    InsertHierarchyTo(e.DataFrom, TLayoutArea.laSize, TDragDroper.GetArea(e));
								    break;

                                case TAddonType.Shape:
									if (!grid.ChartsInternalGrid.GetAllowedShape())
									{
										pManager.ChangePlotViewFor(null, TChartView.pvPoint);
									}
									InsertHierarchyTo(e.DataFrom, TLayoutArea.laShape, TDragDroper.GetArea(e));
								    break;

                                case TAddonType.Details:
								InsertHierarchyTo(e.DataFrom, TLayoutArea.laDetails, TDragDroper.GetArea(e));
								    break;
                            }
						}

						//mea
						if (TDragDroper.ItsMeasureOrMemberPointer(e.DataFrom) && addonPlaceColor != null)
						{
                            switch (addonPlaceColor.AddonType)
                            {
                                case TAddonType.Color:
								    InsertMeasureTo(mea, TLayoutArea.laColor, TDragDroper.GetArea(e));
								    break;

                                case TAddonType.ColorFore:
                                    InsertMeasureTo(mea, TLayoutArea.laColorFore, TDragDroper.GetArea(e));
								    break;
                            
                                case TAddonType.Size:
								    InsertMeasureTo(mea, TLayoutArea.laSize, TDragDroper.GetArea(e));
								    break;
                            }


						}

						docker.List.EndLayout();
					}
					
					break;
			}
		}

        /// <summary>
        /// DragOverTree
        /// </summary>
        /// <param name="e">event</param>
		public override void DragOverTree(TEventPivotingArgs e)
		{
			base.DragOverTree(e);

			object result; 
			
            TPivotPanelType tArea = e.Source.PivotPanelType;

            // Move is offered onto the tree for chart series or chart areas dragged from the
            // measure or series panels, and for non-empty series lists or measures dragged from a
            // series list.
            switch (tArea)
            {
				case TPivotPanelType.pptMeasure :
				case TPivotPanelType.pptSeries :
					result = e.DataFrom;

					if (result is TOLAPChartSeries)
						e.Effect = DragDropEffects.Move & e.AllowedEffect;

                    if (result is TChartArea)
                        e.Effect = DragDropEffects.Move & e.AllowedEffect;

					break;

				case TPivotPanelType.pptListSeries :
					TAPSIMPLEListSeries list = (e.Source.Data as TAPSIMPLEListSeries);
					if ((list != null) && (list.Data != null))
						e.Effect = DragDropEffects.Move & e.AllowedEffect;

					if (TDragDroper.ItsMeasureOrMemberPointer(e.DataFrom)) 
						e.Effect = DragDropEffects.Move & e.AllowedEffect;

				    break;
			}
		}


		/// <summary>
		/// DragOverCol
		/// </summary>
		/// <param name="e">Event</param>
		public override void DragOverCol (TEventPivotingArgs e)
		{
			base.DragOverCol(e);

			TPivotPanelType tArea = e.Source.PivotPanelType;

            switch (tArea)
            {
				case TPivotPanelType.pptSeries :
				case TPivotPanelType.pptListSeries :

					// From a series or a series list, Copy is offered when the source has a
					// current measure or the dragged data is a measure or member pointer.
					if (GetMeasureFromSeries(e.Source) != null)
						e.Effect = DragDropEffects.Copy & e.AllowedEffect;
					if (TDragDroper.ItsMeasureOrMemberPointer(e.DataFrom)) 
						e.Effect = DragDropEffects.Copy & e.AllowedEffect;

					break;

				case TPivotPanelType.pptChangerColor :
				case TPivotPanelType.pptChangerSize :
				case TPivotPanelType.pptChangerDetails :

					// From the color, size and details changers, measures, hierarchies and levels
					// may be copied back to the columns.
					if ((TDragDroper.ItsMeasure(e.DataFrom)) || (TDragDroper.ItsHierOrLevel(e.DataFrom)))
						e.Effect = DragDropEffects.Copy & e.AllowedEffect;
					break;

                case TPivotPanelType.pptCol:
                case TPivotPanelType.pptRow:
                case TPivotPanelType.pptTree :

					if (TDragDroper.ItsMeasureOrMemberPointer(e.DataFrom)) 
						e.Effect = DragDropEffects.Copy & e.AllowedEffect;

                    break;
			}
		}

		/// <summary>
		/// DragOverRow
		/// </summary>
		/// <param name="e">Event</param>
		public override void DragOverRow(TEventPivotingArgs e)
		{
			base.DragOverRow (e);
		}


		/// <summary>
		/// DragOverMeasure
		/// </summary>
		/// <param name="e">event</param>
		public override void DragOverMeasure (TEventPivotingArgs e)
		{
            base.DragOverMeasure(e);
            
			TPivotPanelType dest = e.Source.PivotPanelType;

            switch (dest)
            {
                case TPivotPanelType.pptCol:

					if (TDragDroper.ItsMeasureOrMemberPointer(e.DataFrom))
                        e.Effect = DragDropEffects.Copy & e.AllowedEffect;

                    break;

                case TPivotPanelType.pptSeries:
                case TPivotPanelType.pptListSeries:

                    // Dropping on the same data, or between two panels whose measures map to the
                    // same non-null measure group, keeps the effect set by the base method.
                    if (e.DataFrom == e.DragDataDestination)
                        return;

						TMeasureGroup measureGroup_DataFrom = GetMeasureGroup(e.Source);
						TMeasureGroup measureGroup_Destination = GetMeasureGroup(e.Destination);

						if ((measureGroup_DataFrom == measureGroup_Destination) && (measureGroup_DataFrom != null))
							return;

					// Otherwise the destination panel decides: a new series list, the columns, a
					// series or a series list accepts Copy.
					dest = e.Destination.PivotPanelType;

					switch (dest)
					{
						case TPivotPanelType.pptNewListSeries :
							e.Effect = DragDropEffects.Copy & e.AllowedEffect;
							return;

                        case TPivotPanelType.pptCol:

                        case TPivotPanelType.pptSeries:
                        case TPivotPanelType.pptListSeries :

							e.Effect = DragDropEffects.Copy & e.AllowedEffect;

							break;
					}

                    break;
                case TPivotPanelType.pptChangerColor:
                case TPivotPanelType.pptChangerSize:

					if (TDragDroper.ItsMeasureOrMemberPointer(e.DataFrom))
						e.Effect = DragDropEffects.Copy & e.AllowedEffect;

                    break;
            }
		}

		/// <summary>
		/// ItsMG
		/// </summary>
        /// <returns>True if AData is measure group</returns>
		public static bool ItsMG(object AData)
		{
			return AData is TMeasureGroup;
		}

		/// <summary>
		/// DragOverGrid
		/// </summary>
		/// <param name="e">Event</param>
		public override void DragOverGrid(TEventPivotingArgs e)
		{
			// The effect starts at None. With no destination object it becomes Copy before the
			// source is even checked, and a drop onto the same data stays None.
			e.Effect = DragDropEffects.None & e.AllowedEffect;
			if (e.DataFrom == e.DragDataDestination)
				return;

			if (e.DragDataDestination == null)
				e.Effect = DragDropEffects.Copy & e.AllowedEffect;


			switch (e.Source.PivotPanelType)
			{
				case TPivotPanelType.pptCol :
				case TPivotPanelType.pptRow :
				case TPivotPanelType.pptSeries :
				case TPivotPanelType.pptTree :

					// For these sources, Copy is set whenever measureGroup is null, by one of the
					// two checks below it. For a group, Copy is set only when the dragged measure
					// is not yet in it. For example, measure A dropped on the group {A, B} adds
					// nothing, so the effect stays as it was before the switch; a hierarchy always
					// gets Copy.
					TMeasureGroup measureGroup = e.DragDataDestination as TMeasureGroup;
					TMeasure measureDest = e.DragDataDestination as TMeasure;

					TMeasure measureFrom = e.DataFrom as TMeasure;

					if ((measureGroup != null) && (measureFrom != null) && !measureGroup.Contains(measureFrom))
						e.Effect = DragDropEffects.Copy & e.AllowedEffect;

                    if ((measureGroup == null) && (measureDest != null))
                        e.Effect = DragDropEffects.Copy & e.AllowedEffect;

					if ((measureGroup == null) && (measureDest == null))
						e.Effect = DragDropEffects.Copy & e.AllowedEffect;

					if ((measureFrom == null) && (e.DataFrom is THierarchy))
						e.Effect = DragDropEffects.Copy & e.AllowedEffect;

					break;
			}
			
		}

		/// <summary>
		/// Takes the panel's measure directly, or else the first measure of its series list, and
		/// maps it through the pool; returns null when the panel holds neither.
		/// </summary>
		private TMeasureGroup GetMeasureGroup(IPivotPanel ipp)
		{
			TMeasure measure = ipp.Data as TMeasure;

			if (measure == null)
			{
				TAPSIMPLEListSeries asimple = ipp.Data as TAPSIMPLEListSeries;
				
				if (asimple != null)
				    measure = asimple.Data[0];
			}

			if (measure == null)
				return null;

			return Pool.ConvertToMeasureGroup(measure);
		}

		/// <summary>
		/// DragDropCol
		/// </summary>
		/// <param name="e">event (e.DataFrom - measure)</param>
		public override void DragDropCol (TEventPivotingArgs e)
		{
			base.DragDropCol (e);

			TPivotPanelType source = e.Source.PivotPanelType;
			// Columns and series lists, then tree and changers: each group inserts a dragged
			// measure or member pointer into the column area, with the source area.
			switch (source)
			{
				case TPivotPanelType.pptCol :
				case TPivotPanelType.pptListSeries :
					if (TDragDroper.ItsMeasureOrMemberPointer(e.DataFrom))
						InsertMeasureToIndex(e, TLayoutArea.laColumn, TDragDroper.GetArea(e));
					break;

				case TPivotPanelType.pptTree :
				case TPivotPanelType.pptChangerColor :
				case TPivotPanelType.pptChangerSize :

					if (TDragDroper.ItsMeasureOrMemberPointer(e.DataFrom))
						InsertMeasureToIndex(e, TLayoutArea.laColumn, TDragDroper.GetArea(e));
					break;
			}
		}

		/// <summary>
		/// DragDropRow
		/// </summary>
		/// <param name="e"></param>
		public override void DragDropRow (TEventPivotingArgs e)
		{
            base.DragDropRow(e);

            TPivotPanelType source = e.Source.PivotPanelType;
			// A measure or member pointer dragged from the columns, rows, a series list or the
			// tree is inserted into the row area, together with its source area.
			switch (source)
			{
				case TPivotPanelType.pptCol :
				case TPivotPanelType.pptRow :
				case TPivotPanelType.pptListSeries :
				case TPivotPanelType.pptTree :

					if (TDragDroper.ItsMeasureOrMemberPointer(e.DataFrom))
						InsertMeasureToIndex(e, TLayoutArea.laRow, TDragDroper.GetArea(e));
					break;
			}
		}
	}
}
