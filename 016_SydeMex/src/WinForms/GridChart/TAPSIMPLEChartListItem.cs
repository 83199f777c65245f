/*
 * Base list item for chart modifier lists. It wraps an IDescriptionable payload and reaches the
 * chart through its owning list's Grid. It either casts that grid to TOLAPChartbase or IOLAPChart,
 * or passes it to OLAPToVM_AxisConverter for the pivot manager, axis layout and cell set. Nothing
 * is cached, so each property reads the grid again on every access.
 */
using SydeMex.Common;
using SydeMex.CommonChart;
using SydeMex.WinForms.Docking;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
    internal class TAPSIMPLEChartListItem : TAPSIMPLEListItem
    {
        /// <summary>
        /// Looks up the modificator-settings dock content through the chart's dock panel; the
        /// direct cast throws if the stored content is of another type.
        /// </summary>
        protected TDockModificatorSettings ModificatorsSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (TDockModificatorSettings)GridChart.OLAPDockPanel.GetDockContentInner(TPivotType.ModificatorsSettings); }
        }

        protected IOLAPChart IOLAPChart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (IOLAPChart)_List.Grid; }
        }

        protected TPivotManager Manager
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return OLAPToVM_AxisConverter.GetPivotManager(_List.Grid); }
        }

        protected IVM_BackAxisLayout VM_AxisLayout
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return OLAPToVM_AxisConverter.VmAxisLayout(_List.Grid); }
        }

        protected TChartCellSet CellSet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return OLAPToVM_AxisConverter.GetChartCellSet(_List.Grid); }
        }

        /// <summary>
        /// Direct cast, so it is valid only while the owning list sits on a chart grid; ColorsPool
        /// and Addons both go through it.
        /// </summary>
        public TOLAPChartbase GridChart
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (TOLAPChartbase)_List.Grid; }
        }

        public TColorsPool ColorsPool
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GridChart.ChartsInternalGrid.ColorsPool; }
        }

        public TChartSettingModifiers Addons
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GridChart.OLAPChartSettings.ModifiersSettings; }
        }

        /// <summary>
        /// Reads the payload through the IAPDragItem interface; the as-cast gives null instead of
        /// throwing when the payload is not IDescriptionable.
        /// </summary>
        public IDescriptionable Descriptionable
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return ((IAPDragItem)this).Data as IDescriptionable; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TAPSIMPLEChartListItem(TAPSIMPLEList AList, TDrawDataChangeAbleAdvanced ADrawDataChange, IDescriptionable AData)
            : base(AList, ADrawDataChange, AData)
        {
        }

        /// <summary>
        /// Every item of this type uses the grid's single ModificatorCustom appearance entry,
        /// whatever its payload.
        /// </summary>
        internal override ISettings Settings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _List.Grid.OLAPPivotAppearanceGeneral[TPivotElement.ModificatorCustom]; }
        }
    }
}
