using System.Windows.Forms;

namespace SydeMex.Common
{
    /// <summary>
    /// Geometry part of a cell's look: border width, inner decreases, image placement and corner radiuses.
    /// </summary>
    internal interface ISettingsSizing
    {
        float BorderWidth { get; set; }
        Padding Decreases { get; set; }
        TImagePosition ImagePosition { get; set; }
        bool ImageStretch { get; set; }
        TRadiuses Radiuses { get; set; }
    }
}
