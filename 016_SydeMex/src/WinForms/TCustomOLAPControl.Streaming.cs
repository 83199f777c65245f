/*
 * Exposes the control's events and grid size limits, and saves and loads its state in two layers.
 * IStreamedObject.WriteStream and ReadStream exchange a tag-delimited binary record of mode,
 * measures, dimensions, layout, engine, cellset and filter list, with derived classes adding and
 * claiming their own tags through two virtual hooks. WriteInUserReadable and WriteCompressed wrap
 * a common stream (cube data, XML grid state, user bytes) in a URCF header, plain or
 * Deflate-compressed, and patch in its length afterwards. ReadURCFStream checks the header's
 * product and version, decompresses when needed, and hands off to ReadCommonStream, which applies
 * the grid state only after any cube has been reloaded.
 */
using System;
using System.IO;
using System.Web;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// TCustomOLAPControl represents a Control with OLAP functionality, such as pivot and filtration.
    /// </summary>
    public abstract partial class TCustomOLAPControl : Control, IListSource, IStreamedObject
	{

        #region Fields

        /// <summary>
        /// The event is raised after any pivot operation in the Grid.
        /// </summary>
        [Description("The event is raised after any pivot operation in the Grid.")]
        [Category("Appearance")]
        public event EventHandler<TPivotEventArgs> OnAfterPivot
        {
            // Each event accessor forwards to a private delegate field, so handlers live in those
            // fields rather than in an event list.
            add { fAfterPivot += value; }
            remove { fAfterPivot -= value; }
        }

        /// <summary>
        /// Sets the maximum number of rows in the Grid. If this value is 0 then an unlimited number of rows is allowed.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(5000)]
        [Description("Sets the maximum number of rows in the Grid. If this value is 0 then an unlimited number of rows is allowed.")]
        public int MaxRowsInGrid
        {
            // The setter stores the value with no range check.
            get { return fMaxRowsInGrid; }
            set { fMaxRowsInGrid = value; }
        }

        /// <summary>
        /// Sets the maximum number of columns in the Grid. If this value is 0 then an unlimited number of columns is allowed.
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(1000)]
        [Description("Sets the maximum number of columns in the Grid. If this value is 0 then an unlimited number of columns is allowed.")]
        public int MaxColumnsInGrid
        {
            get { return fMaxColumnsInGrid; }
            set { fMaxColumnsInGrid = value; }
        }

        /// <summary>
        /// The event is raised at the hierarchy members' sorting if their OverrideSortMethods property is set to True.
        /// </summary>
        [Category("Behavior")]
        [Description("The event is raised at the hierarchy members' sorting if their OverrideSortMethods property is set to True.")]
        public event EventHandler<TEventMemberSortArgs> OnMemberSort
        {
            add { fOnMemberSort += value; }
            remove { fOnMemberSort -= value; }
        }

        /// <summary>
        /// Raised at the hierarchy initialization. Can be used for initializing some hierarchy properties like TotalAppearance, AllowFilter etc, defining the behavior of the hierarchy.
        /// </summary>
        [Category("Behavior")]
        [Description("Raised at the hierarchy initialization. Can be used for initializing some hierarchy properties like TotalAppearance, AllowFilter etc, defining the behavior of the hierarchy.")]
        public event EventHandler<TEventInitHierarchyArgs> OnInitHierarchy
        {
            add { fOnInitHierarchy += value; }
            remove { fOnInitHierarchy -= value; }
        }

        /// <summary>
        /// This event handler calculated the values of the calculated measures (third type) and hierarchy members.
        /// </summary>
        [Category("Behavior")]
        [Description("This event handler calculated the values of the calculated measures (third type) and hierarchy members.")]
        public event EventHandler<TCalcMemberArgs> OnCalcMember
        {
            // Handlers for OnCalcMember are kept in fAfterCalcMember.
            add { fAfterCalcMember += value; }
            remove { fAfterCalcMember -= value; }
        }

        /// <summary>
        /// Allows to hide some hierarchy members from the Cellset without applying any filter.
        /// </summary>
        [Category("Behavior")]
        [Description("Allows to hide some hierarchy members from the Cellset without applying any filter.")]
        public event EventHandler<TAllowDisplayMemberArgs> OnAllowDisplayMember
        {
            add { fOnAllowDisplayMember += value; }
            remove { fOnAllowDisplayMember -= value; }
        }

        /// <summary>
        /// A handler for this event should implement the function calculating values of the previously added custom measure mode.
        /// </summary>
        [Category("Behavior")]
        [Description("A handler for this event should implement the function calculating values of the previously added custom measure mode.")]
        public event EventHandler<TShowMeasureArgs> OnShowMeasure
        {
            add { fOnShowMeasure += value; }
            remove { fOnShowMeasure -= value; }
        }

        /// <summary>
        /// Fired right after initialization of the measures list as you open the Cube.
        /// </summary>
        [Category("Behavior")]
        [Description("Fired right after initialization of the measures list as you open the Cube.")]
        public event EventHandler OnInitMeasures
        {
            add { fOnInitMeasures += value; }
            remove { fOnInitMeasures -= value; }
        }

        #endregion Fields

        #region Streams support

        /// <summary>
        /// Writes an object to a stream.
        /// </summary>
        /// <param name="writer">A writer to save an object.</param>
        /// <param name="options">Not used now.</param>
        void IStreamedObject.WriteStream(BinaryWriter writer, object options)
        {
            TStreamUtils.WriteTag(writer, Tags.tgOLAPGrid);
            // Content defaults to All and changes only when options is a boxed TStreamContent; any
            // other object in options is ignored.
            TStreamContent? lContent = TStreamContent.All;
            if (options != null)
            {
                if (options is TStreamContent)
                    lContent = options as TStreamContent?;
            }

            // This is an equality test, not a flag test: exactly GridState writes only layout and
            // cellset, while a combined value such as GridState | GridAppearance falls through to
            // the full write below. The layout is written in both paths, which the EOT handler in
            // ReadStream needs.
            if (lContent.HasValue && lContent == TStreamContent.GridState)
            {
                TStreamUtils.WriteStreamedObject(writer, FLayout, Tags.tgOLAPGrid_Layout);
                TStreamUtils.WriteStreamedObject(writer, FCellSet, Tags.tgOLAPGrid_Cellset);
                TStreamUtils.WriteTag(writer, Tags.tgOLAPGrid_EOT);

                return;
            }

            // Derived-class tags go first; ReadStream routes any tag it does not recognise to
            // ReadByDerivedClass, so a derived writer must pair with a matching reader.
            WriteStreamedObjectByDerivedClass(writer);

            // Mode is written only when non-standard; ReadStream resets FMode to gmStandard first,
            // so a missing tag reads back as standard.
            if (Mode != OLAPGridMode.gmStandard)
            {
                TStreamUtils.WriteTag(writer, Tags.tgOLAPGrid_Mode);
                TStreamUtils.WriteInt32(writer, (int)Mode);
            }
            
            TStreamUtils.WriteStreamedObject(writer, fMeasures, Tags.tgOLAPGrid_Measures);
            // Dimensions are written before the filtered hierarchy list because reading that list
            // looks each name up in FDimensions.
            TStreamUtils.WriteStreamedObject(writer, FDimensions, Tags.tgOLAPGrid_Dimensions);
            TStreamUtils.WriteStreamedObject(writer, FLayout, Tags.tgOLAPGrid_Layout);
            
            // The engine is written with its type so ReadTypedStreamedObject can recreate the
            // concrete TCubeEngine subclass.
            TStreamUtils.WriteTypedStreamedObject(writer, FEngine, Tags.tgOLAPGrid_Engine);
            TStreamUtils.WriteStreamedObject(writer, FCellSet, Tags.tgOLAPGrid_Cellset);

            // ReadStream does not reset FMetadataGuid, so when this tag is absent the loaded
            // control keeps whatever GUID it already had.
            if (FMetadataGuid != Guid.Empty)
            {
                TStreamUtils.WriteTag(writer, Tags.tgOLAPGrid_MetadataGuid);
                TStreamUtils.WriteGuid(writer, FMetadataGuid);
            }

            // The tag carries no value. Its presence alone means the behavior is not the default,
            // and ReadStream restores it as PivotingBehavior.CyriTia, so only those two values
            // survive a save and load.
            if (PivotingBehavior != default(PivotingBehavior))
                TStreamUtils.WriteTag(writer, Tags.tgOLAPGrid_PivotingBehavior);

            // Like the pivoting tag, this carries no value; ReadStream maps its presence to
            // TableLike, so only TreeLike and TableLike round-trip.
            if (HierarchiesDisplayMode != SydeMex.Common.HierarchiesDisplayMode.TreeLike)
                TStreamUtils.WriteTag(writer, Tags.tgOLAPGrid_HierarchiesDisplayMode);

            // Hierarchies are saved by UniqueName and resolved back through
            // FDimensions.FindHierarchy on load; an empty or null list writes no tag at all.
            if (FFilteredHierarchies != null && FFilteredHierarchies.Count > 0)
            {
                TStreamUtils.WriteTag(writer, Tags.tgOLAPGrid_FilteredHierarchies);
                TStreamUtils.WriteInt32(writer, FFilteredHierarchies.Count);
                for (int i = 0; i < FFilteredHierarchies.Count; i++)
                    TStreamUtils.WriteString(writer, FFilteredHierarchies[i].UniqueName);
            }

            // The end tag is what stops the read loop in ReadStream.
            TStreamUtils.WriteTag(writer, Tags.tgOLAPGrid_EOT);
        }

        /// <summary>
        /// Default writes nothing; overrides add tagged values that their ReadByDerivedClass
        /// override consumes.
        /// </summary>
        internal virtual void WriteStreamedObjectByDerivedClass(BinaryWriter writer) { }

        /// <summary>
        /// Loads an object from a stream.
        /// </summary>
        /// <param name="reader">A reader for reading an object.</param>
        /// <param name="options">Not used now.</param>
        void IStreamedObject.ReadStream(BinaryReader reader, object options)
        {
            // Only mode and the filter list are reset here; pivoting behavior and hierarchy
            // display mode keep their current values when their tags are absent.
            FMode = OLAPGridMode.gmStandard;
            FilteredHierarchiesClear();

            // The stream must begin with tgOLAPGrid; tags are then read in whatever order they
            // were written until the end tag.
            TStreamUtils.CheckTag(reader, Tags.tgOLAPGrid);
           
            bool IsEOT = false;
            while (!IsEOT)
            {
                Tags lTag = TStreamUtils.ReadTag(reader);

                switch (lTag)
                {
                    case Tags.tgOLAPGrid_Cellset:
                        // A fresh cellset from CreateCellset replaces the previous one before it
                        // is filled.
                        FCellSet = CreateCellset();
                        TStreamUtils.ReadStreamedObject(reader, FCellSet);
                        break;
                    case Tags.tgOLAPGrid_Dimensions:
                        FDimensions = new TDimensions(this);
                        TStreamUtils.ReadStreamedObject(reader, FDimensions);
                        // RestoreAfterSerialization reattaches the loaded objects to this control
                        // once their own data is read.
                        FDimensions.RestoreAfterSerialization(this);
                        break;
                    case Tags.tgOLAPGrid_Engine:
                        TCubeEngine lEngine = (TCubeEngine)TStreamUtils.ReadTypedStreamedObject(reader, this);
                        lEngine.RestoreAfterSerialization(this);
                        break;
                    case Tags.tgOLAPGrid_Layout:
                        FLayout = new TAxesLayout(this);
                        TStreamUtils.ReadStreamedObject(reader, FLayout);
                        break;
                    case Tags.tgOLAPGrid_Measures:
                        fMeasures = new TMeasures(this);
                        TStreamUtils.ReadStreamedObject(reader, fMeasures);
                        fMeasures.RestoreAfterSerialization(this);
                        break;
                    case Tags.tgOLAPGrid_MetadataGuid:
                        FMetadataGuid = TStreamUtils.ReadGuid(reader);
                        break;
                    case Tags.tgOLAPGrid_Mode:
                        FMode = (OLAPGridMode)TStreamUtils.ReadInt32(reader);
                        break;
                    case Tags.tgOLAPGrid_FilteredHierarchies:
                        // Count followed by that many names; each name is resolved against the
                        // dimensions already loaded from the earlier dimensions tag.
                        int lCount = TStreamUtils.ReadInt32(reader);
                        for (int i = 0; i < lCount; i++)
                            FFilteredHierarchies.Add(FDimensions.FindHierarchy(TStreamUtils.ReadString(reader)));
                        break;
                    case Tags.tgOLAPGrid_PivotingBehavior:
                        fPivotingBehavior = PivotingBehavior.CyriTia;
                        break;
                    case Tags.tgOLAPGrid_HierarchiesDisplayMode:
                        fHierarchiesDisplayMode = HierarchiesDisplayMode.TableLike;
                        break;
                    case Tags.tgOLAPGrid_EOT:
                        // Expanded levels are checked only at the end, after layout, dimensions
                        // and cellset are all loaded; this relies on a layout having been read.
                        FLayout.CheckExpandedLevels();
                        IsEOT = true;
                        break;

                    default:
                        {
                            // Unknown tags go to the derived-class hook, whose base implementation
                            // skips the value so reading can continue.
                            ReadByDerivedClass(lTag, reader);
                            break;
                        }
                }
            }
        }

        internal virtual void ReadByDerivedClass(Tags tag, BinaryReader reader)
        {
            TStreamUtils.SkipValue(reader);
        }

        /// <summary>
        /// The content flags choose the sections: CubeData writes the cube, GridState adds the axis
        /// layout and GridAppearance adds the appearance, chart and control settings. Example:
        /// GridState | GridAppearance gives wpAxisLayout OR-ed with the seven appearance flags,
        /// while CubeData alone leaves lProps null and no grid state section is written. User data
        /// is written in every case.
        /// </summary>
        private void WriteCommonStream(BinaryWriter writer, TStreamContent lContent, byte[] userData)
        {
            TStreamUtils.WriteTag(writer, Tags.tgCommonStream);
            
            if ((lContent & TStreamContent.CubeData) > 0)
            {
                TStreamUtils.WriteStreamedObject(writer, Cube, Tags.tgCommonStream_OLAPCube);
            }

            TWriteProperty? lProps = null;

            if ((lContent & TStreamContent.GridState) > 0)
            {
                lProps = TWriteProperty.wpAxisLayout;
            }

            if ((lContent & TStreamContent.GridAppearance) > 0)
            {
                TWriteProperty lAppearance = TWriteProperty.wpPivotAppearance | TWriteProperty.wpDockAppearance | TWriteProperty.wpGridAppearance 
                    | TWriteProperty.wpConditionalFormat | TWriteProperty.wpChart | TWriteProperty.wpControls | TWriteProperty.wpChartState;
                lProps = lProps.HasValue ? lProps.Value | lAppearance : lAppearance;
            }

            if (lProps != null)
            {
                // The selected properties are serialized as XML into memory and embedded as one
                // length-prefixed block.
                MemoryStream m = new MemoryStream();
                m.Position = 0;

                Serializer.WriteXML(m, lProps.Value);
                TStreamUtils.WriteStream(writer, m, Tags.tgCommonStream_GridState);
                m.Close();
                m = null;
            }

            TStreamUtils.WriteBinary(writer, userData, Tags.tgCommonStream_UserData);

            TStreamUtils.WriteTag(writer, Tags.tgCommonStream_EOT);
        }

        /// <summary>
        /// Writes the URCF header marked scmCustom, then the common stream uncompressed, then
        /// patches the reserved length in place, so the underlying stream must support seeking.
        /// </summary>
        void WriteInUserReadable(BinaryWriter writer, TStreamContent lContent, byte[] userData)
        {
            // A null writer writes nothing and returns silently.
            if (writer == null)
                return;

            // An inactive grid cannot be saved and throws instead of writing a partial stream.
            if (!Active)
                throw new ApplicationException(RadarUtils.GetResStr("rsCantSaveInactiveGrid"));

            TStreamUtils.WriteURCFHeader(writer, Cube.GetProductID(), TCyriTia.VersionNumber, 
                (int)TStreamCompressionMethod.scmCustom);

            long lPrevPosition = writer.BaseStream.Position;
            /* Reserved for stream size */
            Int64 lStreamSize = 0;
            // An eight-byte placeholder is written now and overwritten once the content length is
            // known.
            writer.Write(lStreamSize);

            WriteCommonStream(writer, lContent, userData);

            long lAfterPosition = writer.BaseStream.Position;
            writer.BaseStream.Seek(lPrevPosition, SeekOrigin.Begin);
            // The size counts only bytes after the placeholder: with the placeholder at 100 and
            // the content ending at 1108, the patched value is 1108 - 100 - 8 = 1000.
            lStreamSize = lAfterPosition - lPrevPosition - 8;
            writer.Write(lStreamSize);
            writer.BaseStream.Seek(lAfterPosition, SeekOrigin.Begin);
        }

        /// <summary>
        /// Same header and length patching as the uncompressed writer, but the common stream is
        /// built in memory, Deflate-compressed, and written as uncompressed size, compressed size,
        /// then the compressed bytes.
        /// </summary>
        void WriteCompressed(BinaryWriter writer, TStreamContent lContent, byte[] userData)
        {
            if (writer == null)
                return;

            if (!Active)
                throw new ApplicationException(RadarUtils.GetResStr("rsCantSaveInactiveGrid"));

            TStreamUtils.WriteURCFHeader(writer, Cube.GetProductID(), TCyriTia.VersionNumber, 
                (int)TStreamCompressionMethod.scmBuiltIn);

            long lPrevPosition = writer.BaseStream.Position;

            /* Reserved for stream size */
            Int64 lStreamSize = 0;
            writer.Write(lStreamSize);

            MemoryStream mr = new MemoryStream();
            BinaryWriter writerRaw = new BinaryWriter(mr);

            WriteCommonStream(writerRaw, lContent, userData);

            // Convert.ToInt32 throws OverflowException if the buffered stream exceeds
            // Int32.MaxValue bytes.
            int uncompressedStreamSize = System.Convert.ToInt32(mr.Length);
            byte[] uncompressedData = mr.ToArray();

            writerRaw.Close();
            mr.Close();

            MemoryStream m = new MemoryStream();
            // leaveOpen is true so m stays usable after the DeflateStream is closed; closing it is
            // what flushes the final compressed block before m.Length is read.
            System.IO.Compression.DeflateStream zip = new System.IO.Compression.DeflateStream(m, System.IO.Compression.CompressionMode.Compress, true);
            zip.Write(uncompressedData, 0, uncompressedData.Length);
            zip.Flush();
            zip.Close();

            writer.Write(uncompressedStreamSize);
            // The variable is reused to hold the compressed length. Example: 5000 raw bytes
            // deflated to 1200 write 5000, 1200 and the 1200 bytes, so the patched stream size is
            // 4 + 4 + 1200 = 1208.
            uncompressedStreamSize = System.Convert.ToInt32(m.Length);
            writer.Write(uncompressedStreamSize);

            m.WriteTo(writer.BaseStream);
            m.Close();

            long lAfterPosition = writer.BaseStream.Position;
            writer.BaseStream.Seek(lPrevPosition, SeekOrigin.Begin);
            lStreamSize = lAfterPosition - lPrevPosition - 8;
            writer.Write(lStreamSize);
            writer.BaseStream.Seek(lAfterPosition, SeekOrigin.Begin);
        }

        /// <summary>
        /// Rejects malformed headers, streams from any product outside the six listed IDs, and
        /// versions the cube does not support, then reads the common stream directly or after
        /// decompression. For any other compression method nothing further is read and lUserData
        /// stays null.
        /// </summary>
        void ReadURCFStream(BinaryReader reader, out byte[] lUserData)
        {
            TCommonStreamProperties lProps = TStreamUtils.GetCommonStreamProperties(reader);

            if (!lProps.Correct)
                throw new ApplicationException(RadarUtils.GetResStr("rsInvalidStreamFormat"));

            if (lProps.ProductID != RadarUtils.rsWinFormsDesktop &&
                        lProps.ProductID != RadarUtils.rsAspNetDesktop &&
                        lProps.ProductID != RadarUtils.rsWpfDesktop &&
                        lProps.ProductID != RadarUtils.rsWinFormsMSAS &&
                        lProps.ProductID != RadarUtils.rsAspNetMSAS &&
                        lProps.ProductID != RadarUtils.rsWpfMSAS)
                throw new ApplicationException(RadarUtils.GetResStr("rsCantReadAnotherProductStream"));

            if (!Cube.StreamVersionSupported(lProps.Version))
                throw new ApplicationException(RadarUtils.GetResStr("rsecStreamVersionError", new object[] { lProps.Version }));

            lUserData = null;

            if (lProps.CompressionMethod == (int)TStreamCompressionMethod.scmCustom)
            {
                ReadCommonStream(reader, out lUserData);
            }
            else if (lProps.CompressionMethod == (int)TStreamCompressionMethod.scmBuiltIn)
            {
                Int32 uncompressedSize = reader.ReadInt32();
 
                Int32 processedSize = reader.ReadInt32();
                Stream lBaseStream = reader.BaseStream;
                // Negative sizes are rejected; the compressed size is also checked against the
                // remaining bytes, but only on seekable streams. The uncompressed size is checked
                // for sign only, since the output buffer grows as CopyTo writes.
                if (uncompressedSize < 0 || processedSize < 0 ||
                    (lBaseStream.CanSeek && processedSize > lBaseStream.Length - lBaseStream.Position))
                    throw new ApplicationException(RadarUtils.GetResStr("rsInvalidStreamFormat"));
                byte[] toReadProcessed = new byte[processedSize];
                reader.Read(toReadProcessed, 0, processedSize);
                /* Decompress data */
                MemoryStream mr = new MemoryStream(toReadProcessed){Position = 0};
                System.IO.Compression.DeflateStream zip = new System.IO.Compression.DeflateStream(mr, System.IO.Compression.CompressionMode.Decompress);

                MemoryStream uncompressedData = new MemoryStream();

                zip.CopyTo(uncompressedData);
                // Rewinding lets ReadCommonStream start at the tgCommonStream tag.
                uncompressedData.Position = 0;

                BinaryReader readerUncompressed = new BinaryReader(uncompressedData);
                ReadCommonStream(readerUncompressed, out lUserData);
            }
        }

        /// <summary>
        /// Loads the cube only when this control's cube is one of the three desktop products,
        /// buffers the XML grid state and user data, and applies the grid state at the end tag
        /// after the cube has been reactivated.
        /// </summary>
        private void ReadCommonStream(BinaryReader reader, out byte[] lUserData)
        {
            TStreamUtils.CheckTag(reader, Tags.tgCommonStream);
            bool lReadCube = false;
            lUserData = null;

            MemoryStream gridState = null;

            bool IsEOT = false;
            while (!IsEOT)
            {
                Tags lTag = TStreamUtils.ReadTag(reader);

                switch (lTag)
                {
                    case Tags.tgCommonStream_OLAPCube:
                        {
                            if (Cube.GetProductID() == RadarUtils.rsWinFormsDesktop || 
                                Cube.GetProductID() == RadarUtils.rsAspNetDesktop || 
                                Cube.GetProductID() == RadarUtils.rsWpfDesktop)
                            {
                                lReadCube = true;
                                // The cube is deactivated before its data is replaced.
                                if (Cube.Active)
                                    Cube.Active = false;

                                TStreamUtils.ReadStreamedObject(reader, Cube);
                            }
                            else
                                TStreamUtils.SkipValue(reader);

                            break;
                        }

                    case Tags.tgCommonStream_GridState:
                        {
                            // Restoring grid state needs either a cube read earlier in this stream
                            // or an active grid; the writer puts the cube section first, so
                            // lReadCube is already set when both are present.
                            if ((!lReadCube) && (!Active))
                                throw new ApplicationException(RadarUtils.GetResStr("rsCantRestoreInactiveGrid"));
                    
                            gridState = TStreamUtils.ReadStreamToStream(reader);
                            break;
                        }

                    case Tags.tgCommonStream_UserData:
                        {
                            lUserData = TStreamUtils.ReadBinary(reader);
                            break;
                        }

                    case Tags.tgCommonStream_EOT:
                        {
                            IsEOT = true;

                            if (lReadCube)
                            {
                                // The reloaded cube is reactivated before the buffered grid state
                                // is applied, so the XML state is read against the new cube.
                                Cube.MapChanged();
                                Cube.SetAdditionalActive(true);
                                Cube.InternalSetActive(true);
                            }

                            /* Read xmlGridState */
                            if (gridState != null)
                            {
                                Serializer.ReadXML(gridState);
                                gridState.Close();
                                gridState = null;
                            }

                            break;
                        }

                    default:
                        {
                            // Unrecognised tags are skipped so reading stays aligned on the next
                            // tag.
                            TStreamUtils.SkipValue(reader);
                            break;
                        }
                }
            }
        }

        #endregion
    }
}
