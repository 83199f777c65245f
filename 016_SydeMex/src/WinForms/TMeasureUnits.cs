using System;
using System.ComponentModel;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// Units of the export page settings (page size, margins). The conversions are in TExportCommon:
    /// a dot is 1/72 inch and a print dot 1/100 inch.
    /// </summary>
    public enum TMeasureUnits
    {
        [Description("Millimeters")]
        muMM = 0,
        [Description("Inches")]
        muInch = 1,
        [Description("Points")]
        muDot = 2,
        [Description("1/100 inch")]
        muPrintDot = 3
    }
}
