/*
 * Supplies the designer smart-tag panel for the OLAP grid: a settings dialog entry, a Cube
 * property editor and two help links. Method items are bound by name, so the strings in
 * GetSortedActionItems must match the public method names. Property setters write through the
 * grid's PropertyDescriptor rather than assigning directly, so the designer sees a normal property
 * change.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using System.Diagnostics;
using System.Drawing.Design;
using SydeMex.WinForms.Design;


namespace SydeMex.WinForms.Grid {
    internal class TOLAPGridActionList : DesignerActionList {
        internal TOLAPGrid fGrid;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOLAPGridActionList(IComponent component)
            : base(component) {
            // The as cast gives null for a component that is not a TOLAPGrid.
            fGrid = component as TOLAPGrid;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override DesignerActionItemCollection GetSortedActionItems() {
            // The order here is the order shown in the panel, and the Cube entry resolves against
            // this class's Cube property.
            return new DesignerActionItemCollection()   
            {   
                new DesignerActionMethodItem(this, "InvokeNodesDialog", "Change visual settings"),  
                new DesignerActionPropertyItem("Cube", "Change Cube"),
                new DesignerActionMethodItem(this, "Localization", "CyriTia localization..."),
                new DesignerActionMethodItem(this, "GettingStarted", "Getting started...")
            };
            
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Localization() {
            // Opens the address with the shell's default handler.
            Process.Start("http://www.vendor.example/localization/CubeNet.aspx?platform=win");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void GettingStarted() {
            Process.Start("http://www.vendor.example/support/gettingstarted_win.aspx");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void InvokeNodesDialog() {
            fGrid.ShowSettingDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private PropertyDescriptor GetPropertyByName(String propName) {
            PropertyDescriptor prop;
            // Looks the name up on the grid, not on this list. It throws ArgumentException, with
            // the name as the parameter, when the grid has no such property.
            prop = TypeDescriptor.GetProperties(fGrid)[propName];
            if (null == prop)
                throw new ArgumentException("Matching TOLAPGrid property not found!", propName);
            else
                return prop;
        }

        public TCyriTia Cube {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                 return fGrid.Cube;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // The same instance returns early. Otherwise the value goes through the
                // descriptor, and the grid is refreshed to show the new cube.
                if (value == fGrid.Cube)
                    return;
                GetPropertyByName("Cube").SetValue(fGrid, value);
                fGrid.Refresh();
            }
        }

        
        [Editor(typeof(GridSettingsEditor), typeof(UITypeEditor))]
        public TOLAPGridSettings GridSettings {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return fGrid.OLAPGridSettings;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // Unlike Cube, no Refresh follows; the settings object is only replaced through
                // its descriptor.
                if (value == fGrid.OLAPGridSettings)
                    return;
                GetPropertyByName("OLAPGridSettings").SetValue(fGrid, value);

            }
        }
        
        [Editor(typeof(OLAPPanelEditor), typeof(UITypeEditor))]
        public TOLAPPanelSettings OLAPPanelSettings {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return fGrid.OLAPPanelSettings;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (value == fGrid.OLAPPanelSettings)
                    return;
                GetPropertyByName("OLAPPanelSettings").SetValue(fGrid, value);
            }
        }
        
    }
}
