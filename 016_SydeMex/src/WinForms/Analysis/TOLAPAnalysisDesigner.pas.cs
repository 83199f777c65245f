/*
 * Gives a TOLAPAnalysis design-time behaviour in the Windows Forms designer. Initialize keeps a
 * typed reference to the component, which the other members use and which Dispose drops.
 * DoDefaultAction hit-tests the mouse against the grid's design-time help messages. A hit on a
 * link message opens that link, and a miss shows the settings dialog. The verb also shows that
 * dialog and then refreshes the smart panel, and both paths report a component change so the
 * designer records the edit. PreFilterEvents hides a fixed set of input and background events from
 * the designer's event list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.Design;
using SydeMex.Common;
using SydeMex.WinForms.Grid;
using System.Runtime.CompilerServices;
namespace SydeMex.WinForms.Analysis
{
	/// <summary>
	/// Supplies designer support for GridForm.
	/// </summary>
	internal class TOLAPAnalysisDesigner : ControlDesigner
	{
		private TOLAPAnalysis gridForm;
		private DesignerActionListCollection theActionLists;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Initialize(System.ComponentModel.IComponent component)
		{
			// Cast before base.Initialize; a component of any other type throws
			// InvalidCastException here.
			gridForm = (TOLAPAnalysis) component;
			base.Initialize(component);
		}

        #region Public Properties
        public override DesignerActionListCollection ActionLists
		{
				[MethodImpl(MethodImplOptions.NoInlining)]
                get
				{
				// Built once and cached, so repeated reads by the designer return the same
				// collection with its single action list.
				if (theActionLists == null) 
				{
					theActionLists = new DesignerActionListCollection();
					theActionLists.Add(new TOLAPGridActionList(this.Component));
				}
				return theActionLists;
			}
		}
		#endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
		{
		   // Reset actionlist and our private component reference.
		   this.gridForm = null;
           theActionLists = null;
		   base.Dispose(disposing);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void DoDefaultAction()
		{
		  if (gridForm != null) 
		  {
			  TDesignMessageData mes=null;
			  if (this.gridForm.InternalGrid == null)
				  {
				  return;
				  }
			  if(this.gridForm.InternalGridInner.DesignMessageHelp == null)
			  {
				  return;
			  }
			  // The mouse position is converted to grid client coordinates so it can be compared
			  // with the bounds of the help messages.
			  Point p = this.gridForm.InternalGrid.PointToClient(Control.MousePosition);
			  TDesignMessageHelp TheDMH = this.gridForm.InternalGridInner.DesignMessageHelp;
			  // The first message whose bounds contain the point wins and also becomes the focused
			  // link.
			  foreach (TDesignMessageData message in TheDMH)
			        {
			            if (message.Bounds.Contains(p))
						{
							mes = message;
							TheDMH.FocusedLink = message;
							break;
						}
			        }
			
			if (mes != null)
			{
				// A hit on a message that is not a link does nothing more here; the settings
				// dialog opens only when no message was hit.
				if (mes.IsLink)
				System.Diagnostics.Process.Start(mes.Link);
			}
			else
		    gridForm.ShowSettingDialog();
		    // This notification runs after either branch, including after a link was opened, so
		    // the designer marks the component as changed.
		    IComponentChangeService cs = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
		    cs.OnComponentChanged(gridForm, null, null, null);
		  }
		}

        #region Public Properties
        public override DesignerVerbCollection Verbs
		{
				[MethodImpl(MethodImplOptions.NoInlining)]
                get
				{
				   // A new collection holding the single settings verb is built on every read.
				   DesignerVerbCollection dvc = new DesignerVerbCollection();
				   DesignerVerb dv = new DesignerVerb("Edit visual settings",
								new EventHandler(dv_Setting));
				   dvc.Add(dv);
				   return dvc;
			}
		}

		#endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void dv_Setting(object sender, EventArgs e)
		{
		  if (gridForm != null) 
		  {
		    gridForm.ShowSettingDialog();
		    this.RefreshSmartPanel(this.Component);
		  }
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		public void RefreshSmartPanel(IComponent component)
		{
            // Needs a sited component. It notifies the change service about the designer's own
            // component, then asks the action UI service, when present, to redraw the smart panel
            // of the given component.
            if ((component != null) && (component.Site != null))
			{
				IComponentChangeService cs = this.GetService(typeof(IComponentChangeService)) as IComponentChangeService;
			    cs.OnComponentChanged(gridForm, null, null, null);
				DesignerActionUIService service = 
					 component.Site.GetService(
					 typeof(DesignerActionUIService)) as
					 DesignerActionUIService;
				
				if (service != null) 
					service.Refresh(component);
			}

		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		protected override void PreFilterEvents (IDictionary events)
		{
		List<string> lstEv = new List<string>();
		
		// Removing these names hides them from the designer's event list; names not present are
		// skipped by the Contains check.
		lstEv.AddRange(new string[]{"BackColorChanged",
			"BackgroundImageChanged",
			"BackgroundImageLayoutChanged",
			"KeyDown",
			"KeyPress",
			"KeyUp","Click",
			"MouseClick",
			"MouseDown",
			"MouseMove",
			"MouseUp"});

	       foreach (string s in lstEv)
		     {
		     	if (events.Contains(s))
					events.Remove(s);
		     }

		base.PreFilterEvents (events);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void PreFilterProperties(IDictionary properties)
		{
		base.PreFilterProperties (properties);
		}
	   
   }
}
