/*
 * Shows one pivot item (a hierarchy, one of its levels, or a measure) as a templated, draggable
 * panel on an OLAPControl page. One of the three Init overloads binds the panel to its item and
 * page. Each copies the display name, unique name and position, and applies the page appearance.
 * OnApplyTemplate then finds the template parts and wires the filter, delete, drill and color
 * handlers, and it reads _page, so Init has to run first. The panel's layout area and measure
 * group are found by walking up the Parent chain. Drops, deletes and drill clicks become pivot
 * actions, which go through the grid's ProcessManager when a pie chart needs preparing first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Controls.DataVisualizationModified.Charting;
using System.Windows.Media.Imaging;

namespace SydeMex.CyriTia.Silverlight

{
    /// <summary>
    /// Init sets one of fHierarchy, fLevel or fMeasure. Later code tests each of the three fields
    /// separately rather than through a single switch.
    /// </summary>
    public class PivotPanel : Control, IDraggableObject, IDragDropReceiver, IStatusable, IRightClickHandler
    {
        public static readonly DependencyProperty DisplayNameProperty = DependencyProperty.Register("DisplayName", typeof(string), typeof(PivotPanel), null);
        public string DisplayName
        {
            get { return (string)GetValue(DisplayNameProperty); }
            set { SetValue(DisplayNameProperty, value); }
        }

        /// <summary>
        /// Defaults to Collapsed. Only the measure Init makes it Visible, and it also decides
        /// whether the right-click menu offers the change-color item.
        /// </summary>
        public static readonly DependencyProperty ColorVisibilityProperty = DependencyProperty.Register("ColorVisibility", typeof(Visibility), typeof(PivotPanel), new PropertyMetadata(Visibility.Collapsed));
        public Visibility ColorVisibility
        {
            get { return (Visibility)GetValue(ColorVisibilityProperty); }
            set { SetValue(ColorVisibilityProperty, value); }
        }

        /// <summary>
        /// Only the level Init changes it, in chart mode, making it Visible for every level except
        /// the first in its hierarchy.
        /// </summary>
        public static readonly DependencyProperty CollapseVisibilityProperty = DependencyProperty.Register("CollapseVisibility", typeof(Visibility), typeof(PivotPanel),new PropertyMetadata(Visibility.Collapsed));
        public Visibility CollapseVisibility
        {
            get { return (Visibility)GetValue(CollapseVisibilityProperty); }
            set { SetValue(CollapseVisibilityProperty, value); }
        }

        /// <summary>
        /// In chart mode it is Visible when the level below this one is hidden, so the user can
        /// reveal it. The last level never changes it, so it stays Collapsed.
        /// </summary>
        public static readonly DependencyProperty NextLevelVisibilityProperty = DependencyProperty.Register("NextLevelVisibility", typeof(Visibility), typeof(PivotPanel), new PropertyMetadata(Visibility.Collapsed));
        public Visibility NextLevelVisibility
        {
            get { return (Visibility)GetValue(NextLevelVisibilityProperty); }
            set { SetValue(NextLevelVisibilityProperty, value); }
        }

        /// <summary>
        /// Set as a SolidColorBrush. Both color-picking handlers cast it back and change its Color
        /// in place, so it has to stay a SolidColorBrush.
        /// </summary>
        public static readonly DependencyProperty ItemColorProperty = DependencyProperty.Register("ItemColor", typeof(Brush), typeof(PivotPanel), null);
        public Brush ItemColor
        {
            get { return (Brush)GetValue(ItemColorProperty); }
            set { SetValue(ItemColorProperty, value); }
        }

        ClientHierarchy fHierarchy;
        /// <summary>
        /// Owning page, set by Init. Almost every handler reads it, so the panel is unusable before
        /// Init.
        /// </summary>
        OLAPControl _page;
        ClientLevel fLevel;
        internal ClientMeasure fMeasure;
        string fUniqueName;

        Image imFilter;
        Image imDelete;
        Border root;
        Ellipse ell;
        /// <summary>
        /// Template parts, found in OnApplyTemplate. Until the template is applied they are null.
        /// </summary>
        internal Image imCollapse;
        internal Image imNextLevel;
        ComboBox cbColorSelector;
        /// <summary>
        /// Remembers a ClearBackground call made before the template existed, so OnApplyTemplate
        /// can apply it later.
        /// </summary>
        bool disableBackground;
        /// <summary>
        /// Stays at 999 until Init assigns Index. 999 is also the index that the delete handler
        /// passes to DoPivotAction.
        /// </summary>
        int fIndex = 999;
        
        public PivotPanel()
        {
            // Makes the framework look up the default template keyed on PivotPanel.
            this.DefaultStyleKey = typeof(PivotPanel);
        }

        internal void Init(ClientHierarchy h, int index,OLAPControl page)
        {
            _page = page;
            fHierarchy = h;
            DisplayName = h.DisplayName;
            UniqueName = h.UniqueName;
            Index = index;
            // Without a page appearance, the template's own brushes and fonts stay in effect.
            if (_page.currentAppearance != null)
                ApplyAppearance(_page.currentAppearance);            
        }

        internal void Init(ClientLevel l, int index,OLAPControl page)
        {
            _page = page;
            fLevel = l;
            DisplayName = l.DisplayName;
            UniqueName = l.UniqueName;
            Index = index;
            if (_page.response.IsChart)
            {
                // Position of this level within its hierarchy. Example: with levels A, B, C and
                // this panel for B, levelIndex is 1, so Collapse is shown, and Next Level is shown
                // only if C is not Visible.
                var levelIndex = l.Hierarchy.Levels.ToList().IndexOf(l);
                CollapseVisibility = levelIndex == 0 ? Visibility.Collapsed : Visibility.Visible;
                // The last level has no next level to test, which keeps the index below from
                // running past the array.
                if (levelIndex < l.Hierarchy.Levels.Length - 1)
                {
                    NextLevelVisibility = l.Hierarchy.Levels[levelIndex + 1].Visible ? Visibility.Collapsed : Visibility.Visible;
                }
            }
            if (_page.currentAppearance != null)
                ApplyAppearance(_page.currentAppearance);
        }

        internal void Init(ClientMeasure m, int index, bool showColor, OLAPControl page)
        {
            _page = page;
            fMeasure = m;
            DisplayName = m.DisplayName;
            UniqueName = m.UniqueName;
            Index = index;
            // A color swatch appears only in chart mode, when the layout has no color axis item
            // and the caller asks for it. CloneForDrag asks for it only for panels in the row
            // area.
            if (page.response.IsChart && String.IsNullOrEmpty(page.response.Layout.ColorAxisItem))
            {
                if (showColor)
                {
                    ColorVisibility = Visibility.Visible;
                    // The starting color comes from ColorManager, keyed on the measure unique
                    // name.
                    ItemColor = new SolidColorBrush(ColorManager.GetColor(UniqueName, page));
                }
            }
            if (page.currentAppearance != null)
                ApplyAppearance(page.currentAppearance);
        }

        internal void ApplyAppearance(ClientAppearance a)
        {
            // Background, border and foreground change only when the appearance supplies them;
            // otherwise the current values stay.
            if (a.ppBackground != null)
                this.Background = a.ppBackground.GetBrush();            
            if (!String.IsNullOrEmpty(a.ppBorderBrush))
                base.BorderBrush = new SolidColorBrush(RadarUtils.ColorFromString(a.ppBorderBrush));
            // Weight and style are always set, so a panel that was bold becomes normal again when
            // the new appearance is not bold.
            FontWeight = a.ppFontBold ? FontWeights.Bold : FontWeights.Normal;
            FontStyle = a.ppFontItalic ? FontStyles.Italic : FontStyles.Normal;            
            // A FontSize of 0 or less falls back to ppFontSize. Example: FontSize 0 and ppFontSize
            // 11 give 11, while FontSize 12 gives 12.
            FontSize = a.FontSize <= 0 ? a.ppFontSize : a.FontSize;
            if (!String.IsNullOrEmpty(a.ppForeground))
                Foreground = new SolidColorBrush(RadarUtils.ColorFromString(a.ppForeground)); 

        }

        /// <summary>
        /// A plain CLR property backed by fUniqueName, not a dependency property, so setting it
        /// raises no change notification.
        /// </summary>
        public string UniqueName
        {
            get { return fUniqueName; }
            set { fUniqueName = value; }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            // Parts are cast directly. Only ell is null-checked later; the four images are used
            // without checks, so the template must provide them.
            imFilter = (Image)GetTemplateChild("btnFilter");
            imDelete = (Image)GetTemplateChild("btnDelete");
            root = (Border)GetTemplateChild("Root");
            ell = (Ellipse)GetTemplateChild("ell");
            imCollapse = (Image)GetTemplateChild("imCollapse");
            imNextLevel = (Image)GetTemplateChild("imNextLevel");
            cbColorSelector = (ComboBox)GetTemplateChild("cbColorSelector");

            // The gradient selector appears only in grid (non-chart) mode, for measure panels,
            // when the response enables measure color modifiers.
            if (!_page.response.IsChart && fMeasure != null && _page._response.EnableMeasureColorModifiers)
            {
                cbColorSelector.Visibility = Visibility.Visible;
                // InitColorSelector restores the stored selection before the handlers below are
                // attached. This way, restoring it neither writes it back nor calls ApplySelector.
                InitColorSelector();
                cbColorSelector.SelectionChanged += cbColorSelector_SelectionChanged;
                cbColorSelector.SizeChanged += cbColorSelector_SizeChanged;
            }

                // Applies a ClearBackground requested before root existed.
                if (disableBackground)
                ClearBackground();

            // Must come after imFilter is found, because the IsFiltered setter changes its image.
            // A level counts as filtered when it has its own filter or its hierarchy is filtered.
            if (fHierarchy != null)
                IsFiltered = fHierarchy.IsFiltered;
            if (fMeasure != null)
                IsFiltered = fMeasure.Filter != null;
            if (fLevel != null)
                IsFiltered = fLevel.Filter != null || fLevel.Hierarchy.IsFiltered;

            // Only hierarchy panels can hide the filter button. When it is hidden, none of the
            // filter handlers and no ellipse click handler are attached.
            if (fHierarchy != null && !fHierarchy.AllowFilter)
                imFilter.SetVisible(false);
            else
            {
                imFilter.MouseEnter += (a, b) => imFilter.Opacity = 1;
                imFilter.MouseLeave += (a, b) => imFilter.Opacity = 0.7;
                // A measure opens the measure filter dialog. A hierarchy, or a level's parent
                // hierarchy, opens the HierarchyEditor.
                imFilter.MouseLeftButtonUp += (s, e) =>
                {
                    if (fMeasure != null)
                    {
                        EditMeasureFilterDialog d = new EditMeasureFilterDialog(_page);
                        d.Show(fMeasure);
                        e.Handled = true;
                    }
                    if (fHierarchy != null)
                    {
                        var d = new HierarchyEditor(_page);
                        d.Show(fHierarchy);
                        e.Handled = true;
                    }
                    if (fLevel != null)
                    {
                        var d = new HierarchyEditor(_page);
                        d.Show(fLevel.Hierarchy);
                        e.Handled = true;
                    }
                };
                // Marks the press as handled where it starts, so it does not bubble on as an
                // ordinary press on the panel.
                imFilter.MouseLeftButtonDown += im_MouseLeftButtonDown;
                if (ell != null)
                {
                    ell.MouseLeftButtonUp += new MouseButtonEventHandler(ell_MouseLeftButtonUp);    
                }
                
            }

            // Same hover feedback as im_MouseEnter and im_MouseLeave: full opacity on hover, 0.7
            // otherwise.
            imDelete.MouseEnter += (a,b) => imDelete.Opacity = 1;
            imDelete.MouseLeave += (a,b) => imDelete.Opacity = 0.7;
            imDelete.MouseLeftButtonDown += im_MouseLeftButtonDown;
            imDelete.MouseLeftButtonUp += imDelete_MouseLeftButtonUp;

            // Both drill buttons share one handler, which tells them apart by sender.
            imCollapse.MouseLeftButtonUp += drillAction_MouseLeftButtonUp;
            imNextLevel.MouseLeftButtonUp += drillAction_MouseLeftButtonUp;

            imCollapse.MouseEnter += im_MouseEnter;
            imCollapse.MouseLeave += im_MouseLeave;
            imNextLevel.MouseEnter += im_MouseEnter;
            imNextLevel.MouseLeave += im_MouseLeave;

            imCollapse.MouseLeftButtonDown += im_MouseLeftButtonDown;
            imNextLevel.MouseLeftButtonDown += im_MouseLeftButtonDown;
        }

        void cbColorSelector_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // Only ColorBar items are resized; the blank first entry is a string. Example: a combo
            // 135 wide makes each bar 100 wide.
            foreach (ColorBar cb in cbColorSelector.Items.Where(item => item is ColorBar).ToList())
                cb.Width = e.NewSize.Width - 35;
        }

        void imDelete_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Moves this item from its current area to the tree area at index 999.
            Tools.DoPivotAction(UniqueName, LayoutArea, TLayoutArea.laTree, 999, _page);
        }

        void cbColorSelector_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The old entry is removed first so that Add does not meet an existing key. The stored
            // index is what InitColorSelector restores next time.
            _page.measureColorSelectors.Remove(fMeasure.UniqueName);
            _page.measureColorSelectors.Add(fMeasure.UniqueName, cbColorSelector.SelectedIndex);
            // Index 0 is the blank entry, so ApplySelector gets null for it and a ColorBar
            // otherwise.
            _page.ApplySelector(fMeasure, cbColorSelector.SelectedIndex > 0 ? (ColorBar)cbColorSelector.SelectedItem : null);
        }

        void InitColorSelector()
        {
            // Item order matters, because the selected index is stored per measure and restored
            // later. Index 0 is blank and indices 1 to 6 are the gradients below, so reordering
            // them would change the meaning of saved indices.
            cbColorSelector.Items.Add(" ");

            ColorBar cb = new ColorBar();
            GradientStopCollection gradientStops = new GradientStopCollection();
            // Stops run from offset 0 to 1; this bar goes from red through yellow to green.
            gradientStops.AddStop(0, Colors.Red);
            gradientStops.AddStop(0.5, Colors.Yellow);
            gradientStops.AddStop(1, Colors.Green);
            cb.Init(gradientStops);
            cbColorSelector.Items.Add(cb);

            cb = new ColorBar();
            gradientStops = new GradientStopCollection();
            gradientStops.AddStop(0, Colors.Green);
            gradientStops.AddStop(0.5, Colors.Yellow);
            gradientStops.AddStop(1, Colors.Red);
            cb.Init(gradientStops);
            cbColorSelector.Items.Add(cb);

            cb = new ColorBar();
            gradientStops = new GradientStopCollection();
            gradientStops.AddStop(0, Colors.Blue);
            gradientStops.AddStop(0.5, Colors.Yellow);
            gradientStops.AddStop(1, Colors.Red);
            cb.Init(gradientStops);
            cbColorSelector.Items.Add(cb);

            cb = new ColorBar();
            gradientStops = new GradientStopCollection();
            gradientStops.AddStop(0, Colors.Red);
            gradientStops.AddStop(0.5, Colors.Yellow);
            gradientStops.AddStop(1, Colors.Blue);
            cb.Init(gradientStops);
            cbColorSelector.Items.Add(cb);

            // The last two bars use only two stops, with no midpoint color.
            cb = new ColorBar();
            gradientStops = new GradientStopCollection();
            gradientStops.AddStop(0, Colors.Red);
            gradientStops.AddStop(1, Colors.Yellow);
            cb.Init(gradientStops);
            cbColorSelector.Items.Add(cb);

            cb = new ColorBar();
            gradientStops = new GradientStopCollection();
            gradientStops.AddStop(0, Colors.Yellow);
            gradientStops.AddStop(1, Colors.Green);
            cb.Init(gradientStops);
            cbColorSelector.Items.Add(cb);

            int indexColorSelector = 0;
            // With no stored entry, TryGetValue leaves the index at 0, so the blank entry is
            // selected.
            _page.measureColorSelectors.TryGetValue(fMeasure.UniqueName, out indexColorSelector);
            cbColorSelector.SelectedIndex = indexColorSelector;

        }

        /// <summary>
        /// Shared by every button: it keeps the press from starting a drag in
        /// OnMouseLeftButtonDown.
        /// </summary>
        void im_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            e.Handled = true;
        }

        /// <summary>
        /// Virtual so a derived panel can change the hover look of the drill buttons.
        /// </summary>
        internal virtual void im_MouseLeave(object sender, MouseEventArgs e)
        {
            ((Image)sender).Opacity = 0.7;
        }

        internal virtual void im_MouseEnter(object sender, MouseEventArgs e)
        {
            ((Image)sender).Opacity = 1;
        }

        void drillAction_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // The action has the form "verb|unique name", for example "shownextlevel|" followed by
            // the level's unique name. It stays empty if the sender is neither drill button.
            string action = "";

            if (sender == imCollapse)
                action = "hidelevelsbelow|" + fLevel.UniqueName;
            if (sender == imNextLevel)
                action = "shownextlevel|" + fLevel.UniqueName;

            //for pie chart
            var grid = _page.iGrid;
            var layout = _page.response.Layout;

            // When a pie chart exists and this level's hierarchy is the last one in the column
            // area, the action is queued for the grid's pie preparation instead of being run
            // directly.
            if (grid.ChartSet != null && grid.ChartSet.IsPieExist &&
                layout.ColumnArea[layout.ColumnArea.Count() - 1] == fLevel.Hierarchy.UniqueName)
            {
                
                grid.ProcessManager.Enqueue("drillAction_MouseLeftButtonUp", () => grid.PrepearToPie_BeforDrillAction(action));
                // Enqueue only adds the work; StartAndRemoveFirst is what runs it.
                grid.ProcessManager.StartAndRemoveFirst();
                return;
            }

            // The pivot action runs between BeginInit and EndInit on the grid's batch.
            grid.Batch.BeginInit();
            Tools.DoPivotAction(action, null, _page);
            grid.Batch.EndInit();
            e.Handled = true;
        }

        void ell_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        { 
            // Marked handled so a click on the swatch does not count as a panel click.
            // OnMouseLeftButtonDown also skips drags that start on ell.
            e.Handled = true;
            ColorPicker cp = new ColorPicker();
            cp.MinHeight = 200;
            cp.MinWidth = 200;
            // Starts the picker at the current swatch color. On OK, the brush is changed in place,
            // the color is stored in ColorManager, and the grid is rebuilt.
            cp.SelectedColor = ((SolidColorBrush)ItemColor).Color;
            var w = new DialogWindow(_page);
            w.Show(_page.GetResStr("rsChooseColor"), cp);
            w.OkClick += (a, b) =>
                {
                    ((SolidColorBrush)ItemColor).Color = cp.SelectedColor;
                    ColorManager.ChangeColor(UniqueName, cp.SelectedColor, _page);
                    _page.iGrid.Rebuild();
                };
        }

        internal void ClearBackground()
        {
            // The flag is set before the null check so that OnApplyTemplate can finish the job if
            // the template is not applied yet.
            disableBackground = true;
            if (root == null)
                return;
            root.BorderThickness = new Thickness(0);
            root.Background = null;
        }

        protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // A press anywhere but the ellipse asks the page to start a drag; the press is marked
            // handled only when StartDrag accepts it.
            if (e.OriginalSource != this.ell && _page.StartDrag(this, e))
                e.Handled = true;
        }

        bool fIsFiltered;
        public bool IsFiltered
        {
            get { return fIsFiltered; }
            set
            {
                // The image changes only on a real change. Because the field starts false, the
                // template's own image stands for "not filtered" until a true value arrives.
                if (fIsFiltered == value) return;
                fIsFiltered = value;
                // Example: true loads ../images/ButtonFilteredFocused.png as a relative URI.
                string uri = value ? "ButtonFilteredFocused.png" : "ButtonNotFilteredFocused.png";
                BitmapImage b = new BitmapImage();
                Uri source = new Uri("../images/" + uri, UriKind.Relative);
                b.UriSource = source;
                imFilter.SetValue(Image.SourceProperty, b);
            }
        }

        public TLayoutArea LayoutArea
        {
            get
            {
                // Returns the area of the nearest DraggablePanel up the Parent chain, or laNone
                // when the panel is in none.
                FrameworkElement e = this.Parent as FrameworkElement;
                while (e != null)
                {
                    DraggablePanel p = e as DraggablePanel;
                    if (p != null)
                        return p.LayoutArea;
                    e = e.Parent as FrameworkElement;
                }
                return TLayoutArea.laNone;
            }
        }

        /// <summary>
        /// Returns the nearest enclosing MeasureGroup, or null when there is none.
        /// </summary>
        MeasureGroup IsMeasureGrouped()
        {           
            FrameworkElement e = this.Parent as FrameworkElement;
            while (e != null)
            {
                MeasureGroup p = e as MeasureGroup;
                if (p != null)
                    return p;
                e = e.Parent as FrameworkElement;
            }
            return null;
        }

        void IDragDropReceiver.Drop(IDraggableObject draggedControl)
        {
            // A measure dropped on a panel inside a MeasureGroup is handed to the group before any
            // drop-disabled check.
            if (draggedControl.Measure != null)
            {
                var measureGroup = IsMeasureGrouped();
                if (measureGroup != null)
                {
                    measureGroup.Drop(draggedControl);
                    return;
                }
            }
            if (Tools.IsDropDisabled(this.LayoutArea, draggedControl)) return;

            //for pie chart
            var grid = _page.iGrid;
            var layout = _page.response.Layout;

            // Pie case: the dragged hierarchy is the last one in the column area, it moves within
            // the column area, and this target is not the last column level.
            if (grid.ChartSet != null && grid.ChartSet.IsPieExist && draggedControl.Hierarchy != null && draggedControl.Hierarchy.UniqueName == layout.ColumnArea[layout.ColumnArea.Count() - 1] &&
                draggedControl.Area == TLayoutArea.laColumn &&
                this.LayoutArea == TLayoutArea.laColumn &&
                Index != layout.ColumnLevels.Count() - 1)
            {
                // The pending move is stored in grid.DropColumn as "pivoting3|dragged name|target
                // area|target index|source area".
                grid.DropColumn = string.Format("pivoting3|{0}|{1}|{2}|{3}", draggedControl.UniqueName,
                 this.LayoutArea, Index.ToString(), draggedControl.Area);
                // The queued work checks again that a pie still exists before preparing it,
                // because it may run after that has changed.
                grid.ProcessManager.Enqueue("Drop", () => { if (grid.ChartSet != null && grid.ChartSet.IsPieExist) grid.PrepearToPie(); });
                grid.ProcessManager.StartAndRemoveFirst();
                return;
            }
            
            // Normal path: move the dragged item from its area to this panel's area at this
            // panel's Index.
            Tools.DoPivotAction(draggedControl.UniqueName, draggedControl.Area, this.LayoutArea, Index, _page);
        }

        Rect IDragDropReceiver.AllowDrop(IDraggableObject draggedControl)
        {
            // Returns Rect.Empty for every dragged object.
            return Rect.Empty;
        }

        string IStatusable.ApplyStatus(IEnumerable<UIElement> list)
        {
            // The hint depends on which element is under the pointer: the filter button (worded
            // for hierarchy or measure), the color ellipse, or anything else, which gets the drag
            // hint.
            if (list.Contains(imFilter))
                return fMeasure == null ? _page.GetResStr("hint_ClickToEditHierFilter") : _page.GetResStr("hint_ClickTopEditMeasFilter");
            else if (list.Contains(ell))
                return _page.GetResStr("hint_ClickChangeColor");
            else
                return _page.GetResStr("hint_DragPanelToPivot");
        }

        UIElement IDraggableObject.CloneForDrag()
        {
            // The drag ghost is re-created from the same item, index and page. A measure shows its
            // swatch only when this panel sits in the row area.
            PivotPanel p = new PivotPanel();
            if (fHierarchy != null)
                p.Init(fHierarchy, Index,_page);
            if (fMeasure != null)
                p.Init(fMeasure, Index, LayoutArea == TLayoutArea.laRow,_page);
            if (fLevel != null)
                p.Init(fLevel, Index,_page);
            // Measured and arranged at this panel's current size so the ghost renders at that
            // size. Turning off hit-testing keeps it from taking mouse input.
            p.Measure(new Size(ActualWidth, ActualHeight));
            p.Arrange(new Rect(0, 0, ActualWidth, ActualHeight));
            p.IsHitTestVisible = false;
            p.Opacity = 0.5;
            return p;
        }

        /// <summary>
        /// A level panel reports its parent hierarchy; a measure panel reports null.
        /// </summary>
        ClientHierarchy IDraggableObject.Hierarchy
        {
            get 
            {
                if (fHierarchy != null)
                    return fHierarchy;
                if (fLevel != null)
                    return fLevel.Hierarchy;
                return null;
            }
        }

        ClientMeasure IDraggableObject.Measure { get { return fMeasure; } }
        TLayoutArea IDraggableObject.Area { get { return LayoutArea; } }
        string IDraggableObject.UniqueName { get { return fUniqueName; } }

        bool IRightClickHandler.HandleRightClick(IEnumerable<UIElement> list, Point e)
        {
            // The page's single context menu is cleared and rebuilt on every right click.
            ContextMenu c = _page.contextMenu;
            c.Items.Clear();
            var obj = (IDraggableObject)this;
            if (obj.Hierarchy != null)
            {
                // Covers hierarchy and level panels. Unlike the filter button, the filter item
                // here is checked against AllowFilter for levels too.
                if (obj.Hierarchy.AllowFilter)
                {
                    MenuItem m = new MenuItem(_page);
                    m.Text = _page.GetResStr("rsFilter") + "...";
                    m.Image = "Items/FilterGrid.png";
                    m.Click += (a, b) =>
                    {
                        var dlg = new HierarchyEditor(_page);
                        dlg.Show(obj.Hierarchy);
                    };
                    c.Items.Add(m);
                }
                // The level list appears only in chart mode when the hierarchy has more than one
                // level.
                if (obj.Hierarchy.Levels.Length > 1 && _page.response.IsChart)
                {
                    c.Items.Add(new MenuSeparator());
                    MenuItem m = new MenuItem(_page);
                    m.Text = _page.GetResStr("rsLevelsToShow");
                    m.Checked = false;
                    c.Items.Add(m);
                    foreach (ClientLevel l in obj.Hierarchy.Levels)
                    { 
                        MenuItem m1 = new MenuItem(_page);
                        m1.Checked = l.Visible;
                        m1.Text = l.DisplayName;
                        // The verb is fixed when the menu is built: a visible level gets
                        // "hidelevel|name", so each click toggles the level's current state.
                        string action = (l.Visible ? "hidelevel" : "showlevel") + "|" + l.UniqueName;
                        m1.Click += (a, b) =>
                        {
                            _page.DoStringAction(action,null);
                        };
                        m.Items.Add(m1);
                    }
                }
            }

            if (obj.Measure != null)
            {
                MenuItem m = new MenuItem(_page);
                m.Text = _page.GetResStr("rsFilter") + "...";
                m.Image = "Images/FilterGrid.png";
                m.Click += (a, b) =>
                {
                    var dlg = new EditMeasureFilterDialog(_page);
                    dlg.Show(obj.Measure);
                };
                c.Items.Add(m);

                if (_page.response.IsChart)
                {
                    // Trend items appear in chart mode when there are no Y-axis measures, no
                    // X-axis measure, or this measure is in no area.
                    if (_page.response.Layout.YAxisMeasures.Count == 0 || _page.response.Layout.XAxisMeasure == "" || _page.GetArea(obj.Measure.UniqueName) == TLayoutArea.laNone)
                    {
                        // && binds tighter than ||. Trends are offered when the measure is in no
                        // Y-axis group, its chart has no series, or the first series is not a pie,
                        // stacked area or stacked bar series.
                        if (GetIndex(obj.Measure) < 0 || _page.iGrid.ChartSet[0, 0, GetIndex(obj.Measure)].Series.Count <= 0 || !(_page.iGrid.ChartSet[0, 0, GetIndex(obj.Measure)].Series[0] is PieSeries)
                               && !(_page.iGrid.ChartSet[0, 0, GetIndex(obj.Measure)].Series[0] is StackedAreaLineSeries)
                               && !(_page.iGrid.ChartSet[0, 0, GetIndex(obj.Measure)].Series[0] is StackedBarColumnSeries))
                        {
                            c.Items.Add(new MenuSeparator());
                            m = new MenuItem(_page);
                            m.Checked = false;

                            TrendWrapper trendWrapper;              
                            // No trend wrapper for the measure means there is no trend yet, so the
                            // menu offers "add". With a trend present, it offers color, type and
                            // remove instead.
                            _page.States.trends.TryGetValue(obj.Measure.UniqueName, out trendWrapper);
                       
                            if (trendWrapper == null)
                            {
                                m.Text = _page.GetResStr("rsTrendAdd");
                                m.Checked = false;
                                var trends = TCommon.GetEnumValues<TrendType>();
                                foreach (TrendType t in trends)
                                {
                                    MenuItem m1 = new MenuItem(_page);
                                    // The loop value is copied so that each click handler captures
                                    // its own trend type.
                                    TrendType tr = t;
                                    m1.Checked = false;                                
                               
                                    m1.Text = _page.GetResStr(TCommon.GetDescriptionL(tr));                                
                                    m1.Click += (a, b) =>
                                    {
                                        TrendManager.ChangeTrendManager(obj.Measure.UniqueName, tr, _page);
                                        _page.iGrid.Rebuild();
                                    };
                                    m.Items.Add(m1);
                                }
                                c.Items.Add(m);
                            }
                            else
                            {
                                m = new MenuItem(_page);
                                m.Text = _page.GetResStr("rsTrendColor");
                                m.Checked = false;
                                m.Click += (a, b) =>
                                {
                                    ColorPicker cp = new ColorPicker();
                                    cp.MinHeight = 200;
                                    cp.MinWidth = 200;
                                    // Value1 holds the trend color; Value2, compared below, holds
                                    // the trend type.
                                    cp.SelectedColor = TrendManager.GetTrendWrapper(obj.Measure.UniqueName,_page).Value1;
                                    var w = new DialogWindow(_page);
                                    w.Show(_page.GetResStr("rsChooseColor"), cp);
                                    w.OkClick += (fc, g) =>
                                    {
                                        TrendManager.ChangeTrendManager(obj.Measure.UniqueName, cp.SelectedColor, _page);                                
                                        _page.iGrid.Rebuild();
                                    };
                                };
                                c.Items.Add(m);

                                //change trend type
                                m = new MenuItem(_page);
                                m.Text = _page.GetResStr("rsTrendType");
                                m.Checked = false;
                                var trends = TCommon.GetEnumValues<TrendType>();
                                foreach (TrendType t in trends)
                                {
                                    MenuItem m1 = new MenuItem(_page);
                                    TrendType tr = t;
                                    // The trend's current type is left out of the list, so it can
                                    // only be changed to another type.
                                    if (tr != TrendManager.GetTrendWrapper(obj.Measure.UniqueName,_page).Value2)
                                    {
                                        m1.Checked = false;
                                        m1.Text = _page.GetResStr(TCommon.GetDescriptionL(tr));
                                        m1.Click += (a, b) =>
                                        {
                                            TrendManager.ChangeTrendManager(obj.Measure.UniqueName, tr, _page);
                                            _page.iGrid.Rebuild();
                                        };
                                        m.Items.Add(m1);
                                    }
                                }
                                c.Items.Add(m);

                                //Remove trend
                                m = new MenuItem(_page);
                                m.Checked = false;
                                m.Text = _page.GetResStr("rsTrendRemove");
                                m.Click += (a, b) =>
                                {
                                    // Each trend change or removal is followed by a grid rebuild
                                    // so the chart redraws.
                                    TrendManager.RemoveTrend(obj.Measure.UniqueName,_page);
                                    _page.iGrid.Rebuild();
                                };
                                c.Items.Add(m);

                                c.Items.Add(new MenuSeparator());                            
                            }
                        }
                    }
                }

                // Offered only when the swatch is shown; it works like the ellipse click.
                if (ColorVisibility == Visibility.Visible)
                {
                    m = new MenuItem(_page);
                    m.Text = _page.GetResStr("rsChangeColor");
                    m.Image = "Images/palette.png";
                    m.Click += (a, b) =>
                    {
                        ColorPicker cp = new ColorPicker();
                        cp.MinHeight = 200;
                        cp.MinWidth = 200;
                        cp.SelectedColor = ((SolidColorBrush)ItemColor).Color;
                        var w = new DialogWindow(_page);
                        w.Show(_page.GetResStr("rsChooseColor"), cp);
                        w.OkClick += (fe, fi) =>
                        {
                            ((SolidColorBrush)ItemColor).Color = cp.SelectedColor;
                            ColorManager.ChangeColor(UniqueName, cp.SelectedColor,_page);
                            _page.iGrid.Rebuild();
                        };
                    };
                    c.Items.Add(m);
                }                
            }
            // Pops up only when something was added. The result tells the caller whether the right
            // click was handled.
            if (c.Items.Count > 0)
                c.Popup(e);
            return c.Items.Count > 0;
        }

        /// <summary>
        /// Returns the index of the first Y-axis measure entry that contains this measure's unique
        /// name, or -1 when none does. The index is used as the third ChartSet coordinate.
        /// </summary>
        int GetIndex(ClientMeasure clientMeasure)
        {
            for (int i = 0; i < _page.response.Layout.YAxisMeasures.Count();i++)
            {
                if (_page.response.Layout.YAxisMeasures[i].Contains(clientMeasure.UniqueName))
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// Position within the panel's area; Drop and the pie check use it as the target index.
        /// </summary>
        public int Index
        {
            get { return fIndex; }
            set { fIndex = value; }
        }

        
    }
}
