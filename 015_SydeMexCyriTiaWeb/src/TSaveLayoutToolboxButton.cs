using System;
using System.ComponentModel;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Built-in button that sends the grid's layout (hierarchies and measures on the axes, filters)
    /// to the browser as an XML file; the "Load layout" button reads it back.
    /// </summary>
    [TypeConverter(typeof(EmptyStringExpandableObjectConverter))]
    public class TSaveLayoutToolboxButton : TCommonToolboxButton
    {
        private const string __FileName = "Layout";
        /// <summary>A fixed ID keeps the state keys of the button the same on every request.</summary>
        private static readonly Guid fID = new Guid("3F1C6E2A-5B7D-4C1E-9A2F-6D8B0E4C7A11");

        [EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string ButtonID
        {
            get { return fID.ToString(); }
            set { }
        }

        /// <summary>The name of the layout file (without extension).</summary>
        [Description("The name of the layout file (without extension)"), DefaultValue(__FileName), NotifyParentProperty(true)]
        public override string FileName
        {
            get { return (string)fState[ButtonID + "FileName"] ?? __FileName; }
            set
            {
                if (string.IsNullOrEmpty(value) || value == __FileName)
                    fState.Remove(ButtonID + "FileName");
                else
                    fState[ButtonID + "FileName"] = value;
            }
        }

        protected override string RealImage()
        {
            return string.IsNullOrEmpty(Image) ? fOwner.ImageUrl("RsSaveLayout.png") : Image;
        }

        protected override string RealTooltip()
        {
            return string.IsNullOrEmpty(Tooltip) ? "Save the grid layout" : Tooltip;
        }
    }
}
