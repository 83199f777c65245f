namespace SydeMex.Common
{
    /// <summary>
    /// A value that knows whether it was changed since it was last accepted; the property lists
    /// of the settings dialogs clear the flag of every changed entry at once.
    /// </summary>
    internal interface IChanged
    {
        bool Changed { get; set; }
    }
}
