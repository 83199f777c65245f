using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// An enumerated class that describes the position of the legend
    /// </summary>
    public enum LegendPlacement
    {
        /// <summary>
        /// At the top
        /// </summary>
        Top = 1,
        /// <summary>
        /// At the bottom
        /// </summary>
        Bottom = 2,
        /// <summary>
        /// On the left
        /// </summary>
        Left = 4,
        /// <summary>
        /// On the right
        /// </summary>
        Right = 8,
        Floating = 16
    }
}
