using System.Drawing;

namespace SydeMex.Common
{
    /// <summary>
    /// A cell made for export only (legends, tables): its background and its text are given
    /// directly rather than taken from a cube.
    /// </summary>
    internal interface IExportCell
    {
        Color Background { get; }
        string Value { get; }
    }
}
