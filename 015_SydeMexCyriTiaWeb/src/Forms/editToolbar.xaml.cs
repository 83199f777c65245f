/*
 * A toolbox panel for the grid's appearance-tuning UI that opens an editing dialog for the toolbox
 * settings. It fills a list of names from the grid-wide property flags and holds the settings
 * object along with its property descriptors. A mouse press reloads both from the parent form's
 * grid before the dialog is shown modally.
 */
using System.Reflection;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using SydeMex.CyriTia.Web;

namespace SydeMex.CyriTia.Web.Forms
{
    public partial class rsToolBox : UserControl, IGridControl
    {
        /// <summary>
        /// Maps property names to flags; the constructors replace this with the dictionary returned
        /// by TuneGridUserControl.GridControlsProperties.
        /// </summary>
        Dictionary<string, bool> activeProperties = new Dictionary<string, bool>();
        /// <summary>
        /// Descriptors for the properties of the settings object. They stay null after the
        /// parameterless constructor until the first mouse press.
        /// </summary>
        PropertyDescriptorCollection tunedProperties;
        object settings = new object();
        List<string> tunedPropertiesNames = new List<string>();
        List<object> tunedPropertiesValues = new List<object>();
        public static DependencyProperty HotButtonBackgroundProperty = DependencyProperty.Register("Value", typeof(SolidColorBrush), typeof(rsToolBox));

        public SolidColorBrush HotButtonBackground
        {
            get { return (SolidColorBrush)GetValue(HotButtonBackgroundProperty); }
            set { SetValue(HotButtonBackgroundProperty, value); }
        }
        /// <summary>
        /// Forces the three toolbox-related flags to true before collecting names, so they always
        /// appear in tunedPropertiesNames alongside any other key already set to true.
        /// </summary>
        public rsToolBox(object ASettings)
        {
            InitializeComponent();
            activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["Toolbox"] = true;
            activeProperties["Tooltip"] = true;
            activeProperties["DrillModeButtonVisible"] = true;
            foreach (KeyValuePair<string, bool> pair in activeProperties)
            {
                if (pair.Value)
                {
                    tunedPropertiesNames.Add(pair.Key);
                }
            }

            settings = ASettings;
            // Only this constructor fills settings and descriptors at creation time.
            tunedProperties = TypeDescriptor.GetProperties(ASettings);
        }
        public rsToolBox()
        {
            InitializeComponent();
            activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["Toolbox"] = true;
            activeProperties["Tooltip"] = true;
            activeProperties["DrillModeButtonVisible"] = true;
            foreach (KeyValuePair<string, bool> pair in activeProperties)
            {
                if (pair.Value)
                {
                    tunedPropertiesNames.Add(pair.Key);
                }
            }
        }

        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The string "Toolbox" matches the ToString result and names the section being edited.
            rsEditGradientForm form = new rsEditGradientForm(this, TuneGridUserControl.GetParentForm(this), "Toolbox");
            tunedPropertiesValues.Clear();

            // Refreshed after the form is built but before ShowDialog, so the open dialog works
            // against the grid's current ToolboxSettings rather than values captured at
            // construction.
            tunedProperties = TypeDescriptor.GetProperties(((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).ToolboxSettings);
            settings = ((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).ToolboxSettings;
            form.panelBorderBrush.Visible = true;
            form.panelHotBtnBackground.Visible = true;
            // Modal, so this handler does not return until the dialog closes.
            form.ShowDialog();

        }

        public override string ToString()
        {
            return "Toolbox";
        }
        public Dictionary<string, bool> ActiveProperties { get { return activeProperties; } set { activeProperties = value; } }
        public PropertyDescriptorCollection TunedProperties { get { return tunedProperties; } set { tunedProperties = value; } }
        public object Settings { get { return settings; } set { settings = value; } }
        public List<string> TunedPropertiesNames { get { return tunedPropertiesNames; } set { tunedPropertiesNames = value; } }
        public List<object> TunedPropertiesValues { get { return tunedPropertiesValues; } set { tunedPropertiesValues = value; } }
        /// <summary>
        /// Swaps in a new ToolboxSettings instance on the grid. The settings field still refers to
        /// the old object until the next mouse press reloads it.
        /// </summary>
        public void ResetSettings() { ((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).ToolboxSettings = new ToolboxSettings(); }
    }
}
