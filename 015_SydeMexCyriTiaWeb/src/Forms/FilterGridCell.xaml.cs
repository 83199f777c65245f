/*
 * Opens rsEditGradientForm on click so the user can edit the filter grid cell's background and
 * border brush. Both values live in the parent OLAP control's FilterGridSettings, the same object
 * the header control edits. Constructors set two keys to true in the dictionary from
 * TuneGridUserControl.GridControlsProperties and register a fixed pair of property names. The
 * mouse-down handler points settings and descriptors at the parent's current object, clears old
 * values and shows the form.
 */
namespace SydeMex.CyriTia.Web.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public partial class rsFilterGridCell : UserControl, IGridControl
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

        public rsFilterGridCell(object ASettings)
        {
            InitializeComponent();

            // Forces both keys to true. The name list below is fixed rather than built from the
            // dictionary, so other true keys add nothing.
            activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["Background"] = true;
            activeProperties["BorderBrush"] = true;

            tunedPropertiesNames.Add("Background");
            // Only the border name carries the Cell prefix; the background name is used as it is.
            tunedPropertiesNames.Add("CellBorderBrush");

            settings = ASettings;

            // This constructor binds settings and descriptors at once; the parameterless one waits
            // for the first click.
            tunedProperties = TypeDescriptor.GetProperties(ASettings);
        }

        public rsFilterGridCell()
        {
            InitializeComponent();

            activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["Background"] = true;
            activeProperties["BorderBrush"] = true;

            tunedPropertiesNames.Add("Background");
            tunedPropertiesNames.Add("CellBorderBrush");
        }

        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rsEditGradientForm EditForm = new rsEditGradientForm(this, this.GetParentForm(), "filter grid cell");

            // Drops values left from an earlier edit before the form is built up again.
            tunedPropertiesValues.Clear();

            tunedProperties = TypeDescriptor.GetProperties(((RiaOLAPControl)this.GetParentForm().FGrid).FilterGridSettings);
            
            settings = ((RiaOLAPControl)this.GetParentForm().FGrid).FilterGridSettings;

            // Shows only the border brush panel. The event is not marked handled, so the click
            // still routes to parent elements.
            EditForm.panelBorderBrush.Visible = true;

            EditForm.ShowDialog();
        }

        /// <summary>
        /// Returns a fixed identifier instead of the default type name.
        /// </summary>
        public override String ToString()
        {
            return "FilterGridCell";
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
        /// Replaces the whole FilterGridSettings object with a default one. This also discards any
        /// header styling edited through rsFilterGrid, and the fields here keep the old object
        /// until the next click.
        /// </summary>
        public void ResetSettings()
        {
            ((RiaOLAPControl)this.GetParentForm().FGrid).FilterGridSettings = new FilterGridSettings();
        }
    }
}
