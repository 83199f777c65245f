/*
 * Delegate types that turn a string into dock content, and that produce such a string.
 */
namespace SydeMex.WinForms.Docking
{
    public delegate IDockContent DeserializeDockContent(string persistString);

    public delegate string GetPersistStringCallback();
}
