/*
 * Lets outside code read and set the marker and background color of one member. Both are stored in
 * the colors pool of the charts grid. The background getter passes the grid's current PaletteType
 * to the pool, so the color returned can follow palette changes. Both setters write the value for
 * this member only.
 */
namespace SydeMex.WinForms.GridChart
{
    using System.Drawing;
    using SydeMex.Common;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Клас для модификации параметров элемента (вищмерения)
    /// </summary>
    internal class TMemberModificator : IMemberModificator
    {
        #region Fields
        /// <summary>
        /// Taken from the grid once in the constructor; the grid's ColorsPool is not read again
        /// later.
        /// </summary>
        private TColorsPool _Pool;
        private TMember _Member;
        private TChartsInternalGrid _Grid;
        #endregion

        #region Internal
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TMemberModificator(TChartsInternalGrid AGrid, TMember AMember)
        {
            _Grid = AGrid;
            _Pool = _Grid.ColorsPool;
            _Member = AMember;
        }
        #endregion

        #region IMemberModificator Members
        public TMarkerType Marker
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Pool.GetMarker(_Member); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Pool.SetMarker(_Member, value); }
        }

        public Color Background
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Pool.GetColor(_Member, _Grid.Appearance.Chart.PaletteType); }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Pool.SetColor(_Member, value); }
        }
        #endregion
    }
}
