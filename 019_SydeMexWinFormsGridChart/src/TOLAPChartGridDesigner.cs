/*
 * Designer for TOLAPChart. Both the default action and the "Edit TOLAPChart" verb open the chart's
 * settings dialog, then report the component as changed through IComponentChangeService so the
 * designer records the edit. The verb also refreshes the smart tag panel. PreFilterEvents removes
 * background, keyboard, click and mouse events from the chart's design-time event list.
 */
using System;
using System.Collections;

using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Drawing.Design;
using System.ComponentModel.Design;

namespace SydeMex.WinForms.GridChart
{
	internal class TOLAPChartGridDesigner : ControlDesigner
	{
		/// <summary>
		/// Cleared in Dispose, which is why every action checks it for null first.
		/// </summary>
		private TOLAPChart fChart;
		private DesignerActionListCollection actionLists;

		public override void Initialize(IComponent component)
		{
			fChart = (TOLAPChart)component;
			base.Initialize(component);
		}

		/// <summary>
		/// Created lazily and left empty, so the chart shows no smart tag actions.
		/// </summary>
		public override DesignerActionListCollection ActionLists
		{
			get
			{
				if (actionLists == null)
				{
					actionLists = new DesignerActionListCollection();
				}
				return actionLists;
			}
		}

		protected override void Dispose(bool disposing)
		{
			fChart = null;
			actionLists = null;

			base.Dispose(disposing);
		}

		public override void DoDefaultAction()
		{
			if (fChart != null)
			{
				fChart.ShowSettingDialog();
				IComponentChangeService componentChangeService =
					(IComponentChangeService)GetService(typeof(IComponentChangeService));

				// Null member and values report a general change to the whole component, not to a
				// specific property.
				componentChangeService.OnComponentChanged(fChart, null, null, null);
			}
		}

		public override DesignerVerbCollection Verbs
		{
			get
			{
				// A new collection and verb are built on every read of Verbs.
				DesignerVerbCollection verbs = new DesignerVerbCollection();
				DesignerVerb showComponentVerb = new DesignerVerb(
					"Edit TOLAPChart", new EventHandler(ShowComponentName));
				verbs.Add(showComponentVerb);

				return verbs;
			}
		}

		private void ShowComponentName(object sender, EventArgs e)
		{
			if (fChart != null)
			{
				fChart.ShowSettingDialog();
				this.RefreshSmartPanel(this.Component);
			}
		}

		/// <summary>
		/// Does nothing unless the component is sited. It reports fChart as changed and then asks
		/// DesignerActionUIService, when available, to refresh the panel for the given component.
		/// </summary>
		public void RefreshSmartPanel(IComponent component)
		{
			if (component != null && component.Site != null)
			{
				IComponentChangeService componentChangeService =
					(IComponentChangeService)GetService(typeof(IComponentChangeService));

				componentChangeService.OnComponentChanged(fChart, null, null, null);

				ISite componentSite = component.Site;
				DesignerActionUIService designerActionUIService =
					(DesignerActionUIService)componentSite.GetService(
					typeof(DesignerActionUIService));

				if (designerActionUIService != null)
				{
					designerActionUIService.Refresh(component);
				}
			}
		}

		/// <summary>
		/// Each event is checked with Contains before Remove. The removals run before
		/// base.PreFilterEvents.
		/// </summary>
		protected override void PreFilterEvents(IDictionary events)
		{

			if (events.Contains("BackColorChanged"))
			{
				events.Remove("BackColorChanged");
			}
			if (events.Contains("BackgroundImageChanged"))
			{
				events.Remove("BackgroundImageChanged");

			}
			if (events.Contains("BackgroundImageLayoutChanged"))
			{
				events.Remove("BackgroundImageLayoutChanged");

			}
			if (events.Contains("KeyDown"))
			{
				events.Remove("KeyDown");

			}
			if (events.Contains("KeyPress"))
			{
				events.Remove("KeyPress");

			}
			if (events.Contains("KeyUp"))
			{
				events.Remove("KeyUp");

			}
			if (events.Contains("Click"))
			{
				events.Remove("Click");

			}
			if (events.Contains("DoubleClick"))
			{
				events.Remove("DoubleClick");

			}
			if (events.Contains("MouseClick"))
			{
				events.Remove("MouseClick");

			}
			if (events.Contains("MouseDoubleClick"))
			{
				events.Remove("MouseDoubleClick");

			}
			if (events.Contains("MouseDown"))
			{
				events.Remove("MouseDown");

			}
			if (events.Contains("MouseMove"))
			{
				events.Remove("MouseMove");
			}
			if (events.Contains("MouseUp"))
			{
				events.Remove("MouseUp");

			}
			if (events.Contains("MouseDown"))
			{
				events.Remove("MouseDown");

			}

			base.PreFilterEvents(events);
		}

		/// <summary>
		/// Properties pass through unchanged; only events are filtered by this designer.
		/// </summary>
		protected override void PreFilterProperties(IDictionary properties)
		{
			base.PreFilterProperties(properties);
		}
	}
}
