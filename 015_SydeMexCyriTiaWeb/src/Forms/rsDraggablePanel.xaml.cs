/*
 * A panel header sample that opens rsEditGradientForm on the owning grid's PanelSettings when
 * clicked. Each constructor builds the list of editable property names from the
 * GridControlsProperties dictionary. It marks six keys active, prefixes every active key with
 * Header, and renames the font style and weight entries to italic and bold. Only the constructor
 * that takes a settings object fills Settings and TunedProperties right away; the other two leave
 * them until a mouse press reloads both from the grid. ResetSettings replaces the grid's
 * PanelSettings with a fresh instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace SydeMex.CyriTia.Web.Forms
{
    /// <summary>
    /// Interaction logic for rsDraggablePanel.xaml
    /// </summary>
    public partial class rsDraggablePanel : UserControl, IGridControl
    {
        public rsDraggablePanel(object ASettings)
        {
            InitializeComponent();
            // Takes whatever dictionary GridControlsProperties returns and sets six keys to true
            // in it, so entries that are already true there are listed as well.
            activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["Background"] = true;
            activeProperties["BorderBrush"] = true;
            activeProperties["Foreground"] = true;
            activeProperties["FontStyle"] = true;
            activeProperties["FontSize"] = true;
            activeProperties["FontWeight"] = true;
            foreach (KeyValuePair<string, bool> t in activeProperties)
                if (t.Value) tunedPropertiesNames.Add("Header" + t.Key);
            // Both names are present because FontStyle and FontWeight were set true above, so
            // IndexOf cannot return -1 here. They become HeaderFontItalic and HeaderFontBold.
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("HeaderFontStyle")] = "HeaderFontItalic";
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("HeaderFontWeight")] = "HeaderFontBold";
            settings = ASettings;
            // The descriptors describe the given settings object's properties and are replaced on
            // each mouse press.
            tunedProperties = TypeDescriptor.GetProperties(ASettings);
        
        }

        /// <summary>
        /// Leaves Settings as an empty object and TunedProperties null until the first mouse press.
        /// </summary>
        public rsDraggablePanel()
        {
            InitializeComponent();
            activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["Background"] = true;
            activeProperties["BorderBrush"] = true;
            activeProperties["Foreground"] = true;
            activeProperties["FontStyle"] = true;
            activeProperties["FontSize"] = true;
            activeProperties["FontWeight"] = true;
            foreach (KeyValuePair<string, bool> t in activeProperties)
                if (t.Value) tunedPropertiesNames.Add("Header" + t.Key);
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("HeaderFontStyle")] = "HeaderFontItalic";
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("HeaderFontWeight")] = "HeaderFontBold";
        }

        public rsDraggablePanel(string titleText)
        {
            InitializeComponent();
            tbTitle.Text = titleText;

            activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["Background"] = true;
            activeProperties["BorderBrush"] = true;
            activeProperties["Foreground"] = true;
            activeProperties["FontStyle"] = true;
            activeProperties["FontSize"] = true;
            activeProperties["FontWeight"] = true;
            foreach (KeyValuePair<string, bool> t in activeProperties)
                if (t.Value) tunedPropertiesNames.Add("Header" + t.Key);
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("HeaderFontStyle")] = "HeaderFontItalic";
            tunedPropertiesNames[tunedPropertiesNames.IndexOf("HeaderFontWeight")] = "HeaderFontBold";
        }

        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            var tunerForm = new rsEditGradientForm(this,TuneGridUserControl.GetParentForm(this), "panel header");
 
            // Drops values from any earlier edit and reloads the descriptors and Settings from the
            // grid's current PanelSettings, including an object put there by ResetSettings, before
            // the dialog is shown.
            tunedPropertiesValues.Clear();
            tunedProperties = TypeDescriptor.GetProperties(((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).PanelSettings);
            settings = ((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).PanelSettings;
            
            // These panels are switched on for a header; the toolbox turns on a smaller set.
            tunerForm.grBoxFont.Visible = true;
            tunerForm.panelBorderBrush.Visible = true;
            tunerForm.panelForeground.Visible = true;
            tunerForm.panelFontSize.Visible = true;
            tunerForm.panelFontStyle.Visible = true;
            tunerForm.panelFontWeight.Visible = true;

            tunerForm.ShowDialog();
            // Marks the press handled once the modal dialog closes, so the event stops bubbling to
            // parent elements.
            e.Handled = true;

        }

        public override string ToString()
        {
            return "DraggablePanel";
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
            set { this.tunedPropertiesValues = value; }
        }
        /// <summary>
        /// Only the grid's object is replaced; this control's Settings and TunedProperties keep
        /// pointing at the old one until the next mouse press.
        /// </summary>
        public void ResetSettings() 
        {
            ((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).PanelSettings = new RiaPanelSettings();
        }
    }
}
