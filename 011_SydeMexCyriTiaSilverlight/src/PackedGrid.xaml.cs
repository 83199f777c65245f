/*
 * User control whose XAML, loaded by InitializeComponent, supplies the spRoot panel that
 * GridPacker fills.
 */
namespace SydeMex.CyriTia.Silverlight
{
    using System.Windows.Controls;

    public partial class PackedGrid : UserControl
    {
        public PackedGrid()
        {
            InitializeComponent();
        }
    }
}
