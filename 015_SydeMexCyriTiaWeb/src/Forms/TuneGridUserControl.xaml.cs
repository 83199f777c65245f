/*
 * A WPF settings preview that sits inside a Windows Forms ElementHost. Its constructor fills the
 * preview areas with fixed English labels. LoadTuneControls builds, once, a list of tuning
 * controls, each bound to one of the grid's settings objects. The static helpers start from an
 * event sender, walk up the Parent chain to this control, then go from its HwndSource to the
 * hosting ElementHost and the rsGridVisualStyle form that contains it.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using SydeMex.CyriTia.Web.Design;
using System.Windows.Interop;
using System.Windows.Forms.Integration;
using FormsControl = System.Windows.Forms.Control;

namespace SydeMex.CyriTia.Web.Forms
{
    /// <summary>
    /// Interaction logic for TuneGridUserControl.xaml
    /// </summary>
    public partial class TuneGridUserControl : UserControl
    {
        #region Constructor

        /// <summary>
        /// Each get builds a new dictionary with every property name set to false, so a caller can
        /// change the one it receives without affecting other callers.
        /// </summary>
        public static Dictionary<string, bool> GridControlsProperties
        {
            get
            {
                return new Dictionary<string, bool>() 
                {
                    { "Background", false },
                    { "BorderBrush", false },
                    { "Foreground", false },
                    { "FontSize", false },
                    { "FontWeight", false },
                    { "FontStyle", false },
                    { "HotButtonBackground" , false}
                };
            }
        }
        /// <summary>
        /// The setter replaces the backing list. If the new list is not empty, LoadTuneControls
        /// will add nothing to it.
        /// </summary>
        public List<UserControl> GridControlsCollection
        {
            get { return gridControlsCollection; }
            set { gridControlsCollection = value; }
        }
        private List<UserControl> gridControlsCollection = new List<UserControl>();
        public TuneGridUserControl()
        {
            InitializeComponent();
            #region Localization
            // The labels are set after InitializeComponent because the named child elements only
            // exist once it has run.
            this.rowArea.tbTitle.Text = "Row area";
            this.rowAreaPivotPanel.tbContent.Text = "Categories-Products";
            this.valueArea.tbTitle.Text = "Values";
            this.valueAreaPivotPanel.tbContent.Text = "Sales";
            this.quickFilter.tbTitle.Text = "Quick filter";
            this.filterArea.tbTitle.Text = "Filter area";
            this.element.tbContent.Text = "Element";
            this.filterDesc.tbContent.Text = "Filter description";
            this.actions.tbContent.Text = "Actions";
            this.cubeStructure.tbTitle.Text = "Cube structure";
            this.date.tbContent.Text = "Date";
            this.columnArea.tbTitle.Text = "ColumnArea";
            #endregion
        }

        #endregion
        #region Methods
        /// <summary>
        /// The list is filled only when it is empty, with twelve controls in a fixed order. Later
        /// calls change nothing, even when they pass a different grid. Some settings objects are
        /// shared: the five cell controls all get FGrid.GridSettings, and both draggable-panel
        /// controls get FGrid.PanelSettings.
        /// </summary>
        public void LoadTuneControls(RiaOLAPGrid FGrid)
        {
            if (gridControlsCollection.Count == 0)
            {
                gridControlsCollection.Add(new rsDataCell(FGrid.GridSettings));
                gridControlsCollection.Add(new rsMemberCell(FGrid.GridSettings));
                gridControlsCollection.Add(new rsLevelCell(FGrid.GridSettings));
                gridControlsCollection.Add(new rsTotalDataCell(FGrid.GridSettings));
                gridControlsCollection.Add(new rsTotalMemberCell(FGrid.GridSettings));
                gridControlsCollection.Add(new rsDraggablePanel(FGrid.PanelSettings));
                gridControlsCollection.Add(new rsDraggablePanelContent(FGrid.PanelSettings));
                gridControlsCollection.Add(new rsFilterGrid(FGrid.FilterGridSettings));
                gridControlsCollection.Add(new rsFilterGridCell(FGrid.FilterGridSettings));
                gridControlsCollection.Add(new rsFindPanel(FGrid.CubeStructureTreeSettings));
                gridControlsCollection.Add(new rsPivotPanel(FGrid.PivotPanelSettings));
                gridControlsCollection.Add(new rsToolBox(FGrid.ToolboxSettings));
            }
        }
        public static TuneGridUserControl GetTuneGridReference(object sender)
        {

            // Each pass moves ctrl up one Parent and then tests whether that element's own Parent
            // is the TuneGridUserControl. For sender → A → B → TuneGrid, the first pass sets ctrl
            // to A (A.Parent is B, so the loop continues), the second sets ctrl to B (B.Parent
            // matches), and B.Parent is returned.
            FrameworkElement ctrl = (FrameworkElement)sender;
            bool Flag = false;
            while (!Flag)
            {
                ctrl = (FrameworkElement)(object)ctrl.Parent;
                if ((object)ctrl.Parent is TuneGridUserControl)
                {
                    Flag = true;
                }
            }

            return (TuneGridUserControl)(object)ctrl.Parent;

        }

        /// <summary>
        /// Gets the rsGridVisualStyle form that hosts the element within its ElementHost.
        /// </summary>

        public static rsGridVisualStyle GetParentForm(object sender)
        {
            rsGridVisualStyle parentForm = null;

            // PresentationSource.FromVisual gives a source only when the visual is attached to a
            // presentation source. Otherwise the as-cast gives null, which equals
            // default(HwndSource), and the method returns null.
            HwndSource source = (PresentationSource.FromVisual(GetTuneGridReference(sender)) as HwndSource);
            if (source != default(HwndSource))
            {
                // FromChildHandle finds the Windows Forms control that owns the HWND. FindForm
                // then returns the form containing that control, which is cast to
                // rsGridVisualStyle.
                ElementHost host = (FormsControl.FromChildHandle(source.Handle) as ElementHost);
                parentForm = (rsGridVisualStyle)host.FindForm();
            }

            return parentForm;
        }

        /// <summary>
        /// This does the same HwndSource-to-form lookup as GetParentForm, but it starts from this
        /// instance, so no Parent walk is needed.
        /// </summary>
        private rsGridVisualStyle GetParentFormFromThis()
        {
            rsGridVisualStyle parentForm = null;

            HwndSource source = (PresentationSource.FromVisual(this) as HwndSource);
            if (source != default(HwndSource))
            {
                ElementHost host = (FormsControl.FromChildHandle(source.Handle) as ElementHost);
                parentForm = (rsGridVisualStyle)host.FindForm();
            }

            return parentForm;
        }

        #endregion
        #region Events



        private void rsContentGrid_Loaded(object sender, RoutedEventArgs e)
        {

        }
        #endregion

        private void contentGrid_MouseDown(object sender, MouseButtonEventArgs e)
        {
        }

        private void contentGrid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
        }
    }
}
