using System;
using System.Windows;
using System.Windows.Controls;

namespace SydeMex.CyriTia.Web.Modules.Dubles
{
    /// <summary>
    /// Base for the placeholder controls below. It adds centered content alignment and tab
    /// settings.
    /// </summary>
    public class TContentControl:ContentControl
    {
        /// <summary>
        /// Both alignment properties default to Center until a value is set.
        /// </summary>
        public static DependencyProperty HorizontalContentAlignmentProperty = DependencyProperty.Register("HorizontalContentAlignment", typeof(HorizontalAlignment), typeof(TContentControl), new PropertyMetadata(HorizontalAlignment.Center));

        public static DependencyProperty VerticalContentAlignmentProperty = DependencyProperty.Register("VerticalContentAlignment", typeof(VerticalAlignment), typeof(TContentControl), new PropertyMetadata(VerticalAlignment.Center));


        private Boolean isTabStop;
        private Int32 tabIndex;

        /// <summary>
        /// These are plain fields that hide the inherited members. They raise no change
        /// notification and can't be styled or bound, and code typed as Control sees the base
        /// values.
        /// </summary>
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
