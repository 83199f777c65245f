/*
 * Draws the header cells of a chart grid, wrapping each ICell of a cell set as a glyph that places
 * itself against the chart's plot axes or grid rows and handles drill clicks. The TPTCell
 * constructor builds draw data from settings chosen by the cell's span type, then loads the cell's
 * data, then creates its drill buttons; subclasses supply position and size. TPTCellCol and
 * TPTCellLevel sit in the fixed columns and follow the Y plots or the grid rows, while TPTCellRow
 * sits in the fixed rows and follows the X plots. Drawing paints the background first, which also
 * sets the text margins that clear the drill buttons, and then the text.
 */
using SydeMex.Common;
using SydeMex.CommonChart;
using SydeMex.WinForms.Grid;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace SydeMex.WinForms.GridChart
{
    #region Cells
    /// <summary>
    /// Shared base for the cell glyphs: it holds the wrapped cell, its draw data and its drill
    /// buttons, and runs drill actions, while position and size come from the subclasses.
    /// </summary>
    internal abstract class TPTCell : TPTGlyphContainer, IDrillable
    {
        private ICell m_Cell;
        private TCellSet m_CellSet;
        private TDrawData m_TDrawData;
        private TOLAPChartbase m_OwnerGrid;
        /// <summary>
        /// Null when CreateDrillCell gives no buttons, which makes IsDrillable false and turns
        /// every drill method into a no-op.
        /// </summary>
        private TPTDrillCell m_IDrillButtons;
        /// <summary>
        /// Set only for a member cell that has values; when set, Draw paints this list instead of
        /// the base glyph.
        /// </summary>
        private TListDrawBase m_ListDraw;
        /// <summary>
        /// Raw data of a member cell without values; a byte array here is turned into the cell
        /// image.
        /// </summary>
        private object m_Data;

        public bool IsDrillable { get { return m_IDrillButtons != null; } }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="AChartGrid"></param>
        /// <param name="ACell"></param>
        public TPTCell(SliceChart AChartGrid, ICell ACell)
            : base(AChartGrid)
        {
            m_Cell = ACell;
            m_CellSet = ACell.CellSet;
            m_OwnerGrid = Parent.Grid;
            TSpanType spanType = m_Cell.ToSpanType();
            // Settings are picked by the cell's span type, so each span type can carry its own
            // draw settings.
            ISettings settings = m_OwnerGrid.OLAPGridSettings.Properties.SettingsBySpanType(spanType);
            m_TDrawData = new TDrawData(settings, false);
            // The pool defaults and ResetChanges run before m_Data_Init, which then writes the
            // cell's own text, image and image position on top.
            m_DrawData_Init();
            m_Data_Init();
            // Drill buttons are made last, once the draw data and data are in place, and are given
            // this cell.
            m_IDrillButtons = TPTDrillCell.CreateDrillCell(AChartGrid, this);
        }

        /// <summary>
        /// Only member cells load data. A member cell with values is drawn as a list, with its data
        /// as the leading text and the image below the text; otherwise its raw data is kept.
        /// </summary>
        private void m_Data_Init()
        {
            T_MemberCell cell = m_Cell as T_MemberCell;
            if (cell != null)
            {
                IEnumerable<ICellValue> list = cell.Values;
                if (list != null && list.Any())
                {
                    m_ListDraw = new TListDrawBase(cell.Data, list, m_TDrawData);
                    m_TDrawData.TextSTART = cell.Data as string;
                    m_TDrawData.ImagePosition = TImagePosition.ipBottomOnText;
                }
                else
                {
                    Data = cell.Data;
                    if (Data is byte[])
                    {
                        // The owner grid converts the bytes; if the result is not an Image, the
                        // as-cast leaves Image null.
                        m_TDrawData.Image = m_OwnerGrid.ConvertOLEToCell(Data) as System.Drawing.Image;
                        // Width and Height are virtual, so this runs the subclass setters:
                        // TPTCellCol widens its column only for a one-column cell, TPTCellRow
                        // stores a minimum width, and the Height setters shown ignore the value.
                        Width = m_TDrawData.MinSizeFULL.Width;
                        Height = m_TDrawData.MinSizeFULL.Height;
                    }
                }
            }
        }
        private void m_DrawData_Init()
        {
            TDrawDataPool pool = m_OwnerGrid.ChartsInternalGrid.DrawDataPool;
            m_TDrawData.DrawDataChangeble = pool.DataByStandart(m_Cell.ToSpanType());
            m_TDrawData.ResetChanges();
        }

        /// <summary>
        /// A null or empty value is replaced by a single space.
        /// </summary>
        protected string GetText()
        {
            if (m_Cell != null && String.IsNullOrEmpty (m_Cell.Value))
            {
                return " ";
            }
            return m_Cell.Value;
        }

        internal TDrawData DrawData { get { return m_TDrawData; } }
        public ICell Cell { get { return m_Cell; } }
        public TCellSet CellSet { get { return m_CellSet; } }

        /// <summary>
        /// Returns null when the cell has no drill buttons.
        /// </summary>
        public IPTPlacement GetDrillButtons()
        {
            if (IsDrillable)
                return m_IDrillButtons;
            return null;
        }

        public override void Draw(System.Drawing.Graphics g, System.Drawing.Rectangle Clip, TDrawThis ADrawThis)
        {
            // A cell with a value list paints only that list and skips the base glyph drawing.
            if (m_ListDraw == null)
            {
                base.Draw(g, Clip, ADrawThis);
                return;
            }
            m_ListDraw.Draw(g);
        }

        public void DrawDrillButtons(System.Drawing.Graphics g, System.Drawing.Rectangle ARect)
        {
            if (IsDrillable)
                m_IDrillButtons.Draw(g, ARect);
        }

        // === Fucntional ===
        /// <summary>
        /// Return not over from point ALocation
        /// </summary>
        /// <param name="ALocation"></param>
        /// <returns></returns>
        public TPossibleDrillActions GetAction(Point ALocation)
        {
            // Asks the drill buttons which action lies under the point; with no buttons the answer
            // is esNone.
            if (IsDrillable)
                return m_IDrillButtons.Actions(ALocation);
            return TPossibleDrillActions.esNone;
        }

        /// <summary>
        /// Выполняет действие дрилла для кнопки, находящейся в точке point
        /// </summary>
        /// <param name="AGrid"></param>
        /// <param name="point"></param>
        public void DrillApprobation(TChartsInternalGrid AGrid, Point point) { DrillApprobation(AGrid, point, 1); }

        public void DrillApprobation(TChartsInternalGrid AGrid, Point point, int AClicks)
        {
            // Only a point on a drill button gives an action, or a double click on a member (all
            // its actions, as in the grid). Clicks anywhere else do nothing.
            TPossibleDrillActions actions = GetAction(point);
            IMemberCell memberCell = Cell as IMemberCell;
            // Example: a double click on a member cell at a point with no button still drills,
            // using all of the member's possible actions.
            if (AClicks == 2 && memberCell != null)
                actions = memberCell.PossibleDrillActions;
            if (actions == TPossibleDrillActions.esNone)
                return;
            // The update rebuilds the cell set and the charts once the drill is made.
            m_OwnerGrid.BeginUpdate();
            if (memberCell != null)
                memberCell.DrillAction(actions);
            // For a level cell, esCollapsed collapses every node; any other action expands all
            // nodes with that action.
            ILevelCell levelCell = Cell as ILevelCell;
            if (levelCell != null)
            {
                if (actions == TPossibleDrillActions.esCollapsed)
                    levelCell.CollapseAllNodes();
                else
                    levelCell.ExpandAllNodes(actions);
            }
            m_OwnerGrid.EndUpdate();
        }
        /// <summary>
        /// Показываем кнопки дрилла для ячейки справочника или иерархии
        /// </summary>
        public bool ShowDrillButtons
        {
            get
            {
                TOLAPGridBaseSettings gs = Parent.Grid.OLAPGridSettingsGeneral;
                if (Cell.CellType != TCellType.ctMember && Cell.CellType != TCellType.ctLevel)
                    return false;
                // Only member and level cells show buttons. They show always when ShowDrillButtons
                // is on in the general settings; otherwise they show only on the cell under the
                // mouse, and only when the show mode is not rsBtnNone.
                return gs.ShowDrillButtons || ((gs.DrillButtonsShowMode != TrsModeShowMembers.rsBtnNone) && (Parent.CellUnderMouse == this));
            }
        }
        /// <summary>
        /// показываем координаты ячейки. для отладки
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return string.Format("col={0}, row={1}, value={2}, {3}", Cell.StartColumn, Cell.StartRow, Cell.Value, base.ToString());
        }

        public TListDrawBase ListDraw
        {
            get { return m_ListDraw; }
            set { m_ListDraw = value; }
        }

        public object Data
        {
            get { return m_Data; }
            set { m_Data = value; }
        }
    }

    /// <summary>
    /// Класс графического представления ячейки типа TCellType.ctMember или TCellType.ctLevel 
    /// и типа всех ячеек для MemberCell с Data типа Image
    /// </summary>
    internal class TPTCellCol : TPTCell
    {
        /// <summary>
        /// 
        /// </summary>
        public TPTCellCol(SliceChart AChartGrid, ICell ACell)
            : base(AChartGrid, ACell)
        {
            // Only cells starting at or before the last fixed column are accepted; any other cell
            // throws ArgumentException.
            if (ACell.StartColumn > CellSet.FixedColumns)
            {
                throw new System.ArgumentException("this ACell unavaliable!");
            }
        }

        public override int Top
        {
            get
            {
                int Result = 0;
                // Top is the Y list top plus the top of the plot at the cell's row, counted from
                // the first non-fixed row. With no plots, or no plot at that index, it is just the
                // Y list top.
                Result = Parent.ListY.Top;
                if (Parent.ListY.Count != 0)
                {
                    TPlotAxisBase Axis = Parent.ListY.GetPlotFrom(Cell.StartRow - CellSet.FixedRows);
                    if (Axis != null)
                    {
                        Result += Axis.Top;
                    }
                }
                return Result;
            }
        }

        public override int Left
        {
            // Left is the total width of the columns before the cell, from 0 to StartColumn - 1.
            get { return Parent.WidthsColumns(0, Cell.StartColumn - 1); }
        }

        public override int Width
        {
            // Example: StartColumn 1 and ColSpan 2 sum the widths of columns 1 and 2.
            get { return Parent.WidthsColumns(Cell.StartColumn, Cell.StartColumn + Cell.ColSpan - 1); }
            protected internal set
            {
                if (Width == value) return;
                // The column only grows, and only for a one-column cell; a spanning cell leaves
                // the widths alone.
                if (Cell.ColSpan == 1)
                {
                    Parent.PTColumns[Cell.StartColumn].Width = Math.Max(Parent.PTColumns[Cell.StartColumn].Width, value);
                }
            }
        }

        public override int Height
        {
            get
            {
                int h = 0;
                if (Parent.ListY.Count > 0)
                {
                    // Sums the current heights of the Y plots over the cell's rows, counted from
                    // the first non-fixed row; StartRow 3, RowSpan 2 and FixedRows 2 pass 1 and 3.
                    // With no plots the height is 0.
                    Parent.ListY.DoThisFor(Cell.StartRow - CellSet.FixedRows, Cell.StartRow + Cell.RowSpan - CellSet.FixedRows,
                      delegate(TPlotAxisBase axis)
                      {
                          h += axis.GetHeightNow;
                      }
                    );
                }
                return h;
            }

            // Height is derived from the plots, so a set value is dropped.
            protected set
            {

            }
        }

        /// <summary>
        /// Points the reset draw data at the cell bounds with the cell text and paints the
        /// background. Shown drill buttons are drawn in the bounds grown by one pixel and shifted
        /// by the constraint padding. The text margin then moves past them: down by the button
        /// height plus 2 for a member cell, or right by the button width plus 2 otherwise.
        /// DrawTextDirected uses these margins.
        /// </summary>
        public void DrawBackground(Graphics g, Rectangle Clip)
        {
            Rectangle R = Bounds;
            DrawData.ResetChanges();
            DrawData.MarginTop = 0;
            DrawData.MarginLeft = 0;
            DrawData.Rect = R;
            DrawData.TextSTART = GetText();
            TDrawRouting.DrawBackground(g, DrawData);
            R.Inflate(1, 1);
            if ((ShowDrillButtons) && (IsDrillable))
            {
                Padding padding = DrawData.Constraints;
                R.Offset(padding.Left, padding.Top);
                DrawDrillButtons(g, R);
                if (Cell is IMemberCell)
                    DrawData.MarginTop = this.GetDrillButtons().Height + 2;
                else DrawData.MarginLeft = this.GetDrillButtons().Width + 2;
            }

        }

        protected virtual void DrawTextDirected(Graphics g, Rectangle Clip)
        {
            // The text follows the Y axis text direction from the chart settings; horizontal text
            // uses the plain routine.
            TTextDirection TextDirection = Parent.Grid.OLAPChartSettings.AxisY.TextDirection;
            if (TextDirection == TTextDirection.Horizontal)
            {
                TDrawRouting.DrawTextImage(g, DrawData);
                return;
            }
            TDrawRouting.DrawTextImageByDirection(g, DrawData, TextDirection);
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="g"></param>
        /// <param name="Clip"></param>
        public override void Draw(Graphics g, Rectangle Clip)
        {
            // The background must come first, since it sets the margins that the text is drawn
            // with.
            DrawBackground(g, Clip);
            DrawTextDirected(g, Clip);
        }
    }

    /// <summary>
    /// Класс графического представления ячейки типа TCellType.ctLevel для ячейки столбца
    /// </summary>
    internal class TPTCellLevel : TPTCellCol
    {
        /// <summary>
        /// 
        /// </summary>
        public TPTCellLevel(SliceChart AChartGrid, ICell ACell)
            : base(AChartGrid, ACell)
        {
            // Accepts level cells only; the base constructor has already checked the column.
            if (ACell.CellType != TCellType.ctLevel)
            {
                throw new System.ArgumentException("this ACell unavaliable!");
            }
        }

        int ScaleToAxis(int value)
        {
            // Multiplies by the Y list axis width over MinSizeFar, plus one. Example: an axis
            // width of 50 and a MinSizeFar of 100 give 1.5, so 40 becomes 60. A MinSizeFar of 0
            // makes the factor infinite or NaN, and Convert.ToInt32 then throws OverflowException.
            double percent = (Parent.ListY.AxisSize.Width * 1.0) / (Parent.ListY.MinSizeFar) + 1;
            return Convert.ToInt32(value * percent);
        }

        public override int Top
        {
            get
            {
                // Top sums the grid row heights above the cell, not the plot positions that the
                // base uses.
                int Top = 0;
                for (int i = 0; i < Cell.StartRow; i++)
                {
                    Top += Parent.PTRows.Heights[i];
                }
                return Top;
            }
        }
        /// <summary>
        /// 
        /// </summary>
        public override int Left
        {
            // Left and Width are the base column values scaled by ScaleToAxis. The Width setter
            // ignores values, so setting a width never widens the column.
            get { return ScaleToAxis(base.Left); }
        }
        public override int Width
        {
            get { return ScaleToAxis(base.Width); }
            protected internal set { }
        }
        /// <summary>
        /// 
        /// </summary>
        public override int Height
        {
            // Height comes from the grid rows the cell spans; set values are ignored.
            get { return Parent.HeightsRows(Cell.StartRow, Cell.StartRow + Cell.RowSpan - 1); }
            protected set { }
        }

        protected override void DrawTextDirected(Graphics g, Rectangle Clip)
        {
            // Level cells always draw horizontal text, whatever the axis setting.
            TDrawRouting.DrawTextImage(g, DrawData);
        }

    }

    /// <summary>
    /// Класс графического представления ячейки ряда
    /// </summary>
    internal class TPTCellRow : TPTCell
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="AChartGrid"></param>
        /// <param name="ACell"></param>
        public TPTCellRow(SliceChart AChartGrid, ICell ACell)
            : base(AChartGrid, ACell)
        {
            // Only cells starting at or before the last fixed row are accepted; any other cell
            // throws ArgumentException.
            if (ACell.StartRow > CellSet.FixedRows)
            {
                throw new System.ArgumentException("this ACell unavaliable!");
            }
        }

        public override int Top
        {
            // Top is the total height of the rows above the cell.
            get { return 0 + Parent.HeightsRows(0, Cell.StartRow - 1); }
        }

        public override int Left
        {
            get
            {
                // Left is the X list left plus the left of the plot at the cell's column, counted
                // from the first non-fixed column. With no plots, or no plot there, it is the X
                // list left.
                int Result = Parent.ListX.Left;
                if (Parent.ListX.Count != 0)
                {
                    TPlotAxisBase Axis = Parent.ListX.GetPlotFrom(Cell.StartColumn - CellSet.FixedColumns);
                    if (Axis != null)
                    {
                        Result += Axis.Left;
                    }
                }
                return Result;
            }
        }

        public override int Width
        {
            get
            {
                int w = 0;
                if (Parent.ListX.Count != 0)
                {
                    // Sums the current X plot widths over the spanned columns, counted from the
                    // first non-fixed column.
                    Parent.ListX.DoThisFor(Cell.StartColumn - CellSet.FixedColumns, Cell.StartColumn + Cell.ColSpan - CellSet.FixedColumns,
                    delegate(TPlotAxisBase axis)
                    {
                        w += axis.GetWidthNow;
                    }
                    );
                }
                // A width stored by the setter acts as a minimum: plots of 40 and 40 with a stored
                // 100 give 100. A stored 0 is ignored.
                if (_Bounds.Width != 0)
                {
                    w = Math.Max(w, _Bounds.Width);
                }
                return w;
            }
            protected internal set { _Bounds.Width = value; }
        }

        public override int Height
        {
            // Height comes from the spanned grid rows; set values are ignored.
            get { return Parent.HeightsRows(Cell.StartRow, Cell.StartRow + Cell.RowSpan - 1); }
            protected set { }
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="g"></param>
        /// <param name="Clip"></param>
        public override void Draw(Graphics g, Rectangle Clip)
        {
            // Unlike TPTCellCol, this neither resets the draw data nor clears MarginTop, and it
            // draws the buttons in the plain bounds.
            Rectangle r = Bounds;
            DrawData.Rect = r;
            DrawData.TextSTART = GetText();
            TDrawRouting.DrawBackground(g, DrawData);
            // The drill buttons stand at the cell's left, the text after them.
            DrawData.MarginLeft = 0;
            if (ShowDrillButtons && IsDrillable)
            {
                DrawDrillButtons(g, r);
                DrawData.MarginLeft = GetDrillButtons().Width + 2;
            }
            TDrawRouting.DrawTextImage(g, DrawData);
        }

    }
    #endregion
}
