/*
 * Builds the OLAP control's toolbar from a server-supplied button list and keeps its look and
 * state in step with the owning control. InitToolbox sorts each visible RToolBoxButton into one of
 * seven group lists, then PlaceButtonsInToolbox moves the groups into spMain in a fixed order with
 * splitters between them. The Owner property finds the enclosing OLAPControl and caches it in
 * _page, which BuildButton passes to every new button. Once subscribed through SinkToScaleChanged,
 * the grid's ScaleChanged event dims or enables the reset-scale button. Colours come either from
 * the three dependency properties or from ApplyAppearance, and IStatusable supplies hover hints.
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
using System.Windows.Media.Imaging;

namespace SydeMex.CyriTia.Silverlight
{
    public partial class Toolbox : UserControl, IStatusable
    {
        /// <summary>
        /// Maps a button type to its built-in image path. SetButtonSource reads it with the indexer
        /// whenever a button has no custom image, so a type with no entry throws
        /// KeyNotFoundException there; CommonButton and TXTButton have none.
        /// </summary>
        Dictionary<TToolBoxButtonType, string> ImageResource = new System.Collections.Generic.Dictionary<TToolBoxButtonType, string>();
        /// <summary>
        /// One list per toolbar group. InitButton appends to these lists and PlaceButtons empties
        /// each one as it moves the buttons into spMain, so outside a build pass they are normally
        /// empty.
        /// </summary>
        List<GridToolBoxButton> ConnectButtons = new List<GridToolBoxButton>();
        List<GridToolBoxButton> ActionsButtons = new List<GridToolBoxButton>();
        List<GridToolBoxButton> MeasureButtons = new List<GridToolBoxButton>();        
        List<GridToolBoxButton> SaveLoadButtons = new List<GridToolBoxButton>();
        List<GridToolBoxButton> ScaleButtons = new List<GridToolBoxButton>();
        List<GridToolBoxButton> ExportButtons = new List<GridToolBoxButton>();
        List<GridToolBoxButton> CustomButtons = new List<GridToolBoxButton>();

        /// <summary>
        /// The image paths are relative URIs, resolved against the application package by
        /// SetButtonSource.
        /// </summary>
        public Toolbox()
        {
            InitializeComponent();
            
            ImageResource.Add(TToolBoxButtonType.SaveLayoutButton, "Images/" + "Save.png");
            ImageResource.Add(TToolBoxButtonType.LoadLayoutButton, "Images/" + "Load.png");

            ImageResource.Add(TToolBoxButtonType.JPEGButton, "Images/" + "e_bmp.png");
            ImageResource.Add(TToolBoxButtonType.HTMLButton, "Images/" + "e_html.png");
            ImageResource.Add(TToolBoxButtonType.PDFButton, "Images/" + "e_pdf.png");
            ImageResource.Add(TToolBoxButtonType.XLSButton, "Images/" + "e_xls.png");
            ImageResource.Add(TToolBoxButtonType.CSVButton, "Images/" + "e_csv.png");
            ImageResource.Add(TToolBoxButtonType.XPSButton, "Images/" + "e_xps.png");            
            ImageResource.Add(TToolBoxButtonType.TXTButton, "Images/" + "e_txt.png");
            ImageResource.Add(TToolBoxButtonType.CustomButton, "Images/" + "customBtn.png");
            ImageResource.Add(TToolBoxButtonType.MeasureButton, "Images/" + "measureBtn.png");
            ImageResource.Add(TToolBoxButtonType.ConnectButton, "Images/" + "Connect.png");
            
            ImageResource.Add(TToolBoxButtonType.IncScaleButton, "Images/" + "zoom_in.png");
            ImageResource.Add(TToolBoxButtonType.DecScaleButton, "Images/" + "zoom_out.png");
            ImageResource.Add(TToolBoxButtonType.ResetScaleButton, "Images/" + "scale_reset.png");

            ImageResource.Add(TToolBoxButtonType.HideShowPanelsButton, "Images/" + "DataArea.png");
            ImageResource.Add(TToolBoxButtonType.ClearLayoutButton, "Images/" + "clearlayout.png");

            Loaded += new RoutedEventHandler(Toolbox_Loaded);
        }
        OLAPControl _page;
        /// <summary>
        /// Walks up the visual tree to the first OLAPControl and caches it. If none is found, null
        /// is returned and not cached, so the walk runs again on the next read; the toolbox must
        /// already sit under an OLAPControl when InitButton or iGrid_ScaleChanged need it.
        /// </summary>
        public OLAPControl Owner
        {
            get
            {
                if (_page != null) return _page;
                _page = (OLAPControl)this.WalkToParent().FirstOrDefault(item => item is OLAPControl);
                return _page;
            }
        }
        /// <summary>
        /// At load the zoom is taken to be unscaled, so the first reset-scale button that has
        /// content is dimmed to 0.3 opacity with an arrow cursor.
        /// </summary>
        void Toolbox_Loaded(object sender, RoutedEventArgs e)
        {
            var list = this.GetElemenstOfType<GridToolBoxButton>();
            foreach (var item in list)
            if (item.Type == TToolBoxButtonType.ResetScaleButton)
                if (item.bContent != null)
                {
                    item.bContent.Opacity = 0.3;
                    item.bContent.Cursor = Cursors.Arrow;
                    break;
                }
        }
        bool isScaleChanged;
        /// <summary>
        /// Runs two passes over the same buttons, and the second one decides the final state: the
        /// reset button is dimmed when both magnifications are at most 1 and enabled otherwise. For
        /// example, MagnX 0.5 and MagnY 1 are first enabled by the equality test, then dimmed by
        /// the second test. MagnX 2 is enabled by both. Each pass stops at the first reset button
        /// whose bContent is set.
        /// </summary>
        internal void iGrid_ScaleChanged(object sender, EventArgs e)
        {
            TInternalGrid iGrid = Owner.iGrid;

            System.Collections.Generic.IEnumerable<GridToolBoxButton> list = this.GetElemenstOfType<GridToolBoxButton>();
            if (iGrid.MagnX == 1 && iGrid.MagnY == 1)
            {
                foreach (var item in list)
                    if (item.Type == TToolBoxButtonType.ResetScaleButton)
                        if (item.bContent != null)
                        {
                            item.bContent.Opacity = 0.3;
                            item.bContent.Cursor = Cursors.Arrow;
                            break;
                        }
            }
            else
            {
                foreach (var item in list)
                    if (item.Type == TToolBoxButtonType.ResetScaleButton)
                        if (item.bContent != null)
                        {
                            item.bContent.Opacity = 1;
                            item.bContent.Cursor = Cursors.Hand;
                            break;
                        }
            }
            if (iGrid.MagnX <= 1 && iGrid.MagnY <= 1)
            {
                foreach (var item in list)
                    if (item.Type == TToolBoxButtonType.ResetScaleButton)
                        if (item.bContent != null)
                        {
                            item.bContent.Opacity = 0.3;
                            item.bContent.Cursor = Cursors.Arrow;
                            break;
                        }
            }
            else
            {
                foreach (var item in list)
                    if (item.Type == TToolBoxButtonType.ResetScaleButton)
                        if (item.bContent != null)
                        {
                            item.bContent.Opacity = 1;
                            item.bContent.Cursor = Cursors.Hand;
                            break;
                        }
            }
        }
        /// <summary>
        /// Removing the handler before adding it keeps a single subscription however many times
        /// this runs. Owner and its iGrid must be non-null here.
        /// </summary>
        internal void SinkToScaleChanged()
        {
            Owner.iGrid.ScaleChanged -= iGrid_ScaleChanged;
            Owner.iGrid.ScaleChanged += iGrid_ScaleChanged;
        }
        /// <summary>
        /// Each enum loop matches its value once, so each block applies its setting a single time.
        /// The visibility of the connect and measure buttons follows the settings, and so do the
        /// splitters that PlaceSpliter tagged with those two types. The buttons stay in spMain and
        /// only their content is hidden.
        /// </summary>
        internal void ApplySettings(ClientToolboxSettings st)
        {
            {
                IEnumerable<GridToolBoxButton> pList = this.spMain.GetElemenstOfType<GridToolBoxButton>();
                foreach (TToolBoxButtonType Item1 in Enum.GetValues(typeof(TToolBoxButtonType)))
                    if (Item1 == TToolBoxButtonType.ConnectButton)
                        foreach (var item in pList.Where(p => p.Type == TToolBoxButtonType.ConnectButton))
                            item.BContent.SetVisible(st.ShowConnectButton);
            }
            {
                var pList = this.spMain.GetElemenstOfType<GridToolBoxButton>();
                foreach (TToolBoxButtonType Item1 in Enum.GetValues(typeof(TToolBoxButtonType)))
                    if (Item1 == TToolBoxButtonType.MeasureButton)
                        foreach (var item in pList.Where(p => p.Type == TToolBoxButtonType.MeasureButton))
                            item.BContent.SetVisible(st.ShowMeasureButton);
            }
            {
                var pList = this.spMain.GetElemenstOfType<GridToolBoxSpliter>();
                foreach (TToolBoxButtonType Item1 in Enum.GetValues(typeof(TToolBoxButtonType)))
                    if (Item1 == TToolBoxButtonType.ConnectButton)
                        foreach (var item in pList.Where(p => p.Type == TToolBoxButtonType.ConnectButton))
                            item.SpliterVisibility = st.ShowConnectButton ? Visibility.Visible : Visibility.Collapsed;
            }
            {
                var pList = this.spMain.GetElemenstOfType<GridToolBoxSpliter>();
                foreach (TToolBoxButtonType Item1 in Enum.GetValues(typeof(TToolBoxButtonType)))
                    if (Item1 == TToolBoxButtonType.MeasureButton)
                        foreach (var item in pList.Where(p => p.Type == TToolBoxButtonType.MeasureButton))
                            item.SpliterVisibility = st.ShowMeasureButton ? Visibility.Visible : Visibility.Collapsed;
            }                        
        }
        /// <summary>
        /// Returns the hint for the first GridToolBoxButton in the list whose type has a case
        /// below. Buttons of other types, such as the scale, TXT, custom or measure buttons, fall
        /// through, and the search goes on with the next element. Null means no hint. The export
        /// hints insert the format name into the hint_ExportTo resource string as its first
        /// placeholder.
        /// </summary>
        string IStatusable.ApplyStatus(IEnumerable<UIElement> list)
        {
            foreach (var item in list)
                if (item is GridToolBoxButton)
                {
                    var uie = item as GridToolBoxButton;
                    switch (uie.Type)
                    {
                        case TToolBoxButtonType.ConnectButton:
                            return Owner.GetResStr("hint_ConnectTo");
                        case TToolBoxButtonType.HideShowPanelsButton:
                            return Owner.GetResStr("hint_ShowHidePanels");
                        case TToolBoxButtonType.SaveLayoutButton:
                            return Owner.GetResStr("hint_SaveReport");
                        case TToolBoxButtonType.LoadLayoutButton:
                            return Owner.GetResStr("hint_LoadReport");
                        case TToolBoxButtonType.JPEGButton:
                            return string.Format(Owner.GetResStr("hint_ExportTo"), "JPEG");
                        case TToolBoxButtonType.HTMLButton:
                            return string.Format(Owner.GetResStr("hint_ExportTo"), "HTML");
                        case TToolBoxButtonType.CSVButton:
                            return string.Format(Owner.GetResStr("hint_ExportTo"), "CSV");
                        case TToolBoxButtonType.PDFButton:
                            return string.Format(Owner.GetResStr("hint_ExportTo"), "PDF");
                        case TToolBoxButtonType.XLSButton:
                            return string.Format(Owner.GetResStr("hint_ExportTo"), "XLS");
                        case TToolBoxButtonType.XPSButton:
                            return string.Format(Owner.GetResStr("hint_ExportTo"), "XPS");
                    }
                }
            return null;
        }
        #region Header Properties
        // Using a DependencyProperty as the backing store for ToolBackground.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ToolBackgroundProperty =
            DependencyProperty.Register("ToolBackground", typeof(Brush), typeof(Toolbox),
            new PropertyMetadata(HeaderPropertiesChanged));
        // Using a DependencyProperty as the backing store for HotButtonBackground.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty HotButtonBackgroundProperty =
            DependencyProperty.Register("HotButtonBackground", typeof(Brush), typeof(Toolbox),
            new PropertyMetadata(HeaderPropertiesChanged));
        // Using a DependencyProperty as the backing store for ToolBorderBrush.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty ToolBorderBrushProperty =
            DependencyProperty.Register("ToolBorderBrush", typeof(Brush), typeof(Toolbox),
            new PropertyMetadata(HeaderPropertiesChanged));

        /// <summary>
        /// A single callback serves all three properties and branches on e.Property. A value that
        /// arrives while LayoutRoot is still null is not applied to the visuals.
        /// </summary>
        static void HeaderPropertiesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var pvt = (Toolbox)d;
            if (e.Property == ToolBackgroundProperty)
                if (pvt.LayoutRoot != null)
                    pvt.LayoutRoot.Background = e.NewValue as Brush;

            if (e.Property == ToolBorderBrushProperty)
                if (pvt.LayoutRoot != null)
                    pvt.LayoutRoot.BorderBrush = e.NewValue as Brush;

            if (e.Property == HotButtonBackgroundProperty)
                if (pvt.LayoutRoot != null)
                {
                    // Only a SolidColorBrush is used for the hot button, and any other brush type
                    // is ignored. Its colour gets alpha 0 before it goes to the buttons, so that
                    // colour is fully transparent.
                    var brush = e.NewValue as SolidColorBrush;
                    if (brush != null)
                    {
                        var color = brush.Color;
                        color.A = 0;
                        pvt.DoSetBackground(color);
                    }
                }
        }

        /// <summary>
        /// Gives each GridToolBoxButton found under this control its own new brush of colour c.
        /// </summary>
        void DoSetBackground(Color c)
        {
            foreach (var item in this.GetElemenstOfType<GridToolBoxButton>())
                item.BContent.Background = new SolidColorBrush(c);
        }

        public Brush ToolBackground
        {
            get { return (Brush)this.GetValue(ToolBackgroundProperty); }
            set { this.SetValue(ToolBackgroundProperty, value); }
        }

        public Brush HotButtonBackground
        {
            get { return (Brush)this.GetValue(HotButtonBackgroundProperty); }
            set { this.SetValue(HotButtonBackgroundProperty, value); }
        }

        public Brush ToolBorderBrush
        {
            get { return (Brush)this.GetValue(ToolBorderBrushProperty); }
            set { this.SetValue(ToolBorderBrushProperty, value); }
        }

        /// <summary>
        /// Null or empty appearance values leave the current visuals as they are. As with
        /// HotButtonBackground, the hot-button colour has its alpha cleared before it is applied.
        /// </summary>
        internal void ApplyAppearance(ClientAppearance a)
        {
            if (a.tBackground != null)
                LayoutRoot.Background = a.tBackground.GetBrush();
            if (!string.IsNullOrEmpty(a.tBorderBrush))
                LayoutRoot.BorderBrush = new SolidColorBrush(a.tBorderBrush.ColorFromString());
            if (!string.IsNullOrEmpty(a.tHotButtonBackground))
            {
                var color = RadarUtils.ColorFromString(a.tHotButtonBackground);
                color.A = 0;
                DoSetBackground(color);
            }
        }
        #endregion Header Properties

        #region Buttons
        /// <summary>
        /// InitButton must run for every entry before the placement step, because placement reads
        /// every group list at once.
        /// </summary>
        internal void InitToolbox(RToolBoxButtons toolBoxButtons)
        {
            foreach (RToolBoxButton Button in toolBoxButtons.Buttons)
                InitButton(Button);
            PlaceButtonsInToolbox();
        }
        /// <summary>
        /// Buttons marked not visible are never built. Scale buttons are built only when the
        /// response is a chart, and HTML, CSV, PDF and XLS only when it is not. JPEG and XPS are
        /// built in both cases. Save, clear and load share one group. Types without a case, such as
        /// TXTButton and CommonButton, are dropped.
        /// </summary>
        private void InitButton(RToolBoxButton tbButton)
        {
            switch (tbButton.ButtonType)
            {
                case (TToolBoxButtonType.ConnectButton):
                    if (tbButton.Visible)
                        ConnectButtons.Add(BuildButton(tbButton, tbButton.ButtonType));
                    break;
                case (TToolBoxButtonType.HideShowPanelsButton):
                    if (tbButton.Visible)
                        ActionsButtons.Add(BuildButton(tbButton, tbButton.ButtonType));
                    break;
                case (TToolBoxButtonType.SaveLayoutButton):
                    if (tbButton.Visible)
                        SaveLoadButtons.Add(BuildButton(tbButton, tbButton.ButtonType));
                    break;
                case (TToolBoxButtonType.ClearLayoutButton):
                    if (tbButton.Visible)
                        SaveLoadButtons.Add(BuildButton(tbButton, tbButton.ButtonType));
                    break;
                case (TToolBoxButtonType.LoadLayoutButton):
                    if (tbButton.Visible)
                        SaveLoadButtons.Add(BuildButton(tbButton, tbButton.ButtonType));
                    break;
                case (TToolBoxButtonType.MeasureButton):
                    if (tbButton.Visible)
                        MeasureButtons.Add(BuildButton(tbButton, tbButton.ButtonType));
                    break;
                case (TToolBoxButtonType.IncScaleButton):
                    if (tbButton.Visible && Owner.response.IsChart)
                        ScaleButtons.Add(BuildButton(tbButton, tbButton.ButtonType));
                    break;
                case (TToolBoxButtonType.DecScaleButton):
                    if (tbButton.Visible && Owner.response.IsChart)
                        ScaleButtons.Add(BuildButton(tbButton, tbButton.ButtonType));
                    break;
                case (TToolBoxButtonType.ResetScaleButton):
                    if (tbButton.Visible && Owner.response.IsChart)
                        ScaleButtons.Add(BuildButton(tbButton, tbButton.ButtonType));
                    break;
                case (TToolBoxButtonType.JPEGButton):
                    if (tbButton.Visible)
                        ExportButtons.Add(BuildButton(tbButton, tbButton.ButtonType));
                    break;
                case (TToolBoxButtonType.HTMLButton):
                    if (tbButton.Visible && !Owner.response.IsChart)
                        ExportButtons.Add(BuildButton(tbButton, tbButton.ButtonType));
                    break;
                case (TToolBoxButtonType.CSVButton):
                    if (tbButton.Visible && !Owner.response.IsChart)
                        ExportButtons.Add(BuildButton(tbButton, tbButton.ButtonType));
                    break;
                case (TToolBoxButtonType.PDFButton):
                    if (tbButton.Visible && !Owner.response.IsChart)
                        ExportButtons.Add(BuildButton(tbButton, tbButton.ButtonType));
                    break;
                case (TToolBoxButtonType.XLSButton):
                    if (tbButton.Visible && !Owner.response.IsChart)
                        ExportButtons.Add(BuildButton(tbButton, tbButton.ButtonType));
                    break;
                case (TToolBoxButtonType.XPSButton):
                    if (tbButton.Visible)
                        ExportButtons.Add(BuildButton(tbButton, tbButton.ButtonType));
                    break;
                case (TToolBoxButtonType.CustomButton):
                    if (tbButton.Visible)
                        CustomButtons.Add(BuildButton(tbButton, tbButton.ButtonType));
                    break;
            }
        }

        /// <summary>
        /// Расстановка кнопочек
        /// </summary>
        private void PlaceButtonsInToolbox()
        {
            // Children are copied to a list first, because removing from the live collection while
            // enumerating it would fail. Image children stay and everything else, buttons and
            // splitters from an earlier build, is cleared.
            var itemsToRemove= System.Linq.Enumerable.ToList(this.spMain.Children);
            foreach (var item in itemsToRemove)
            {
                if (!(item is Image))
                    this.spMain.Children.Remove(item);
            }
            // Groups go in a fixed order: connect, actions, save/load, measure, scale, export,
            // custom. PlaceButtons has already emptied the current group when NeedSpliter runs, so
            // a splitter follows a group only if some later group still holds buttons. With only
            // connect and export buttons, one splitter goes between them and none goes after
            // export.
            if (ConnectButtons.Count != 0)
            {
                PlaceButtons(ConnectButtons);
                // The splitter carries its group's type so that ApplySettings can hide it along
                // with the connect buttons. The measure splitter works the same way, while the
                // other groups use CommonButton because nothing hides them by type.
                if (NeedSpliter()) PlaceSpliter(TToolBoxButtonType.ConnectButton);
            }
            if (ActionsButtons.Count != 0)
            {
                PlaceButtons(ActionsButtons);
                if (NeedSpliter()) PlaceSpliter(TToolBoxButtonType.HideShowPanelsButton);
            }
            if (SaveLoadButtons.Count != 0)
            {
                PlaceButtons(SaveLoadButtons);
                if (NeedSpliter()) PlaceSpliter(TToolBoxButtonType.CommonButton);
            }
            
            if (MeasureButtons.Count != 0)
            {
                PlaceButtons(MeasureButtons);
                if (NeedSpliter()) PlaceSpliter(TToolBoxButtonType.MeasureButton);
            }
             
            if (ScaleButtons.Count != 0)
            {
                PlaceButtons(ScaleButtons);
                if (NeedSpliter()) PlaceSpliter(TToolBoxButtonType.CommonButton);
            }
            if (ExportButtons.Count != 0)
            {
                PlaceButtons(ExportButtons);
                if (NeedSpliter()) PlaceSpliter(TToolBoxButtonType.CommonButton);
            }
            if (CustomButtons.Count != 0)
            {
                PlaceButtons(CustomButtons);
                if (NeedSpliter()) PlaceSpliter(TToolBoxButtonType.CommonButton);
            }
        }

        /// <summary>
        /// True while any group list still holds buttons. This works because placed groups have
        /// already been emptied.
        /// </summary>
        private bool NeedSpliter()
        {
            return ((SaveLoadButtons.Count != 0) || (ExportButtons.Count != 0) || (CustomButtons.Count != 0) || (ConnectButtons.Count != 0)
                || (ScaleButtons.Count != 0) || (MeasureButtons.Count != 0) || (ActionsButtons.Count != 0));
        }

        /// <summary>
        /// Moves the first button into spMain and stops the loop at once, because the list was
        /// changed during enumeration. It then calls itself until the list is empty. The button
        /// order is kept, and the recursion goes as deep as the list is long.
        /// </summary>
        private void PlaceButtons(List<GridToolBoxButton> Buttons)
        {
            foreach (var item in Buttons)
            {
                Buttons.Remove(item);
                spMain.Children.Add(item);
                break;
            }
            if (Buttons.Count > 0) PlaceButtons(Buttons);
        }
        /// <summary>
        /// The splitter is appended right after the buttons just placed, so its position in spMain
        /// marks the group boundary.
        /// </summary>
        private void PlaceSpliter(TToolBoxButtonType type)
        {
            GridToolBoxSpliter gss = new GridToolBoxSpliter();
            gss.Type = type;
            spMain.Children.Add(gss);
        }

        /// <summary>
        /// Конструктор кнопочек
        /// </summary>
        private GridToolBoxButton BuildButton(RToolBoxButton tbButton, TToolBoxButtonType buttonType)
        {
            // Passes the cached _page field, not the Owner property, so the button gets the owner
            // only if Owner has already been read.
            GridToolBoxButton Button = new GridToolBoxButton(_page);
            SetButtonSource(Button.BContent, Button.BContentImage, tbButton.Image, buttonType);
            // An empty tooltip becomes null, so no tooltip is shown for that button.
            Button.ToolTip = (tbButton.Tooltip == "") ? null : tbButton.Tooltip;
            Button.Id = tbButton.ButtonId;            
            Button.FileName = tbButton.FileName;
            Button.Type = buttonType;
            Button.ClientScript = tbButton.ClientScript;
            Button.HandlingType = tbButton.HandlingType;
            return Button;
        }
        /// <summary>
        /// An empty URL picks the built-in image for the type, and the border is fixed at 22 by 22.
        /// Any other value must be an absolute URI, otherwise the Uri constructor throws. Such a
        /// button's border gets NaN width and height, which lets it size itself to the image.
        /// </summary>
        private void SetButtonSource(Border buttonBorder, Image imageButton, string imageUrl, TToolBoxButtonType buttonType)
        {
            BitmapImage image;
            if (imageUrl == "")
            {
                string imgSource = "";
                imgSource = ImageResource[buttonType];
                image = new BitmapImage(new Uri(imgSource, UriKind.Relative));
                buttonBorder.Height = 22;
                buttonBorder.Width = 22;
            }
            else
            {
                image = new BitmapImage(new Uri(imageUrl, UriKind.Absolute));
                buttonBorder.Height = Double.NaN;
                buttonBorder.Width = Double.NaN; 
            }
            imageButton.Source = image;
        }
        #endregion
        
        #region ToolboxButtonsCollection
        /// <summary>
        /// Only direct children of spMain that are buttons count, not splitters. Buttons hidden
        /// through ApplySettings are still children and still count.
        /// </summary>
        public bool HasVisibleButtons
        {
            get
            {
                return spMain.Children.Any(item => item is GridToolBoxButton);
            }
        }
        #endregion
    }
}
