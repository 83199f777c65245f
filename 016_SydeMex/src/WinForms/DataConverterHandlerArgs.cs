using System;
using System.Drawing;
using System.IO;

namespace SydeMex.WinForms
{
    /// <summary>
    /// A member's data on its way to a cell: InputData is the value as the control shows it (text
    /// cut to the control's CutLength); a DataConverter handler may set OutputData to show instead.
    /// Binary data is read as an image, also when it is wrapped in an OLE object header.
    /// </summary>
    public class DataConverterHandlerArgs : EventArgs
    {
        internal DataConverterHandlerArgs(object AData, TCustomOLAPControl AControl)
        {
            string s = AData as string;
            InputData = s != null ? AControl.CutLineOfText(s) : AData;
        }

        /// <summary>The data as the control shows it.</summary>
        public object InputData { get; private set; }

        /// <summary>What the cell shows instead, when set.</summary>
        public object OutputData { get; set; }

        /// <summary>Binary data to an image, anything else to its text.</summary>
        internal object Convert(object AData)
        {
            if (AData == null || AData is byte[])
                return ConvertBytes(AData);
            return System.Convert.ToString(AData);
        }

        /// <summary>
        /// The image held by the bytes, looked for from the start and then at each image file
        /// signature (an OLE object puts its header before the picture); null when none reads.
        /// </summary>
        internal object ConvertBytes(object AData)
        {
            byte[] bytes = AData as byte[];
            if (bytes == null)
                return AData == null ? null : System.Convert.ToString(AData);
            for (int i = 0; i < bytes.Length - 1; i++)
            {
                if (i > 0 && !IsImageSignature(bytes, i))
                    continue;
                try
                {
                    return Image.FromStream(new MemoryStream(bytes, i, bytes.Length - i));
                }
                catch (ArgumentException)
                {
                }
            }
            return null;
        }

        static bool IsImageSignature(byte[] b, int i)
        {
            return (b[i] == 'B' && b[i + 1] == 'M')
                || (b[i] == 0x89 && b[i + 1] == 'P')
                || (b[i] == 0xFF && b[i + 1] == 0xD8)
                || (b[i] == 'G' && b[i + 1] == 'I');
        }
    }
}
