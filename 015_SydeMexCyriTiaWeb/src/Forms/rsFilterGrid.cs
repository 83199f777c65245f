/*
 * Lets the filter grid's gradient and font settings be edited. Each constructor marks six grid
 * areas as true in the dictionary from TuneGridUserControl.GridControlsProperties. It then builds
 * the matching "Gradients_" property names. A mouse press loads the parent OLAP control's
 * FilterGridSettings into Settings and TunedProperties, then opens rsEditGradientForm with its
 * font and border panels shown. The IGridControl properties pass this state to the editor, and
 * ResetSettings puts a new FilterGridSettings on the parent.
 */
using System;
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
	public partial class rsFilterGrid : UserControl,IGridControl
	{
		/// <summary>
		/// Area flags keyed by area name; each constructor replaces this initial dictionary with
		/// the one from TuneGridUserControl.GridControlsProperties.
		/// </summary>
		private Dictionary<string, bool> activeProperties = new Dictionary<string, bool>();
		/// <summary>
		/// Property descriptors of Settings, read through TypeDescriptor so members can be reached
		/// by name; null until the settings constructor or a mouse press fills it.
		/// </summary>
		private PropertyDescriptorCollection tunedProperties;
		object settings = new object();
		/// <summary>
		/// Names of the settings properties to edit, one for each area flagged true, formed as
		/// "Gradients_" plus the area key.
		/// </summary>
		List<string> tunedPropertiesNames = new List<string>();
		/// <summary>
		/// Never filled in this control; it is only exposed through TunedPropertiesValues.
		/// </summary>
		List<object> tunedPropertiesValues = new List<object>();

		/// <summary>
		/// ASettings becomes Settings as given, and its descriptors are read at once, so the
		/// control has both before any mouse press.
		/// </summary>
		public rsFilterGrid(object ASettings)
		{
			InitializeComponent();

			activeProperties = TuneGridUserControl.GridControlsProperties;
			activeProperties["HeaderArea"] = true;
			activeProperties["ColumnHeaderArea"] = true;
			activeProperties["ContentArea"] = true;
			activeProperties["RowHeaderArea"] = true;
			activeProperties["RightHeaderArea"] = true;
			activeProperties["GradientBorder"] = true;

			foreach (KeyValuePair<string, bool> item in activeProperties)
			{
				// Every key that is true is added, including any key already true in the
				// dictionary, so the list can hold more than these six names.
				if (item.Value)
					tunedPropertiesNames.Add("Gradients_" + item.Key);
			}
			// Both keys were just set true, so IndexOf finds them and the indexer never gets -1;
			// the rename maps an area key to a property name that is not the plain prefix form,
			// e.g. RightHeaderArea becomes Gradients_RightHeader.
			tunedPropertiesNames[tunedPropertiesNames.IndexOf("Gradients_RightHeaderArea")] = "Gradients_RightHeader";
			tunedPropertiesNames[tunedPropertiesNames.IndexOf("Gradients_GradientBorder")] = "Gradients_FilterGridBorder";

			this.settings = ASettings;
			this.tunedProperties = TypeDescriptor.GetProperties(ASettings);
		}

		/// <summary>
		/// Settings stays a bare object and TunedProperties stays null until the first mouse press
		/// loads them.
		/// </summary>
		public rsFilterGrid()
		{
			InitializeComponent();

			activeProperties = TuneGridUserControl.GridControlsProperties;
			activeProperties["HeaderArea"] = true;
			activeProperties["ColumnHeaderArea"] = true;
			activeProperties["ContentArea"] = true;
			activeProperties["RowHeaderArea"] = true;
			activeProperties["RightHeaderArea"] = true;
			activeProperties["GradientBorder"] = true;

			foreach (KeyValuePair<string, bool> item in activeProperties)
			{
				if (item.Value)
					tunedPropertiesNames.Add("Gradients_" + item.Key);
			}
			tunedPropertiesNames[tunedPropertiesNames.IndexOf("Gradients_RightHeaderArea")] = "Gradients_RightHeader";
			tunedPropertiesNames[tunedPropertiesNames.IndexOf("Gradients_GradientBorder")] = "Gradients_FilterGridBorder";
		}

		/// <summary>
		/// Same setup as the parameterless constructor, after contentText is shown in tbContent.
		/// </summary>
		public rsFilterGrid(String contentText)
		{
			InitializeComponent();
			tbContent.Text = contentText;

			activeProperties = TuneGridUserControl.GridControlsProperties;
			activeProperties["HeaderArea"] = true;
			activeProperties["ColumnHeaderArea"] = true;
			activeProperties["ContentArea"] = true;
			activeProperties["RowHeaderArea"] = true;
			activeProperties["RightHeaderArea"] = true;
			activeProperties["GradientBorder"] = true;

			foreach (KeyValuePair<string, bool> item in activeProperties)
			{
				if (item.Value)
					tunedPropertiesNames.Add("Gradients_" + item.Key);
			}
			tunedPropertiesNames[tunedPropertiesNames.IndexOf("Gradients_RightHeaderArea")] = "Gradients_RightHeader";
			tunedPropertiesNames[tunedPropertiesNames.IndexOf("Gradients_GradientBorder")] = "Gradients_FilterGridBorder";
		}

		private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
		{
			rsEditGradientForm TunedGridForm = new rsEditGradientForm(this, TuneGridUserControl.GetParentForm(this), "Gradients");
			// The explicit cast to RiaOLAPControl throws if the parent's FGrid is another type.
			tunedProperties = TypeDescriptor.GetProperties(((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).FilterGridSettings);
			// Settings and TunedProperties are read from the same FilterGridSettings property, so
			// the descriptors describe the object they are applied to.
			settings = ((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).FilterGridSettings;

			// Unlike the cell control, which shows only the border brush panel, this one also
			// shows the font, foreground, size, style and weight panels.
			TunedGridForm.grBoxFont.Visible = true;
			TunedGridForm.panelBorderBrush.Visible = true;
			TunedGridForm.panelForeground.Visible = true;
			TunedGridForm.panelFontSize.Visible = true;
			TunedGridForm.panelFontStyle.Visible = true;
			TunedGridForm.panelFontWeight.Visible = true;
			TunedGridForm.ShowDialog();
			// Marks the routed mouse event handled so it does not bubble on to handlers further up
			// the tree.
			e.Handled = true;
		}
			
		/// <summary>
		/// Returns a fixed label that does not depend on any state.
		/// </summary>
		public override string ToString()
		{
			return "FilterGrid";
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
		/// The parent gets a new FilterGridSettings, but Settings and TunedProperties here keep the
		/// previous value until the next mouse press reloads them.
		/// </summary>
		public void ResetSettings()
		{
			((RiaOLAPControl)TuneGridUserControl.GetParentForm(this).FGrid).FilterGridSettings = new FilterGridSettings();
		}

		#endregion
	}
}
