/*
 * A handle that shows a gradient's direction by sitting on a circle. Setting Angle in degrees
 * places it on the parent Canvas, and pressing it starts a drag through the enclosing
 * GradientEditorControl. Changes made through the dependency property system are routed back into
 * the Angle setter, so the position also follows values set that way.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SydeMex.CyriTia.Web.Forms
{
    /// <summary>
    /// Interaction logic for GradientDirectionControl.xaml
    /// </summary>
    public partial class GradientDirectionControl : UserControl, IDraggableObject
    {
        private string hint = "";

        public GradientDirectionControl()
        {
            this.InitializeComponent();
            this.ToolTip = "Hold down the left mouse button and drag the control\nto change the gradient direction.\nTo receive the discret control position, drag it holding down the 'ctrl' key.";
        }

        //this.Parent is Canvas
        public Canvas Owner { get { return (Canvas)this.Parent; } }

        // Using a DependencyProperty as the backing store for AngleProperty.  This enables animation, styling, binding, etc...
        public static DependencyProperty angleProperty;

        /// <summary>
        /// Re-enters the Angle setter so the handle moves when the value is set without the CLR
        /// property. The setter stores the same value again, which raises no new change.
        /// </summary>
        private static void OnAnglePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GradientDirectionControl sender = ((GradientDirectionControl)d);
            double val = 0;
            val = (double)e.NewValue;
            sender.Angle = val;
        }

        public double Angle
        {
            get { return (double)GetValue(angleProperty); }
            set 
            { 
                SetValue(angleProperty, value);
                // Places the handle's corner on a circle of radius 32.5 around (40, 40), shifted
                // by 7.5 on each axis. Example: Angle 0 gives left 65 and top 32.5, while Angle 90
                // gives left 32.5 and top 0. Sine is subtracted because canvas Y grows downward,
                // so positive angles turn counterclockwise.
                Canvas.SetLeft(this, 40 + Math.Cos(Angle * Math.PI / 180) * 32.5 - 7.5);
                Canvas.SetTop(this, 40 - Math.Sin(Angle * Math.PI / 180) * 32.5 - 7.5);
            }
        }

        static GradientDirectionControl()
        {
            FrameworkPropertyMetadata offsetMetadata = new FrameworkPropertyMetadata(new PropertyChangedCallback(OnAnglePropertyChanged), null);
            angleProperty = DependencyProperty.Register("Angle", typeof(double), typeof(GradientDirectionControl), offsetMetadata);
            
        }

        private void directionSider_MouseDown(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // Expects the Canvas to sit inside two nested Grids inside the GradientEditorControl;
            // any other nesting makes a cast throw.
            UserControl gEditor = (UserControl)((Grid)((Grid)this.Owner.Parent).Parent).Parent;
            ((GradientEditorControl)gEditor).StartDragging(this, e);
            this.Focus(); 
        }

        #region IDraggableObject Members

        UIElement IDraggableObject.CloneForDrag()
        {
            return new GradientDirectionControl();
        }

        #endregion
    }
}
