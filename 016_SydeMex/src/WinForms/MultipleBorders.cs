using System;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// Describes how to colorize the borders of a particular cell in Excel
    /// </summary>
    [Flags]
    internal enum MultipleBorders
    {
        /// <summary>
        /// No borders
        /// </summary>
        None = 0,
        /// <summary>
        /// Top border
        /// </summary>
        Top = 1,
        /// <summary>
        /// Bottom border
        /// </summary>
        Bottom = 2,
        /// <summary>
        /// Top and bottom
        /// </summary>
        Horizontal = Top | Bottom,
        /// <summary>
        /// Left border
        /// </summary>
        Left = 4,
        /// <summary>
        /// Right border
        /// </summary>
        Right = 8,
        /// <summary>
        /// Left and right
        /// </summary>
        Vertical = Left | Right,
        /// <summary>
        /// Left, top, right and bottom
        /// </summary>
        Outside = Left | Right | Top | Bottom,
        /// <summary>
        /// Diagonal borders (with both directions)
        /// </summary>
        Diagonal = DiagonalUp | DiagonalDown,
        /// <summary>
        /// Diagonal up
        /// </summary>
        DiagonalUp = 16,
        /// <summary>
        /// Diagonal down
        /// </summary>
        DiagonalDown = 32,
        /// <summary>
        /// All borders
        /// </summary>
        All = Outside | Diagonal
    }
}
