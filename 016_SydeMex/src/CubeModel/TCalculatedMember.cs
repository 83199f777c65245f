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
    /// A member whose values come from the control's OnCalcMember event or from an MDX expression.
    /// </summary>
    public class TCalculatedMember : TMember
    {
        internal TCustomMemberPosition FPosition;
        internal string FExpression;

        internal TCalculatedMember(TLevel level, string displayName, string description, TCustomMemberPosition position)
            : base(level, (level.FHierarchy != null ? level.FHierarchy.UniqueName : "[Measures]") + ".[" + displayName + "]", displayName, description)
        {
            FMemberType = TMemberType.mtCalculated;
            FPosition = position;
        }

        public TCustomMemberPosition Position { get { return FPosition; } }

        /// <summary>An MDX expression for the member's values; empty when OnCalcMember computes them.</summary>
        public string Expression
        {
            get { return FExpression; }
            set { FExpression = value; }
        }
    }
}
