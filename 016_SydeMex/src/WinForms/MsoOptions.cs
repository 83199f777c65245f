/*
 * Names shape property identifiers by fixed hexadecimal values. The values are explicit and not in
 * numeric order, so code must compare values and not rely on declaration order.
 */
namespace SydeMex.WinForms
{
    /// <summary>
    /// Identifiers of the shape properties
    /// (see <see href="http://msdn.microsoft.com/en-us/library/dd910584(v=office.12).aspx"/>).
    /// </summary>
    internal enum MsoOptions
    {
        /// <summary>
        /// No member has the value zero, so default(MsoOptions) matches none of them.
        /// </summary>
        BlipId = 0x0104,
        BlipName = 0x0105,
        NoFillHitTest = 0x01BF,
        SizeTextToFitShape = 0x00BF,
        ShadowObscured = 0x023F,
        NoLineDrawDash = 0x01FF,
        LockAgainstGrouping = 0x007F,
        ShapeName = 0x0380,
        TextId = 0x0080,
        TextDirection = 0x008B,
        BackColor = 0x0183,
        ForeColor = 0x0181,
        LineColor = 0x01c0,
        ForeShadowColor = 0x0201,
    }
}
