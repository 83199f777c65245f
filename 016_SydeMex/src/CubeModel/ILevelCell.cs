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
    public interface ILevelCell : ICell
    {
        TLevel Level
        {
            get;
        }
        void ExpandAllNodes(TPossibleDrillActions Mode);
        void CollapseAllNodes();
        TPossibleDrillActions PossibleDrillActions
        {
            get;
        }
        TInfoAttribute Attribute
        {
            get;
        }
        byte Indent
        {
            get;
        }
    }
}
