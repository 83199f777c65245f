using System;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;


namespace SydeMex.CyriTia.Web.Modules.Dubles
{
    /// <summary>
    /// Grid subclass with the same alignment and tab settings as TContentControl, plus padding and
    /// border values.
    /// </summary>
    public class TCanvas : Grid
    {

        /// <summary>
        /// BorderBrush starts as null, and both alignments below start at Center.
        /// </summary>
        public static readonly DependencyProperty BorderBrushProperty = DependencyProperty.Register("BorderBrush", typeof(Brush), typeof(TContentControl), new PropertyMetadata(null));
        public static DependencyProperty HorizontalContentAlignmentProperty = DependencyProperty.Register("HorizontalContentAlignment", typeof(HorizontalAlignment), typeof(TCanvas), new PropertyMetadata(HorizontalAlignment.Center));

        public static DependencyProperty VerticalContentAlignmentProperty = DependencyProperty.Register("VerticalContentAlignment", typeof(VerticalAlignment), typeof(TCanvas), new PropertyMetadata(VerticalAlignment.Center));
        /// <summary>
        /// Tab stop starts false, tab index 0, and padding and border thickness are zero on every
        /// side.
        /// </summary>
        private Boolean isTabStop;
        private Int32 tabIndex;
        private Thickness padding;
        private Thickness borderThickness;


        public Boolean IsTabStop
        {
            get
            {
                return isTabStop;
            }
            set
            {
                isTabStop = value;
            }
        }
        public Int32 TabIndex
        {
            get
            {
                return tabIndex;
            }
            set
            {
                tabIndex = value;
            }
        }
        /// <summary>
        /// Only stored here; nothing in this class applies it to measure or arrange.
        /// </summary>
        public Thickness Padding
        {
            get
            {
                return padding;
            }
            set
            {
                padding = value;
            }
        }
        public Thickness BorderThickness
        {
            get
            {
                return borderThickness;
            }
            set
            {
                borderThickness = value;
            }
        }
        /// <summary>
        /// Unlike the thickness values, this is backed by a dependency property, so it can be
        /// styled or bound.
        /// </summary>
        public Brush BorderBrush
        {
            get
            {
                return (Brush)GetValue(BorderBrushProperty);
            }
            set
            {
                SetValue(BorderBrushProperty, value);
            }
        }

        public HorizontalAlignment HorizontalContentAlignment
        {
            get
            {
                return (HorizontalAlignment)GetValue(HorizontalContentAlignmentProperty);
            }
            set
            {
                SetValue(HorizontalContentAlignmentProperty, value);
            }
        }

        public VerticalAlignment VerticalContentAlignment
        {
            get
            {
                return (VerticalAlignment)GetValue(VerticalContentAlignmentProperty);
            }
            set
            {
                SetValue(VerticalContentAlignmentProperty, value);
            }
        }
   }
}
