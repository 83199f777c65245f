/*
 * Extends the pivot appearance used by the grid with two extra style entries, measure item and
 * measure position. The constructor adds them to the property table and the properties read and
 * write them there. Reset applies SetWithoutImage to PivotList after the base reset.
 */
using System.Runtime.CompilerServices;
using SydeMex.Common;
using SydeMex.WinForms.Analysis;

namespace SydeMex.WinForms.Grid
{
    public class TOLAPPivotAppearanceGrid : TOLAPPivotAppearance
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void Reset()
        {
            // Runs after base.Reset, so its change lands on top of whatever the base reset sets.
            base.Reset();
            TSkinFactoryBase.SetWithoutImage(PivotList, PivotMeasureList);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOLAPPivotAppearanceGrid()
        {
            base.Properties.Add(TPivotElement.PivotMeasureItem, new TSettings());
            base.Properties.Add(TPivotElement.PivotMeasurePosition, new TSettings());
        }
        /// <summary>
        /// Returns PivotList itself, not a separate entry, so both arguments in Reset are the same
        /// object.
        /// </summary>
        internal TSettings PivotMeasureList { [MethodImpl(MethodImplOptions.NoInlining)]get { return PivotList; } }
        public TSettings PivotMeasureItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TPivotElement.PivotMeasureItem]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TPivotElement.PivotMeasureItem] = value; }
        }
        public TSettings PivotMeasurePosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TPivotElement.PivotMeasurePosition]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TPivotElement.PivotMeasurePosition] = value; }
        }
    }
}
