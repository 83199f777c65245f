/*
 * Design-time support for the chart control in the Windows Forms designer. Initialize keeps the
 * component as the chart. Double-clicking the control (DoDefaultAction) or choosing the single
 * "Edit TOLAPChart" verb opens the chart's settings dialog and then raises a component-changed
 * notification so the designer host records the edit. The verb path also refreshes the smart-tag
 * panel. PreFilterEvents hides background, keyboard, click and mouse events from the Events tab.
 * ActionLists hands out an empty list that is cached until Dispose clears it along with the chart
 * reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using SydeMex.Common;
using SydeMex.CommonChart;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
	internal class TOLAPChartGridDesigner : System.Windows.Forms.Design.ControlDesigner
	{
		private TOLAPChartObsolete fChart;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Initialize(System.ComponentModel.IComponent component)
		{
			// Casting through object compiles for any target type; a component that is not a
			// TOLAPChartObsolete throws InvalidCastException here, before base.Initialize runs.
			this.fChart = (TOLAPChartObsolete)(object)component;
			base.Initialize(component);
		}

		private DesignerActionListCollection ActionListCollection;

		public override System.ComponentModel.Design.DesignerActionListCollection ActionLists
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Created on first use and reused on later calls; after Dispose nulls it, a fresh
				// empty collection would be created.
				if (this.ActionListCollection == null)
					this.ActionListCollection = new System.ComponentModel.Design.DesignerActionListCollection();

				return this.ActionListCollection;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// References are dropped so the designer no longer holds the chart after disposal.
			this.fChart = null;
			this.ActionListCollection = null;
			base.Dispose(disposing);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void DoDefaultAction()
		{
			// The guard covers a call after Dispose, when fChart is null and no dialog is shown.
			if (this.fChart != null)
			{
				this.fChart.ShowSettingDialog();
				IComponentChangeService changeService =
					(IComponentChangeService)this.GetService(typeof(IComponentChangeService));

				// Null member and values report the whole component as changed, so the host marks
				// the design as modified after the dialog closes.
				changeService.OnComponentChanged(this.fChart, null, null, null);
			}
		}

		public override System.ComponentModel.Design.DesignerVerbCollection Verbs
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A new collection and verb are built on every read; the verb routes to
				// OnEditChart.
				System.ComponentModel.Design.DesignerVerbCollection c = new System.ComponentModel.Design.DesignerVerbCollection();
				System.ComponentModel.Design.DesignerVerb i = new System.ComponentModel.Design.DesignerVerb("Edit TOLAPChart", this.OnEditChart);
				c.Add(i);
				return c;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void OnEditChart(object sender, System.EventArgs e)
		{
			if (this.fChart != null)
			{
				this.fChart.ShowSettingDialog();
				// this.Component is the same object Initialize stored in fChart, so the
				// notification and the smart-tag refresh both target the chart.
				this.RefreshSmartPanel(this.Component);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RefreshSmartPanel(System.ComponentModel.IComponent component)
		{
			// An unsited component has no services to query, so nothing is notified.
			if (component != null && component.Site != null)
			{
				IComponentChangeService changeService =
					(IComponentChangeService)this.GetService(typeof(IComponentChangeService));

				changeService.OnComponentChanged(this.fChart, null, null, null);
				// The smart-tag service is looked up through the component's site; when it is
				// absent, only the change notification is raised.
				DesignerActionUIService service =
					((DesignerActionUIService)component.Site.GetService(typeof(System.ComponentModel.Design.DesignerActionUIService)));

				if (service != null)
				{
					service.Refresh(component);
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void PreFilterEvents(System.Collections.IDictionary events)
		{
			// Removing these names hides the events from the property grid's Events tab for this
			// control; the control's events themselves are untouched.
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void PreFilterProperties(System.Collections.IDictionary properties)
		{
			// Properties are passed through unchanged.
			base.PreFilterProperties(properties);
		}
	}
}
