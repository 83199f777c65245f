namespace SydeMex.WinForms
{
    /// <summary>
    /// Represents object for draging beetween TDockPanel.
    /// </summary>
    internal interface IAPDrag
    {
        /// <summary>
        /// Sender and PanelType together identify where a dragged object came from.
        /// </summary>
        IAPContainer Sender { get; }

        TPivotPanelType PanelType { get; }
    }
}
