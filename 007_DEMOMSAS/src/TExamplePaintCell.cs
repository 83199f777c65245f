/*
 * Adds forecast and trend columns to the Time hierarchy and paints the trend-angle column as a
 * colored slope. Init creates the calculated members, drills into Drink, keeps the angle member in
 * FMemberTrendPaint and subscribes three grid events, which Close unsubscribes. Grid_OnCalcMember
 * computes each calculated value from a linear trend over month or quarter siblings and formats
 * the angle as text ending in a degree sign. Grid_OnPaintCell parses that text back into an angle
 * and draws a red-to-green wedge under the text, while Grid_OnDrawCell bolds cells whose address
 * includes a calculated member.
 */
using System;
using SydeMex.WinForms;
using SydeMex.WinForms.Grid;
using System.Drawing;
using SydeMex.Common;
using System.Drawing.Drawing2D;
using DEMO;

namespace DEMO.MSAS
{
    internal class TExamplePaintCell : TExample<TOLAPGrid>
    {
        public TExamplePaintCell(TfmMain AGrid)
            : base(AGrid)
        {
        }

        public override string DisplayName
        {
            get { return "Painting within cells"; }
        }

        public override string FileShortDescription
        {
            get { return "html\\descrPaintCell.htm"; }
        }

        public override string FileDescription
        {
            get { return "html\\PaintCell.htm"; }
        }

        /// <summary>
        /// Set in Init to the "Trend, °" member. Grid_OnPaintCell uses it to decide which data
        /// cells get the custom drawing.
        /// </summary>
        private TMember FMemberTrendPaint;

        public override void Init() 
        {
            base.Init();
            Grid.BeginUpdate();
            Grid.PivotingFirst(Grid.Dimensions.FindHierarchy("[Product]"), TLayoutArea.laRow);
            THierarchy hrTime = Grid.Dimensions.FindHierarchy("[Time]");
            hrTime.InitHierarchy(-1);
            Grid.PivotingFirst(hrTime, TLayoutArea.laColumn);
            // Define calculated members
            hrTime.CreateCalculatedMember("1998 January forecasted", "", hrTime.Levels[0], null, TCustomMemberPosition.cmpLast);
            // Each member is added with cmpLast at the top Time level, so they follow the existing
            // top-level members in creation order. Their names must match the strings
            // Grid_OnCalcMember compares.
            hrTime.CreateCalculatedMember("1998 Q1 forecasted", "", hrTime.Levels[0], null, TCustomMemberPosition.cmpLast);
            hrTime.CreateCalculatedMember("Trend, °", "", hrTime.Levels[0], null, TCustomMemberPosition.cmpLast);
            // The cell set is rebuilt after the members are added and before FindMember searches
            // it for the Drink member to drill.
            Grid.CellSet.Rebuild();
            Grid.CellSet.FindMember("Drink").DrillAction(TPossibleDrillActions.esNextLevel);
            // The name must match the text given to CreateCalculatedMember exactly, degree sign
            // included.
            this.FMemberTrendPaint = hrTime.FindMemberByName("Trend, °");
            Grid.Measures.Find("[Measures].[Warehouse Sales]").Visible = true;
            Grid.OnCalcMember += Grid_OnCalcMember;
            Grid.OnDrawCell += Grid_OnDrawCell;
            Grid.OnPaintCell += Grid_OnPaintCell;
            Grid.EndUpdate();
        }

        /// <summary>
        /// Custom painting for data cells of the angle column. Any other cell, and an angle cell
        /// with empty text, is drawn by the default e.DrawCell(). For an angle cell it paints only
        /// the background, fills a polygon whose top edge slopes with the angle, outlines it, and
        /// then draws only the text on top.
        /// </summary>
        private void Grid_OnPaintCell(object Sender, TEventPaintCellArgs e)
        {
            IDataCell _cell = e.Cell as IDataCell;
            if (_cell == null)
            {
                // draw particular cell
                e.DrawCell();
                return;
            }
            if (!_cell.Address.HasMember(this.FMemberTrendPaint))
            {
                // draw particular cell
                e.DrawCell();
                return;
            }
            string _strdata = e.Text;
            if (_strdata.Length == 0)
            {
                // draw particular cell
                e.DrawCell();
                return;
            }
            // cut °
            _strdata = _strdata.Substring(0, _strdata.Length - 1);
            // The text is the one Grid_OnCalcMember built with ToString("0.0") plus "°". For
            // example, "26.6°" becomes "26.6" and then 26.6f. Both the formatting and the parsing
            // use the current culture.
            float _angle = Convert.ToSingle(_strdata);
            // draw background, text is not drawed 
            e.DrawCell(TDrawPartCell.dpcBackGround);
            Graphics _g = e.Canvas;
            // the drawing indicator rectangle coordinates 
            // inside the cell borders
            Rectangle _rect = e.Rect;
            _rect.Inflate(-1, -1);
            // fit angle
            int _angleFit = Restrict((int)_angle, -89, 89);
            // angle left height
            double _tan = Math.Tan(_angleFit * Math.PI / 180);
            // angle right height
            double _tanRight = -_tan;
            // Clamping the angle to ±89° keeps the tangent finite. Example: 30° in a cell 100 wide
            // and 20 high gives tan ≈ 0.577, so _l = (int)(-57.7) = -57 and _r = 57. These are
            // then clamped to 0 and 20, so only one side rises.
            int _l = (int)(_tanRight * e.Rect.Width);
            int _r = -_l;
            _l = Restrict(_l, 0, e.Rect.Height);
            _r = Restrict(_r, 0, e.Rect.Height);
            // compute red -> green color table
            int _red = (int)(255 - _angleFit * (255.0 / 90.0));
            // Each degree shifts a channel by 255/90 ≈ 2.83. At 30° red is 255 − 85 = 170, and
            // green, which would be 340, is forced to 255. At −30° green is 170 and red is 255. At
            // 0° both stay 255.
            int _green = (int)(255 + _angleFit * (255.0 / 90.0));
            if (_angleFit < 0)
                _red = 255;
            else
                _green = 255;
            _green = Restrict(_green, 0, 255);
            _red = Restrict(_red, 0, 255);
            // inverse trend dimensions to fit windows y coordinates
            _l = e.Rect.Height - _l;
            _r = e.Rect.Height - _r;
            // indicator point top/left (you can compute min value of top and left)
            Point _point = new Point(e.Rect.Left, e.Rect.Top);
            _rect.Inflate(-1, -1);
            GraphicsPath _path = new GraphicsPath();
            // The points run from the left edge point to the right edge point, then to the
            // bottom-right and bottom-left corners. The region fill treats this figure as a closed
            // polygon.
            Point[] _points = new Point[4]{
              new Point(_point.X, _point.Y + _l),
              new Point(_point.X + e.Rect.Width, _point.Y + _r),
              new Point(_point.X + e.Rect.Width, _point.Y + e.Rect.Height),
              new Point(_point.X, _point.Y + e.Rect.Height)
            };
            _path.AddLines(_points);
            Region _region = new Region(_path);
            Color _color = Color.FromArgb(255, _red, _green, 0);
            // The current smoothing mode is saved so the outline can be drawn in high quality and
            // the mode restored before the text is drawn.
            SmoothingMode _e = _g.SmoothingMode;
            _g.FillRegion(new SolidBrush(_color), _region);
            // draw path
            _g.SmoothingMode = SmoothingMode.HighQuality;
            _g.DrawPath(new Pen(_color), _path);
            _g.SmoothingMode = _e;
            // draw text
            e.DrawCell(TDrawPartCell.dpcTextOnly);
        }

        /// <summary>
        /// Bolds the font of member and data cells whose address contains a calculated member at
        /// any level. Level cells, empty cells and any other cell type keep the default font.
        /// </summary>
        private void Grid_OnDrawCell(object Sender, TEventDrawCellArgs e)
        {
            ICubeAddress _address = null;
            if (e.Cell.CellType == TCellType.ctLevel)
            {
                return;
            }
            if (e.Cell.CellType == TCellType.ctNone)
            {
                return;
            }
            if (e.Cell.CellType == TCellType.ctMember)
            {
                _address = ((IMemberCell)e.Cell).Address;
            }

            if (e.Cell.CellType == TCellType.ctData)
            {
                _address = ((IDataCell)e.Cell).Address;
            }
            if (_address == null)
                return;
            for (int i = 0; i < _address.LevelsCount; i++)
                if (_address.Members(i).MemberType == TMemberType.mtCalculated)
                {
                    e.Font = new Font(e.Font, FontStyle.Bold);
                }


        }

        /// <summary>
        /// The branch is chosen by the display name of the evaluator's first calculated member.
        /// Each branch looks up siblings named "1".."12" (or "Q1".."Q4") in the Time hierarchy,
        /// counts a missing value as 0, and takes the intercept and slope from
        /// TEvaluator.LinearTrend.
        /// </summary>
        private void Grid_OnCalcMember(object Sender, TCalcMemberArgs e)
        {
            // 1998 January forecasted
            if (e.Evaluator.CalculatedMembers[0].DisplayName == "1998 January forecasted")
            {
                double[] year98 = new double[12];
                THierarchy hrTime = Grid.Dimensions.FindHierarchy("[Time]");
                // Pack to array all month values in [1998][January] parent
                for (int i = 1; i <= 12; i++)
                {
                    Object res = e.Evaluator.SiblingValue(hrTime.FindMemberByName(i.ToString()));
                    year98[i - 1] = (res == null) ? 0 : Convert.ToDouble(res);
                }
                // Get linear trend numeric characteristics
                double intercept;
                double slope;
                TEvaluator.LinearTrend(year98, out intercept, out slope);
                // The new member value is the calculated forecasted 1998 with the using time series
                e.ReturnData = intercept + slope * 12;
                // ReturnData keeps the numeric forecast, and ReturnValue holds its text with group
                // separators and two decimals. A forecast of exactly 0 gets null text while
                // ReturnData still holds 0.
                e.ReturnValue = (intercept + slope * 12).ToString("#,0.00");
                if (intercept + slope * 12 == 0)
                    e.ReturnValue = null;
            }
            // 1998 Q1 forecasted
            if (e.Evaluator.CalculatedMembers[0].DisplayName == "1998 Q1 forecasted")
            {
                double[] year98 = new double[4];
                THierarchy hrTime = Grid.Dimensions.FindHierarchy("[Time]");
                // Pack to array all quarter values in [1998] parent
                for (int i = 1; i <= 4; i++)
                {
                    // Quarter members are found by the names "Q1" to "Q4", so the fitted line is
                    // evaluated at 4 instead of 12.
                    Object res = e.Evaluator.SiblingValue(hrTime.FindMemberByName("Q" + i.ToString()));
                    year98[i - 1] = (res == null) ? 0 : Convert.ToDouble(res);
                }
                // Get linear trend numeric characteristics
                double intercept;
                double slope;
                TEvaluator.LinearTrend(year98, out intercept, out slope);
                // The new member value is the calculated forecasted 1998 with the using time series
                e.ReturnData = intercept + slope * 4;
                e.ReturnValue = (intercept + slope * 4).ToString("#,0.00");
                if (intercept + slope * 4 == 0)
                    e.ReturnValue = null;
            }
            // Trend
            if (e.Evaluator.CalculatedMembers[0].DisplayName == "Trend")
            {
                // The text is "positive" only when the trend value at 12 exceeds the first month;
                // an equal or lower value gives "negative". ReturnData keeps the difference, for
                // example 150 − 100 = 50.
                double[] year98 = new double[12];
                THierarchy hrTime = Grid.Dimensions.FindHierarchy("[Time]");
                // Pack to array all month values in [1998] parent
                for (int i = 1; i <= 12; i++)
                {
                    Object res = e.Evaluator.SiblingValue(hrTime.FindMemberByName(i.ToString()));
                    year98[i - 1] = (res == null) ? 0 : Convert.ToDouble(res);
                }
                // Get linear trend numeric characteristics
                double intercept;
                double slope;
                TEvaluator.LinearTrend(year98, out intercept, out slope);
                // Return string value (because of using this calc. member value in criterions) 
                // 2nd trend test: is next value better that first one   
                e.ReturnValue =
                    Math.Sign(intercept + slope * 12 - year98[0]) == 1
                    ? "positive" : "negative";
                e.ReturnData = intercept + slope * 12 - year98[0];
            }
            // Trend, Angle
            if (e.Evaluator.CalculatedMembers[0].DisplayName == "Trend, °")
            {
                double[] year98 = new double[12];
                THierarchy hrTime = Grid.Dimensions.FindHierarchy("[Time]");
                // Pack to array all month values in [1998] parent
                for (int i = 1; i <= 12; i++)
                {
                    Object res = e.Evaluator.SiblingValue(hrTime.FindMemberByName(i.ToString()));
                    year98[i - 1] = (res == null) ? 0 : Convert.ToDouble(res);
                }
                // Get linear trend numeric characteristics
                double intercept;
                double slope;
                TEvaluator.LinearTrend(year98, out intercept, out slope);
                // Return string value (because of using this calc. member value in criterions) 
                if (year98[0] == 0)
                {
                    // A first month of 0 would divide by zero in the angle formula, so the cell
                    // gets neither a value nor text.
                    e.ReturnValue = null;
                    e.ReturnData = null;
                    return;
                }
                // The angle is the arctangent, in degrees, of the relative change from the first
                // month to the trend value at 12. For example, a first month of 100 and a trend
                // value of 150 give atan(0.5) ≈ 26.6°, shown as "26.6°", which Grid_OnPaintCell
                // parses back.
                double Angle = Math.Atan((intercept + slope * 12 - year98[0]) / year98[0]) * 180 / Math.PI;
                e.ReturnValue = Angle.ToString("0.0") + "°";
                e.ReturnData = Angle;
            }
        }

        /// <summary>
        /// Clamps i into [min, max]. If min is greater than max, the result is min.
        /// </summary>
        private int Restrict(int i, int min, int max)
        {
            return Math.Max(Math.Min(i, max), min);
        }

        /// <summary>
        /// Removes the three handlers that Init added.
        /// </summary>
        public override void Close()
        {
            base.Close();
            Grid.OnCalcMember -= Grid_OnCalcMember;
            Grid.OnDrawCell -= Grid_OnDrawCell;
            Grid.OnPaintCell -= Grid_OnPaintCell;
            
        }
    }
}
