/*
 * Gathers the display settings of a dock layout into one object keyed by TDockElement. The
 * constructor fills the base class's Properties collection with one settings object per element,
 * and each public property reads or writes that entry through the base indexer. The typed
 * properties cast the stored entry to the subclass the constructor chose, so they depend on that
 * entry keeping its type. Two private reset methods restyle the stored entries with system colors.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.Common
{
    /// <summary>
    /// The property specifies the display parameters of the Dock layout panel
    /// </summary>
    [Description("The property specifies the display parameters of the Dock layout panel")]
    public class TOLAPDockSettings : TOLAPBaseSettings<TDockElement, TSettings>
    {
        /// <summary>
        /// Indicates the main background around all dock panel
        /// </summary>
        public TSettings MainBack
        {
            get
            {
                // Returns the plain TSettings stored for this element, with no cast.
                return this[TDockElement.MainBack];
            }
            set
            {
                this[TDockElement.MainBack] = value;
            }
        }

        /// <summary>
        /// Tool button settings
        /// </summary>
        public TDockPanelHideButtonSettings ToolButton
        {
            get
            {
                // The cast relies on the constructor having stored a TDockPanelHideButtonSettings
                // under ToolButton; an entry of another type would make this getter throw
                // InvalidCastException.
                return (TDockPanelHideButtonSettings)this[TDockElement.ToolButton];
            }
            set
            {
                // Writes through the base indexer, so whatever that indexer does with the existing
                // entry applies here and in every other setter.
                this[TDockElement.ToolButton] = value;
            }
        }

        /// <summary>
        /// Active title settings
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        public TDockPanelCaptionSettings PaneCaptionActive
        {
            get
            {
                // Active and inactive captions are separate entries of the same type, so changing
                // one never affects the other.
                return (TDockPanelCaptionSettings)this[TDockElement.PaneCaptionActive];
            }
            set
            {
                this[TDockElement.PaneCaptionActive] = value;
            }
        }

        /// <summary>
        /// Inactive title settings
        /// </summary>
        [RefreshProperties(RefreshProperties.Repaint)]
        public TDockPanelCaptionSettings PaneCaptionInactive
        {
            get
            {
                return (TDockPanelCaptionSettings)this[TDockElement.PaneCaptionInactive];
            }
            set
            {
                this[TDockElement.PaneCaptionInactive] = value;
            }
        }

        /// <summary>
        /// Pane strip view settings
        /// </summary>
        public TDockPanelStripSettings PaneStrip
        {
            get
            {
                // Cast relies on the TDockPanelStripSettings stored by the constructor.
                return (TDockPanelStripSettings)this[TDockElement.PaneStrip];
            }
            set
            {
                this[TDockElement.PaneStrip] = value;
            }
        }

        /// <summary>
        /// Active tab panel settings
        /// </summary>
        public TDockPanelTabSettings TabActive
        {
            get
            {
                // Active and inactive tabs are distinct TDockPanelTabSettings objects;
                // ResetToUsual gives them mirrored shapes.
                return (TDockPanelTabSettings)this[TDockElement.TabActive];
            }
            set
            {
                this[TDockElement.TabActive] = value;
            }
        }

        /// <summary>
        /// Inactive tap settings
        /// </summary>
        public TDockPanelTabSettings TabInactive
        {
            get
            {
                return (TDockPanelTabSettings)this[TDockElement.TabInactive];
            }
            set
            {
                this[TDockElement.TabInactive] = value;
            }
        }

        /// <summary>
        /// Active document panel settings
        /// </summary>
        public TDockPanelDocSettings DocActive
        {
            get
            {
                // Cast relies on the TDockPanelDocSettings stored by the constructor for
                // DocActive.
                return (TDockPanelDocSettings)this[TDockElement.DocActive];
            }
            set
            {
                this[TDockElement.DocActive] = value;
            }
        }

        /// <summary>
        /// Inactive document panel settings
        /// </summary>
        public TDockPanelDocSettings DocInactive
        {
            get
            {
                return (TDockPanelDocSettings)this[TDockElement.DocInactive];
            }
            set
            {
                this[TDockElement.DocInactive] = value;
            }
        }

        /// <summary>
        /// Float window backgound 
        /// </summary>
        public TSettings FloatWindow
        {
            get
            {
                return this[TDockElement.FloatWindow];
            }
            set
            {
                this[TDockElement.FloatWindow] = value;
            }
        }

        /// <summary>
        /// Splitter button
        /// </summary>
        public TSettings Splitter
        {
            get
            {
                return this[TDockElement.Splitter];
            }
            set
            {
                this[TDockElement.Splitter] = value;
            }
        }

        /// <summary>
        /// Under mouse view settings.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TSettingsSelect MouseOverView
        {
            get
            {
                // The stored TSettingsSelect starts with SelectMode None and transparent colors,
                // set by its own constructor.
                return (TSettingsSelect)this[TDockElement.MouseOverView];
            }
            set
            {
                this[TDockElement.MouseOverView] = value;
            }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public TOLAPDockSettings():base()
        {
            // Every element key gets its entry here, before any property getter can run; the
            // concrete types chosen in these lines are the ones the typed getters cast to.
            Properties.Add(TDockElement.MainBack, new TSettings());
            Properties.Add(TDockElement.ToolButton, new TDockPanelHideButtonSettings());
            Properties.Add(TDockElement.PaneCaptionActive, new TDockPanelCaptionSettings());
            Properties.Add(TDockElement.PaneCaptionInactive, new TDockPanelCaptionSettings());
            Properties.Add(TDockElement.PaneStrip, new TDockPanelStripSettings());
            Properties.Add(TDockElement.TabActive, new TDockPanelTabSettings());
            Properties.Add(TDockElement.TabInactive, new TDockPanelTabSettings());
            Properties.Add(TDockElement.DocActive, new TDockPanelDocSettings());
            Properties.Add(TDockElement.DocInactive, new TDockPanelDocSettings());
            Properties.Add(TDockElement.FloatWindow, new TSettings());
            Properties.Add(TDockElement.Splitter, new TSettings());
            Properties.Add(TDockElement.MouseOverView, new TSettingsSelect());
        }

        /// <summary>
        /// Touches only the two caption entries: the active caption gets a fill toward the bottom
        /// with the active caption text color, the inactive one a gray background with the usual
        /// fill. All other entries keep their current values.
        /// </summary>
        void ResetThemeXPBlue()
        {
            PaneCaptionActive.ForeColor = SystemColors.ActiveCaptionText;
            PaneCaptionActive.FillType = TFillType.gtToBottom;

            PaneCaptionInactive.ForeColor = SystemColors.ControlText;
            PaneCaptionInactive.Background = SystemColors.GrayText;
            PaneCaptionInactive.FillType = TFillType.gtUsual;

        }

        void ResetToUsual()
        {
            // Visits every stored entry, including the derived types, and gives each the same base
            // colors and ellipsis trimming; this comes first so the tab lines below override the
            // background and border it sets.
            foreach (TSettings Item in Properties.Values)
            {
                Item.Background = SystemColors.Control;
                Item.BorderColor = SystemColors.ActiveBorder;
                Item.StringFormat.Trimming = StringTrimming.EllipsisCharacter;
                Item.ForeColor = SystemColors.WindowText;
            }

            // The tool button entry is then set from a fresh TDockPanelHideButtonSettings, so its
            // values come from that class's constructor defaults (Decreases 3,4,8,0 and Radiuses
            // 0,5,0,5) rather than from the loop above.
            this[TDockElement.ToolButton] = new TDockPanelHideButtonSettings();

            // Reads the collection directly instead of the TabActive property; the cast depends on
            // the same stored type.
            TDockPanelTabSettings TabSetActive = (TDockPanelTabSettings)Properties[TDockElement.TabActive];
            // The active tab uses Radiuses 3,0,3,0 and Decreases 2,0,2,2, the mirror of the
            // inactive tab's 0,3,0,3 and 2,2,2,0 below: the active tab is decreased by 2 at the
            // bottom and 0 at the top, the inactive one the other way round.
            TabSetActive.Radiuses = new TRadiuses(3, 0, 3, 0);
            TabSetActive.Decreases = new Padding(2, 0, 2, 2);
            TabSetActive.Background = SystemColors.ControlLight;
            TabSetActive.BorderColor = SystemColors.ActiveBorder;

            TDockPanelTabSettings TabSetInactive = (TDockPanelTabSettings)Properties[TDockElement.TabInactive];
            TabSetInactive.Radiuses = new TRadiuses(0, 3, 0, 3);
            TabSetInactive.Decreases = new Padding(2, 2, 2, 0);
            TabSetInactive.Background = SystemColors.ControlDark;
            TabSetInactive.BorderColor = SystemColors.InactiveBorder;

        }
    }

}
