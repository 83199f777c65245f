using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// A toolbox button as the Silverlight client receives it: the run-time copy of a
    /// RCommonToolboxButton with the tooltip in the page's language.
    /// </summary>
    public class RToolBoxButton
    {
        public TToolBoxButtonType ButtonType;
        public string Tooltip;
        public string ButtonId;
        public string Image;
        public string FileName;
        public string ClientScript;
        public bool Visible;
        public TClientActionHandlingType HandlingType;

        public RToolBoxButton()
        {
        }

        internal RToolBoxButton(TOLAPGridGeneric grid, string buttonId, string tooltip, string image, string clientScript,
            bool visible, TClientActionHandlingType handlingType, TToolBoxButtonType buttonType)
        {
            ButtonId = buttonId;
            Tooltip = tooltip;
            Image = image;
            ClientScript = clientScript;
            Visible = visible;
            HandlingType = handlingType;
            ButtonType = buttonType;
        }
    }
}
