#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// Header and Value are object, so any type can be stored, including null.
    /// </summary>
    public interface ICellValue
    {
        object Header { get;  set;}
        object Value { get; set; }
    }
}
