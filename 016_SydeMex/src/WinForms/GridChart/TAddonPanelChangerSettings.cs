/*
 * Keeps a panel of legend items for one addon type (background colors, foreground colors, shapes,
 * sizes or details) in step with the grid it belongs to. Grid events and property changes on the
 * layout view model lead to RebuildItems, which clears the panel, creates one item per member,
 * measure or size range, decides whether the panel is visible, and then asks the enclosing list
 * and scroll host to lay out again. Init subscribes to grid events. On the first pivot action that
 * subscription is swapped for a view-model subscription, whose removal is kept for Close. A left
 * click on a color item edits that member's brush through a color dialog, and the context menu is
 * filled by the chart pivot manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel.Design;
using System.ComponentModel;
using SydeMex.Common;
using SydeMex.CommonChart;

using Padding = System.Windows.Forms.Padding;
using System.Diagnostics.CodeAnalysis;

namespace SydeMex.WinForms.GridChart
{
#pragma warning disable 1591

    internal class TAddonPanelChangerSettings : TAddonPlaceBox
    {

        public override ISettings Settings
        {
            get
            {
                return base.Settings;
            }
        }

        protected override void ReLayoutToRight()
        {
            base.ReLayoutToRight();
        }

        protected override void CloseContainer()
        {
            base.CloseContainer();
        }

        /// <summary>
        /// Null when the panel sits in any other kind of parent. Every item-creating path reads
        /// SettingsModificatorSettings through it, so those paths assume the panel is hosted in
        /// that list.
        /// </summary>
        public TAPSIMLEListAddons ParentList
        {
            get
            {
                return Parent as TAPSIMLEListAddons;
            }
        }

        /// <summary>
        /// The base receives the caller's panel type, while Init is given pptChangerMainSettings
        /// together with the changer type.
        /// </summary>
        public TAddonPanelChangerSettings(TAddonType AAddonType, TPivotPanelType AChanger)
            : base(AAddonType, AChanger)
        {
            this.AllowDrop = false;

            Init(TPivotPanelType.pptChangerMainSettings, AChanger);
        }

        /// <summary>
        /// Holds the code that detaches OnLayoutPropertyChanged from the view model, so Close can
        /// undo the subscription made in Grid_OnGridEventinit.
        /// </summary>
        Action _disposeEventsAction;

        protected override void Close()
        {
            // Clearing the action after it runs means a second Close does not detach again. If no
            // pivot action ever arrived, nothing was attached and there is nothing to run.
            if (_disposeEventsAction != null)
            {
                _disposeEventsAction();
                _disposeEventsAction = null;
            }

            base.Close();
        }
             
        public override void Init(TOLAPControlGeneral AGrid)
        {
            base.Init (AGrid);            
            // This handler removes itself once it has attached to the view model. Until then it
            // stays subscribed and retries on every grid event.
            Grid.OnGridEvent += Grid_OnGridEventinit;
        }

        protected void Grid_OnGridEventinit(object Sender, TGridEventArgs e)
        {
            if (Grid == null)
                return;
            // Returning while the view model is null or does not raise change notifications keeps
            // the handler subscribed, so a later event can still attach.
            var vm = OLAPToVM_AxisConverter.VmAxisLayout(Grid) as INotifyPropertyChanged;
            if (vm == null)
                return;

            switch (e.EventType)
            {
                case TGridEventType.gePivotAction:
                    // The subscription is made only on a pivot action. The handler then removes
                    // itself right away, so the view model is subscribed to once, not once per
                    // pivot action.
                    vm.PropertyChanged += OnLayoutPropertyChanged;
                    Grid.OnGridEvent -= Grid_OnGridEventinit;
                    _disposeEventsAction = delegate
                    {
                        vm.PropertyChanged -= OnLayoutPropertyChanged;
                    };

                     break;
            }
        }

        private void OnLayoutPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs args)
        {
           // While the grid is updating, no rebuild happens here. The geEndUpdate case in
           // Grid_OnGridEvent rebuilds once the batch is done, so each change in a batch does not
           // trigger its own rebuild.
           if (args.PropertyName == "MembersWithColoredBackground" && !Grid.IsUpdating)
            {                
                RebuildItems();
                RefreshLaoyut();
            }
            if (args.PropertyName == "MembersWithColoredForeground" && !Grid.IsUpdating)
            {
                RebuildItems();
                RefreshLaoyut();
            }
           
        }

        /// <summary>
        /// Lets other classes in the assembly send grid events into the protected handler, which a
        /// protected member cannot otherwise be reached by.
        /// </summary>
        internal void Grid_OnGridEventInner(object Sender, TGridEventArgs e)
        {
            Grid_OnGridEvent(Sender, e);
        }
        
        protected override void Grid_OnGridEvent(object Sender, TGridEventArgs e)
        {
            switch (e.EventType)
            {
                // Events that change the set of members or groups rebuild and lay out the panel at
                // once, unless the grid is inside an update. In that case geEndUpdate below
                // catches up.
                case TGridEventType.geRebuildNodes:
                case TGridEventType.geAddCalculatedMember:
                case TGridEventType.geDeleteCustomMember:
                case TGridEventType.geClearGroup:
                case TGridEventType.geAddGroup:
                    if (Grid.IsUpdating)
                        break;                   
                    RebuildItems();
                    RefreshLaoyut();
                break;
                // Only the items are rebuilt here. RebuildItems itself sets NeedToReLayout and
                // asks the parent list to lay out again.
                case TGridEventType.geEndUpdate:
                    RebuildItems();
                break;
            }

            if (DesignMode)
            {
                NeedToReLayout = true;
            }
            base.Grid_OnGridEvent(Sender, e);
        }

        /// <summary>
        /// Starts hidden and empty; each addon case adds its items and turns Visible back on only
        /// when it has something to show. Item creation is wrapped in BeginLayout/EndLayout. The
        /// flag is true only when both the grid layout and the cell set exist, and the Shape and
        /// Size member paths require it.
        /// </summary>
        void RebuildItems()
        {
            Clear();             
            Visible = false;
            
            BeginLayout();
        
            bool flag = Grid.FLayout != null && CellSet != null;

            switch (AddonType)
            {
                case TAddonType.Color:                      
                    if (Grid.FLayout != null)
                    {
                        // The member list is turned into an array, so the loop and the Any check
                        // below work from one snapshot, and members that are not visible are
                        // dropped.
                        IEnumerable<TMember> backMembers = OLAPToVM_AxisConverter.VmAxisLayout(Grid).MembersWithColoredBackground.ToArray().Select(c => c.Model).Where(x => x.Visible).ToArray();
                        var colorHierarchy = Grid.FLayout.fColorAxisItem as THierarchy;

                        foreach (TMember mem in backMembers.ToArray())
                            Add(CreateItem(mem, true));

                        TMeasure colorMeasure = Grid.FLayout.ColorBackAxisItem as TMeasure;

                        if (colorMeasure != null)
                            Add(CreateItem(colorMeasure, true));

                        // Because && binds tighter than ||, this reads: a color hierarchy, or a
                        // color measure in chart mode, or at least one visible colored member.
                        Visible = colorHierarchy != null || colorMeasure != null && Grid.CellsetMode == TCellsetMode.cmChart || backMembers.Any();                       
                    }
                    else
                    {
                        Visible = false;
                    }
                break;

                case TAddonType.ColorFore:
                    // Foreground colors are listed only in grid mode and only when a foreground
                    // view model exists. Otherwise the panel stays hidden.
                    var axisNew = OLAPToVM_AxisConverter.VmForeAxisLayout(Grid);

                    if (Grid.FLayout != null && axisNew != null && Grid.CellsetMode == TCellsetMode.cmGrid)
                    {                      
                        var colorHierarchy = Grid.FLayout.ColorForeAxisItem as THierarchy;
                        // This query is lazy, so the foreach and the Any check each run over the
                        // view model's current members.
                        var foreMembers = axisNew.MembersWithColoredForeground.Select(c => c.Model).Where(x => x.Visible); 
                        
                        foreach (var mem in foreMembers) Add(CreateItem(mem, false));                       
                          
                        TMeasure colorMeasure = Grid.FLayout.ColorForeAxisItem as TMeasure;
                        if (colorMeasure != null)
                            Add(CreateItem(colorMeasure, false));

                        
                        Visible = (colorHierarchy != null || colorMeasure != null && Grid.CellsetMode == TCellsetMode.cmChart || foreMembers.Any());
                    }
                    else
                        Visible = false;
                break;

                case TAddonType.Shape:
               
                    // Shapes are shown only when the grid is not in grid mode and both layout and
                    // cell set exist. Without a shape hierarchy the panel is hidden even if
                    // members were listed.
                    if (flag && Grid.CellsetMode != TCellsetMode.cmGrid)
                    {
                        THierarchy shapeHierarchy = Grid.FLayout.fShapeAxisItem as THierarchy;
                        if (shapeHierarchy != null)
                        {
                            // The color pool is prepared with the full shape member list before
                            // any item is created for those members.
                            SliceChart.ColorsPool.InitMarker(CellSet.ShapeChartMembers);
                            foreach (TMember mem in CellSet.ShapeChartMembers)
                            {
                                TDrawDataChangeAbleAdvanced TDrawDataChangeableShape;
                                // Each item gets its own draw data, built from the list's
                                // modificator settings when the list has them and from the grid's
                                // ModificatorCustom appearance otherwise.
                                if (ParentList.SettingsModificatorSettings != null)
                                {
                                    TDrawDataChangeableShape = new TDrawDataChangeAbleAdvanced(ParentList.SettingsModificatorSettings);
                                }
                                else
                                {
                                    TDrawDataChangeableShape = new TDrawDataChangeAbleAdvanced(Grid.OLAPPivotAppearanceGeneral[TPivotElement.ModificatorCustom]);
                                }

                                IAPContainer TAPSIMPLEListItemShape = new TAPSIMPLEAddonSettingsShape(this,
                                     TDrawDataChangeableShape, mem);
                                Add(TAPSIMPLEListItemShape);
                                if (!Visible)
                                    Visible = true;
                            }
                        }
                        if (shapeHierarchy == null)
                            Visible = false;
                    }
                    else
                        Visible = false;
                break;

                case TAddonType.Size:
                    THierarchy sizeHierarchy = Grid.FLayout == null ? null : Grid.FLayout.fSizeAxisItem as THierarchy;
                    IList<TMember> sizeMembers = null;
                    if (CellSet != null)
                        sizeMembers = CellSet.SizeChartMembers;

                    // Member-based size items need both the cell set's size members and the flag.
                    // This part does not depend on the cellset mode.
                    if (sizeMembers != null && flag)
                    {
                        // The color pool is prepared with all size members before the per-member
                        // items are built.
                        SliceChart.ColorsPool.InitMultiply(sizeMembers);
                        foreach (TMember mem in sizeMembers)
                        {
                            TDrawDataChangeAbleAdvanced TDrawDataChangeableSize;
                            if (ParentList.SettingsModificatorSettings != null)
                            {
                                TDrawDataChangeableSize = new TDrawDataChangeAbleAdvanced(ParentList.SettingsModificatorSettings);
                            }
                            else
                            {
                                TDrawDataChangeableSize = new TDrawDataChangeAbleAdvanced(Grid.OLAPPivotAppearanceGeneral[TPivotElement.ModificatorCustom]);
                            }

                            // Each size item works on a clone of its draw data instead of the
                            // object just built.
                            TDrawDataChangeableSize = (TDrawDataChangeAbleAdvanced)TDrawDataChangeableSize.Clone(true);

                            TAPSIMPLEListItem TAPSIMPLEListItemSize = new TAPSIMPLEAddonSettingsSize(this,
                                            TDrawDataChangeableSize, mem);
                            Add(TAPSIMPLEListItemSize);
                            if (!Visible)
                                Visible = true;
                        }
                    }

                    // A size measure is shown as value ranges, one item per tick of a plot axis
                    // spanning the measure's axis data. This is skipped in grid mode.
                    TMeasure sizeMeasure = Grid.FLayout == null ? null : Grid.FLayout.fSizeAxisItem as TMeasure;
                    if (sizeMeasure != null && Grid.CellsetMode != TCellsetMode.cmGrid)
                    {
                        // This first item is created before the loop but is replaced inside it
                        // before it is ever added.
                        TDrawDataChangeAbleAdvanced TDrawDataChangeableItemSettings = new TDrawDataChangeAbleAdvanced(Grid.OLAPPivotAppearanceGeneral[TPivotElement.ModificatorCustom]);
                        TAPSIMPLEListItem TAPSIMPLEListItemSize = new TAPSIMPLEAddonSettingsSize(this,
                                   TDrawDataChangeableItemSettings, sizeMeasure);

                        int MaxCount = OLAPChartSettings.ModifiersSettings.CountRange;

                        TChartAxis axis = CellSet.SizeAxisDescriptor.AxisData;
                        TValues values = new TValues();
                        values.LoadFrom(axis);

                        TPlotAxisInitiator initiator = null;
                        // The count read from the chart settings is replaced by 5 before the axis
                        // initiator uses it.
                        MaxCount = 5;

                        // Invalid axis values fall back to the range 0 to 1 with a count of 2,
                        // passed in the same argument order as the valid case.
                        if (values.IsInvalide)
                            initiator = new TPlotAxisInitiator(0, 1, 2);                        
                        else
                            initiator = new TPlotAxisInitiator(axis.Min, axis.Max, MaxCount);

                        initiator.InitAccuracyCount(MaxCount);
                        // The loop runs Count + 1 times, once per tick from Min to Max. Each label
                        // spans half a step on either side, clipped to Min and Max at the ends.
                        // With Min 0, Max 10 and Count 5, step is 2 and the labels are 0-1, 1-3,
                        // 3-5, 5-7, 7-9 and 9-10.
                        double step = (initiator.Max - initiator.Min) / initiator.Count;
                        double current = initiator.Min;

                        double rangeStart = current;
                        double rangeEnd = current;
                        for (int i = 0; i <= initiator.Count; i++)
                        {
                            // Rounding to 10 decimals stops the repeated += step from collecting
                            // floating-point noise that would otherwise show up in the labels.
                            current = Math.Round(current, 10);
                            if (ParentList.SettingsModificatorSettings != null)
                            {
                                TDrawDataChangeableItemSettings = new TDrawDataChangeAbleAdvanced(ParentList.SettingsModificatorSettings);
                            }
                            else
                            {
                                TDrawDataChangeableItemSettings = new TDrawDataChangeAbleAdvanced(Grid.OLAPPivotAppearanceGeneral[TPivotElement.ModificatorCustom]);
                            }
                            TAPSIMPLEListItemSize = new TAPSIMPLEAddonSettingsSize(this,
                                  TDrawDataChangeableItemSettings, sizeMeasure);
                            rangeStart = i == 0 ? initiator.Min : current - step / 2;
                            rangeEnd = i == initiator.Count ? initiator.Max : current + step / 2;
                            // Scaling by 10 before rounding to 10 decimals and dividing back keeps
                            // 11 decimal places, enough to remove binary fractions such as
                            // 0.30000000000000004.
                            rangeStart = Math.Round(rangeStart * 10, 10) / 10;
                            rangeEnd = Math.Round(rangeEnd * 10, 10) / 10;
                            ((IAPContainer)TAPSIMPLEListItemSize).DrawData.TextSTART = string.Format("{0}-{1}", rangeStart, rangeEnd);
                            Add(TAPSIMPLEListItemSize);
                            current += step;
                        }
                        Visible = true;
                        // The control four levels up is laid out again so that its size takes in
                        // the new number of range items. Every level is null-checked, so the call
                        // is skipped when the panel is not nested that deeply.
                        if (Parent != null && Parent.Parent != null && Parent.Parent.Parent != null &&
                            Parent.Parent.Parent.Parent != null)
                            Parent.Parent.Parent.Parent.PerformLayout();
                    }
                    // Without a size hierarchy or measure the panel is hidden, even if member
                    // items were added above.
                    if (sizeHierarchy == null && sizeMeasure == null)
                        Visible = false;
                break;

                case TAddonType.Details:
                    Visible = false;
                    break;

                default:
                    // Any addon type not handled above is rejected with an exception.
                    throw new Exception("Unexpected TAddonType value!");
            }
            
            EndLayout();

            // The list of the legends lays them out again after the item count has changed, each
            // at the height of its items, and its scroll host takes the list's new height.
            // NeedToReLayout is set afterwards so that this panel recomputes its own size.
            if (ParentList != null && ParentList.Parent is TScrollablePivotList)
            {
                ParentList.RefreshLaoyut();
                ((TScrollablePivotList)ParentList.Parent).ResizeCall();
            }

            NeedToReLayout = true;
        }

        /// <summary>
        /// A member becomes a color item for the background or foreground side chosen by
        /// BackOrFore, and a measure becomes a gradient item. Anything else yields null. Each
        /// item's draw data starts from a new TSettings and then copies the modificator settings,
        /// or the grid's ModificatorCustom appearance when the list has none.
        /// </summary>
        private TAPSIMPLEListItem CreateItem(IDescriptionable item, bool BackOrFore)
        {
            TAPSIMPLEListItem result = null;
            TMember member = item as TMember;
            TDrawDataChangeAbleAdvanced TDrawDataChangeableItemSettings;
            if (member != null)
            {
                TDrawDataChangeableItemSettings = new TDrawDataChangeAbleAdvanced(new TSettings());
                if (ParentList.SettingsModificatorSettings != null)
                {
                    TDrawDataChangeableItemSettings.AssignDrawData(ParentList.SettingsModificatorSettings);
                }
                else
                {
                    TDrawDataChangeableItemSettings.AssignDrawData(Grid.OLAPPivotAppearanceGeneral[TPivotElement.ModificatorCustom]);
                }


                result = new TAPSIMPLEAddonSettingsColor(this, TDrawDataChangeableItemSettings, member, BackOrFore);
            }
            TMeasure measure = item as TMeasure;
            if (measure != null)
            {
                TDrawDataChangeableItemSettings = new TDrawDataChangeAbleAdvanced(new TSettings());
                if (ParentList.SettingsModificatorSettings != null)
                {
                    TDrawDataChangeableItemSettings.AssignDrawData(ParentList.SettingsModificatorSettings);
                }
                else
                {
                    TDrawDataChangeableItemSettings.AssignDrawData(Grid.OLAPPivotAppearanceGeneral[TPivotElement.ModificatorCustom]);
                }


                result = new TAPSIMPLEAddonSettingsGradient(this, TDrawDataChangeableItemSettings, measure);
            }
            return result;
        }

        protected override void ReLayout()
        {            
            // This panel always stacks its items vertically.
            ReLayoutToBottom();
        }


        protected override void ReLayoutToBottom()
        {
            // After the base has measured the items, the text gap is cleared, the width minimum is
            // set to 0 and the vertical constraints are added to the height. For example, a base
            // height of 40 with a vertical constraint of 6 gives a minimum of 0 by 46. The
            // recommended size then matches the minimum.
            base.ReLayoutToBottom();
            
                if (DrawData != null)
                {
                    DrawData.TextGap = Padding.Empty;
                    MinSize = new Size(0, MinSize.Height + DrawData.Constraints.Vertical);
                }

                RecomendedSize = MinSize;
            
        }


        protected override void OnMouseDown(MouseEventArgs e)
        {
            TAddonPanelChangerSettings self = this;
            base.OnMouseDown(e);

            // Only a left click on an item edits anything. Color edits background brushes and
            // ColorFore edits foreground brushes. Other addon types ignore the click here.
            if (e.Button == System.Windows.Forms.MouseButtons.Left &&
                Current != null)
            {
                switch (self.AddonType)
                {
                    case TAddonType.Color:
                        TMember member = (Current as IAPDragItem).Data as TMember;
                        if (member != null)
                        {
                            var brushManager = OLAPToVM_AxisConverter.GetBrushManager(Grid);
                            // The brush is looked up by the member's unique name, so members that
                            // share a unique name share a color.
                            Color color = brushManager.GetBrushBackground(member.UniqueName);
                            var oldColor = color;
                            DialogAll.ShowDialog(ref color);
                            // If the dialog returns the same color, nothing is stored or redrawn.
                            // Otherwise the brush is stored with the background palette, the panel
                            // is invalidated and the grid goes through an empty
                            // BeginUpdate/EndUpdate cycle.
                            if (oldColor != color)
                            {
                                brushManager.SetBrushBackground(member.UniqueName, color,
                                    OLAPToVM_AxisConverter.VmAxisLayout(Grid).BackgroundPalette); 
                                Invalidate();
                                Grid.BeginUpdate();
                                Grid.EndUpdate();
                            }
                        }
                        break;
                    case TAddonType.ColorFore:
                        TMember foreMember = (Current as IAPDragItem).Data as TMember;
                        if (foreMember != null)
                        {
                            var brushManager2 = OLAPToVM_AxisConverter.GetBrushManager(Grid);
                            Color foreColor = brushManager2.GetBrushForeground(foreMember.UniqueName);
                            var oldForeColor = foreColor;
                            DialogAll.ShowDialog(ref foreColor);
                            if (oldForeColor != foreColor)
                            {
                                // The foreground brush is stored with the palette of the
                                // foreground view model, not the background one used in the Color
                                // case.
                                brushManager2.SetBrushForeground(foreMember.UniqueName, foreColor,
                                    OLAPToVM_AxisConverter.VmForeAxisLayout(Grid).ForegroundPalette);
                                Invalidate();  
                                Grid.BeginUpdate();
                                Grid.EndUpdate();
                            }
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// A new menu is taken from the grid's instance factory on each call. The item comes from
        /// Current, not from the AItem argument. When there is no current drag item or no chart
        /// pivot manager, that menu is returned without chart entries.
        /// </summary>
        internal override ContextMenuStrip FillContextMenu(IAPContainer AItem)
        {
            var TPivotManagerChart = OLAPToVM_AxisConverter.GetPivotManagerChart(Grid);

            ContextMenuStrip menu1 = Grid.InstanceFabrica.GetContextMenu();
            IAPDragItem item = Current as IAPDragItem;
            if (item == null || !(TPivotManagerChart != null))
                return menu1;

            TPivotManagerChart.FillContextMenuForChangerSettings(item, menu1, item.Data); 
            // an item of the size legend adds its scale: a measure's smallest and largest size,
            // a member's size
            TAPSIMPLEAddonSettingsSize size = item as TAPSIMPLEAddonSettingsSize;
            if (size != null && item.Data is TMeasure)
                size.AddMeasureScaleMenuItems(menu1);
            else if (size != null && item.Data is TMember)
                size.AddMemberScaleMenuItem(menu1);
            return menu1;
        }
    }

#pragma warning restore 1591
}
