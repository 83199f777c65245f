/*
 * Plays a looping storyboard animation from the moment the control is created; StopAnimation halts
 * it, and nothing here starts it again.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SydeMex.CyriTia.Silverlight
{
    public partial class DragDropTarget : UserControl
    {
        public DragDropTarget()
        {
            // Required to initialize variables
            InitializeComponent();
            Storyboard1.RepeatBehavior = RepeatBehavior.Forever;
            Storyboard1.Begin();
        }

        internal void StopAnimation() {
            Storyboard1.Stop();
        }
    }
}
