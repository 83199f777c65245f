namespace SydeMex.WinForms.Grid
{
    /// <summary>
    /// Aggregate operations available for summarising cell values.
    /// </summary>
    internal enum TCommandType { Count, Sum, Min, Max, Average };
}
