using System;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// NumberFormat is a free string, and Indent is a plain integer with no range enforced here.
    /// </summary>
    public interface ICellStyle
    {
        HorizontalAlignmentStyle HorizontalAlignment { get; set; }
        Int32 Indent { get;  set; }
        String NumberFormat { get;set; }
        Boolean ShrinkToFit { get; set; }
        VerticalAlignmentStyle VerticalAlignment {get; set; }
        Boolean WrapText { get; set; }
    }
}
