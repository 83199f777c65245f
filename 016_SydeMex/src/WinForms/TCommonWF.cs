using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// WinForms helpers of the controls: the images of ResourcesImages, panel types as layout
    /// areas, the measures' place in the grid, and menus rebuilt without their old handlers.
    /// </summary>
    internal static class TCommonWF
    {
        internal static Image GetResBitmap(string ResourceName)
        {
            return TCommon.GetResBitmap(SydeMex.WinForms.Properties.ResourcesImages.ResourceManager, ResourceName);
        }

        /// <summary>The image with white, rather than its corner colour, made transparent.</summary>
        internal static Image GetResBitmapTransparentWhite(string ResourceName)
        {
            Bitmap b = (Bitmap)SydeMex.WinForms.Properties.ResourcesImages.ResourceManager.GetObject(ResourceName);
            if (b == null)
                throw new Exception("The resource \"" + ResourceName + "\" isn't found!");
            b.MakeTransparent(Color.White);
            return b;
        }

        /// <summary>The layout area that a pivot panel shows.</summary>
        internal static TLayoutArea ConvertTo(TPivotPanelType APivotPanelType)
        {
            switch (APivotPanelType)
            {
                case TPivotPanelType.pptCol: return TLayoutArea.laColumn;
                case TPivotPanelType.pptRow: return TLayoutArea.laRow;
                // the chart's Values panel: the measures of the Y axis
                case TPivotPanelType.pptListSeries: return TLayoutArea.laRow;
                case TPivotPanelType.pptPage: return TLayoutArea.laPage;
                case TPivotPanelType.pptTree: return TLayoutArea.laTree;
                case TPivotPanelType.pptChangerColor: return TLayoutArea.laColor;
                case TPivotPanelType.pptChangerSize: return TLayoutArea.laSize;
                case TPivotPanelType.pptChangerShape: return TLayoutArea.laShape;
                case TPivotPanelType.pptChangerDetails: return TLayoutArea.laDetails;
                case TPivotPanelType.pptChangerColorFore: return TLayoutArea.laColorFore;
                default: return TLayoutArea.laNone;
            }
        }

        /// <summary>Where the measures stand: on rows or columns, before or after the hierarchies.</summary>
        internal static TrsMeasurePos GetMeasurePos(this TOLAPControlGeneral AGrid)
        {
            bool first = AGrid.AxesLayout.MeasurePosition == TMeasurePosition.mpFirst;
            if (AGrid.AxesLayout.MeasureLayout == TLayoutArea.laRow)
                return first ? TrsMeasurePos.mpRowFirst : TrsMeasurePos.mpRowLast;
            return first ? TrsMeasurePos.mpColFirst : TrsMeasurePos.mpColLast;
        }

        internal static void SetMeasurePos(this TOLAPControlGeneral AGrid, TrsMeasurePos APos)
        {
            AGrid.AxesLayout.MeasureLayout = (APos == TrsMeasurePos.mpRowFirst || APos == TrsMeasurePos.mpRowLast) ? TLayoutArea.laRow : TLayoutArea.laColumn;
            AGrid.AxesLayout.MeasurePosition = (APos == TrsMeasurePos.mpRowFirst || APos == TrsMeasurePos.mpColFirst) ? TMeasurePosition.mpFirst : TMeasurePosition.mpLast;
        }

        /// <summary>The kind of grid span a cell is drawn as.</summary>
        internal static TSpanType ToSpanType(this ICell ACell)
        {
            switch (ACell.CellType)
            {
                case TCellType.ctLevel:
                    return TSpanType.rsCaption;
                case TCellType.ctMember:
                    IMemberCell m = (IMemberCell)ACell;
                    if (m.IsTotal) return TSpanType.rsTotal;
                    return m.IsGroup ? TSpanType.rsGroup : TSpanType.rsMember;
                case TCellType.ctData:
                    return ((IDataCell)ACell).IsTotal ? TSpanType.rsDataTotal : TSpanType.rsData;
                default:
                    return TSpanType.rsNone;
            }
        }

        /// <summary>The grid settings of the cells of a span type (data cells' for rsNone).</summary>
        internal static TSettings SettingsBySpanType(this Dictionary<TGridCells, TSettings> AProperties, TSpanType ASpanType)
        {
            switch (ASpanType)
            {
                case TSpanType.rsCaption: return AProperties[TGridCells.Level];
                case TSpanType.rsMember: return AProperties[TGridCells.Member];
                case TSpanType.rsTotal: return AProperties[TGridCells.MemberTotal];
                case TSpanType.rsGroup: return AProperties[TGridCells.Group];
                case TSpanType.rsDataTotal: return AProperties[TGridCells.DataTotal];
                default: return AProperties[TGridCells.Data];
            }
        }

        internal static TSettings SettingsBySpanType(TOLAPGridBaseSettings ASettings, TSpanType ASpanType)
        {
            return ASettings.Properties.SettingsBySpanType(ASpanType);
        }

        internal static TSettings SettingsBySpanType(IOLAPGridSettings ASettings, TSpanType ASpanType)
        {
            return SettingsBySpanType((TOLAPGridBaseSettings)ASettings, ASpanType);
        }

        /// <summary>The analysis kinds (grid, chart) as a menu; the checked one is the control's.</summary>
        internal static void AssignAnalysisMenu(ToolStripSplitButton AMenu, TOLAPControlGeneral AGrid)
        {
            SydeMex.WinForms.Analysis.TOLAPAnalysis analysis = AGrid as SydeMex.WinForms.Analysis.TOLAPAnalysis;
            if (analysis == null) return;
            foreach (SydeMex.WinForms.Analysis.AnalysisType t in Enum.GetValues(typeof(SydeMex.WinForms.Analysis.AnalysisType)))
            {
                SydeMex.WinForms.Analysis.AnalysisType value = t;
                ToolStripMenuItem item = new ToolStripMenuItem(RadarUtils.GetlocalizedDescription(value, typeof(SydeMex.WinForms.Analysis.AnalysisType)));
                item.Checked = analysis.AnalysisType == value;
                item.Click += delegate { analysis.AnalysisType = value; };
                AMenu.DropDownItems.Add(item);
            }
        }

        /// <summary>The skins as a menu; the checked one is the control's.</summary>
        internal static void AssignSkinMenu(ToolStripSplitButton AMenu, TOLAPControlGeneral AGrid)
        {
            foreach (TSkinType t in Enum.GetValues(typeof(TSkinType)))
            {
                TSkinType value = t;
                ToolStripMenuItem item = new ToolStripMenuItem(RadarUtils.GetlocalizedDescription(value, typeof(TSkinType)));
                item.Checked = AGrid.Skin == value;
                item.Click += delegate { AGrid.Skin = value; };
                AMenu.DropDownItems.Add(item);
            }
        }

        static readonly PropertyInfo EventsProperty = typeof(Component).GetProperty("Events", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// Empties a menu before it is filled again: the items of its drop-down lose their handlers
        /// and are removed. The menu's own handlers stay.
        /// </summary>
        internal static void ClearEventsHandlers(ToolStripDropDownItem AMenu)
        {
            if (!AMenu.HasDropDownItems) return;
            foreach (ToolStripItem sub in AMenu.DropDownItems)
                Detach(sub);
            AMenu.DropDownItems.Clear();
        }

        /// <summary>The items lose their handlers (and those of their drop-downs).</summary>
        internal static void ClearEventsHandlers<T>(IEnumerable<T> AItems) where T : ToolStripItem
        {
            foreach (T item in AItems)
                Detach(item);
        }

        static void Detach(ToolStripItem AItem)
        {
            if (AItem is ToolStripDropDownItem dd && dd.HasDropDownItems)
                foreach (ToolStripItem sub in dd.DropDownItems)
                    Detach(sub);
            ((EventHandlerList)EventsProperty.GetValue(AItem, null)).Dispose();
        }
    }
}
