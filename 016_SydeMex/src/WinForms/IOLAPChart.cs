using SydeMex.CommonChart;
using SydeMex.Common;
using SydeMex.WinForms.GridChart;
using SydeMex.WinForms.Grid;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The general settings, axis layout, brushes and measures that the chart reads.
    /// </summary>
    internal interface IOLAPChart
    {
        TOLAPGridSettingsChart OLAPGridSettingsGeneral { get; }

        /// <summary>
        /// Die Layoutparameter der Achsen.
        /// </summary>
        /// <show type="property" />
        TAxesLayout AxesLayout { get; }

        /// <summary>
        /// Exposes the layout through the narrower IAxesLayout view, alongside the full TAxesLayout
        /// above.
        /// </summary>
        IAxesLayout IAxesLayout { get; }

        /// <summary>
        /// Der Manager der Farbmuster (Brushes).
        /// </summary>
        /// <hidden type="property" />
        BrushManager BrushManager { get; }

        /// <summary>
        /// Die angezeigten Measures.
        /// </summary>
        /// <hidden type="property" />
        TMeasures Measures { get; }

        /// <summary>
        /// TChartView is a flags type, so the argument can combine several views.
        /// </summary>
        void ChangePlotViewFor_Addition(TChartView st);
    }
}
