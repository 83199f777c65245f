/*
 * Exposes the filter grid's date-field and measure cell areas for gradient editing. Both
 * constructors flag those two areas and add their "Gradients_" property names. A mouse press
 * clears TunedPropertiesValues and loads the parent OLAP control's FilterGridSettings into
 * Settings and TunedProperties. It then opens rsEditGradientForm with the border brush panel
 * shown, and ResetSettings replaces that FilterGridSettings with a new instance.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Reflection;
using System.Dynamic;
using System.ComponentModel;

namespace SydeMex.CyriTia.Web.Forms
{
	public partial class rsFilterGridCell : UserControl,IGridControl
	{
		private Dictionary<string, bool> activeProperties = new Dictionary<string, bool>();
		private PropertyDescriptorCollection tunedProperties;
		object settings = new object();
		List<string> tunedPropertiesNames = new List<string>();
		List<object> tunedPropertiesValues = new List<object>();

		/// <summary>
		/// ASettings is used as Settings as given, and its descriptors are read at once, so both
		/// are ready before any mouse press.
		/// </summary>
		public rsFilterGridCell(object ASettings)
		{
			InitializeComponent();

			activeProperties = TuneGridUserControl.GridControlsProperties;
			activeProperties["FieldDateCellArea"] = true;
			activeProperties["MeasureCellArea"] = true;

			// The names are added directly, not built from the flags, so the list holds only these
			// two even when other keys in the dictionary are true.
			tunedPropertiesNames.Add("Gradients_FieldDateCellArea");
			tunedPropertiesNames.Add("Gradients_MeasureCellArea");

			this.settings = ASettings;
			this.tunedProperties = TypeDescriptor.GetProperties(ASettings);
		}

		/// <summary>
		/// Settings stays a bare object and TunedProperties null until a mouse press loads them.
		/// </summary>
		public rsFilterGridCell()
		{
			InitializeComponent();

			activeProperties = TuneGridUserControl.GridControlsProperties;
			activeProperties["FieldDateCellArea"] = true;
			activeProperties["MeasureCellArea"] = true;

			tunedPropertiesNames.Add("Gradients_FieldDateCellArea");
			tunedPropertiesNames.Add("Gradients_MeasureCellArea");
		}

		private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
		{
			rsEditGradientForm TunedGridForm = new rsEditGradientForm(this, TuneGridUserControl.GetParentForm(this), "Gradients");
			// Values left from an earlier opening are dropped, so the list is empty each time the
			// dialog is set up.
			tunedPropertiesValues.Clear();

			// The cast throws if the parent's FGrid is not a RiaOLAPControl.
			tunedProperties = TypeDescriptor.GetProperties(((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).FilterGridSettings);
			settings = ((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).FilterGridSettings;

			// Only the border brush panel is made visible here, unlike the filter grid control,
			// which also shows the font panels.
			TunedGridForm.panelBorderBrush.Visible = true;
			TunedGridForm.ShowDialog();
		}
			
		/// <summary>
		/// Returns a fixed label that does not depend on any state.
		/// </summary>
		public override string ToString()
		{
			return "FilterGridCell";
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

		/// <summary>
		/// The parent gets a new FilterGridSettings, while Settings and TunedProperties here keep
		/// the previous value until the next mouse press.
		/// </summary>
		public void ResetSettings()
		{
			((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).FilterGridSettings = new FilterGridSettings();
		}

		#endregion
	}
}
