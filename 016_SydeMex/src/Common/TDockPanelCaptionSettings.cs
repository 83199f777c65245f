/*
 * Holds the drawing settings for a dock pane caption on top of the shared TSettings: four button
 * icons, button gaps, tooltip strings, text padding and text format flags. The constructor fills
 * the defaults from docking resources, looked-up strings and system caption colors. The padding
 * properties rewrite the inherited TextGap, and TextFormat adds right-to-left flags each time it
 * is read. Assign runs base.Assign first and then copies this class's own fields from another
 * caption settings object.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using SydeMex.WinForms.Docking;

namespace SydeMex.Common
{
    public class TDockPanelCaptionSettings : TSettings
    {
        private Image FCloseIcon;
        private Image FAutoHideIcon;
        private Image FDockIcon;
        private Image FOptionsIcon;
        private int FHoriz = 2;
        private int FVert = 1;
        private int FButGapBott = 1;
        private int FButGapTop = 2;
        private int FButBetw = 1;
        private string FToolTipClose;
        private string FToolTipOptions;
        private string FToolTipAutoHide;
        /// <summary>
        /// Default layout is one line, centered vertically, cut with a trailing ellipsis when it
        /// does not fit.
        /// </summary>
        private TextFormatFlags FTextFormat = TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;

        /// <summary>
        /// Icons come from the docking resources and tooltip text is looked up by resource key.
        /// TextGap starts as 3 left, 2 top, 3 right and 0 bottom. The gradient runs from the active
        /// caption gradient color to the active caption color, with fill type gtToBottom.
        /// </summary>
        public TDockPanelCaptionSettings()
            : base()
        {
            FCloseIcon = SydeMex.WinForms.Docking.Resources.DockPane_Close;
            FAutoHideIcon = SydeMex.WinForms.Docking.Resources.DockPane_AutoHide;
            FDockIcon = SydeMex.WinForms.Docking.Resources.DockPane_Dock;
            FOptionsIcon = SydeMex.WinForms.Docking.Resources.DockPane_Option;
            TextGap = new Padding(3, 2, 3, 0);
            FToolTipClose = RadarUtils.GetResStr("DockPaneCaption_ToolTipClose");
            FToolTipOptions = RadarUtils.GetResStr("DockPaneCaption_ToolTipOptions");
            FToolTipAutoHide = RadarUtils.GetResStr("DockPaneCaption_ToolTipAutoHide");
            GradientColor = SystemColors.GradientActiveCaption;
            GradientColor2 = SystemColors.ActiveCaption;
            FillType = TFillType.gtToBottom;
        }

        /// <summary>
        /// Hidden keeps the designer from writing the image into generated code, while Category
        /// still lists it under "Caption view" in the property grid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Caption view")]
        public Image OptionsIcon
        {
            get { return FOptionsIcon; }
            set { FOptionsIcon = value; }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Caption view")]
        public Image DockIcon
        {
            get { return FDockIcon; }
            set { FDockIcon = value; }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Caption view")]
        public Image AutoHideIcon
        {
            get { return FAutoHideIcon; }
            set { FAutoHideIcon = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Caption view")]
        public Image CloseIcon
        {
            get { return FCloseIcon; }
            set { FCloseIcon = value; }
        }

        /// <summary>
        /// Padding is a struct, so each side setter builds a new Padding from the three current
        /// sides plus the new value. For example, the default (3, 2, 3, 0) with BottomPadding set
        /// to 4 becomes (3, 2, 3, 4).
        /// </summary>
        [Category("Caption view")]
        public int BottomPadding
        {
            get { return TextGap.Bottom; }
            set { TextGap = new Padding(TextGap.Left, TextGap.Top, TextGap.Right, value); }
        }

        [Category("Caption view")]
        public int LeftPadding
        {
            get { return TextGap.Left; }
            set { TextGap = new Padding(value, TextGap.Top, TextGap.Right, TextGap.Bottom); }
        }

        [Category("Caption view")]
        public int RightPadding
        {
            get { return TextGap.Right; }
            set { TextGap = new Padding(TextGap.Left, TextGap.Top, value, TextGap.Bottom); }
        }

        [Category("Caption view")]
        public int TopPadding
        {
            get { return TextGap.Top; }
            set { TextGap = new Padding(TextGap.Left, value, TextGap.Right, TextGap.Bottom); }
        }

        /// <summary>
        /// Button gap defaults are 2 at the top, 1 at the bottom, 1 on the left, 2 on the right and
        /// 1 between buttons.
        /// </summary>
        [Category("Caption view")]
        internal int ButtonGapTop
        {
            get { return FButGapTop; }
            set { FButGapTop = value; }
        }

        [Category("Caption view")]
        internal int ButtonGapBottom
        {
            get { return FButGapBott; }
            set { FButGapBott = value; }
        }

        /// <summary>
        /// Backed by FVert, while ButtonGapRight below is backed by FHoriz.
        /// </summary>
        [Category("Caption view")]
        internal int ButtonGapLeft
        {
            get { return FVert; }
            set { FVert = value; }
        }

        [Category("Caption view")]
        internal int ButtonGapRight
        {
            get { return FHoriz; }
            set { FHoriz = value; }
        }

        [Category("Caption view")]
        internal int ButtonGapBetween
        {
            get { return FButBetw; }
            set { FButBetw = value; }
        }

        [Category("Caption view")]

        public string ToolTipClose
        {
            get { return FToolTipClose; }
            set { FToolTipClose = value; }
        }

        [Category("Caption view")]
        public string ToolTipOptions
        {
            get { return FToolTipOptions; }
            set { FToolTipOptions = value; }
        }

        [Category("Caption view")]
        public string ToolTipAutoHide
        {
            get { return FToolTipAutoHide; }
            set { FToolTipAutoHide = value; }
        }

        /// <summary>
        /// The setter stores the flags as given. The getter adds RightToLeft and Right whenever
        /// RightToLeft is anything but No, so Inherit adds them too. Writing back a value read
        /// under right-to-left therefore stores those two flags as well.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Caption view")]
        public TextFormatFlags TextFormat
        {
            get
            {
                if (RightToLeft == RightToLeft.No)
                {
                    return FTextFormat;
                }
                else
                {
                    return FTextFormat | TextFormatFlags.RightToLeft | TextFormatFlags.Right;
                }
            }
            set { FTextFormat = value; }
        }

        /// <summary>
        /// A source of another type gets only the base copy. Icons are copied as references, so
        /// both settings objects share the same Image instances.
        /// </summary>
        public override void Assign(object o)
        {
            base.Assign(o);
            TDockPanelCaptionSettings src = o as TDockPanelCaptionSettings;
            if (src == null)
            {
                return;
            }
            FCloseIcon = src.FCloseIcon;
            FAutoHideIcon = src.FAutoHideIcon;
            FDockIcon = src.FDockIcon;
            FOptionsIcon = src.FOptionsIcon;
            FButGapTop = src.FButGapTop;
            FButGapBott = src.FButGapBott;
            FVert = src.FVert;
            FHoriz = src.FHoriz;
            FButBetw = src.FButBetw;
            FToolTipClose = src.FToolTipClose;
            FToolTipOptions = src.FToolTipOptions;
            FToolTipAutoHide = src.FToolTipAutoHide;
            FTextFormat = src.FTextFormat;
        }


    }
}
