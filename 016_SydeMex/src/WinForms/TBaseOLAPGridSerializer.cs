using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The XML form of a control's state: its layout and, in the typed subclass, its appearance.
    /// Each kind of control makes its own serializer through its instance factory.
    /// </summary>
    public abstract class TBaseOLAPGridSerializer : TOLAPAxisLayoutSerializer
    {
        /// <summary>
        /// The settings types left out of the XML for the parts not asked for.
        /// </summary>
        [XmlIgnore]
        internal List<Type> ExcludeTypes = new List<Type>();

        /// <summary>Whether the OLAP slices stay out of the XML.</summary>
        [XmlIgnore]
        internal bool SuppressSaveOLAPSlices;

        /// <summary>The measures and measure groups whose chart series type is saved, and those types.</summary>
        public string[] ChartsTypeUniqueNames;
        public SeriesType[] ChartsType;

        protected TBaseOLAPGridSerializer()
        {
        }

        internal TBaseOLAPGridSerializer(TCustomOLAPControl grid, bool OnlyGraphicalPart)
        {
            fGrid = grid;
        }

        /// <summary>The serializer of the control's kind, bound to the control.</summary>
        internal static TBaseOLAPGridSerializer GetSerializer(TCustomOLAPControl grid)
        {
            TOLAPControlGeneral g = grid as TOLAPControlGeneral;
            if (g == null)
                return null;
            TBaseOLAPGridSerializer s = g.InstanceFabrica.GetSerializer(false);
            if (s != null)
                s.fGrid = grid;
            return s;
        }

        protected override void SetAttribute(TWriteProperty AWriteProperty)
        {
            ExcludeTypes.Clear();
            base.SetAttribute(AWriteProperty);
        }
    }
}
