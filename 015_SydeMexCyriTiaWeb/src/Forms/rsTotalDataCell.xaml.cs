/*
 * Total cell for the content grid: it shows a precomputed sum and, when clicked, opens the style
 * editor for total cells. The three constructors cover an empty cell, a settings-bound cell that
 * also reads property descriptors, and a value-bearing cell that sets the displayed text. Both
 * non-empty constructors enable six style keys, turn every enabled key into a prefixed name and
 * then rename the background and border entries. A mouse down binds the cell to the parent form's
 * GridSettings before the editor opens, and ResetSettings replaces that object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;

namespace SydeMex.CyriTia.Web.Forms
{
    public partial class rsTotalDataCell : UserControl, IGridControl
    {
        private Dictionary<string, bool> activeProperties = new Dictionary<string, bool>();
        private PropertyDescriptorCollection tunedProperties;
        private object settings = new object();
        private List<string> tunedPropertiesNames = new List<string>();
        private List<object> tunedPropertiesValues = new List<object>();

        /// <summary>
        /// Leaves both lists empty and TunedProperties null; rsContentGrid's totalCell field
        /// initializer uses this form.
        /// </summary>
        public rsTotalDataCell()
        {
            InitializeComponent();
        }

        public rsTotalDataCell(object ASettings)
        {
            InitializeComponent();

            activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["BackgroundBrush"] = true;
            activeProperties["BorderBrush"] = true;
            activeProperties["Foreground"] = true;
            activeProperties["FontSize"] = true;
            activeProperties["FontStyle"] = true;
            activeProperties["FontWeight"] = true;

            // Names are built as ToString() + key, for example
            // "SydeMexGrid.rsTotalDataCell.FontSize", and their order follows the dictionary
            // enumeration.
            foreach (KeyValuePair<string, bool> property in activeProperties)
            {
                // Only keys set to true are named, so any key already true in the dictionary also
                // appears, alongside the six set above.
                if (property.Value)
                    tunedPropertiesNames.Add(ToString() + property.Key);
            }

            // IndexOf returns -1 when a name is absent, and the indexer would then throw. Both
            // names are always present because their keys are set true above and ToString returns
            // a fixed string.
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("SydeMexGrid.rsTotalDataCell.BackgroundBrush")] = "TotalDataCellBackground";
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("SydeMexGrid.rsTotalDataCell.BorderBrush")] = "TotalDataCellBorderBrush";
            // TypeDescriptor reads the public properties of ASettings' runtime type.
            settings = ASettings;
            tunedProperties = TypeDescriptor.GetProperties(ASettings);
        }

        public rsTotalDataCell(double totalCellsValue)
        {
            InitializeComponent();

            // double.ToString uses the current culture, so 1234.5 may show as "1234,5" under a
            // comma-decimal culture.
            tbContent.Text = totalCellsValue.ToString();
            activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["BackgroundBrush"] = true;
            activeProperties["BorderBrush"] = true;
            activeProperties["Foreground"] = true;
            activeProperties["FontSize"] = true;
            activeProperties["FontStyle"] = true;
            activeProperties["FontWeight"] = true;

            foreach (KeyValuePair<string, bool> property in activeProperties)
            {
                if (property.Value)
                    tunedPropertiesNames.Add(ToString() + property.Key);
            }

            // Unlike the settings constructor, this one leaves Settings as a bare object and
            // TunedProperties null until the cell is clicked.
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("SydeMexGrid.rsTotalDataCell.BackgroundBrush")] = "TotalDataCellBackground";
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("SydeMexGrid.rsTotalDataCell.BorderBrush")] = "TotalDataCellBorderBrush";
        }

        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rsEditGradientForm gf = new rsEditGradientForm(this, TuneGridUserControl.GetParentForm(this), "rsTotalDataCell");
            // Rebinds the descriptors and settings on every click, so they follow whichever
            // GridSettings object the grid holds at click time.
            tunedProperties = TypeDescriptor.GetProperties(TuneGridUserControl.GetParentForm(this).FGrid.GridSettings);
            tunedPropertiesValues.Clear();
            settings = TuneGridUserControl.GetParentForm(this).FGrid.GridSettings;

            gf.grBoxFont.Visible = true;
            gf.panelBorderBrush.Visible = true;
            gf.panelForeground.Visible = true;
            gf.panelFontSize.Visible = true;
            gf.panelFontStyle.Visible = true;
            gf.panelFontWeight.Visible = true;
            // The event is not marked handled here, so after the dialog closes it keeps bubbling
            // to parent elements.
            gf.ShowDialog();
        }

        public override string ToString()
        {
            return "SydeMexGrid.rsTotalDataCell.";
        }

        #region IGridControl Members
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
        public PropertyDescriptorCollection TunedProperties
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
        #endregion

        public void ResetSettings()
        {
            // Settings still refers to the old GridSettings object until the next click rebinds
            // it.
            TuneGridUserControl.GetParentForm(this).FGrid.GridSettings = new GridSettings();
        }
    }
}
