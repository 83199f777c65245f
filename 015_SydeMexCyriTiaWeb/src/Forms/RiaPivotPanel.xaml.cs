/*
 * A user control that, when clicked, opens an edit form for the enclosing grid's pivot panel
 * settings. Each constructor takes the flag dictionary from
 * TuneGridUserControl.GridControlsProperties, sets six appearance keys to true and lists every
 * true key in tunedPropertiesNames without any prefix. On mouse-down the grid's PivotPanelSettings
 * becomes settings and its descriptors become tunedProperties. tunedPropertiesValues is cleared
 * before the form is shown. ResetSettings replaces the grid's PivotPanelSettings with a new
 * PivotPanelSettings instance.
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
	/// Implements the rsPivotPanel view and its behavior.
	/// </summary>
	public partial class rsPivotPanel : UserControl, IGridControl
	{

		#region private variable declarations

		/// <summary>
		/// After construction this is the dictionary returned by GridControlsProperties, with six
		/// keys forced to true.
		/// </summary>
		private Dictionary<String, bool> activeProperties;
		/// <summary>
		/// Descriptors of the settings object; null after the parameterless and content-text
		/// constructors until the first mouse-down.
		/// </summary>
		private PropertyDescriptorCollection tunedProperties;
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
		/// Initializes all components in the RiaPivotPanel.xaml file.
		/// </summary>
		public rsPivotPanel(Object ASettings)
		{
			activeProperties = new Dictionary<string, bool>();
			settings = new object();
			tunedPropertiesNames = new List<string>();
			tunedPropertiesValues = new List<Object>();

			InitializeComponent();

			// Indexer assignment adds missing keys and overwrites existing ones, so all six keys
			// below are present and true whatever GridControlsProperties held.
			activeProperties = TuneGridUserControl.GridControlsProperties;

			activeProperties["Background"] = true;
			activeProperties["BorderBrush"] = true;
			activeProperties["BorderThickness"] = true;
			activeProperties["CornerRadius"] = true;
			activeProperties["Opacity"] = true;
			activeProperties["Visibility"] = true;

			// Names go in unprefixed, so Opacity stays Opacity. Any other key already true is
			// listed too, in the dictionary's enumeration order.
			foreach (var item in activeProperties)
			{
				if (item.Value)
					tunedPropertiesNames.Add(item.Key);
			}

			// Renamed in place: CornerRadius becomes GridCornerRadius and BorderThickness becomes
			// GridBorderThickness. Both were just set to true, so IndexOf does not return -1 here.
			tunedPropertiesNames[tunedPropertiesNames.IndexOf("CornerRadius")] = "GridCornerRadius";
			tunedPropertiesNames[tunedPropertiesNames.IndexOf("BorderThickness")] = "GridBorderThickness";

			// Unlike the other two constructors, this one fills settings and tunedProperties
			// immediately from the argument.
			settings = ASettings;
			tunedProperties = TypeDescriptor.GetProperties(ASettings);


		}

		/// <summary>
		/// Initializes all components in the RiaPivotPanel.xaml file.
		/// </summary>
		public rsPivotPanel()
		{
			// tunedProperties stays null and settings stays a bare object until the first
			// mouse-down.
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
					tunedPropertiesNames.Add(item.Key);
			}

			tunedPropertiesNames[tunedPropertiesNames.IndexOf("CornerRadius")] = "GridCornerRadius";
			tunedPropertiesNames[tunedPropertiesNames.IndexOf("BorderThickness")] = "GridBorderThickness";


		}


		/// <summary>
		/// Initializes all components in the RiaPivotPanel.xaml file.
		/// </summary>
		/// <param name="contentText">The text shown in the panel.</param>
		public rsPivotPanel(String contentText)
		{
			activeProperties = new Dictionary<string, bool>();
			tunedPropertiesNames = new List<string>();
			tunedPropertiesValues = new List<Object>();
			settings = new object();

			InitializeComponent();
			// Puts the caller's text in the content text block; the remaining setup matches the
			// parameterless constructor.
			tbContent.Text = contentText;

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
					tunedPropertiesNames.Add(item.Key);
			}

			tunedPropertiesNames[tunedPropertiesNames.IndexOf("CornerRadius")] = "GridCornerRadius";
			tunedPropertiesNames[tunedPropertiesNames.IndexOf("BorderThickness")] = "GridBorderThickness";

		}
		#endregion

		private void Border_MouseEnter(object sender, MouseEventArgs e)
		{

		}

		#region private functions

		private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
		{

			// The form receives this control, the parent form found by GetParentForm, and a
			// caption string.
			rsEditGradientForm Form = new rsEditGradientForm(this, TuneGridUserControl.GetParentForm(this), "Pivot Panel Settings");

			// Each click re-reads the grid's current PivotPanelSettings, so a replacement made by
			// ResetSettings is what gets edited. The cast throws InvalidCastException if FGrid is
			// not a RiaOLAPControl.
			tunedPropertiesValues.Clear();
			tunedProperties = TypeDescriptor.GetProperties(((SydeMex.CyriTia.Web.Forms.RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).PivotPanelSettings);
			settings = ((SydeMex.CyriTia.Web.Forms.RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).PivotPanelSettings;

			// Enables the font group and the border brush, foreground, font size, style and weight
			// panels before showing the form.
			Form.grBoxFont.Visible = true;
			Form.panelBorderBrush.Visible = true;
			Form.panelForeground.Visible = true;
			Form.panelFontSize.Visible = true;
			Form.panelFontStyle.Visible = true;
			Form.panelFontWeight.Visible = true;

			Form.ShowDialog();
			// Stops the routed mouse event from reaching parent elements.
			e.Handled = true;
		}

		#endregion

		#region Public functions

		public override String ToString()
		{
			return "The control with pivot panel.";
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
		/// The object described by TunedProperties; it is reassigned on every mouse-down.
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
		/// Only the grid's PivotPanelSettings is replaced. The settings and tunedProperties fields
		/// keep the old object until the next click re-reads it.
		/// </summary>
		public void ResetSettings()
		{
			((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).PivotPanelSettings = new PivotPanelSettings();
		}
		#endregion
	}
}
