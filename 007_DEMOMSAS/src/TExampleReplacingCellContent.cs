/*
 * Shows Time on the rows, expands its first two levels, and on request shows month member captions
 * as month names. Init expands all nodes of the level cell at (0,1) and then, if a level cell is
 * found there, of the one at (1,1). SetButton places a toolbar button on the main form. Clicking
 * it hooks Grid_OnDrawCell and rebuilds the cell set, after which Month-level member cells display
 * a name instead of a number. Close unhooks the draw handler.
 */
using System;
using System.Windows.Forms;
using SydeMex.WinForms;
using SydeMex.WinForms.Grid;
using SydeMex.Common;
using DEMO;

namespace DEMO.MSAS
{
    internal class TExampleReplacingCellContent : TExample<TOLAPGrid>
    {
        public TExampleReplacingCellContent(TfmMain AGrid)
            : base(AGrid)
        {
        }

        public override string DisplayName
        {
            get { return "Replacing cell content"; }
        }

        public override string FileShortDescription
        {
            get { return "html\\descrReplaceCellContent.htm"; }
        }

        public override string FileDescription
        {
            get { return "html\\ReplacingCellContent.htm"; }
        }

        public override void Init() 
        {
            base.Init();
            Grid.BeginUpdate();
            Grid.PivotingFirst(Grid.Dimensions.FindHierarchy("[Time]"), TLayoutArea.laRow);
            Grid.Measures.Find("[Measures].[Warehouse Sales]").Visible = true;
            Grid.CellSet.Rebuild();
            ILevelCell LevelCell = Grid.CellSet.Cells(0, 1) as ILevelCell;
            if (LevelCell != null)
                LevelCell.ExpandAllNodes(TPossibleDrillActions.esNextLevel);
            if (LevelCell != null) 
                LevelCell = Grid.CellSet.Cells(1, 1) as ILevelCell;
            if (LevelCell != null) 
                LevelCell.ExpandAllNodes(TPossibleDrillActions.esNextLevel);
            Grid.EndUpdate();
        }

        public override void SetButton()
        {
            BtnHelper = new ToolStripButton();
            BtnHelper.Text = "Change month representation";
            BtnHelper.Visible = true;
            // Removing before adding keeps at most one click subscription on this button.
            BtnHelper.Click -= btnHelper_Click;
            BtnHelper.Click += btnHelper_Click;
            BtnHelper.Owner = _Main.tsHelper;
            _Main.btnHelper = BtnHelper;
        }

        private void btnHelper_Click(object sender, EventArgs e)
        {
            // Disabling the button after the first click means the draw handler is added only
            // once. Rebuild follows so the cells are produced again with the handler in place.
            _Main.btnHelper.Enabled = false;
            Grid.OnDrawCell += Grid_OnDrawCell;
            Grid.CellSet.Rebuild();
        }

        private void Grid_OnDrawCell(object Sender, TEventDrawCellArgs e)
        {
            if (e.Cell.CellType != TCellType.ctMember)
                return;
            IMemberCell _cell = (IMemberCell)e.Cell;
            if (_cell.Member == null)
                return;
            if (_cell.Member.Level.DisplayName == "Month")
            {
                // Month members' display names must parse as integers from 1 to 12, which is the
                // range the DateTime constructor accepts. The year 2005 only serves to build a
                // date. "MMMM" gives the full month name in the current culture, for example "3"
                // becomes "March" in English.
                int _month = Convert.ToInt32(_cell.Member.DisplayName);
                DateTime _dt = new DateTime(2005, _month, 1);
                e.Text = _dt.ToString("MMMM");
            }
        }

        public override void Close()
        {
            base.Close();
            Grid.OnDrawCell -= Grid_OnDrawCell;
        }

    }
}
