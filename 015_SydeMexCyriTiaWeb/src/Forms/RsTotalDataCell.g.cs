#pragma warning disable 1591

using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;

namespace SydeMex.CyriTia.Web.Forms {
    
    
    /// <summary>
    /// rsTotalDataCell
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public class rsTotalDataCell : System.Windows.Controls.UserControl, IGridControl, System.Windows.Markup.IComponentConnector {
        
        
        #line 14 "..\..\..\..\Web\Forms\Controls\Grid Cells\rsTotalDataCell.xaml"
        internal rsTotalDataCell totalDataCell;
        
        #line default
        #line hidden
        
        
        #line 16 "..\..\..\..\Web\Forms\Controls\Grid Cells\rsTotalDataCell.xaml"
        internal System.Windows.Controls.TextBlock tbContent;
        
        #line default
        #line hidden
        
        
        #line 17 "..\..\..\..\Web\Forms\Controls\Grid Cells\rsTotalDataCell.xaml"
        internal System.Windows.Controls.Border mouseOverCue;
        
        #line default
        #line hidden
        
        private Dictionary<string, bool> activeProperties = new Dictionary<string, bool>();

        private System.ComponentModel.PropertyDescriptorCollection tunedProperties;

        private object settings = new object();

        private List<string> tunedPropertiesNames = new List<string>();

        private List<object> tunedPropertiesValues = new List<object>();
        
        private bool _contentLoaded;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
        public rsTotalDataCell() {
            this.InitializeComponent();
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
        public rsTotalDataCell(object ASettings)
        {
            this.InitializeComponent();

            activeProperties = TuneGridUserControl.GridControlsProperties;

            activeProperties["Background"] = true;
            activeProperties["BorderBrush"] = true;
            activeProperties["Foreground"] = true;
            activeProperties["FontStyle"] = true;
            activeProperties["FontSize"] = true;
            activeProperties["FontWeight"] = true;

            foreach (KeyValuePair<string, bool> item in activeProperties)
            {
                if (item.Value)
                {
                    TunedPropertiesNames.Add(ToString() + item.Key);
                }
            }

            TunedPropertiesNames[TunedPropertiesNames.IndexOf("TotalDataCellFontStyle")] = "TotalDataCellFontItalic";
            TunedPropertiesNames[TunedPropertiesNames.IndexOf("TotalDataCellFontWeight")] = "TotalDataCellFontBold";

            settings = ASettings;
            TunedProperties = TypeDescriptor.GetProperties(ASettings);
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
        public rsTotalDataCell(double totalCellsValue)
        {
            this.InitializeComponent();
            this.tbContent.Text = "$" + totalCellsValue.ToString();

            activeProperties = TuneGridUserControl.GridControlsProperties;

            activeProperties["Background"] = true;
            activeProperties["BorderBrush"] = true;
            activeProperties["Foreground"] = true;
            activeProperties["FontStyle"] = true;
            activeProperties["FontSize"] = true;
            activeProperties["FontWeight"] = true;

            foreach (KeyValuePair<string, bool> item in activeProperties)
            {
                if (item.Value)
                {
                    TunedPropertiesNames.Add(ToString() + item.Key);
                }
            }

            TunedPropertiesNames[TunedPropertiesNames.IndexOf("TotalDataCellFontStyle")] = "TotalDataCellFontItalic";
            TunedPropertiesNames[TunedPropertiesNames.IndexOf("TotalDataCellFontWeight")] = "TotalDataCellFontBold";
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
        void Border_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
        void UserControl_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            rsEditGradientForm radarEditGradientForm = new rsEditGradientForm((UserControl)this, TuneGridUserControl.GetParentForm(this), "total data cell");

            tunedProperties = TypeDescriptor.GetProperties(TuneGridUserControl.GetParentForm(this).FGrid.GridSettings);
            
            tunedPropertiesValues.Clear();

            settings = TuneGridUserControl.GetParentForm(this).FGrid.GridSettings;

            radarEditGradientForm.grBoxFont.Visible = true;
            radarEditGradientForm.panelBorderBrush.Visible = true;
            radarEditGradientForm.panelForeground.Visible = true;
            radarEditGradientForm.panelFontSize.Visible = true;
            radarEditGradientForm.panelFontStyle.Visible = true;
            radarEditGradientForm.panelFontWeight.Visible = true;

            radarEditGradientForm.ShowDialog();
        }

        /// <summary>
        /// Gets content grid control type
        /// </summary>
        /// <returns>Content grip control type</returns>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
        public override string ToString()
        {
            return "TotalDataCell";

        }

        public Dictionary<string, bool> ActiveProperties
        {
            get
            {
                return activeProperties;
            }
            set
            {
                activeProperties = value;
            }
        }

        public System.ComponentModel.PropertyDescriptorCollection TunedProperties
        {
            get
            {
                return tunedProperties;
            }
            set
            {
                tunedProperties = value;
            }
        }

        /// <summary>
        /// Gets properties settings
        /// </summary>
        public object Settings
        {
            get
            {
                return settings;
            }
            set
            {
                settings = value;
            }
        }

        /// <summary>
        /// Gets collection of tuned properties
        /// </summary>
        public List<string> TunedPropertiesNames
        {
            get
            {
                return tunedPropertiesNames;
            }
            set
            {
                tunedPropertiesNames = value;
            }

        }

        /// <summary>
        /// Gets collection of tuned properties
        /// </summary>
        public List<object> TunedPropertiesValues
        {
            get
            {
                return tunedPropertiesValues;
            }
            set
            {
                tunedPropertiesValues = value;
            }

        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
        public void ResetSettings()
        {
            TuneGridUserControl.GetParentForm(this).FGrid.GridSettings = new GridSettings();
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public void InitializeComponent() {
            if (_contentLoaded) {
                return;
            }
            _contentLoaded = true;
            System.Uri resourceLocater = new System.Uri("/SydeMex.CyriTia.Web.Grid;component/forms/controls/grid%20cells/rstotaldatacell.x" +
                    "aml", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\Web\Forms\Controls\Grid Cells\rsTotalDataCell.xaml"
            System.Windows.Application.LoadComponent(this, resourceLocater);
            
            #line default
            #line hidden
        }
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Never)]
        void System.Windows.Markup.IComponentConnector.Connect(int connectionId, object target) {
            switch (connectionId)
            {
            case 1:
            this.totalDataCell = ((rsTotalDataCell)(target));
            
            #line 14 "..\..\..\..\Web\Forms\Controls\Grid Cells\rsTotalDataCell.xaml"
            this.totalDataCell.MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.UserControl_MouseDown);
            
            #line default
            #line hidden
            return;
            case 2:
            this.tbContent = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 3:
            this.mouseOverCue = ((System.Windows.Controls.Border)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
