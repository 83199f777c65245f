/*
 * Passes settings objects on to optional subscribers. Each typed Assign wraps its argument in a
 * TEventSettingsTransformerArgs of the matching type and raises the corresponding delegate, with
 * this transformer as sender. When no handler is attached, nothing happens.
 */
using System;
using System.Windows.Forms;

using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
	internal class TEventSettingsTransformerArgs<T> : EventArgs
	{
        T fvalue;

		public T Value
		{
			get { return fvalue; }
		}
		
		public TEventSettingsTransformerArgs(T AValue) 
        { fvalue = AValue; }
	}

	internal class TChartSettingsTransformer
	{
		public TEventSettingsTransformer<TChartSettingLayer> OnLayerSettingsTransformer;
		public TEventSettingsTransformer<TOLAPChartSettingAppearance> OnChartSettingsTransformer;
		public TEventSettingsTransformer<TChartSettingSeries> OnSeriesSettingsTransformer;
		public EventHandler OnMeasureGroup;

		internal void Assign(TChartSettingLayer s)
		{
			if (OnLayerSettingsTransformer != null)
			{
				OnLayerSettingsTransformer(
                    this, 
                    new TEventSettingsTransformerArgs<TChartSettingLayer>(s));
			}
		}
		
		internal void Assign(TOLAPChartSettingAppearance s)
		{
			if (OnChartSettingsTransformer != null)
			{
				OnChartSettingsTransformer(
                    this, 
                    new TEventSettingsTransformerArgs<TOLAPChartSettingAppearance>(s));
			}
		}
		
		internal void Assign(TChartSettingSeries s)
		{
			if (OnSeriesSettingsTransformer != null)
			{
				OnSeriesSettingsTransformer(
                    this, 
                    new TEventSettingsTransformerArgs<TChartSettingSeries>(s));
			}
		}
		
		/// <summary>
		/// Any argument typed as EventArgs that fits no other overload lands here, including a
		/// TEventSettingsTransformerArgs. It is forwarded unchanged to OnMeasureGroup.
		/// </summary>
		internal void Assign(EventArgs e)
		{
			if (OnMeasureGroup != null)
			{ OnMeasureGroup(this, e); }
		}
	}
}
