/*
 * A toolbox sample that opens rsEditGradientForm on the owning grid's ToolboxSettings when
 * clicked. Its constructors mark Background, BorderBrush and HotButtonBackground active in the
 * GridControlsProperties dictionary and list every active key, unchanged, as a tuned property
 * name. HotButtonBackground is a dependency property holding a SolidColorBrush. Settings and
 * TunedProperties are set at construction only when a settings object is passed, and each mouse
 * press reloads them from the grid. ResetSettings replaces the grid's ToolboxSettings.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;

namespace SydeMex.CyriTia.Web.Forms
{
    /// <summary>
    /// Interaction logic for rsToolBox.xaml
    /// </summary>
    public partial class rsToolBox : UserControl, IGridControl
    {
        public rsToolBox(object ASettings)
        {
            InitializeComponent();
            activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["Background"] = true;
            activeProperties["BorderBrush"] = true;
            activeProperties["HotButtonBackground"] = true;
            foreach (KeyValuePair<string, bool> t in activeProperties)
                if (t.Value) tunedPropertiesNames.Add(t.Key); 
            settings = ASettings;
            tunedProperties = TypeDescriptor.GetProperties(ASettings);
        }

        /// <summary>
        /// Leaves Settings as an empty object and TunedProperties null until the first mouse press.
        /// </summary>
        public rsToolBox()
        {
            InitializeComponent();
            activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["Background"] = true;
            activeProperties["BorderBrush"] = true;
            activeProperties["HotButtonBackground"] = true;
            foreach (KeyValuePair<string, bool> t in activeProperties)
                if (t.Value) tunedPropertiesNames.Add(t.Key); 
        }

        /// <summary>
        /// Registered without metadata, so it has no change callback and its default value is null.
        /// </summary>
        public static DependencyProperty HotButtonBackgroundProperty =
            DependencyProperty.Register("HotButtonBackground", typeof(SolidColorBrush), typeof(rsToolBox));
        public SolidColorBrush HotButtonBackground
        {
            get {return (SolidColorBrush)GetValue(HotButtonBackgroundProperty); }
            set { SetValue(HotButtonBackgroundProperty,value); }
        }

        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var tunerForm = new rsEditGradientForm(this, TuneGridUserControl.GetParentForm(this), "tool box");
            // Clears earlier values and reloads the descriptors and Settings from the grid's
            // current ToolboxSettings before the modal dialog is shown.
            tunedPropertiesValues.Clear();
            tunedProperties = TypeDescriptor.GetProperties(((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).ToolboxSettings);
            
            settings = ((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).ToolboxSettings;
            // Only the border brush and hot-button panels are switched on here.
            tunerForm.panelBorderBrush.Visible = true;
            tunerForm.panelHotBtnBackground.Visible = true;
           
            
            // The event is not marked handled, so after the dialog closes the press keeps bubbling
            // to parent elements.
            tunerForm.ShowDialog();
        }

        public override string ToString()
        {
            return "ToolBox";
        }

        private Dictionary<string, bool> activeProperties = new Dictionary<string, bool>();
        public Dictionary<string, bool> ActiveProperties { get { return this.activeProperties; } set { this.activeProperties = value; } }

        private PropertyDescriptorCollection tunedProperties = null;
        public PropertyDescriptorCollection TunedProperties { get { return tunedProperties; } set { tunedProperties = value; } }

        private object settings = new object();
        public object Settings { get { return this.settings; } set { this.settings = value; } }

        private System.Collections.Generic.List<string> tunedPropertiesNames = new System.Collections.Generic.List<string>();
        public System.Collections.Generic.List<string> TunedPropertiesNames {
            get { return this.tunedPropertiesNames; } 
            set { this.tunedPropertiesNames = value; } 
        }

        private System.Collections.Generic.List<object> tunedPropertiesValues = new System.Collections.Generic.List<object>();
        public System.Collections.Generic.List<object> TunedPropertiesValues
        {
            get { return tunedPropertiesValues; }
            set { tunedPropertiesValues = value; }
        }
        /// <summary>
        /// Only the grid's object is replaced; Settings and TunedProperties keep the old one until
        /// the next mouse press.
        /// </summary>
        public void ResetSettings() {
            ((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).ToolboxSettings = new ToolboxSettings();
        }

    }
}
