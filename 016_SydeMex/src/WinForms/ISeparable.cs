namespace SydeMex.WinForms
{
    /// <summary>
    /// Represents containers that can be split into basic elements
    /// </summary>
    interface ISeparable
    {
        /// <summary>
        /// Returns the content of the container as a list of basic elements.
        /// </summary>
        elementList GetBasicElements();
    }
}
