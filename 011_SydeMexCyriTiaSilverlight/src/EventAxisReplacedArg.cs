/*
 * Carries the axis that TChart hands to AxisReplaced subscribers instead of adding it itself; the
 * axis is set once in the constructor and exposed read-only.
 */
using System;
using System.Windows.Controls.DataVisualizationModified.Charting;

namespace SydeMex.CyriTia.Silverlight
{
    internal class EventAxisReplacedArg : EventArgs
    {
        #region Поля
        Axis _Axis;
        #endregion

        #region Конструкторы
        internal EventAxisReplacedArg(Axis AAxis)
            :
            base()
        {
            _Axis = AAxis;
        }
        #endregion

        public Axis Axis
        {
            get { return _Axis; }
        }
    }
}
