using System;
using System.ComponentModel;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Built-in button for adding a calculated measure: the toolbox raises ToolboxItemAction for it,
    /// where the page asks for the measure's name and expression.
    /// </summary>
    [TypeConverter(typeof(EmptyStringExpandableObjectConverter))]
    public class TAddCalculatedMeasureButton : TCommonToolboxButton
    {
        private static readonly Guid fID = new Guid("8A4D2C61-0E9B-4F37-B5C2-1D7E3A9F6B24");

        [EditorBrowsable(EditorBrowsableState.Never), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public override string ButtonID
        {
            get { return fID.ToString(); }
            set { }
        }

        protected override string RealImage()
        {
            return string.IsNullOrEmpty(Image) ? fOwner.ImageUrl("Calculated_add.gif") : Image;
        }

        protected override string RealTooltip()
        {
            return string.IsNullOrEmpty(Tooltip) ? "Add a calculated measure" : Tooltip;
        }
    }
}
