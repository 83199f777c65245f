/*
 * Implements a grid cell control for a total member whose appearance properties can be tuned in an
 * editing dialog. The object and string constructors build a list of tunable property names from
 * the enabled keys of TuneGridUserControl.GridControlsProperties, renaming Background and
 * BorderBrush to CubeGridSettings paths. A mouse press points the control at the parent form's
 * grid settings and shows rsEditGradientForm modally.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SydeMex.CyriTia.Web.Forms
{
	public partial class rsLevelCell : UserControl, IGridControl
	{
		/// <summary>
		/// Keys are appearance property names such as Background; only entries whose value is true
		/// produce a tuned name.
		/// </summary>
		private Dictionary<string, bool> activeProperties;
		private PropertyDescriptorCollection tunedProperties;
		private object settings;
		private List<string> tunedPropertiesNames;
		private List<object> tunedPropertiesValues;

		/// <summary>
		/// Leaves every list empty and tunedProperties null, so nothing is tunable until the
		/// properties are assigned.
		/// </summary>
		public rsLevelCell()
		{
			activeProperties = new Dictionary<string, bool>();
			settings = new object();
			tunedPropertiesNames = new List<string>();
			tunedPropertiesValues = new List<object>();

			InitializeComponent();
		}

		public rsLevelCell(object ASettings)
		{
			activeProperties = new Dictionary<string, bool>();
			settings = new object();
			tunedPropertiesNames = new List<string>();
			tunedPropertiesValues = new List<object>();

			InitializeComponent();

			// The six keys are set to true on the dictionary returned by GridControlsProperties,
			// so they always appear in the generated names whatever it held before.
			activeProperties = TuneGridUserControl.GridControlsProperties;
			activeProperties["Background"] = true;
			activeProperties["BorderBrush"] = true;
			activeProperties["Foreground"] = true;
			activeProperties["FontSize"] = true;
			activeProperties["FontWeight"] = true;
			activeProperties["FontStyle"] = true;

			foreach (KeyValuePair<string, bool> property in activeProperties)
			{
				if (property.Value)
				{
					// Each name is prefixed with ToString(), e.g. key FontSize gives
					// LevelCellFontSize.
					tunedPropertiesNames.Add(this.ToString() + property.Key);
				}
			}

			// IndexOf always finds this entry because Background was forced to true above;
			// LevelCellBackground becomes the settings path while the other names keep the prefix.
			tunedPropertiesNames[tunedPropertiesNames.IndexOf(this.ToString() + "Background")] = "CubeGridSettings.levelCellBackground";
			tunedPropertiesNames[tunedPropertiesNames.IndexOf(this.ToString() + "BorderBrush")] = "CubeGridSettings.levelCellBorderBrush";

			settings = ASettings;
			tunedProperties = TypeDescriptor.GetProperties(ASettings);
		}

		/// <summary>
		/// Builds the same name list as the object constructor and shows cellText, but leaves
		/// Settings a plain object and TunedProperties null until a mouse press sets them.
		/// </summary>
		public rsLevelCell(string cellText)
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

			foreach (KeyValuePair<string, bool> property in activeProperties)
			{
				if (property.Value)
				{
					tunedPropertiesNames.Add(this.ToString() + property.Key);
				}
			}

			tunedPropertiesNames[tunedPropertiesNames.IndexOf(this.ToString() + "Background")] = "CubeGridSettings.levelCellBackground";
			tunedPropertiesNames[tunedPropertiesNames.IndexOf(this.ToString() + "BorderBrush")] = "CubeGridSettings.levelCellBorderBrush";
		}

		#region Events

		private void Border_MouseDown(object sender, MouseButtonEventArgs e)
		{
		}

		private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
		{
			rsEditGradientForm form = new rsEditGradientForm(this, TuneGridUserControl.GetParentForm(this), "raCube.CellTotalArea.Level");
			// Values from an earlier edit are discarded, then Settings and TunedProperties are
			// both pointed at the parent form's current GridSettings so they describe one object.
			this.TunedPropertiesValues.Clear();
			this.TunedProperties = TypeDescriptor.GetProperties(TuneGridUserControl.GetParentForm(this).FGrid.GridSettings);
			this.Settings = TuneGridUserControl.GetParentForm(this).FGrid.GridSettings;
			form.grBoxFont.Visible = true;
			form.panelBorderBrush.Visible = true;
			form.panelForeground.Visible = true;
			form.panelFontSize.Visible = true;
			form.panelFontStyle.Visible = true;
			form.panelFontWeight.Visible = true;
			// ShowDialog returns only after the dialog closes; the font group and five panels are
			// made visible before it opens.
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

		/// <summary>
		/// Serves as the prefix of generated tuned names, e.g. LevelCellForeground.
		/// </summary>
		public override string ToString()
		{
			return "LevelCell";
		}
		/// <summary>
		/// Settings and TunedProperties here keep referring to the replaced object until the next
		/// mouse press.
		/// </summary>
		public void ResetSettings()
		{
			TuneGridUserControl.GetParentForm(this).FGrid.GridSettings = new GridSettings();
		}

		#endregion
	}
}
