/*
 * Implements a pivot-panel list item that carries a round filter button, an optional image close
 * button, and a drawn delete icon placed one filter-button width plus 2 pixels to the right of the
 * filter button. The constructor subscribes to the list's grid events so that filter actions
 * refresh the filter button's state, and Close detaches that handler and disposes both buttons.
 * Mouse handlers hit-test these regions: the delete icon pivots a hierarchy, level or measure out
 * of the layout, and the filter button opens the hierarchy editor or the measure filter dialog.
 * Mouse moves and leaves keep the hot states that OnDraw reads, while CreateDrawData sizes the
 * item and OnDraw paints it.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    internal class TAPSIMPLEListItemBtn : TAPSIMPLEListItem
    {
        /// <summary>
        /// Created by the constructor and set to null by Close.
        /// </summary>
        TAPRoundButton FfilterButton;

        internal TAPRoundButton FilterButton
        {
            get { return FfilterButton; }
        }

        /// <summary>
        /// Assigned only through the setter, so while it is null no close button is sized, drawn or
        /// clicked.
        /// </summary>
        TAPImageButton FCloseButton;
        internal TAPImageButton CloseButton
        {
            get { return FCloseButton; }
            set { FCloseButton = value; }
        }

        /// <summary>
        /// Detaches the grid-event handler from the grid captured at construction, even if the
        /// list's Grid has changed since then.
        /// </summary>
        Action FcloseGrid;
        /// <summary>
        /// OnMouseMove sets this when the pointer is over the delete icon of a hierarchy item, and
        /// OnDraw uses it to choose the active or inactive icon.
        /// </summary>
        bool FCloseHot;

        protected TAPSIMPLEListItemBtn(TAPSIMPLEList AList, TDrawDataChangeAbleAdvanced ADrawDataChange, object AData)
            : base(AList, ADrawDataChange, AData)
        {
            FfilterButton = new TAPRoundButton(this);
            // The filter button starts non-hot, in the state that matches whether the item's data
            // is filtered.
            FilterButton.SetState(IsDataFiltered, false);
            // The grid is held in a local so that the removal lambda later targets this same grid.
            var tmpgrid = _List.Grid;
            tmpgrid.OnGridEvent += Grid_OnGridEvent;
            FcloseGrid = () => tmpgrid.OnGridEvent -= Grid_OnGridEvent;
        }

        /// <summary>
        /// Detaches from both the current grid and the captured one, then disposes the buttons and
        /// sets them to null before the base close runs.
        /// </summary>
        protected override void Close()
        {
            if (_List != null && _List.Grid != null)
                _List.Grid.OnGridEvent -= Grid_OnGridEvent;
            if (FfilterButton != null)
                FfilterButton.Dispose();
            FfilterButton = null;
            if (FCloseButton != null)
                FCloseButton.Dispose();
            FCloseButton = null;
            if (FcloseGrid != null) FcloseGrid();
            FcloseGrid = null;
            base.Close();
        }

        /// <summary>
        /// Reacts only to filter actions, and a disposed item removes itself from the sending grid
        /// instead of touching its buttons.
        /// </summary>
        protected virtual void Grid_OnGridEvent(object Sender, TGridEventArgs e)
        {
            if (e.EventType != TGridEventType.geFilterAction)
                return;
            if (IsDisposed)
            {
                (Sender as TOLAPControlGeneral).OnGridEvent -= Grid_OnGridEvent;
                return;
            }
            FfilterButton.SetState(IsDataFiltered, false);
            _List.Refresh();
        }
protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
    {
        // Filter bounds are in list coordinates, so subtracting the item's Top (vertical list) or
        // Left (horizontal list) brings them into the mouse event's item coordinates. Example:
        // bounds at (100, 40) in a vertical list with Top 40 become (100, 0).
        System.Drawing.Rectangle r1 = FfilterButton.Bounds;
        IPTPlacementGetSet p = this;
        if (_List.ItsVerticalDirection)
            r1.Offset(0, -p.Top);
        else
            r1.Offset(-p.Left, 0);
        if (r1.Contains(e.Location))
        {
            FfilterButton.SetState(IsDataFiltered, true);
            FfilterButton.MouseMove(TAPContainer.GetMouseArgs(e, this, base._DrawData.Rect.Top));
        }
        else
        {
            // Away from the filter button, the item takes focus in the manager and the filter
            // button drops its hot state.
            _List.Manager.FocusedContainer = this;
            FfilterButton.SetState(IsDataFiltered, false);
            FfilterButton.MouseLeave(System.EventArgs.Empty);
        }
        FCloseHot = false;
        if (_List.Grid != null)
        {
            // The delete-icon area is the filter area moved right by the filter width plus 2. Only
            // hierarchy data becomes hot here, so levels and measures keep the inactive icon.
            System.Drawing.Rectangle r2 = r1;
            r2.Offset(FfilterButton.Width + 2, 0);
            if (r2.Contains(e.Location))
            {
                if (((IAPDragItem)this).Data is THierarchy)
                    FCloseHot = true;
            }
        }
    }
    protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
    {
        // The list passes item coordinates; the buttons below are placed in list coordinates.
        e = new MouseEventArgs(e.Button, e.Clicks, e.X + ((IPTPlacementGetSet)this).Left, e.Y + ((IPTPlacementGetSet)this).Top, e.Delta);
        if (e.Button == MouseButtons.Left && _List.Grid != null)
        {
            // This is the delete-icon area, in list coordinates because e was converted above. A
            // level item resolves to its hierarchy.
            System.Drawing.Rectangle r = FfilterButton.Bounds;
            r.Offset(FfilterButton.Width + 2, 0);
            if (r.Contains(e.Location))
            {
                IAPDragItem item = this;
                THierarchy h = item.Data as THierarchy;
                TLevel L = null;
                if (h == null)
                {
                    L = item.Data as TLevel;
                    if (L != null) h = L.Hierarchy;
                }
                if (h != null)
                {
                    // Proceeds only when the dimension's grid exists and shows hierarchy close
                    // buttons.
                    if (!(h.Dimension.Grid == null || !h.Dimension.Grid.ShowHierarchyCloseButton))
                    {
                        TPivotPanelType tmpVal0 = TPivotPanelType.pptNone;
                        if (_List != null)
                            tmpVal0 = _List.ItemType;
                        // Changer panels pivot the hierarchy out of the matching layout area, and
                        // every other panel type takes the default case.
                        switch (tmpVal0)
                        {
                            case TPivotPanelType.pptChangerColor:
                                h.Dimension.Grid.PivotingOut(h, TLayoutArea.laColor);
                                break;
                            case TPivotPanelType.pptChangerColorFore:
                                h.Dimension.Grid.PivotingOut(h, TLayoutArea.laColorFore);
                                break;
                            case TPivotPanelType.pptChangerSize:
                                h.Dimension.Grid.PivotingOut(h, TLayoutArea.laSize);
                                break;
                            case TPivotPanelType.pptChangerShape:
                                h.Dimension.Grid.PivotingOut(h, TLayoutArea.laShape);
                                break;
                            case TPivotPanelType.pptChangerDetails:
                                h.Dimension.Grid.PivotingOut(h, TLayoutArea.laDetails);
                                break;
                            default:
                                // A level other than the first is hidden in chart mode; otherwise
                                // the level before it is collapsed, and IndexOf(L) - 1 is at least
                                // 0 because L is not Levels[0]. A hierarchy or first level leaves
                                // whichever of the column or row axis holds it, and nothing
                                // happens if neither does.
                                if (L != null && h.Levels[0] != L)
                                {
                                    if (L.Grid.CellsetMode == TCellsetMode.cmChart)
                                    {
                                        L.Visible = false;
                                    }
                                    else
                                    {
                                        L = L.Hierarchy.Levels[L.Hierarchy.Levels.IndexOf(L) - 1];
                                        L.Grid.CellSet.CollapseAllNodes(L);
                                    }
                                }
                                else if (_List.Grid.AxesLayout.ColumnAxis.Contains(h)) h.Dimension.Grid.PivotingOut(h, TLayoutArea.laColumn);
                                else if (_List.Grid.AxesLayout.RowAxis.Contains(h)) h.Dimension.Grid.PivotingOut(h, TLayoutArea.laRow);
                                break;
                        }
                    }
                }
                else
                {
                    // A member of measure type is mapped to the grid's measure that has the same
                    // unique name.
                    TMeasure M = item.Data as TMeasure;
                    if (M == null)
                    {
                        TMember mb = item.Data as TMember;
                        if (mb != null && mb.MemberType == TMemberType.mtMeasure && mb.Level != null &&
                            mb.Level.Grid != null) M = mb.Level.Grid.Measures.Find(mb.UniqueName);
                    }
                    if (M != null && M.Grid != null && M.Grid.ShowMeasureCloseButton)
                    {
                        SydeMex.Common.TLayoutArea a = TCommonWF.ConvertTo(item.PanelType);
                        // In grid mode a panel with no layout area removes the measure with a
                        // null area instead of laNone.
                        if (a == SydeMex.Common.TLayoutArea.laNone && _List.Grid.CellsetMode == TCellsetMode.cmGrid)
                            M.Grid.PivotingOut(M, true, null);
                        else
                        {
                            a = TCommonWF.ConvertTo(item.PanelType);
                            M.Grid.PivotingOut(M, true, a);
                        }
                    }
                }
            }
        }
        // Close sets FfilterButton to null, so an item already closed stops here.
        if (FfilterButton == null)
            return;
        if (e.Button == MouseButtons.Left)
        {
            if (FfilterButton.Bounds.Contains(e.Location))
            {
                // The filter button gets the press first. GetFromData may supply the hierarchy
                // through the ref argument when the data is not a hierarchy itself.
                FfilterButton.MouseDown(TAPContainer.GetMouseArgs(e, this, base._DrawData.Rect.Top));
                IAPDragItem item = this;
                THierarchy h = item.Data as THierarchy;
                TDragDroper.GetFromData(item.Data, ref h);
                if (h != null)
                {
                    // A hierarchy click always ends in this branch. The editor opens only if
                    // filtering is allowed and the panel type includes the hierarchy-properties
                    // type or any changer type.
                    if (!h.AllowFilter) return;
                    if (TCommon.PresentParam(TPivotPanelType.pptHierarchyPRP, item.PanelType) ||
                        TCommon.PresentParam(TPivotPanelType.pptChangerAny, item.PanelType))
                        THierarchyEditor.ShowEditor(h, _List.Grid);
                    return;
                }
                else
                {
                    TMeasure m = item.Data as TMeasure;
                    if (m == null && _List != null && _List.Grid != null)
                        m = _List.Grid.PivotManager.TryConvertToMeasure(item.Data);
                    if (m != null)
                    {
                        // Edits the measure's existing filter, or a new filter created for the
                        // measure when it has none.
                        TMeasureFilterCondition.ModifyFilterDialog(m.Filter ?? new TMeasureFilter(m));
                        return;
                    }
                }
            }
        }
        if (e.Button == MouseButtons.Right)
        {
            // Every right click ends in this branch after the list fills the menu.
            ContextMenuStrip cm = _List.FillContextMenu(this);
            if (cm.Items.Count > 0)
            {
                if (e.Button == MouseButtons.Left)
                    cm.Show(Control.MousePosition);
            }
            return;
        }
        if (FCloseButton == null)
            return;
        if (e.Button != MouseButtons.Left)
            return;
        // The close button is hit-tested in list coordinates, as the buttons above.
        if (FCloseButton.Bounds.Contains(e.Location))
        {
            FCloseButton.Click(this, TAPContainer.GetMouseArgs(e, this, base._DrawData.Rect.Top));
        }
    }
    protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
    {
        // Without draw data, the item closes itself instead of forwarding the release.
        if (_DrawData == null)
        {
            Close();
            return;
        }
        FfilterButton.MouseUp(TAPContainer.GetMouseArgs(e, this, base._DrawData.Rect.Top));
        // After the release, the filter button returns to its non-hot state.
        FfilterButton.SetState(IsDataFiltered, false);
        return;
    }
    protected override void OnMouseLeave(System.EventArgs e)
    {
        if (IsDisposed)
            return;
        FfilterButton.MouseLeave(e);
        FfilterButton.SetState(IsDataFiltered, false);
        return;
    }
/// <summary>
/// Without settings, only a layout pass runs. Otherwise the draw data is rebuilt on a 32767 by
/// 32767 rectangle so the text's full size can be measured, and the sizes are set between
/// BeginLayout and EndLayout.
/// </summary>
protected override void CreateDrawData()
    {
        if (IsDisposed)
            return;
        IAPContainer c = this;
        if (c.Settings == null)
        {
            _List.BeginLayout();
            _List.EndLayout();
            return;
        }

        if (_DrawData != null)
            _DrawData.Dispose();
    
        _List.BeginLayout();

        _DrawData = new TDrawDataAdvanced(c.Settings, true);
        _DrawData.TextSTART = c.DisplayName;
        _DrawData.Rect = new System.Drawing.Rectangle(0, 0, 32767, 32767);
        _DrawData.RefreshStringLimited();

        int w = 0;
        // Height is the larger of the filter height and the text height, and unless Smallest is
        // set it is also at least 2.25 font sizes plus the vertical constraints. Example: a font
        // size of 8 gives 18 plus the constraints.
        int h = System.Math.Max(FfilterButton.Height, _DrawData.MinSizeFULL.Height);
        h = System.Math.Max(h, _DrawData.MinSizeFULL.Height);
        if (!Smallest) 
            h = System.Math.Max(h, Convert.ToInt32(_DrawData.Model.Font.Size * 2.25) + _DrawData.Constraints.Vertical);

        int mW = 0;
        int mw = 0;
        if (FCloseButton != null)
        {
            mW = FCloseButton.Width;
            // With a close button, the item is at least that button's width plus 4 tall.
            h = System.Math.Max(h, mW + 4);
        }
        if (FfilterButton != null)
            mw = FfilterButton.Width;
        // Minimum width is 0, so only the height is constrained.
        c.MinSize = new System.Drawing.Size(w, h);

        // Example: text 80, close 16 and filter 16 give 80 + 16 + 32 + 8 = 136. The doubled filter
        // width covers the filter button and the delete icon beside it.
        w = _DrawData.MinSizeFULL.Width + mW + (mw * 2) + 8;     

        c.RecomendedSize = new System.Drawing.Size(w, h);
        c.Height = h;
        // The item spans the list's width, and the filter button takes the final height.
        c.Width = _List.Width;
        FfilterButton.HeightPlaced = c.Height;
        _List.EndLayout();
    }

    /// <summary>
    /// Passed to the manager's overdraw calls; this class returns null.
    /// </summary>
    internal virtual TSettingsSelect SettingsSelect
    {
        get { return null; }
    }

    protected override void OnDraw(System.Windows.Forms.PaintEventArgs e)
    {
        // Stored and Restored bracket the drawing, and r keeps the rectangle so it can be put back
        // at the end after the margins change.
        DrawData.Stored();
        System.Drawing.Rectangle r = _DrawData.Rect;
        TDrawRouting.DrawBackground(e.Graphics, _DrawData);
        _List.Manager.OverDrawDataBack(e.Graphics, this, _DrawData, SettingsSelect);

        _DrawData.MarginLeft = 0;
        // Text stops 4 pixels left of the filter button. Example: Rect.Right 200 and a filter Left
        // of 170 give a right margin of 26.
        _DrawData.MarginRight = _DrawData.Rect.Right - FfilterButton.Left - 4;
        _DrawData.RefreshStringLimited();
        _DrawData.StringFormat.FormatFlags = _DrawData.StringFormat.FormatFlags | System.Drawing.StringFormatFlags.NoWrap;
        _List.Manager.OverDrawDataLast(e.Graphics, this, _DrawData, SettingsSelect);
        if ((CloseButton != null) && (CloseButton.Image != null))
        {
            // The close button sits 2 pixels inside the content area and is centred vertically,
            // and the text's left margin then moves past its right edge.
            System.Drawing.Rectangle cr = (this as IAPContainer).DrawData.ContentRectangle;
            CloseButton.Left = cr.Left + 2;
            CloseButton.Top = cr.Top + (cr.Height - CloseButton.Height) / 2;
            _DrawData.MarginLeft = CloseButton.Bounds.Right - _DrawData.Rect.Left;
            CloseButton.Draw(e.Graphics, e.ClipRectangle);
        }

        // Text is skipped when the rectangle is no wider than the font size taken as an integer.
        if (r.Width > Convert.ToInt32(_DrawData.Font.Size))
            TDrawRouting.DrawTextImage(e.Graphics, _DrawData);

        // The condition holds unless a grid is present and the data is a TDescription. Even then,
        // the button stays hidden for hierarchies that disallow filtering.
        if (_List.Grid == null || (this as IAPDragItem).Data is THierarchy || (this as IAPDragItem).Data is TMeasure ||
            (this as IAPDragItem).Data is TMember || !((this as IAPDragItem).Data is TAPSIMPLEListHier.TDescription))
        {
            IAPDragItem item = this;
            THierarchy h = item.Data as THierarchy;
            TLevel L = null;
            if (h == null)
            {
                L = item.Data as TLevel;
                if (L != null)
                    h = L.Hierarchy;
            }
            if (h == null || h.AllowFilter)
                FfilterButton.Draw(e.Graphics, e.ClipRectangle);
        }
        if (_List.Grid != null)
        {
            IAPDragItem item = this;
            THierarchy h = item.Data as THierarchy;
            if (h == null)
            {
                TLevel L = item.Data as TLevel;
                if (L != null) h = L.Hierarchy;
            }
            // Hierarchy and level items draw the delete icon when the grid shows hierarchy close
            // buttons, while measures check ShowMeasureCloseButton below.
            if (h != null)
            {
                if (!(h.Dimension.Grid == null || !h.Dimension.Grid.ShowHierarchyCloseButton))
                {
                    System.Drawing.Rectangle r2 = FfilterButton.Bounds;
                    r2.Offset(FfilterButton.Width + 2, 0);
                    if (FCloseHot)
                    {
                        // The resource bitmap is scaled to 13 by 13 and disposed after drawing.
                        using (System.Drawing.Image img = new System.Drawing.Bitmap(TCommonWF.GetResBitmap("delete_item"),
                            new System.Drawing.Size(13, 13)))
                        {
                            if (img != null)
                                e.Graphics.DrawImage(img, r2.Location);
                        }
                    }
                    else 
                        using (System.Drawing.Image img = new System.Drawing.Bitmap(TCommonWF.GetResBitmap("delete_item_inactive"),
                            new System.Drawing.Size(13, 13)))
                        {
                            if (img != null)
                                e.Graphics.DrawImage(img, r2.Location);
                        }
                }
            }
            else
            {
                TMeasure M = item.Data as TMeasure;
                if (M == null)
                {
                    TMember mb = item.Data as TMember;
                    if (mb != null && mb.MemberType == TMemberType.mtMeasure && mb.Level != null &&
                        mb.Level.Grid != null)
                        M = mb.Level.Grid.Measures.Find(mb.UniqueName);
                }
                // Measures follow the same icon logic. FCloseHot is never set for them, so the
                // inactive image is drawn.
                if (M != null && M.Grid != null && M.Grid.ShowMeasureCloseButton)
                {
                    System.Drawing.Rectangle r2 = FfilterButton.Bounds;
                    r2.Offset(FfilterButton.Width + 2, 0);
                    if (FCloseHot)
                    {
                        using (System.Drawing.Image img = new System.Drawing.Bitmap(TCommonWF.GetResBitmap("delete_item"),
                            new System.Drawing.Size(13, 13)))
                        {
                            if (img != null)
                                e.Graphics.DrawImage(img, r2.Location);
                        }
                    }
                    else
                        using (System.Drawing.Image img = new System.Drawing.Bitmap(TCommonWF.GetResBitmap("delete_item_inactive"),
                            new System.Drawing.Size(13, 13)))
                        {
                            if (img != null)
                                e.Graphics.DrawImage(img, r2.Location);
                        }
                }
            }
        }
        // Puts back the rectangle saved before drawing and clears the recorded changes.
        _DrawData.Rect = r;
        _DrawData.ResetChanges();
        _DrawData.Restored();
    }
}
}
