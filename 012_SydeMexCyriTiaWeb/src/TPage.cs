/*
 * A Grid used as a page, with an extra FixedWidth property.
 */
using System.Windows.Controls;

namespace SydeMex.CyriTia.Web
{
    internal class TPage : Grid
    {
        public double FixedWidth { get; set; }
    }
}
