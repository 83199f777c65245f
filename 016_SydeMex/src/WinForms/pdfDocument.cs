using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// A PDF document being built: its fonts, its pages and their elements. createPDF writes it
    /// out as a PDF 1.4 file.
    /// </summary>
    internal class pdfDocument
    {
        private readonly string _Title;
        private readonly string _Author;
        private readonly List<pdfPage> _Pages = new List<pdfPage>();
        private readonly Dictionary<string, pdfAbstractFont> _Fonts = new Dictionary<string, pdfAbstractFont>();

        public pdfDocument(string ATitle, string AAuthor)
        {
            _Title = ATitle;
            _Author = AAuthor;
        }

        /// <summary>
        /// Registers a TrueType font under a name; a name already registered keeps its font.
        /// </summary>
        public void addTrueTypeFont1(Stream AFontStream, string AName)
        {
            if (_Fonts.ContainsKey(AName))
                return;
            pdfAbstractFont f = new pdfTrueTypeFont(AFontStream, AName);
            f.ResourceName = "F" + (_Fonts.Count + 1);
            _Fonts.Add(AName, f);
        }

        public pdfAbstractFont getFontReference(string AName)
        {
            pdfAbstractFont f;
            if (!_Fonts.TryGetValue(AName, out f))
                throw new ArgumentException("The font '" + AName + "' is not registered with the PDF document");
            return f;
        }

        /// <summary>
        /// Adds a page of the given paper size and orientation; its size is in points.
        /// </summary>
        public pdfPage addPage(TPredefinedPageSize APageSize, TPageOrientation AOrientation)
        {
            Size s = TExportCommon.PageTypeToSize(APageSize, AOrientation);
            pdfPage p = new pdfPage(s.Width, s.Height);
            _Pages.Add(p);
            return p;
        }

        public pdfPage this[int AIndex]
        {
            get { return _Pages[AIndex]; }
        }

        public int pageCount
        {
            get { return _Pages.Count; }
        }

        public void createPDF(Stream AStream)
        {
            pdfObjectWriter w = new pdfObjectWriter(AStream);
            w.WriteHeader();
            int catalog = w.NewObject();
            int pages = w.NewObject();
            int info = w.NewObject();

            // Page contents are made first: encoding the text records the glyphs each font
            // needs before the fonts are written.
            List<string> contents = new List<string>();
            foreach (pdfPage p in _Pages)
                contents.Add(p.getContent());

            StringBuilder fontRes = new StringBuilder();
            foreach (pdfAbstractFont f in _Fonts.Values)
                fontRes.Append('/').Append(f.ResourceName).Append(' ').Append(f.writeObjects(w)).Append(" 0 R ");

            StringBuilder kids = new StringBuilder();
            int imageNo = 0;
            for (int i = 0; i < _Pages.Count; i++)
            {
                pdfPage p = _Pages[i];
                StringBuilder images = new StringBuilder();
                foreach (pdfElement e in p.elements)
                {
                    imageElement img = e as imageElement;
                    if (img == null || img.image == null)
                        continue;
                    int obj = w.NewObject();
                    img.ResourceName = "Im" + (++imageNo);
                    WriteImage(w, obj, img.image);
                    images.Append('/').Append(img.ResourceName).Append(' ').Append(obj).Append(" 0 R ");
                }
                // Contents are made again now that the pictures have their resource names.
                if (images.Length > 0)
                    contents[i] = p.getContent();

                int page = w.NewObject();
                int content = w.NewObject();
                w.WriteStream(content, "", Encoding.GetEncoding(28591).GetBytes(contents[i]));
                w.WriteObject(page, "<< /Type /Page /Parent " + pages + " 0 R /MediaBox [0 0 " + p.width + " " + p.height +
                    "] /Resources << /Font << " + fontRes + ">> /XObject << " + images + ">> /ProcSet [/PDF /Text /ImageC] >> /Contents " + content + " 0 R >>");
                kids.Append(page).Append(" 0 R ");
            }

            w.WriteObject(pages, "<< /Type /Pages /Kids [" + kids + "] /Count " + _Pages.Count + " >>");
            w.WriteObject(catalog, "<< /Type /Catalog /Pages " + pages + " 0 R >>");
            w.WriteObject(info, "<< /Title " + pdfObjectWriter.TextString(_Title) + " /Author " + pdfObjectWriter.TextString(_Author) +
                " /Producer (SydeMex) /CreationDate (D:" + DateTime.Now.ToString("yyyyMMddHHmmss") + ") >>");
            w.WriteTrailer(catalog, info);
        }

        /// <summary>
        /// A picture as an RGB image object, white where it is transparent.
        /// </summary>
        static void WriteImage(pdfObjectWriter w, int AObject, Image AImage)
        {
            using (Bitmap bmp = new Bitmap(AImage.Width, AImage.Height, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    g.DrawImage(AImage, 0, 0, AImage.Width, AImage.Height);
                }
                byte[] rgb = new byte[bmp.Width * bmp.Height * 3];
                int k = 0;
                for (int y = 0; y < bmp.Height; y++)
                    for (int x = 0; x < bmp.Width; x++)
                    {
                        Color c = bmp.GetPixel(x, y);
                        rgb[k++] = c.R;
                        rgb[k++] = c.G;
                        rgb[k++] = c.B;
                    }
                w.WriteStream(AObject, "/Type /XObject /Subtype /Image /Width " + bmp.Width + " /Height " + bmp.Height +
                    " /ColorSpace /DeviceRGB /BitsPerComponent 8", rgb);
            }
        }
    }
}
