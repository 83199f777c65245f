/*
 * Hosts either a grid view or a chart view of an OLAP control's cell set and keeps that view in
 * step with the control. When the owning control changes, OnGridChanged moves the grid-event
 * subscription from the old control to the new one and hands the owner to both parts. It then
 * calls SetControlVisibility to parent and show only the part matching CellsetMode, and Rebuild to
 * refill that part. After that, OnOlapGridEvent reacts to the owner's notifications: end-of-update
 * and node rebuilds trigger Rebuild(true), analysis-type changes re-run SetControlVisibility, and
 * the editing and navigation events listed are ignored. Both parts are read from the owner cast to
 * TOLAPAnalysis.
 */
using System;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.WinForms.Grid;
using SydeMex.WinForms.GridChart;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Analysis
{
	/// <summary>
	/// Summary description for SliceDesigner.
	/// </summary>
	internal class SliceAnalysis : SliceControl
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SliceAnalysis()
		{
		}

		#region Public, Protected Methods

        #region Virtual Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DoRefreshSelectedAnalysis(EventArgs e)
		{
		  // Passes the request straight to the owner; the event arguments are not used.
		  OwnerOLAP.RefreshSelectedAnalysis();
		}
		#endregion Virtual Methods

		#endregion Public, Protected Methods

		#region Public, Protected Properties

		/// <summary>
		/// Gets the Width of the Grid's Fixed area.
		/// </summary>
		public override int FixedWidth
		{
				[MethodImpl(MethodImplOptions.NoInlining)]
                get
				{
				    // Forwarded from the internal grid of the owning TOLAPAnalysis, so the slice
				    // reports the same fixed area as that grid.
				    return this.OlapAnalysis.GetInternalGrid.FixedWidth;
				}
		}
		/// <summary>
		/// Gets the Height of the Grid's Fixed area.
		/// </summary>
		public override int FixedHeight
		{
				[MethodImpl(MethodImplOptions.NoInlining)]
                get
				{
				    return this.OlapAnalysis.GetInternalGrid.FixedHeight;
				}
			}

		/// <summary>
		/// The TCustomOLAPControl that owns the slice.
		/// </summary>
		public TOLAPAnalysis OlapAnalysis
		{
		  [MethodImpl(MethodImplOptions.NoInlining)]
            get
		   {
			   // A plain cast rather than a type test: an owner of another type raises
			   // InvalidCastException here, while a null owner yields null.
			   return (TOLAPAnalysis)OwnerOLAP;
		   }
		}

        internal SliceChart PART_SliceChart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Checking the owner first lets this getter be read before an owner is assigned;
                // otherwise it returns the chart held by the owner, which may itself be null.
                if (this.OwnerOLAP == null)
                    return null;
                return this.OlapAnalysis._SliceChart;
            }
        }

        internal SliceGrid PART_SliceGrid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this.OwnerOLAP == null)
                    return null;
                return this.OlapAnalysis._SliceGrid;
            }
        }
		#endregion Public, Protected Properties

		
        [MethodImpl(MethodImplOptions.NoInlining)]
		public override void Rebuild (bool DoReFill)
		{

		// Only one part is rebuilt, chosen by CellsetMode; for a mode other than cmGrid or
		// cmChart, or when the matching part is null, nothing happens.
		if (this.OwnerOLAP == null)
			return;

        if (this.PART_SliceGrid != null &&
			this.OwnerOLAP.CellsetMode == TCellsetMode.cmGrid)
			{
			   this.PART_SliceGrid.Rebuild(DoReFill);
			   return;
			}
		
        if (this.PART_SliceChart != null &&
			    this.OwnerOLAP.CellsetMode == TCellsetMode.cmChart)
			{
			   this.PART_SliceChart.Rebuild(DoReFill);
			   return;
			}
		
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnGridChanged(object sender, TCustomOLAPControl oldvalue, TCustomOLAPControl newvalue)
		{
		  base.OnGridChanged(sender, oldvalue, newvalue);

        // Unsubscribing from the old control before subscribing to the new one means a replaced
        // control no longer triggers rebuilds or visibility changes here.
        if (oldvalue != null)
			oldvalue.OnGridEvent -= new EventHandler<TGridEventArgs>(OnOlapGridEvent);

        if (newvalue != null)
			newvalue.OnGridEvent += new EventHandler<TGridEventArgs>(OnOlapGridEvent);
			
		//fill data after loaded grid or legend to grid
        if (this.OwnerOLAP != null && 
            this.PART_SliceGrid != null && 
             this.PART_SliceChart != null)
		{
			
			// Both parts receive the owner before visibility is set and the refill runs, so the
			// part chosen by Rebuild works against the current owner.
			this.PART_SliceGrid.OwnerOLAP = this.OwnerOLAP;

			this.PART_SliceChart.OwnerOLAP = this.OwnerOLAP;

			SetControlVisibility(); 

			this.Rebuild(true);

		}
		else
			SetControlVisibility();
		}
		

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OnOlapGridEvent(object sender, TGridEventArgs e)
		{

        // Any event type not listed below throws ArgumentOutOfRangeException, so a new
        // TGridEventType value needs its own case here.
        switch (e.EventType)
						{
				            case TGridEventType.geEndUpdate:
				            case TGridEventType.geRebuildNodes:
				               this.Rebuild(true);
				               break;
				
				            case TGridEventType.geAnalysisTypeChanged:
				               {
				                   this.SetControlVisibility();
				                   break;
				               }

				            // Custom-member and group edits, like the drill, pivot, filter and
				            // history events below, reach this handler but cause no refresh.
				            case TGridEventType.geAddCalculatedMember:
                            case TGridEventType.geAddGroup:
                            case TGridEventType.geDeleteCustomMember:
	                        case TGridEventType.geClearGroup:
	                        case TGridEventType.geMoveMemberToGroup:
	                        case TGridEventType.geMoveMemberFromGroup:
				               break;
				            case TGridEventType.geDrillAction:
				
				            case TGridEventType.geSwapMember:
				
				            case TGridEventType.gePivotAction:
				            case TGridEventType.geFilterAction:
				            case TGridEventType.geActiveChanged:
							case TGridEventType.geValueSortingChanged:
                                case TGridEventType.geCancelHistory:
                                case TGridEventType.geChangeCubeStructure:
                                case TGridEventType.geActiveSliceChanged:
				                    break;
				            default:
				                throw new ArgumentOutOfRangeException();
        }
		}
		
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetControlVisibility ()
		{
		// With no owner nothing changes. Otherwise each part is parented to this control only in
		// its own mode and detached in every other mode, so in any mode other than cmGrid or
		// cmChart both parts are detached and hidden.
		if (this.OwnerOLAP != null)
		{
          this.PART_SliceGrid.Parent = (this.OwnerOLAP.CellsetMode == TCellsetMode.cmGrid) ? this : null;
          this.PART_SliceChart.Parent = (this.OwnerOLAP.CellsetMode == TCellsetMode.cmChart) ? this : null;
		  // Switching to chart mode also clears the grid's data while the grid is detached.
		  if (this.OwnerOLAP.CellsetMode == TCellsetMode.cmChart)
			  this.PART_SliceGrid.ClearData();
		  this.PART_SliceGrid.Visible = this.OwnerOLAP.CellsetMode == TCellsetMode.cmGrid;
		  this.PART_SliceChart.Visible = this.OwnerOLAP.CellsetMode == TCellsetMode.cmChart;
		}
		}
	}
}
