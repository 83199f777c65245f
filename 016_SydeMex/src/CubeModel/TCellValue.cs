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
#if !CYRITIA_WEB
    /// <summary>A captioned value shown with a member (an info attribute).</summary>
    internal class TCellValue : ICellValue
    {
        internal TCellValue(object header, object value)
        {
            Header = header;
            Value = value;
        }

        public object Header { get; set; }

        public object Value { get; set; }
    }
#endif
}
