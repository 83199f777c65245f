namespace SydeMex.CyriTia.Silverlight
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
