/*
 * Item whose Hidden state can be both read and changed.
 */
namespace SydeMex.WinForms
{
    internal interface IHiddenableItem
    {
        bool Hidden { get; set; }
    }
}
