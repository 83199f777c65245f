/*
 * Builds and lays out a vertical stack of addon boxes for a grid chart, one box per addon type.
 * Each static factory adds its boxes, parents them to the new list and indexes them by addon type
 * in Dict. It then calls Init and finally sets each box's starting text through that index. Layout
 * stacks the visible boxes top to bottom at their recommended height and records the total height
 * as the minimum size. Settings falls back to the grid's appearance until export settings are
 * assigned.
 */
namespace SydeMex.WinForms.GridChart
{
	using System;
	using System.Collections.Generic;
	using System.Drawing;
	using System.Windows.Forms;
	using SydeMex.Common;
	internal class TAPSIMLEListAddons : SydeMex.WinForms.GridChart.TAPSIMPLEListControls<TAddonPlaceBox>
	{
		private int _ChangerTextWidth;
		/// <summary>
		/// Filled only by the factories; Dictionary.Add throws if two boxes share an addon type.
		/// </summary>
		private Dictionary<TAddonType, TAddonPlaceBox> _Dict;
		public ISettings SettingsExport;
		public ISettings SettingsHierarhcy;
		public ISettings SettingsMeasure;
		public ISettings SettingsContainer;
		public ISettings SettingsContainers;
		public ISettings SettingsModificator;
		public ISettings SettingsModificatorSettings;
		internal Dictionary<TAddonType, TAddonPlaceBox> Dict
		{
			get
			{
				return this._Dict;
			}
		}
		internal void Add(TAddonPlaceBoxChanger tAddonPlaceBoxChanger)
		{
			base.Add(tAddonPlaceBoxChanger);
		}
		/// <summary>
		/// Every container must implement IOLAPGridParent or the cast throws; changer boxes also
		/// get the manager's drag-and-drop handlers.
		/// </summary>
		public override void Init(TOLAPControlGeneral AGrid)
		{
			base.Init(AGrid);
			foreach (IAPContainer container in base.APControls)
			{
				((IOLAPGridParent)container).Init(AGrid);
				if (container is TAddonPlaceBoxChanger)
				{
					base.Manager.AssignedDragDropMethods((WinForms.GridChart.TAPSIMPLEList)((TAddonPlaceBoxChanger)container));
				}
			}
		}
		public TAPSIMLEListAddons() : base(TPivotPanelType.ContainerSettings, TPivotPanelType.ContainerSettingsDetails)
		{
			this._ChangerTextWidth = 0;
			this._Dict = new Dictionary<TAddonType, TAddonPlaceBox>();
			base.Padding = Padding.Empty;
		}
		/// <summary>
		/// Yields only the containers that are addon boxes, in list order.
		/// </summary>
		internal IEnumerable<TAddonPlaceBox> Boxes
		{
			get
			{
				foreach (IAPContainer aP in base.APControls)
				{
					if (aP is TAddonPlaceBox)
					{
						yield return (TAddonPlaceBox)aP;
					}
				}
			}
		}
		public int ChangerTextWidth
		{
			get
			{
				return this._ChangerTextWidth;
			}
		}
		/// <summary>
		/// After layout, every container, hidden ones included, receives a mouse-leave with empty
		/// arguments.
		/// </summary>
		public override void EndLayoutAction()
		{
			this.ReLayoutToBottom();
			base.EndLayoutAction();
			foreach (IAPContainer container in base.APControls)
			{
				container.APMouseLeave(EventArgs.Empty);
			}
		}
		protected override void ReLayout()
		{
			this.ReLayoutToBottom();
		}
		/// <summary>
		/// Each visible box sits one pixel in from the padding and is two pixels narrower than the
		/// inner width. With width 200, padding left 3, top 4 and horizontal 6, boxes get width 192
		/// at left 4. The running top grows by height only, so boxes of height 20 and 30 land at
		/// tops 5 and 25, and MinSize ends at height 54; hidden boxes take no space.
		/// </summary>
		protected override void ReLayoutToBottom()
		{
			Padding padding = base.GetPadding();
			int top = padding.Top;
			int width = base.Width - padding.Horizontal - 2;
			foreach (IAPContainer container in base.APControls)
			{
				if (container.Visible)
				{
					container.BeginLayout();
					((IPTPlacementGetSet)container).Left = padding.Left + 1;
					((IPTPlacementGetSet)container).Top = top + 1;
					((IPTPlacementGetSet)container).Width = width;
					((IPTPlacementGetSet)container).Height = container.RecomendedSize.Height;
					container.EndLayout();
					top += ((IPTPlacementGetSet)container).Height;
				}
			}

			base.MinSize = new Size(0, top);
		}
		public override ISettings Settings
		{
			get
			{
				// Non-null export settings take precedence over the grid's LevelDSContainer
				// appearance.
				if (this.SettingsExport != null)
				{
					return this.SettingsExport;
				}
				return base.Grid.OLAPPivotAppearanceGeneral[TPivotElement.LevelDSContainer];
			}
		}
		internal void Add(TAddonPanelChangerSettings tAddonPanelChangerSettings)
		{
			base.Add(tAddonPanelChangerSettings);
		}
		internal static TAPSIMLEListAddons GetListChangerSettings(TOLAPControlGeneral AGrid)
		{
			TAPSIMLEListAddons il = new TAPSIMLEListAddons();
			il.Add(new TAddonPanelChangerSettings(TAddonType.Color, TPivotPanelType.ColorSettings));
			il.Add(new TAddonPanelChangerSettings(TAddonType.Size, TPivotPanelType.SizeSettings));
			il.Add(new TAddonPanelChangerSettings(TAddonType.Shape, TPivotPanelType.ShapeSettings));
			// The foreach casts every control to TAddonPanelChangerSettings and would throw on any
			// other kind.
			foreach (TAddonPanelChangerSettings aP in il.APControls)
			{
				aP.Parent = il;
				il.Dict.Add(aP.AddonType, aP);
			}
			((TAPSIMPLEList)il).Init(AGrid);
			il.Dict[TAddonType.Color].DrawData.TextSTART = TCommonGC.GetTextChangerSettingsBy(TAddonType.Color);
			il.Dict[TAddonType.Size].DrawData.TextSTART = TCommonGC.GetTextChangerSettingsBy(TAddonType.Size);
			il.Dict[TAddonType.Shape].DrawData.TextSTART = TCommonGC.GetTextChangerSettingsBy(TAddonType.Shape);
			return il; 
		}
		internal static TAPSIMLEListAddons GetListChanger(TOLAPControlGeneral AGrid)
		{
			TAPSIMLEListAddons il = new TAPSIMLEListAddons();
			il.Add(new TAddonPlaceBoxChanger(TAddonType.Color, TPivotPanelType.ColorChanger));
			il.Add(new TAddonPlaceBoxChanger(TAddonType.Size, TPivotPanelType.SizeChanger));
			il.Add(new TAddonPlaceBoxChanger(TAddonType.Shape, TPivotPanelType.ShapeChanger));
			il.Add(new TAddonPlaceBoxChanger(TAddonType.Details, TPivotPanelType.DetailsChanger));
			foreach (TAddonPlaceBox aP in il.Boxes)
			{
				aP.Parent = il;
				il.Dict.Add(aP.AddonType, aP);
			}
			((TAPSIMPLEList)il).Init(AGrid);
			il.Dict[TAddonType.Color].DrawData.TextSTART = TCommonGC.GetTextChangerBy(TAddonType.Color);
			il.Dict[TAddonType.Size].DrawData.TextSTART = TCommonGC.GetTextChangerBy(TAddonType.Size);
			il.Dict[TAddonType.Shape].DrawData.TextSTART = TCommonGC.GetTextChangerBy(TAddonType.Shape);
			il.Dict[TAddonType.Details].DrawData.TextSTART = TCommonGC.GetTextChangerBy(TAddonType.Details);
			return il;
		}
		internal void AssignExportSettings(TExportOptions AOptions)
		{
			// Once set, the custom modificator is also what Settings returns; the two modificator
			// fields keep their values.
			this.SettingsExport = AOptions.ModificatorCustom;
			this.SettingsHierarhcy = AOptions.ModificatorHierarchy;
			this.SettingsMeasure = AOptions.ModificatorMeasure;
			this.SettingsContainer = AOptions.ModificatorCustom;
			this.SettingsContainers = AOptions.ModificatorCustom;
		}
	}
}
