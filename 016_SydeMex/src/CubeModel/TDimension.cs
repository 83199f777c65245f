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
    /// <summary>
    /// A dimension of the cube as a control sees it: the control's hierarchies of it.
    /// </summary>
    public class TDimension : IDescriptionable, IStreamedObject
    {
        internal TCustomOLAPControl FGrid;
        internal TCubeDimension FCubeDimension;
        internal string FUniqueName;
        internal THierarchies FHierarchies;
        internal TDimensionVisibility FVisibilityType = TDimensionVisibility.dvVisible;

        public TDimension(TCustomOLAPControl grid)
        {
            FGrid = grid;
            FHierarchies = new THierarchies(this);
        }

        public TCustomOLAPControl Grid { get { return FGrid; } }

        public TCubeDimension CubeDimension { get { return FCubeDimension; } }

        public string UniqueName { get { return FCubeDimension != null ? FCubeDimension.FUniqueName : FUniqueName; } }

        public string DisplayName { get { return FCubeDimension != null ? FCubeDimension.FDisplayName : FUniqueName; } }

        public string Description { get { return FCubeDimension != null ? FCubeDimension.FDescription : ""; } }

        public THierarchies Hierarchies { get { return FHierarchies; } }

        public TDimensionVisibility VisibilityType
        {
            get { return FVisibilityType; }
            set { FVisibilityType = value; }
        }

        public bool Visible
        {
            get { return FVisibilityType == TDimensionVisibility.dvVisible; }
            set { FVisibilityType = value ? TDimensionVisibility.dvVisible : TDimensionVisibility.dvHidden; }
        }

        void IStreamedObject.WriteStream(BinaryWriter writer, object options)
        {
            TStreamUtils.WriteString(writer, UniqueName);
            TStreamUtils.WriteStreamedObject(writer, FHierarchies, options);
        }

        void IStreamedObject.ReadStream(BinaryReader reader, object options)
        {
            FUniqueName = TStreamUtils.ReadString(reader);
            if (FGrid != null && FGrid.Cube != null)
                FCubeDimension = FGrid.Cube.Dimensions.Find(FUniqueName);
            TStreamUtils.ReadStreamedObject(reader, FHierarchies, options);
        }

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
