/*
 * Edits the find panel's gradient, backed by the parent OLAP control's CubeStructureTreeSettings.
 * Both constructors flag PanelArea and add the single name Gradients_FindPanelArea. A mouse press
 * empties TunedPropertiesValues and loads those settings into Settings and TunedProperties. It
 * then hides the editor's lblParser label and opens rsEditGradientForm, and ResetSettings puts a
 * new CubeStructureTreeSettings on the parent.
 */
namespace SydeMex.CyriTia.Web.Forms
{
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

	public partial class rsFindPanel : UserControl,IGridControl
	{
		private Dictionary<string, bool> activeProperties = new Dictionary<string, bool>();
		private PropertyDescriptorCollection tunedProperties;
		object settings = new object();
		List<string> tunedPropertiesNames = new List<string>();
		List<object> tunedPropertiesValues = new List<object>();

		/// <summary>
		/// ASettings is used as Settings as given, and its descriptors are read at once, so both
		/// exist before any mouse press.
		/// </summary>
		public rsFindPanel(object ASettings)
		{
			InitializeComponent();

            activeProperties = TuneGridUserControl.GridControlsProperties;
			// The flag key PanelArea and the edited name Gradients_FindPanelArea differ, so the
			// name list is written out directly rather than built from the flags.
			activeProperties["PanelArea"] = true;

			tunedPropertiesNames.Add("Gradients_FindPanelArea");

            this.settings = ASettings;
            this.tunedProperties = TypeDescriptor.GetProperties(ASettings);
		}

		/// <summary>
		/// Settings stays a bare object and TunedProperties null until a mouse press loads them.
		/// </summary>
		public rsFindPanel()
		{
			InitializeComponent();

			activeProperties = TuneGridUserControl.GridControlsProperties;
            activeProperties["PanelArea"] = true;

			tunedPropertiesNames.Add("Gradients_FindPanelArea");
		}
			
		private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
		{
			rsEditGradientForm TunedGridForm = new rsEditGradientForm(this, TuneGridUserControl.GetParentForm(this), "Gradients");
			tunedPropertiesValues.Clear();

            // Values come from CubeStructureTreeSettings, not FilterGridSettings; the cast throws
            // if FGrid is not a RiaOLAPControl.
            tunedProperties = TypeDescriptor.GetProperties(((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).CubeStructureTreeSettings);
            settings = ((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).CubeStructureTreeSettings;

            // The parser label is hidden, and the value list is emptied again so it is empty when
            // the dialog opens.
            TunedGridForm.lblParser.Visible = false;
			tunedPropertiesValues.Clear();
			TunedGridForm.ShowDialog();
		}
			
		/// <summary>
		/// Returns a fixed label that does not depend on any state.
		/// </summary>
		public override string ToString()
		{
			return "FindPanel";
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
		/// The parent gets a new CubeStructureTreeSettings, while Settings and TunedProperties here
		/// keep the previous value until the next mouse press.
		/// </summary>
		public void ResetSettings()
		{
            ((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).CubeStructureTreeSettings = new CubeStructureTreeSettings();
		}

		#endregion
	}
}
