/*
 * Stores an Image as Base64 text of the bytes under the "Data" entry of its ISerializable data,
 * and decodes that text back into an image.
 */
using System;
using System.Drawing;
using System.IO;
using System.ComponentModel;

namespace SydeMex.Common {
    public class TxmlImage : TxmlWrapper<Image> {

        [DefaultValue("")]
        public string Data;

        public TxmlImage() {
        }

        public TxmlImage(Image AImage) {
            Data = null;
            // A null image leaves Data null, so GetBack returns null.
            if (AImage == null) return;
            try {
                System.Runtime.Serialization.SerializationInfo info = new System.Runtime.Serialization.SerializationInfo(AImage.GetType(), new System.Runtime.Serialization.FormatterConverter());
                ((System.Runtime.Serialization.ISerializable)AImage).GetObjectData(info, new System.Runtime.Serialization.StreamingContext());
                byte[] data = (byte[])info.GetValue("Data", typeof(byte[]));
                Data = Convert.ToBase64String(data);
            }
            catch (System.InvalidOperationException) {
                Data = null;
            }
            catch (Exception) {
                Data = null;
            }
        }

        public override Image GetBack() {
            // Null or empty Data gives null; otherwise the decoded bytes are read as an image
            // stream.
            if (String.IsNullOrEmpty(Data)) return null;
            return Image.FromStream(new MemoryStream(Convert.FromBase64String(Data)));
        }
    }
}
