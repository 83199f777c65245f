using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
using TCustomOLAPControl = SydeMex.CyriTia.Web.TCustomOLAPGrid;
namespace SydeMex.CyriTia.Web
#else
using SydeMex.Common;
namespace SydeMex.WinForms
#endif
{
    public class TCubeDimensions : List<TCubeDimension>, IStreamedObject
    {
        /// <summary>The cube, set when the dimensions are read from a stream.</summary>
        internal TCyriTia FCube;

        void IStreamedObject.WriteStream(BinaryWriter writer, object options)
        {
            TCubeMetadataStream.WriteDimensions(writer, this);
        }

        void IStreamedObject.ReadStream(BinaryReader reader, object options)
        {
            TCubeMetadataStream.ReadDimensions(reader, this, FCube ?? options as TCyriTia);
        }

        /// <summary>The dimension that has a hierarchy on the same table and field as the measure.</summary>
        internal TCubeDimension FindByMeasure(TCubeMeasure measure)
        {
            foreach (TCubeDimension d in this)
                foreach (TCubeHierarchy h in d.FHierarchies)
                    if (h.FDataTable == measure.FDataTable && h.FDisplayField == measure.FSourceField)
                        return d;
            return null;
        }

        /// <summary>The cube's measure on the table's field (the cube editor marks the field's list item with it).</summary>
        internal TCubeMeasure FindByMeasure(string dataTable, string sourceField)
        {
            if (FCube == null) return null;
            foreach (TCubeMeasure m in FCube.Measures)
                if (m.FDataTable == dataTable && m.FSourceField == sourceField)
                    return m;
            return null;
        }

        public TCubeDimension Find(string uniqueName)
        {
            foreach (TCubeDimension d in this)
                if (d.FUniqueName == uniqueName) return d;
            return null;
        }

        public TCubeDimension FindByDisplayName(string displayName)
        {
            foreach (TCubeDimension d in this)
                if (string.Compare(d.FDisplayName, displayName, StringComparison.CurrentCultureIgnoreCase) == 0)
                    return d;
            return null;
        }

        public TCubeHierarchy FindHierarchy(string uniqueName)
        {
            foreach (TCubeDimension d in this)
            {
                TCubeHierarchy h = d.FHierarchies.Find(uniqueName);
                if (h != null) return h;
            }
            return null;
        }

        public TCubeHierarchy FindHierarchyByDisplayName(string displayName)
        {
            foreach (TCubeDimension d in this)
            {
                TCubeHierarchy h = d.FHierarchies.FindByDisplayName(displayName);
                if (h != null) return h;
            }
            return null;
        }

        /// <summary>
        /// The level with the given unique name in any hierarchy (composite ones included).
        /// </summary>
        internal TCubeLevel FindLevel(string uniqueName)
        {
            foreach (TCubeDimension d in this)
                foreach (TCubeHierarchy h in d.FHierarchies)
                    foreach (TCubeLevel l in h.FLevels)
                        if (l.FUniqueName == uniqueName) return l;
            return null;
        }

        /// <summary>
        /// Drops the levels and members read from the data; the metadata stays.
        /// </summary>
        internal void ClearMembers()
        {
            foreach (TCubeDimension d in this)
                foreach (TCubeHierarchy h in d.FHierarchies)
                    h.ClearMembers();
        }

        public TCubeDimension this[string uniqueName]
        {
            get { return Find(uniqueName); }
        }
    }
}
