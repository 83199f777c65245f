/*
 * Lets outside code read and set the gradient color of one measure. The values are stored in the
 * colors pool of the charts grid. The getter passes the grid's current PaletteKindGradient to the
 * pool, so the result can change when that appearance setting changes, while the setter stores the
 * value for the measure alone.
 */
namespace SydeMex.WinForms.GridChart
{
    using SydeMex.Common;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Клас для модификации параметров элемента (меры)
    /// </summary> 
    internal class TMeasureModificator : IMeasureModificator
    {
        #region Fields
        /// <summary>
        /// Taken from the grid once in the constructor; the grid's ColorsPool is not read again
        /// later.
        /// </summary>
        private TColorsPool _Pool;
        private TMeasure _Measure;
        private TChartsInternalGrid _Grid;
        #endregion

        #region Internal
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TMeasureModificator(TChartsInternalGrid AGrid, TMeasure AMeasure)
        {
            _Grid = AGrid;
            _Pool = _Grid.ColorsPool;
            _Measure = AMeasure;
        }
        #endregion

        #region IMeasureModificator Members
        public TGradientColor Gradient
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Pool.GetGradientColor(_Measure, _Grid.Appearance.Chart.PaletteKindGradient); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Pool.SetGradientColor(_Measure, value); }
        }
        #endregion
    }
}
