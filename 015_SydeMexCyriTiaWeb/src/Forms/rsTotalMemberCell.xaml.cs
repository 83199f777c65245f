/*
 * Implements a grid cell control for a total member whose appearance properties can be tuned in an
 * editing dialog. Both non-default constructors turn the enabled keys of
 * TuneGridUserControl.GridControlsProperties into tuned names prefixed with ToString(), then
 * rename the Background and BorderBrush entries to totalCell paths under CubeGridSettings. A mouse
 * press clears earlier values, binds Settings and TunedProperties to the parent form's
 * GridSettings and opens rsEditGradientForm as a modal dialog. ResetSettings swaps that
 * GridSettings for a new default instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows;
using System.Windows.Documents;


namespace SydeMex.CyriTia.Web.Forms
{
    /// <summary>
    /// Interaction logic for TotalMemberCell.xaml
    /// </summary>
	public partial class rsTotalMemberCell : UserControl, IGridControl
	{
		/// <summary>
		/// Словарь активных свойств
		/// </summary>
		private Dictionary<string, bool> activeProperties;
		/// <summary>
		/// Коллекция настраиваемых свойств объекта
		/// </summary>
		private PropertyDescriptorCollection tunedProperties;
		/// <summary>
		/// Настройки, задаваемые при настройке тотальной ячейки
		/// </summary> 
		private object settings;
		/// <summary>
		/// Список названий настраиваемых свойств
		/// </summary>
		private List<string> tunedPropertiesNames;
		/// <summary>
		/// Список значений настраиваемых свойств
		/// </summary>
		private List<object> tunedPropertiesValues;

		/// <summary>
		/// Keeps all collections empty and tunedProperties null; the control has no tuned names
		/// until they are assigned through the properties.
		/// </summary>
		public rsTotalMemberCell()
		{
			activeProperties = new Dictionary<string, bool>();
			settings = new object();
			tunedPropertiesNames = new List<string>();
			tunedPropertiesValues = new List<object>();

			InitializeComponent();
		}

		public rsTotalMemberCell(object ASettings)
		{
			activeProperties = new Dictionary<string, bool>();
			settings = new object();
			tunedPropertiesNames = new List<string>();
			tunedPropertiesValues = new List<object>();

			InitializeComponent();

			// The dictionary from GridControlsProperties is written to directly, so the six
			// appearance keys are enabled in it and always produce names.
			activeProperties = TuneGridUserControl.GridControlsProperties;
			activeProperties["Background"] = true;
			activeProperties["BorderBrush"] = true;
			activeProperties["Foreground"] = true;
			activeProperties["FontSize"] = true;
			activeProperties["FontWeight"] = true;
			activeProperties["FontStyle"] = true;

			// Сбор идентификаторов (имён) настраиваемых свойств
			foreach (KeyValuePair<string, bool> property in activeProperties)
			{
				if (property.Value)
				{
					// For example, an enabled FontWeight key yields TotalMemberCellFontWeight.
					tunedPropertiesNames.Add(this.ToString() + property.Key);
				}
			}

			// Only Background and BorderBrush are renamed; IndexOf cannot return -1 here because
			// both keys were forced to true above.
			tunedPropertiesNames[tunedPropertiesNames.IndexOf(this.ToString() + "Background")] = "CubeGridSettings.totalCellBackground";
			tunedPropertiesNames[tunedPropertiesNames.IndexOf(this.ToString() + "BorderBrush")] = "CubeGridSettings.totalCellBorderBrush";

			settings = ASettings;
			// Descriptors come from the passed object, so TunedProperties and Settings describe
			// the same instance.
			tunedProperties = TypeDescriptor.GetProperties(ASettings);
		}

		/// <summary>
		/// Same setup as the object constructor plus the displayed text, but no settings object is
		/// attached here.
		/// </summary>
		public rsTotalMemberCell(string cellText)
		{
			activeProperties = new Dictionary<string, bool>();
			settings = new object();
			tunedPropertiesNames = new List<string>();
			tunedPropertiesValues = new List<object>();

			InitializeComponent();
			tbContent.Text = cellText;

			activeProperties = TuneGridUserControl.GridControlsProperties;
			activeProperties["Background"] = true;
			activeProperties["BorderBrush"] = true;
			activeProperties["Foreground"] = true;
			activeProperties["FontSize"] = true;
			activeProperties["FontWeight"] = true;
			activeProperties["FontStyle"] = true;

			// Сбор идентификаторов (имён) настраиваемых свойств
			foreach (KeyValuePair<string, bool> property in activeProperties)
			{
				if (property.Value)
				{
					tunedPropertiesNames.Add(this.ToString() + property.Key);
				}
			}

			tunedPropertiesNames[tunedPropertiesNames.IndexOf(this.ToString() + "Background")] = "CubeGridSettings.totalCellBackground";
			tunedPropertiesNames[tunedPropertiesNames.IndexOf(this.ToString() + "BorderBrush")] = "CubeGridSettings.totalCellBorderBrush";
		}

		#region Events

		private void Border_MouseDown(object sender, MouseButtonEventArgs e)
		{
		}

		private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
		{
			// The dialog gets this control and the parent form; the properties below are refreshed
			// only after it is constructed.
			rsEditGradientForm form = new rsEditGradientForm(this, TuneGridUserControl.GetParentForm(this), "raCube.CellTotal.Member");
			// Clearing first keeps values from a previous edit from mixing with the current one.
			this.TunedPropertiesValues.Clear();
			// Both lines read GridSettings from the parent form, so descriptors and Settings match
			// even after ResetSettings replaced it.
			this.TunedProperties = TypeDescriptor.GetProperties(TuneGridUserControl.GetParentForm(this).FGrid.GridSettings);
			this.Settings = TuneGridUserControl.GetParentForm(this).FGrid.GridSettings;
			form.grBoxFont.Visible = true;
			form.panelBorderBrush.Visible = true;
			form.panelForeground.Visible = true;
			form.panelFontSize.Visible = true;
			form.panelFontStyle.Visible = true;
			form.panelFontWeight.Visible = true;
			// The font group and the five panels are shown before the modal call, which blocks
			// until the dialog closes.
			form.ShowDialog();
		}

		#endregion

		#region Properties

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

		#region Methods

		public override string ToString()
		{
			// Prefix for every generated name, e.g. TotalMemberCellFontSize; the constructors use
			// the same call when locating names with IndexOf.
			return "TotalMemberCell";
		}
		public void ResetSettings()
		{
			// Settings and TunedProperties still point at the previous object until the next mouse
			// press rebinds them.
			TuneGridUserControl.GetParentForm(this).FGrid.GridSettings = new GridSettings();
		}

		#endregion
	}
}
