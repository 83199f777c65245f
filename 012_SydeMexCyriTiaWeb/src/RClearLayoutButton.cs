namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The "Clear layout" button of the Silverlight toolbox. The button types of the shared enum have
    /// no member of its own, so it goes to the client as a common button.
    /// </summary>
    public class RClearLayoutButton : RCommonToolboxButton
    {
        public RClearLayoutButton()
        {
            fButtonType = SydeMex.CyriTia.Common.TToolBoxButtonType.CommonButton;
            ButtonID = "ClearLayoutButton";
        }
    }
}
