using System;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The settings of one kind of control: T1 its pivot appearance, T2 its grid settings, T3 its
    /// control settings. The subclass registers the pivot and grid entries; the control entry is
    /// made here.
    /// </summary>
    internal abstract class TSettingsAll<T1, T2, T3> : TSettingsAll
        where T1 : TOLAPPivotAppearance
        where T2 : TOLAPGridBaseSettings
        where T3 : TOLAPControlSettings, new()
    {
        protected TSettingsAll(TOLAPControlGeneral AGrid)
            : base(AGrid)
        {
            Properties.Add(TSettingElement.Control, new T3());
        }

        public abstract T1 OLAPPivotAppearance { get; }

        public T2 OLAPGridSettings
        {
            get { return (T2)this[TSettingElement.Grid]; }
        }

        public T3 OLAPControlSettings
        {
            get { return (T3)this[TSettingElement.Control]; }
        }

        /// <summary>
        /// Writes the pivot appearance, grid and control settings into the control, then the rest.
        /// </summary>
        internal override void LoadTo(TOLAPControlGeneral AGrid)
        {
            AGrid.OLAPPivotAppearanceGeneral.Assign(OLAPPivotAppearance, false);
            AGrid.OLAPGridSettingsGeneral.Assign(OLAPGridSettings, false);
            AGrid.OLAPControlSettingsGeneral.Assign(OLAPControlSettings, false);
            base.LoadTo(AGrid);
        }
    }
}
