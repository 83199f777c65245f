/*
 * Keeps one settings object per tool-panel element of a control, keyed by TControlStyle in the
 * inherited Properties collection. The constructor seeds every key, and each property reads or
 * writes its entry through the inherited indexer. Every entry is a plain TSettings except the one
 * for the item under the mouse, which is a TSettingsSelect so that its property can return the
 * richer type.
 */
using System;
using System.ComponentModel;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Display parameters of a control's tool panels: the menu strip and its items, the tool
    /// buttons, the track bar and the item under the mouse.
    /// </summary>
    [Description("Display parameters of the control's tool panels")]
    public class TOLAPControlSettings : TOLAPBaseSettings<TControlStyle, TSettings>
    {
        public TOLAPControlSettings()
        {
            // Each key gets its own new instance, so no two elements share a settings object, and
            // editing one element leaves the others unchanged.
            Properties.Add(TControlStyle.AdditionalButtonHide, new TSettings());
            Properties.Add(TControlStyle.AdditionalButtonShow, new TSettings());
            Properties.Add(TControlStyle.Control, new TSettings());
            Properties.Add(TControlStyle.MenuToolButton, new TSettings());
            Properties.Add(TControlStyle.MenuToolDropDown, new TSettings());
            Properties.Add(TControlStyle.MenuToolItem, new TSettings());
            Properties.Add(TControlStyle.MenuToolItemForImage, new TSettings());
            Properties.Add(TControlStyle.MenuToolStrip, new TSettings());
            Properties.Add(TControlStyle.TrackBar, new TSettings());
            Properties.Add(TControlStyle.TrackBarSlider, new TSettings());
            // This is the only entry created as a TSettingsSelect, and ViewToolItemUnderMouse
            // depends on that when it casts on read.
            Properties.Add(TControlStyle.ViewToolItemUnderMouse, new TSettingsSelect());
        }

        /// <summary>
        /// Forwards to the inherited two-argument Assign with false as the second argument, so
        /// callers inside the assembly need not pass it.
        /// </summary>
        internal void Assign(object o)
        {
            Assign(o, false);
        }

        public TSettings AdditionalButtonHide
        {
            get { return this[TControlStyle.AdditionalButtonHide]; }
            set { this[TControlStyle.AdditionalButtonHide] = value; }
        }

        public TSettings AdditionalButtonShow
        {
            get { return this[TControlStyle.AdditionalButtonShow]; }
            set { this[TControlStyle.AdditionalButtonShow] = value; }
        }

        public TSettings Control
        {
            get { return this[TControlStyle.Control]; }
            set { this[TControlStyle.Control] = value; }
        }

        public TSettings MenuToolButton
        {
            get { return this[TControlStyle.MenuToolButton]; }
            set { this[TControlStyle.MenuToolButton] = value; }
        }

        public TSettings MenuToolDropDown
        {
            get { return this[TControlStyle.MenuToolDropDown]; }
            set { this[TControlStyle.MenuToolDropDown] = value; }
        }

        public TSettings MenuToolItem
        {
            get { return this[TControlStyle.MenuToolItem]; }
            set { this[TControlStyle.MenuToolItem] = value; }
        }

        public TSettings MenuToolItemForImage
        {
            get { return this[TControlStyle.MenuToolItemForImage]; }
            set { this[TControlStyle.MenuToolItemForImage] = value; }
        }

        public TSettings MenuToolStrip
        {
            get { return this[TControlStyle.MenuToolStrip]; }
            set { this[TControlStyle.MenuToolStrip] = value; }
        }

        public TSettings TrackBar
        {
            get { return this[TControlStyle.TrackBar]; }
            set { this[TControlStyle.TrackBar] = value; }
        }

        public TSettings TrackBarSlider
        {
            get { return this[TControlStyle.TrackBarSlider]; }
            set { this[TControlStyle.TrackBarSlider] = value; }
        }

        /// <summary>The tool item under the mouse.</summary>
        public TSettingsSelect ViewToolItemUnderMouse
        {
            // The cast assumes the entry under this key is still a TSettingsSelect. The
            // constructor and the typed setter both keep it that way, but a plain TSettings stored
            // under this key through the indexer would make this getter throw
            // InvalidCastException.
            get { return (TSettingsSelect)this[TControlStyle.ViewToolItemUnderMouse]; }
            set { this[TControlStyle.ViewToolItemUnderMouse] = value; }
        }
    }
}
