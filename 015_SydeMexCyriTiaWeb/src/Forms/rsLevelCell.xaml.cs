/*
 * Defines a grid level cell that records which of the grid's style settings it offers for tuning.
 * The settings and text constructors switch six style entries on in the dictionary from
 * TuneGridUserControl.GridControlsProperties. They turn each enabled entry into a
 * "LevelCell"-prefixed name and rename the font style and weight names to italic and bold. The
 * parameterless constructor only loads the XAML. A mouse-down points Settings and TunedProperties
 * at the parent form's FGrid.GridSettings and opens an rsEditGradientForm with the font, border,
 * foreground, size, style and weight sections visible. ResetSettings replaces that settings object
 * with a new GridSettings.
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

using SystemExcel = System.Runtime.InteropServices.Marshal;
using SydeMex.CyriTia.Grid;
using System.Windows.Media.Animation;


using GridDataAttributes = SydeMex.CyriTia.Web.Forms.ExGrid.GridDataAttributes; 
namespace SydeMex.CyriTia.Web.Forms
{
    /// <summary>
    /// Interaction logic for rsLevelCell.xaml
    /// </summary>
    public partial class rsLevelCell : UserControl, IGridControl
    {

        private Dictionary<string, bool> activeProperties = new Dictionary<string, bool>();
        public Dictionary<string, bool> ActiveProperties
        {
            get { return activeProperties; }
            set { activeProperties = value; }
        }

        /// <summary>
        /// Null until the settings constructor or a mouse-down reads the descriptors of a settings
        /// object.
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
        /// Filled by the settings and text constructors with ToString() plus each enabled key, in
        /// dictionary enumeration order.
        /// </summary>
        private List<string> tunedPropertiesNames = new List<string>();
        public List<string> TunedPropertiesNames
        {
            get { return tunedPropertiesNames; }
            set { tunedPropertiesNames = value; }
        }

        /// <summary>
        /// Cleared at each mouse-down; nothing in this class adds entries.
        /// </summary>
        private List<object> tunedPropertiesValues = new List<object>();
        public List<object> TunedPropertiesValues
        {
            get { return tunedPropertiesValues; }
            set { tunedPropertiesValues = value; }
        }

        /// <summary>
        /// Only loads the XAML: ActiveProperties stays an empty dictionary, TunedPropertiesNames
        /// stays empty and TunedProperties stays null until a mouse-down.
        /// </summary>
        public rsLevelCell()
        {
            InitializeComponent();
        }

        public rsLevelCell(object ASettings)
        {
            InitializeComponent();

            // The six writes go into whatever dictionary GridControlsProperties returns, so
            // entries it already held as true also turn into tuned names.
            activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["Background"] = true;
            activeProperties["BorderBrush"] = true;
            activeProperties["Foreground"] = true;
            activeProperties["FontStyle"] = true;
            activeProperties["FontSize"] = true;
            activeProperties["FontWeight"] = true;

            // For example, the FontSize entry yields "LevelCell" + "FontSize" =
            // "LevelCellFontSize".
            foreach (var item in activeProperties)
                if (item.Value) tunedPropertiesNames.Add(ToString() + item.Key);

            // FontStyle and FontWeight were just set to true, so both names exist; otherwise
            // IndexOf would return -1 and the indexer would throw ArgumentOutOfRangeException.
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("LevelCellFontStyle")] = "LevelCellFontItalic";
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("LevelCellFontWeight")] = "LevelCellFontBold";

            settings = ASettings;
            // The descriptors describe the same object stored in Settings.
            tunedProperties = TypeDescriptor.GetProperties(ASettings);
        }

        /// <summary>
        /// Shows cellText and builds the same names as the settings constructor, but leaves
        /// Settings as a plain object and TunedProperties null.
        /// </summary>
        public rsLevelCell(string cellText)
        {
            InitializeComponent();

            tbContent.Text = cellText;

            activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["Background"] = true;
            activeProperties["BorderBrush"] = true;
            activeProperties["Foreground"] = true;
            activeProperties["FontStyle"] = true;
            activeProperties["FontSize"] = true;
            activeProperties["FontWeight"] = true;

            foreach (var item in activeProperties)
                if (item.Value) tunedPropertiesNames.Add(ToString() + item.Key);

            tunedPropertiesNames[tunedPropertiesNames.IndexOf("LevelCellFontStyle")] = "LevelCellFontItalic";
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("LevelCellFontWeight")] = "LevelCellFontBold";
        }

        private void Border_MouseDown(object sender, MouseButtonEventArgs e)
        {

        }
        /// <summary>
        /// The dialog is built first; TunedProperties and Settings are refreshed from the parent
        /// form's current GridSettings before ShowDialog, so both refer to the grid's live settings
        /// object.
        /// </summary>
        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rsEditGradientForm form = new rsEditGradientForm(this, TuneGridUserControl.GetParentForm(this), "level cell");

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
        /// Prefix of every tuned name; changing it would also break the "LevelCellFontStyle" and
        /// "LevelCellFontWeight" lookups.
        /// </summary>
        public override String ToString()
        {
            return "LevelCell";
        }

        /// <summary>
        /// Settings and TunedProperties keep pointing at the replaced object until the next
        /// mouse-down reads GridSettings again.
        /// </summary>
        public void ResetSettings()
        {
            TuneGridUserControl.GetParentForm(this).FGrid.GridSettings = new GridSettings();
        }
    }
}
