/*
 * A draggable marker for one gradient stop that holds the stop's color and offset and keeps itself
 * on the parent Canvas, with its horizontal center at offset times the canvas width. Setting
 * Offset moves the control with Canvas.SetLeft, both through the property and through the
 * dependency property system. A single left press hands the control to the enclosing
 * GradientEditorControl's StartDragging, which is found by walking a fixed chain of parents. Any
 * mouse press gives the control keyboard focus.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;


namespace SydeMex.CyriTia.Web.Forms
{
	/// <summary>
	/// Interaction logic for ColorControl.xaml
	/// </summary>
	public partial class ColorControl : UserControl, IDraggableObject
	{
        public static DependencyProperty offsetProperty;
        public static DependencyProperty colorStopProperty;

        private string hint = "";

		public ColorControl()
		{
			this.InitializeComponent();			
		}

        //this.Parent is Canvas
        public Canvas Owner { get { return (Canvas)this.Parent; } }
        /// <summary>
        /// Half the rendered width, so the Offset setter can center the marker on its offset point
        /// instead of aligning its left edge there.
        /// </summary>
        public double Width { get { return this.ActualWidth / 2; } }
        public Color colorStop { get { return (Color)this.GetValue(colorStopProperty); } set { this.SetValue(colorStopProperty, value); } }
         
         public double Offset
		{
			get { return (double)GetValue(offsetProperty);}
			set 
			{
                SetValue(offsetProperty, value);
				// Example: offset 0.25 on a 200-wide canvas with a 10-wide marker gives left =
				// 0.25*200 - 5 = 45. Owner must already be a Canvas parent, or the cast throws.
				Canvas.SetLeft(this, value * Owner.ActualWidth - Width);
			}
		}

		/// <summary>
		/// Runs when Offset changes through SetValue, for example from a binding, and re-enters the
		/// setter so the marker is also repositioned. The setter then stores the same value again,
		/// so WPF raises no further change and the loop ends.
		/// </summary>
		private static void OnOffsetPropertyCanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
            ColorControl sender = ((ColorControl)d);
			double val = 0;
			val = (double)e.NewValue;
			sender.Offset = val;
            
		}

        static ColorControl()
		{
            FrameworkPropertyMetadata offsetMetadata = new FrameworkPropertyMetadata(new PropertyChangedCallback(OnOffsetPropertyCanged), null);
            colorStopProperty = DependencyProperty.Register("colorStop", typeof(Color), typeof(ColorControl)); 
            offsetProperty = DependencyProperty.Register("Offset", typeof(double), typeof(ColorControl), offsetMetadata); 
		}

        public ColorControl(System.Windows.Media.Color AColorControl)
		{
			this.InitializeComponent();
            this.colorStop = AColorControl;
            this.Focusable = true;
            this.ToolTip = "Hold down the left mouse button and drag the control to change the gradient stop offset.\nDouble left click to open the color dialog to change the gradient stop color.\nPress delete key to remove the gradient stop.";
		}

        #region IDraggableObject Members

        /// <summary>
        /// The clone comes from the parameterless constructor, so it has no color, tooltip or
        /// focusability set.
        /// </summary>
        UIElement IDraggableObject.CloneForDrag()
        {
            return new ColorControl();
        }

        #endregion
        

        private void UserControl_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            if(e.ClickCount < 2)
            {
                base.OnMouseLeftButtonDown(e);
                // Relies on the Canvas being inside a Border, inside a Grid, inside the
                // GradientEditorControl; any other nesting makes a cast throw. Double clicks skip
                // this branch, so they never start a drag.
                UserControl gEditor = (UserControl)((Grid)((Border)this.Owner.Parent).Parent).Parent;
                ((GradientEditorControl)gEditor).StartDragging(this, e);
            }
        }

        private void UserControl_MouseDown(object sender, MouseButtonEventArgs e)
        {
            this.Focus();
        }
    }
}
