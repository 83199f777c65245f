using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Makes the parts an OLAP control needs and that differ between its kinds (grid, chart):
    /// exporters and their cells, the cell set, skins and settings, the pivot lists; and the menus
    /// and tool items its panels show.
    /// </summary>
    internal abstract class TInstanceFabrica : TInstanceFabricaBase, IDisposable
    {
        /// <summary>
        /// The factory holds nothing it made; what it makes belongs to its callers.
        /// </summary>
        public virtual void Dispose()
        {
        }

        #region Menus and tool items

        internal override ToolStrip GetToolStrip()
        {
            return new ToolStrip();
        }

        internal override ToolStripDropDownMenu GetToolStripDropDownMenu()
        {
            return new ToolStripDropDownMenu();
        }

        internal override ContextMenuStrip GetContextMenu()
        {
            return new ContextMenuStrip();
        }

        internal override ToolStripMenuItem GetToolStripButton(string str, Image image)
        {
            return new ToolStripMenuItem(str, image);
        }

        internal override ToolStripMenuItem GetToolStripButton(string str)
        {
            return new ToolStripMenuItem(str);
        }

        internal override ToolStripMenuItem GetToolStripButton()
        {
            return new ToolStripMenuItem();
        }

        /// <summary>
        /// WithImageBorder: whether the item's drop-down keeps the margin its images are drawn in.
        /// </summary>
        internal override ToolStripMenuItem GetToolStripMenuItem(string str, Image image, bool WithImageBorder)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(str, image);
            ((ToolStripDropDownMenu)item.DropDown).ShowImageMargin = WithImageBorder;
            return item;
        }

        internal override ToolStripMenuItem GetToolStripMenuItem(Image image, bool WithImageBorder)
        {
            return GetToolStripMenuItem(null, image, WithImageBorder);
        }

        internal override ToolStripMenuItem GetToolStripMenuItem(string str, bool WithImageBorder)
        {
            return GetToolStripMenuItem(str, null, WithImageBorder);
        }

        internal override ToolStripMenuItem GetToolStripMenuItem(bool WithImageBorder)
        {
            return GetToolStripMenuItem(null, null, WithImageBorder);
        }

        #endregion

        /// <summary>The control the parts are made for.</summary>
        internal abstract TOLAPControlGeneral GridGeneral { get; }

        /// <summary>
        /// A new export component of the control, holding the default options.
        /// </summary>
        internal TOLAPExportBase GetOLAPExportBase()
        {
            return new TOLAPExportBase(GridGeneral);
        }

        internal abstract TCellSet CreateCellset();

        internal abstract TExportBase GetExporter(TConvertType AConvertType, TOLAPControlGeneral AGrid, TOLAPExportBase OE);

        internal abstract TExportToPrintBase GetExportToPrint(TOLAPExportBase AOLAPExport);

        internal abstract TCell GetCell(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY);

        internal abstract TCell GetCell(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY, Rectangle ARect);

        internal abstract void PrepareExportToPDF(TExportToPDF ATExportToPDF);

        internal abstract void ChangeCell(TExportToPDF AExportToPDFBase, TCell ACell, pdfPage pdfpage, rectangleElement pdfrect);

        // The parts below have no default: a kind of control that shows them makes its own.

        internal virtual TBaseOLAPGridSerializer GetSerializer(bool OnlyGraphicalPart)
        {
            return null;
        }

        internal virtual TAPSIMPLEList GetHierarchyList(TPivotPanelType APivotPanelType)
        {
            return null;
        }

        internal virtual TAPSIMPLEList GetMeasureList()
        {
            return null;
        }

        internal virtual Stream GetResXmlStream(string AResourceName)
        {
            return null;
        }

        internal virtual TSettingsAll GetSettingsAll()
        {
            return null;
        }

        internal virtual TSkinFactoryBase GetSkinFactory()
        {
            return null;
        }

        internal virtual TSettingsDialogBase GetSettingsDialog()
        {
            return null;
        }
    }
}
