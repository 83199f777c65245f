/*
 * Makes the pivot panel clickable so the user can restyle it in rsEditGradientForm, editing the
 * parent OLAP control's PivotPanelSettings. Each constructor sets six styling keys to true in the
 * dictionary from TuneGridUserControl.GridControlsProperties. It then turns every true key into a
 * property name used without a prefix, renaming the font style and weight entries. On mouse-down
 * the handler clears stored values and points settings and tunedProperties at the parent's current
 * PivotPanelSettings before showing the form. ResetSettings swaps that object for a fresh default.
 */
namespace SydeMex.CyriTia.Web.Forms
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;

    public partial class rsPivotPanel : UserControl, IGridControl
    {
        /// <summary>
        /// Descriptors of the object in settings. They stay null after the parameterless or text
        /// constructor until the first click.
        /// </summary>
        private PropertyDescriptorCollection tunedProperties;
        private Dictionary<string, bool> activeProperties = new Dictionary<string, bool>();
        private object settings = new object();
        /// <summary>
        /// Values list exposed through TunedPropertiesValues. It is cleared at the start of every
        /// click.
        /// </summary>
        private List<string> tunedPropertiesNames = new List<string>();
        private List<object> tunedPropertiesValues = new List<object>();

        public rsPivotPanel(object ASettings)
        {
            InitializeComponent();

            // Forces each listed key to true. The indexer adds any key that is missing, so both
            // names the later IndexOf calls look for are always produced.
            activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["Background"] = true;
            activeProperties["BorderBrush"] = true;
            activeProperties["Foreground"] = true;
            activeProperties["FontStyle"] = true;
            activeProperties["FontSize"] = true;
            activeProperties["FontWeight"] = true;


            // Uses the key names as they are, unlike the "Header"-prefixed names of the filter
            // grid. With only the six keys, the list becomes Background, BorderBrush, Foreground,
            // FontItalic, FontSize and FontBold after the renames. Any other key already true adds
            // one more entry.
            foreach (KeyValuePair<string, bool> pair in activeProperties)
            {
                if (pair.Value)
                {
                    tunedPropertiesNames.Add(pair.Key);
                }
            }

            // IndexOf returning -1 would make this assignment throw. The forced true values above
            // ensure both names are present.
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("FontStyle")] = "FontItalic";
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("FontWeight")] = "FontBold"; 

            settings = ASettings;

            // Only this constructor binds settings and descriptors before the first click.
            tunedProperties = TypeDescriptor.GetProperties(ASettings);
        }

        /// <summary>
        /// Same name setup. settings and tunedProperties wait for the mouse-down handler.
        /// </summary>
        public rsPivotPanel()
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
                    tunedPropertiesNames.Add(pair.Key);
                }
            }

            tunedPropertiesNames[tunedPropertiesNames.IndexOf("FontStyle")] = "FontItalic";
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("FontWeight")] = "FontBold";
        }     

        /// <summary>
        /// Shows contentText in tbContent, then repeats the parameterless setup.
        /// </summary>
        public rsPivotPanel(string contentText)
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
                    tunedPropertiesNames.Add(pair.Key);
                }
            }

            tunedPropertiesNames[tunedPropertiesNames.IndexOf("FontStyle")] = "FontItalic";
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("FontWeight")] = "FontBold";
        }

        private void Border_MouseEnter(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// Builds the editor, clears old values and then points both fields at the parent's live
        /// PivotPanelSettings, so they are current when ShowDialog runs. The cast throws if FGrid
        /// is not a RiaOLAPControl.
        /// </summary>
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rsEditGradientForm EditForm = new rsEditGradientForm(this, this.GetParentForm(), "pivot panel");
            tunedPropertiesValues.Clear();

            tunedProperties = TypeDescriptor.GetProperties(((RiaOLAPControl)this.GetParentForm().FGrid).PivotPanelSettings);

            settings = ((RiaOLAPControl)this.GetParentForm().FGrid).PivotPanelSettings;

            // Shows the font group and the border, foreground and font panels matching the six
            // enabled keys.
            EditForm.grBoxFont.Visible = true;
            EditForm.panelBorderBrush.Visible = true;
            EditForm.panelForeground.Visible = true;
            EditForm.panelFontSize.Visible = true;
            EditForm.panelFontStyle.Visible = true;
            EditForm.panelFontWeight.Visible = true;

            EditForm.ShowDialog();

            // Marks the routed event handled so enclosing elements ignore this click.
            e.Handled = true;
        }

        /// <summary>
        /// Returns a fixed identifier instead of the default type name.
        /// </summary>
        public override String ToString()
        {
            return "PivotPanel";
        }

        /// <summary>
        /// Getter and setter pass the field through; assigning replaces the dictionary held here.
        /// </summary>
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
        /// Replaces the parent's PivotPanelSettings with a new default instance. settings and
        /// tunedProperties keep the old object until the next click refreshes them.
        /// </summary>
        public void ResetSettings()
        {
            ((RiaOLAPControl)this.GetParentForm().FGrid).PivotPanelSettings = new PivotPanelSettings();
        }
    }
}
