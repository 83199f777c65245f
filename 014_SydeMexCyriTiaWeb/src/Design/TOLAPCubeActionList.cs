/*
 * Supplies the design-time action menu for a TOLAPCube component. The designer lists three entries
 * whose method names resolve to the public methods below. One refreshes the designer's schema and
 * opens the cube editor; the other two pass a fixed web address to the operating system shell.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using SydeMex.CyriTia.Web;
namespace SydeMex.CyriTia.Web.Design
{
	class TOLAPCubeActionList : DesignerActionList
	{
		internal TOLAPCube fCube;
		TOLAPCubeDesigner _designer;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TOLAPCubeActionList(TOLAPCubeDesigner designer, IComponent component) : base(component)
		{
			_designer = designer;
			// The as-cast leaves fCube null when the component is not a TOLAPCube.
			this.fCube = component as TOLAPCube;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override DesignerActionItemCollection GetSortedActionItems()
		{
			// Each name string must exactly match a public method here, because the entries are
			// bound to methods by name.
			return new DesignerActionItemCollection() {
				new System.ComponentModel.Design.DesignerActionMethodItem(this, "InvokeEditCubeDialog", "Edit cube structure..."),
				new System.ComponentModel.Design.DesignerActionMethodItem(this, "GettingStarted", "Getting started..."),
				new System.ComponentModel.Design.DesignerActionMethodItem(this, "OptimizationTips", "How to make the cube work faster?...")};
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void InvokeEditCubeDialog()
		{
			// The schema is filled before the editor opens, and the designer refreshes only when
			// the editor returns true.
			_designer.FillSchema();
			if (TCubeEditor.Editor(fCube))
				_designer.Update();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void GettingStarted()
		{
			Process.Start("http://www.vendor.example/support/redirect.aspx?way=6");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void OptimizationTips()
		{
			Process.Start("http://www.vendor.example/support/redirect.aspx?way=7");
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private PropertyDescriptor GetPropertyByName(String propName)
		{
			PropertyDescriptor prop;
			prop = TypeDescriptor.GetProperties(fCube)[propName];
			if (null == prop)
				throw new ArgumentException("Matching TOLAPCube property not found!", propName);
			else
				return prop;
		}
	}
}
