/*
 * Makes the filter grid header clickable so the user can restyle it in rsEditGradientForm, editing
 * the parent OLAP control's FilterGridSettings. Each constructor marks six styling keys as true in
 * the dictionary from TuneGridUserControl.GridControlsProperties. It then turns every key that is
 * true into a settings-property name with a "Header" prefix. On mouse-down the handler points
 * settings and tunedProperties at the parent's current FilterGridSettings before showing the form.
 * ResetSettings swaps that object for a fresh default one.
 */
namespace SydeMex.CyriTia.Web.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public partial class rsFilterGrid : UserControl, IGridControl
    {

        /// <summary>
        /// Property descriptors of the object in settings. They stay null after the parameterless
        /// or text constructor until the first mouse-down assigns them.
        /// </summary>
        private PropertyDescriptorCollection tunedProperties;
        /// <summary>
        /// Records which styling keys are switched on. Every constructor replaces this empty
        /// instance with the dictionary from TuneGridUserControl.GridControlsProperties.
        /// </summary>
        private Dictionary<string, bool> activeProperties = new Dictionary<string, bool>();
        private object settings = new object();
        /// <summary>
        /// Names of the settings properties this control edits, built from the true keys in the
        /// order the dictionary enumerates them.
        /// </summary>
        private List<string> tunedPropertiesNames = new List<string>();
        /// <summary>
        /// Values list exposed through TunedPropertiesValues. Nothing in this class adds to it.
        /// </summary>
        private List<object> tunedPropertiesValues = new List<object>();

        public rsFilterGrid(object ASettings)
        {
            InitializeComponent();

            // The assignments below force each key to true, whatever it held before. The
            // dictionary indexer adds a missing key instead of throwing, so the later IndexOf
            // lookups always find both font names.
            activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["Background"] = true;
            activeProperties["BorderBrush"] = true;
            activeProperties["Foreground"] = true;
            activeProperties["FontStyle"] = true;
            activeProperties["FontSize"] = true;
            activeProperties["FontWeight"] = true;

            // Any other key that is already true also yields a name, so the list can hold more
            // than six entries. With only the six keys, the list ends up as HeaderBackground,
            // HeaderBorderBrush, HeaderForeground, HeaderFontItalic, HeaderFontSize and
            // HeaderFontBold.
            foreach (KeyValuePair<string, bool> pair in activeProperties)
            {
                if (pair.Value)
                {
                    tunedPropertiesNames.Add("Header" + pair.Key);
                }
            }

            // Renames the style and weight entries to their Italic and Bold forms. IndexOf would
            // give -1 and the assignment would throw if a name were absent, which the forced true
            // values above rule out.
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("HeaderFontStyle")] = "HeaderFontItalic";
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("HeaderFontWeight")] = "HeaderFontBold"; 

            settings = ASettings;

            // This is the only constructor that fills settings and tunedProperties before the
            // first click.
            tunedProperties = TypeDescriptor.GetProperties(ASettings);
        }
        
        /// <summary>
        /// Same name setup without a settings object. settings and tunedProperties get their values
        /// on the first mouse-down.
        /// </summary>
        public rsFilterGrid()
        {
            InitializeComponent();

            activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["Background"] = true;
            activeProperties["BorderBrush"] = true;
            activeProperties["Foreground"] = true;
            activeProperties["FontStyle"] = true;
            activeProperties["FontSize"] = true;
            activeProperties["FontWeight"] = true;

            foreach (KeyValuePair<string, bool> pair in activeProperties)
            {
                if (pair.Value)
                {
                    tunedPropertiesNames.Add("Header" + pair.Key);
                }
            }

            tunedPropertiesNames[tunedPropertiesNames.IndexOf("HeaderFontStyle")] = "HeaderFontItalic";
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("HeaderFontWeight")] = "HeaderFontBold";    
        }

        /// <summary>
        /// Same setup as the parameterless constructor, after showing contentText in tbContent.
        /// </summary>
        public rsFilterGrid(string contentText)
        {
            InitializeComponent();

            tbContent.Text = contentText;

            activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["Background"] = true;
            activeProperties["BorderBrush"] = true;
            activeProperties["Foreground"] = true;
            activeProperties["FontStyle"] = true;
            activeProperties["FontSize"] = true;
            activeProperties["FontWeight"] = true;

            foreach (KeyValuePair<string, bool> pair in activeProperties)
            {
                if (pair.Value)
                {
                    tunedPropertiesNames.Add("Header" + pair.Key);
                }
            }

            tunedPropertiesNames[tunedPropertiesNames.IndexOf("HeaderFontStyle")] = "HeaderFontItalic";
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("HeaderFontWeight")] = "HeaderFontBold";      
        }

        /// <summary>
        /// Creates the editor first, then points both fields at the parent's current
        /// FilterGridSettings before ShowDialog runs. The cast throws if FGrid is not a
        /// RiaOLAPControl.
        /// </summary>
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rsEditGradientForm EditForm = new rsEditGradientForm(this, this.GetParentForm(), "filter grid header");

            tunedProperties = TypeDescriptor.GetProperties(((RiaOLAPControl)this.GetParentForm().FGrid).FilterGridSettings);

            settings = ((RiaOLAPControl)this.GetParentForm().FGrid).FilterGridSettings;

            // Shows the font group and the border, foreground and font panels that match the six
            // enabled keys.
            EditForm.grBoxFont.Visible = true;
            EditForm.panelBorderBrush.Visible = true;
            EditForm.panelForeground.Visible = true;
            EditForm.panelFontSize.Visible = true;
            EditForm.panelFontStyle.Visible = true;
            EditForm.panelFontWeight.Visible = true;

            EditForm.ShowDialog();

            // Marks the routed event handled so enclosing elements do not react to the same click.
            e.Handled = true;
        }

        /// <summary>
        /// Returns a fixed identifier instead of the default type name.
        /// </summary>
        public override String ToString()
        {
            return "FilterGrid";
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
        /// Replaces the parent's FilterGridSettings with a new default instance. settings and
        /// tunedProperties here keep the old object until the next mouse-down.
        /// </summary>
        public void ResetSettings()
        {
            ((RiaOLAPControl)this.GetParentForm().FGrid).FilterGridSettings = new FilterGridSettings();
        }
    }
}
