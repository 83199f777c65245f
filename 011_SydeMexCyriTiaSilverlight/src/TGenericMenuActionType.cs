#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.CyriTia.Silverlight
#endif
{
    
    /// <summary>
    /// Implicit ordinals, so new members belong at the end.
    /// </summary>
    public enum TGenericMenuActionType {
        
        Nothing,

        RefreshData,

        RefreshAll,

        ShowDialog,

        Separator,

        RedirectTo,

        Postback,

        CustomAction,

        Copy
    }
}
