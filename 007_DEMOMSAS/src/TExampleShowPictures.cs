/*
 * Adds forecast and trend columns to the Time hierarchy and shows the trend column as pictures.
 * Init subscribes to OnCalcMember and OnDrawCell, pivots Product to rows and Time to columns,
 * rebuilds the cell set, creates three calculated members and drills into Drink. Close
 * unsubscribes both handlers. Grid_OnCalcMember computes each member's value from a linear trend
 * over month or quarter siblings. Grid_OnDrawCell shows calculated member captions in bold navy
 * and replaces the text of each Trend data cell with one of two images, chosen by its "positive"
 * or "negative" value.
 */
using System;
using SydeMex.WinForms;
using SydeMex.WinForms.Grid;
using System.Drawing;
using SydeMex.Common;
using DEMO;

namespace DEMO.MSAS
{
    internal class TExampleShowPictures : TExample<TOLAPGrid>
    {
        public TExampleShowPictures(TfmMain AGrid)
            : base(AGrid)
        {
        }

        public override string DisplayName
        {
            get { return "Embedding images into cells"; }
        }

        public override string FileShortDescription
        {
            get { return "html\\descrShowPictures.htm"; }
        }

        public override string FileDescription
        {
            get { return "html\\ShowPictures.htm"; }
        }

        public override void Init() 
        {
            base.Init();
            Grid.BeginUpdate();
            Grid.OnCalcMember += Grid_OnCalcMember;
            Grid.OnDrawCell += Grid_OnDrawCell;
            
            Grid.PivotingFirst(Grid.Dimensions.FindHierarchy("[Product]"), TLayoutArea.laRow);
            THierarchy hrTime = Grid.Dimensions.FindHierarchy("[Time]");
            hrTime.InitHierarchy(-1);
            Grid.PivotingFirst(hrTime, TLayoutArea.laColumn);
            Grid.CellSet.Rebuild();
            hrTime = Grid.Dimensions.FindHierarchy("[Time]");
            // All three are appended after the existing top-level Time members. Their names must
            // match the strings compared in Grid_OnCalcMember and Grid_OnDrawCell.
            TMember member1 = hrTime.CreateCalculatedMember("1998 January forecasted", "", hrTime.Levels[0], null, TCustomMemberPosition.cmpLast);
            TMember member2 = hrTime.CreateCalculatedMember("1998 Q1 forecasted", "", hrTime.Levels[0], null, TCustomMemberPosition.cmpLast);
            TMember member3 = hrTime.CreateCalculatedMember("Trend", "", hrTime.Levels[0], null, TCustomMemberPosition.cmpLast);
            Grid.CellSet.FindMember("Drink").DrillAction(TPossibleDrillActions.esNextLevel);
            Grid.Measures.Find("[Measures].[Warehouse Sales]").Visible = true;
            Grid.EndUpdate();
        }

        /// <summary>
        /// Member cells of calculated members get a bold navy caption. For data cells, the Trend
        /// member is looked up on every call. If the cell's address contains it, the text is
        /// cleared and one of two images from the main form's IL2 list is shown centered under the
        /// empty text.
        /// </summary>
        private void Grid_OnDrawCell(object Sender, TEventDrawCellArgs e)
        {
            if (e.Cell.CellType == TCellType.ctMember 
                && ((IMemberCell)e.Cell).Member != null 
                && ((IMemberCell)e.Cell).Member.MemberType == TMemberType.mtCalculated)
            {
                e.Font = new Font(e.Font, FontStyle.Bold);
                e.ForeColor = Color.Navy;
            }
            if (e.Cell.CellType == TCellType.ctData)
            {
                IDataCell dataCell = (IDataCell)e.Cell;
                TMember member = Grid.Dimensions.FindHierarchy("[Time]").FindMemberByName("Trend");
                if ((member != null) && (dataCell.Address.HasMember(member)))
                {
                    // Clear cell text
                    e.Text = "";
                    // The value comes from the "Trend" branch of Grid_OnCalcMember. Anything other
                    // than "negative" selects the other image.
                    if (dataCell.Value == "negative")
                    {
                        e.Image = (Bitmap)_Main.IL2.Images[27];
                    }
                    else
                    {
                        e.Image = (Bitmap)_Main.IL2.Images[28];
                    }
                    // MakeTransparent with no argument treats the color of the bitmap's lower-left
                    // pixel as transparent.
                    e.Image.MakeTransparent();
                    e.AlignText = StringAlignment.Center;
                    e.ImagePosition = TImagePosition.ipUnderText;
                }
            }
        }

        /// <summary>
        /// Chooses the branch by the display name of the evaluator's first calculated member. Each
        /// branch gathers siblings named "1".."12" or "Q1".."Q4" from the Time hierarchy, counts
        /// missing values as 0, fits TEvaluator.LinearTrend, and evaluates the line at 12 or 4.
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
                // The forecast is shown with group separators and two decimals. An exact 0 leaves
                // the text null while ReturnData holds 0.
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
                    // The four quarter siblings are found by the names "Q1" to "Q4".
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
                // This branch feeds the image choice in Grid_OnDrawCell. For example, a first
                // month of 100 and a trend value of 150 give "positive" with ReturnData 50, while
                // a difference of 0 or less gives "negative".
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
                    // A first month of 0 would divide by zero in the angle formula, so no value or
                    // text is returned.
                    e.ReturnValue = null;
                    e.ReturnData = null;
                    return;
                }
                // The arctangent of the relative change, converted to degrees: a first month of
                // 100 and a trend value of 150 give about 26.6°.
                double Angle = Math.Atan((intercept + slope * 12 - year98[0]) / year98[0]) * 180 / Math.PI;
                e.ReturnValue = Angle.ToString("0.0") + "°";
                e.ReturnData = Angle;
            }
        }

        /// <summary>
        /// Unsubscribes the two handlers that Init added, after base.Close runs.
        /// </summary>
        public override void Close()
        {
            base.Close();
            Grid.OnCalcMember -= Grid_OnCalcMember;
            Grid.OnDrawCell -= Grid_OnDrawCell;
        }

    }
}
