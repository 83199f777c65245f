/*
 * Add-on slot that fills itself with the chart layout's item for its add-on type: the single
 * color, size or shape axis item, or every hierarchy of the details axis. Grid events that change
 * layout, source, modifiers or data clear the box and rebuild its items through ReLoadItems and
 * CreateItem. Those take draw settings from the parent TAPSIMLEListAddons when it has them set,
 * and from the grid's general appearance otherwise. The box has to sit inside a TAPSIMLEListAddons
 * and ignores grid events while it has no such parent.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using SydeMex.Common;
namespace SydeMex.WinForms.GridChart
{
	internal class TAddonPlaceBoxChanger : TAddonPlaceBox, IAPDragContainer, IAPDrag
	{
		private TAPSIMPLEListItemBtn _Item;
		private IAPContainer Item
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _Item;
			}
		}
		public TAPSIMLEListAddons ParentList
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return Parent as TAPSIMLEListAddons;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TAddonPlaceBoxChanger(TAddonType AAddonType, TPivotPanelType AChanger) : base(AAddonType, AChanger)
		{
			// The parent type is checked on every reparenting.
			base.ParentChanged += new EventHandler(TAddonPanelChanger_ParentChanged);
			base.Init(TPivotPanelType.Addon, AChanger);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void TAddonPanelChanger_ParentChanged(object sender, EventArgs e)
		{
			if (base.Parent == null)
			{
				return;
			}
			if (ParentList == null)
			{
				// Any parent other than a TAPSIMLEListAddons raises an exception; removal from a
				// parent is allowed.
				throw new Exception("The method or operation is not implemented.");
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void DrawChildren(PaintEventArgs e)
		{
			TSettings tSettings = base.Grid.OLAPPivotAppearanceGeneral[TPivotElement.dsItemDetailsAxis];
			foreach (IAPContainer item in APControls)
			{
				if (item.Visible && e.ClipRectangle.IntersectsWith(item.DrawData.Rect))
				{
					// Each drawn child gets the details-axis decreases, radiuses, text gap and
					// font just before drawing, overriding those parts of the measure or hierarchy
					// settings it was created with.
					item.DrawData.Decreases = tSettings.Decreases;
					item.DrawData.Radiuses = tSettings.Radiuses;
					item.DrawData.TextGap = tSettings.TextGap;
					item.DrawData.Font = tSettings.Font;
					item.Draw(e);
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Grid_OnGridEvent(object Sender, TGridEventArgs e)
		{
			// Without a TAPSIMLEListAddons parent the event is dropped entirely, including the
			// base handler; CreateItem depends on ParentList being set.
			if (ParentList == null)
			{
				return;
			}
			switch (e.EventType)
			{
			case TGridEventType.LayoutReset:
			case TGridEventType.SourceChanged:
			case TGridEventType.LayoutChanged:
			case TGridEventType.ModificatorChanged:
			case TGridEventType.Clear:
				Clear();
				// During a grid update the box is only cleared and marked for relayout, without
				// rebuilding its items.
				if (!base.Grid.IsUpdating)
				{
					ReLoadItems();
					Invalidate();
					DefineEnabledable(base.Manager);
				}
				NeedToReLayout = true;
				break;
			case TGridEventType.Load:
			case TGridEventType.DefinedParameters:
				// Load and DefinedParameters rebuild regardless of IsUpdating, and Refresh
				// repaints at once.
				Clear();
				ReLoadItems();
				Invalidate();
				NeedToReLayout = true;
				Refresh();
				break;
			}
			base.Grid_OnGridEvent(Sender, e);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private void ReLoadItems()
		{
			// With no layout nothing is added, so after the callers' Clear the box stays empty.
			if (base.Grid.FLayout == null)
			{
				return;
			}
			base.BeginLayout();
			// _Item is reset first so that it only refers to an item from the current pass; the
			// details case never sets it, so Item stays null there.
			_Item = null;
			TAddonType addonType = AddonType;
			switch (addonType)
			{
			case TAddonType.Color:
				_Item = CreateItem(base.Grid.FLayout.fColorAxisItem);
				if (Item != null)
				{
					Add(Item);
				}
				break;
			case TAddonType.Size:
				_Item = CreateItem(base.Grid.FLayout.fSizeAxisItem);
				if (Item != null)
				{
					Add(Item);
				}
				break;
			case TAddonType.Shape:
				_Item = CreateItem(base.Grid.FLayout.fShapeAxisItem);
				if (Item != null)
				{
					Add(Item);
				}
				break;
			case TAddonType.Details:
				// Each details hierarchy becomes its own item, added in axis order.
				foreach (THierarchy current in base.Grid.FLayout.fDetailsAxis)
				{
					// The same null check as for the single-item axes is made here.
					TAPSIMPLEListItemBtn detailsItem = CreateItem(current);
					if (detailsItem != null)
					{
						Add(detailsItem);
					}
				}
				break;
			default:
				_Item = null;
				break;
			}
			base.EndLayout();
			NeedToReLayout = true;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private TAPSIMPLEListItemBtn CreateItem(IDescriptionable arg)
		{
			TAPSIMPLEListItemBtn tAPSIMPLEListItemBtn = null;
			// A measure gets a measure item, and a hierarchy gets a hierarchy item for its first
			// visible level. A hierarchy with no visible level, or any other kind of data, yields
			// null, which ReLoadItems skips.
			TMeasure tMeasure = arg as TMeasure;
			if (tMeasure != null)
			{
				TDrawDataChangeAbleAdvanced aDrawDataChange;
				if (ParentList.SettingsMeasure != null)
				{
					aDrawDataChange = new TDrawDataChangeAbleAdvanced(ParentList.SettingsMeasure);
				}
				else
				{
					aDrawDataChange = new TDrawDataChangeAbleAdvanced(base.Grid.OLAPPivotAppearanceGeneral[TPivotElement.MeasurePivot]);
				}
				tAPSIMPLEListItemBtn = new TAPSIMPLEListMeasItem(this, aDrawDataChange, tMeasure);
			}
			THierarchy tHierarchy = arg as THierarchy;
			if (tHierarchy != null)
			{
				TLevel tLevel = tHierarchy.FirstVisibleLevel();
				if (tLevel != null)
				{
					TDrawDataChangeAbleAdvanced aDrawDataChange2;
					if (ParentList.SettingsHierarhcy != null)
					{
						aDrawDataChange2 = new TDrawDataChangeAbleAdvanced(ParentList.SettingsHierarhcy);
					}
					else
					{
						aDrawDataChange2 = new TDrawDataChangeAbleAdvanced(base.Grid.OLAPPivotAppearanceGeneral[TPivotElement.HierarchyPivot]);
					}
					tAPSIMPLEListItemBtn = new TAPSIMPLEListHierItem(this, aDrawDataChange2, tLevel);
				}
			}
			if (tAPSIMPLEListItemBtn != null)
			{
				IAPContainer container = tAPSIMPLEListItemBtn;
				TDrawDataAdvanced tDrawDataAdvanced;
				// Item height comes from the modificator appearance, or the details-axis one,
				// measured with the sample text; ReLayoutToBottom later subtracts 1 from it.
				if (ParentList.SettingsModificator != null)
				{
					tDrawDataAdvanced = new TDrawDataAdvanced(ParentList.SettingsModificator);
				}
				else
				{
					tDrawDataAdvanced = new TDrawDataAdvanced(base.Grid.OLAPPivotAppearanceGeneral[TPivotElement.dsItemDetailsAxis]);
				}
				tDrawDataAdvanced.TextSTART = "09-AZ";
				container.RecomendedSize = new Size(0, tDrawDataAdvanced.MinSize.Height);
			}
			return tAPSIMPLEListItemBtn;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		IAPDragItem IAPDragContainer.GetData(Point ALocation)
		{
			// Returns null for every location.
			return null;
		}
		IAPContainer IAPDrag.Sender
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return this;
			}
		}
		TPivotPanelType IAPDrag.PanelType
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				// A drag from this box reports the box's own ItemType as its panel type.
				return base.ItemType;
			}
		}
	}
}
