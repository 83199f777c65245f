/*
 * Panel content control that opens the style editor when clicked. Through IGridControl it exposes
 * which style properties are editable and the settings object they belong to. The constructors
 * fill ActiveProperties and TunedPropertiesNames, and the one taking settings also reads property
 * descriptors from the object passed in. On mouse down the descriptors and settings are switched
 * to the parent form's PanelSettings before the dialog opens. ResetSettings replaces that object
 * with a fresh RiaPanelSettings.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;

using System.ComponentModel;
using SydeMex.CyriTia.JSON;

namespace SydeMex.CyriTia.Web.Forms
{
    public partial class rsDraggablePanelContent : UserControl, IGridControl
    {
        private Dictionary<string, bool> activeProperties = new Dictionary<string, bool>();
        private PropertyDescriptorCollection tunedProperties;
        private object settings = new object();
        private List<string> tunedPropertiesNames = new List<string>();
        private List<object> tunedPropertiesValues = new List<object>();

        /// <summary>
        /// Enables Title and BackgroundBrush in the dictionary and describes ASettings with
        /// TypeDescriptor, so TunedProperties lists the public properties of that object's runtime
        /// type.
        /// </summary>
        public rsDraggablePanelContent(Object ASettings)
        {
            InitializeComponent();

            activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["Title"] = true;
            activeProperties["BackgroundBrush"] = true;

            tunedPropertiesNames.Add("BackgroundBrush");
            tunedPropertiesNames.Add("Title");
            settings = ASettings;
            tunedProperties = TypeDescriptor.GetProperties(ASettings);
        }

        /// <summary>
        /// Filter variant: it enables FilterName and BackgroundBrush but lists FilterBackground and
        /// FilterName as names. TunedProperties stays null and Settings stays a bare object until a
        /// mouse down fills them.
        /// </summary>
        public rsDraggablePanelContent()
        {
            InitializeComponent();

            activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["FilterName"] = true;
            activeProperties["BackgroundBrush"] = true;

            tunedPropertiesNames.Add("FilterBackground");
            tunedPropertiesNames.Add("FilterName");
        }

        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            rsEditGradientForm gf = new rsEditGradientForm(this, TuneGridUserControl.GetParentForm(this), "rsDraggablePanel");
            tunedPropertiesValues.Clear();
            // The cast requires the parent form's FGrid to be a RiaOLAPControl; any other type
            // throws InvalidCastException here.
            tunedProperties = TypeDescriptor.GetProperties(((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).PanelSettings);
            settings = ((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).PanelSettings;

            gf.panelBorderBrush.Visible = true;
            gf.ShowDialog();
            // Marks the routed event handled so that elements further up the visual tree do not
            // also react to this click.
            e.Handled = true;
        }

        public override string ToString()
        {
            return "SydeMexGrid.rsDraggablePanel.";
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

        /// <summary>
        /// The new object is not stored in Settings, which keeps pointing at the previous
        /// PanelSettings until the next mouse down reloads it.
        /// </summary>
        public void ResetSettings()
        {
            ((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).PanelSettings = new RiaPanelSettings();
        }
    }
}
