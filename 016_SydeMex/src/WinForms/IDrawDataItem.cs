/*
 * Gives read-only access to TDrawDataAdvanced from SydeMex.Common.
 */
namespace SydeMex.WinForms
{
    internal interface IDrawDataItem
    {
        SydeMex.Common.TDrawDataAdvanced DrawData { get; }
    }
}
