namespace SydeMex.WinForms
{
    /// <summary>
    /// Position and size of an item placed on a pivot panel, whether it is a control or only drawn.
    /// </summary>
    internal interface IPTPlacementGetSet
    {
        int Left { get; set; }
        int Top { get; set; }
        int Width { get; set; }
        int Height { get; set; }
    }
}
