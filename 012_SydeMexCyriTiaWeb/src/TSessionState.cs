using System;
using System.IO;
using System.Web;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The controls' store in the ASP.NET session: what a cube or grid keeps between the requests
    /// of a page (under a key and the control's UniqueID). Streamed objects are kept as the bytes
    /// they write, so the session holds no live control objects; other values are kept as they are.
    /// </summary>
    internal class TSessionState
    {
        private const string Prefix = "SydeMex.CyriTia.";
        private readonly HttpContext fContext;

        internal TSessionState(HttpContext context)
        {
            fContext = context;
        }

        private static string Key(TSessionKey key, string id)
        {
            return Prefix + key.ToString() + "|" + (id ?? string.Empty);
        }

        /// <summary>
        /// The folder of the session's cube files: the site's ~/Temp folder, one sub-folder a
        /// session.
        /// </summary>
        internal string WorkingDirectoryName
        {
            get
            {
                return Path.Combine(fContext.Server.MapPath(StoredImagesProvider.TempFolder), fContext.Session.SessionID);
            }
        }

        internal bool KeyExists(TSessionKey key, string id = "")
        {
            return fContext.Session[Key(key, id)] != null;
        }

        internal void Delete(TSessionKey key, string id = "")
        {
            fContext.Session.Remove(Key(key, id));
        }

        /// <summary>Keeps the value: a streamed object as the bytes it writes, anything else as it is.</summary>
        internal void Write(object value, TSessionKey key, string id = "")
        {
            IStreamedObject streamed = value as IStreamedObject;
            if (streamed == null)
            {
                fContext.Session[Key(key, id)] = value;
                return;
            }
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryWriter writer = new BinaryWriter(ms);
                streamed.WriteStream(writer, null);
                writer.Flush();
                fContext.Session[Key(key, id)] = ms.ToArray();
            }
        }

        /// <summary>The value kept under the key, or null.</summary>
        internal object ReadObject(TSessionKey key, string id = "")
        {
            return fContext.Session[Key(key, id)];
        }

        /// <summary>Reads the streamed object back into obj; false when nothing was kept.</summary>
        internal bool ReadStreamedObject(TSessionKey key, IStreamedObject obj, string id = "")
        {
            byte[] data = fContext.Session[Key(key, id)] as byte[];
            if (data == null)
                return false;
            using (MemoryStream ms = new MemoryStream(data))
                obj.ReadStream(new BinaryReader(ms), null);
            return true;
        }
    }
}
