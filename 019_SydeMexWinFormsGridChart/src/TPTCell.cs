/*
 * Holds one chart cell together with its draw settings and optional drill buttons, and turns
 * clicks on those buttons into drill actions on the cell. The constructor picks settings by the
 * cell's span type and links the draw data to the grid pool's entry for that type. It then asks
 * TPTDrillCell for buttons, which exist only when the cell offers some drill action. GetAction and
 * DrillApprobation pass a point to those buttons and dispatch the resulting action to a member or
 * level cell.
 */
namespace SydeMex.WinForms.GridChart
{
	using System;
	using System.Runtime.CompilerServices;
    using System.Drawing.Text;
    using System.Windows.Forms;
    using System.Drawing;
    using SydeMex.Common;

    internal abstract class TPTCell : TPTGlyphContainer, IDrillable
    {
        private ICell _Cell;
        private TCellSet _CellSet;
        private SydeMex.Common.TDrawData _DrawData;
        private TOLAPChart FGrid;

        private TPTDrillCell _DrillCell;

        public bool IsDrillable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _DrillCell != null;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TPTCell(TChartsInternalGrid AChartGrid, ICell ACell)
            : base(AChartGrid)
        {
            // _Cell is stored first because the Cell property, read by ToSpanType and
            // SettingsBySpanType below, returns it. ACell must not be null, since its CellSet is
            // read at once.
            _Cell = ACell;
            this._CellSet = ACell.CellSet;

            // Parent.Grid must be a TOLAPChart or the cast throws; FGrid is needed by
            // SetDrawDataIntoHash right after.
            FGrid = (TOLAPChart)Parent.Grid;

            TSpanType st = TCommonWF.ToSpanType(Cell);

            Common.ISettings Settings = TCommonWF.SettingsBySpanType(FGrid.OLAPGridSettings, st);

            _DrawData = new SydeMex.Common.TDrawData(Settings, false);
            this.SetDrawDataIntoHash();
            
            // Created last because the drill buttons' Init reads this cell's Cell and
            // DrawData.Constrains, so both must already be set. The factory returns null when no
            // action applies, which makes IsDrillable false.
            _DrillCell = TPTDrillCell.CreateDrillCell(AChartGrid, this);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetDrawDataIntoHash()
        {
            TDrawDataPool _DrawPool = FGrid.ChartsInternalGrid.DrawDataPool;

            // The changeable draw data is taken from the grid's pool by span type, and
            // ResetChanges then clears the change state.
            this.DrawData.DrawDataChangeble = _DrawPool.DataByStandart(TCommonWF.ToSpanType(Cell));

            DrawData.ResetChanges();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected string GetText()
        {
            // Empty values become a single space.
            if ((_Cell != null) && (String.IsNullOrEmpty(_Cell.Value)))
            {
                return " ";
            }
            else
            {
                return _Cell.Value;
            }
        }

        internal SydeMex.Common.TDrawData DrawData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _DrawData;
            }
        }

        public ICell Cell
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Cell;
            }
        }

        public TCellSet CellSet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _CellSet;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SydeMex.CommonChart.IPTPlacement GetDrillButtons()
        {
            if (IsDrillable)
            {
                return _DrillCell;
            }

            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawDrillButtons(Graphics g, Rectangle ARect)
        {
            if (IsDrillable)
            {
                _DrillCell.Draw(g, ARect);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SydeMex.Common.TPossibleDrillActions GetAction(Point ALocation)
        {
            if (IsDrillable)
            {
                return _DrillCell.Actions(ALocation);
            }

            return SydeMex.Common.TPossibleDrillActions.Nothing;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrillApprobation(TChartsInternalGrid AGrid, Point point)
        {
            SydeMex.Common.TPossibleDrillActions action = GetAction(point);

            if (action != SydeMex.Common.TPossibleDrillActions.Nothing)
            {
                // A cell implementing both interfaces receives the action through each. For a
                // level cell, CollapseAll collapses all nodes and any other action is passed on to
                // ExpandAllNodes.
                IMemberCell membercell = Cell as IMemberCell;
                if (membercell != null)
                {
                    membercell.DrillAction(action);
                }

                ILevelCell levelcell = Cell as ILevelCell;
                if (levelcell != null)
                {
                    if (action == SydeMex.Common.TPossibleDrillActions.CollapseAll)
                    {
                        levelcell.CollapseAllNodes();
                    }
                    else
                    {
                        levelcell.ExpandAllNodes(action);                        
                    }
                }                
            }
        }

        public bool ShowDrillButtons
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                TOLAPGridBaseSettings settings = Parent.Grid.OLAPGridSettingsGeneral;

                // Only member and level cells can show drill buttons.
                if ((Cell.CellType != TCellType.MemberCell) && (Cell.CellType != TCellType.LevelCell))
                {
                    return false;
                }
                // && binds tighter than ||, so buttons show when ShowDrillButtons is set, or when
                // the mode is not msmRightBottom and this cell is the one under the mouse.
                return settings.ShowDrillButtons || settings.DrillButtonsShowMode != TrsModeShowMembers.msmRightBottom && this.Parent.GridChart.ChartsInternalGrid.CellUnderMouse == this;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return String.Format("col={0}, row={1}, value={2}, {3}", Cell.StartColumn, Cell.StartRow, Cell.Value, base.ToString());
        }
    }
}
