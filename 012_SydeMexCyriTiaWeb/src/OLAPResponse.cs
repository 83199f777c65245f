using System;
using System.IO;
using System.Xml.Serialization;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The server's reply to the Silverlight client, sent as base64 text of zipped XML (the client
    /// reverses the three steps).
    /// </summary>
    public class OLAPResponse
    {
        public ErrorData ErrorData;

        /// <summary>The reply as the client reads it: XML, zipped, in base64.</summary>
        internal static string GetSendData(OLAPResponse response)
        {
            var serializer = new XmlSerializer(typeof(OLAPResponse));
            using (var ms = new MemoryStream())
            {
                serializer.Serialize(ms, response);
                byte[] zipped = Tools.ZipString(ms);
                return Convert.ToBase64String(zipped);
            }
        }
    }
}
