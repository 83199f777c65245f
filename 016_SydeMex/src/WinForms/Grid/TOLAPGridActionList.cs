/*
 * Supplies the grid's smart-tag panel entries at design time: a settings dialog, the Cube
 * property, and two help pages opened with the default handler. Property setters go through the
 * component's PropertyDescriptor instead of assigning directly, so the designer sees each change
 * as an ordinary property edit. Each setter returns early when the new value equals the current
 * one.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using SydeMex.Common;
using System.Diagnostics;
using SydeMex.WinForms.Design;
using System.Drawing.Design;
using System.Reflection;


#endregion

namespace SydeMex.WinForms.Grid
{
    internal class TOLAPGridActionList : DesignerActionList
    {
        internal TOLAPControlGeneral fGrid;

        public TOLAPGridActionList(IComponent component)
            : base(component)
        {
            // Becomes null when the component is not a TOLAPControlGeneral, and the members that
            // use it dereference it without a check.
            fGrid = component as TOLAPControlGeneral;
        }

        public override DesignerActionItemCollection GetSortedActionItems()
        {
            DesignerActionItemCollection items = new DesignerActionItemCollection();
            // The method and property items name members of this class by string, so renaming one
            // breaks the panel without a compile error.
            items.Add(new DesignerActionMethodItem(this, "InvokeNodesDialog", "Change visual settings"));
            items.Add(new DesignerActionPropertyItem("Cube", "Change Cube"));
            items.Add(new DesignerActionMethodItem(this, "Localization", "CyriTia localization..."));
            items.Add(new DesignerActionMethodItem(this, "GettingStarted", "Getting started..."));

            return items;
        }

        public void Localization()
        {
            Process.Start("http://www.vendor.example/localization/");
        }

        public void GettingStarted()
        {
            Process.Start("http://www.vendor.example/support/gettingstarted_win.aspx");
        }

        public void InvokeNodesDialog()
        {
            // Wrapping the dialog in changing and changed notifications lets the designer record
            // the edit and mark the form modified; both calls are skipped when the service is
            // absent.
            IComponentChangeService changeService = GetService(typeof(IComponentChangeService)) as IComponentChangeService;
            if (changeService != null)
                changeService.OnComponentChanging(fGrid, null);
            fGrid.ShowSettingDialog();
            if (changeService != null)
                changeService.OnComponentChanged(fGrid, null, null, null);
        }

        private PropertyDescriptor GetPropertyByName(String propName)
        {
            // Throws ArgumentException instead of returning null, so a misspelled property name
            // fails immediately.
            PropertyDescriptor prop = TypeDescriptor.GetProperties(fGrid)[propName];
            if (null == prop)
                throw new ArgumentException("Matching " + fGrid.GetType().Name + " property not found!", propName);
            else
                return prop;
        }

        public TCyriTia Cube
        {
            get { return fGrid.Cube; }
            set
            {
                if (value == fGrid.Cube)
                    return;

                // Setting through the descriptor rather than the grid property raises the
                // designer's change notifications, and Refresh then repaints the control.
                GetPropertyByName("Cube").SetValue(fGrid, value);
                fGrid.Refresh();
            }
        }

        [System.ComponentModel.Editor(typeof(GridSettingsEditor), typeof(UITypeEditor))]
        public TOLAPGridBaseSettings GridSettings
        {
            get
            {
                return OLAPToVM_AxisConverter.GetOLAPGridSettingsChart(fGrid);
            }
            set
            {
                // Compares against the value the converter supplies, while the write goes to the
                // grid's OLAPGridSettings property.
                if (value == GridSettings)
                    return;
                GetPropertyByName("OLAPGridSettings").SetValue(fGrid, value);
            }
        }

        [System.ComponentModel.Editor(typeof(OLAPPanelEditor), typeof(UITypeEditor))]
        public TOLAPPanelSettings OLAPPanelSettings
        {
            get
            {
                return fGrid.OLAPPanelSettings;
            }
            set
            {
                if (value == fGrid.OLAPPanelSettings)
                    return;
                GetPropertyByName("OLAPPanelSettings").SetValue(fGrid, value);
            }
        }
    }
}
