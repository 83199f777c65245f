using System;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The export buttons (JPEG, CSV, XLS, HTML, XPS, PDF) of the Silverlight toolbox; the type tells the client which one it is, the fixed ID
    /// keeps the button's state under the same keys on every page.
    /// </summary>
    public class RExportToolboxButton : RCommonToolboxButton
    {
        public RExportToolboxButton(TToolBoxButtonType buttonType, Guid id)
        {
            fButtonType = buttonType;
            ButtonID = id.ToString();
        }
    }
}
