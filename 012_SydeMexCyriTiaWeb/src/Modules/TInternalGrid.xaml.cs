namespace SydeMex.CyriTia.Web.Modules
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    public partial class TInternalGrid : UserControl
    {
        public TInternalGrid()
        {
            // Builds the RootLayout grid from the XAML; it must run before RootLayout is touched.
            InitializeComponent();
        }
    }
}
