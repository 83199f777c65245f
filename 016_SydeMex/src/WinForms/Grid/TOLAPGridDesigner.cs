/*
 * Design-time behaviour for the grid control. It gives the smart-tag panel one
 * TOLAPGridActionList, adds an "Edit visual settings" verb, and hides a set of input and
 * appearance events. A double-click is matched against the hint messages the inner grid last
 * painted: a hit on a linked message opens its link, a hit on a plain message only focuses it, and
 * a miss opens the settings dialog. Once the inner grid and its message list are found, the
 * double-click raises a component-changed notification whatever it hit. The verb's settings edit
 * raises the same notification and refreshes the smart-tag panel so it shows the new values.
 */
#region Using directives
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Drawing;
using System.Windows.Forms.Design;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
#endregion

namespace SydeMex.WinForms.Grid
{
    internal class TOLAPGridDesigner : ControlDesigner
    {
        private TOLAPControlGeneral fGrid;
        private DesignerActionListCollection fActionLists;
        public override void Initialize(IComponent component)
        {
            fGrid = (TOLAPControlGeneral)component;
            base.Initialize(component);
        }

        public override DesignerActionListCollection ActionLists
        {
            get
            {
                // Created on first access and then reused, so each designer keeps a single action
                // list.
                if (fActionLists == null)
                {
                    fActionLists = new DesignerActionListCollection();
                    fActionLists.Add(new TOLAPGridActionList(this.Component));
                }
                return fActionLists;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Cleared before the base dispose so that later calls such as DoDefaultAction find
            // fGrid null and do nothing.
            fGrid = null;
            fActionLists = null;

            base.Dispose(disposing);
        }

        public override void DoDefaultAction()
        {
            if (fGrid != null)
            {
                TDesignMessageData link = null;
                TInternalGrid Grid = OLAPToVM_AxisConverter.GetSliceGrid(fGrid);
                if (Grid == null)
                    return;
                if (Grid.DesignMessageHelp == null)
                    return;

                // Bounds are compared in the inner grid's client coordinates, so the screen mouse
                // position is converted first.
                Point p = Grid.PointToClient(Control.MousePosition);
                TDesignMessageHelp DesignMessageHelp = Grid.DesignMessageHelp;
                // The first message whose Bounds contains the point wins and is stored as
                // FocusedLink.
                foreach (TDesignMessageData d in DesignMessageHelp)
                {
                    if (d.Bounds.Contains(p))
                    {
                        link = d;
                        DesignMessageHelp.FocusedLink = d;
                        break;
                    }
                }
                if (link != null)
                {
                    if (link.IsLink)
                        Process.Start(link.Link);
                }
                else
                {
                    fGrid.ShowSettingDialog();
                }

                (this.GetService(typeof(IComponentChangeService)) as IComponentChangeService).OnComponentChanged(fGrid, null, null, null);
            }
        }

        public override DesignerVerbCollection Verbs
        {
            get
            {
                DesignerVerbCollection verbs = new DesignerVerbCollection();

                DesignerVerb dv = new DesignerVerb("Edit visual settings", new EventHandler(EditVisualSettings));
                verbs.Add(dv);

                return verbs;
            }
        }

        private void EditVisualSettings(object sender, EventArgs e)
        {
            if (fGrid != null)
            {
                fGrid.ShowSettingDialog();
                RefreshSmartPanel(base.Component);
            }
        }

        public void RefreshSmartPanel(IComponent component)
        {
            // An unsited component gets neither the change notification nor the panel refresh.
            if (component != null && component.Site != null)
            {
                (this.GetService(typeof(IComponentChangeService)) as IComponentChangeService).OnComponentChanged(fGrid, null, null, null);

                DesignerActionUIService uiService = component.Site.GetService(typeof(DesignerActionUIService)) as DesignerActionUIService;

                if (uiService != null)
                {
                    uiService.Refresh(component);
                }
            }
        }

        protected override void PreFilterEvents(System.Collections.IDictionary events)
        {
            List<string> eventList = new List<string>();
            eventList.AddRange(new string[] {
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

            // Each listed event is removed from the designer's event list, and names that are not
            // present are skipped.
            foreach (string evt in eventList)
            {
                if (events.Contains(evt))
                    events.Remove(evt);
            }

            base.PreFilterEvents(events); // Imports the modified list
        }

        protected override void PreFilterProperties(System.Collections.IDictionary properties)
        {
            base.PreFilterProperties(properties);
        }
    }
}
