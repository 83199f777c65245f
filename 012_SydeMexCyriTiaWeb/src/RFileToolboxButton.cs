using System.ComponentModel;
using System.Web.UI;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// A toolbox button that works with a layout file (saving or loading the grid's state).
    /// </summary>
    public abstract class RFileToolboxButton : RCommonToolboxButton
    {
        /// <summary>The name offered for the layout file.</summary>
        [NotifyParentProperty(true), DefaultValue("")]
        [Description("The name offered for the layout file")]
        public virtual string FileName
        {
            get { return (string)fState[ButtonID + "FileName"] ?? ""; }
            set
            {
                if (string.IsNullOrEmpty(value))
                    fState.Remove(ButtonID + "FileName");
                else
                    fState[ButtonID + "FileName"] = value;
            }
        }
    }
}
