using System.ComponentModel;
using System.Drawing;
using SydeMex.CyriTia.Common;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.CompilerServices;
#if ASPNET
using System.Web.UI;
#endif

namespace SydeMex.CyriTia.Web
{
    [ToolboxItem(false)]
    class TExportToImage : TExportBase
    {
        Graphics graphics;
        protected Bitmap _bitmap; 
        ImageFormat _ImageFormat;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TExportToImage(TCustomOLAPGrid AGrid, TOLAPExport OE)
            : base(AGrid, OE)
        {
            CyriTia.TSecurity.CheckDefensePropogator();
            
            _ImageFormat = ImageFormat.Bmp;
        }

        public ImageFormat ImageFormat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ImageFormat; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _ImageFormat = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ExportProcessing()
        {
            _bitmap = new Bitmap(Cells2Dim.FullWidth + 1, Cells2Dim.FullHeight + 1);
            graphics = Graphics.FromImage(_bitmap);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ExportTo(Stream AStream)
        {
            base.ExportTo(AStream);

            if (_bitmap != null)
                _bitmap.Save(AStream, _ImageFormat);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ExportTo(string AFileName)
        {
            FileStream FS = null;
            try
        {
                FS = new FileStream(AFileName, FileMode.Create);
                ExportTo(FS);
                FS.Flush();
            }
            finally
            {
                if (FS != null)
                    FS.Close();
        }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void Export(TComposition AComposition)
        {
            base.Export(AComposition);
            graphics = Graphics.FromImage(_bitmap);
            graphics.FillRectangle(DrawCaches.GetBrush(Options.BGColor), new Rectangle(new Point(0, 0), _bitmap.Size));
            foreach (TPage APage in AComposition)
                ExportPage(APage);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ExportPage(TPage APage)
        {
            foreach (TRow ARow in APage)
                ExportRow(ARow);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ExportRow(TRow ARow)
        {
            foreach (TCell ACell in ARow)
                ExportCell(ACell);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ExportCell(TCell ACell)
        {
            TCellView AView = ACell.View;

            if (ACell.Empty)
                return;
            if (AView == null)
                return;

            ACell.Top = Cells2Dim.RowCumul[ACell.Row];
            ACell.Left = Cells2Dim.ColCumul[ACell.Col];
            
            Rectangle ARect = ACell.Bounds;
            ARect.Inflate(-1, -1);
            
            ICell lCell = ACell.Cell;
            if (lCell != null)
            {
                if (lCell.CellType == TCellType.ctMember)
                {
                    int lInd;
                    int lIndent = 0;
                    int lIndentConst = OLAPExport.OptionsImage.Indent;
                    for (lInd = 0; lInd < ((IMemberCell)(lCell)).Indent; lInd++)
                        lIndent += lIndentConst;
                    ARect.X += lIndent; ARect.Width -= lIndent;
                }
            }

            DrawBackGround(AView, graphics, ACell.Bounds);
            DrawText(graphics, ACell.Text, AView.Font, AView.ForeColor, ARect, AView.StringFormat);
        }
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawBackGround(TCellView AView, Graphics g, Rectangle ARect)
        {
            g.FillRectangle(DrawCaches.GetBrush(AView.BackColor), ARect);
            g.DrawRectangle(new Pen(Options.Border), ARect);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void DrawText(Graphics g, string AText, Font AFont, Color AFore, Rectangle ARect, StringFormat sf)
        {
            if (AFont == null || string.IsNullOrEmpty(AText) || ARect == Rectangle.Empty)
                return;

            ARect.Inflate(-2, 0);
            if (sf == null)
                g.DrawString(AText, AFont, DrawCaches.GetBrush(AFore), ARect);
            else
                g.DrawString(AText, AFont, DrawCaches.GetBrush(AFore), ARect, sf);
        }
    }
}
