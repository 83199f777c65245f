/*
 * A draggable color-stop marker placed on a Canvas inside the gradient editor. Its horizontal
 * position comes from Offset, a fraction of the canvas width, and the marker is centered on that
 * point. A single left click hands the marker to the enclosing GradientEditorControl to start a
 * drag.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace SydeMex.CyriTia.Web.Forms
{
    public partial class ColorControl : UserControl, IDraggableObject
    {
        #region Properties
        
        public Canvas Owner { get { return (Canvas)Parent; } }
        /// <summary>
        /// Hides FrameworkElement.Width and returns half the rendered width; the Offset setter uses
        /// it to center the marker.
        /// </summary>
        public double Width { get { return ActualWidth / 2; } }
        
        public static DependencyProperty colorStopProperty = DependencyProperty.Register("colorStop", typeof(Color), typeof(ColorControl), null);
        string hint = "";
        public Color colorStop
        {
            get { return (Color)GetValue(colorStopProperty); }
            set { SetValue(colorStopProperty, value); }
        }
        public static DependencyProperty offsetProperty = DependencyProperty.Register("Offset", typeof(double), typeof(ColorControl), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnOffsetPropertyCanged), null));
        /// <summary>
        /// Writes the new value back through the CLR setter so Canvas.Left is updated even when the
        /// property changes by binding or SetValue. Setting an equal value raises no further
        /// change, so there is no loop.
        /// </summary>
        private static void OnOffsetPropertyCanged(DependencyObject d,DependencyPropertyChangedEventArgs e)
        {
            ColorControl card = (ColorControl)d;
            double cost = 0;
            cost = (double)e.NewValue;
               card.Offset = cost;
           
        }
        public double Offset
        {
            get
            {
                return (double)GetValue(offsetProperty);
            }
            set
            {
                SetValue(offsetProperty, value);
                // For Offset 0.5 on a 200-wide canvas with a 10-wide marker, Left = 100 - 5 = 95.
                // This requires the parent to be a Canvas.
                Canvas.SetLeft(this, value * Owner.ActualWidth - Width);
            }
        }
        #endregion
        public ColorControl()
        {
            InitializeComponent();
        }
        public ColorControl(Color AColorControl)
        {
            InitializeComponent();
            colorStop = AColorControl;
            this.Focusable = true;
            this.ToolTip = "Double Click to edit color";

        }
        UIElement IDraggableObject.CloneForDrag() { return new ColorControl(); }

        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Drag starts only on a single click; double clicks are left alone.
            if (e.ClickCount < 2)
            {
                base.OnMouseLeftButtonDown(e);
                // Walks Canvas, Border, Grid and then the editor control; a different visual
                // nesting makes these casts throw.
                UserControl parent = (UserControl)((Grid)((Border)Owner.Parent).Parent).Parent;
                ((GradientEditorControl)parent).StartDragging(this, e);

            }
        }

        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Focus();
        }
    }
}
