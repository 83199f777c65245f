using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The "Full screen" button of the Silverlight toolbox.
    /// </summary>
    public class RFullScreenButton : RCommonToolboxButton
    {
        public RFullScreenButton()
        {
            fButtonType = TToolBoxButtonType.FullScreenButton;
            ButtonID = "FullScreenButton";
        }
    }
}
