/*
 * Builds a grid with Categories and Products on rows and Date on columns, adds two calculated Date
 * members, and draws images into cells. OnCalcTrendMembers computes both calculated values from a
 * linear trend over the second Date level: a forecast, and the sign of the projection against the
 * first value. DrawPictures runs for every drawn cell. It bolds calculated member captions, swaps
 * trend numbers in data cells for one of two list images, and then calls DrawCategoryPicture,
 * which loads a picture blob for each Categories member from a table on the main form.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using SydeMex.WinForms.Desktop;
using SydeMex.WinForms;
using SydeMex.WinForms.Grid;
using SydeMex.Common;

namespace DEMO.DESKTOP
{
    internal class TExampleEmbeddingImagesIntoCells : TExampleDESKTOP<TOLAPGrid>
    {
        /// <summary>
        /// Main form passed to the constructor, kept to reach FCategories_Picture and its table.
        /// </summary>
        private TfmMain _fmMain;

        public TExampleEmbeddingImagesIntoCells(TfmMain AGrid)
            : base(AGrid)
        {
            _fmMain = AGrid;
        }

        public override void Init()
        {
            base.Init();

            Grid.OnDrawCell += new TEventDrawCell(DrawPictures);
            Grid.OnCalcMember += OnCalcTrendMembers;

            Grid.BeginUpdate();
            try
            {
                // Each lookup returns null when the name is absent, and the matching pivot is then
                // skipped.
                THierarchy H = Grid.Dimensions.FindHierarchyByDisplayName("Categories");

                if (H != null)
                    Grid.PivotingLast(H, TLayoutArea.laRow);

                H = Grid.Dimensions.FindHierarchyByDisplayName("Products");
                if (H != null)
                    Grid.PivotingLast(H, TLayoutArea.laRow);


                H = Grid.Dimensions.FindHierarchyByDisplayName("Date");
                if (H != null)
                {
                    this.Grid.PivotingFirst(H, TLayoutArea.laColumn);

                    // The names given here must match the strings OnCalcTrendMembers compares
                    // against, or the member gets no value from that handler.
                    H.CreateCalculatedMember("3rd Quarter", "This calculated member displays the forecasted values for the 3rd quarter of 1998",
                        H.Levels[1], H.FindMemberByName("1998"), TCustomMemberPosition.cmpLast);

                    H.CreateCalculatedMember("Trend", "Displays the trend of the previuos sales", H.Levels[0], null, TCustomMemberPosition.cmpLast);
                }

                TMeasure measure = Grid.Measures.FindByDisplayName("Sales");

                if (measure != null)
                    measure.Visible = true;

                // The result of FindMember is used without a null check, so the layout must
                // contain a "Condiments" member.
                Grid.CellSet.FindMember("Condiments").DrillAction(TPossibleDrillActions.esCollapsed);

            }
            finally
            {
                Grid.EndUpdate();
            }

        }

        private void DrawPictures(object sender, TEventDrawCellArgs e)
        {

            if (e.Cell.CellType == TCellType.ctMember)
            {
                if (((IMemberCell)e.Cell).Member != null && ((IMemberCell)e.Cell).Member.MemberType == TMemberType.mtCalculated)
                    e.Font = new Font(e.Font, FontStyle.Bold);
            }


            if (e.Cell.CellType == TCellType.ctData)
            {
                IDataCell cell = (IDataCell)e.Cell;
                // The Trend member is looked up by name on every data cell draw. Cells whose
                // address does not include it are drawn unchanged.
                TMember member = Grid.Dimensions.FindHierarchyByDisplayName("Date").FindMemberByName("Trend");

                if (member != null && cell.Address.HasMember(member) && cell.Data != null)
                {
                    e.Text = string.Empty;
                    // A negative Trend value (sign -1) shows image 27 from IL2, and zero or
                    // positive shows image 28. The text is cleared so only the image remains.
                    if ((int)cell.Data < 0) e.Image = (Bitmap)_Main.IL2.Images[27];
                    else e.Image = (Bitmap)_Main.IL2.Images[28];
                    e.Image.MakeTransparent();
                    e.AlignText = StringAlignment.Center;
                    e.ImagePosition = TImagePosition.ipUnderText;
                }
            }

            // Runs for every cell; DrawCategoryPicture returns early unless the cell is a
            // Categories member.
            DrawCategoryPicture(sender, e);
        }

        /// <summary>
        /// Returns the index of the first byte 66 that is immediately followed by byte 77, or -1
        /// when there is none. The loop stops one short of the end so BLOB[i + 1] stays in range,
        /// and an empty or one-byte array gives -1 at once. Example: {0, 66, 77} yields 1.
        /// </summary>
        private int BitmapBeginning(byte[] BLOB)
        {
            int _length = BLOB.Length - 1;
            for (int i = 0; i < _length; i++)
                if ((BLOB[i] == 66) && (BLOB[i + 1] == 77))
                    return i;

            return -1;
        }
        private void DrawCategoryPicture(object sender, TEventDrawCellArgs e)
        {
            if (e.Cell.CellType != TCellType.ctMember) return;
            TMember member = ((IMemberCell)e.Cell).Member;
            
            if (member == null) return;
            if (member.CubeMember == null) return;
            if (string.Compare(member.CubeMember.Hierarchy.DisplayName, "Categories") != 0) return;

            // The row is matched on its Category column equal to the member's display name. No
            // row, or a null value in the picture column, leaves the cell without an image.
            TDataRow row = _fmMain.FCategories_Picture.Table.FindRow("Category", member.DisplayName);
            if (row == null) return;

            object colValue = row[_fmMain.FCategories_Picture];
            if (colValue == null) return;

            byte[] Blob = (byte[])colValue;
            int BeginInd = BitmapBeginning(Blob);
            // A blob with no match cannot be decoded, so drawing stops with an exception.
            if (BeginInd < 0)
                throw new ApplicationException("Wrong image field");

            // The stream starts at the found offset so earlier bytes are skipped. It is not closed
            // because a GDI+ Bitmap built from a stream needs that stream open for the bitmap's
            // lifetime.
            MemoryStream MS = new MemoryStream(Blob, BeginInd, Blob.Length - BeginInd);


            Bitmap Bmp = new Bitmap(MS);
            Bmp.MakeTransparent();

            e.Image = Bmp;
            e.ImagePosition = TImagePosition.ipLeftOnText;
        }

        private void OnCalcTrendMembers(object sender, TCalcMemberArgs e)
        {
            // One handler serves both calculated members and picks the branch by the first
            // calculated member's display name, compared ignoring case.
            if (string.Compare(e.Evaluator.CalculatedMembers[0].DisplayName, "3rd Quarter", true) == 0)
            {
                THierarchy Hierarchy = Grid.Dimensions.FindHierarchyByDisplayName("Date");
                if (Hierarchy != null)
                {
                    // Collects the sibling values of every non-calculated member on the second
                    // Date level, counting null as 0, so calculated members are kept out of the
                    // fit.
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

                    // Combines the fitted coefficients with the number of values. A zero result
                    // shows no text; otherwise it is formatted with grouping and two decimals, so
                    // 12345.678 becomes "12,345.68".
                    double avg = A + B * Values.Count;

                    e.ReturnData = avg;
                    if (avg != 0)
                        e.ReturnValue = avg.ToString("#,0.00");
                    else
                        e.ReturnValue = null;
                }
            }
            else if (string.Compare(e.Evaluator.CalculatedMembers[0].DisplayName, "Trend", true) == 0)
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

                    // Math.Sign reduces the difference to -1, 0 or 1 as an int, which DrawPictures
                    // reads back as an int to pick an image. Example: a projection of 150 against
                    // a first value of 100 gives 1. Zero shows no text.
                    e.ReturnData = Math.Sign(A + B * Values.Count - Values[0]);
                    if ((int)e.ReturnData != 0)
                        e.ReturnValue = e.ReturnData.ToString();
                    else
                        e.ReturnValue = null;

                }
            }
        }

        public override void Close()
        {
            // Removing with new delegate instances works because delegate equality compares target
            // and method.
            Grid.OnDrawCell -= new TEventDrawCell(DrawPictures);
            Grid.OnCalcMember -= OnCalcTrendMembers;
            base.Close();
        }

        public override string DisplayName
        {
            get { return "Embedding images into cells"; }
        }

        public override string FileShortDescription
        {
            get { return @"html\" + "descrEmbeddingImagesIntoCells.htm"; }
        }
        public override string FileDescription
        {
            get { return "EmbeddingImagesIntoCells.htm"; }
        }
    }
}
