namespace SydeMex.WinForms
{
    /// <summary>
    /// Represents any attributes that can have a text representation
    /// </summary>
    interface IWritable
    {
        /// <summary>
        /// Returns the attribute string representation
        /// </summary>
        string getText();
    }
}
