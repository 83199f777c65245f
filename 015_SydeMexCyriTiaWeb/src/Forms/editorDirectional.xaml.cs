/*
 * A round handle that sets the gradient angle by sitting on a circle on its Canvas. Changes to
 * Angle move the handle, and pressing it starts a drag through the enclosing
 * GradientEditorControl.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace SydeMex.CyriTia.Web.Forms
{
    public partial class GradientDirectionControl : UserControl, IDraggableObject
    {
        #region Properties
       
        public Canvas Owner { get { return (Canvas)Parent; } }
        string hint = "";
        /// <summary>
        /// Calls the CLR setter so that the handle is repositioned after any change to the
        /// property.
        /// </summary>
        private static void OnAnglePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GradientDirectionControl card = (GradientDirectionControl)d;
            double cost = 0;
            cost = (double)e.NewValue;
            card.Angle = cost;
        }
        public static DependencyProperty angleProperty = DependencyProperty.Register("Angle", typeof(double), typeof(GradientDirectionControl), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnAnglePropertyChanged), null));
        public double Angle
        {
            get
            {
                return (double)GetValue(angleProperty);
            }
            set
            {
                SetValue(angleProperty, value);
                // The circle has radius 32.5 and center (40, 40). At Angle 0 the handle sits at
                // Left 65, Top 32.5; at Angle 90 it sits at Left 32.5, Top 0.
                Canvas.SetLeft(this, 40 + Math.Cos(Angle * Math.PI / 180) * 32.5 - 7.5);//7.5 половина размера ручки
                // The sine is subtracted because Canvas Y grows downward, so positive angles move
                // the handle upward.
                Canvas.SetTop(this, 40 - Math.Sin(Angle * Math.PI / 180) * 32.5 - 7.5);

            }
        }
        #endregion
        public GradientDirectionControl()
        {
            InitializeComponent();
            this.ToolTip = "Drag to change the gradient direction";
        }
        private void directionSider_MouseDown(object sender, MouseButtonEventArgs e)
        {
            base.OnMouseLeftButtonDown(e);
            // Expects the nesting Canvas, Grid, Grid, editor control; any other layout makes these
            // casts fail.
            UserControl parent = (UserControl)((Grid)((Grid)Owner.Parent).Parent).Parent;
            ((GradientEditorControl)parent).StartDragging(this, e);
            this.Focus();
        }
        UIElement IDraggableObject.CloneForDrag() { return new GradientDirectionControl(); }
    }
}
