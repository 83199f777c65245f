/*
 * Handles drag-over feedback and drops for the chart's pivot panels, turning a dragged measure,
 * hierarchy or level into a pivot call on Grid. The drag-over methods set e.Effect to Copy or
 * Move, each masked by e.AllowedEffect, or to None. The drop methods place items with
 * Grid.Pivoting, Grid.PivotingLast or Grid.PivotingOut. The dragged object comes from e.DataFrom,
 * or from the current item of the source panel's TAPSIMPLEListSeries when DataFrom is not a
 * measure. Most overriding handlers call the base handler first and then only add cases for
 * specific source panel types. Multi-step changes are bracketed by BeginUpdate/EndUpdate with a
 * CellSet.Rebuild, or by BeginLayout/EndLayout.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{ 
  internal class TOLAPDragDroperChart : TDragDroper<TOLAPChart>
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TOLAPDragDroperChart(TOLAPChart AGrid)
      : base(AGrid)
    {      
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void RemoveMeasure(object p, TPivotPanelType APivotPanelType)
    {
      
      TMeasure m = p as TMeasure;      
      THierarchy h = p as THierarchy;
      // h is passed by reference, so GetFromLevel can set it even when p is not a THierarchy. That
      // is why the null test comes after this call and not straight after the casts.
      GetFromLevel(p, ref h);

      // An object that is neither a measure nor a hierarchy after level resolution is ignored, so
      // DragDropTree can call this and RemoveHierarhy on the same object without checking its type
      // first.
      if (m == null && h == null)
        return;

      if( m != null )
      {
        // The panel type is converted to a layout area so that PivotingOut removes the item from
        // the area it was dragged from.
        Grid.PivotingOut(m, TCommonWF.ConvertTo(APivotPanelType));
      }

      if( h != null )
      {
        Grid.PivotingOut(h, TCommonWF.ConvertTo(APivotPanelType));
      }
    }
    
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected internal override void InsertDataBefor(object AData, object ADestination, TLayoutArea ALayoutArea, TLayoutArea from)
    {
      THierarchy h1 = AData as THierarchy;
      THierarchy h2 = ADestination as THierarchy;

      // Both the dragged object and the drop target are resolved from levels, so a level dropped
      // onto another level is handled like its hierarchy.
      GetFromLevel(AData, ref h1);
      GetFromLevel(ADestination, ref h2);

      if (h1 == null || h2 == null)
        return;

      // The dragged hierarchy is placed at the target hierarchy's index in the area. A negative
      // index is clamped to 0, so -1 becomes position 0. Convert.ToByte throws an
      // OverflowException for an index above 255.
      Grid.Pivoting(h1, ALayoutArea, Convert.ToByte(Math.Max(0, IndexHier(h2, ALayoutArea))), from);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected internal override void InsertHierarchyTo(object AData, TLayoutArea ALayoutArea, TLayoutArea from)
    {
      THierarchy h1 = AData as THierarchy;

      GetFromLevel(AData, ref h1);

      if (h1 == null)
        return;

      // Unlike InsertDataBefor, no target index is computed here, and the fixed position 999 is
      // passed instead.
      Grid.Pivoting(h1, ALayoutArea, 999, from);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected internal override void RemoveHierarhy(object AData, TPivotPanelType APivotPanelType)
    {
      THierarchy h = AData as THierarchy;
      GetFromLevel(AData, ref h);

      if (h == null)
        return;          
      
      // This is the hierarchy counterpart of RemoveMeasure and takes the item out of the area that
      // matches the source panel.
      Grid.PivotingOut(h, TCommonWF.ConvertTo(APivotPanelType));
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void DragDropGrid(TEventPivotingArgs e)
    {


      // The source panel is converted once here and passed to every pivot call below as the area
      // the item came from.
      TLayoutArea from = TCommonWF.ConvertTo(e.Source.PivotPanelType);

      switch (e.Source.PivotPanelType)
      {
        case TPivotPanelType.PIVOT_PANEL_TYPE_ROW:
        case TPivotPanelType.PIVOT_PANEL_TYPE_COL:
        case TPivotPanelType.PIVOT_PANEL_TYPE_MEASURE:
        case TPivotPanelType.PIVOT_PANEL_TYPE_MEASUREDIMENSION:
          {
            // When the drop target is a measure group, a dragged measure can join that group.
            TMeasureGroup mg1 = e.DragDataDestination as TMeasureGroup;

            TMeasure m1 = e.DataFrom as TMeasure;
            if (m1 == null)
            {
            
              THierarchy h = e.DataFrom as THierarchy;
              if (h != null)
              {  if (h.IsDate)
                  Grid.PivotingLast(h, TLayoutArea.CL_Col);
                else
                  Grid.PivotingLast(h, TLayoutArea.CL_Row);
              }
            }

            if (mg1 != null && m1 != null)
            {
              // The group is checked first so that a measure already in the target group is not
              // pivoted into that group again.
              if (!mg1.Contains(m1))
              {
                Grid.Pivoting(m1, TLayoutArea.CL_Row, mg1, from);
              }
            }

            if (m1 != null)
            {
              Grid.Pivoting(m1, TLayoutArea.CL_Row, null, from);
            }
            break;
          }

      }
    }

    public TChartSettingsPool Pool
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // Measure groups are resolved through the internal grid's settings pool, which
        // GetMeasureGroupFor and InsertMeasureToRowRegion read through this property.
        return Grid.ChartsInternalGrid.SettingsPool;
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void DragDropMeasure(TEventPivotingArgs e)
    {
      switch (e.Source.PivotPanelType)
      {
        case TPivotPanelType.PIVOT_PANEL_TYPE_MEASURE:
          {
            // A drop that starts and ends in the measure panel only sets a Copy effect when the
            // panel has a current measure, and it pivots nothing.
            TMeasure m = GetMeasureFor(e.Source);
            
            if(m != null)            
              e.Effect = DragDropEffects.Copy & e.AllowedEffect;
              
            break;
          }

        case TPivotPanelType.PIVOT_PANEL_TYPE_MEASUREDIMENSION:
        case TPivotPanelType.PIVOT_PANEL_TYPE_ROW:
        case TPivotPanelType.PIVOT_PANEL_TYPE_COL_SERIES:
        case TPivotPanelType.PIVOT_PANEL_TYPE_ROW_MEASURE:
        case TPivotPanelType.PIVOT_PANEL_TYPE_COL_MEASURE:
          {
            switch (e.Destination.PivotPanelType)
            {
              case TPivotPanelType.PIVOT_PANEL_TYPE_COL_SERIES:                
                // Dropping onto a series panel adds the measure to the group of that series,
                // through InsertMeasureToRowRegion.
                InsertMeasureToRowRegion(e, TDragDroper.GetArea(e));
                break;
              case TPivotPanelType.PIVOT_PANEL_TYPE_ROW_AREA:
              case TPivotPanelType.PIVOT_PANEL_TYPE_COL_AREA:
              {
                // DataFrom is tried first, and the source panel's current series item is the
                // fallback when the dragged object is not a measure.
                TMeasure m = e.DataFrom as TMeasure;                  

                if (m == null)
                  m = GetMeasureFor(e.Source);

                if( m != null )
                {
                  // BeginUpdate and EndUpdate bracket the pivot and the CellSet rebuild, so the
                  // chart is refreshed once for the finished layout.
                  Grid.BeginUpdate();
                  Grid.Pivoting(m, TLayoutArea.CL_Row, null, TDragDroper.GetArea(e));
                  Grid.CellSet.Rebuild();
                  Grid.EndUpdate();
                }

                break;
              }
            }
            
          }
          break;
      }
      
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private TMeasure GetMeasureFor(IPivotPanel iPivotPanel)
    {
      // Returns null when the panel's data is not a TAPSIMPLEListSeries or the list has no current
      // item. Otherwise it returns the current item's Data as a measure, which is null for a
      // non-measure.
      TAPSIMPLEListSeries msList = iPivotPanel.Data as TAPSIMPLEListSeries;

      if (msList != null && msList.Current != null)
      {
        IAPDragItem pos = msList.Current as IAPDragItem;
        return pos.Data as TMeasure;
      }
      return null;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetPrefferedPlotView(TPivotPanelType APanel, TMeasure AMeasure)
    {
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InsertMeasureToRowRegion(TEventPivotingArgs e, TLayoutArea from)
    {
      TMeasure m = e.DataFrom as TMeasure;
      TAPSIMPLEListSeries series = e.Destination.Data as TAPSIMPLEListSeries;

      // The first entry of the destination series stands for the whole series, and the pool maps
      // it to the measure group that the dragged measure joins.
      TMeasure mp = series.Data[0] as TMeasure;
      TMeasureGroup mg = Pool.ConvertToMeasureGroup(mp);

      if(mg != null)
        Grid.Pivoting(m, TLayoutArea.CL_Row, mg, from);      
      else
        throw new System.Exception("measuregroup == null");
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected internal override void InsertMeasureTo(object AData, TLayoutArea ALayoutArea, TLayoutArea from)
    {
      // A direct cast is used, so AData must be a TMeasure, and any other type raises an
      // InvalidCastException. A null group is passed, so the measure is not added to an existing
      // group.
      Grid.Pivoting((TMeasure)AData, ALayoutArea, null, from);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void InsertMeasure(TEventPivotingArgs e, TLayoutArea Area, TLayoutArea from)
    {
      // This adapter lets the Col and Row drop handlers pass the event's dragged object straight
      // to InsertMeasureTo.
      InsertMeasureTo(e.DataFrom, Area, from);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void DragDropTree(TEventPivotingArgs e)
    {
      // The base drop runs first, and the cases below then take the dragged item out of the area
      // it came from.
      base.DragDropTree(e);

      switch (e.Source.PivotPanelType)
      {

        case TPivotPanelType.PIVOT_PANEL_TYPE_MEMBERS:
        case TPivotPanelType.PIVOT_PANEL_TYPE_MEASURE:
        case TPivotPanelType.PIVOT_PANEL_TYPE_ROW_SERIES:
        case TPivotPanelType.PIVOT_PANEL_TYPE_EXTERNAL:
        case TPivotPanelType.PIVOT_PANEL_TYPE_COL_MEASURE:
        case TPivotPanelType.PIVOT_PANEL_TYPE_ROW_MEASURE:          
          // Both removals are called, and each one ignores an object of the wrong type, so a
          // measure, hierarchy or level is handled without a type test here.
          RemoveMeasure(e.DataFrom, e.Source.PivotPanelType);
          RemoveHierarhy(e.DataFrom, e.Source.PivotPanelType);
          break;
        case TPivotPanelType.PIVOT_PANEL_TYPE_COL_SERIES:
        {
          TAPSIMPLEListSeries series = e.Source.Data as TAPSIMPLEListSeries;
          if (series != null)
          {
            if (series.Data != null)
            {
              Grid.BeginUpdate();

              // The series entries are copied into a new group before removal. The foreach casts
              // each entry to TMeasure, so every entry must be a measure or the loop throws.
              TMeasureGroup mg = new TMeasureGroup();
              mg.AddRange(series.Data);

              foreach (TMeasure m in mg)
              {
                RemoveMeasure(m, e.Source.PivotPanelType);
              }

              // All the removals share one update bracket and one rebuild instead of refreshing
              // after each measure.
              Grid.CellSet.Rebuild();
              Grid.EndUpdate();
            }
          }

          // A measure dragged from the series panel is also removed when it came through DataFrom
          // rather than through the series data.
          TMeasure mm = e.DataFrom as TMeasure;
          if(mm != null )
             RemoveMeasure(mm, e.Source.PivotPanelType);
        }
        break;
      }
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DragOverChanger(TEventPivotingArgs e)
    {
      // The effect starts at None, so every path that does not return with Copy ends by rejecting
      // the drop.
      e.Effect = DragDropEffects.None;

      // Dropping an item onto itself is rejected.
      if (e.DataFrom == e.DragDataDestination)
        return;
      
      if( e.Destination == null )
        return;

      switch (e.Source.PivotPanelType)
      {
        case TPivotPanelType.PIVOT_PANEL_TYPE_ROW:
        case TPivotPanelType.PIVOT_PANEL_TYPE_COL:
        case TPivotPanelType.PIVOT_PANEL_TYPE_CHANGER:
        case TPivotPanelType.PIVOT_PANEL_TYPE_COL_MEASURE:
        case TPivotPanelType.PIVOT_PANEL_TYPE_COL_SERIES:
        case TPivotPanelType.PIVOT_PANEL_TYPE_ROW_MEASURE:
        case TPivotPanelType.PIVOT_PANEL_TYPE_ROW_SERIES:
        case TPivotPanelType.PIVOT_PANEL_TYPE_EXTERNAL:
        case TPivotPanelType.PIVOT_PANEL_TYPE_MEASUREDIMENSION:
          {
            TAddonPlaceBoxChanger ch = e.Destination.Data as TAddonPlaceBoxChanger;

            if (ch != null)
            {
              switch (ch.AddonType)
              {
                case TAddonType.Color:
                case TAddonType.Size:
                  {
                    // Color and Size boxes accept measures as well as hierarchies and levels.
                    bool itsMG = TDragDroper.ItsMeasure(e.DataFrom) || TDragDroper.ItsHierOrLevel(e.DataFrom);

                    if (!itsMG)
                      break;

                    e.Effect = DragDropEffects.Copy & e.AllowedEffect;
                    return;
                  }
                case TAddonType.Shape:
                case TAddonType.Details:
                  {
                    // Shape and Details boxes accept only hierarchies and levels.
                    bool itsHier = TDragDroper.ItsHierOrLevel(e.DataFrom);

                    if (!itsHier)
                      break;

                    e.Effect = DragDropEffects.Copy & e.AllowedEffect;
                    return;
                  }
                default:
                  // Any other addon type throws instead of quietly leaving the drop rejected.
                  throw new Exception("Unexpected TAddonType value!");
              }
            }
          }
          break;
      }

      // This line is reached when the source panel is not listed, the destination is not a changer
      // box, or the dragged type does not fit the box.
      e.Effect = DragDropEffects.None;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DragDropChanger(TEventPivotingArgs e)
    {
      switch (e.Source.PivotPanelType)
      {
        case TPivotPanelType.PIVOT_PANEL_TYPE_MEASUREDIMENSION:
        case TPivotPanelType.PIVOT_PANEL_TYPE_CHANGER:
        case TPivotPanelType.PIVOT_PANEL_TYPE_COL_MEASURE:
        case TPivotPanelType.PIVOT_PANEL_TYPE_COL_SERIES:
        case TPivotPanelType.PIVOT_PANEL_TYPE_ROW_MEASURE:
        case TPivotPanelType.PIVOT_PANEL_TYPE_ROW_SERIES:          
        case TPivotPanelType.PIVOT_PANEL_TYPE_ROW:
        case TPivotPanelType.PIVOT_PANEL_TYPE_COL:
        case TPivotPanelType.PIVOT_PANEL_TYPE_EXTERNAL:
          {
            // The layout of the modifier list is suspended so that the steps below change it in
            // one pass.
            Grid.DockPanelChart.Modificators.List.BeginLayout();

            TAddonPlaceBoxChanger ch = e.Destination.Data as TAddonPlaceBoxChanger;
            // Each changer box maps a hierarchy to its own layout area: Color to CL_Groups, Size
            // to CL_Work, Shape to CL_Shape and Details to CL_FootNote.
            if(TDragDroper.ItsHierOrLevel(e.DataFrom) && ch != null)
            {
              switch(ch.AddonType)
              {
                case TAddonType.Color:
                  InsertHierarchyTo(e.DataFrom, TLayoutArea.CL_Groups, TDragDroper.GetArea(e));
                  break;
                case TAddonType.Size:
                  InsertHierarchyTo(e.DataFrom, TLayoutArea.CL_Work, TDragDroper.GetArea(e));
                  break;
                case TAddonType.Shape:
                    // When the current chart does not allow shapes, the plot view is switched to
                    // points before the hierarchy is placed in the shape area.
                    if (!Grid.ChartsInternalGrid.GetAllowedShape())
                      Grid.Manager.ChangePlotViewFor(null, TChartView.CHART_VIEW_POINTS);

                  InsertHierarchyTo(e.DataFrom, TLayoutArea.CL_Shape, TDragDroper.GetArea(e));
                  break;
                case TAddonType.Details:
                  InsertHierarchyTo(e.DataFrom, TLayoutArea.CL_FootNote, TDragDroper.GetArea(e));
                  break;
              }
            }

            // Measures have a target only for Color and Size, which matches the boxes that
            // DragOverChanger accepts for measures. Shape and Details boxes ignore them here.
            if(TDragDroper.ItsMeasureOrMemberPointer(e.DataFrom) && ch != null)
            {
              switch(ch.AddonType)
              {
                case TAddonType.Color:
                  InsertMeasureTo(e.DataFrom, TLayoutArea.CL_Groups, TDragDroper.GetArea(e));
                  break;
                case TAddonType.Size:
                  InsertMeasureTo(e.DataFrom, TLayoutArea.CL_Work, TDragDroper.GetArea(e));
                  break;
              }
            }         
            
            Grid.DockPanelChart.Modificators.List.EndLayout();
          }
          break;
        // Drops from member panels do nothing here.
        case TPivotPanelType.PIVOT_PANEL_TYPE_ROW_MEMBER:
        case TPivotPanelType.PIVOT_PANEL_TYPE_COL_MEMBER:
        break;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void DragOverTree(TEventPivotingArgs e)
    {
      base.DragOverTree(e);

      switch (e.Source.PivotPanelType)
      {

        case TPivotPanelType.PIVOT_PANEL_TYPE_MEMBERS:
        case TPivotPanelType.PIVOT_PANEL_TYPE_MEASURE:
          // The base handler runs first. A chart series or chart area dragged from the members or
          // measure panel then gets a Move effect.
          if (e.DataFrom is TOLAPChartSeries)
            e.Effect = DragDropEffects.Move & e.AllowedEffect;
          if(e.DataFrom is TChartArea)
            e.Effect = DragDropEffects.Move & e.AllowedEffect;
          break;
        case TPivotPanelType.PIVOT_PANEL_TYPE_COL_SERIES:
        {   
          // A series panel with data, or a dragged measure or member pointer, marks a Move, and
          // DragDropTree then removes those measures.
          TAPSIMPLEListSeries series = e.Source.Data as TAPSIMPLEListSeries;
          if (series != null)
          {
            if (series.Data != null)
            {
              e.Effect = DragDropEffects.Move & e.AllowedEffect;
            }
          }
          
          if( TDragDroper.ItsMeasureOrMemberPointer(e.DataFrom) )
            e.Effect = DragDropEffects.Move & e.AllowedEffect;

        }
        break;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void DragOverCol(TEventPivotingArgs e)
    {
      
      base.DragOverCol(e);

      switch (e.Source.PivotPanelType)
      {
        case TPivotPanelType.PIVOT_PANEL_TYPE_COL:
        case TPivotPanelType.PIVOT_PANEL_TYPE_ROW:
        case TPivotPanelType.PIVOT_PANEL_TYPE_MEASUREDIMENSION:          
          // From row, column and measure-dimension panels, only measures and member pointers may
          // be dropped on the column area.
          if (TDragDroper.ItsMeasureOrMemberPointer(e.DataFrom))
            e.Effect = DragDropEffects.Copy & e.AllowedEffect;
          break;

        case TPivotPanelType.PIVOT_PANEL_TYPE_COL_SERIES:
        case TPivotPanelType.PIVOT_PANEL_TYPE_MEASURE:
          {
            // From series and measure panels, the panel's current measure is also enough to allow
            // Copy, even when DataFrom is not a measure.
            TMeasure m = GetMeasureFor(e.Source);
            if (m != null)
            {
              e.Effect = DragDropEffects.Copy & e.AllowedEffect;              
            }

            if (TDragDroper.ItsMeasureOrMemberPointer(e.DataFrom))
              e.Effect = DragDropEffects.Copy & e.AllowedEffect;

          }
          break;

        case TPivotPanelType.PIVOT_PANEL_TYPE_EXTERNAL:
        case TPivotPanelType.PIVOT_PANEL_TYPE_ROW_MEASURE:
        case TPivotPanelType.PIVOT_PANEL_TYPE_COL_MEASURE:
          // External and measure panels also accept hierarchies and levels.
          if (TDragDroper.ItsMeasure(e.DataFrom) || TDragDroper.ItsHierOrLevel(e.DataFrom))
            e.Effect = DragDropEffects.Copy & e.AllowedEffect;
          break;

      }     
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void DragOverRow(TEventPivotingArgs e)
    {
      // Only the base behaviour applies, and no case is added for the chart.
      base.DragOverRow(e);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void DragOverMeasure(TEventPivotingArgs e)
    {
      base.DragOverMeasure(e);
      switch (e.Source.PivotPanelType)
      {
        case TPivotPanelType.PIVOT_PANEL_TYPE_ROW:
        case TPivotPanelType.PIVOT_PANEL_TYPE_COL_MEASURE:
        case TPivotPanelType.PIVOT_PANEL_TYPE_ROW_MEASURE:
          if( TDragDroper.ItsMeasureOrMemberPointer(e.DataFrom))
            e.Effect = DragDropEffects.Copy & e.AllowedEffect;
          break;

        case TPivotPanelType.PIVOT_PANEL_TYPE_COL_SERIES:        
        case TPivotPanelType.PIVOT_PANEL_TYPE_MEASURE:
        // The early returns below leave e.Effect as the base call set it.
        if (e.DataFrom == e.DragDataDestination)
          return;

        // Both panels are mapped to their measure groups. Moving a measure within its own group
        // adds nothing, so that case returns early.
        TMeasureGroup mg1 = GetMeasureGroupFor(e.Source);
        TMeasureGroup mg2 = GetMeasureGroupFor(e.Destination);

        if (mg1 == mg2 && mg1 != null)
          return;

        // Copy is allowed only when the destination is the row area, row panel, measure panel or
        // series panel.
        switch(e.Destination.PivotPanelType)
        {
          case TPivotPanelType.PIVOT_PANEL_TYPE_ROW_AREA:
            e.Effect = DragDropEffects.Copy & e.AllowedEffect;
             break;          
          
          case TPivotPanelType.PIVOT_PANEL_TYPE_ROW:
          case TPivotPanelType.PIVOT_PANEL_TYPE_MEASURE:
          case TPivotPanelType.PIVOT_PANEL_TYPE_COL_SERIES:
            e.Effect = DragDropEffects.Copy & e.AllowedEffect;
            break;

        }
          break;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static bool ItsMG(object AData)
    {
      // Returns true only when AData is a TMeasureGroup instance, which a null value never is.
      return AData is TMeasureGroup;
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void DragOverGrid(TEventPivotingArgs e)
    {
      // The effect starts at None, and dropping an item onto itself keeps it at None.
      e.Effect = DragDropEffects.None;

      if (e.DataFrom == e.DragDataDestination)
        return;
      
      // A drop on an empty spot, where there is no target item, is allowed for any source panel.
      if( e.DragDataDestination == null )
        e.Effect = DragDropEffects.Copy & e.AllowedEffect;

      switch (e.Source.PivotPanelType)
      {
        case TPivotPanelType.PIVOT_PANEL_TYPE_ROW:
        case TPivotPanelType.PIVOT_PANEL_TYPE_COL:
        case TPivotPanelType.PIVOT_PANEL_TYPE_MEASURE:
        case TPivotPanelType.PIVOT_PANEL_TYPE_MEASUREDIMENSION:

          {
            TMeasureGroup mg = e.DragDataDestination as TMeasureGroup;
            TMeasure m2 = e.DragDataDestination as TMeasure;

            TMeasure m1 = e.DataFrom as TMeasure;
            // A measure dragged onto a group is accepted only when the group lacks it. For
            // example, measure A onto the group {A, B} stays None, while A onto {B} becomes Copy.
            if (mg != null && m1 != null)
              if (!mg.Contains(m1))
                e.Effect = DragDropEffects.Copy & e.AllowedEffect;

            // A drop onto a lone measure, or onto any target that is neither a group nor a
            // measure, is accepted.
            if (mg == null && m2 != null)
              e.Effect = DragDropEffects.Copy & e.AllowedEffect;

              if (mg == null && m2 == null)
                e.Effect = DragDropEffects.Copy & e.AllowedEffect;


              // Any dragged hierarchy is accepted, whatever the target is.
              if (m1 == null)
              {
                THierarchy h1 = e.DataFrom as THierarchy;
                if (h1 != null)              
                  e.Effect = DragDropEffects.Copy & e.AllowedEffect;
              }               

            break;
          }
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private TMeasureGroup GetMeasureGroupFor(IPivotPanel iPivotPanel)
    {
      // The panel's own data is tried as a measure first, and then the first entry of its series.
      TMeasure m = iPivotPanel.Data as TMeasure;

      if (m == null)
      {
        TAPSIMPLEListSeries series = iPivotPanel.Data as TAPSIMPLEListSeries;
        if (series != null)
        {

          m = series.Data[0] as TMeasure;
        }
      }      

      // Returns null when neither source gives a measure. Otherwise the pool decides the group,
      // which may itself be null.
      if (m == null)
        return null;

      TMeasureGroup mg = Pool.ConvertToMeasureGroup(m);
      return mg;
    }


    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void DragDropCol(TEventPivotingArgs e)
    {
      // After the base drop, a measure or member pointer from the listed panels is pivoted into
      // the column area.
      base.DragDropCol(e);
      switch (e.Source.PivotPanelType)
      {
        case TPivotPanelType.PIVOT_PANEL_TYPE_ROW:
        case TPivotPanelType.PIVOT_PANEL_TYPE_COL_MEASURE:
        case TPivotPanelType.PIVOT_PANEL_TYPE_MEASUREDIMENSION:
        case TPivotPanelType.PIVOT_PANEL_TYPE_ROW_MEASURE:
        case TPivotPanelType.PIVOT_PANEL_TYPE_COL_SERIES:
          if (TDragDroper.ItsMeasureOrMemberPointer(e.DataFrom))
            InsertMeasure(e, TLayoutArea.CL_Col, TDragDroper.GetArea(e));
          break;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void DragDropRow(TEventPivotingArgs e)
    {
      // This mirrors DragDropCol for the row area, but the measure panels are not listed as
      // sources and the column panel is.
      base.DragDropRow(e);
      switch (e.Source.PivotPanelType)
      {
        case TPivotPanelType.PIVOT_PANEL_TYPE_ROW:
        case TPivotPanelType.PIVOT_PANEL_TYPE_COL:
        case TPivotPanelType.PIVOT_PANEL_TYPE_MEASUREDIMENSION:
        case TPivotPanelType.PIVOT_PANEL_TYPE_COL_SERIES:
          if (TDragDroper.ItsMeasureOrMemberPointer(e.DataFrom))
            InsertMeasure(e, TLayoutArea.CL_Row, TDragDroper.GetArea(e));
          break;
      }
    }
  }
  
  
}
