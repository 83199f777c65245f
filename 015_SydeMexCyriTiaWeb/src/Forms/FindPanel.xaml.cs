/*
 * Opens rsEditGradientForm when clicked so the user can edit a single background value stored in
 * the parent OLAP control's CubeStructureTreeSettings. Constructors set only the Background key to
 * true and register the one property name FindPanelBackground. The mouse-down handler points
 * settings and tunedProperties at the parent's current object, clears stored values and hides the
 * form's parser label before showing it.
 */
namespace SydeMex.CyriTia.Web.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public partial class rsFindPanel : UserControl, IGridControl
    {
        /// <summary>
        /// Descriptors of the object in settings. They stay null until the ASettings constructor or
        /// a click assigns them.
        /// </summary>
        private PropertyDescriptorCollection tunedProperties;
        private Dictionary<string, bool> activeProperties = new Dictionary<string, bool>();
        private object settings = new object();
        private List<string> tunedPropertiesNames = new List<string>();
        private List<object> tunedPropertiesValues = new List<object>();

        public rsFindPanel(object ASettings)
        {
            InitializeComponent();

            // Forces Background to true. The name list stays at one fixed entry, whatever other
            // keys the dictionary enables.
            activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["Background"] = true;

            tunedPropertiesNames.Add("FindPanelBackground");

            settings = ASettings;

            // Binds settings and descriptors at construction; the parameterless constructor leaves
            // them for the first click.
            tunedProperties = TypeDescriptor.GetProperties(ASettings);
        }

        public rsFindPanel()
        {
            InitializeComponent();

            activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["Background"] = true;

            tunedPropertiesNames.Add("FindPanelBackground");
        }

        /// <summary>
        /// Reads CubeStructureTreeSettings instead of a filter grid object. The click is not marked
        /// handled, so it keeps routing to parent elements.
        /// </summary>
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rsEditGradientForm EditForm = new rsEditGradientForm(this, this.GetParentForm(), "find panel");

            tunedPropertiesValues.Clear();

            tunedProperties = TypeDescriptor.GetProperties(((RiaOLAPControl)this.GetParentForm().FGrid).CubeStructureTreeSettings);

            settings = ((RiaOLAPControl)this.GetParentForm().FGrid).CubeStructureTreeSettings;
            // Hides the parser label and makes no extra panels visible.
            EditForm.lblParser.Visible = false;
            tunedPropertiesValues.Clear();
 
            EditForm.ShowDialog();
        }

        /// <summary>
        /// Returns a fixed identifier instead of the default type name.
        /// </summary>
        public override String ToString()
        {
            return "FindPanel";
        }

        public Dictionary<string, bool> ActiveProperties
        {
            get
            {
                return this.activeProperties;
            }

            set
            {
                this.activeProperties = value;
            }
        }

        public PropertyDescriptorCollection TunedProperties
        {
            get
            {
                return this.tunedProperties;
            }

            set
            {
                this.tunedProperties = value;
            }
        }

        public object Settings
        {
            get
            {
                return this.settings;
            }

            set
            {
                this.settings = value;
            }
        }

        public List<string> TunedPropertiesNames
        {
            get
            {
                return this.tunedPropertiesNames;
            }

            set
            {
                this.tunedPropertiesNames = value;
            }
        }

        public List<Object> TunedPropertiesValues
        {
            get
            {
                return this.tunedPropertiesValues;
            }

            set
            {
                this.tunedPropertiesValues = value;
            }
        }

        /// <summary>
        /// Replaces all of CubeStructureTreeSettings with a default instance, not just the find
        /// panel background. The fields here keep the old object until the next click.
        /// </summary>
        public void ResetSettings()
        {
            ((RiaOLAPControl)this.GetParentForm().FGrid).CubeStructureTreeSettings = new CubeStructureTreeSettings();
        }
    }
}
