using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The "Measures" button of the Silverlight toolbox.
    /// </summary>
    public class RMeasureButton : RCommonToolboxButton
    {
        public RMeasureButton()
        {
            fButtonType = TToolBoxButtonType.MeasureButton;
            ButtonID = "MeasureButton";
        }
    }
}
