/*
 * Abstract panel for one modifier slot, chosen by the TAddonType given at construction, built on
 * TAPSIMPLEList. On Init and on every settings change it measures a header height and derives a
 * recommended height from that header plus one modifier-item row. It then passes a gePivotAction
 * event to its own Grid_OnGridEvent. ReLayoutToBottom stacks the visible children top to bottom at
 * the full inner width and turns the stacked height into MinSize. OnPaint draws the body
 * background, then the header text in the top padding, then the visible children that meet the
 * clip rectangle.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;
using System.Linq;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
    internal abstract class TAddonPlaceBox : TAPSIMPLEList
    {
        protected TOLAPChartSettings OLAPChartSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return OLAPToVM_AxisConverter.GetOLAPChartSettings(Grid); }
        }

        protected TPivotManager PivotManager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return OLAPToVM_AxisConverter.GetPivotManager(Grid); }
        }

        protected TChartCellSet CellSet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return OLAPToVM_AxisConverter.GetChartCellSet(Grid); }
        }

        protected SliceChart SliceChart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return OLAPToVM_AxisConverter.GetSliceChart(Grid); }
        }
        /// <summary>
        /// Fixed at construction; AddonType exposes it and ReLayoutToBottom uses it to give the
        /// Details slot its extra minimum height.
        /// </summary>
        TAddonType _AddonType;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected TAddonPlaceBox(TAddonType AAddonType, TPivotPanelType AChanger)
            : base(TPivotPanelType.pptChangerList, AChanger)
        {
            _AddonType = AAddonType;
            // Starts at a 10x10 minimum, and recommends the same, until
            // OLAPAdvancedSettings_OnChanged computes the real sizes.
            MinSize = new Size(10, 10);
            RecomendedSize = MinSize;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Init(TOLAPControlGeneral AGrid)
        {
            base.Init(AGrid);

            // Runs the settings handler once right after Init, so the header padding and
            // recommended size exist before the first layout or paint.
            OLAPAdvancedSettings_OnChanged(this, EventArgs.Empty);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override ContextMenuStrip FillContextMenu(IAPContainer AItem)
        {
            ContextMenuStrip cm = base.FillContextMenu(AItem);

            // The hierarchy/level check and the measure check are separate ifs, so each one that
            // matches adds its entries to the same menu. A current item that is not a drag item
            // leaves the base menu as it is.
            IAPDragItem ch_hr = Current as IAPDragItem;

            if (ch_hr != null)
            {
                if (TDragDroper.ItsHierOrLevel(ch_hr.Data))
                {
                    PivotManager.FillContextMenuForHierarchy(cm, (IAPDragItem)Current);
                }

                if (TDragDroper.ItsMeasure(ch_hr.Data))
                {
                    PivotManager.FillContextMenuForMeasure(cm, (IAPDragItem)Current);
                }
            }


            return cm;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OLAPAdvancedSettings_OnChanged(object sender, EventArgs e)
        {
            base.OLAPAdvancedSettings_OnChanged(sender, e);

            //Определить размер шапки

            if (string.IsNullOrEmpty(DrawData.DrawingText))
            {
                // With no drawing text, a fixed TextSTART is assigned before the header height is
                // read from StringOnce.
                DrawData.TextSTART = "09-AZ";
            }

            // Header height is one text line plus the current vertical text gap plus 2. For
            // example, a 15 px line with a 3+3 gap gives topY 23. It must be read before TextGap
            // is cleared on the next line.
            int topY = DrawData.StringOnce.Height + DrawData.TextGap.Vertical + 2;

            DrawData.TextGap = Padding.Empty;

            // The bottom part starts from the vertical constraints and adds one ModificatorItem
            // row (its MinSize height) plus 4. The row is measured on a separate draw data object,
            // so the box's own DrawData is not touched for it.
            int heightBottomLine = DrawData.Constraints.Vertical;

            TDrawDataAdvanced ddTemp = null;

            ddTemp = new TDrawDataAdvanced(Grid.OLAPPivotAppearanceGeneral[TPivotElement.ModificatorItem]);

            ddTemp.TextSTART = "09-AZ";

            heightBottomLine += ddTemp.MinSize.Height + 4; ;

            DrawData.ResetChanges();

            Padding = new Padding(0, topY, 0, 0);

            // Recommended height is the header padding plus the bottom line. For example, topY 23
            // with constraints 4 and an item MinSize of 20 gives 23 + 4 + 20 + 4 = 51.
            RecomendedSize = new Size(0, Padding.Top + heightBottomLine);

            // Sends a gePivotAction event through this box's grid-event handler, which
            // TAddonPlaceBoxChanger answers by clearing its items and defining them again.
            Grid_OnGridEvent(this, new TGridEventArgs(Grid, TGridEventType.gePivotAction));
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void EndLayoutAction()
        {
            // если DrawData не инициализирована значит выполняется конструктор базового класса
            // и не надо выполнять код в этом методе
            if (DrawData == null)
            {
                base.EndLayoutAction();
                return;
            }

            ReLayoutToBottom();

            // Every child receives APMouseLeave after the relayout. ResumeLayout(false) then lifts
            // the layout suspension without forcing an immediate layout pass.
            foreach (IAPContainer ctr in APControls)
            {
                ctr.APMouseLeave(EventArgs.Empty);
            }

            ResumeLayout(false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Padding GetPadding()
        {
            return GetPadding(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual Padding GetPadding(bool AUseTextGap)
        {
            // The result is the current Padding plus DrawData.Constraints, or the plain Padding
            // when there is no DrawData. With AUseTextGap false, TextGap is zeroed while
            // Constraints is read and then restored, so DrawData ends as it was.
            Padding paddingRet = Padding;

            if (DrawData != null)
            {
                Padding oldTextGap = Padding.Empty;

                if (!AUseTextGap)
                {
                    oldTextGap = DrawData.TextGap;

                    DrawData.TextGap = Padding.Empty;
                }

                Padding constThis = DrawData.Constraints;

                paddingRet = Padding.Add(paddingRet, constThis);

                if (!AUseTextGap)
                {
                    DrawData.TextGap = oldTextGap;
                }
            }

            return paddingRet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void ReLayoutToBottom()
        {
            if (DrawData == null) return;

            // Uses padding without the text gap; children are inset 1 px on the top and left, and
            // 3 px is trimmed from the usable width.
            Padding padding = GetPadding(false);

            int topReal = padding.Top + 1;

            int widthReal = Width - padding.Horizontal - 3;

            int h = 0;

            // Invisible children take no space; h keeps the height of the last visible child, or 0
            // if there is none.
            foreach (IAPContainer ctr in APControls)
            {
                if (ctr.Visible)
                {
                    ctr.BeginLayout();
                    ctr.Left = padding.Left + 1;

                    ctr.Top = topReal;

                    ctr.Width = widthReal;

                    ctr.Height = ctr.RecomendedSize.Height;

                    h = ctr.Height;

                    ctr.EndLayout();

                    topReal += ctr.Height;
                }
            }

            // MinSize becomes the bottom edge of the last stacked child.
            MinSize = new Size(0, topReal);

            //высота Details еще заранее неизвестна
            //нужно определить минимум. для этого сравниваем
            //самый маленьки элемент с padding.Vertical 
            if (AddonType == TAddonType.Details)
            {
                //высоты не было. значит seriesview
                if (h == 0)
                {
                    // With no visible child, the box reserves the larger of padding.Vertical and
                    // two DrawData rows. For example, topReal 30, padding.Vertical 8 and a row of
                    // 18 give 30 + max(8, 36) = 66.
                    MinSize = new Size(0, topReal + Math.Max(padding.Vertical, 2 * DrawData.MinSize.Height));
                }
                else
                {
                    // With children, the box reserves at least one text line, or the vertical
                    // padding if that is larger, below them.
                    MinSize = new Size(0, topReal + Math.Max(padding.Vertical, DrawData.StringOnce.Height));
                }

                // Only the Details slot sets its own Height here; the other types only update
                // MinSize.
                Height = MinSize.Height;
            }
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private Rectangle GetHeaderRect()
        {
            // The header spans the top padding across the width; the body rect below it is 2 px
            // smaller on the right and bottom, matching the outline used in OnPaint.
            return new Rectangle(0, 0, Width - 1, Padding.Top);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Rectangle GetBodyRect()
        {
            return new Rectangle(0, Padding.Top, Width - 2, Height - 2 - Padding.Top);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            if (DrawData == null)
            {
                base.OnPaint(e);
                return;
            }

            Rectangle br = new Rectangle(0, 0, Width - 2, Height - 2);
            new TRectUsial(br);

            // All drawing is skipped when the clip region misses the box outline.
            if (!br.IntersectsWith(e.ClipRectangle)) return;

            Rectangle dRect = GetBodyRect();
            // The background fills the full body rect, and then the rect shrunk by Decreases is
            // handed to the pivot manager's overdraw.
            Rectangle dRectMOD = TCommon.RectDecrease(dRect, DrawData.Decreases);

            DrawData.Rect = dRect;

            TDrawRouting.DrawBackground(e.Graphics, DrawData);

            DrawData.Rect = dRectMOD;

            Grid.PivotManager.OverDrawDataLast(e.Graphics, this, DrawData, null);

            // Between Stored and Restored, the header pass zeroes the top and bottom decreases and
            // all radiuses and draws the text in the header rect. Afterwards the body settings
            // apply again.
            DrawData.Stored();

            Padding padd = DrawData.Decreases;

            padd.Top = 0;
            padd.Bottom = 0;

            DrawData.Decreases = padd;

            DrawData.Radiuses = new TRadiuses(0);

            DrawData.Rect = GetHeaderRect();

            TDrawRouting.DrawTextImage(e.Graphics, DrawData);

            DrawData.Restored();

            if (APControls.Any())
            {
                DrawChildren(e);
            }

            DrawData.ResetChanges();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void DrawChildren(PaintEventArgs e)
        {
            foreach (IAPContainer ctr in APControls)
            {
                if (ctr.Visible)
                {
                    // A child is drawn only when its current draw rect meets the clip rectangle.
                    if (e.ClipRectangle.IntersectsWith(ctr.DrawData.Rect))
                    {
                        ctr.Draw(e);
                    }
                }
            }
        }

        public TAddonType AddonType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _AddonType; }
        }

        public override ISettings Settings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A SettingsExport value set from outside replaces the grid's ModificatorContainer
                // appearance.
                if (SettingsExport != null) return SettingsExport;

                return Grid.OLAPPivotAppearanceGeneral[TPivotElement.ModificatorContainer];
            }
        }

        public ISettings SettingsExport;
    }
}
