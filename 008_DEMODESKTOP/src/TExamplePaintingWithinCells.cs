/*
 * Lays out products by categories on rows and Date on columns, adds a forecast and a "Trend, °"
 * calculated member, and paints a coloured slope in each trend cell. OnCalcTrendMembers2 computes
 * both values and turns the trend into an angle in degrees. PaintTrend reads that angle back from
 * the data cell, draws a filled shape whose top edge rises or falls with it, and then redraws the
 * text over it. Grid_OnDrawCell only bolds calculated member captions, and Close removes the three
 * handlers Init adds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

using SydeMex.WinForms.Desktop;
using SydeMex.WinForms;
using SydeMex.WinForms.Grid;
using SydeMex.Common;
using System.Resources;

namespace DEMO.DESKTOP
{
    internal class TExamplePaintingWithinCells : TExampleDESKTOP<TOLAPGrid>
    {

        public TExamplePaintingWithinCells(TfmMain AGrid)
            : base(AGrid)
        {
        }

        public override void Init()
        {
            base.Init();

            Grid.OnDrawCell += new TEventDrawCell(Grid_OnDrawCell);
            Grid.OnCalcMember += OnCalcTrendMembers2;
            Grid.OnPaintCell += new TEventPaintCell(PaintTrend);

            Grid.BeginUpdate();
            try
            {
                THierarchy H = Grid.Dimensions.FindHierarchyByDisplayName("Products by categories");

                if (H != null)
                    Grid.PivotingLast(H, TLayoutArea.laRow);


                H = Grid.Dimensions.FindHierarchyByDisplayName("Date");
                if (H != null)
                {
                    this.Grid.PivotingLast(H, TLayoutArea.laColumn);

                    H.CreateCalculatedMember("3rd Quarter", "This calculated member displays the forecasted values for the 3rd quarter of 1998",
                        H.Levels[1], H.FindMemberByName("1998"), TCustomMemberPosition.cmpLast);

                    // The name includes the degree sign and must exactly match the string that
                    // PaintTrend and OnCalcTrendMembers2 look up.
                    H.CreateCalculatedMember("Trend, °", "Displays the trend of the previuos sales", H.Levels[0], null, TCustomMemberPosition.cmpLast);
                }

                TMeasure measure = Grid.Measures.FindByDisplayName("Sales");

                if (measure != null)
                    measure.Visible = true;

                // The "1998" result is used without a null check, so the layout must contain that
                // member; "Condiments" is optional.
                IMemberCell IM = Grid.CellSet.FindMember("1998");
                IM.DrillAction(TPossibleDrillActions.esNextLevel);

                IM = Grid.CellSet.FindMember("Condiments");
                if (IM != null) IM.DrillAction(TPossibleDrillActions.esNextLevel);
            }
            finally
            {
                Grid.EndUpdate();
            }
        }

        /// <summary>
        /// Clamps i into [Min, Max]: Restrict(120, -89, 89) is 89 and Restrict(-100, -89, 89) is
        /// -89.
        /// </summary>
        private int Restrict(int i, int Min, int Max)
        {
            return Math.Max(Math.Min(i, Max), Min);
        }
        private void PaintTrend(object sender, TEventPaintCellArgs e)
        {
            IDataCell cell = (e.Cell as IDataCell);

            // A cell that is not a data cell, lies outside the trend column, or has empty text (as
            // when the angle calculation returned null) gets the grid's default drawing and
            // nothing more.
            if (cell == null)
            {
                e.DrawCell();
                return;
            }


            TMember member = Grid.Dimensions.FindHierarchyByDisplayName("Date").FindMemberByName("Trend, °");

            if (member == null)
            {
                e.DrawCell();
                return;
            }

            if (!cell.Address.HasMember(member))
            {
                e.DrawCell();
                return;
            }

            if (e.Text.Length == 0)
            {
                e.DrawCell();
                return;
            }

            // cell.Data holds the angle in degrees set by OnCalcTrendMembers2.
            Single trend = Convert.ToSingle(cell.Data);
            // The full cell is drawn first so the shape lands on its background. The text is drawn
            // again at the end so it stays above the shape.
            e.DrawCell(TDrawPartCell.dpcAll);

            Graphics Canvas = e.Canvas;

            #region Painting arrow for trend

            Rectangle R = e.Rect;
            R.Inflate(-1, -1);

            // The angle is kept within ±89 degrees because the tangent grows without bound near
            // 90.
            int _trend = Restrict((int)trend, -89, 89);
            double _K = Math.Tan(_trend * Math.PI / 180);
            double _gK = -_K;

            int Y0, Y1;
            // Y0 and Y1 are the heights of the edge at the left and right sides, measured from the
            // bottom and clamped to the cell height. Example: 45 degrees in a 100 by 20 cell gives
            // tan 1, so Y0 = -100 clamps to 0 and Y1 = 100 clamps to 20, and after the flip below
            // the edge runs from bottom left to top right.
            Y0 = (int)(_gK * e.Rect.Width);
            Y1 = -Y0;
            Y0 = Restrict(Y0, 0, e.Rect.Height);
            Y1 = Restrict(Y1, 0, e.Rect.Height);

            // The colour shifts by about 2.83 per degree, reaching about 252 at 89, while the
            // other value stays at 255. Color.FromArgb takes alpha, red, green, blue, so the value
            // named green fills the red channel and red fills the green channel: 30 degrees gives
            // red 170 and green 255, and -30 gives red 255 and green 170.
            int green = (int)(255 - _trend * 2.833333);
            int red = (int)(255 + _trend * (2.833333));
            if (_trend < 0) green = 255;
            else red = 255;
            red = Restrict(red, 0, 255);
            green = Restrict(green, 0, 255);

            // Converts heights measured from the bottom into offsets from the top, because screen
            // y grows downward.
            Y0 = e.Rect.Height - Y0;
            Y1 = e.Rect.Height - Y1;

            Point P0 = new Point(e.Rect.Left, e.Rect.Top);

            R.Inflate(-1, -1);
            GraphicsPath p = new GraphicsPath();
            // The sloped top edge, then bottom right and bottom left, close a trapezoid or
            // triangle along the cell's bottom.
            p.AddLines(new Point[] { 
                new Point(P0.X, P0.Y + Y0), 
                new Point(P0.X + e.Rect.Width, P0.Y + Y1), 
                new Point(P0.X + e.Rect.Width, P0.Y + e.Rect.Height), 
                new Point(P0.X, P0.Y + e.Rect.Height) });

            Region R1 = new System.Drawing.Region(p);
            Color c = Color.FromArgb(255, green, red, 0);
            // The smoothing mode is saved and restored, so only the outline here is drawn in high
            // quality.
            SmoothingMode sm = Canvas.SmoothingMode;

            Canvas.FillRegion(new SolidBrush(c), R1);
            Canvas.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
            Canvas.DrawPath(new Pen(c), p);
            Canvas.SmoothingMode = sm;


            #endregion

            e.DrawCell(TDrawPartCell.dpcTextOnly);
        }

        private void Grid_OnDrawCell(object Sender, TEventDrawCellArgs e)
        {
            if (e.Cell.CellType == TCellType.ctMember)
            {
                if (((IMemberCell)e.Cell).Member != null && ((IMemberCell)e.Cell).Member.MemberType == TMemberType.mtCalculated)
                    e.Font = new Font(e.Font, FontStyle.Bold);
            }
        }

        private void OnCalcTrendMembers2(object Sender, TCalcMemberArgs e)
        {
            // Branches on the first calculated member's name, ignoring case; the forecast branch
            // computes the same value as in the images example.
            if (string.Compare(e.Evaluator.CalculatedMembers[0].DisplayName, "3rd Quarter", true) == 0)
            {
                THierarchy Hierarchy = Grid.Dimensions.FindHierarchyByDisplayName("Date");
                if (Hierarchy != null)
                {
                    List<double> Values = new List<double>();
                    TLevel level = Hierarchy.Levels[1];
                    foreach (TMember member in level.Members)
                        if (member.MemberType != TMemberType.mtCalculated)
                        {
                            object ob = e.Evaluator.SiblingValue(member);
                            Values.Add(ob == null ? 0 : Convert.ToDouble(ob));
                        }

                    double A, B;
                    TEvaluator.LinearTrend(Values, out A, out B);

                    double avg = A + B * Values.Count;

                    e.ReturnData = avg;
                    if (avg != 0)
                        e.ReturnValue = avg.ToString("#,0.00");
                    else
                        e.ReturnValue = null;
                }
            }
            else if (string.Compare(e.Evaluator.CalculatedMembers[0].DisplayName, "Trend, °", true) == 0)
            {
                THierarchy Hierarchy = Grid.Dimensions.FindHierarchyByDisplayName("Date");
                if (Hierarchy != null)
                {
                    List<double> Values = new List<double>();
                    TLevel level = Hierarchy.Levels[1];
                    foreach (TMember member in level.Members)
                        if (member.MemberType != TMemberType.mtCalculated)
                        {
                            object ob = e.Evaluator.SiblingValue(member);
                            Values.Add(ob == null ? 0 : Convert.ToDouble(ob));
                        }

                    double A, B;
                    TEvaluator.LinearTrend(Values, out A, out B);

                    // A zero first value would make the ratio below divide by zero, so both
                    // results are null and the cell shows no text.
                    if (Values[0] == 0)
                    {
                        e.ReturnValue = null;
                        e.ReturnData = null;
                        return;
                    }

                    // The relative change from the first value to the projection becomes an angle:
                    // a first value of 100 and a projection of 200 give atan(1), which is 45
                    // degrees, shown as "45.0°".
                    double Tg_K = Math.Atan((A + B * Values.Count - Values[0])/Values[0]) * 180 / Math.PI;

                    e.ReturnData = Tg_K;
                    e.ReturnValue = Tg_K.ToString("0.0") + "°";

                }
            }
        }

        public override void Close()
        {
            // Each handler removed here must match the one added in Init; a new delegate instance
            // matches by target and method.
            Grid.OnDrawCell -= new TEventDrawCell(Grid_OnDrawCell);
            Grid.OnCalcMember -= OnCalcTrendMembers2;
            Grid.OnPaintCell -= new TEventPaintCell(PaintTrend);

            base.Close();
        }

        public override string DisplayName
        {
            get { return "Painting Within Cells"; }
        }

        public override string FileShortDescription
        {
            get { return @"html\" + "descrPaintingWithinCells.htm"; }
        }
        public override string FileDescription
        {
            get { return "PaintingWithinCells.htm"; }
        }
    }
}
