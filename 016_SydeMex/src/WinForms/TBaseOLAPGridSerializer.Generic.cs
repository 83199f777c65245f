/*
 * Carries a control's pivot appearance and grid settings in XML, alongside whatever the base
 * serializer stores. LoadFrom keeps references to the control's own objects, and LoadTo copies
 * their values back into the control through Assign. Each public getter hides its part from the
 * XML when its type, or a base of that type, is listed in ExcludeTypes. The setters always store
 * the value, whether or not the type is excluded.
 */
using System;
using System.Xml.Serialization;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The XML form of a control's state with its pivot appearance (TPivot) and grid settings
    /// (TGridSettings).
    /// </summary>
    public abstract class TBaseOLAPGridSerializer<TPivot, TGridSettings> : TBaseOLAPGridSerializer
        where TPivot : TOLAPPivotAppearance
        where TGridSettings : TOLAPGridBaseSettings
    {
        private TPivot FOLAPPivotAppearance;
        private TGridSettings FOLAPGridSettings;

        protected TBaseOLAPGridSerializer()
        {
        }

        internal TBaseOLAPGridSerializer(TCustomOLAPControl grid, bool OnlyGraphicalPart)
            : base(grid, OnlyGraphicalPart)
        {
        }

        /// <summary>The pivot appearance; left out when its type is excluded.</summary>
        public TPivot OLAPPivotAppearance
        {
            // Returning null leaves the serialized form with no value for this part.
            get { return IsExcluded(typeof(TPivot)) ? null : FOLAPPivotAppearance; }
            set { FOLAPPivotAppearance = value; }
        }

        /// <summary>The grid settings; left out when their type is excluded.</summary>
        public TGridSettings OLAPGridSettings
        {
            get { return IsExcluded(typeof(TGridSettings)) ? null : FOLAPGridSettings; }
            set { FOLAPGridSettings = value; }
        }

        private bool IsExcluded(Type AType)
        {
            // A listed type excludes AType when it is AType or one of its bases, so one entry can
            // hide every derived TPivot; an empty list excludes nothing.
            foreach (Type t in ExcludeTypes)
                if (t.IsAssignableFrom(AType))
                    return true;
            return false;
        }

        internal override void LoadFrom(TCustomOLAPControl grid, bool OnlyGraphicalPart)
        {
            base.LoadFrom(grid, OnlyGraphicalPart);
            // Only TOLAPControlGeneral controls expose these two parts; for any other control only
            // the base data is loaded and both fields keep their old values.
            TOLAPControlGeneral g = grid as TOLAPControlGeneral;
            if (g == null)
                return;
            // The as cast gives null when the control's object is not a TPivot, and LoadTo then
            // treats that part as absent.
            FOLAPPivotAppearance = g.OLAPPivotAppearanceGeneral as TPivot;
            FOLAPGridSettings = g.OLAPGridSettingsGeneral as TGridSettings;
        }

        internal override void LoadTo(TCustomOLAPControl grid)
        {
            base.LoadTo(grid);
            TOLAPControlGeneral g = grid as TOLAPControlGeneral;
            if (g == null)
                return;
            // Null means nothing to apply. Skipping the control's own instance matters because
            // right after LoadFrom both fields point at the control's objects.
            if (FOLAPPivotAppearance != null && FOLAPPivotAppearance != g.OLAPPivotAppearanceGeneral)
                g.OLAPPivotAppearanceGeneral.Assign(FOLAPPivotAppearance, false);
            if (FOLAPGridSettings != null && FOLAPGridSettings != g.OLAPGridSettingsGeneral)
                g.OLAPGridSettingsGeneral.Assign(FOLAPGridSettings, false);
        }
    }
}
