/*
 * Defines a grid data cell that also records which of the grid's style settings it offers for
 * tuning. Each constructor switches six style entries on in the dictionary from
 * TuneGridUserControl.GridControlsProperties. It then turns every enabled entry into a name
 * prefixed by ToString(), and renames the font style and weight names to italic and bold. A
 * mouse-down points Settings and TunedProperties at the parent form's FGrid.GridSettings and opens
 * an rsEditGradientForm with the font, border, foreground, size, style and weight sections
 * visible. ResetSettings swaps that settings object for a fresh GridSettings.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Collections.Generic;
using System.Reflection;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Drawing.Design;
using System;

using SydeMex.CyriTia.Grid;

using SystemExcel = System.Runtime.InteropServices.Marshal;
using System.Windows.Media.Animation;

namespace SydeMex.CyriTia.Web.Forms
{
    /// <summary>
    /// Interaction logic for rsDataCell.xaml
    /// </summary>
    public partial class rsDataCell : UserControl, IGridControl
    {
        /// <summary>
        /// Amount shown in the cell; only the parameterless constructor sets it, so a cell built
        /// from settings keeps 0.
        /// </summary>
        private double _value;
        internal double Value { get { return _value; } }

        private Dictionary<string, bool> activeProperties = new Dictionary<string, bool>();
        public Dictionary<string, bool> ActiveProperties
        {
            get { return activeProperties; }
            set { activeProperties = value; }
        }

        /// <summary>
        /// Descriptors of the Settings object's properties; null until the settings constructor or
        /// a mouse-down fills it.
        /// </summary>
        private PropertyDescriptorCollection tunedProperties;
        public PropertyDescriptorCollection TunedProperties
        {
            get { return tunedProperties; }
            set { tunedProperties = value; }
        }

        private object settings = new object();
        public object Settings
        {
            get { return settings; }
            set { settings = value; }
        }

        /// <summary>
        /// Names made of ToString() plus each enabled key, in the dictionary's enumeration order.
        /// </summary>
        private List<string> tunedPropertiesNames = new List<string>();
        public List<string> TunedPropertiesNames
        {
            get { return tunedPropertiesNames; }
            set { tunedPropertiesNames = value; }
        }

        /// <summary>
        /// Emptied at each mouse-down before the dialog opens; nothing in this class adds to it.
        /// </summary>
        private List<object> tunedPropertiesValues = new List<object>();
        public List<object> TunedPropertiesValues
        {
            get { return tunedPropertiesValues; }
            set { tunedPropertiesValues = value; }
        }

        public rsDataCell(object ASettings)
        {
            InitializeComponent();

            // Replaces the initial empty dictionary; entries that GridControlsProperties already
            // had set to true are kept and also become tuned names below.
            activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["Background"] = true;
            activeProperties["BorderBrush"] = true;
            activeProperties["Foreground"] = true;
            activeProperties["FontStyle"] = true;
            activeProperties["FontSize"] = true;
            activeProperties["FontWeight"] = true;

            // Each enabled key becomes ToString() plus the key, e.g. "DataCell" + "FontSize" gives
            // "DataCellFontSize".
            foreach (var item in activeProperties)
                if (item.Value) tunedPropertiesNames.Add(ToString() + item.Key);

            // These lookups succeed because FontStyle and FontWeight were just set to true; a
            // missing name would give IndexOf -1 and the indexer would throw
            // ArgumentOutOfRangeException.
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("DataCellFontStyle")] = "DataCellFontItalic";
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("DataCellFontWeight")] = "DataCellFontBold";

            // Settings and TunedProperties come from the same ASettings object, so each descriptor
            // describes a property of Settings.
            settings = ASettings;
            tunedProperties = TypeDescriptor.GetProperties(ASettings);
        }

        /// <summary>
        /// Builds a sample cell with a random amount and no Settings; TunedProperties stays null
        /// until the first mouse-down.
        /// </summary>
        public rsDataCell()
        {
            InitializeComponent();

            Random rand = new Random();
            // Next excludes its upper bound, so the integer runs from 1000000 to 9999999 and the
            // amount from 10000.00 to 99999.99, e.g. 1234567 gives 12345.67.
            _value = rand.Next(1000000, 10000000) / 100.0;
            // F2 adds no group separator and es-ES uses a comma for decimals, so 12345.67 is shown
            // as "$12345,67".
            tbContent.Text = "$" + _value.ToString("F2", System.Globalization.CultureInfo.CreateSpecificCulture("es-ES"));

            activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["Background"] = true;
            activeProperties["BorderBrush"] = true;
            activeProperties["Foreground"] = true;
            activeProperties["FontStyle"] = true;
            activeProperties["FontSize"] = true;
            activeProperties["FontWeight"] = true;

            foreach (var item in activeProperties)
                if (item.Value) tunedPropertiesNames.Add(ToString() + item.Key);

            tunedPropertiesNames[tunedPropertiesNames.IndexOf("DataCellFontStyle")] = "DataCellFontItalic";
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("DataCellFontWeight")] = "DataCellFontBold";
        }

        /// <summary>
        /// Builds the dialog first, then refreshes TunedProperties and Settings from the parent
        /// form's current GridSettings, so both refer to the grid's live settings object when
        /// ShowDialog runs.
        /// </summary>
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rsEditGradientForm form = new rsEditGradientForm(this, TuneGridUserControl.GetParentForm(this), "data cell");

            tunedPropertiesValues.Clear();
            tunedProperties = TypeDescriptor.GetProperties(TuneGridUserControl.GetParentForm(this).FGrid.GridSettings);
            settings = TuneGridUserControl.GetParentForm(this).FGrid.GridSettings;

            form.grBoxFont.Visible = true;
            form.panelBorderBrush.Visible = true;
            form.panelForeground.Visible = true;
            form.panelFontSize.Visible = true;
            form.panelFontStyle.Visible = true;
            form.panelFontWeight.Visible = true;

            form.ShowDialog();
        }

        /// <summary>
        /// Serves as the prefix of every tuned name; changing it would also break the
        /// "DataCellFontStyle" and "DataCellFontWeight" lookups in the constructors.
        /// </summary>
        public override String ToString()
        {
            return "DataCell";
        }
        /// <summary>
        /// Settings and TunedProperties still refer to the replaced object until the next
        /// mouse-down reads GridSettings again.
        /// </summary>
        public void ResetSettings()
        {
            TuneGridUserControl.GetParentForm(this).FGrid.GridSettings = new GridSettings();
        }
    }

}
