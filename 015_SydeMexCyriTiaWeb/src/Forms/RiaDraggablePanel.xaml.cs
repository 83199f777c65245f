/*
 * A user control that, when clicked, opens an edit form for the enclosing grid's panel settings.
 * Each constructor takes the flag dictionary from TuneGridUserControl.GridControlsProperties and
 * sets six appearance keys to true. It then turns every true key into a ParentPanel-prefixed name
 * in tunedPropertiesNames. On mouse-down the control reads PanelSettings from the parent form's
 * grid and keeps it in settings, with its descriptors in tunedProperties. It then clears
 * tunedPropertiesValues and shows the form, which is handed this control. ResetSettings swaps the
 * grid's PanelSettings for a new RiaPanelSettings instance.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.ComponentModel;

namespace SydeMex.CyriTia.Web.Forms
{
	/// <summary>
	/// Implements the RiaDraggablePanel view and its behavior.
	/// </summary>
	public partial class rsDraggablePanel : UserControl, IGridControl
	{

		#region private variable declarations

		/// <summary>
		/// Flags keyed by property name; each entry whose value is true becomes a tuned name in the
		/// constructors. It is replaced by the dictionary from GridControlsProperties right after
		/// InitializeComponent.
		/// </summary>
		private Dictionary<String, bool> activeProperties;
		/// <summary>
		/// Descriptors obtained with TypeDescriptor.GetProperties for the object in settings. It
		/// stays null after the parameterless and title constructors until the first mouse-down.
		/// </summary>
		private PropertyDescriptorCollection tunedProperties;
		/// <summary>
		/// Holds a bare placeholder object until it is set from the constructor argument or from
		/// the grid's PanelSettings on mouse-down.
		/// </summary>
		private Object settings;

		/// <summary>
		/// List of names of properties, that was changed.
		/// </summary>
		List<String> tunedPropertiesNames;

		/// <summary>
		/// List of new values of properties, that was changed.
		/// </summary>
		List<Object> tunedPropertiesValues;
		#endregion

		#region public functions
		/// <summary>
		/// Initializes all components in the RiaDraggablePanel.xaml file.
		/// </summary>
		public rsDraggablePanel(Object ASettings)
		{
			activeProperties = new Dictionary<string, bool>();
			settings = new object();
			tunedPropertiesNames = new List<string>();
			tunedPropertiesValues = new List<Object>();

			InitializeComponent();

			// From here activeProperties is whatever GridControlsProperties returns. Indexer
			// assignment adds missing keys and overwrites existing ones, so all six keys below end
			// up present and true.
			activeProperties = TuneGridUserControl.GridControlsProperties;

			activeProperties["Background"] = true;
			activeProperties["BorderBrush"] = true;
			activeProperties["BorderThickness"] = true;
			activeProperties["CornerRadius"] = true;
			activeProperties["Opacity"] = true;
			activeProperties["Visibility"] = true;


			// Any key already true in the returned dictionary is listed too, not just the six, and
			// dictionary enumeration order sets the list order. For example, Opacity becomes
			// ParentPanelOpacity.
			foreach (var item in activeProperties)
			{
				if (item.Value)
					tunedPropertiesNames.Add("ParentPanel" + item.Key);
			}

			// Both keys were just set to true, so IndexOf finds them rather than returning -1.
			// ParentPanelCornerRadius is replaced in place by ParentPanelGridCornerRadius and
			// keeps its position.
			tunedPropertiesNames[tunedPropertiesNames.IndexOf("ParentPanelCornerRadius")] = "ParentPanelGridCornerRadius";
			tunedPropertiesNames[tunedPropertiesNames.IndexOf("ParentPanelBorderThickness")] = "ParentPanelGridBorderThickness";


			settings = ASettings;
			// Caches the property descriptors of ASettings, so TunedProperties is filled before
			// any mouse-down.
			tunedProperties = TypeDescriptor.GetProperties(ASettings);
		}


		/// <summary>
		/// Initializes all components in the RiaDraggablePanel.xaml file.
		/// </summary>
		public rsDraggablePanel()
		{
			// Same setup as the settings constructor, but settings stays a bare object and
			// tunedProperties stays null until UserControl_MouseDown fills them.
			activeProperties = new Dictionary<string, bool>();
			settings = new object();
			tunedPropertiesNames = new List<string>();
			tunedPropertiesValues = new List<Object>();

			InitializeComponent();

			activeProperties = TuneGridUserControl.GridControlsProperties;

			activeProperties["Background"] = true;
			activeProperties["BorderBrush"] = true;
			activeProperties["BorderThickness"] = true;
			activeProperties["CornerRadius"] = true;
			activeProperties["Opacity"] = true;
			activeProperties["Visibility"] = true;

			foreach (var item in activeProperties)
			{
				if (item.Value)
					tunedPropertiesNames.Add("ParentPanel" + item.Key);
			}

			tunedPropertiesNames[tunedPropertiesNames.IndexOf("ParentPanelCornerRadius")] = "ParentPanelGridCornerRadius";
			tunedPropertiesNames[tunedPropertiesNames.IndexOf("ParentPanelBorderThickness")] = "ParentPanelGridBorderThickness";

		}


		/// <summary>
		/// Initializes all components in the RiaDraggablePanel.xaml file.
		/// </summary>
		/// <param name="titleText">The title shown in the panel.</param>
		public rsDraggablePanel(String titleText)
		{
			activeProperties = new Dictionary<string, bool>();
			tunedPropertiesNames = new List<string>();
			tunedPropertiesValues = new List<Object>();
			settings = new object();

			InitializeComponent();

			// Shows the caller's text in the title block; the remaining setup matches the
			// parameterless constructor.
			tbTitle.Text = titleText;

			activeProperties = TuneGridUserControl.GridControlsProperties;

			activeProperties["Background"] = true;
			activeProperties["BorderBrush"] = true;
			activeProperties["BorderThickness"] = true;
			activeProperties["CornerRadius"] = true;
			activeProperties["Opacity"] = true;
			activeProperties["Visibility"] = true;

			foreach (var item in activeProperties)
			{
				if (item.Value)
					tunedPropertiesNames.Add("ParentPanel" + item.Key);
			}

			tunedPropertiesNames[tunedPropertiesNames.IndexOf("ParentPanelCornerRadius")] = "ParentPanelGridCornerRadius";
			tunedPropertiesNames[tunedPropertiesNames.IndexOf("ParentPanelBorderThickness")] = "ParentPanelGridBorderThickness";

		}
		#endregion

		#region private functions

		private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
		{

			// The form is given this control, the parent form found by GetParentForm, and a
			// caption string.
			rsEditGradientForm Form = new rsEditGradientForm(this, TuneGridUserControl.GetParentForm(this),"RiaPanel Settings");

			// Each click starts with an empty value list and re-reads the grid's current
			// PanelSettings, so a replacement made by ResetSettings is what gets edited. The cast
			// throws InvalidCastException if FGrid is not a RiaOLAPControl.
			tunedPropertiesValues.Clear();
			tunedProperties = TypeDescriptor.GetProperties(((SydeMex.CyriTia.Web.Forms.RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).PanelSettings);
			settings = ((SydeMex.CyriTia.Web.Forms.RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).PanelSettings;

			// Enables the font group and the border brush, foreground, font size, style and weight
			// panels before the form is shown.
			Form.grBoxFont.Visible = true;
			Form.panelBorderBrush.Visible = true;
			Form.panelForeground.Visible = true;
			Form.panelFontSize.Visible = true;
			Form.panelFontStyle.Visible = true;
			Form.panelFontWeight.Visible = true;

			Form.ShowDialog();
			// Marks the routed mouse event handled, so parent elements do not process the same
			// click.
			e.Handled = true;
		}

		#endregion

		#region Public functions

		public override String ToString()
		{
			return "The control with draggable panel.";
		}

		#endregion

		#region IGridControl Members

		/// <summary>
		/// List of active properties.
		/// </summary>
		/// <value><see cref="activeProperties"/></value>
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

		/// <summary>
		/// Collection of tuned properties. 
		/// </summary>
		/// <value><see cref="tunedProperties"/></value>
		public System.ComponentModel.PropertyDescriptorCollection TunedProperties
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
		/// <summary>
		/// The object whose properties TunedProperties describes; it is reassigned on every
		/// mouse-down.
		/// </summary>
		public Object Settings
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

		/// <summary>
		/// List of names of properties, that was changed.
		/// </summary>
		/// <value><see cref="tunedPropertiesNames"/></value>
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

		/// <summary>
		/// List of new values of properties, that was changed.
		/// </summary>
		/// <value><see cref="tunedPropertiesValues"/></value>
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

		/// <summary>
		/// Only the grid's PanelSettings is replaced. The settings and tunedProperties fields keep
		/// pointing at the previous object until the next mouse-down re-reads it.
		/// </summary>
		public void ResetSettings()
		{
			((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).PanelSettings = new RiaPanelSettings();
		}
		#endregion
	}
}
