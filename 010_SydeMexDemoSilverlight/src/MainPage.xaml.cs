/*
 * Hosts a grid and a chart on separate tabs sharing one toolbar; on a tab switch the toolbar moves
 * to the shown control and the left control's layout is copied across.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;
using SydeMex.CyriTia.Silverlight.Controls;

namespace SydeMex.Demo.Silverlight
{
    public partial class MainPage : UserControl
    {
        public MainPage()
        {
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {

        }

        private void tabControl1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // RemovedItems holds the tab being left; with none, as on the first selection, there
            // is nothing to copy.
            if (e.RemovedItems.Count == 0)
                return;
            var tab = e.RemovedItems[0] as TabItem;
            if (tab == tabGrid)
            {
                // Leaving the grid shows the chart, so the toolbar is retargeted, and an active
                // grid's layout XML, delivered through a callback, is written into the chart.
                toolbar.OLAPControl = chart;
                if (grid.Active)
                    grid.Serializer.ReadXML((res) => { chart.Serializer.WriteXML(res); });
            }
            if (tab == tabChart)
            {
                toolbar.OLAPControl = grid;
                if (chart.Active)
                    chart.Serializer.ReadXML((res) => {grid.Serializer.WriteXML(res); });
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
        }

        private void grid_LostFocus(object sender, RoutedEventArgs e)
        {
        }

        private void grid_Loaded(object sender, RoutedEventArgs e)
        {
            toolbar.OLAPControl = grid;
        }

        private void grid_DrawCell(object sender, DrawCellEventArgs e)
        {
        }

        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            grid.Active = true;
        }
    }
}
