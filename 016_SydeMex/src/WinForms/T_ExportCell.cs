using System.Collections.Generic;
using System.Drawing;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// A cell of an export-only cell set (a legend or a table): the cell set that builds it fills
    /// the fields directly.
    /// </summary>
    internal class T_ExportCell : ICell, IExportCell, IImagable
    {
        internal int _StartColumn;
        internal int _StartRow;
        internal int _ColSpan = 1;
        internal int _RowSpan = 1;
        internal TCellType _CellType = TCellType.ctData;
        internal string _Value = string.Empty;
        internal Image _Image;
        internal Color _Background = Color.Empty;
        /// <summary>
        /// The data the cell stands for, such as a member's value in a size legend.
        /// </summary>
        internal object _Data;

        public int StartColumn { get { return _StartColumn; } }
        public int StartRow { get { return _StartRow; } }
        public int PagedStartColumn { get { return _StartColumn; } }
        public int PagedStartRow { get { return _StartRow; } }
        public int ColSpan { get { return _ColSpan; } }
        public int RowSpan { get { return _RowSpan; } }
        public string Value { get { return _Value; } }
        public string Description { get { return string.Empty; } }
        public ContentAlignment Alignment { get { return ContentAlignment.MiddleLeft; } }
        public TCellType CellType { get { return _CellType; } }
        public TCellSet CellSet { get { return null; } }
        public List<TCubeAction> CubeActions { get { return null; } }
        public Color Background { get { return _Background; } }
        public Image Image { get { return _Image; } }
    }
}
