/*
 * Maps an OLAP control to the layout, view-model, settings, manager and grid objects it owns, so
 * callers can reach them without knowing the control's concrete type. Most accessors test the
 * value against TOLAPGridObsolete, TOLAPChartObsolete and TOLAPAnalysis in a fixed order, return
 * the matching member from the first hit, and return null when nothing matches. Several view-model
 * accessors first return null for a TCustomOLAPControl whose FLayout is null. The class has no
 * fields, so calls share no state and need no particular order. Convert is the instance entry
 * point and simply forwards to VmAxisLayout.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using SydeMex.WinForms.Grid;
using SydeMex.WinForms.GridChart;
using SydeMex.WinForms.Analysis;

namespace SydeMex.WinForms {
	internal class OLAPToVM_AxisConverter {
		/// <summary>
		/// Ignores targetType, parameter and culture and returns the back-axis layout from
		/// VmAxisLayout. Any value that is not one of the three control types, such as a string,
		/// yields null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
			return VmAxisLayout(value);
		}
		/// <summary>
		/// Only the chart-capable types carry AxesLayout, so a TOLAPGridObsolete gets null here. No
		/// FLayout check is made, so the layout is returned even before FLayout is set.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static TChartAxesLayout GetChartAxesLayout(object value) {
			{var t=value as TOLAPChartObsolete; if(t!=null) {return t.AxesLayout;}}
			{var t=value as TOLAPAnalysis; if(t!=null) {return t.AxesLayout;}}
			return null;
		}
		/// <summary>
		/// The FLayout guard runs before any cast. A control whose FLayout is null returns null
		/// even if it is a known type. A null value skips the guard, fails every cast and also ends
		/// at null.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static INotifyPropertyChanged GetVM_NotifyPropertyChanged(TCustomOLAPControl value) {
			if (value != null && value.FLayout == null) {
				return null;
			}
			{var t=value as TOLAPGridObsolete; if(t!=null) {return t.VM_AxisLayout;}}
			{var t=value as TOLAPChartObsolete; if(t!=null) {return t.VM_AxisLayout;}}
			{var t=value as TOLAPAnalysis; if(t!=null) {return t.VM_AxisLayout;}}
			return null;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static IVM_BackAxisLayout VmAxisLayout(object value) {
			{var c=value as TCustomOLAPControl; if(c!=null && c.FLayout == null) {return null;}}
			{var t=value as TOLAPGridObsolete; if(t!=null) {return t.VM_AxisLayout;}}
			{var t=value as TOLAPChartObsolete; if(t!=null) {return t.VM_AxisLayout;}}
			{var t=value as TOLAPAnalysis; if(t!=null) {return t.VM_AxisLayout;}}
			return null;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static IVM_ForeAxisLayout VmForeAxisLayout(TCustomOLAPControl value) {
			if (value != null && value.FLayout == null) {
				return null;
			}
			{var t=value as TOLAPGridObsolete; if(t!=null) {return t.VM_AxisLayout;}}
			{var t=value as TOLAPAnalysis; if(t!=null) {return t.VM_AxisLayout;}}
			return null;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static IVM_SizeAxisLayout VmSizeAxisLayout(object value) {
			{var c=value as TCustomOLAPControl; if(c!=null && c.FLayout == null) {return null;}}
			{var t=value as TOLAPChartObsolete; if(t!=null) {return t.VM_AxisLayout;}}
			{var t=value as TOLAPAnalysis; if(t!=null) {return t.VM_AxisLayout;}}
			return null;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static IVM_ShapeAxisLayout VmShapeAxisLayout(TCustomOLAPControl value) {
			if (value != null && value.FLayout == null) {
				return null;
			}
			{var t=value as TOLAPChartObsolete; if(t!=null) {return t.VM_AxisLayout;}}
			{var t=value as TOLAPAnalysis; if(t!=null) {return t.VM_AxisLayout;}}
			return null;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static IVM_DetailsAxisLayout VmDetailsAxisLayout(TCustomOLAPControl value) {
			if (value != null && value.FLayout == null) {
				return null;
			}
			{var t=value as TOLAPChartObsolete; if(t!=null) {return t.VM_AxisLayout;}}
			{var t=value as TOLAPAnalysis; if(t!=null) {return t.VM_AxisLayout;}}
			return null;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static TChartCellSet GetChartCellSet(TCustomOLAPControl value) {
			{var t=value as TOLAPChartObsolete; if(t!=null) {return t.CellSet;}}
			{var t=value as TOLAPAnalysis; if(t!=null) {return t.CellSetChart;}}
			return null;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static TPivotManager GetPivotManager(TOLAPControlGeneral value) {
			{var t=value as TOLAPChartObsolete; if(t!=null) {return t.Manager;}}
			{var t=value as TOLAPAnalysis; if(t!=null) {return t.PivotManager;}}
			{var t=value as TOLAPGridObsolete; if(t!=null) {return t.Manager;}}
			return null;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static TOLAPPivotManagerChart GetPivotManagerChart(TOLAPControlGeneral value) {
			{var t=value as TOLAPChartObsolete; if(t!=null) {return t.Manager;}}
			{var t=value as TOLAPAnalysis; if(t!=null) {return t.ManagerChart;}}
			return null;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static TOLAPChartSettings GetOLAPChartSettings(object value) {
			{var t=value as TOLAPChartObsolete; if(t!=null) {return t.OLAPChartSettings;}}
			{var t=value as TOLAPAnalysis; if(t!=null) {return t.OLAPChartSettings;}}
			return null;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static TOLAPControlSettingsChart GetOLAPControlSettings(TOLAPControlGeneral value) {
			var t = value.OLAPControlSettingsGeneral as TOLAPControlSettingsChart;
			if (t == null) { return null; }
			return t;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static TOLAPGridSettingsChart GetOLAPGridSettingsChart(TOLAPControlGeneral value) {
			{var t=value as TOLAPChartObsolete; if(t!=null) {return t.OLAPGridSettings;}}
			{var t=value as TOLAPAnalysis; if(t!=null) {return t.OLAPGridSettingsChart;}}
			return null;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static TOLAPGridBaseSettings GetOLAPGridSettings(TOLAPControlGeneral value) {
			{var t=value as TOLAPGridObsolete; if(t!=null) {return t.OLAPGridSettings;}}
			{var t=value as TOLAPAnalysis; if(t!=null) {return t.OLAPGridSettings;}}
			return null;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static TConditionalFormat GetConditionalFormat(TCustomOLAPControl value) {
			{var t=value as TOLAPGridObsolete; if(t!=null) {return t.OLAPGridSettings.ConditionalFormat;}}
			{var t=value as TOLAPAnalysis; if(t!=null) {return t.OLAPGridSettings.ConditionalFormat;}}
			return null;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static SliceChart GetSliceChart(TOLAPControlGeneral value) {
			{var t=value as TOLAPChartObsolete; if(t!=null) {return t.ChartsInternalGrid;}}
			{var t=value as TOLAPAnalysis; if(t!=null) {return t.ChartsInternalGrid;}}
			return null;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static TInternalGrid GetSliceGrid(TCustomOLAPControl value) {
			{var t=value as TOLAPGridObsolete; if(t!=null) {return t.InternalGridInner;}}
			{var t=value as TOLAPAnalysis; if(t!=null) {return t._SliceGrid;}}
			return null;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static BrushManager GetBrushManager(TCustomOLAPControl value) {
			{var t=value as TOLAPGridObsolete; if(t!=null) {return t.VM_AxisLayout.BrushManager;}}
			{var t=value as TOLAPChartObsolete; if(t!=null) {return t.VM_AxisLayout.BrushManager;}}
			{var t=value as TOLAPAnalysis; if(t!=null) {return t.VM_AxisLayout.BrushManager;}}
			return null;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static TEventSimplePivoting GetDragOverChanger(TOLAPControlGeneral value) {
			{var t=value as TOLAPChartObsolete; if(t!=null) {return new TEventSimplePivoting(t.Manager.DragDroper.DragOverChanger);}}
			{var t=value as TOLAPAnalysis; if(t!=null) {return new TEventSimplePivoting(t.ManagerChart.DragDroper.DragOverChanger);}}
			return null;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static TEventSimplePivoting GetDragDropChanger(TOLAPControlGeneral value) {
			{var t=value as TOLAPChartObsolete; if(t!=null) {return new TEventSimplePivoting(t.Manager.DragDroper.DragDropChanger);}}
			{var t=value as TOLAPAnalysis; if(t!=null) {return new TEventSimplePivoting(t.ManagerChart.DragDroper.DragDropChanger);}}
			return null;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static TDockModificator GetDockModificator(TOLAPChartbase value) {
			{var t=value as TOLAPChartObsolete; if(t!=null) {return ((TOLAPDockPanelChart)t.OLAPDockPanel).Modificators;}}
			{var t=value as TOLAPAnalysis; if(t!=null) {return ((TOLAPDockAnalysis)t.OLAPDockPanel).Modificators;}}
			return null;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static TDockModificatorSettings GetDockModificatorsSettings(TOLAPChartbase value) {
			{var t=value as TOLAPChartObsolete; if(t!=null) {return ((TOLAPDockPanelChart)t.OLAPDockPanel).ModificatorsSettings;}}
			{var t=value as TOLAPAnalysis; if(t!=null) {return ((TOLAPDockAnalysis)t.OLAPDockPanel).ModificatorsSettings;}}
			return null;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static TOLAPPivotAppearance GetOLAPPivotAppearance(TOLAPControlGeneral value) {
			{var t=value as TOLAPAnalysis; if(t!=null) {return t.OLAPPivotAppearance;}}
			{var t=value as TOLAPGridObsolete; if(t!=null) {return t.OLAPPivotAppearance;}}
			{var t=value as TOLAPChartObsolete; if(t!=null) {return t.OLAPPivotAppearance;}}
			return null;
		}
		[System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal static IEnumerable<VM_ColorGradient> GetGradientCollection(TOLAPControlGeneral value) {
			{var t=value as TOLAPAnalysis; if(t!=null) {return t.VM_AxisLayout.GradientCollection;}}
			{var t=value as TOLAPGridObsolete; if(t!=null) {return t.VM_AxisLayout.GradientCollection;}}
			{var t=value as TOLAPChartObsolete; if(t!=null) {return t.VM_AxisLayout.GradientCollection;}}
			return null;
		}
	}
}
