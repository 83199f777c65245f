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
    /// <summary>How the members of a level are split into pages on an axis, and the page shown.</summary>
    public class TPagerSettings
    {
        public TPagerSettings()
        {
            LinesInPage = 20;
            CurrentPage = 1;
        }

        public bool AllowPaging { get; set; }

        public int LinesInPage { get; set; }

        public int CurrentPage { get; set; }

        /// <summary>Back to the first page.</summary>
        public void InvalidatePagingState()
        {
            CurrentPage = 1;
        }
    }
}
