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
    /// A dimension of the cube: a named group of hierarchies.
    /// </summary>
    public class TCubeDimension
    {
        internal TCyriTia FCube;
        internal string FDisplayName;
        internal string FUniqueName;
        internal string FDescription;
        internal TDimensionType fDimensionType = TDimensionType.dtNormal;
        internal TCubeHierarchies FHierarchies;

        public TCubeDimension()
        {
            FHierarchies = new TCubeHierarchies(this);
        }

        internal void Init(TCyriTia cube)
        {
            FCube = cube;
        }

        [Browsable(false)]
        public TCyriTia Cube { get { return FCube; } }

        /// <summary>True for a dimension of dates.</summary>
        public bool IsTimeDimension
        {
            get { return fDimensionType == TDimensionType.dtTime || FHierarchies.Any(h => h.IsDate); }
        }

        public string DisplayName
        {
            get { return FDisplayName; }
            set { FDisplayName = value; }
        }

        public string UniqueName
        {
            get { return FUniqueName; }
            set { FUniqueName = value; }
        }

        [DefaultValue(null)]
        public string Description
        {
            get { return FDescription; }
            set { FDescription = value; }
        }

        [DefaultValue(TDimensionType.dtNormal)]
        internal TDimensionType DimensionType
        {
            get { return fDimensionType; }
            set { fDimensionType = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TCubeHierarchies Hierarchies
        {
            get { return FHierarchies; }
        }

        public override string ToString()
        {
            return FDisplayName;
        }
    }
}
