/*
 * Concrete modifier box that shows the pivot item bound to one addon slot (color, fore color,
 * size, shape, or the details list) and rebuilds it on grid events. It must sit inside a
 * TAPSIMLEListAddons: the parent-changed handler throws otherwise, and the item factory reads
 * per-list settings from that parent, falling back to grid appearance defaults. Visibility follows
 * the grid's cellset mode and the box's panel type, recomputed on Init and on analysis-type
 * changes. Events clear the box, refill it from the grid's FLayout and flag a relayout; while the
 * grid is updating, the refill waits for geEndUpdate.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
    internal class TAddonPlaceBoxChanger : TAddonPlaceBox, IAPDragContainer, IAPDrag
    {
        // название поля отображенного в контейнере
        TAPSIMPLEListItemBtn _Item;

        private IAPContainer Item
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Item; }
        }

        /// <summary>
        /// Null when the parent is absent or of another type; Grid_OnGridEvent ignores all events
        /// in that state.
        /// </summary>
        public TAPSIMLEListAddons ParentList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Parent as TAPSIMLEListAddons; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TAddonPlaceBoxChanger(TAddonType AAddonType, TPivotPanelType AChanger)
            : base(AAddonType, AChanger)
        {
            ParentChanged += AddonPlaceBoxChanger_ParentChanged;
            Init(TPivotPanelType.pptChangerList, AChanger);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void AddonPlaceBoxChanger_ParentChanged(object a, EventArgs b)
        {
            if (Parent == null) return;

            // A null parent, meaning the box was removed, is accepted. Any parent other than
            // TAPSIMLEListAddons throws, since item creation reads settings from ParentList.
            if (ParentList == null) throw new Exception("The method or operation is not implemented.");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Init(TOLAPControlGeneral AGrid)
        {
            base.Init(AGrid);
            
            SmthEnabledable();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void DrawChildren(PaintEventArgs e)
        {
            // Just before each child draws, its draw data is overwritten with the ModificatorItem
            // decreases, radiuses, text gap and font, so the box's item style replaces the item's
            // own values.
            TSettings ms = Grid.OLAPPivotAppearanceGeneral[TPivotElement.ModificatorItem];

            foreach (IAPContainer ctr in APControls)
            {
                if (ctr.Visible)
                {
                    if (e.ClipRectangle.IntersectsWith(ctr.DrawData.Rect))
                    {
                        ctr.DrawData.Decreases = ms.Decreases;
                        ctr.DrawData.Radiuses = ms.Radiuses;
                        ctr.DrawData.TextGap = ms.TextGap;
                        ctr.DrawData.Font = ms.Font;

                        ctr.Draw(e);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Grid_OnGridEvent(object Sender, TGridEventArgs e)
        {
            // Without an addons parent no event is handled, and the base handler is not called
            // either.
            if (ParentList == null) return;

            switch (e.EventType)
            {
                case TGridEventType.geAnalysisTypeChanged:
                    SmthEnabledable();
                    break;
                case TGridEventType.geRebuildNodes:
                case TGridEventType.geAddCalculatedMember:
                case TGridEventType.geAddGroup:
                case TGridEventType.geDeleteCustomMember:
                case TGridEventType.gePivotAction:
                case TGridEventType.geActiveChanged:
                    // While the grid is updating, the box stays empty and only flags a relayout; a
                    // later geEndUpdate refills it.
                    Clear();
                    if (!Grid.IsUpdating)
                    {
                        // если uUpdateing == false то только тогда вызвать DefinePivotItems
                        DefinePivotItems();
                        Invalidate();
                        DefineEnabledable(Manager);
                    }
                    NeedToReLayout = true;
                    break;
                case TGridEventType.geEndUpdate:
                case TGridEventType.geFilterAction:
                    // End of update and filter changes always refill and Refresh at once, whatever
                    // IsUpdating says.
                    Clear();
                    DefinePivotItems();
                    Invalidate();
                    NeedToReLayout = true;
                    Refresh();
                    break;
            }
            base.Grid_OnGridEvent(Sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void SmthEnabledable()
        {
            // Grid mode shows only the back-color and fore-color boxes, and chart mode shows
            // color, shape, size and details. Any other mode throws.
            TPivotPanelType[] aChanger = new TPivotPanelType[]
            {
                TPivotPanelType.pptChangerColor,
                TPivotPanelType.pptChangerColorFore,                
            };

            TPivotPanelType[] aChart = new TPivotPanelType[]
            {
                TPivotPanelType.pptChangerColor,
                TPivotPanelType.pptChangerShape,
                TPivotPanelType.pptChangerSize,
                TPivotPanelType.pptChangerDetails,
            };

            switch (Grid.CellsetMode)
            {
                case TCellsetMode.cmGrid:
                    Visible = aChanger.Contains(ItemType);
                    break;
                case TCellsetMode.cmChart:
                    Visible = aChart.Contains(ItemType);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DefinePivotItems()
        {
            // Without a layout, the method returns before any item is created.
            if (Grid.FLayout == null)
                return;

            BeginLayout();

            // _Item holds only the single-item slots; Details adds one button per hierarchy and
            // leaves _Item null.
            _Item = null;

            switch (AddonType)
            {
                case TAddonType.Color:
                    {
                        _Item = CreateDragItemBtn(Grid.FLayout.ColorBackAxisItem);
                        if (Item != null) Add(Item);
                    }
                    break;
                case TAddonType.ColorFore:
                    {
                        _Item = CreateDragItemBtn(Grid.FLayout.fColorForeAxisItem);
                        if (Item != null) Add(Item);
                    }
                    break;
                case TAddonType.Size:
                    {
                        _Item = CreateDragItemBtn(Grid.FLayout.fSizeAxisItem);
                        if (Item != null) Add(Item);
                    }
                    break;
                case TAddonType.Shape:
                    {
                        _Item = CreateDragItemBtn(Grid.FLayout.fShapeAxisItem);
                        if (Item != null) Add(Item);
                    }
                    break;
                case TAddonType.Details:
                    foreach (THierarchy hier in Grid.FLayout.fDetailsAxis)
                    {
                        // Each hierarchy in the details axis gets its own button, in axis order.
                        Add(CreateDragItemBtn(hier));
                    }
                    break;
                default:
                    _Item = null;
                    break;
            }

            EndLayout();

            NeedToReLayout = true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        TAPSIMPLEListItemBtn CreateDragItemBtn(IDescriptionable ADescriptionable)
        {
            TAPSIMPLEListItemBtn itemRet = null;

            // Measures and hierarchies are tested separately. A hierarchy yields an item only if
            // it has a visible level, and the item is built on that first visible level; otherwise
            // the result is null.
            var aMeasure = ADescriptionable as TMeasure;

            if (aMeasure != null)
            {
                TDrawDataChangeAbleAdvanced ddMeasure;
                // List-specific settings from the parent win over the grid's PivotMeasureItem
                // defaults; the same rule applies to hierarchies and to the modificator row below.
                if (ParentList.SettingsMeasure != null)
                {
                    ddMeasure = new TDrawDataChangeAbleAdvanced(ParentList.SettingsMeasure);
                }
                else
                {
                    ddMeasure = new TDrawDataChangeAbleAdvanced(Grid.OLAPPivotAppearanceGeneral[TPivotElement.PivotMeasureItem]);
                }

                itemRet = new TAPSIMPLEListMeasItem(this, ddMeasure, aMeasure);
            }

            var aHierarchy = ADescriptionable as THierarchy;

            if (aHierarchy != null)//это не else ичиз за Color
            {
                TLevel aLevel = aHierarchy.FirstVisibleLevel();

                if (aLevel != null)
                {
                    TDrawDataChangeAbleAdvanced ddHierarchy;
                    if (ParentList.SettingsHierarhcy != null)
                    {
                        ddHierarchy = new TDrawDataChangeAbleAdvanced(ParentList.SettingsHierarhcy);
                    }
                    else
                    {
                        ddHierarchy = new TDrawDataChangeAbleAdvanced(Grid.OLAPPivotAppearanceGeneral[TPivotElement.PivotHierarchyItem]);
                    }

                    itemRet = new TAPSIMPLEListHierItem(this, ddHierarchy, aLevel);
                }
            }

            if (itemRet != null)
            {
                TAPSIMPLEListItemBtn itemButton = itemRet;

                TDrawDataAdvanced ddModificator;
                if (ParentList.SettingsModificator != null)
                {
                    ddModificator = new TDrawDataAdvanced(ParentList.SettingsModificator);
                }
                else
                {
                    ddModificator = new TDrawDataAdvanced(Grid.OLAPPivotAppearanceGeneral[TPivotElement.ModificatorItem]);
                }
                // Each button's recommended height is the ModificatorItem MinSize measured with a
                // fixed TextSTART. Without parent-list overrides, this matches the row height that
                // TAddonPlaceBox adds in its settings handler.
                ddModificator.TextSTART = "09-AZ";

                ((IAPContainer)itemButton).RecomendedSize = new Size(0, ddModificator.MinSize.Height);
            }
            return itemRet;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        IAPDragItem IAPDragContainer.GetData(Point ALocation)
        {
            // Returns no drag item for any location.
            return null;
        }

        IAPContainer IAPDrag.Sender
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this; }
        }

        /// <summary>
        /// Drag operations report the box's ItemType as their panel type.
        /// </summary>
        TPivotPanelType IAPDrag.PanelType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ItemType; }
        }
    }
}
