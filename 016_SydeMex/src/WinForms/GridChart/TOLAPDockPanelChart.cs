/*
 * Extends the docking panel with two extra tool windows, Modificators and ModificatorsSettings.
 * The constructor creates both, binds them to the panel's grid and makes closing hide them.
 * Lookups by pivot type and by persisted layout string route those two windows to the fields and
 * everything else to the base panel, so saved layouts can restore them. The Show properties query
 * or set their presence on the panel. LoadDockStateInner picks a named layout resource for each
 * dock state. Dispose releases both windows after the base panel has been disposed.
 */
using System.ComponentModel;
using System.Drawing;
using SydeMex.Common;
using SydeMex.CommonChart;
using SydeMex.WinForms.Docking;
using System.Runtime.CompilerServices;
using WeifenLuo.WinFormsUI.Docking;

namespace SydeMex.WinForms.GridChart
{
	internal class TOLAPDockPanelChart: TOLAPDockPanel
	{
		TDockModificator fModificators;

		TDockModificatorSettings fModificatorsSettings;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// Base disposal runs first; the two contents are then disposed under a lock on this
			// panel and nulled, so the properties below return null afterwards.
			base.Dispose(disposing);

			lock (this)
			{
				if(this.fModificators != null)
					this.fModificators.Dispose();

				if(this.fModificatorsSettings != null)
					this.fModificatorsSettings.Dispose();

				this.fModificators = null;
				this.fModificatorsSettings = null;
			}
		}

		public TDockModificator Modificators
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.fModificators;
			}
		}

		public TDockModificatorSettings ModificatorsSettings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return this.fModificatorsSettings;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override IDockContent GetDockContentInner(TPivotType AType)
		{
			// The two chart-only pivot types map to this panel's own contents; every other type is
			// resolved by the base panel.
			switch (AType)
			{
				case TPivotType.Modificators:
					return this.Modificators;
				case TPivotType.ModificatorsSettings:
					return this.ModificatorsSettings;
				default:
					return base.GetDockContentInner(AType);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TOLAPDockPanelChart(TOLAPControlGeneral AGrid, TPanelTransparent APPanel)
			: base(AGrid, APPanel)
		{
			// The fields are null until this call, so anything that runs inside the base
			// constructor sees null for both contents.
			this.InitDockContents();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void InitDockContents()
		{
			this.fModificators = new TDockModificator();
			// Text comes from a string resource and is copied into TabText. With HideOnClose set,
			// closing the tab only hides the window, so the same instance can be shown again.
			this.fModificators.Text = TCommonGC.GetStringCG("mdModificators");
			this.fModificators.Image = TCommonGC.GetResBitmap("Modificators");
			this.fModificators.Grid = this.GridNormalize;
			this.fModificators.TabText = this.fModificators.Text;
			this.fModificators.HideOnClose = true;

			this.fModificatorsSettings = new TDockModificatorSettings();
			this.fModificatorsSettings.Text = TCommonGC.GetStringCG("mdModificatorsSettings");
			this.fModificatorsSettings.Image = TCommonGC.GetResBitmap("ModificatorsSettings");
			this.fModificatorsSettings.Grid = this.GridNormalize;
			this.fModificatorsSettings.TabText = this.fModificatorsSettings.Text;
			this.fModificatorsSettings.HideOnClose = true;
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[System.ComponentModel.Browsable(false)]
		public  bool ShowModificators
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Presence is checked through TDockPanel.PresentOn; the setter shows or hides the
				// window through SetDockContentVisible.
				return TDockPanel.PresentOn(fModificators);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.SetDockContentVisible(fModificators, value);
			}
		}

		[System.ComponentModel.Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public  bool ShowModificatorsSettings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return TDockPanel.PresentOn(fModificatorsSettings);
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				this.SetDockContentVisible(fModificatorsSettings, value);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override IDockContent GetContentFromPersistString(string persistString)
		{
			// A DockContent persists by default under its full type name, so a saved layout entry
			// with either name maps back to the existing instance instead of a new one.
			if(persistString == typeof(TDockModificator).ToString())
				return this.fModificators;
			else if(persistString == typeof(TDockModificatorSettings).ToString())
				return this.fModificatorsSettings;
			else
				return base.GetContentFromPersistString(persistString);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void CloseAllContents()
		{
			// Both chart windows are detached from the panel before the base closes the rest.
			this.fModificators.DockPanel = null;
			this.fModificatorsSettings.DockPanel = null;
			base.CloseAllContents();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void LoadDockStateInner(TDockState ADockState)
		{
			switch (ADockState)
			{
				case TDockState.None:
					// None loads with an empty resource name. States not listed here fall through
					// to the DockChartOWC layout.
					this.LoadFromResource(string.Empty);
					break;
				case TDockState.DataArea:
					this.LoadFromResource("DockChartDataOnly");
					break;
				case TDockState.PivotArea:
					this.LoadFromResource("DockChartPivotOnly");
					break;
				default:
					this.LoadFromResource("DockChartOWC");
					break;
			}
		}
	}
}
