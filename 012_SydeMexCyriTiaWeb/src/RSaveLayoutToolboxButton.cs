using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The "Save layout" button of the Silverlight toolbox.
    /// </summary>
    public class RSaveLayoutToolboxButton : RFileToolboxButton
    {
        public RSaveLayoutToolboxButton()
        {
            fButtonType = TToolBoxButtonType.SaveLayoutButton;
            ButtonID = "SaveLayoutButton";
        }
    }
}
