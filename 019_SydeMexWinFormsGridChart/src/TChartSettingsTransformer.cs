/*
 * Relays chart settings objects to optional subscriber delegates. Each typed Assign overload wraps
 * its argument in TEventSettingsTransformerArgs and invokes the matching delegate, and does
 * nothing when that delegate is null. The EventArgs overload passes its argument unchanged to
 * OnMeasureGroup, with the transformer as sender.
 */
using System;
using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
	/// <summary>
	/// A read-only carrier for the settings object passed to Assign; the value is fixed in the
	/// constructor.
	/// </summary>
	internal class TEventSettingsTransformerArgs<T> : EventArgs
	{
		private T _Val;

		public T Value { get { return _Val; } }

		public TEventSettingsTransformerArgs(T AValue)
		{
			_Val = AValue;
		}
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
				OnLayerSettingsTransformer(this, new TEventSettingsTransformerArgs<TChartSettingLayer>(s));
		}

		internal void Assign(TOLAPChartSettingAppearance s)
		{
			if (OnChartSettingsTransformer != null)
				OnChartSettingsTransformer(this, new TEventSettingsTransformerArgs<TOLAPChartSettingAppearance>(s));
		}

		internal void Assign(TChartSettingSeries s)
		{
			if (OnSeriesSettingsTransformer != null)
				OnSeriesSettingsTransformer(this, new TEventSettingsTransformerArgs<TChartSettingSeries>(s));
		}
		internal void Assign(EventArgs e)
		{
			if (OnMeasureGroup != null)
				OnMeasureGroup((object)this, e);
		}
	}
}
