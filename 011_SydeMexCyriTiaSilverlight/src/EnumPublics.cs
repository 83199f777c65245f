using System.Xml.Serialization;
#if CYRITIA_WEB
namespace SydeMex.CyriTia.Common
#else
namespace SydeMex.CyriTia.Silverlight
#endif
{
#if !CYRITIA_WEB
    /// <summary>
    /// Explicit numbers set the values exchanged for each action, so existing ones must not be
    /// renumbered.
    /// </summary>
    public enum OLAPAction {
        
        Nothing = 0,

        RequestMenu = 1,

        RequestFilterMenu = 2,

        RequestMembers = 3,

        StringAction = 4,

        ApplyMemberFilter = 5,

        ApplyChartMembersFilter = 6,

        RequestConnectionInfo = 7,

        UploadStateFile = 8,

        RequestStateFile = 9,

        ExportData = 10
    }
#endif
    
    public enum TChartAxisFormat
    {
        
        Discrete,
        
        Continuous,
    }
    
    public enum TClientActionHandlingType
    {
        ClientOnly,
        
        Postback,
        
        Callback,
    }
    
    
#if !CYRITIA_WEB
    public enum THierarchyOrigin {
        
        hoUnknown,
        
        hoAttribute,
        
        hoParentChild,
        
        hoUserDefined,

        hoNamedSet
    }

    public enum TLayoutArea
    {
        
        laRow,
        
        laColumn,
        
        laColor,
        
        laSize,
        
        laShape,
        
        laDetails,
        
        laTree,

        laNone,

        laPage,
    }
    
    /// <summary>
    /// Members have implicit ordinal values, so inserting one shifts every later number. Every type
    /// the toolbox builds without a custom image needs an entry in Toolbox.ImageResource.
    /// CommonButton is only a splitter tag.
    /// </summary>
    public enum TToolBoxButtonType
    {
        
        ConnectButton,
        
        SaveLayoutButton,
        
        LoadLayoutButton,

        ClearLayoutButton,
        
        IncScaleButton,
        
        DecScaleButton,
        
        ResetScaleButton,
        
        JPEGButton,
        
        CSVButton,
        
        HTMLButton,
        
        PDFButton,
        
        XLSButton,
        
        TXTButton,
        
        XPSButton,
        
        CustomButton,
        
        MeasureButton,
        
        CommonButton,

        HideShowPanelsButton,
    }    
#endif
}
