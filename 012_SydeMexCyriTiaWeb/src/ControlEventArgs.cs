using System;
using System.Web.UI.WebControls;
using System.Runtime.CompilerServices;
using System.Web.UI;
using System.Web.UI.Design.WebControls;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Limits the IDs this converter lists to TCyriTia controls; every other control on the page
    /// is filtered out.
    /// </summary>
    public class CubeIDConverter : ControlIDConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override bool FilterControl(System.Web.UI.Control control)
        {
            return control is TCyriTia;
        }
        
    }


    /// <summary>
    /// Arguments for the cell-drawing event. Text, tooltip, colour, background and icon start from
    /// the cell and a handler may change them before the cell is drawn.
    /// </summary>
    public class DrawCellEventArgs : EventArgs {
    private ICell fCell;
    private string fText;
        private string fTooltip = "";

        /// <summary>
        /// Text starts as the cell's own value, so cell must not be null. A tooltip is filled only
        /// for a member cell with a non-null Member whose attribute tooltip is non-empty; otherwise
        /// Tooltip stays "", never null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal DrawCellEventArgs(ICell cell)
    {
      fCell = cell;
      fText = cell.Value;
           if (cell is IMemberCell)
            {
                IMemberCell memberCell = cell as IMemberCell;
                if (memberCell.Member != null)
                {
                    string tip = memberCell.Member.ExtractAttributesAsTooltip(false);
                    if (!string.IsNullOrEmpty(tip))
                    {
                        fTooltip = tip;
                    }
                }
            }
    }


    /// <summary>
    /// Ячейка, для которой вызвано событие
    /// </summary>
        public ICell Cell
    {
       [MethodImpl(MethodImplOptions.NoInlining)]

        get { return fCell; }
    }

    /// <summary>
    /// Отображаемый текст
    /// </summary>
        public string Text
    {

        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return fText; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { fText = value; }
    }

    /// <summary>
    /// Всплывающая подсказка ячейки
    /// </summary>
        public string Tooltip
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return fTooltip; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { fTooltip = value; }
    }

    /// <summary>
    /// Цвет текста ячейки
    /// </summary>
    private System.Drawing.Color fForeColor = System.Drawing.Color.Empty;

        /// <summary>
        /// Stays Color.Empty unless a handler sets a colour.
        /// </summary>
        public System.Drawing.Color ForeColor
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return fForeColor; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { fForeColor = value; }
    }

    /// <summary>
    /// Фоновая заливка ячейки
    /// </summary>
        public RiaBrush Background
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return fBackground; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { fBackground = value; }
    }

    /// <summary>
    /// Путь к иконке, отображаемый в ячейке
    /// </summary>
        public string ImageUri
    {
       [MethodImpl(MethodImplOptions.NoInlining)]

        get { return fImageUri; }
       [MethodImpl(MethodImplOptions.NoInlining)]
        set { fImageUri = value; }
    }

    /// <summary>
    /// Позиция иконки относительно текста ячейки
    /// </summary>
        public ImagePosition ImagePosition
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get { return fImagePosition; }
        [MethodImpl(MethodImplOptions.NoInlining)]
        set { fImagePosition = value; }
    }

    /// <summary>
    /// Background and ImageUri are null, and ImagePosition holds its zero value, until a handler
    /// sets them.
    /// </summary>
    private RiaBrush fBackground;
    private string fImageUri;
    private ImagePosition fImagePosition;
  }

    /// <summary>
    /// Base for cell click and context menu arguments. Cell is fixed at construction and has no
    /// setter.
    /// </summary>
    public class CellEventArgs : EventArgs
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public CellEventArgs(ICell cell)
        {
            this.fCell = cell;
        }

        /// <summary>
        /// Ячейка сетки в которой был вызван контекстное меню.
        /// If the user clicks the outer of the grid then Cell will be null.
        /// </summary>
        public ICell Cell
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fCell; }
        }

        private ICell fCell;
    }

    /// <summary>
    /// Carries the menu passed in with the cell; the property is read-only, but the menu object
    /// itself is the one given to the constructor.
    /// </summary>
    public class ShowRIAContextMenuEventArgs : CellEventArgs
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public ShowRIAContextMenuEventArgs(ICell cell, TGenericMenu menu)
            : base(cell)
        {
            this.fMenu = menu;
        }

        public TGenericMenu ContextMenu
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fMenu; }
        }


        internal TableItemStyle fStyle;
        TGenericMenu fMenu;
    }


    /// <summary>
    /// Only the library creates these, since the constructor is internal. MenuItemValue is the
    /// clicked item's value exactly as passed in.
    /// </summary>
    public class ContextMenuClickArgs : CellEventArgs
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ContextMenuClickArgs(string value, ICell cell)
            : base(cell)
        {
            fValue = value;
        }

        /// <summary>
        /// Значение пункта меню, по которому был сделан click.
        /// </summary>
        public string MenuItemValue
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fValue; }
        }
        private string fValue;
    }
}
