/*
 * Provides a modal print-preview window for an OLAP report: it renders the export provider's pages
 * through a custom preview control, lets the user page through them, zoom, choose one, two or four
 * pages per view, print through a separate dialog and save the report to a file. The public
 * constructor takes a TOLAPExportBase, keeps its grid, builds the export drop-down from the
 * provider's grid and wires a TPrintDocument to the preview control. Page navigation goes through
 * the StartPage property, which checks the range and then refreshes the page combo box, the status
 * bar and the button states. Zoom goes through the Zoom property, which scales the control's own
 * zoom by deltaZoom and refreshes the button states whenever the effective value changes.
 */
namespace SydeMex.WinForms
{
  using System;
  using System.Collections.Generic;
  using System.Windows.Forms;
  using System.Drawing;
  using System.Drawing.Drawing2D;
  using System.Drawing.Imaging;
  using System.Drawing.Printing;
  using System.ComponentModel;
  using System.Resources;
  using SydeMex.Common;
  using System.IO;

  /// <summary>
  /// Form that shows the preview of a report, prints and exports it.
  /// </summary>
  public sealed class TOLAPPreview : IcForm
  {
    TCustomOLAPControl grid;
    /// <summary>
    /// Export provider that supplies the pages, the page options and the file export; every dialog
    /// this form opens receives it.
    /// </summary>
    TOLAPExportBase printProvider;
    TPrintDocument printDocument;
    /// <summary>
    /// Export types the grid allows; it stays null unless the grid is a TOLAPControlGeneral, and
    /// null means every type gets a menu item.
    /// </summary>
    List<TConvertType> allowType;

    private System.ComponentModel.IContainer components;
    private System.Windows.Forms.ToolStrip tsMain;
    private System.Windows.Forms.ToolStripButton tsbPrint;
    private System.Windows.Forms.ToolStripSeparator tss1;
    private System.Windows.Forms.ToolStripButton tsbPageSettings;
    private System.Windows.Forms.ToolStripSeparator tss2;
    private System.Windows.Forms.ToolStripButton tsbFullScreen;
    private System.Windows.Forms.ToolStripButton tsbPageOnce;
    private System.Windows.Forms.ToolStripButton tsbPageTwo;
    private System.Windows.Forms.ToolStripButton tsbPageCustom;
    private System.Windows.Forms.ToolStripButton tsbPageWidth;
    private System.Windows.Forms.ToolStripSeparator tss3;
    private System.Windows.Forms.ToolStripButton tsbZoomOut;
    private System.Windows.Forms.ToolStripComboBox tscZoom;
    private System.Windows.Forms.ToolStripButton tsbZoomIn;
    private System.Windows.Forms.ToolStripSeparator tss4;
    private System.Windows.Forms.ToolStripButton tsbExit;
    private System.Windows.Forms.StatusStrip ssStatusBar;
    private System.Windows.Forms.ToolStripButton tsbPageFirst;
    private System.Windows.Forms.ToolStripButton tsbPagePrior;
    private System.Windows.Forms.ToolStripButton tsbPageNext;
    private System.Windows.Forms.ToolStripButton tsbPageLast;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripDropDownButton tsbExport;
    private System.Windows.Forms.ToolStripMenuItem txtToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem htmlToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.ToolStripMenuItem bitmapToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem tiffToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem pngToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem jpgToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
    private System.Windows.Forms.ToolStripMenuItem pDFToolStripMenuItem;
    private System.Windows.Forms.ToolStripMenuItem xLSToolStripMenuItem;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.Panel pnBack;
    private System.Windows.Forms.ToolStripComboBox tscbPageUser;
    private System.Windows.Forms.ToolStripStatusLabel tssMessage;
    private TPrintPreviewControl printPreviewControl1;
    private System.Windows.Forms.ToolStripStatusLabel tssCurrentPage;
    private System.Windows.Forms.ToolStripButton tsbPageAllView;
    private System.Windows.Forms.ToolStripButton tsbPageHeight;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;

    /// <summary>
    /// Factor between the Zoom property and the preview control's own zoom; it starts at 0.32, so
    /// Zoom = 1 first shows control zoom 0.32, and becomes 1 once printDocument_EndPrint runs.
    /// </summary>
    double deltaZoom = 0.32;
    public TCustomOLAPControl Grid { get { return grid; } }

    #region Создание и уничтожение объекта
    private void InitializeEvents()
    {

      // The wheel pages through the document instead of scrolling; see ppcPrint_Click for how the
      // control gets focus.
      printPreviewControl1.MouseWheel += ppcPrint_MouseWheel;

    }
    TOLAPPreview()
    {
      // Builds the controls before the wheel handler is attached, because printPreviewControl1 is
      // created inside InitializeComponent.
      InitializeComponent();
      InitializeEvents();
    }
    /// <summary>
    /// Инициализация компонента предпросмотра.
    /// </summary>
    public TOLAPPreview(TOLAPExportBase AOLAPExport) : this()
    {

      // printProvider must be set before PrintProviderChangeHandler runs, since that method reads
      // printProvider.GridG.
      printProvider = AOLAPExport;
      grid = AOLAPExport.GridG;
      if (grid == null)
        new ArgumentNullException("Grid not assigned!");

      // Replaces the designer's fixed export items with ones filtered by the grid's allowed types.
      PrintProviderChangeHandler(tsbExport);

      // The print document gets this form as well as the provider, and its EndPrint is hooked so
      // the zoom can be reset after each print pass.
      printDocument = new TPrintDocument(AOLAPExport, this);
      printDocument.EndPrint += printDocument_EndPrint;
      printPreviewControl1.Document = printDocument;

      CreateMenuFullView();

      Disposed += TOLAPPreview_Disposed;
    }

    /// <summary>Уничтожение компонента</summary>

    void TOLAPPreview_Disposed(object sender, EventArgs e)
    {
      printProvider = null;
      grid = null;
      // Detaches the EndPrint handler so the print document keeps no reference back to this form.
      printDocument.EndPrint -= printDocument_EndPrint;
      printDocument = null;
    }

    private void CreateMenuFullView()
    {

    }
    #endregion

    void printDocument_EndPrint(Object sender, PrintEventArgs e)
    {
      // deltaZoom is set before Zoom so that Zoom = 1 maps to a control zoom of exactly 1 rather
      // than 0.32.
      deltaZoom = 1;
      InitializeMenuZoom();
      Zoom = 1;
    }

    private void InitializeMenuZoom()
    {
      tscZoom.Items.Clear();
      // Preset items carry a percentage and are divided by 100 on selection; fit items carry a
      // ZoomCalculator that runs only when chosen, so it uses the control's size at that moment.
      tscZoom.Items.AddRange(new object[] {
            new TCheckBoxItem<double>("500%", 500),
            new TCheckBoxItem<double>("200%", 200),
            new TCheckBoxItem<double>("100%", 100),
            new TCheckBoxItem<double>("75%", 75),
            new TCheckBoxItem<double>("50%", 50),
            new TCheckBoxItem<double>("25%", 25),
            new TCheckBoxItem<double>("10%", 10),
            new TCheckBoxItem<ZoomCalculator>(RadarUtils.GetResStr("exprt_FitToPage"), new ZoomCalculator(GetZoomToWidth)),
            new TCheckBoxItem<ZoomCalculator>(RadarUtils.GetResStr("exprt_FitToHeight"), new ZoomCalculator(GetZoomToHeight)),
            new TCheckBoxItem<ZoomCalculator>(RadarUtils.GetResStr("exprt_FullView"), new ZoomCalculator(TotlaView))});
    }

    #region "Methods"

    #region "GUI methods"
    internal void InitMenuState()
    {

      // These limits match the 0.01..100 range that cbZoom_KeyDown accepts; the box then shows the
      // value as a percentage, so Zoom 0.75 reads "75%".
      tsbZoomIn.Enabled = Zoom < 100;
      tsbZoomOut.Enabled = Zoom > 0.01;

      tscZoom.Text = String.Format("{0}%", Convert.ToInt32(100 * Zoom));

      tsbPageFirst.Enabled = StartPage > 0;
      tsbPagePrior.Enabled = tsbPageFirst.Enabled;
      tsbPageCustom.Enabled = printDocument.CountPages > 0;

      // Number of pages shown at once, for example 2 × 2 = 4 in four-page mode.
      int countPages = printPreviewControl1.Columns * printPreviewControl1.Rows;
      int rows = printDocument.CountPages / countPages;
      int mod = printDocument.CountPages % countPages;
      // Same bound as the StartPage setter: with 5 pages in a 1 × 2 layout, mod = max(1, 1) = 1,
      // so Next stays enabled while StartPage < 3.
      mod = Math.Max(countPages - 1, mod);
      tsbPageNext.Enabled = (StartPage < printDocument.CountPages - 1 - mod);
      tsbPageLast.Enabled = tsbPageNext.Enabled;

      tsbPageTwo.Enabled = (printDocument.CountPages > 1);
      tsbPageCustom.Enabled = (printDocument.CountPages > 2);
    }

    /// <summary>
    /// Prints the document
    /// </summary>
    public void Print()
    {
      printDocument.Print();
    }


    /// <summary>
    /// Shows the current preview
    /// </summary>
    public void ShowDialog()
    {
      // Hides Form.ShowDialog and drops its DialogResult.
      base.ShowDialog();
    }
    #endregion
    private void page(object Sender, System.EventArgs e)
    {
      TOLAPDialogExportSettings dlg = new TOLAPDialogExportSettings(printProvider);
      if (dlg.ShowDialog() == DialogResult.OK)
      {
        // Redraws the pages only when the settings dialog was confirmed, so they reflect the
        // changed export options.
        printPreviewControl1.InvalidatePreview();
      }
    }


    private void PrintProviderChangeHandler(ToolStripDropDownButton AMenuExport)
    {
      // Clears the items InitializeComponent added, so only the types allowed for the grid remain.
      AMenuExport.DropDown.Items.Clear();

      if (printProvider.GridG is TOLAPControlGeneral)
      {
        allowType = new List<TConvertType>();
        allowType.AddRange(printProvider.GridG.AllowedConvertType);
      }

      CreateExportMenuItem(AMenuExport, miExportClick, TConvertType.ctTXT, TConvertType.ctTXT.Icon);
      CreateExportMenuItem(AMenuExport, miExportClick, TConvertType.ctCSV, TConvertType.ctCSV.Icon);
      CreateExportMenuItem(AMenuExport, miExportClick, TConvertType.ctHTML, TConvertType.ctHTML.Icon);

      // Separators between the groups go through AddSpreadToMenuIfNeeded, so a group removed
      // completely by the filter leaves no doubled separator.
      AddSpreadToMenuIfNeeded(AMenuExport);

      CreateExportMenuItem(AMenuExport, miExportClick, TConvertType.ctBMP, TConvertType.ctBMP.Icon);
      CreateExportMenuItem(AMenuExport, miExportClick, TConvertType.ctTIFF, TConvertType.ctTIFF.Icon);
      CreateExportMenuItem(AMenuExport, miExportClick, TConvertType.ctPNG, TConvertType.ctPNG.Icon);
      CreateExportMenuItem(AMenuExport, miExportClick, TConvertType.ctGIF, TConvertType.ctGIF.Icon);
      CreateExportMenuItem(AMenuExport, miExportClick, TConvertType.ctJPG, TConvertType.ctJPG.Icon);

      AddSpreadToMenuIfNeeded(AMenuExport);

      CreateExportMenuItem(AMenuExport, miExportClick, TConvertType.ctPDF, TConvertType.ctPDF.Icon);

      CreateExportMenuItem(AMenuExport, miExportClick, TConvertType.ctXLS, TConvertType.ctXLS.Icon);
      CreateExportMenuItem(AMenuExport, miExportClick, TConvertType.ctXLSX, TConvertType.ctXLSX.Icon);
      CreateExportMenuItem(AMenuExport, miExportClick, TConvertType.ctXML, TConvertType.ctXML.Icon);

      if (printProvider.GridG is TOLAPControlGeneral)
      {
        AddSpreadToMenuIfNeeded(AMenuExport);
        // The Selection entry only toggles its own check mark on click; it starts no export
        // itself.
        ToolStripMenuItem menu = CreateCheckExportMenuItem(AMenuExport, "Selection", null);
        menu.Text = RadarUtils.GetResStr("exprt_ExportSelection");
        menu.Click += (object a, EventArgs b) =>
        {
          menu.Checked = !menu.Checked;
        };

      }

      AddSpreadToMenuIfNeeded(AMenuExport);
      ToolStripMenuItem menu2 = CreateCheckExportMenuItem(AMenuExport, "ExportSetting", null);
      menu2.Text = RadarUtils.GetResStr("exprt_ExportSettings");
      menu2.Click += page2_Click;


    }

    /// <summary>
    /// Adds a separator only when the menu is not empty and its last item is not already a
    /// separator, so the menu never starts with one and never gets two in a row.
    /// </summary>
    private static void AddSpreadToMenuIfNeeded(ToolStripDropDownButton AMenuExport)
    {
      if (AMenuExport.DropDown.Items.Count > 0
          && !(AMenuExport.DropDownItems[AMenuExport.DropDownItems.Count - 1] is ToolStripSeparator))
        AMenuExport.DropDown.Items.Add(new ToolStripSeparator());
    }

    private ToolStripMenuItem CreateExportMenuItem(ToolStripDropDownButton AMenuExport, EventHandler AClickAction, TConvertType type, Image AImage)
    {
      // Returns null and adds nothing when a filter list exists and lacks this type; callers here
      // ignore the return value.
      if (allowType != null && !allowType.Contains(type))
        return null;

      ToolStripMenuItem item = new ToolStripMenuItem(type.Description);
      item.Name = "tms" + type.Extention;
      item.Click += AClickAction;
      // The Tag carries the TConvertType that miExportClick reads back to know which format to
      // write.
      item.Tag = type;
      item.Image = type.Icon;
      item.ImageAlign = ContentAlignment.MiddleLeft;
      item.ImageTransparentColor = Color.Magenta;
      AMenuExport.DropDown.Items.Add(item);
      return item;
    }

    private ToolStripMenuItem CreateCheckExportMenuItem(ToolStripDropDownButton AMenuExport, String nameItem, Image AImage)
    {
      ToolStripMenuItem item = new ToolStripMenuItem(nameItem);
      item.Name = "tms" + nameItem;
      item.Image = AImage;
      item.ImageAlign = ContentAlignment.MiddleLeft;
      item.ImageTransparentColor = Color.Magenta;
      AMenuExport.DropDown.Items.Add(item);
      return item;
    }

    private void miExportClick(object sender, EventArgs e)
    {
      TConvertType type = TConvertType.ctBMP;

      // Every item wired to this handler has a TConvertType in its Tag, so this cast replaces the
      // default ctBMP.
      type = (TConvertType)((ToolStripMenuItem)(sender)).Tag;

      string extention = type.Extention.ToUpper();
      string extentionlow = type.Extention.ToLower();

      SaveFileDialog saveDialog = new SaveFileDialog();

      saveDialog.DefaultExt = "." + type.Extention;
      // For an extension "pdf" the filter becomes "<description>(*.pdf)|*.PDF|All files
      // (*.*)|*.*".
      saveDialog.Filter = string.Format("{0}(*.{1})|*.{2}",
        type.Description, extentionlow, extention);
      saveDialog.Filter += "|All files (*.*)|*.*";
      saveDialog.Title = RadarUtils.GetResStr("exprt_FileExportName");
      // Cancelling the dialog returns before any file is created.
      if (saveDialog.ShowDialog() != DialogResult.OK)
      {
        return;
      }

      FileStream fs = null;
      try
      {
        // File.Create overwrites an existing file; the finally block closes the stream even if
        // ExportTo throws, and the exception still reaches the caller.
        fs = File.Create(saveDialog.FileName);
        printProvider.ExportTo(fs, type);
      }
      finally
      {
        if (fs != null)
          fs.Close();
      }
    }
    public double Zoom
    {
      // Reads back in the same units that were set: control zoom 0.32 with deltaZoom 0.32 gives
      // Zoom 1.
      get { return printPreviewControl1.Zoom / deltaZoom; }
      set
      {
        double oldZoom = printPreviewControl1.Zoom; ;
        printPreviewControl1.Zoom = value * deltaZoom;
        // Button states are refreshed only when the control's zoom actually changed.
        if (oldZoom != printPreviewControl1.Zoom)
          InitMenuState();
      }
    }

    private double GetZoomToWidth()
    {
      double zoom = 1;

      Size size = printProvider.Options.PageSize.Size;
      // Control width divided by the printed page's width (in hundredths of an inch, as the print
      // document sets it) plus a 17-unit margin. With a width of 787 and an extent of 770, the
      // result is 787 / 787 = 1.0.
      zoom = 1.0 * printPreviewControl1.Width / (printProvider.Options.SizePageInPixels.Width * 100 / 75 + 17);

      // With two columns each page gets half the width, so the fit value is halved.
      return zoom / printPreviewControl1.Columns;
    }

    private double GetZoomToHeight()
    {
      double zoom = 1;

      // Same approach as GetZoomToWidth, with a 32-unit margin on the height, and the result is
      // shared among the rows.
      zoom = 1.0 * printPreviewControl1.Height / (printProvider.Options.SizePageInPixels.Height * 100 / 75 + 32);

      return zoom / printPreviewControl1.Rows;
    }
    private delegate double ZoomCalculator();

    private double TotlaView()
    {
      // The smaller of the two fits keeps the whole page visible: width fit 1.0 and height fit 0.8
      // give 0.8.
      return Math.Min(GetZoomToWidth(), GetZoomToHeight());
    }

    void tbZoomMinus_Click(object Sender, System.EventArgs e)
    {
      // Steps of 0.1 (ten percentage points); the guard keeps Zoom above the 0.01 lower limit.
      if (Zoom > 0.11)
        Zoom -= 0.1;
    }

    void tbZoomPlus_Click(object Sender, System.EventArgs e)
    {
      if (Zoom < 99.9)
        Zoom += 0.1;
    }

    private void cbZoom_SelectedIndexChanged(object Sender, System.EventArgs e)
    {
      // Each entry is either a fixed percentage or a calculator, so at most one of the two casts
      // succeeds; for a preset of 200 the zoom becomes 2.0.
      TCheckBoxItem<double> item = tscZoom.SelectedItem as TCheckBoxItem<double>;
      if (item != null)
        Zoom = item.Data / 100.0;

      TCheckBoxItem<ZoomCalculator> item2 = tscZoom.SelectedItem as TCheckBoxItem<ZoomCalculator>;

      if (item2 != null)
        Zoom = item2.Data();

    }

    private void cbZoom_KeyDown(object Sender, KeyEventArgs e)
    {
      if (e.KeyData == Keys.Return)
      {
        int value = -1;
        // Only a plain integer is accepted: "150" gives Zoom 1.5, while text with a percent sign,
        // such as "150%", fails to parse and is ignored.
        if (!Int32.TryParse(tscZoom.Text, out value))
          return;
        if (value / 100.0 < 0.01 || value / 100.0 > 100)
          return;
        // Clearing the selection raises SelectedIndexChanged with no item, which changes nothing;
        // the typed value then shows as "150%".
        tscZoom.SelectedIndex = -1;
        tscZoom.Text = String.Format("{0}%", value);
        Zoom = value / 100.0;
      }
    }

    private void tbClose_Click(object Sender, System.EventArgs e)
    {
      Close();
    }
    internal void SetPageCount(int APageCount)
    {
      // Fills the page combo with the 1-based numbers 1..N, so the combo index equals the 0-based
      // StartPage; for N = 3 it holds 1, 2, 3.
      tscbPageUser.Items.Clear();
      int total = APageCount;
      while (APageCount > 0)
      {
        tscbPageUser.Items.Add(total - APageCount + 1);
        APageCount--;
      }
      SetPageHint();
    }

    internal void SetPageHint()
    {
      tssMessage.Text = String.Format("{0} - {1}",RadarUtils.GetResStr("preview_Statis_TotalPages") , printDocument.CountPages);
      // StartPage is 0-based, so 1 is added for display.
      tssCurrentPage.Text = String.Format("{0} - {1}", RadarUtils.GetResStr("exprt_PrintCurrent"), StartPage + 1);
    }
    /// <summary>
    /// StartPage - текущей страницы на котоый сфокусирован pCustomPrintPreviewControl. Номер первой страницы = 0
    /// </summary>
    public int StartPage
    {
      get { return printPreviewControl1.StartPage; }
      set
      {
        int countPages = printPreviewControl1.Columns * printPreviewControl1.Rows;
        int rows = printDocument.CountPages / countPages;
        int mod = printDocument.CountPages % countPages;
        // The highest allowed start page is CountPages - 1 - max(pages per view - 1, CountPages %
        // pages per view); in one-page mode that is simply the last page.
        mod = Math.Max(countPages - 1, mod);
        // Values out of range are ignored silently, so the Prior, Next and wheel handlers can step
        // without checking first.
        if (value < 0 || value > printDocument.CountPages - 1 - mod)
          return;

        printPreviewControl1.StartPage = value;
        // Setting the combo index raises cbUserPage_SelectedIndexChanged, which writes the same
        // value back, so the setter runs again with no further change.
        tscbPageUser.SelectedIndex = value;
        SetPageHint();
        InitMenuState();
      }
    }
    /// <summary>
    /// переход на первую страцу
    /// </summary>
    /// <param name="Sender">The Sender.</param>
    /// <param name="e">The e.</param>
    private void tbFirstPage_Click(object Sender, System.EventArgs e)
    {
      StartPage = 0;
    }
    /// <summary>
    /// переход на предыдущую страцу
    /// </summary>
    /// <param name="Sender">The Sender.</param>
    /// <param name="e">The e.</param>
    private void tbPreviousPage_Click(object Sender, System.EventArgs e)
    {
      StartPage--;
    }
    /// <summary>
    /// переход на следующую страцу
    /// </summary>
    /// <param name="Sender">The Sender.</param>
    /// <param name="e">The e.</param>
    private void tbNextPage_Click(object Sender, System.EventArgs e)
    {
      StartPage++;
    }
    /// <summary>
    /// переход на последню страцу
    /// </summary>
    /// <param name="Sender">The Sender.</param>
    /// <param name="e">The e.</param>
    private void tbLastPage_Click(object Sender, System.EventArgs e)
    {
      int countPages = printPreviewControl1.Columns * printPreviewControl1.Rows;
      // Uses the same bound as the StartPage setter: 5 pages in a 2 × 2 view give 5 - 1 - max(3,
      // 1) = 1.
      StartPage = printDocument.CountPages - 1 - Math.Max(countPages - 1, printDocument.CountPages % countPages);
    }

    private void tbUserPage_KeyDown(object sender, KeyEventArgs e)
    {
      int index = -1;
      // The entered number is 1-based and must lie within the combo's items; any other key, or an
      // invalid number, resets the selection to the current page.
      if (Int32.TryParse(tscbPageUser.Text, out index) && e.KeyData == Keys.Return
          && index >= 1 && index <= tscbPageUser.Items.Count)
      {
        tscbPageUser.SelectedIndex = index - 1;
      }
      else
      {
        tscbPageUser.SelectedIndex = StartPage;
      }
    }

    private void cbUserPage_SelectedIndexChanged(object sender, EventArgs e)
    {
      int index = StartPage;
      // An out-of-range index leaves StartPage unchanged; setting the old value again makes the
      // setter put the combo selection back on the current page.
      StartPage = tscbPageUser.SelectedIndex;
      if (StartPage == index)
        StartPage = index;
    }

    private void tbOncePage_Click(object sender, EventArgs e)
    {
      // After the layout changes, the whole-page fit is applied so the new grid of pages fits the
      // window.
      printPreviewControl1.Rows = 1;
      printPreviewControl1.Columns = 1;
      tbPageAllView_Click(this, EventArgs.Empty);
    }
    private void tbMultiPage_Click(object sender, EventArgs e)
    {
      printPreviewControl1.Rows = 1;
      printPreviewControl1.Columns = 2;
      tbPageAllView_Click(this, EventArgs.Empty);
    }

    private void tbFourPage_Click(object sender, EventArgs e)
    {
      printPreviewControl1.Rows = 2;
      printPreviewControl1.Columns = 2;
      tbPageAllView_Click(this, EventArgs.Empty);
    }

    private void tbScalePercent_Click(object sender, EventArgs e)
    {
      Zoom = GetZoomToWidth();
    }


    private void tbPrint_Click(object sender, EventArgs e)
    {
      // The print dialog receives the current start page and the total page count.
      TOLAPPrint print = new TOLAPPrint(printProvider, StartPage, printDocument.CountPages);
      print.ShowDialog();
    }

    private void tbPageAllView_Click(object sender, EventArgs e)
    {
      Zoom = TotlaView();
    }

    private void tbPageHeight_Click(object sender, EventArgs e)
    {
      Zoom = GetZoomToHeight();
    }


    private void ppcPrint_MouseWheel(object a, MouseEventArgs b)
    {
      // A positive delta (wheel turned away from the user) goes back one page; the StartPage
      // setter ignores steps past either end.
      if (b.Delta > 0)
        StartPage--;
      else
        StartPage++;

    }
    private void ppcPrint_Click(object sender, EventArgs e)
    {
      // WinForms sends wheel events to the focused control, so a click gives the preview control
      // focus and the wheel handler then receives them.
      printPreviewControl1.Focus();
    }

    private void printPreviewControl1_MouseMove(object sender, MouseEventArgs e)
    {
    }


    protected override void Dispose(bool disposing)
    {
      // Disposes the container of designer components, then lets the base form dispose the
      // controls.
      if (disposing && components != null)
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }
    /// <summary>
    /// Creates and lays out the toolbar, status bar and preview panel; the export items it adds are
    /// later replaced by PrintProviderChangeHandler.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      tsMain = new System.Windows.Forms.ToolStrip();
      tsbPrint = new System.Windows.Forms.ToolStripButton();
      tsbExport = new System.Windows.Forms.ToolStripDropDownButton();
      txtToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      htmlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      bitmapToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      tiffToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      pngToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      jpgToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
      pDFToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      xLSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
      tss1 = new System.Windows.Forms.ToolStripSeparator();
      tsbPageSettings = new System.Windows.Forms.ToolStripButton();
      toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      tsbPageFirst = new System.Windows.Forms.ToolStripButton();
      tsbPagePrior = new System.Windows.Forms.ToolStripButton();
      tscbPageUser = new System.Windows.Forms.ToolStripComboBox();
      tsbPageNext = new System.Windows.Forms.ToolStripButton();
      tsbPageLast = new System.Windows.Forms.ToolStripButton();
      tss2 = new System.Windows.Forms.ToolStripSeparator();
      tsbFullScreen = new System.Windows.Forms.ToolStripButton();
      tsbPageOnce = new System.Windows.Forms.ToolStripButton();
      tsbPageTwo = new System.Windows.Forms.ToolStripButton();
      tsbPageCustom = new System.Windows.Forms.ToolStripButton();
      toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      tsbPageAllView = new System.Windows.Forms.ToolStripButton();
      tsbPageHeight = new System.Windows.Forms.ToolStripButton();
      tsbPageWidth = new System.Windows.Forms.ToolStripButton();
      tss3 = new System.Windows.Forms.ToolStripSeparator();
      tsbZoomIn = new System.Windows.Forms.ToolStripButton();
      tscZoom = new System.Windows.Forms.ToolStripComboBox();
      tsbZoomOut = new System.Windows.Forms.ToolStripButton();
      tss4 = new System.Windows.Forms.ToolStripSeparator();
      tsbExit = new System.Windows.Forms.ToolStripButton();
      toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      ssStatusBar = new System.Windows.Forms.StatusStrip();
      tssMessage = new System.Windows.Forms.ToolStripStatusLabel();
      tssCurrentPage = new System.Windows.Forms.ToolStripStatusLabel();
      pnBack = new System.Windows.Forms.Panel();
      printPreviewControl1 = new SydeMex.WinForms.TPrintPreviewControl();
      tsMain.SuspendLayout();
      ssStatusBar.SuspendLayout();
      pnBack.SuspendLayout();
      this.SuspendLayout();
      tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tsbPrint,
            tsbExport,
            tss1,
            tsbPageSettings,
            toolStripSeparator2,
            tsbPageFirst,
            tsbPagePrior,
            tscbPageUser,
            tsbPageNext,
            tsbPageLast,
            tss2,
            tsbFullScreen,
            tsbPageOnce,
            tsbPageTwo,
            tsbPageCustom,
            toolStripSeparator3,
            tsbPageAllView,
            tsbPageHeight,
            tsbPageWidth,
            tss3,
            tsbZoomIn,
            tscZoom,
            tsbZoomOut,
            tss4,
            tsbExit,
            toolStripSeparator1});
      tsMain.Location = new System.Drawing.Point(0, 0);
      tsMain.Name = "tsMain";
      tsMain.Size = new System.Drawing.Size(787, 25);
      tsMain.TabIndex = 0;
      tsMain.Text = "toolStrip1";
      tsbPrint.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      tsbPrint.Image = TResourcesImages.GetImage("Report_PrintProvider");
      tsbPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
      tsbPrint.Name = "tsbPrint";
      tsbPrint.Padding = new System.Windows.Forms.Padding(5, 0, 5, 0);
      tsbPrint.Size = new System.Drawing.Size(30, 22);
      tsbPrint.Text = RadarUtils.GetResStr("exprt_PrintDialog");
      tsbPrint.Click += tbPrint_Click;
      tsbExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      tsbExport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            txtToolStripMenuItem,
            htmlToolStripMenuItem,
            toolStripMenuItem1,
            bitmapToolStripMenuItem,
            tiffToolStripMenuItem,
            pngToolStripMenuItem,
            jpgToolStripMenuItem,
            toolStripMenuItem2,
            pDFToolStripMenuItem,
            xLSToolStripMenuItem});
      tsbExport.Image = TResourcesImages.GetImage("Report_ExportService");
      tsbExport.ImageTransparentColor = System.Drawing.Color.Magenta;
      tsbExport.Name = "tsbExport";
      tsbExport.Size = new System.Drawing.Size(29, 22);
      txtToolStripMenuItem.Name = "txtToolStripMenuItem";
      txtToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
      tsbExport.Text = RadarUtils.GetResStr("exprt_Export");
      txtToolStripMenuItem.Text = TConvertType.ctTXT.Description;
      htmlToolStripMenuItem.Text = TConvertType.ctHTML.Description;
      bitmapToolStripMenuItem.Text = TConvertType.ctBMP.Description;
      tiffToolStripMenuItem.Text = TConvertType.ctTIFF.Description;
      pngToolStripMenuItem.Text = TConvertType.ctPNG.Description;
      jpgToolStripMenuItem.Text = TConvertType.ctJPG.Description;
      pDFToolStripMenuItem.Text = TConvertType.ctPDF.Description;
      xLSToolStripMenuItem.Text = TConvertType.ctXLS.Description;
      xLSToolStripMenuItem.Text = TConvertType.ctXLS.Description;
      htmlToolStripMenuItem.Name = "htmlToolStripMenuItem";
      htmlToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
      toolStripMenuItem1.Name = "toolStripMenuItem1";
      toolStripMenuItem1.Size = new System.Drawing.Size(114, 6);

      bitmapToolStripMenuItem.Name = "bitmapToolStripMenuItem";
      bitmapToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
      tiffToolStripMenuItem.Name = "tiffToolStripMenuItem";
      tiffToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
      pngToolStripMenuItem.Name = "pngToolStripMenuItem";
      pngToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
      jpgToolStripMenuItem.Name = "jpgToolStripMenuItem";
      jpgToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
      toolStripMenuItem2.Name = "toolStripMenuItem2";
      toolStripMenuItem2.Size = new System.Drawing.Size(114, 6);
      pDFToolStripMenuItem.Name = "pDFToolStripMenuItem";
      pDFToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
      xLSToolStripMenuItem.Name = "xLSToolStripMenuItem";
      xLSToolStripMenuItem.Size = new System.Drawing.Size(117, 22);
      tss1.Name = "tss1";
      tss1.Size = new System.Drawing.Size(6, 25);
      tsbPageSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      tsbPageSettings.Image = TResourcesImages.GetImage("Report_ToolBox");
      tsbPageSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
      tsbPageSettings.Name = "tsbPageSettings";
      tsbPageSettings.Size = new System.Drawing.Size(23, 22);
      tsbPageSettings.Text = RadarUtils.GetResStr("exprt_PreviewExportSetting");
      tsbPageSettings.Click += page;
      toolStripSeparator2.Name = "toolStripSeparator2";
      toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
      tsbPageFirst.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      tsbPageFirst.Image = TResourcesImages.GetImage("Report_MoveFirstHS");
      tsbPageFirst.ImageTransparentColor = System.Drawing.Color.Black;
      tsbPageFirst.Name = "tsbPageFirst";
      tsbPageFirst.Size = new System.Drawing.Size(23, 22);
      tsbPageFirst.Text = "|<";
      tsbPageFirst.ToolTipText = RadarUtils.GetResStr("exprt_MoveToToFirst");
      tsbPageFirst.Click += tbFirstPage_Click;
      tsbPagePrior.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      tsbPagePrior.Image = TResourcesImages.GetImage("Report_MovePrior");
      tsbPagePrior.ImageTransparentColor = System.Drawing.Color.Black;
      tsbPagePrior.Name = "tsbPagePrior";
      tsbPagePrior.Size = new System.Drawing.Size(23, 22);
      tsbPagePrior.Text = "<";
      tsbPagePrior.ToolTipText = RadarUtils.GetResStr("exprt_MoveToPrior");
      tsbPagePrior.Click += tbPreviousPage_Click;
      tscbPageUser.MaxDropDownItems = 12;
      tscbPageUser.Name = "tscbPageUser";
      tscbPageUser.Size = new System.Drawing.Size(75, 25);
      tscbPageUser.Text = "1";
      tscbPageUser.ToolTipText = RadarUtils.GetResStr("exprt_MoveToCustom");
      tscbPageUser.KeyDown += tbUserPage_KeyDown;
      tscbPageUser.SelectedIndexChanged += cbUserPage_SelectedIndexChanged;
      tsbPageNext.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      tsbPageNext.Image = TResourcesImages.GetImage("Report_MoveNextHS");
      tsbPageNext.ImageTransparentColor = System.Drawing.Color.Black;
      tsbPageNext.Name = "tsbPageNext";
      tsbPageNext.Size = new System.Drawing.Size(23, 22);
      tsbPageNext.Text = ">";
      tsbPageNext.ToolTipText = RadarUtils.GetResStr("exprt_MoveToNext");
      tsbPageNext.Click += tbNextPage_Click;
      tsbPageLast.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      tsbPageLast.Image = TResourcesImages.GetImage("Report_MoveLastHS");
      tsbPageLast.ImageTransparentColor = System.Drawing.Color.Black;
      tsbPageLast.Name = "tsbPageLast";
      tsbPageLast.Size = new System.Drawing.Size(23, 22);
      tsbPageLast.Text = ">|";
      tsbPageLast.ToolTipText = RadarUtils.GetResStr("exprt_MoveToLast");
      tsbPageLast.Click += tbLastPage_Click;
      tss2.Name = "tss2";
      tss2.Size = new System.Drawing.Size(6, 25);
      tsbFullScreen.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      tsbFullScreen.Enabled = false;
      tsbFullScreen.Image = TResourcesImages.GetImage("Report_fullscreen");
      tsbFullScreen.ImageTransparentColor = System.Drawing.Color.White;
      tsbFullScreen.Name = "tsbFullScreen";
      tsbFullScreen.Size = new System.Drawing.Size(23, 22);
      tsbFullScreen.Text = "toolStripButton1";
      tsbFullScreen.Visible = false;
      tsbPageOnce.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      tsbPageOnce.Image = TResourcesImages.GetImage("Report_OncePage");
      tsbPageOnce.ImageTransparentColor = System.Drawing.Color.Magenta;
      tsbPageOnce.Name = "tsbPageOnce";
      tsbPageOnce.Size = new System.Drawing.Size(23, 22);
      tsbPageOnce.Text = "toolStripButton9";
      tsbPageOnce.ToolTipText = RadarUtils.GetResStr("exprt_OncePage");
      tsbPageOnce.Click += tbOncePage_Click;
      tsbPageTwo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      tsbPageTwo.Image = TResourcesImages.GetImage("Report_TwoPages");
      tsbPageTwo.ImageTransparentColor = System.Drawing.Color.Magenta;
      tsbPageTwo.Name = "tsbPageTwo";
      tsbPageTwo.Size = new System.Drawing.Size(23, 22);
      tsbPageTwo.Text = "toolStripButton10";
      tsbPageTwo.ToolTipText = RadarUtils.GetResStr("exprt_PageTwo");
      tsbPageTwo.Click += tbMultiPage_Click;
      tsbPageCustom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      tsbPageCustom.Image = TResourcesImages.GetImage("Report_FourPages");
      tsbPageCustom.ImageTransparentColor = System.Drawing.Color.Magenta;
      tsbPageCustom.Name = "tsbPageCustom";
      tsbPageCustom.Size = new System.Drawing.Size(23, 22);
      tsbPageCustom.Text = "toolStripButton11";
      tsbPageCustom.ToolTipText = RadarUtils.GetResStr("exprt_PageFour");
      tsbPageCustom.Click += tbFourPage_Click;
      toolStripSeparator3.Name = "toolStripSeparator3";
      toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
      tsbPageAllView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      tsbPageAllView.Image = TResourcesImages.GetImage("Report_ToAllPage");
      tsbPageAllView.ImageTransparentColor = System.Drawing.Color.Magenta;
      tsbPageAllView.Name = "tsbPageAllView";
      tsbPageAllView.Size = new System.Drawing.Size(23, 22);
      tsbPageAllView.Text = "A";
      tsbPageAllView.ToolTipText = RadarUtils.GetResStr("exprt_PageAllView");
      tsbPageAllView.Click += tbPageAllView_Click;
      tsbPageHeight.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      tsbPageHeight.Image = TResourcesImages.GetImage("Report_ToHeight");
      tsbPageHeight.ImageTransparentColor = System.Drawing.Color.Magenta;
      tsbPageHeight.Name = "tsbPageHeight";
      tsbPageHeight.Size = new System.Drawing.Size(23, 22);
      tsbPageHeight.Text = "H";
      tsbPageHeight.ToolTipText = RadarUtils.GetResStr("exprt_PageToHeight");
      tsbPageHeight.Visible = false;
      tsbPageHeight.Click += tbPageHeight_Click;
      tsbPageWidth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      tsbPageWidth.Image = TResourcesImages.GetImage("Report_ToWidth");
      tsbPageWidth.ImageTransparentColor = System.Drawing.Color.Magenta;
      tsbPageWidth.Name = "tsbPageWidth";
      tsbPageWidth.Size = new System.Drawing.Size(23, 22);
      tsbPageWidth.ToolTipText = RadarUtils.GetResStr("exprt_PageToWidth");
      tsbPageWidth.Click += tbScalePercent_Click;
      tss3.Name = "tss3";
      tss3.Size = new System.Drawing.Size(6, 25);
      tsbZoomIn.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      tsbZoomIn.Image = TResourcesImages.GetImage("Report_ZoomIn");
      tsbZoomIn.ImageTransparentColor = System.Drawing.Color.Magenta;
      tsbZoomIn.Name = "tsbZoomIn";
      tsbZoomIn.Size = new System.Drawing.Size(23, 22);
      tsbZoomIn.Text = "ZoomIn";
      tsbZoomIn.ToolTipText = RadarUtils.GetResStr("rsZoomIn");
      tsbZoomIn.Click += tbZoomPlus_Click;
      tscZoom.MaxDropDownItems = 12;
      tscZoom.Name = "tscZoom";
      tscZoom.Size = new System.Drawing.Size(121, 25);
      tscZoom.ToolTipText = RadarUtils.GetResStr("exprt_ZoomCustom");
      tscZoom.KeyDown += cbZoom_KeyDown;
      tscZoom.SelectedIndexChanged += cbZoom_SelectedIndexChanged;
      tsbZoomOut.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      tsbZoomOut.Image = TResourcesImages.GetImage("Report_ZoomOut");
      tsbZoomOut.ImageTransparentColor = System.Drawing.Color.Magenta;
      tsbZoomOut.Name = "tsbZoomOut";
      tsbZoomOut.Size = new System.Drawing.Size(23, 22);
      tsbZoomOut.Text = "ZoomOut";
      tsbZoomOut.ToolTipText = RadarUtils.GetResStr("exprt_ZoomOut");
      tsbZoomOut.Click += tbZoomMinus_Click;
      tss4.Name = "tss4";
      tss4.Size = new System.Drawing.Size(6, 25);
      tsbExit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      tsbExit.Image = null;
      tsbExit.ImageTransparentColor = System.Drawing.Color.Magenta;
      tsbExit.Name = "tsbExit";
      tsbExit.Size = new System.Drawing.Size(29, 22);
      tsbExit.Text = RadarUtils.GetResStr("exprt_Exit");
      tsbExit.ToolTipText = RadarUtils.GetResStr("exprt_ClosePreview");
      tsbExit.Click += tbClose_Click;
      toolStripSeparator1.Name = "toolStripSeparator1";
      toolStripSeparator1.Size = new System.Drawing.Size(6, 25);

      ssStatusBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            tssMessage,
            tssCurrentPage});
      ssStatusBar.Location = new System.Drawing.Point(0, 378);
      ssStatusBar.Name = "ssStatusBar";
      ssStatusBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.ManagerRenderMode;
      ssStatusBar.Size = new System.Drawing.Size(787, 22);
      ssStatusBar.TabIndex = 6;
      ssStatusBar.Text = "statusStrip1";

      tssMessage.AutoSize = false;
      tssMessage.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
      tssMessage.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
      tssMessage.Name = "tssMessage";
      tssMessage.Size = new System.Drawing.Size(175, 17);
      tssCurrentPage.AutoSize = false;
      tssCurrentPage.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
      tssCurrentPage.BorderStyle = System.Windows.Forms.Border3DStyle.SunkenInner;
      tssCurrentPage.Name = "tssCurrentPage";
      tssCurrentPage.Size = new System.Drawing.Size(150, 17);
      pnBack.AutoScroll = true;
      pnBack.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      pnBack.BackColor = System.Drawing.SystemColors.Control;
      pnBack.Controls.Add(printPreviewControl1);
      pnBack.Dock = System.Windows.Forms.DockStyle.Fill;
      pnBack.Location = new System.Drawing.Point(0, 25);
      pnBack.Name = "pnBack";
      pnBack.Size = new System.Drawing.Size(787, 353);
      pnBack.TabIndex = 7;
      printPreviewControl1.Dock = System.Windows.Forms.DockStyle.Fill;
      printPreviewControl1.Location = new System.Drawing.Point(0, 0);
      printPreviewControl1.Name = "ppcPrint";
      printPreviewControl1.Size = new System.Drawing.Size(787, 353);
      printPreviewControl1.TabIndex = 0;
      printPreviewControl1.Click += ppcPrint_Click;
      printPreviewControl1.MouseMove += printPreviewControl1_MouseMove;
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(787, 400);
      this.Controls.Add(pnBack);
      this.Controls.Add(ssStatusBar);
      this.Controls.Add(tsMain);
      this.Name = "TOLAPPreview";
      this.Text = RadarUtils.GetResStr("exprt_PrintPreview");
      tsMain.ResumeLayout(false);
      tsMain.PerformLayout();
      ssStatusBar.ResumeLayout(false);
      ssStatusBar.PerformLayout();
      pnBack.ResumeLayout(false);
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion
    /// <summary>
    /// Show preview for TOLAPExportBase
    /// </summary>
    public static void Show(TOLAPExportBase olapExport)
    {
      // Opens the preview for an export provider and blocks until the user closes it.
      TOLAPPreview preview = new TOLAPPreview(olapExport);
      preview.ShowDialog();
      // A form shown with ShowDialog is not disposed when it closes, so it is disposed here, which
      // also runs TOLAPPreview_Disposed.
      preview.Dispose();
    }
    private void page2_Click(object Sender, System.EventArgs e)
    {
      // Opens the same settings dialog as the toolbar's page handler, but ignores its result and
      // does not redraw the preview.
      TOLAPDialogExportSettings dlg = new TOLAPDialogExportSettings(printProvider);
      dlg.ShowDialog();
    }
  }
}
