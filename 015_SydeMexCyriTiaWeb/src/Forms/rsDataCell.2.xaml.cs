/*
 * A data-cell control for the grid that carries the state the grid property editor works from.
 * That state is a map of active property flags, a property-descriptor collection, a settings
 * object, a list of "27"-prefixed property names and a list of values. The settings constructor
 * takes its descriptors from the object it is given. The parameterless constructor shows a random
 * amount instead and leaves TunedProperties null. A mouse-down points Settings and TunedProperties
 * at the parent form's current GridSettings and clears the value list. It then opens
 * rsEditGradientForm modally with the font, border and foreground panels shown.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Controls;
using System.Windows.Input;

namespace SydeMex.CyriTia.Web.Forms
{
    public partial class rsDataCell : UserControl, IGridControl
    {
        /// <summary>
        /// Only the parameterless constructor sets this; it stays 0 otherwise and is read through
        /// Value.
        /// </summary>
        private double _value = 0;

        #region PropertyGrid-supporting members
        private Dictionary<string, bool> activeProperties;
        private PropertyDescriptorCollection tunedProperties;
        private Object settings;
        private List<string> tunedPropertiesNames;
        private List<Object> tunedPropertiesValues;
        #endregion 

        #region PropertyGrid-supporting properties and methods
        public Dictionary<string, bool> ActiveProperties { get { return activeProperties; } set { activeProperties = value; } }
        public PropertyDescriptorCollection TunedProperties { get { return tunedProperties; } set { tunedProperties = value; } }
        /// <summary>
        /// The "27" returned here is the prefix of every entry in TunedPropertiesNames. The literal
        /// names looked up in both constructors depend on it, so changing it means changing those
        /// strings too.
        /// </summary>
        public override string ToString()
        {
            return "27";
        }
        public Object Settings { get { return settings; } set { settings = value; } }
        public List<string> TunedPropertiesNames { get { return tunedPropertiesNames; } set { tunedPropertiesNames = value; } }
        public List<Object> TunedPropertiesValues { get { return tunedPropertiesValues; } set { tunedPropertiesValues = value; } }
        internal double Value
        {
            get
            {
                return _value;
            }
        }
        /// <summary>
        /// This replaces the parent grid's GridSettings with a new instance. Settings and
        /// TunedProperties here keep referring to the old object until the next mouse-down
        /// reassigns them.
        /// </summary>
        public void ResetSettings()
        {
            TuneGridUserControl.GetParentForm(this).FGrid.GridSettings = new GridSettings();
        }
        #endregion

        /// <summary>
        /// The fields are given empty defaults before InitializeComponent, so they are never null
        /// while the XAML loads.
        /// </summary>
        public rsDataCell(object ASettings)
        {
            activeProperties = new Dictionary<string, bool>();
            settings = new Object();
            tunedPropertiesNames = new List<string>();
            tunedPropertiesValues = new List<Object>();
            InitializeComponent();

            // The dictionary created above is discarded; the six flags below are written into the
            // one returned by GridControlsProperties.
            ActiveProperties = TuneGridUserControl.GridControlsProperties;

            // this property can't be changed
            ActiveProperties["AppearanceSelectedCellTextStyle"] = true;
            ActiveProperties["AppearanceSelectedCellBackColor"] = true;
            ActiveProperties["AppearanceSelectedCellForeColor"] = true;
            ActiveProperties["AppearanceSelectedCellBorderColor"] = true;
            ActiveProperties["AppearanceSelectedCellBorderStyle"] = true;
            ActiveProperties["AppearanceSelectedCellBorderWidth"] = true;

            // Each key whose flag is true is added with the "27" prefix, so an active
            // "AppearanceBackColor" becomes "27AppearanceBackColor". The order follows the
            // dictionary's enumeration.
            foreach (var p in ActiveProperties)
            {
                if (p.Value == true)
                {
                    TunedPropertiesNames.Add(this.ToString() + p.Key);
                }

            }
            // These two entries must be present. If either key is missing or false, IndexOf
            // returns -1, the list indexer throws ArgumentOutOfRangeException and construction
            // fails.
            TunedPropertiesNames[TunedPropertiesNames.IndexOf("27AppearanceBackColor")] = "27AppearanceBackColor";
            TunedPropertiesNames[TunedPropertiesNames.IndexOf("27AppearanceForeColor")] = "27AppearanceForeColor";

            settings = ASettings;
            // The descriptors describe the runtime type of ASettings, and Settings now holds that
            // same object.
            TunedProperties = TypeDescriptor.GetProperties(ASettings);
        }

        /// <summary>
        /// This constructor is used without a settings object. It leaves Settings as a plain object
        /// and TunedProperties null until the first mouse-down.
        /// </summary>
        public rsDataCell()
        {
            activeProperties = new Dictionary<string, bool>();
            settings = new Object();
            tunedPropertiesNames = new List<string>();
            tunedPropertiesValues = new List<Object>();

            InitializeComponent();

            System.Random random = new System.Random();
            // Next returns 1,000,000 to 9,999,999, so the value runs from 10000.00 to 99999.99.
            // For example, 1234567 gives 12345.67, which shows as "$1.23e+004" with the en-US "e2"
            // format.
            _value = random.Next(1000000, 10000000) / 100.0;
            tbContent.Text = "$" + _value.ToString("e2", CultureInfo.CreateSpecificCulture("en-us"));

            ActiveProperties = TuneGridUserControl.GridControlsProperties;
            // this property can't be changed
            ActiveProperties["AppearanceSelectedCellTextStyle"] = true;
            ActiveProperties["AppearanceSelectedCellBackColor"] = true;
            ActiveProperties["AppearanceSelectedCellForeColor"] = true;
            ActiveProperties["AppearanceSelectedCellBorderColor"] = true;
            ActiveProperties["AppearanceSelectedCellBorderStyle"] = true;
            ActiveProperties["AppearanceSelectedCellBorderWidth"] = true;
            foreach (var p in ActiveProperties)
            {
                if (p.Value == true)
                {
                    TunedPropertiesNames.Add(this.ToString() + p.Key);
                }

            }
            TunedPropertiesNames[TunedPropertiesNames.IndexOf("27AppearanceBackColor")] = "27AppearanceBackColor";
            TunedPropertiesNames[TunedPropertiesNames.IndexOf("27AppearanceForeColor")] = "27AppearanceForeColor";
        }

        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // The string argument tells the editor which kind of cell opened it.
            rsEditGradientForm editForm = new rsEditGradientForm(this, TuneGridUserControl.GetParentForm(this), "rsDataCell");
            TunedPropertiesValues.Clear(); //=> need to clear, if not, a wrong data passing for editing
            // Both properties are pointed at the parent grid's current GridSettings before the
            // dialog opens, so the editor reads and edits that live object rather than any
            // settings given at construction.
            TunedProperties = TypeDescriptor.GetProperties(TuneGridUserControl.GetParentForm(this).FGrid.GridSettings);
            Settings = TuneGridUserControl.GetParentForm(this).FGrid.GridSettings;

            // These panels are switched on for cell editing before the dialog is shown.
            editForm.grBoxFont.Visible = true;
            editForm.panelBorderBrush.Visible = true;
            editForm.panelForeground.Visible = true;
            editForm.panelFontSize.Visible = true;
            editForm.panelFontStyle.Visible = true;
            editForm.panelFontWeight.Visible = true;

            // ShowDialog is modal, so this handler returns only after the editor closes.
            editForm.ShowDialog();
        }
    }
}
