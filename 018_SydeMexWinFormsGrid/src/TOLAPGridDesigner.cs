/*
 * Design-time support for the OLAP grid control: it exposes the smart-tag action list, an edit
 * verb and a default action, and hides some events from the designer. Initialize captures the grid
 * reference used by DoDefaultAction and the verb handler. Dispose clears it, after which both of
 * them do nothing. Changes made through the settings dialog are reported to
 * IComponentChangeService so the designer registers the edit.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Grid {
    internal  class TOLAPGridDesigner : ControlDesigner {

        private TOLAPGrid fGrid;
        private DesignerActionListCollection actionLists;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Initialize(IComponent component) {

            // The cast throws for any component other than a TOLAPGrid.
            fGrid = (TOLAPGrid)component;
            base.Initialize(component);
        }
        
        public override DesignerActionListCollection ActionLists {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // The list is created once and cached; its single action list wraps this
                // designer's component.
                if (actionLists == null) {
                    actionLists = new DesignerActionListCollection();
                    actionLists.Add(new TOLAPGridActionList(this.Component));
                }
                return actionLists;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing) {

            // Clean up the reference and pointer to maintain everything correctly.
            fGrid = null;
            actionLists = null;


            // Call the base Dispose to do the rest of the cleanup.
            base.Dispose(disposing);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DoDefaultAction() {

            if (fGrid != null)
            {
                // Without an inner grid or design help messages there is nothing to hit-test, so
                // the action does nothing, not even open the dialog.
                if (fGrid.InternalGrid == null)
                    return;
                if (fGrid.InternalGridInner.DesignMessageHelp == null)
                    return;


                TDesignMessageData item = null;
                // The screen mouse position is converted to the inner grid's client coordinates,
                // which is the space the message Bounds are tested in.
                Point FLocation = fGrid.InternalGrid.PointToClient(Control.MousePosition);

                TDesignMessageHelp DMH = fGrid.InternalGridInner.DesignMessageHelp;
                foreach (TDesignMessageData tDMD in DMH)
                {
                    // The first message containing the point wins and becomes the focused link.
                    if (tDMD.Bounds.Contains(FLocation))
                    {
                        item = tDMD;
                        DMH.FocusedLink = tDMD;
                        break;
                    }
                }
                if (item != null)
                {
                    // A hit on a non-link message only changes focus, and a miss opens the
                    // settings dialog. Either way, the change service is then told the grid
                    // changed.
                    if (item.IsLink)
                    {
                        Process.Start(item.Link);
                    }
                }
                else
                    fGrid.ShowSettingDialog();

                (GetService(typeof(IComponentChangeService)) as IComponentChangeService).OnComponentChanged(
                    fGrid, null, null, null);


            }
        }
       
        
        public override DesignerVerbCollection Verbs {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // A new collection with one verb is built on every read; its handler opens the
                // settings dialog.
                DesignerVerbCollection Verbs = new DesignerVerbCollection();
                DesignerVerb dv = new DesignerVerb("Edit visual settings", new EventHandler(ShowComponentName));
                Verbs.Add(dv);
                return Verbs;
            }
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowComponentName(object sender, EventArgs e) {
            if (fGrid != null)
            {
                fGrid.ShowSettingDialog();
                // After the dialog closes, the smart panel is refreshed so it shows the new
                // settings.
                RefreshSmartPanel(this.Component);
            }
        }
		
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshSmartPanel(IComponent component) {
            // Without a site there are no designer services, so nothing is reported or refreshed.
            if (component == null || component.Site == null)
                return;
            (GetService(typeof(IComponentChangeService)) as IComponentChangeService).OnComponentChanged(
                fGrid, null, null, null);
            // The panel refresh is skipped when the site offers no DesignerActionUIService.
            DesignerActionUIService S = component.Site.GetService(typeof(DesignerActionUIService)) as DesignerActionUIService;
            if (S != null)
                S.Refresh(component);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void PreFilterEvents(IDictionary events) {
            List<string> myArray=new List<string>();
            // These events are removed from the designer's event list before base filtering runs,
            // so they are not offered in the Properties window.
            myArray.AddRange(new string[] {
                "BackColorChanged",
                "BackgroundImageChanged",
                "BackgroundImageLayoutChanged",
                "KeyDown",
                "KeyPress",
                "KeyUp",
                "Click",
                "MouseClick",
                "MouseDown",
                "MouseMove",
                "MouseUp"
            });

            foreach (string s in myArray) {
                if (events.Contains(s))
                    events.Remove(s);
            }
            base.PreFilterEvents(events);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void PreFilterProperties(IDictionary properties) {
           base.PreFilterProperties(properties);
        }

    }

}
