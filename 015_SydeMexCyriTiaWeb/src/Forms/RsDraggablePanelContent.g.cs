#pragma warning disable 1591

using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;

namespace SydeMex.CyriTia.Web.Forms {
    
    
    /// <summary>
    /// rsDraggablePanelContent
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("PresentationBuildTasks", "4.0.0.0")]
    public class rsDraggablePanelContent : System.Windows.Controls.UserControl, IGridControl, System.Windows.Markup.IComponentConnector {
        
        
        #line 7 "..\..\..\..\Web\Forms\Controls\rsDraggablePanelContent.xaml"
        internal System.Windows.Controls.Grid Root;
        
        #line default
        #line hidden
        
        
        #line 8 "..\..\..\..\Web\Forms\Controls\rsDraggablePanelContent.xaml"
        internal System.Windows.Controls.TextBlock tbTitle;
        
        #line default
        #line hidden
        
        
        #line 10 "..\..\..\..\Web\Forms\Controls\rsDraggablePanelContent.xaml"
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
        public rsDraggablePanelContent(object ASettings)
        {
            this.InitializeComponent();

            activeProperties = TuneGridUserControl.GridControlsProperties;

            activeProperties["Background"] = true;
            activeProperties["BorderBrush"] = true;

            TunedPropertiesNames.Add("Background");
            TunedPropertiesNames.Add("ContentBorderBrush");

            settings = ASettings;
            tunedProperties = TypeDescriptor.GetProperties(ASettings);
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
        public rsDraggablePanelContent() {
            this.InitializeComponent();

            activeProperties = TuneGridUserControl.GridControlsProperties;

            activeProperties["Background"] = true;
            activeProperties["BorderBrush"] = true;

            TunedPropertiesNames.Add("Background");
            TunedPropertiesNames.Add("ContentBorderBrush");
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
        void UserControl_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            rsEditGradientForm radarEditGradientForm = new rsEditGradientForm((UserControl)this, TuneGridUserControl.GetParentForm(this), "panel content cell");

            tunedPropertiesValues.Clear();

            tunedProperties = TypeDescriptor.GetProperties(((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).PanelSettings);

            settings = ((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).PanelSettings;

            radarEditGradientForm.panelBorderBrush.Visible = true;
            radarEditGradientForm.ShowDialog();

            e.Handled = true;
        }

        /// <summary>
        /// Gets content grid control type
        /// </summary>
        /// <returns>Content grip control type</returns>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification="Generated code.")]
        public override string ToString()
        {
            return "DraggablePanelContent";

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
            ((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).PanelSettings = new RiaPanelSettings();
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
            System.Uri resourceLocater = new System.Uri("/SydeMex.CyriTia.Web.Grid;component/forms/controls/rsdraggablepanelcontent.xaml" +
                    "", System.UriKind.Relative);
            
            #line 1 "..\..\..\..\Web\Forms\Controls\rsDraggablePanelContent.xaml"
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
            ((rsDraggablePanelContent)(target)).MouseDown += new System.Windows.Input.MouseButtonEventHandler(this.UserControl_MouseDown);
            return;
            case 2:
            this.Root = ((System.Windows.Controls.Grid)(target));
            return;
            case 3:
            this.tbTitle = ((System.Windows.Controls.TextBlock)(target));
            return;
            case 4:
            this.mouseOverCue = ((System.Windows.Controls.Border)(target));
            return;
            }
            this._contentLoaded = true;
        }
    }
}

#pragma warning restore 1591
