namespace SydeMex.Common
{
    /// <summary>
    /// The parts of a control's tool panels (menus, buttons, track bar) and of the chart zoom
    /// panel that have their own settings.
    /// </summary>
    public enum TControlStyle
    {
        ZoomLabel,
        ZoomMarker,
        ZoomMin,
        ZoomNormal,
        ZoomSpace,
        ZoomFrame,
        ZoomPanel,
        AdditionalButtonHide,
        AdditionalButtonShow,
        Control,
        MenuToolButton,
        MenuToolDropDown,
        MenuToolItem,
        MenuToolItemForImage,
        MenuToolStrip,
        TrackBar,
        TrackBarSlider,
        ViewToolItemUnderMouse
    }
}
