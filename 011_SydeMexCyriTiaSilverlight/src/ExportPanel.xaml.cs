/*
 * Draws an export panel header that copies the look of a DraggablePanel. LoadHeader copies the
 * source's title, header background, border and font settings, and its content border brush onto
 * this control's own elements. The values are read at the moment of the call, so later changes to
 * the source need another call.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace SydeMex.CyriTia.Silverlight {
    public partial class ExportPanel : UserControl
    {
        public ExportPanel()
        {
            // Required to initialize variables
            InitializeComponent();
        }

        internal void LoadHeader(DraggablePanel ASource)
        {
            tbHeader.Text = ASource.Title;          
            bdHeader.Background = ASource.HeaderBackground;
            bdHeader.BorderBrush = ASource.HeaderBorderBrush;
            tbHeader.FontSize = ASource.HeaderFontSize;
            tbHeader.FontStyle = ASource.HeaderFontStyle;
            tbHeader.FontWeight = ASource.HeaderFontWeight;
            tbHeader.Foreground = ASource.HeaderForeground;
            bdContent.BorderBrush = ASource.ContentBorderBrush;
        }
    }
}
