/*
 * Defines demo examples for an OLAP grid. Each example supplies a display name or html description
 * paths, and most lay out hierarchies and show measures in Init, between BeginUpdate and
 * EndUpdate. Several examples add a toolbar button through SetButton that disables itself when
 * clicked and then applies one grid feature: custom member ordering, member grouping or calculated
 * members. Handlers that those examples attach to grid events in Init or in a click handler are
 * detached in their Close overrides after base.Close, so they stop running once the example is
 * left.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.WinForms;
using SydeMex.WinForms.Grid;
using SydeMex.WinForms.MSAS;
using SydeMex.WinForms.GridChart;
using SydeMex.Common;

namespace DEMO
{
  namespace MSAS
  {
    /// <summary>
    /// Sample-reports variant that overrides only its description paths and returns true for
    /// GridModeTable; it inherits all layout behaviour from TExampleSampleReportsGeneral.
    /// </summary>
    internal class TExampleSampleReportsGrid : TExampleSampleReportsGeneral
    {
      public TExampleSampleReportsGrid(TfmMain AGrid) : base(AGrid)
      {
      }

      public override string FileDescription
      {
        // The description paths are relative and joined with a backslash separator.
        get { return "html" + "\\" + "AllReportsGrid.htm"; }
      }

      public override bool GridModeTable
      {
        get { return true; }
      }

      public override string FileShortDescription
      {
        get { return "html" + "\\" + "descrSampleReportsGrid.htm"; }
      }
    }

    internal class TExampleFixedSales : TExample<TOLAPGrid>
    {
      public TExampleFixedSales(TfmMain AGrid) : base(AGrid)
      {
      }

      public override string DisplayName
      {
        get { return "Fixed sales report"; }
      }

      public override string FileShortDescription
      {
        get { return "html" + "\\" + "descrFixedSales.htm"; }
      }

      public override string FileDescription
      {
        get { return "html" + "\\" + "FixedSales.htm"; }
      }

      public override void Init()
      {
        base.Init();
        // The pivot and measure changes are made between BeginUpdate and EndUpdate; keep new
        // layout steps inside that pair.
        Grid.BeginUpdate();
        Grid.PivotingFirst(Grid.Dimensions.FindHierarchy("[Product]"), TLayoutArea.laRow);
        Grid.PivotingFirst(Grid.Dimensions.FindHierarchy("[Time]"), TLayoutArea.laColumn);
        var measure = Grid.Measures.Find("[Measures].[Warehouse Sales]");
        measure.Visible = true;
        Grid.EndUpdate();
      }
    }

    internal class TExampleMeasureModes : TExample<TOLAPGrid>
    {
      public TExampleMeasureModes(TfmMain AGrid) : base(AGrid)
      {
      }

      public override string DisplayName
      {
        get { return "Measures and measure view modes"; }
      }

      public override string FileShortDescription
      {
        get { return "html" + "\\" + "descrMeasureModes.htm"; }
      }

      public override string FileDescription
      {
        get { return "html" + "\\" + "MeasureModes.htm"; }
      }

      public override void Init()
      {
        base.Init();
        // Both handlers are subscribed here and removed in Close. RankInitMeasures adds the "Rank
        // by row" show mode, and CalcRankByRow fills that mode's cells.
        Grid.OnInitMeasures += RankInitMeasures;
        Grid.OnShowMeasure += CalcRankByRow;
        Grid.BeginUpdate();
        Grid.PivotingFirst(Grid.Dimensions.FindHierarchy("[Product]"), TLayoutArea.laRow);
        Grid.PivotingFirst(Grid.Dimensions.FindHierarchy("[Time]"), TLayoutArea.laColumn);
        Grid.Measures.Find("[Measures].[Warehouse Sales]").Visible = true;
        // Makes the second entry of the measure's ShowModes visible next to the measure itself.
        Grid.Measures.Find("[Measures].[Warehouse Sales]").ShowModes[1].Visible = true;
        Grid.EndUpdate();
      }

      /// <summary>
      /// For the "Rank by row" mode, the rank is 1 plus the number of row siblings whose value is
      /// greater than this cell's value. For example, with a value of 50 and siblings 80, 50 and
      /// 30, only 80 is greater, so the rank is 2. Equal values share a rank.
      /// </summary>
      private void CalcRankByRow(object Sender, TShowMeasureArgs EventArgs)
      {
        if (EventArgs.ShowMode.Caption == "Rank by row")
        {
          // The cell is cleared first, so it shows an empty string when its data is not
          // IComparable; ReturnData is left untouched in that case.
          EventArgs.ReturnValue = "";
          if (!(EventArgs.OriginalData is IComparable))
            return;
          int rank = 1;
          IComparable my = EventArgs.OriginalData as IComparable;
          for (int i = 0; i < EventArgs.RowSiblings.Count; i++)
          {
            try
            {
              // A sibling value that cannot be compared, such as one of another type, throws; the
              // empty catch skips that sibling without changing the rank.
              if (my.CompareTo(EventArgs.Evaluator.SiblingValue(new[] {EventArgs.RowSiblings[i]})) < 0)
                rank++;
            }
            catch {}
          }
          EventArgs.ReturnValue = rank.ToString();
          EventArgs.ReturnData = rank;
        }
      }

      /// <summary>
      /// The caption added here must match the literal tested in CalcRankByRow, or the rank is
      /// never computed.
      /// </summary>
      private void RankInitMeasures(object sender, EventArgs e)
      {
        TMeasure measure = Grid.Measures.Find("[Measures].[Warehouse Sales]");
        measure.ShowModes.Add("Rank by row");
      }

      public override void Close()
      {
        base.Close();
        Grid.OnInitMeasures -= RankInitMeasures;
        Grid.OnShowMeasure -= CalcRankByRow;
      }
    }

    internal class TExampleSortingOrder : TExample<TOLAPGrid>
    {
      public TExampleSortingOrder(TfmMain AGrid) : base(AGrid)
      {
      }

      public override string DisplayName
      {
        get { return "Overriding the sorting order"; }
      }

      public override string FileShortDescription
      {
        get { return "html" + "\\" + "descrSortingOrder.htm"; }
      }

      public override string FileDescription
      {
        get { return "html" + "\\" + "SortingOrder.htm"; }
      }

      public override void Init()
      {
        base.Init();
        Grid.BeginUpdate();
        Grid.PivotingFirst(Grid.Dimensions.FindHierarchy("[Yearly Income]"), TLayoutArea.laRow);
        Grid.Measures.Find("[Measures].[Unit Sales]").Visible = true;
        Grid.EndUpdate();
      }

      /// <summary>
      /// Builds the helper button, places it on the main form's helper strip and stores it in
      /// _Main.btnHelper, so the click handler can disable it through that field.
      /// </summary>
      public override void SetButton()
      {
        BtnHelper = new ToolStripButton();
        BtnHelper.Text = "Redefine sorting order";
        BtnHelper.Visible = true;
        BtnHelper.Enabled = true;
        BtnHelper.Click += btnHelper_Click;
        BtnHelper.Owner = _Main.tsHelper;
        _Main.btnHelper = BtnHelper;
      }

      private void btnHelper_Click(object sender, EventArgs e)
      {
        // Disabling the button keeps the action from being applied a second time.
        _Main.btnHelper.Enabled = false;
        THierarchy hierarchy = Grid.Dimensions.FindHierarchy("[Yearly Income]");
        // Removing the handler before adding it ensures it is attached only once.
        Grid.OnMemberSort -= Grid_OnMemberSort;
        Grid.OnMemberSort += Grid_OnMemberSort;
        // The override flag is set before Sort runs; the handler attached above supplies each
        // comparison result.
        hierarchy.OverrideSortMethods = true;
        hierarchy.Sort();
      }

      /// <summary>
      /// Orders members by the number between the first character and the first 'K' of their
      /// display name. For example, "$30K - $50K" gives Substring(1, 2) = "30" and "$10K - $30K"
      /// gives "10", so the result is Sign(30 - 10) = 1. A positive result puts MemberLow after
      /// MemberHigh.
      /// </summary>
      private void Grid_OnMemberSort(object Sender, TEventMemberSortArgs e)
      {
        int indexOfSymbolK = e.MemberLow.DisplayName.IndexOf('K');
        // A low member without a 'K' returns 1, and a high member without a 'K' returns -1, so
        // names without a 'K' sort after numbered names; the descending flip below does not apply
        // to these cases.
        if (indexOfSymbolK < 0)
          e.Result = 1;
        else
        {
          string low = e.MemberLow.DisplayName.Substring(1, indexOfSymbolK - 1);
          indexOfSymbolK = e.MemberHigh.DisplayName.IndexOf('K');
          if (indexOfSymbolK < 0)
            e.Result = -1;
          else
          {
            string high = e.MemberHigh.DisplayName.Substring(1, indexOfSymbolK - 1);
            // Convert.ToInt32 throws if the text before the 'K' is not an integer.
            e.Result = Math.Sign(Convert.ToInt32(low) - Convert.ToInt32(high));
            // The sign is inverted for a descending name sort, so numeric order follows the
            // requested direction.
            if (e.SortingMethod == TMembersSortType.msNameDesc)
              e.Result = -e.Result;
          }
        }
      }

      public override void Close()
      {
        base.Close();
        Grid.OnMemberSort -= Grid_OnMemberSort;
      }
    }

    internal class TExampleGrouping : TExample<TOLAPGrid>
    {
      public TExampleGrouping(TfmMain AGrid) : base(AGrid)
      {
      }

      public override string DisplayName
      {
        get { return "Grouping of hierarchy members"; }
      }

      public override string FileShortDescription
      {
        get { return "html" + "\\" + "descrGrouping.htm"; }
      }

      public override string FileDescription
      {
        get { return "html" + "\\" + "Grouping.htm"; }
      }

      public override void Init()
      {
        base.Init();
        Grid.BeginUpdate();
        // Education levels go on rows, with Sales Count as the only measure made visible.
        Grid.PivotingFirst(Grid.Dimensions.FindHierarchy("[Education Level]"), TLayoutArea.laRow);
        Grid.Measures.Find("[Measures].[Sales Count]").Visible = true;
        Grid.EndUpdate();
      }

      public override void SetButton()
      {
        BtnHelper = new ToolStripButton();
        BtnHelper.Text = "Group education levels";
        BtnHelper.Visible = true;
        BtnHelper.Enabled = true;
        BtnHelper.Click += btnHelper_Click;
        BtnHelper.Owner = _Main.tsHelper;
        _Main.btnHelper = BtnHelper;
      }

      /// <summary>
      /// Finds three education members by name and groups them under "Primary Level", placed last,
      /// then collapses the group's cell so the group appears as one row.
      /// </summary>
      private void btnHelper_Click(object sender, EventArgs e)
      {
        _Main.btnHelper.Enabled = false;
        THierarchy hierarchy = Grid.Dimensions.FindHierarchy("[Education Level]");
        TMember a = hierarchy.FindMemberByName("High School Degree");
        TMember b = hierarchy.FindMemberByName("Partial High School");
        TMember c = hierarchy.FindMemberByName("Partial College");
        TGroupMember group = hierarchy.CreateGroup("Primary Level", TCustomMemberPosition.cmpLast, new[] {a, b, c});
        // The group's cell is looked up in the cell set after CreateGroup, so the collapse acts on
        // the newly created member.
        Grid.CellSet.FindMember(group).DrillAction(TPossibleDrillActions.esCollapsed);
      }
    }

    internal class TExampleCalculatedMembers : TExample<TOLAPGrid>
    {
      public TExampleCalculatedMembers(TfmMain AGrid) : base(AGrid)
      {
      }

      public override string DisplayName
      {
        get { return "Calculated hierarchy members"; }
      }

      public override string FileShortDescription
      {
        get { return "html" + "\\" + "descrCalculatedMembers.htm"; }
      }

      public override string FileDescription
      {
        get { return "html" + "\\" + "CalculatedMembers.htm"; }
      }

      public override void Init()
      {
        base.Init();
        Grid.BeginUpdate();

        THierarchy hierarchy = Grid.Dimensions.FindHierarchy("[Time]");
        // The Time hierarchy is initialised before it is pivoted onto columns.
        hierarchy.InitHierarchy(-1);

        Grid.PivotingFirst(Grid.Dimensions.FindHierarchy("[Product]"), TLayoutArea.laRow);
        Grid.PivotingFirst(hierarchy, TLayoutArea.laColumn);
        // The cell set is rebuilt before it is indexed, so the cell at [1, 0] reflects the new
        // layout; the cast below requires that cell to be a member cell.
        Grid.CellSet.Rebuild();

        ((IMemberCell)Grid.CellSet[1, 0]).DrillAction(TPossibleDrillActions.esNextLevel);

        Grid.Measures.Find("[Measures].[Warehouse Sales]").Visible = true;
        // Subscribed in Init and removed in Close.
        Grid.OnDrawCell += Grid_OnDrawCell;

        Grid.EndUpdate();
      }

      public override void SetButton()
      {
        BtnHelper = new ToolStripButton();
        BtnHelper.Text = "Forecasting";
        BtnHelper.Visible = true;
        BtnHelper.Enabled = true;
        BtnHelper.Click += btnHelper_Click;
        BtnHelper.Owner = _Main.tsHelper;
        _Main.btnHelper = BtnHelper;
      }

      /// <summary>
      /// Draws member and data cells in bold when any member in their address is calculated. Level
      /// cells, empty cells and other cell types return early or keep a null address, so their font
      /// is unchanged.
      /// </summary>
      private void Grid_OnDrawCell(object Sender, TEventDrawCellArgs e)
      {
        ICubeAddress address = null;
        if (e.Cell.CellType == TCellType.ctLevel)
          return;
        if (e.Cell.CellType == TCellType.ctNone)
          return;
        if (e.Cell.CellType == TCellType.ctMember)
          address = ((IMemberCell)e.Cell).Address;
        if (e.Cell.CellType == TCellType.ctData)
          address = ((IDataCell)e.Cell).Address;
        if (address == null)
          return;
        for (int i = 0; i < address.LevelsCount; i++)
        {
          if (address.Members(i).MemberType == TMemberType.mtCalculated)
            e.Font = new Font(e.Font, FontStyle.Bold);
        }
      }

      /// <summary>
      /// Attaches the calculation handler, then creates two calculated members at the first Time
      /// level, placed last. Their values come from Grid_OnCalcMember, keyed by display name.
      /// </summary>
      private void btnHelper_Click(object sender, EventArgs e)
      {
        _Main.btnHelper.Enabled = false;
        Grid.BeginUpdate();
        Grid.OnCalcMember += Grid_OnCalcMember;
        THierarchy hierarchy = Grid.Dimensions.FindHierarchy("[Time]");
        hierarchy.InitHierarchy(-1);
        hierarchy.CreateCalculatedMember("1998 January forecasted", "", hierarchy.Levels[0], null, TCustomMemberPosition.cmpLast);
        hierarchy.CreateCalculatedMember("1998 Q1 forecasted", "", hierarchy.Levels[0], null, TCustomMemberPosition.cmpLast);
        Grid.EndUpdate();
      }

      private void Grid_OnCalcMember(object Sender, TCalcMemberArgs e)
      {
        // The handler dispatches on the display name of the first calculated member in the
        // evaluator, so a renamed member gets no value.
        if (e.Evaluator.CalculatedMembers[0].DisplayName == "1998 January forecasted")
        {
          // Reads the sibling members named "1" through "12", treating a null value as 0, fits a
          // linear trend and returns intercept + slope*12. For example, intercept 100 and slope 5
          // give 160, displayed as "160.00"; "#,0.00" adds group separators and two decimals.
          var siblList = new double[12];
          THierarchy time = Grid.Dimensions.FindHierarchy("[Time]");
          for (int i = 1; i <= 12; i++)
          {
            object data = e.Evaluator.SiblingValue(time.FindMemberByName(i.ToString()));
            siblList[i - 1] = data == null ? 0.0 : Convert.ToDouble(data);
          }
          double intercept, slope;
          TEvaluator.LinearTrend(siblList, out intercept, out slope);
          e.ReturnData = intercept + slope*12;
          e.ReturnValue = (intercept + slope*12).ToString("#,0.00");
          // A forecast of exactly zero is shown as an empty cell, while ReturnData stays 0.
          if ((intercept + slope*12) == 0.0)
            e.ReturnValue = null;
        }
        if (e.Evaluator.CalculatedMembers[0].DisplayName == "1998 Q1 forecasted")
        {
          // Works the same way as the monthly forecast, but over the members "Q1" to "Q4",
          // evaluated with slope*4.
          var siblList = new double[4];
          THierarchy time = Grid.Dimensions.FindHierarchy("[Time]");
          for (int i = 1; i <= 4; i++)
          {
            object data = e.Evaluator.SiblingValue(time.FindMemberByName("Q" + i.ToString()));
            siblList[i - 1] = data == null ? 0.0 : Convert.ToDouble(data);
          }
          double intercept, slope;
          TEvaluator.LinearTrend(siblList, out intercept, out slope);
          e.ReturnData = intercept + slope*4;
          e.ReturnValue = (intercept + slope*4).ToString("#,0.00");
          if ((intercept + slope*4) == 0.0)
            e.ReturnValue = null;
        }
        if (e.Evaluator.CalculatedMembers[0].DisplayName == "Trend")
        {
          var siblList = new double[12];
          THierarchy time = Grid.Dimensions.FindHierarchy("[Time]");
          for (int i = 1; i <= 12; i++)
          {
            object data = e.Evaluator.SiblingValue(time.FindMemberByName(i.ToString()));
            siblList[i - 1] = data == null ? 0.0 : Convert.ToDouble(data);
          }
          double intercept, slope;
          TEvaluator.LinearTrend(siblList, out intercept, out slope);
          // Reports the sign of the fitted value at 12 minus the first month's value. A difference
          // of zero counts as "negative" because only a sign of 1 gives "positive".
          e.ReturnValue = Math.Sign(intercept + slope*12 - siblList[0]) == 1 ? "positive" : "negative";
          e.ReturnData = intercept + slope*12 - siblList[0];
        }
        if (e.Evaluator.CalculatedMembers[0].DisplayName == "Trend, °")
        {
          var siblList = new double[12];
          THierarchy time = Grid.Dimensions.FindHierarchy("[Time]");
          for (int i = 1; i <= 12; i++)
          {
            object data = e.Evaluator.SiblingValue(time.FindMemberByName(i.ToString()));
            siblList[i - 1] = data == null ? 0.0 : Convert.ToDouble(data);
          }
          double intercept, slope;
          TEvaluator.LinearTrend(siblList, out intercept, out slope);
          // A zero first month would make the ratio below divide by zero, so both outputs are
          // cleared instead.
          if (siblList[0] == 0.0)
          {
            e.ReturnValue = null;
            e.ReturnData = null;
            return;
          }
          // Converts the relative change into an angle in degrees. For example, a first month of
          // 100 and a fitted value of 200 give a ratio of 1, atan(1) = 45°, shown as "45.0°".
          double Value = Math.Atan((intercept + slope*12 - siblList[0])/siblList[0])*180/Math.PI;
          e.ReturnValue = Value.ToString("0.0") + "°";
          e.ReturnData = Value;
        }
      }

      /// <summary>
      /// Detaches both handlers. OnCalcMember is only attached once the Forecasting button has been
      /// clicked.
      /// </summary>
      public override void Close()
      {
        base.Close();
        Grid.OnDrawCell -= Grid_OnDrawCell;
        Grid.OnCalcMember -= Grid_OnCalcMember;
      }
    }
  }
}
