/*
 * Carries one grid cell to handlers during an Excel export. ExportCellEventArgs holds the cell
 * reference, which Dispose clears. ExportToExcelArgs adds a type tag, display text and its own
 * copy of an Excel style. All three are set from the cell kind at construction and can be changed
 * afterwards through CellType and Text.
 */
using System;
using SydeMex.CyriTia;
using System.Windows.Forms;
using SydeMex.CyriTia.Common;
using SydeMex.CyriTia.Common.Excel;
using System.Runtime.CompilerServices;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Base for cell event arguments. The public parameterless constructor leaves Cell null, so a
    /// cell is supplied only by subclasses that use the protected constructor.
    /// </summary>
    public abstract class ExportCellEventArgs: IDisposable
    {
        #region Поля
        protected ICell FCell;
        #endregion
        #region Общ. св-ва
        public ICell Cell
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FCell; }
        }
        #endregion
        #region Конструктор
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ExportCellEventArgs() : base()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ExportCellEventArgs(ICell ACell) : base()
        {
            this.FCell = ACell;
        }
        #endregion
        #region IDisposable Members

        /// <summary>
        /// Drops only the cell reference, so Cell returns null afterwards. Calling it again does
        /// nothing more.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            this.FCell = null;
        }
        #endregion
    }

    internal class ExportToExcelArgs: ExportCellEventArgs
    {
        private string FCellType;
        internal ExcelStyle FStyle;

        #region Свойства
        public string CellType { 
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FCellType; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FCellType = value; }            
        }
        public ExcelStyle CellStyle
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FStyle; }
        }
        #endregion
        #region Конструктор
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ExportToExcelArgs(ICell cell, string cellType, ExcelStyle baseStyle, TOLAPGrid AGrid)
            : base(cell)
        {
            FCellType = "Text";
            // Cloning keeps later changes to CellStyle out of the caller's base style. A null base
            // gives a fresh default style.
            FStyle = (baseStyle == null) ? new ExcelStyle() : baseStyle.Clone();
            // Only data cells take the caller's cellType and the grid-formatted text. Other cells
            // keep the type "Text" and show their raw Value.
            if (this.Cell.CellType == TCellType.ctData)
            {
                FCellType = cellType;
                fText = TCell.GetText(this.Cell, AGrid);
            }
            else fText = cell.Value;
        }
        #endregion
        #region Свойства
        private string fText;
       
        public string Text
        {           
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fText; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { fText = value; }            
        }        
        #endregion
    }
}
