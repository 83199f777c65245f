using System;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The connect and scale buttons (connect, increase, decrease and reset the chart scale) of the Silverlight toolbox; the type tells the client which one it is, the fixed ID
    /// keeps the button's state under the same keys on every page.
    /// </summary>
    public class RConnectScaleToolboxButton : RCommonToolboxButton
    {
        public RConnectScaleToolboxButton(TToolBoxButtonType buttonType, Guid id)
        {
            fButtonType = buttonType;
            ButtonID = id.ToString();
        }
    }
}
