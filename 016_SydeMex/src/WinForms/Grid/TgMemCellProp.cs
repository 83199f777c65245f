using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
    /// <summary>
    /// A column width the user set, remembered by the level or cube address of the column's last
    /// header cell, so it survives a rebuild of the cell set.
    /// </summary>
    internal class TgMemCellProp
    {
        public int Col;
        public int Width;
        public int WidthOLD;
        public TLevel Level;
        public ICubeAddress CubeAddress;
        public bool PresentInCellSet;
    }
}
