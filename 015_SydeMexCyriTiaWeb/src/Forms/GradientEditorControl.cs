/*
 * Edits a WPF LinearGradientBrush: colored slider controls on slidersCanvas stand for the gradient
 * stops of brush, and a round direction control sets the gradient angle. slidersList and
 * brush.GradientStops are kept as parallel lists, so index i in one matches index i in the other,
 * and currentSliderIndex points into both; OrderSliders sorts them together by offset. Dragging
 * starts in StartDragging, which captures the mouse and hooks move and release handlers that
 * EndDrag later removes. An angle change runs CalcGradientDirect to turn degrees into start and
 * end points, and UpdateDirectBrush then copies brush with those points into the ellipse preview.
 * LoadBrush fills the editor from an existing brush, and GetCorrectBrush returns a sorted copy
 * with stops pinned at offsets 0 and 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Data;
using System.Windows.Markup;

namespace SydeMex.CyriTia.Web.Forms
{
    /// <summary>
    /// Interaction logic for GradientEditorControl.xaml
    /// </summary>
    public partial class GradientEditorControl : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Element being dragged between StartDragging and EndDrag; it is null when no drag is
        /// running.
        /// </summary>
        private IDraggableObject draggedObject;

        /// <summary>
        /// Index of the selected slider, valid in both slidersList and brush.GradientStops because
        /// the two lists are kept in the same order.
        /// </summary>
        private int currentSliderIndex;

        /// <summary>
        /// Slider width in pixels; half of it is subtracted from a canvas x so that the slider's
        /// middle sits on its offset.
        /// </summary>
        private double sliderActualWidth = 24.0;

        /// <summary>
        /// Start and end of the gradient axis in relative brush coordinates (0 to 1); the defaults
        /// give a left-to-right gradient, which matches angle 0.
        /// </summary>
        private Point startGradientPoint = new Point(0, 0);
        private Point endGradientPoint = new Point(1, 0);

        /// <summary>
        /// One ColorControl per gradient stop, in the same order as brush.GradientStops.
        /// </summary>
        List<ColorControl> slidersList = new List<ColorControl>();

        /// <summary>
        /// Offset bindings between each slider and its gradient stop, added in step with
        /// slidersList.
        /// </summary>
        List<Binding> bindingsSliderOffset = new List<Binding>();

        Binding bindingSliderTextBox = new Binding();

        Binding bindingAngle = new Binding();

        /// <summary>
        /// Step in degrees that the angle snaps to while Ctrl is held during a drag.
        /// </summary>
        double stepAngle = 15.0;

        public rsEditGradientForm parentForm;

        public GradientEditorControl()
        {
            this.InitializeComponent();

            // The preview ellipse gets its own copy, so it can carry a start and end point without
            // changing brush, which gradBorder shows.
            directBrush = brush.Clone();

            gradientDirectionControl.Angle = 0;
            ellipse.Fill = directBrush;

            SetAngleBinding();

        }

        /// <summary>
        /// Walks the logical Parent chain up from sender until it finds an element whose parent is
        /// a GradientEditorControl, and returns that editor. sender must be a FrameworkElement; it
        /// returns sender itself when sender is the editor, and null once the chain ends.
        /// </summary>
        public static GradientEditorControl GetGradEditorReference(object sender)
        {
            bool returnValue = false;
            FrameworkElement fr = (FrameworkElement)sender;

            if (sender is GradientEditorControl) 
                return ((GradientEditorControl)sender);

            while (!returnValue)
            {
                if (fr.Parent == null)
                    return null;
                fr = (FrameworkElement)fr.Parent;
                if (fr.Parent is GradientEditorControl) returnValue = true;
            }

            return ((GradientEditorControl)fr.Parent);

        }

        public void GetParentForm()
        {
            // PresentationSource gives an HwndSource only when the control is shown in a window;
            // before that source is null and nothing is done.
            HwndSource source = PresentationSource.FromVisual(this) as HwndSource;
            if ( source != null )
            {
                System.Windows.Forms.Integration.ElementHost host = System.Windows.Forms.Control.FromChildHandle(source.Handle) as System.Windows.Forms.Integration.ElementHost;
                _ = (rsEditGradientForm)host.FindForm();
            }
        }

        /// <summary>
        /// Replaces every stop in the editor with copies of the stops in ABrush and takes its
        /// direction. All four collections are cleared first so that the parallel lists start empty
        /// and each index matches again.
        /// </summary>
        public void LoadBrush(LinearGradientBrush ABrush)
        {

            slidersCanvas.Children.Clear();
            slidersList.Clear();
            brush.GradientStops.Clear();
            bindingsSliderOffset.Clear();


            foreach (GradientStop stop in ABrush.GradientStops)
            {

                ColorControl sControl = new ColorControl(stop.Color);
                Canvas.SetTop(sControl, 1);

                // The stop is copied, so edits in the editor never reach ABrush.
                brush.GradientStops.Add(new GradientStop(stop.Color, stop.Offset));

                gradBorder.Background = brush;

                sControl.MouseDown += new MouseButtonEventHandler(newColorControl_MouseDown);
                sControl.MouseDoubleClick += new MouseButtonEventHandler(newColorControl_MouseDoubleClick);

                slidersList.Add(sControl);

                this.currentColorBorder.Background = new SolidColorBrush(brush.GradientStops[slidersList.IndexOf(sControl)].Color);
                // The new slider is the last one in the list, and SetBindingToCurrentSlider relies
                // on this index being the last so that its appended binding lines up with it.
                this.currentSliderIndex = slidersList.IndexOf(sControl);

                slidersCanvas.Children.Add(sControl);

                SetBindingToCurrentSlider();
                SetBindingLocationTextBox();

                // Set after the two-way binding exists, so the value also flows back to the
                // matching gradient stop.
                sControl.Offset = stop.Offset;

                // Centers the slider on its offset: with a canvas 200 wide and offset 0.5 the left
                // edge is 100 - 12 = 88.
                Canvas.SetLeft(sControl, stop.Offset * slidersCanvas.ActualWidth - sliderActualWidth / 2);

            }


            startGradientPoint = ABrush.StartPoint;
            endGradientPoint = ABrush.EndPoint;

            // The angle is rebuilt from the loaded points, since the direction control holds
            // degrees and not points.
            gradientDirectionControl.Angle = GetAngle(startGradientPoint, endGradientPoint);

            UpdateDirectBrush();
        }

        /// <summary>
        /// Two-way binding between tbAngle and the direction control's Angle; the PropertyChanged
        /// trigger sends each edit straight back, and "n0" shows whole degrees.
        /// </summary>
        private void SetAngleBinding()
        {

            bindingAngle.Source = gradientDirectionControl;
            bindingAngle.Path = new PropertyPath("Angle");
            bindingAngle.Mode = BindingMode.TwoWay;
            bindingAngle.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            bindingAngle.StringFormat = "n0";
            tbAngle.SetBinding(TextBox.TextProperty, bindingAngle);

        }

        /// <summary>
        /// Appends a binding and fills it in at currentSliderIndex, which works only while that
        /// index is the last one, as it is right after a slider is added. The binding ties the
        /// slider's offset property to its gradient stop's Offset in both directions.
        /// </summary>
        private void SetBindingToCurrentSlider()
        {

            bindingsSliderOffset.Add(new Binding());
            bindingsSliderOffset[this.currentSliderIndex].Source = this.brush.GradientStops[this.currentSliderIndex];
            bindingsSliderOffset[this.currentSliderIndex].Path = new PropertyPath("Offset");
            bindingsSliderOffset[this.currentSliderIndex].Mode = BindingMode.TwoWay;
            bindingsSliderOffset[this.currentSliderIndex].UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            this.slidersList[this.currentSliderIndex].SetBinding(ColorControl.offsetProperty, bindingsSliderOffset[this.currentSliderIndex]);

        }

        /// <summary>
        /// Points tbLocation at the selected slider's Offset, replacing the previous binding; "n1"
        /// shows one decimal, so 0.42 shows as 0.4.
        /// </summary>
        private void SetBindingLocationTextBox()
        {

            Binding locationBinding = new Binding();
            locationBinding.Source = slidersList[this.currentSliderIndex];
            locationBinding.Path = new PropertyPath("Offset");
            locationBinding.Mode = BindingMode.TwoWay;
            locationBinding.UpdateSourceTrigger = UpdateSourceTrigger.PropertyChanged;
            locationBinding.StringFormat = "n1";
            tbLocation.SetBinding(TextBox.TextProperty, locationBinding);

        }

        #region DragAction

        /// <summary>
        /// Starts a drag by capturing the mouse on the element, so move and release events keep
        /// reaching it outside its bounds. Returns false for a null argument or when the capture
        /// fails; the element must be a UIElement.
        /// </summary>
        public bool StartDragging(IDraggableObject ADraggableObject, MouseButtonEventArgs e)
        {
            IDraggableObject canBeDragged = ADraggableObject;
            if (canBeDragged == null) return false;
            draggedObject = ADraggableObject;
            var uiElement = (UIElement)draggedObject;
            if (!uiElement.CaptureMouse())
            {
                return false;
            }
            uiElement.LostMouseCapture += DragAction_LostMouseCapture;
            uiElement.MouseLeftButtonUp += DragAction_MouseLeftButtonUp;
            uiElement.MouseMove += DragAction_MouseMove;

            return true;
        }

        /// <summary>
        /// Handlers are detached before ReleaseMouseCapture, which raises LostMouseCapture, so
        /// DragAction_LostMouseCapture does not run EndDrag a second time.
        /// </summary>
        private void EndDrag(MouseButtonEventArgs e)
        {
            var uiElement = (UIElement)draggedObject;
            uiElement.LostMouseCapture -= DragAction_LostMouseCapture;
            uiElement.MouseLeftButtonUp -= DragAction_MouseLeftButtonUp;
            uiElement.MouseMove -= DragAction_MouseMove;
            uiElement.ReleaseMouseCapture();
            draggedObject = null;
        }

        /// <summary>
        /// Capture can be lost without a button release, for example to another window; the drag is
        /// closed and the stops sorted as on a normal release.
        /// </summary>
        private void DragAction_LostMouseCapture(object sender, MouseEventArgs e)
        {
            EndDrag(null);
            OrderSliders();
            UpdateDirectBrush();
        }

        private void DragAction_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Only a release with ClickCount below 2 ends the drag here; on the second click of a
            // double click the capture and hooks stay as they are.
            if (e.ClickCount < 2)
            {
                EndDrag(e);
                OrderSliders();
                UpdateDirectBrush();
                e.Handled = true;
            }
        }

        private void DragAction_MouseMove(object sender, MouseEventArgs e)
        {

            // Sorted first so that IndexOf below finds the slider at the index its gradient stop
            // has after the sort.
            OrderSliders();

            if (sender is ColorControl)
            {
                ColorControl sx = (ColorControl)sender;
                int ssi = slidersList.IndexOf(sx);
                Point pt1x = e.GetPosition(slidersCanvas);
                // Offset is the pointer x as a share of the canvas width, clamped to 0..1: with
                // width 200, x = 150 gives 0.75 and x = -10 gives 0. The stop's new Offset flows
                // to the slider through its two-way binding.
                brush.GradientStops[ssi].Offset = pt1x.X / slidersCanvas.ActualWidth;
                if (brush.GradientStops[ssi].Offset < 0)
                    brush.GradientStops[ssi].Offset = 0;
                if (brush.GradientStops[ssi].Offset > 1)
                    brush.GradientStops[ssi].Offset = 1;
            }

            if (sender is GradientDirectionControl)
            {
                GradientDirectionControl sx = (GradientDirectionControl)sender;

                // The angle is measured from the canvas center, taken as half its height on both
                // axes, counterclockwise from the right with y pointing up, and lands in 0..360
                // through the four quadrant cases below.
                Point pt1x = e.GetPosition(this.canvasDirectControl);
                double lx = Canvas.GetLeft(gradientDirectionControl);
                double ty = Canvas.GetTop(gradientDirectionControl);
                double xb = this.canvasDirectControl.ActualHeight / 2;
                double yb = this.gradientDirectionControl.ActualHeight / 2;

                double angle = 0;

                // Upper-right quadrant: atan(rise / run) gives 0..90; a point 10 right of and 10
                // above the center gives 45.
                if ((pt1x.X >= this.canvasDirectControl.ActualHeight / 2)
                    && (pt1x.Y <= this.canvasDirectControl.ActualHeight / 2))
                {

                    double dty = (this.canvasDirectControl.ActualHeight / 2 - pt1x.Y) / (-this.canvasDirectControl.ActualHeight / 2 + pt1x.X);

                    double angretx;

                    angretx = Math.Atan(dty);

                    angle = angretx * 180 / Math.PI;

                }
                // Lower-right quadrant: the absolute angle below the axis is taken from 360,
                // giving 270..360; 10 right and 10 below gives 315.
                if ((pt1x.X >= this.canvasDirectControl.ActualHeight / 2)
                    && (pt1x.Y >= this.canvasDirectControl.ActualHeight / 2))
                {

                    double dty = (this.canvasDirectControl.ActualHeight / 2 - pt1x.Y) / (-this.canvasDirectControl.ActualHeight / 2 + pt1x.X);

                    double angretx;

                    angretx = Math.Atan(Math.Abs(dty));

                    angle = angretx * 180 / Math.PI;

                    angle = angle - 360;

                    angle = angle * -1;

                }
                // Lower-left quadrant: atan of the distance below over the distance left, plus
                // 180, gives 180..270; 10 left and 10 below gives 225.
                if ((pt1x.X < this.canvasDirectControl.ActualHeight / 2)
                    && (pt1x.Y > this.canvasDirectControl.ActualHeight / 2))
                {

                    double dty = (-this.canvasDirectControl.ActualHeight / 2 + pt1x.Y) / (this.canvasDirectControl.ActualHeight / 2 - pt1x.X);

                    double angretx;

                    angretx = Math.Atan(dty);

                    angle = angretx * 180 / Math.PI;

                    angle = angle + 180;

                }

                // Upper-left quadrant: 180 minus atan of the distance above over the distance left
                // gives 90..180; 10 left and 10 above gives 135.
                if ((pt1x.X <= this.canvasDirectControl.ActualHeight / 2)
                    && (pt1x.Y <= this.canvasDirectControl.ActualHeight / 2))
                {

                    double dty = (this.canvasDirectControl.ActualHeight / 2 - pt1x.Y) / (this.canvasDirectControl.ActualHeight / 2 - pt1x.X);

                    double angretx;

                    angretx = Math.Atan(dty);

                    angle = angretx * 180 / Math.PI;

                    angle = angle - 180;

                    angle = angle * -1;

                }

                // With Ctrl held the angle snaps to a multiple of stepAngle. For 40: round(2.67) =
                // 3, plus 1 gives 4; 40 is not above 60, so dby falls back to 3 and the angle
                // becomes 45.
                if ((Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl)))  
                {
                    double dby = Math.Round(angle / stepAngle) + 1;
                    if (angle > dby * stepAngle)
                        dby = dby + 1;
                    else
                        dby = dby - 1;

                    gradientDirectionControl.Angle = stepAngle * dby;
                }
                else
                    gradientDirectionControl.Angle = angle;

                // The points are recomputed before UpdateDirectBrush reads them at the end of this
                // handler.
                CalcGradientDirect();

            }

            UpdateDirectBrush();
        }

        #endregion

        /// <summary>
        /// A click on the gradient bar adds a stop at the click position, but only if the color
        /// dialog is confirmed. The new stop is appended at the end, out of offset order, until the
        /// next OrderSliders.
        /// </summary>
        private void gradBorder_MouseDown(object sender, MouseButtonEventArgs e)
        {

            Point pt1x = e.GetPosition(this.slidersCanvas);
            Color newColor;
            if (this.ShowColorDialog(out newColor) == true)
            {

                ColorControl sControl = new ColorControl(newColor);
                Canvas.SetTop(sControl, 1);

                // Offset is the click x as a share of the canvas width: x = 50 on a 200-wide
                // canvas gives 0.25.
                brush.GradientStops.Add(new GradientStop(newColor, pt1x.X / slidersCanvas.ActualWidth));

                gradBorder.Background = brush;

                sControl.MouseDown += new MouseButtonEventHandler(newColorControl_MouseDown);
                sControl.MouseDoubleClick += new MouseButtonEventHandler(newColorControl_MouseDoubleClick);

                slidersList.Add(sControl);

                this.currentColorBorder.Background = new SolidColorBrush(brush.GradientStops[slidersList.IndexOf(sControl)].Color);
                sControl.Focus();
                // Index of the slider just appended, so the binding helpers below see it as the
                // last entry.
                this.currentSliderIndex = slidersList.IndexOf(sControl);

                slidersCanvas.Children.Add(sControl);

                SetBindingToCurrentSlider();
                SetBindingLocationTextBox();

                sControl.Focus();

                // Same centering as in LoadBrush, but from the click x directly.
                Canvas.SetLeft(sControl, pt1x.X - sliderActualWidth / 2);

            }

            this.UpdateDirectBrush();
            e.Handled = true;
        }

        /// <summary>
        /// Applies the chosen color to every focused slider and to its gradient stop at the same
        /// index, keeping the slider and the brush in agreement.
        /// </summary>
        private void newColorControl_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            Color newColor;

            if (this.ShowColorDialog(out newColor) == true)
            {

                this.currentColorBorder.Background = new SolidColorBrush(newColor);

                foreach (var item in slidersList)
                {
                    if (item.IsFocused == true)
                    {
                        item.colorStop = newColor;
                        brush.GradientStops[slidersList.IndexOf((ColorControl)item)].Color = newColor;
                    }
                }

            }

            this.UpdateDirectBrush();
            e.Handled = true;
        }

        /// <summary>
        /// Selects the clicked slider. Sorting first keeps the index matched with the gradient stop
        /// order.
        /// </summary>
        private void newColorControl_MouseDown(object sender, MouseButtonEventArgs e)
        {

            OrderSliders();

            this.currentSliderIndex = slidersList.IndexOf((ColorControl)sender);

            ColorControl csender = slidersList[this.currentSliderIndex];
            // Removing and re-adding the slider puts it last among the canvas children, so it is
            // drawn above any sliders that overlap it.
            slidersCanvas.Children.Remove(csender);
            slidersCanvas.Children.Add(csender);

            this.currentColorBorder.Background = new SolidColorBrush(brush.GradientStops[slidersList.IndexOf(csender)].Color);

            this.SetBindingLocationTextBox();

            this.CalcGradientDirect();

        }

        /// <summary>
        /// Because of the &amp;&amp; short circuit, the color dialog opens only for a slider that
        /// has focus; with none focused no dialog is shown.
        /// </summary>
        private void currentColorBorder_MouseDown(object sender, MouseButtonEventArgs e)
        {

            Color newColor;

            foreach (var item in slidersList)
            {
                if ((item.IsFocused == true)
                    &&
                    (this.ShowColorDialog(out newColor) == true))
                {
                    item.colorStop = newColor;
                    brush.GradientStops[slidersList.IndexOf((ColorControl)item)].Color = newColor;
                }
            }

            this.UpdateDirectBrush();

        }

        /// <summary>
        /// Shows the Windows Forms color dialog and copies its A, R, G and B channels into a WPF
        /// Color. Returns false on cancel, with newColor left at default(Color).
        /// </summary>
        private bool ShowColorDialog(out Color newColor)
        {

            newColor = new Color();

            System.Windows.Forms.ColorDialog cd = new System.Windows.Forms.ColorDialog();

            if (cd.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {

                newColor = new Color();
                newColor.A = cd.Color.A;
                newColor.B = cd.Color.B;
                newColor.G = cd.Color.G;
                newColor.R = cd.Color.R;

                return true;

            }

            return false;

        }

        /// <summary>
        /// Selection sort on offset that moves each gradient stop and its slider together, so the
        /// parallel lists stay matched. Offsets 0.7, 0.2, 0.5 become 0.2, 0.7, 0.5 after the first
        /// pass and 0.2, 0.5, 0.7 after the second; on equal offsets the earlier one is taken
        /// first, because the test is strict.
        /// </summary>
        private void OrderSliders()
        {

            GradientStop gs = null;

            ColorControl cc = null;

            // The selected slider is remembered by reference, so its index can be found again once
            // the lists are reordered.
            ColorControl current = (currentSliderIndex >= 0 && currentSliderIndex < slidersList.Count) ? slidersList[currentSliderIndex] : null;

            for (int i = 0; i < brush.GradientStops.Count - 1; i++)
            {

                int lowest = 0;

                double cmin = Double.MaxValue;

                for (int j = i; j < brush.GradientStops.Count; j++)
                {

                    if (brush.GradientStops[j].Offset < cmin)
                    {
                        cmin = brush.GradientStops[j].Offset;
                        lowest = j;
                    }

                }

                gs = brush.GradientStops[lowest];
                cc = slidersList[lowest];

                slidersList.Remove(cc);
                slidersList.Insert(i, cc);

                brush.GradientStops.Remove(gs);
                brush.GradientStops.Insert(i, gs);

            }

            if (current != null)
                currentSliderIndex = slidersList.IndexOf(current);

        }

        /// <summary>
        /// A fresh copy of brush with the current start and end points becomes the preview fill, so
        /// color and offset edits made on brush also reach the ellipse.
        /// </summary>
        private void UpdateDirectBrush()
        {
            directBrush = brush.Clone();

            directBrush.StartPoint = startGradientPoint;
            directBrush.EndPoint = endGradientPoint;

            ellipse.Fill = directBrush;

        }

        /// <summary>
        /// Turns the angle into start and end points on the edge of the unit square, through its
        /// center, one case per 45° sector. At 30°, tan = 0.577 gives start (0, 0.789) and end (1,
        /// 0.211); at 60°, 1/tan = 0.577 gives start (0.211, 1) and end (0.789, 0).
        /// </summary>
        private void CalcGradientDirect()
        {

            double angleDegree = gradientDirectionControl.Angle;

            double angleRadian;

            angleRadian = angleDegree * Math.PI / 180;


            // Also takes any angle below zero. An angle above 360 matches no case, so the previous
            // points stay.
            if (angleRadian <= Math.PI / 4)
            {
                startGradientPoint.X = 0;
                endGradientPoint.X = 1;

                startGradientPoint.Y = 0.5 + 0.5 * Math.Tan(angleRadian);
                endGradientPoint.Y = 0.5 - 0.5 * Math.Tan(angleRadian);
            }

            if (angleRadian > Math.PI / 4 && angleRadian <= Math.PI / 2)
            {
                startGradientPoint.Y = 1;
                endGradientPoint.Y = 0;

                startGradientPoint.X = 0.5 - 0.5 / Math.Tan(angleRadian);
                endGradientPoint.X = 0.5 + 0.5 / Math.Tan(angleRadian);
            }


            // Left-pointing sector (135..180): the axis runs from the right edge to the left edge,
            // mirrored around the vertical center line.
            if (angleRadian > Math.PI * 3 / 4 && angleRadian <= Math.PI)
            {
                startGradientPoint.X = 1;
                endGradientPoint.X = 0;

                startGradientPoint.Y = 0.5 + 0.5 * Math.Tan(Math.PI - angleRadian);
                endGradientPoint.Y = 0.5 - 0.5 * Math.Tan(Math.PI - angleRadian);
            }

            if (angleRadian > Math.PI / 2 && angleRadian <= Math.PI * 3 / 4)
            {
                startGradientPoint.Y = 1;
                endGradientPoint.Y = 0;

                startGradientPoint.X = 0.5 + 0.5 / Math.Tan(Math.PI - angleRadian);
                endGradientPoint.X = 0.5 - 0.5 / Math.Tan(Math.PI - angleRadian);
            }

            // Below-left sector (180..225): the axis still goes right to left, but the start sits
            // above the center and the end below it.
            if (angleRadian > Math.PI * 1 && angleRadian <= Math.PI * 5 / 4)
            {
                startGradientPoint.X = 1;
                endGradientPoint.X = 0;

                startGradientPoint.Y = 0.5 - 0.5 * Math.Tan(angleRadian - Math.PI);
                endGradientPoint.Y = 0.5 + 0.5 * Math.Tan(angleRadian - Math.PI);
            }

            // Downward sectors (225..315): the axis runs from the top edge to the bottom edge.
            if (angleRadian > Math.PI * 5 / 4 && angleRadian <= Math.PI * 3 / 2)
            {
                startGradientPoint.Y = 0;
                endGradientPoint.Y = 1;

                startGradientPoint.X = 0.5 + 0.5 * Math.Tan(Math.PI * 3 / 2 - angleRadian);
                endGradientPoint.X = 0.5 - 0.5 * Math.Tan(Math.PI * 3 / 2 - angleRadian);
            }

            if (angleRadian > Math.PI * 3 / 2 && angleRadian <= Math.PI * 7 / 4)
            {
                startGradientPoint.Y = 0;
                endGradientPoint.Y = 1;

                startGradientPoint.X = 0.5 - 0.5 * Math.Tan(angleRadian - Math.PI - Math.PI / 2);
                endGradientPoint.X = 0.5 + 0.5 * Math.Tan(angleRadian - Math.PI - Math.PI / 2);
            }

            // Right-pointing sector below the horizontal (315..360): left to right, with the start
            // above the center and the end below it.
            if (angleRadian > Math.PI * 7 / 4 && angleRadian <= Math.PI * 2)
            {
                startGradientPoint.X = 0;
                endGradientPoint.X = 1;

                startGradientPoint.Y = 0.5 - 0.5 * Math.Tan(Math.PI * 2 - angleRadian);
                endGradientPoint.Y = 0.5 + 0.5 * Math.Tan(Math.PI * 2 - angleRadian);
            }

        }

        /// <summary>
        /// Each edit in tbAngle reaches Angle through the binding, so the points and then the
        /// preview are rebuilt in that order.
        /// </summary>
        private void tbAngle_TextChanged(object sender, TextChangedEventArgs e)
        {

            CalcGradientDirect();

            UpdateDirectBrush();

        }

        /// <summary>
        /// Delete removes the selected stop, its slider and its offset binding, then selects the
        /// last slider, or clears the color box and location text if none are left.
        /// </summary>
        private void UserControl_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Delete)
            {
                if (slidersList.Count > 0)
                {
                    slidersList[currentSliderIndex].MouseDown -= newColorControl_MouseDown;
                    // The stop and the slider are removed at the same index so that the parallel
                    // lists stay matched.
                    brush.GradientStops.RemoveAt(currentSliderIndex);
                    slidersCanvas.Children.Remove(slidersList[currentSliderIndex]);
                    slidersList.Remove(slidersList[currentSliderIndex]);
                    OrderSliders();
                    bindingsSliderOffset.RemoveAt(currentSliderIndex);
                    this.bindingSliderTextBox = null;
                    if (slidersList.Count < 1)
                    {
                        this.currentColorBorder.Background = null;
                        this.tbLocation.Text = "";
                    }
                    else
                    {
                        slidersList[slidersList.Count - 1].Focus();
                        this.currentSliderIndex = slidersList.IndexOf(slidersList[slidersList.Count - 1]);
                        this.currentColorBorder.Background = new SolidColorBrush(brush.GradientStops[slidersList.Count - 1].Color);
                        this.SetBindingLocationTextBox();
                    }
                }
                UpdateDirectBrush();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Inverse of CalcGradientDirect: finds which edge pair the points lie on and rebuilds the
        /// angle in degrees. Start (0, 0.789) and end (1, 0.211) give atan(0.289 / 0.5) = 30.
        /// Points on no such pair, or matching no case, give 0.
        /// </summary>
        private double GetAngle(Point AStartPoint, Point AEndPoint)
        {
            double currAngleRadian = 0;
            double currAngleDegree = 0;
            if ((AStartPoint.X == 0) && (AEndPoint.X == 1))
            {
                if ((AStartPoint.Y >= 0.5) && (AEndPoint.Y <= 0.5))
                {
                    currAngleRadian = Math.Atan((0.5 - AEndPoint.Y) / 0.5);
                }
                if ((AStartPoint.Y < 0.5) && (AEndPoint.Y > 0.5))
                {
                    currAngleRadian = Math.PI * 2 - Math.Atan((0.5 - AStartPoint.Y) / 0.5);
                }
            }

            if ((AStartPoint.X == 1) && (AEndPoint.X == 0))
            {
                if ((AStartPoint.Y >= 0.5) && (AEndPoint.Y <= 0.5))
                {
                    currAngleRadian = Math.PI - Math.Atan((0.5 - AEndPoint.Y) / 0.5);
                }
                if ((AStartPoint.Y < 0.5) && (AEndPoint.Y > 0.5))
                {
                    currAngleRadian = Math.PI + Math.Atan((0.5 - AStartPoint.Y) / 0.5);
                }
            }


            if ((AStartPoint.Y == 0) && (AEndPoint.Y == 1))
            {
                if ((AStartPoint.X >= 0.5) && (AEndPoint.X <= 0.5))
                {
                    currAngleRadian = Math.PI * 3 / 2 - Math.Atan((0.5 - AEndPoint.X) / 0.5);
                }
                if ((AStartPoint.X < 0.5) && (AEndPoint.X > 0.5))
                {
                    currAngleRadian = Math.PI * 3 / 2 + Math.Atan((0.5 - AStartPoint.X) / 0.5);
                }
            }

            if ((AStartPoint.Y == 1) && (AEndPoint.Y == 0))
            {
                if ((AStartPoint.X >= 0.499999999) && (AEndPoint.X <= 0.5))
                {
                    currAngleRadian = Math.PI / 2 + Math.Atan((0.5 - AEndPoint.X) / 0.5);
                }
                if ((AStartPoint.X < 0.5) && (AEndPoint.X > 0.5))
                {
                    currAngleRadian = Math.PI / 2 - Math.Atan((0.5 - AStartPoint.X) / 0.5);
                }
            }

            currAngleDegree = currAngleRadian * 180 / Math.PI;

            return currAngleDegree;


        }

        private void tbLocation_TextChanged(object sender, TextChangedEventArgs e)
        {
           
        }

        /// <summary>
        /// Returns a sorted copy of brush in which offset 0 and offset 1 each hold exactly one
        /// stop, with the editor's current direction. With no stops it returns two transparent
        /// stops at 0 and 1.
        /// </summary>
        public LinearGradientBrush GetCorrectBrush()
        {
            OrderSliders();
            LinearGradientBrush correctBrush = brush.Clone();

            if (brush.GradientStops.Count > 0)
            {               
                OrderSliders();

                // 1. Считаем количество со смещением = 1
                    int sdvig1 = 0;
                // 2. Считаем количество со смещением = 0
                    int sdvig0 = 0;

                    // Whether any stop sits at offset 0.
                    bool null_ok = false; // есть слайдер на нуле
                    // Whether any stop sits at offset 1.
                    bool hundred_ok = false; // есть слайдер на сотне

                    foreach (GradientStop gs in correctBrush.GradientStops)
                    {
                        if (gs.Offset == (double)1)
                        {
                            sdvig1 = sdvig1 + 1;
                            hundred_ok = true;
                        }
                        if (gs.Offset == (double)0)
                        {
                            sdvig0 = sdvig0 + 1;
                            null_ok = true;
                        }
                    }

                // 3. Уменьшения начальное кол-во слайдов на = кол-во со смещением 1
                if (sdvig1 > 1)
                {
                    // After sorting, stops at offset 1 are the last ones; sdvig1 - 1 of them are
                    // removed from the end. Offsets 0, 0.5, 1, 1, 1 keep one stop at 1 and become
                    // 0, 0.5, 1.
                    for (int i = brush.GradientStops.Count - 1; i > brush.GradientStops.Count - sdvig1; i--)
                    {
                        correctBrush.GradientStops.RemoveAt(correctBrush.GradientStops.Count - 1);
                    }
                }

                // 4. Уменьшения начальное кол-во слайдов на = кол-во со смещением 0
                if (sdvig0 > 1)
                {
                    // Likewise, stops at offset 0 are first, and all but one of them are removed
                    // from the front.
                    for (int i = 0; i < sdvig0 - 1; i++)
                    {
                        correctBrush.GradientStops.RemoveAt(0);
                    }
                }

                // A missing end is filled by copying the color of the nearest stop. Offsets 0.2
                // and 0.8 become 0, 0.2, 0.8 and 1, where the stop at 0 has the color at 0.2 and
                // the stop at 1 has the color at 0.8.
                if (null_ok == false)
                {
                    correctBrush.GradientStops.Insert(0, new GradientStop(correctBrush.GradientStops[0].Color, (double)0));
                }

                if (hundred_ok == false)
                {
                    correctBrush.GradientStops.Add(new GradientStop(correctBrush.GradientStops[correctBrush.GradientStops.Count - 1].Color, (double)1));
                }

                // Refreshes directBrush so that the start and end points copied next are the
                // current ones.
                this.UpdateDirectBrush();

                correctBrush.StartPoint = directBrush.StartPoint;
                correctBrush.EndPoint = directBrush.EndPoint;

            }
            else
            {
                correctBrush.GradientStops.Add(new GradientStop(Colors.Transparent, (double)0));
                correctBrush.GradientStops.Add(new GradientStop(Colors.Transparent, (double)1));
            }

            return correctBrush;
        }

    }
}
