/*
 * Settings type for the analysis grid that reuses the chart grid settings and exposes them through
 * IOLAPGridSettings and IOLAPGridBaseSettings. Each explicit interface member here forwards to the
 * inherited member of the same name, so code holding an interface reads and writes the same state
 * as code holding the class.
 */
#region

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SydeMex.WinForms.GridChart;
using SydeMex.Common;
using SydeMex.WinForms.Grid;
using System.Drawing;
#endregion

namespace SydeMex.WinForms.Analysis
{
    /// <summary>
    /// Settings class for TOLAPGridAnalysis
    /// </summary>
    public class TOLAPGridSettingsAnalysis
        : TOLAPGridSettingsChart, IOLAPGridSettings, IOLAPGridBaseSettings
    {
        /// <summary>
        /// Settings class for TOLAPGridAnalysis
        /// </summary>
        public TOLAPGridSettingsAnalysis(): base()
        {

        }

        /// <summary>
        /// Subscribing through the interface adds the handler to the class's own
        /// AllowSelectionChanged event, so one raise reaches both kinds of subscriber.
        /// </summary>
        event EventHandler IOLAPGridSettings.AllowSelectionChanged
        {
            add
            {
                this.AllowSelectionChanged += value;
            }
            remove
            {
                this.AllowSelectionChanged -= value;
            }
        }

        Image IOLAPGridSettings.BmpByTypeBtn(TPossibleDrillActions Kind, bool focused, bool enabled)
        {
            return this.BmpByTypeBtn(Kind, focused, enabled);
        }

        Size IOLAPGridSettings.DrillButtonSize
        {
            get { return DrillButtonSize; }
        }

        TrsModeShowMembers IOLAPGridSettings.DrillButtonsShowMode
        {
            get
            {
                return this.DrillButtonsShowMode;
            }
            set
            {
                DrillButtonsShowMode = value;
            }
        }

        /// <summary>
        /// Both FilteredWidth overloads pass straight through; the one taking a span member hands
        /// that member on unchanged.
        /// </summary>
        int IOLAPGridSettings.FilteredWidth(TSpanMember tSpanMember)
        {
            return this.FilteredWidth(tSpanMember);
        }

        int IOLAPGridSettings.FilteredWidth()
        {
            return this.FilteredWidth();
        }

        /// <summary>
        /// Standalone can be read and written through the base settings interface as well.
        /// </summary>
        bool IOLAPGridBaseSettings.Standalone
        {
            get
            {
                return (Standalone);
            }

            set
            {
                Standalone = value;
            }
        }

        /// <summary>
        /// OnChangedHandlers and SFTypeGraphic are read-only through the interface, while
        /// ScrollAndRefresh can also be set.
        /// </summary>
        IEnumerable<EventHandler> IOLAPGridSettings.OnChangedHandlers
        {
            get { return this.OnChangedHandlers; }
        }
        bool IOLAPGridSettings.ScrollAndRefresh
        {
            get { return this.ScrollAndRefresh; }
            set { this.ScrollAndRefresh = value; }
        }
        StringFormat IOLAPGridSettings.SFTypeGraphic
        {
            get { return this.SFTypeGraphic; }
        }

        string IOLAPGridSettings.TextSeparator
        {
            get
            {
                return this.TextSeparator;
            }
            set
            {
                this.TextSeparator = value;
            }
        }

        /// <summary>
        /// DrillButtonsShowMode and DrillButtonsShowModeLast are separate settings, each forwarded
        /// to its own inherited property.
        /// </summary>
        TrsModeShowMembers IOLAPGridSettings.DrillButtonsShowModeLast
        {
            get
            {
                return this.DrillButtonsShowModeLast;
            }
            set
            {
                this.DrillButtonsShowModeLast = value;
            }
        }

        Color IOLAPGridSettings.ForeSelect
        {
            get
            {
                return this.ForeSelect;
            }
            set
            {
                this.ForeSelect = value;
            }
        }
    }
}
