using System;
using System.IO;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The web part of a line of the engine: its data may be dropped between requests and read
    /// again when asked for (CheckLineAlive), and the line writes its own properties into the
    /// engine's stream.
    /// </summary>
    public abstract partial class TLine
    {
        /// <summary>The key of the line's data in the page's cache, where a web line keeps it between requests.</summary>
        internal string fCacheKey;

        /// <summary>
        /// Takes the line out of its metaline when its data has gone from the cache, so that the
        /// engine reads the line again when it is next asked for.
        /// </summary>
        internal void Unregister()
        {
            if (fM != null && fID != null)
                fM.fLines.Remove(fID);
        }

        /// <summary>Makes sure the line's data is there, reading it again when it was dropped.</summary>
        internal virtual void CheckLineAlive()
        {
        }

        /// <summary>Writes the line's own properties (tag and value each).</summary>
        internal virtual void DoWriteStream(BinaryWriter writer)
        {
        }

        /// <summary>Reads a property the line wrote; an unknown tag's value is skipped.</summary>
        internal virtual void DoReadStream(BinaryReader reader, Tags tag)
        {
            TStreamUtils.SkipValue(reader);
        }
    }
}
