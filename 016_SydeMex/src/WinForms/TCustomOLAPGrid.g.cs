#pragma warning disable 1591

namespace SydeMex.WinForms 
{
    using SydeMex.Common;
	using System;
	using System.Collections.Generic;
	using System.Web;
	using System.Windows.Forms;

    [Obsolete("Use TCustomOLAPControl type")]
    public abstract class TCustomOLAPGrid : TCustomOLAPControl
    {

        protected TCustomOLAPGrid() 
        {	
        }
    }

}
#pragma warning restore 1591
