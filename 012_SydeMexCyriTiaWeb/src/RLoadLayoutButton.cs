using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The "Load layout" button of the Silverlight toolbox.
    /// </summary>
    public class RLoadLayoutButton : RFileToolboxButton
    {
        public RLoadLayoutButton()
        {
            fButtonType = TToolBoxButtonType.LoadLayoutButton;
            ButtonID = "LoadLayoutButton";
        }
    }
}
