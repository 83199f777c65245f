/*
 * Builds the right-click menus for an OLAP pivot grid and its pivot panels by extending the
 * generic pivot manager. The Fill* overrides append items, made mostly by the grid's instance
 * factory, to a ContextMenuStrip they are given. Each item's Click handler is a closure over the
 * cell, hierarchy, level or measure the menu was built for. When clicked, a handler runs later and
 * moves hierarchies and measures through the drag-droper, changes level, total or attribute
 * settings, or runs a cube action. The grid is cast to TCustomOLAPControl or TOLAPControlGeneral
 * to reach OLAP-only state such as the cell set, measures, settings and the dock panel.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
using System.Data;

using SydeMex.Common;
using SydeMex.WinForms.Docking;

namespace SydeMex.WinForms.Grid
{
    /// <summary>
    /// Pivot manager specialised for TOLAPGrid; adds cube actions, drillthrough, info-attribute
    /// menus, total placement and measure placement to the base menus.
    /// </summary>
    internal class TOLAPPivotManager : TPivotManager<TOLAPGrid, TOLAPDragDroper>
    {
        /// <summary>
        /// Hands the grid's own DragDroper to the base, so every move triggered from these menus
        /// goes through the same drag-droper the grid uses.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TOLAPPivotManager(TOLAPGrid AGrid)
           : base(AGrid, AGrid.DragDroper)
        { }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void RemoveDragDropMethods(object item)
        {
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void FillPopupMenu(ICell ACell, ContextMenuStrip APopupMenu)
        {
            // Base items come first; the data-cell items and cube actions below are appended after
            // them.
            base.FillPopupMenu(ACell, APopupMenu);

            if (ACell.CellType == TCellType.Data)
                FillDataPopup(APopupMenu, (IDataCell)ACell);

            // The separator is added only when at least one cube action exists, so cells without
            // actions get no trailing separator.
            if (ACell.CubeActions != null && ACell.CubeActions.Count > 0)
            {
                AddSeparator((ToolStrip)APopupMenu);

                if (ACell.CubeActions != null)
                {
                    // Action types other than Reporting, Drilldown and DrillthroughToDataSet match
                    // no case and add nothing to the menu.
                    foreach (TCubeAction act in ACell.CubeActions)
                    {
                        switch (act.ActionType)
                        {
                            case TCubeActionType.Reporting:
                                {
                                    ToolStripMenuItem tsmi = new ToolStripMenuItem(act.Caption);
                                    // Copies the loop variable so the Click handler keeps its own
                                    // reference to this iteration's action.
                                    TCubeAction act1 = act;
                                    // The expression is checked only on click, so an action with
                                    // an unusable expression still shows in the menu but does
                                    // nothing when chosen.
                                    tsmi.Click += (object sender, EventArgs e) =>
                                        {
                                            Uri reportUri;
                                            // Only an absolute http or https URI reaches
                                            // Process.Start, which hands it to the shell to open.
                                            if (TryGetReportUri(act1.Expression, out reportUri))
                                                Process.Start(reportUri.AbsoluteUri);
                                        };
                                    APopupMenu.Items.Add(tsmi);
                                }
                                break;
                            case TCubeActionType.Drilldown:
                            case TCubeActionType.DrillthroughToDataSet:
                                // Drill actions are offered only on data cells and only when the
                                // control allows drilling; on other cells the action is skipped.
                                if (ACell.CellType == TCellType.Data && ((TCustomOLAPControl)this.Grid).AllowDrilling)
                                {
                                    // The item carries the cell and the action, so
                                    // MenuAction_Click can read both back from the sender.
                                    ToolStripMenuItemGridAction tsmGridAction = new ToolStripMenuItemGridAction(act.Caption, (IDataCell)ACell, act);
                                    tsmGridAction.Click += MenuAction_Click;
                                    APopupMenu.Items.Add(tsmGridAction);
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns true only for a non-blank expression that, once trimmed, parses as an absolute
        /// URI with an http or https scheme; a relative path or any other scheme gives false, with
        /// uri left non-null after a successful parse.
        /// </summary>
        private static bool TryGetReportUri(string expression, out Uri uri)
        {
            uri = null;
            if (string.IsNullOrWhiteSpace(expression))
                return false;
            // Trimming first lets an expression padded with spaces or newlines still parse.
            if (!Uri.TryCreate(expression.Trim(), UriKind.Absolute, out uri))
                return false;
            return uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void MenuAction_Click(object sender, EventArgs e)
        {
            // The sender is always a ToolStripMenuItemGridAction, since FillPopupMenu attaches
            // this handler only to that item type.
            ToolStripMenuItemGridAction a = (ToolStripMenuItemGridAction)sender;

            switch (a._Act.ActionType)
            {
                case TCubeActionType.Drilldown:
                case TCubeActionType.DrillthroughToDataSet:
                    // The table is put into a DataSet before it is filled, so the event branch can
                    // pass the whole set while the dialog branch binds the table alone.
                    var ds = new DataSet();
                    var dt = new DataTable();
                    ds.Tables.Add(dt);
                    try
                    {
                        // Fills dt with the drillthrough rows for this cell, using the action's
                        // expression.
                        a._Cell.Drillthrough(dt, a._Act.Expression);
                        // When the grid reports that it will present drillthrough itself, the data
                        // goes out through its Drillthrough event; otherwise the built-in modal
                        // dialog shows it.
                        if (((TOLAPControlGeneral)this.Grid).PresentDrillthrough())
                        {
                            DrillthroughActionArgs eve = new DrillthroughActionArgs(ds);
                            ((TOLAPControlGeneral)this.Grid).Drillthrough(eve);
                        }
                        else
                        {
                            var dlg = new TfmDrillthrough();
                            // The dialog title is the menu caption, which is the action's caption,
                            // prefixed with "Action ".
                            dlg.Text = "Action " + a.Text;
                            dlg.DataSource = dt;
                            dlg.ShowDialog();
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception from the drillthrough or from presenting the result is
                        // shown as a message box, so it does not escape the click handler.
                        MessageBox.Show(ex.Message, "Action error");
                    }
                    break;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void FillContextMenuForMeasure(ContextMenuStrip AMenu, IAPDragItem AItem)
        {
            // Base items first; the OLAP items below are added only when the dragged item resolves
            // to a measure.
            base.FillContextMenuForMeasure(AMenu, AItem);

            // The item's data can be a TMeasure or a TMember; a member is resolved to its measure
            // by unique name, and anything else ends the method after the base items.
            TMeasure measure = AItem.Data as TMeasure;
            TMember member = AItem.Data as TMember;
            if (member != null)
                measure = ((TCustomOLAPControl)this.Grid).Measures.Find(member.UniqueName);
            if (measure == null)
                return;

            // Offers moving into the values area only while the measure is not already present
            // there.
            if (!this.PresentMeasure(measure))
            {
                TPivotManager.AddSeparator(AMenu.Items);
                ToolStripMenuItem tsmi = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem();
                tsmi.Image = TCommonWF.GetResBitmap("PivotGrid");
                tsmi.Text = RadarUtils.GetResStr("rep_MoveMeasureToValues");
                tsmi.Click += (object e, EventArgs g) =>
                    {
                        // Passes the item's raw data, which may be the member rather than the
                        // resolved measure.
                        DragDroper.InsertMeasureLast(AItem.Data);
                    };
                AMenu.Items.Add(tsmi);
            }

            // Removing to the tree is offered everywhere except the Measures panel itself.
            if (AItem.PanelType != TPivotPanelType.Measures)
            {
                TPivotManager.AddSeparator(AMenu.Items);

                ToolStripMenuItem tsmiItem = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem();
                tsmiItem.Image = TCommonWF.GetResBitmap("PivotTree");
                tsmiItem.Text = RadarUtils.GetResStr("repRemoveToTree");
                tsmiItem.Click += (object e, EventArgs g) =>
                {
                    // Captures the measure resolved above and the panel type read when the menu
                    // was built.
                    DragDroper.RemoveMeasure(measure, AItem.PanelType);
                };
                AMenu.Items.Add(tsmiItem);
            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void FillContextMenuForHierarchy(ContextMenuStrip menu, IAPDragItem item)
        {
            // Calculated-member creation is offered for the first level of any hierarchy that has
            // levels, before the panel-specific items.
            var H = item.Data as THierarchy;
            if (H != null && H.Levels != null && H.Levels.Count > 0)
                base.FillCreateCalcMember(menu, H.Levels[0]);

            switch (item.PanelType)
            {
                case TPivotPanelType.Filters:
                case TPivotPanelType.Cols:
                case TPivotPanelType.Rows:
                case TPivotPanelType.Measures:
                    // An item on one of these panels that is not a hierarchy is treated as a
                    // measure, and only the measure menu is built.
                    if (H == null)
                    {
                        FillContextMenuForMeasure(menu, item);
                        return;
                    }

                    // The filter items are left out for the Measures panel and for hierarchies
                    // that disallow filtering.
                    if (item.PanelType != TPivotPanelType.Measures && H.AllowFilter)
                    {
                        // Quick filter is offered only when the OLAP dock panel exists; the click
                        // loads the hierarchy into the quick filter control and then shows it.
                        if (!((TOLAPControlGeneral)this.Grid).OLAPDockPanelIsNull)
                        {
                            ToolStripMenuItem tsmi = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem(RadarUtils.GetResStr("rsQuickFilter"), null, false);
                            tsmi.Image = TCommonWF.GetResBitmap("QuickFilter");
                            tsmi.Click += (object e, EventArgs g) =>
                            {
                                ((TOLAPControlGeneral)this.Grid).OLAPDockPanel.DockQuickFilter.QuickFilter.QuickFilterControl.FilterData = H;
                                ((TOLAPControlGeneral)this.Grid).OLAPDockPanel.ShowQuickFilter = true;
                            };
                            menu.Items.Add(tsmi);
                        }

                        {
                            ToolStripMenuItem tsmi = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem();
                            tsmi.Image = TCommonWF.GetResBitmap("filtr_edit");
                            tsmi.Text = RadarUtils.GetResStr("repHierarhyEditor");
                            tsmi.Click += (object e, EventArgs g) =>
                            {
                                // Opens the hierarchy editor for H.
                                THierarchyEditor.ShowEditor(H, ((TOLAPControlGeneral)this.Grid));
                            };
                            menu.Items.Add(tsmi);
                        }

                        TPivotManager.AddSeparator(menu.Items);
                    }

                    // Each move item is left out when the item already sits in that panel, so the
                    // menu never offers a move to the current area.
                    if (item.PanelType != TPivotPanelType.Cols)
                    {
                        ToolStripMenuItem tsmi = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem(RadarUtils.GetResStr("repMoveToCol"), TCommonWF.GetResBitmap("PivotColumn"), false);
                        tsmi.Click += (object e, EventArgs g) =>
                            {
                                // The source area is worked out from the item again at click time.
                                this.DragDroper.InsertHierarchyTo(H, TLayoutArea.Cols, TDragDroper.GerAreaItem(item));
                            };
                        menu.Items.Add(tsmi);
                    }
                    if (item.PanelType != TPivotPanelType.Rows)
                    {
                        ToolStripMenuItem tsmi = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem(RadarUtils.GetResStr("repMoveToRow"), TCommonWF.GetResBitmap("PivotRow"), false);
                        tsmi.Click += (object e, EventArgs g) =>
                            {
                                this.DragDroper.InsertHierarchyTo(H, TLayoutArea.Rows, TDragDroper.GerAreaItem(item));
                            };
                        menu.Items.Add(tsmi);
                    }
                    if (item.PanelType != TPivotPanelType.Filters)
                    {
                        // The source area is captured when the menu is built, because the click
                        // handler may need it after the hierarchy has already moved.
                        TLayoutArea fromarea = TDragDroper.GerAreaItem(item);
                        ToolStripMenuItem tsmi = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem(RadarUtils.GetResStr("repMoveToPage"), TCommonWF.GetResBitmap("PivotPage"), false);
                        tsmi.Click += (object e, EventArgs g) =>
                            {
                                // A hierarchy that already has a member or level filter is just
                                // moved; an unfiltered one is moved and then the editor is opened
                                // so a filter can be set.
                                if (H.Filtered || H.FilteredByLevelFilters)
                                    this.DragDroper.InsertHierarchyTo(H, TLayoutArea.Filters, TDragDroper.GerAreaItem(item));
                                else
                                {
                                    this.DragDroper.InsertHierarchyTo(H, TLayoutArea.Filters, fromarea);
                                    THierarchyEditor.ShowEditor(H, ((TOLAPControlGeneral)this.Grid));
                                }

                                // If the hierarchy came from an area other than Data and is still
                                // unfiltered after the editor step, it is inserted back into the
                                // area it came from.
                                if (fromarea != TLayoutArea.Data)
                                    if (!H.Filtered && !H.FilteredByLevelFilters)
                                        this.DragDroper.InsertHierarchyTo(H, fromarea, TLayoutArea.Data);
                            };
                        menu.Items.Add(tsmi);
                    }

                    // Remove-to-tree only for the Rows, Cols and Filters panels; for Measures this
                    // block is skipped.
                    if (TCommon.PresentParam(TPivotPanelType.Rows | TPivotPanelType.Cols | TPivotPanelType.Filters, item.PanelType))
                    {
                        TPivotManager.AddSeparator(menu.Items);
                        ToolStripMenuItem tsmi = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem(RadarUtils.GetResStr("repRemoveToTree"), TCommonWF.GetResBitmap("PivotTree"), false);
                        tsmi.Click += (object e, EventArgs g) =>
                        {
                            this.DragDroper.RemoveHierarhy(H, item.PanelType);
                        };
                        menu.Items.Add(tsmi);
                    }

                    break;
                // The Data panel holds the measures group; its four items set where that group
                // sits, first or last within columns or rows.
                case TPivotPanelType.Data:
                    {
                        ToolStripMenuItem tsmi = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem(RadarUtils.GetResStr("rep_MoveMeasureToColFirst"), null, false);
                        tsmi.Click += (object e, EventArgs g) =>
                            {
                                this.DragDroper.SetPlaceMeasurePanel(TLayoutArea.Cols, false);
                            };
                        // Each placement item is disabled when MeasurePos already matches it:
                        // first in columns matches axLeft, last matches axRight, and for rows
                        // first and last match ayTop and ayBottom.
                        tsmi.Enabled = this.Grid.OLAPGridSettings.MeasurePos != TrsMeasurePos.axLeft;
                        menu.Items.Add(tsmi);
                    }
                    {
                        ToolStripMenuItem tsmi = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem(RadarUtils.GetResStr("rep_MoveMeasureToColLast"), null, false);
                        tsmi.Click += (object e, EventArgs g) =>
                            {
                                this.DragDroper.SetPlaceMeasurePanel(TLayoutArea.Cols, true);
                            };
                        tsmi.Enabled = this.Grid.OLAPGridSettings.MeasurePos != TrsMeasurePos.axRight;
                        menu.Items.Add(tsmi);
                    }

                    TPivotManager.AddSeparator(menu.Items);

                    {
                        // Second argument false places the measures first in rows; true in the
                        // next block places them last.
                        ToolStripMenuItem tsmi = tsmi = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem(RadarUtils.GetResStr("rep_MoveMeasureToRowFirst"), null, false);
                        tsmi.Click += (object e, EventArgs g) =>
                            {
                                this.DragDroper.SetPlaceMeasurePanel(TLayoutArea.Rows, false);
                            };
                        tsmi.Enabled = this.Grid.OLAPGridSettings.MeasurePos != TrsMeasurePos.ayTop;
                        menu.Items.Add(tsmi);
                    }
                    {
                        ToolStripMenuItem tsmi = tsmi = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem(RadarUtils.GetResStr("rep_MoveMeasureToRowLast"), null, false);
                        tsmi.Click += (object e, EventArgs g) =>
                            {
                                this.DragDroper.SetPlaceMeasurePanel(TLayoutArea.Rows, true);
                            };
                        tsmi.Enabled = this.Grid.OLAPGridSettings.MeasurePos != TrsMeasurePos.ayBottom;
                        menu.Items.Add(tsmi);
                    }
                    break;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void FillCaptionPopup(THierarchy H, ContextMenuStrip APopupMenu, ICell ACell)
        {
            // The level cell supplies the current total setting shown as checked; a click writes
            // the choice to the level's whole hierarchy.
            ILevelCell c = ACell as ILevelCell;

            // The three total options appear only when the hierarchy allows changing where totals
            // go, and they sit above the base caption items.
            if (H.AllowChangeTotalAppearance)
            {
                AddSeparator((ToolStrip)APopupMenu);
                ToolStripMenuItem tsmi1;
                // One item per TTotalAppearance value, Before, After and None; only the one equal
                // to the level's current value is checked.
                tsmi1 = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem(RadarUtils.GetResStr("rspSbtShowFirst"), new System.Drawing.Bitmap(16, 16), false); ;
                APopupMenu.Items.Add(tsmi1);
                // MergeIndex 0 is set on each of the three total items.
                tsmi1.MergeIndex = 0;
                if (c.Level.TotalAppearance == TTotalAppearance.Before)
                    tsmi1.Checked = true;
                tsmi1.Click += (object e, EventArgs g) =>
                    {
                        c.Level.FHierarchy.TotalAppearance = TTotalAppearance.Before;
                    };
                tsmi1 = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem(RadarUtils.GetResStr("rspSbtShowLast"), null, false);
                APopupMenu.Items.Add(tsmi1);
                tsmi1.MergeIndex = 0;
                if (c.Level.TotalAppearance == TTotalAppearance.After)
                    tsmi1.Checked = true;
                tsmi1.Click += (object e, EventArgs g) =>
                    {
                        c.Level.FHierarchy.TotalAppearance = TTotalAppearance.After;
                    };
                tsmi1 = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem(RadarUtils.GetResStr("rspSbtDontShow"), null, false);
                APopupMenu.Items.Add(tsmi1);
                tsmi1.MergeIndex = 0;
                if (c.Level.TotalAppearance == TTotalAppearance.None)
                    tsmi1.Checked = true;
                tsmi1.Click += (object e, EventArgs g) =>
                    {
                        c.Level.FHierarchy.TotalAppearance = TTotalAppearance.None;
                    };

                AddSeparator((ToolStrip)APopupMenu);
            }

            // Base caption items are appended after the total options.
            base.FillCaptionPopup(H, APopupMenu, ACell);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal override void FillFilterMenu(TLevel level, string MDXLevelName, TMeasure measure, ContextMenuStrip popupMenu, ref ToolStripItem tsmReset, ref ToolStripItem tsmFilter1, ref ToolStripItem tsmFilter2, ref ToolStripItem tsmFilter3)
        {
            // Info-attribute submenus need a cube level, so levels without one get only the base
            // filter items.
            if(level.CubeLevel != null)
                this.FillPropertiesMenu(level, popupMenu);

            base.FillFilterMenu(level, MDXLevelName, measure, popupMenu, ref tsmReset, ref tsmFilter1, ref tsmFilter2, ref tsmFilter3);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void ApplyChangeAttribures(TInfoAttributes ii, string name, AttributeDispalyMode desiredMode)
        {
            if (name == null)
            {
                foreach (TInfoAttribute a in ii)
                    a.DisplayMode = desiredMode;
            }
            else
            {
                var i = ii.Find(name);
                i.DisplayMode = desiredMode;
            }

            ((TCustomOLAPControl)this.Grid).CellSet.Rebuild();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FillPropertiesMenu(TLevel level, ContextMenuStrip mnu)
        {
            // Each attribute has a single DisplayMode, so turning an attribute on for tooltips
            // turns it off for the report and the other way round.
            TInfoAttributes ii = level.CubeLevel.InfoAttributes;
            if (ii.Count > 0)
            {
                AddSeparator((ToolStrip)mnu);

                {
                    ToolStripMenuItem sub = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem(RadarUtils.GetResStr("rsShowPropertiesReport"), null, false);
                    // Show-all and hide-all appear only when there are at least two attributes;
                    // with one attribute its own item is enough.
                    if (ii.Count > 1)
                    {
                        var mi1 = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem(RadarUtils.GetResStr("rsShowAllProperties"), null, false);
                        sub.DropDownItems.Add(mi1);
                        mi1.Click += (object e, EventArgs g) =>
                            {
                                this.ApplyChangeAttribures(ii, null, AttributeDispalyMode.DescriptionToReport);
                            };
                        mi1 = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem(RadarUtils.GetResStr("rsHideAllProperties"), null, false);
                        sub.DropDownItems.Add(mi1);
                        mi1.Click += (object e, EventArgs g) =>
                            {
                                this.ApplyChangeAttribures(ii, null, AttributeDispalyMode.None);
                            };
                        TPivotManager.AddSeparator(sub.DropDownItems);
                    }

                    foreach (TInfoAttribute a in ii)
                    {
                        // One item per attribute, checked when its mode is the report mode.
                        var mi1 = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem(a.DisplayName, null, false);
                        // Each iteration declares its own name and item variables, so every
                        // handler toggles its own attribute.
                        var s = a.DisplayName;
                        mi1.Checked = a.DisplayMode == AttributeDispalyMode.DescriptionToReport;
                        sub.DropDownItems.Add(mi1);
                        mi1.Click += new System.EventHandler(delegate(object e, EventArgs g)
                        {
                            // Checked is read at click time: a checked item sets None, an
                            // unchecked one sets the report mode.
                            this.ApplyChangeAttribures(ii, s, mi1.Checked ? AttributeDispalyMode.None : AttributeDispalyMode.DescriptionToReport);
                        });
                    }

                    mnu.Items.Add(sub);
                }
                {
                    ToolStripMenuItem sub = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem(RadarUtils.GetResStr("rsShowPropertiesTooltip"), null, false);
                    if (ii.Count > 1)
                    {
                        var mi1 = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem(RadarUtils.GetResStr("rsShowAllProperties"), null, false);
                        sub.DropDownItems.Add(mi1);
                        mi1.Click += (object e, EventArgs g) =>
                        {
                            this.ApplyChangeAttribures(ii, null, AttributeDispalyMode.DescriptionToTooltip);
                        };
                        mi1 = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem(RadarUtils.GetResStr("rsHideAllProperties"), null, false);
                        sub.DropDownItems.Add(mi1);
                        mi1.Click += (object e, EventArgs g) =>
                        {
                            this.ApplyChangeAttribures(ii, null, AttributeDispalyMode.None);
                        };
                        TPivotManager.AddSeparator(sub.DropDownItems);
                    }

                    foreach (TInfoAttribute a in ii)
                    {
                        var mi1 = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem(a.DisplayName, null, false);
                        var s = a.DisplayName;
                        // Same scheme as the report submenu, keyed to the tooltip mode.
                        mi1.Checked = a.DisplayMode == AttributeDispalyMode.DescriptionToTooltip;
                        sub.DropDownItems.Add(mi1);
                        mi1.Click += new System.EventHandler(delegate(object e, EventArgs g)
                        {
                            // Clicking toggles between None and the tooltip mode, based on whether
                            // the item was checked when clicked.
                            this.ApplyChangeAttribures(ii, s, mi1.Checked ? AttributeDispalyMode.None : AttributeDispalyMode.DescriptionToTooltip);
                        });
                    }

                    mnu.Items.Add(sub);
                }

                AddSeparator((ToolStrip)mnu);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void FillDataPopup(ContextMenuStrip APopupMenu, IDataCell ACell)
        {
            ToolStripMenuItem tsmiSort;
            ToolStripMenuItemGrid tsm = new ToolStripMenuItemGrid();
            APopupMenu.Items.Add(tsm);
            tsm.Text = RadarUtils.GetResStr("rspSortAscending");
            // Ascending or descending is marked only while some column is value-sorted, meaning
            // ValueSortedColumn is 0 or more, in that direction; the no-sorting item is marked
            // when ValueSortedColumn is -1.
            if (((TCustomOLAPControl)this.Grid).FCellSet.ValueSortedColumn >= 0 && ((TCustomOLAPControl)this.Grid).FCellSet.ValueSortingDirection == TValueSortingDirection.Asc)
                tsm.RadioCheck = true;
            tsm.Click += new System.EventHandler(this.PMSortAsc);
            tsm = new ToolStripMenuItemGrid();
            APopupMenu.Items.Add(tsm);
            tsm.Text = RadarUtils.GetResStr("rspSortDescending");
            if (((TCustomOLAPControl)this.Grid).FCellSet.ValueSortedColumn >= 0 && ((TCustomOLAPControl)this.Grid).FCellSet.ValueSortingDirection == TValueSortingDirection.Desc)
                tsm.RadioCheck = true;
            tsm.Click += new System.EventHandler(this.PMSortDesc);
            tsm = new ToolStripMenuItemGrid();
            APopupMenu.Items.Add(tsm);
            tsm.Text = RadarUtils.GetResStr("rspSortAbsence");
            tsm.Click += new System.EventHandler(this.PMSortAbsence);
            tsm.RadioCheck = ((TCustomOLAPControl)this.Grid).FCellSet.ValueSortedColumn == -1;

            int i;

            // The filter and show-as items need the cell's measure; cells without one get only the
            // sort, intelligence and drillthrough items.
            TMeasure mes = ACell.Address.Measure;
            if (mes != null)
            {
                if (ACell.RowMember != null)
                {
                    IMemberCell cell = ACell.RowMember;
                    // Filters apply to the hierarchy member cell of the row member, not to the row
                    // member cell itself.
                    cell = cell.HierarchyMemberCell;
                    if ((cell != null) && (cell.Member != null))
                    {
                        string MDXLevelName = null;
                        // The MDX level name is looked up only when the cube member has an index
                        // of 0 or more; otherwise null is passed to the base filter menu.
                        if ((cell.Member.CubeMember != null) && (cell.Member.CubeMember.FMDXLevelIndex >= 0))
                            MDXLevelName = cell.Member.CubeMember.ParentLevel.Hierarchy.FMDXLevelNames[cell.Member.CubeMember.FMDXLevelIndex];
                        base.FillFilterMenu(cell.Member.Level, MDXLevelName, mes, APopupMenu);
                    }
                }

                TPivotManager.AddSeparator(APopupMenu.Items);

                tsmiSort = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem();
                APopupMenu.Items.Add(tsmiSort);
                tsmiSort.Text = RadarUtils.GetResStr("repShowAs");
                tsmiSort.Image = fbmpShowModes;
                // Layout of the show-as drop-down is suspended while its items are added and
                // resumed once after the loop.
                tsmiSort.DropDown.SuspendLayout();
                for (i = 0; i < mes.ShowModes.Count; i++)
                {
                    ToolStripMenuItem tsm1 = ((TInstanceFabricaBase)((TOLAPControlGeneral)this.Grid).InstanceFabrica).GetToolStripMenuItem();
                    tsmiSort.DropDownItems.Add(tsm1);
                    tsm1.Text = mes.ShowModes[i].Caption;
                    // The tag carries the show mode so the PMShowAs handler can tell which mode
                    // was clicked; several modes can be checked at once, since each reflects its
                    // own Visible flag.
                    tsm1.Tag = mes.ShowModes[i];
                    tsm1.Checked = mes.ShowModes[i].Visible;
                    tsm1.Image = mes.ShowModes[i].Bitmap;
                    tsm1.Click += new System.EventHandler(this.PMShowAs);
                }
                tsmiSort.DropDown.ResumeLayout();
            }

            // Intelligence items use the data cell's address.
            base.FillIntelligenceMenu(APopupMenu, ((TCellBase)ACell).Address);

            // Drillthrough items are added last, and only when the control allows drilling.
            if (((TCustomOLAPControl)this.Grid).AllowDrilling)
                base.Grid.FillDrillthroughMenu((TCellBase)ACell, APopupMenu);
        }

    }
}
