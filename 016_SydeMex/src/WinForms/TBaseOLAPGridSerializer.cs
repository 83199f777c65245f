using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The serializer of a control: the layout (TOLAPAxisLayoutSerializer) with the appearance that
    /// the grid and chart serializers add.
    /// </summary>
    public abstract class TBaseOLAPGridSerializer : TOLAPAxisLayoutSerializer
    {
        /// <summary>The analysis control's slices are left out of what is saved (each slice keeps its own state).</summary>
        [System.Xml.Serialization.XmlIgnore]
        internal bool SuppressSaveOLAPSlices;

        protected TBaseOLAPGridSerializer()
        {
        }

        internal TBaseOLAPGridSerializer(TCustomOLAPControl grid, bool OnlyGraphicalPart)
        {
            fGrid = grid;
            LoadFrom(grid, OnlyGraphicalPart);
        }

        /// <summary>The serializer that the control's factory makes for it.</summary>
        internal static TBaseOLAPGridSerializer GetSerializer(TCustomOLAPControl grid)
        {
            TOLAPControlGeneral g = grid as TOLAPControlGeneral;
            return g == null ? null : g.InstanceFabrica.GetSerializer(false);
        }
    }
}
