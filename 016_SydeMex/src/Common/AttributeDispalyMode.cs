using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Common
#else
namespace SydeMex.Common
#endif
{
    /// <summary>How the grid shows a level's info attribute: not at all, as a column beside the
    /// members, or in the members' tooltips.</summary>
    public enum AttributeDispalyMode
    {
        None,
        AsColumn,
        AsTooltip
    }
}
