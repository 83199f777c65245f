/*
 * Turns the web OLAP grid's state into a tagged binary stream and back, in two forms. The session
 * form (WriteStream, ReadStream) puts each part behind its own tag and finishes with an end tag,
 * so the reader loops until that tag and handles whatever subset arrives; derived grids add their
 * own tags through two virtual hooks. The saved-layout form writes a header, a size slot and a
 * Deflate-compressed common stream holding the cube, the layout XML or both. Load reverses this
 * and applies the XML only after any cube read from the stream is active again.
 */
using System;
using System.IO;
using System.IO.Compression;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The web grid's state in a stream: what the session keeps between requests (IStreamedObject:
    /// the grid's measures, dimensions, axes and drills), and the saved layouts (SaveCompressed,
    /// Load: the common stream of the product with the layout's XML and, if asked, the cube).
    /// </summary>
    public abstract partial class TCustomOLAPGrid : IStreamedObject
    {
        /// <summary>True while a layout read from XML is put into the grid.</summary>
        internal bool _IsReadXMLProcessing;

        /// <summary>The XML form of the grid's layout (the toolbox's save and load).</summary>
        public TOLAPAxisLayoutSerializer Serializer
        {
            get
            {
                // A new serializer bound to this grid is made on every call, so no state carries
                // over between saves and loads.
                TOLAPAxisLayoutSerializer s = new TOLAPAxisLayoutSerializer();
                s.fGrid = this;
                return s;
            }
        }

        #region Session state

        void IStreamedObject.WriteStream(BinaryWriter writer, object options)
        {
            // The derived grid's data comes straight after the opening tag, ahead of the grid's
            // own tags; ReadStream meets those tags in its default branch.
            TStreamUtils.WriteTag(writer, Tags.tgOLAPGrid);
            WriteStreamedObjectByDerivedClass(writer);
            // The mode is written only when it is not gmStandard, so ReadStream starts from
            // gmStandard to match.
            if (fMode != OLAPGridMode.gmStandard)
            {
                TStreamUtils.WriteTag(writer, Tags.tgOLAPGrid_Mode);
                TStreamUtils.WriteInt32(writer, (int)fMode);
            }
            TStreamUtils.WriteStreamedObject(writer, fMeasures, Tags.tgOLAPGrid_Measures);
            TStreamUtils.WriteStreamedObject(writer, FDimensions, Tags.tgOLAPGrid_Dimensions);
            TStreamUtils.WriteStreamedObject(writer, FLayout, Tags.tgOLAPGrid_Layout);
            if (FCellSet != null)
                TStreamUtils.WriteStreamedObject(writer, FCellSet, Tags.tgOLAPGrid_Cellset);
            if (FMetadataGuid != Guid.Empty)
            {
                TStreamUtils.WriteTag(writer, Tags.tgOLAPGrid_MetadataGuid);
                TStreamUtils.WriteGuid(writer, FMetadataGuid);
            }
            // Hierarchies are stored by unique name and found again through the dimensions on
            // read, which is why the dimensions are written before them.
            if (FFilteredHierarchies != null && FFilteredHierarchies.Count > 0)
            {
                TStreamUtils.WriteTag(writer, Tags.tgOLAPGrid_FilteredHierarchies);
                TStreamUtils.WriteInt32(writer, FFilteredHierarchies.Count);
                foreach (THierarchy h in FFilteredHierarchies)
                    TStreamUtils.WriteString(writer, h.UniqueName);
            }
            TStreamUtils.WriteTag(writer, Tags.tgOLAPGrid_EOT);
        }

        /// <summary>
        /// Reads the state the session kept. The engine is not kept: the grid reads its values from
        /// the cube again through the engine the cube gives it.
        /// </summary>
        void IStreamedObject.ReadStream(BinaryReader reader, object options)
        {
            // Reset first, because parts left at their default (standard mode, no filtered
            // hierarchies) are absent from the stream.
            fMode = OLAPGridMode.gmStandard;
            FilteredHierarchiesClear();
            TStreamUtils.CheckTag(reader, Tags.tgOLAPGrid);
            for (Tags tag = TStreamUtils.ReadTag(reader); tag != Tags.tgOLAPGrid_EOT; tag = TStreamUtils.ReadTag(reader))
            {
                switch (tag)
                {
                    case Tags.tgOLAPGrid_Mode:
                        fMode = (OLAPGridMode)TStreamUtils.ReadInt32(reader);
                        break;
                    case Tags.tgOLAPGrid_Measures:
                        // Measures and dimensions replace the old objects; each is created for
                        // this grid before its data is read into it.
                        fMeasures = new TMeasures(this);
                        TStreamUtils.ReadStreamedObject(reader, fMeasures);
                        fMeasures.RestoreAfterSerialization(this);
                        break;
                    case Tags.tgOLAPGrid_Dimensions:
                        FDimensions = new TDimensions(this);
                        TStreamUtils.ReadStreamedObject(reader, FDimensions);
                        FDimensions.RestoreAfterSerialization(this);
                        break;
                    case Tags.tgOLAPGrid_Layout:
                        FLayout = new TAxesLayout(this);
                        TStreamUtils.ReadStreamedObject(reader, FLayout);
                        break;
                    case Tags.tgOLAPGrid_Cellset:
                        FCellSet = CreateCellset();
                        TStreamUtils.ReadStreamedObject(reader, FCellSet);
                        break;
                    case Tags.tgOLAPGrid_MetadataGuid:
                        FMetadataGuid = TStreamUtils.ReadGuid(reader);
                        break;
                    case Tags.tgOLAPGrid_FilteredHierarchies:
                        // Each name is looked up in FDimensions, so this tag must come after the
                        // dimensions tag, which is the order WriteStream uses.
                        int count = TStreamUtils.ReadInt32(reader);
                        for (int i = 0; i < count; i++)
                            FFilteredHierarchies.Add(FDimensions.FindHierarchy(TStreamUtils.ReadString(reader)));
                        break;
                    default:
                        ReadByDerivedClass(tag, reader);
                        break;
                }
            }
            // Runs after all the tags have been read; WriteStream always writes the layout tag, so
            // FLayout has been read by this point.
            FLayout.CheckExpandedLevels();
        }

        /// <summary>Writes what a derived grid keeps in the session besides the grid's state.</summary>
        internal virtual void WriteStreamedObjectByDerivedClass(BinaryWriter writer)
        {
        }

        /// <summary>Reads a tag a derived grid wrote; unknown tags are skipped with their values.</summary>
        internal virtual void ReadByDerivedClass(Tags tag, BinaryReader reader)
        {
            // A tag the grid does not know is skipped along with its value, so a stream with extra
            // tags still loads.
            TStreamUtils.SkipValue(reader);
        }

        #endregion

        #region Saved layouts

        /// <summary>Saves the parts of the grid asked for (the cube's data too, with CubeData) into the stream, compressed.</summary>
        public void SaveCompressed(Stream stream, TStreamContent StreamContent)
        {
            // Only an active grid can be saved; saving an inactive one throws with a resource
            // message.
            if (!Active)
                throw new ApplicationException(RadarUtils.GetResStr("rsCantSaveInactiveGrid"));
            BinaryWriter writer = new BinaryWriter(stream);
            TStreamUtils.WriteURCFHeader(writer, Cube.GetProductID(), TCyriTia.VersionNumber, (int)TStreamCompressionMethod.scmBuiltIn);
            // A long placeholder for the size is written now and filled in at the end, once the
            // compressed length is known.
            long sizePosition = stream.Position;
            writer.Write((long)0);

            MemoryStream raw = new MemoryStream();
            WriteCommonStream(new BinaryWriter(raw), StreamContent);
            byte[] data = raw.ToArray();
            MemoryStream packed = new MemoryStream();
            // leaveOpen is true so packed stays usable. Disposing the DeflateStream flushes the
            // last compressed bytes, so packed.Length is read only after the using block.
            using (DeflateStream zip = new DeflateStream(packed, CompressionMode.Compress, true))
                zip.Write(data, 0, data.Length);
            // After the size slot come the raw and compressed lengths as two ints, then the
            // compressed bytes.
            writer.Write(data.Length);
            writer.Write((int)packed.Length);
            writer.Flush();
            packed.WriteTo(stream);

            long end = stream.Position;
            stream.Seek(sizePosition, SeekOrigin.Begin);
            // The size counts the bytes after the 8-byte slot. With the slot at position 20 and
            // 100 packed bytes, the stream ends at 136, so the size is 136 - 20 - 8 = 108: the two
            // ints plus the data.
            writer.Write(end - sizePosition - 8);
            writer.Flush();
            // Leaves the stream positioned after the saved data, so more can be written behind it.
            stream.Seek(end, SeekOrigin.Begin);
        }

        private void WriteCommonStream(BinaryWriter writer, TStreamContent content)
        {
            TStreamUtils.WriteTag(writer, Tags.tgCommonStream);
            if ((content & TStreamContent.CubeData) > 0)
                TStreamUtils.WriteStreamedObject(writer, Cube, Tags.tgCommonStream_OLAPCube);
            if ((content & (TStreamContent.GridState | TStreamContent.GridAppearance)) > 0)
            {
                MemoryStream m = new MemoryStream();
                // GridState writes every property; GridAppearance alone writes only the appearance
                // properties.
                Serializer.WriteXML(m, (content & TStreamContent.GridState) > 0 ? TWriteProperty.wpAll : TWriteProperty.wpGridAppearance);
                TStreamUtils.WriteStream(writer, m, Tags.tgCommonStream_GridState);
            }
            TStreamUtils.WriteTag(writer, Tags.tgCommonStream_EOT);
            writer.Flush();
        }

        /// <summary>Loads a stream SaveCompressed wrote (or one saved by the product's other grids).</summary>
        public new void Load(Stream stream)
        {
            BinaryReader reader = new BinaryReader(stream);
            TCommonStreamProperties props = TStreamUtils.GetCommonStreamProperties(reader);
            if (!props.Correct)
                throw new ApplicationException(RadarUtils.GetResStr("rsInvalidStreamFormat"));
            // A stream whose version the cube does not support is refused before any of its data
            // is read.
            if (!Cube.StreamVersionSupported(props.Version))
                throw new ApplicationException(RadarUtils.GetResStr("rsecStreamVersionError", props.Version));
            // Any other compression method leaves the reader on the original stream, so the common
            // stream is read uncompressed.
            if (props.CompressionMethod == (int)TStreamCompressionMethod.scmBuiltIn)
            {
                int unpacked = reader.ReadInt32();
                int packed = reader.ReadInt32();
                // Both lengths must be non-negative. The packed length decides how many bytes are
                // read and inflated into memory, and the common stream is then read from that
                // buffer.
                if (unpacked < 0 || packed < 0)
                    throw new ApplicationException(RadarUtils.GetResStr("rsInvalidStreamFormat"));
                MemoryStream data = new MemoryStream();
                using (DeflateStream zip = new DeflateStream(new MemoryStream(reader.ReadBytes(packed)), CompressionMode.Decompress))
                    zip.CopyTo(data);
                data.Position = 0;
                reader = new BinaryReader(data);
            }
            ReadCommonStream(reader);
        }

        private void ReadCommonStream(BinaryReader reader)
        {
            TStreamUtils.CheckTag(reader, Tags.tgCommonStream);
            MemoryStream gridState = null;
            bool cubeRead = false;
            for (Tags tag = TStreamUtils.ReadTag(reader); tag != Tags.tgCommonStream_EOT; tag = TStreamUtils.ReadTag(reader))
            {
                switch (tag)
                {
                    case Tags.tgCommonStream_OLAPCube:
                        // The cube is switched off before its data is replaced.
                        if (Cube.Active)
                            Cube.Active = false;
                        TStreamUtils.ReadStreamedObject(reader, Cube);
                        cubeRead = true;
                        break;
                    case Tags.tgCommonStream_GridState:
                        // The layout XML is only buffered here and applied after the loop. This
                        // way it always meets a cube that is active again, whatever order the tags
                        // came in.
                        gridState = TStreamUtils.ReadStreamToStream(reader);
                        break;
                    default:
                        TStreamUtils.SkipValue(reader);
                        break;
                }
            }
            // MapChanged, SetAdditionalActive and InternalSetActive run in this order, and only
            // when a cube was read.
            if (cubeRead)
            {
                Cube.MapChanged();
                Cube.SetAdditionalActive(true);
                Cube.InternalSetActive(true);
            }
            if (gridState != null)
                Serializer.ReadXML(gridState);
        }

        #endregion
    }
}
