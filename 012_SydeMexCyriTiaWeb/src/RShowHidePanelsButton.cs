using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The "Hide/show panels" button of the Silverlight toolbox.
    /// </summary>
    public class RShowHidePanelsButton : RCommonToolboxButton
    {
        public RShowHidePanelsButton()
        {
            fButtonType = TToolBoxButtonType.HideShowPanelsButton;
            ButtonID = "HideShowPanelsButton";
        }
    }
}
