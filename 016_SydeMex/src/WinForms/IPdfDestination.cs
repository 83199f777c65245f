namespace SydeMex.WinForms
{
    /// <summary>
    /// Represents objects that provide a destination value
    /// </summary>
    interface IPdfDestination
    {
        /// <summary>
        /// The lower-case name is part of the contract, and implementers must match it exactly.
        /// </summary>
        string getDestinationValue();
    }
}
