/*
 * Holds the settings for a tool window tab strip on top of TSettings: close and window-list icons
 * (a normal and an overflow one), separator gaps and tooltip strings. Field initializers load the
 * images from the docking resources and the tooltip text from Strings. The constructor then
 * centers line and text alignment. Assign copies the icons from another strip settings object
 * after base.Assign.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using SydeMex.WinForms.Docking;

namespace SydeMex.Common
{
    public class TDockPanelStripSettings : TSettings
    {
        /// <summary>
        /// Field initializers run before the base constructor, so these values are already set
        /// while TSettings initializes.
        /// </summary>
        private Image FClose = Resources.DockPane_Close;
        private Image FWindow = Resources.DockPane_Option;
        /// <summary>
        /// The overflow icon is exposed separately through WindowsListOverflowIcon.
        /// </summary>
        private Image FWindowOverflow = Resources.DockPane_OptionOverflow;

        private Int32 FToolWindowTabGapTop = 3;
        private Int32 FToolWindowTabGapBottom = 3;
        private string FToolTipClose = Strings.DockPaneStrip_ToolTipClose;
        private string FToolTipWindowList = Strings.DockPaneStrip_ToolTipWindowList;

        public TDockPanelStripSettings()
            : base()
        {
            AlignLine = StringAlignment.Center;
            AlignText = StringAlignment.Center;
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("ToolWindow")]
        public Image CloseIcon
        {
            get { return FClose; }
            set { FClose = value; }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("ToolWindow")]
        public Image WindowsListIcon
        {
            get { return FWindow; }
            set { FWindow = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("ToolWindow")]
        public Image WindowsListOverflowIcon
        {
            get { return FWindowOverflow; }
            set { FWindowOverflow = value; }
        }


        /// <summary>
        /// The separator gaps default to 3 at the top and 3 at the bottom.
        /// </summary>
        [Category("ToolWindow")]

        internal Int32 ToolWindowTabSeperatorGapTop
        {
            get { return FToolWindowTabGapTop; }
            set { FToolWindowTabGapTop = value; }
        }

        [Category("ToolWindow")]

        internal Int32 ToolWindowTabSeperatorGapBottom
        {
            get { return FToolWindowTabGapBottom; }
            set { FToolWindowTabGapBottom = value; }
        }

        [Category("ToolWindow")]
        internal string ToolTipClose
        {
            get { return FToolTipClose; }
            set { FToolTipClose = value; }
        }

        [Category("ToolWindow")]
        internal string ToolTipSelect
        {
            get { return FToolTipWindowList; }
            set { FToolTipWindowList = value; }
        }


        /// <summary>
        /// After the base copy, only the three image references are taken from the source. The
        /// separator gaps and tooltip strings keep this instance's values.
        /// </summary>
        public override void Assign(object o)
        {
            base.Assign(o);
            TDockPanelStripSettings src = o as TDockPanelStripSettings;
            if (src == null)
            {
                return;
            }
            FClose = src.FClose;
            FWindow = src.FWindow;
            FWindowOverflow = src.FWindowOverflow;

        }
    }
}
