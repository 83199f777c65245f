/*
 * Adds chart-only style entries to two inherited settings containers, one for pivot elements and
 * one for control elements. Each constructor puts a fresh TSettings object into the inherited
 * Properties collection for every added key. Every property here reads and writes through the
 * inherited indexer with one of those keys, so an entry must be added before its property is used.
 * The pivot appearance also applies an image-free setting to two entries after the base reset. The
 * control settings give most zoom entries a transparent background right after creating them.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// Pivot appearance for the chart variant: ten extra TPivotElement keys, exposed as properties,
    /// and four internal aliases that all point at a single one of those keys.
    /// </summary>
    public class TOLAPPivotAppearanceChart : TOLAPPivotAppearance
    {
        #region Reset

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void Reset()
        {
            // The base reset runs first, so SetWithoutImage acts on the state that the base Reset
            // leaves behind.
            base.Reset();

            // PivotList comes from the base class. PivotMeasureGroupList is an entry this class's
            // constructor registers, so Reset needs that entry to exist.
            TSkinFactoryBase.SetWithoutImage(
                PivotList,
                PivotMeasureGroupList);
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOLAPPivotAppearanceChart()
            : base()
        {
            // Each element gets its own new TSettings, so none of these keys share an object.
            Properties.Add(TPivotElement.PivotMeasure, new TSettings());
            Properties.Add(TPivotElement.PivotMeasureGroup, new TSettings());
            Properties.Add(TPivotElement.PivotMeasureGroupCreator, new TSettings());
            Properties.Add(TPivotElement.PivotMeasureGroupList, new TSettings());
            Properties.Add(TPivotElement.PivotMeasurePosition, new TSettings());
            Properties.Add(TPivotElement.ModificatorContainer, new TSettings());
            Properties.Add(TPivotElement.ModificatorContainers, new TSettings());
            Properties.Add(TPivotElement.ModificatorItem, new TSettings());
            Properties.Add(TPivotElement.ModificatorCustom, new TSettings());
            Properties.Add(TPivotElement.PivotMeasureItem, new TSettings());
        }

        public TSettings PivotMeasureItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TPivotElement.PivotMeasureItem]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TPivotElement.PivotMeasureItem] = value; }
        }

        public TSettings PivotMeasure
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TPivotElement.PivotMeasure]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TPivotElement.PivotMeasure] = value; }
        }

        public TSettings PivotMeasureGroup
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TPivotElement.PivotMeasureGroup]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TPivotElement.PivotMeasureGroup] = value; }
        }

        /// <summary>
        /// Internal only; Reset passes it to SetWithoutImage.
        /// </summary>
        internal TSettings PivotMeasureGroupList
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TPivotElement.PivotMeasureGroupList]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TPivotElement.PivotMeasureGroupList] = value; }
        }

        public TSettings PivotMeasureGroupCreator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TPivotElement.PivotMeasureGroupCreator]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TPivotElement.PivotMeasureGroupCreator] = value; }
        }

        public TSettings ModificatorContainer
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TPivotElement.ModificatorContainer]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TPivotElement.ModificatorContainer] = value; }
        }

        public TSettings ModificatorContainers
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TPivotElement.ModificatorContainers]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TPivotElement.ModificatorContainers] = value; }
        }

        public TSettings ModificatorItem
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TPivotElement.ModificatorItem]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TPivotElement.ModificatorItem] = value; }
        }

        public TSettings ModificatorCustom
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TPivotElement.ModificatorCustom]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TPivotElement.ModificatorCustom] = value; }
        }

        /// <summary>
        /// Uses the ModificatorCustom key rather than a key of its own. This property and the
        /// Gradient, Size and Shape variants all return the same TSettings as ModificatorCustom,
        /// and assigning through any of them replaces that one shared entry.
        /// </summary>
        internal TSettings ModificatorCustomColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TPivotElement.ModificatorCustom]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TPivotElement.ModificatorCustom] = value; }
        }

        /// <summary>
        /// Same ModificatorCustom entry as ModificatorCustomColor.
        /// </summary>
        internal TSettings ModificatorCustomGradient
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TPivotElement.ModificatorCustom]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TPivotElement.ModificatorCustom] = value; }
        }

        /// <summary>
        /// Same ModificatorCustom entry as ModificatorCustomColor.
        /// </summary>
        internal TSettings ModificatorCustomSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TPivotElement.ModificatorCustom]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TPivotElement.ModificatorCustom] = value; }
        }

        /// <summary>
        /// Same ModificatorCustom entry as ModificatorCustomColor.
        /// </summary>
        internal TSettings ModificatorCustomShape
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TPivotElement.ModificatorCustom]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TPivotElement.ModificatorCustom] = value; }
        }

        public TSettings PivotMeasurePosition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TPivotElement.PivotMeasurePosition]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TPivotElement.PivotMeasurePosition] = value; }
        }
    }

    /// <summary>
    /// Control settings for the chart variant, adding seven TControlStyle zoom keys with matching
    /// properties.
    /// </summary>
    public class TOLAPControlSettingsChart : TOLAPControlSettings
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOLAPControlSettingsChart()
            : base()
        {
            // All seven zoom entries are added before the Background assignments below, because
            // those assignments look each entry up in Properties by key.
            Properties.Add(TControlStyle.ZoomLabel, new TSettings());
            Properties.Add(TControlStyle.ZoomMarker, new TSettings());
            (new TSettings()).Background = Color.Transparent;
            Properties.Add(TControlStyle.ZoomMin, new TSettings());
            Properties.Add(TControlStyle.ZoomNormal, new TSettings());
            Properties.Add(TControlStyle.ZoomSpace, new TSettings());
            Properties.Add(TControlStyle.ZoomFrame, new TSettings());
            Properties.Add(TControlStyle.ZoomPanel, new TSettings());
            // Six of the seven zoom entries start with a transparent background. ZoomLabel is not
            // touched and keeps the background a new TSettings carries.
            Properties[TControlStyle.ZoomMarker].Background = Color.Transparent;
            Properties[TControlStyle.ZoomMin].Background = Color.Transparent;
            Properties[TControlStyle.ZoomNormal].Background = Color.Transparent;
            Properties[TControlStyle.ZoomSpace].Background = Color.Transparent;
            Properties[TControlStyle.ZoomFrame].Background = Color.Transparent;
            Properties[TControlStyle.ZoomPanel].Background = Color.Transparent;
        }

        /// <summary>
        /// Getter and setter use the ZoomLabel entry created in the constructor. The other zoom
        /// properties follow the same pattern with their own keys.
        /// </summary>
        public TSettings ZoomLabel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TControlStyle.ZoomLabel]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TControlStyle.ZoomLabel] = value; }
        }

        public TSettings ZoomMin
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TControlStyle.ZoomMin]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TControlStyle.ZoomMin] = value; }
        }

        public TSettings ZoomNormal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TControlStyle.ZoomNormal]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TControlStyle.ZoomNormal] = value; }
        }

        public TSettings ZoomSpace
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TControlStyle.ZoomSpace]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TControlStyle.ZoomSpace] = value; }
        }

        public TSettings ZoomMarker
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TControlStyle.ZoomMarker]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TControlStyle.ZoomMarker] = value; }
        }

        public TSettings ZoomFrame
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TControlStyle.ZoomFrame]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TControlStyle.ZoomFrame] = value; }
        }

        public TSettings ZoomPanel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this[TControlStyle.ZoomPanel]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this[TControlStyle.ZoomPanel] = value; }
        }
    }
}
