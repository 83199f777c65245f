using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.ComponentModel.Design;
using System.Drawing.Design;
using System.Diagnostics;

namespace SydeMex.WinForms.Desktop.Design
{
	internal class TOLAPCubeActionList : DesignerActionList
	{
		internal TOLAPCube fCube;

		public TOLAPCubeActionList(IComponent component)
			: base(component)
		{
			fCube = component as TOLAPCube;
		}

		public override DesignerActionItemCollection GetSortedActionItems()
		{
			return new DesignerActionItemCollection()
			{
				new DesignerActionPropertyItem("DataSet", "Choose DataSet"),
				new DesignerActionMethodItem(this, "InvokeEditCubeDialog", "Edit cube structure..."),
				new DesignerActionMethodItem(this, "Localization", "CyriTia localization..."),
				new DesignerActionMethodItem(this, "GettingStarted", "Getting started...")
			};
		}

		public void InvokeEditCubeDialog()
		{
			fCube.ShowEditor(true);
			RefreshSmartPanel(fCube);
		}

		public void Localization()
		{
			Process.Start("http://www.vendor.example/localization/");
		}

		public void GettingStarted()
		{
			Process.Start("http://support.vendor.example/index.php?/default_import/Knowledgebase/List/Index/3/cube-winforms-desktop");
		}

		private PropertyDescriptor GetPropertyByName(string propName)
		{
			PropertyDescriptor prop = TypeDescriptor.GetProperties(fCube)[propName];
			if (prop == null)
				throw new ArgumentException("Matching TOLAPCube property not found!", propName);
			else
				return prop;
		}

		[TypeConverter(typeof(TDataSetTypeConverter))]
		[Editor(typeof(DataSetListEditor), typeof(UITypeEditor))]
		public object DataSet
		{
			get { return fCube.DataSet; }
			set
			{
				if (value == fCube.DataSet) return;
				PropertyDescriptor propDescriptor = GetPropertyByName("DataSet");
				propDescriptor.SetValue(fCube, value);
			}
		}

		public void RefreshSmartPanel(IComponent component)
		{
			if (component != null)
				if (component.Site != null)
				{
					IComponentChangeService service = component.Site.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
					if (service != null)
						service.OnComponentChanged(component, null, null, null);
				}
		}
	}
}
