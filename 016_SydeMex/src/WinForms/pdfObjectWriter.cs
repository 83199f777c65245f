using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Text;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// Writes the numbered objects of a PDF file and, at the end, the cross-reference table and
    /// trailer that locate them.
    /// </summary>
    internal class pdfObjectWriter
    {
        private readonly Stream _Stream;
        private readonly List<long> _Offsets = new List<long>();
        /// <summary>
        /// Bytes written so far; offsets count from the start of the PDF, wherever the stream
        /// stood when it began.
        /// </summary>
        long _Written;

        public pdfObjectWriter(Stream AStream)
        {
            _Stream = AStream;
            _Written = 0;
        }

        long Position
        {
            get { return _Written; }
        }

        /// <summary>
        /// Reserves the next object number; objects may be written later in any order.
        /// </summary>
        internal int NewObject()
        {
            _Offsets.Add(-1);
            return _Offsets.Count;
        }

        internal void Write(string AText)
        {
            byte[] b = Encoding.GetEncoding(28591).GetBytes(AText);
            WriteBytes(b);
        }

        internal void WriteBytes(byte[] AData)
        {
            _Stream.Write(AData, 0, AData.Length);
            _Written += AData.Length;
        }

        internal void BeginObject(int ANumber)
        {
            _Offsets[ANumber - 1] = Position;
            Write(ANumber + " 0 obj\n");
        }

        internal void EndObject()
        {
            Write("endobj\n");
        }

        /// <summary>
        /// Writes a whole dictionary object.
        /// </summary>
        internal void WriteObject(int ANumber, string ADictionary)
        {
            BeginObject(ANumber);
            Write(ADictionary);
            Write("\n");
            EndObject();
        }

        /// <summary>
        /// Writes a stream object, compressed with Flate; ADictionaryEntries are the entries of
        /// its dictionary besides /Length and /Filter.
        /// </summary>
        internal void WriteStream(int ANumber, string ADictionaryEntries, byte[] AData)
        {
            byte[] data = Deflate(AData);
            BeginObject(ANumber);
            Write("<< " + ADictionaryEntries + " /Length " + data.Length + " /Filter /FlateDecode >>\nstream\n");
            WriteBytes(data);
            Write("\nendstream\n");
            EndObject();
        }

        internal void WriteHeader()
        {
            Write("%PDF-1.4\n");
            WriteBytes(new byte[] { (byte)'%', 0xE2, 0xE3, 0xCF, 0xD3, (byte)'\n' });
        }

        internal void WriteTrailer(int ARoot, int AInfo)
        {
            long xref = Position;
            StringBuilder sb = new StringBuilder();
            sb.Append("xref\n0 ").Append(_Offsets.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (long offset in _Offsets)
                sb.Append(offset.ToString("0000000000")).Append(" 00000 n \n");
            sb.Append("trailer\n<< /Size ").Append(_Offsets.Count + 1)
              .Append(" /Root ").Append(ARoot).Append(" 0 R /Info ").Append(AInfo).Append(" 0 R >>\n")
              .Append("startxref\n").Append(xref).Append("\n%%EOF\n");
            Write(sb.ToString());
            _Stream.Flush();
        }

        /// <summary>
        /// A zlib stream (RFC 1950) as FlateDecode expects: a two-byte header, the deflated data
        /// and the Adler-32 checksum of the input.
        /// </summary>
        internal static byte[] Deflate(byte[] AData)
        {
            using (MemoryStream ms = new MemoryStream())
            {
                ms.WriteByte(0x78);
                ms.WriteByte(0x9C);
                using (DeflateStream ds = new DeflateStream(ms, CompressionMode.Compress, true))
                    ds.Write(AData, 0, AData.Length);
                uint a = 1, b = 0;
                foreach (byte x in AData)
                {
                    a = (a + x) % 65521;
                    b = (b + a) % 65521;
                }
                uint adler = (b << 16) | a;
                ms.WriteByte((byte)(adler >> 24));
                ms.WriteByte((byte)(adler >> 16));
                ms.WriteByte((byte)(adler >> 8));
                ms.WriteByte((byte)adler);
                return ms.ToArray();
            }
        }

        /// <summary>
        /// A PDF text string: plain ASCII as a literal, anything else as UTF-16 with a byte order
        /// mark, in hexadecimal.
        /// </summary>
        internal static string TextString(string AText)
        {
            if (AText == null)
                AText = string.Empty;
            bool ascii = true;
            foreach (char c in AText)
                if (c < 32 || c > 126)
                    ascii = false;
            if (ascii)
                return "(" + AText.Replace("\\", "\\\\").Replace("(", "\\(").Replace(")", "\\)") + ")";
            StringBuilder sb = new StringBuilder("<FEFF");
            foreach (char c in AText)
                sb.Append(((int)c).ToString("X4"));
            return sb.Append('>').ToString();
        }
    }
}
