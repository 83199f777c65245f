using System;
using System.Collections;
using System.IO;
using System.Text;
#if CYRITIA_WEB
namespace SydeMex.CyriTia.Common
#else
namespace SydeMex.Common
#endif
{
    /// <summary>
    /// Writes and reads the tagged binary format of the cube, the grids and their parts. A tag is an
    /// Int32; every value after a tag starts with a TValueType byte, so a reader can skip a value it
    /// does not know (SkipValue). Streamed objects are written as a length-prefixed block.
    /// </summary>
    internal static class TStreamUtils
    {
        private const string URCFSignature = "URCF";

        #region Header

        /// <summary>
        /// Writes the stream header: signature, product, version and compression method. The caller
        /// writes the 8-byte size of the body after it.
        /// </summary>
        internal static void WriteURCFHeader(BinaryWriter writer, string productID, int version, byte compressionMethod)
        {
            writer.Write(Encoding.ASCII.GetBytes(URCFSignature));
            writer.Write(productID ?? "");
            writer.Write(version);
            writer.Write(compressionMethod);
        }

        internal static void WriteURCFHeader(BinaryWriter writer, string productID, int version, int compressionMethod)
        {
            WriteURCFHeader(writer, productID, version, (byte)compressionMethod);
        }

        /// <summary>
        /// Reads the header written by WriteURCFHeader and the size that follows it. Correct is false
        /// when the signature does not match or the stream ends early.
        /// </summary>
        internal static TCommonStreamProperties GetCommonStreamProperties(BinaryReader reader)
        {
            TCommonStreamProperties result = new TCommonStreamProperties();
            try
            {
                byte[] sign = reader.ReadBytes(URCFSignature.Length);
                if (Encoding.ASCII.GetString(sign) != URCFSignature)
                    return result;
                result.ProductID = reader.ReadString();
                result.Version = reader.ReadInt32();
                result.CompressionMethod = reader.ReadByte();
                result.Size = reader.ReadInt64();
                result.Correct = true;
            }
            catch (EndOfStreamException)
            {
                result.Correct = false;
            }
            return result;
        }

        #endregion

        #region Tags

        internal static void WriteTag(BinaryWriter writer, Tags tag)
        {
            writer.Write((int)tag);
        }

        internal static Tags ReadTag(BinaryReader reader)
        {
            return (Tags)reader.ReadInt32();
        }

        /// <summary>
        /// Reads a tag and throws when it is not the expected one.
        /// </summary>
        internal static void CheckTag(BinaryReader reader, Tags tag)
        {
            Tags t = ReadTag(reader);
            if (t != tag)
                throw new IOException(string.Format("Invalid stream format: tag {0} expected, {1} found.", tag, t));
        }

        private static void WriteValueType(BinaryWriter writer, TValueType t)
        {
            writer.Write((byte)t);
        }

        private static TValueType ReadValueType(BinaryReader reader)
        {
            return (TValueType)reader.ReadByte();
        }

        private static void CheckValueType(BinaryReader reader, TValueType expected)
        {
            TValueType t = ReadValueType(reader);
            if (t != expected)
                throw new IOException(string.Format("Invalid stream format: {0} expected, {1} found.", expected, t));
        }

        #endregion

        #region Simple values

        internal static void WriteString(BinaryWriter writer, string value)
        {
            if (value == null)
                WriteValueType(writer, TValueType.Null);
            else
            {
                WriteValueType(writer, TValueType.String);
                writer.Write(value);
            }
        }

        internal static void WriteString(BinaryWriter writer, string value, Tags tag)
        {
            WriteTag(writer, tag);
            WriteString(writer, value);
        }

        internal static string ReadString(BinaryReader reader)
        {
            TValueType t = ReadValueType(reader);
            if (t == TValueType.Null) return null;
            if (t != TValueType.String)
                throw new IOException("Invalid stream format: string expected.");
            return reader.ReadString();
        }

        internal static void WriteInt32(BinaryWriter writer, int value)
        {
            WriteValueType(writer, TValueType.Int32);
            writer.Write(value);
        }

        internal static void WriteInt32(BinaryWriter writer, int value, Tags tag)
        {
            WriteTag(writer, tag);
            WriteInt32(writer, value);
        }

        internal static int ReadInt32(BinaryReader reader)
        {
            CheckValueType(reader, TValueType.Int32);
            return reader.ReadInt32();
        }

        internal static void WriteInt64(BinaryWriter writer, long value)
        {
            WriteValueType(writer, TValueType.Int64);
            writer.Write(value);
        }

        internal static long ReadInt64(BinaryReader reader)
        {
            CheckValueType(reader, TValueType.Int64);
            return reader.ReadInt64();
        }

        internal static void WriteByte(BinaryWriter writer, byte value)
        {
            WriteValueType(writer, TValueType.Byte);
            writer.Write(value);
        }

        internal static byte ReadByte(BinaryReader reader)
        {
            CheckValueType(reader, TValueType.Byte);
            return reader.ReadByte();
        }

        internal static void WriteDouble(BinaryWriter writer, double value)
        {
            WriteValueType(writer, TValueType.Double);
            writer.Write(value);
        }

        internal static double ReadDouble(BinaryReader reader)
        {
            CheckValueType(reader, TValueType.Double);
            return reader.ReadDouble();
        }

        /// <summary>
        /// Booleans carry their value in the type byte itself.
        /// </summary>
        internal static void WriteBoolean(BinaryWriter writer, bool value)
        {
            WriteValueType(writer, value ? TValueType.True : TValueType.False);
        }

        internal static void WriteBoolean(BinaryWriter writer, bool value, Tags tag)
        {
            WriteTag(writer, tag);
            WriteBoolean(writer, value);
        }

        internal static bool ReadBoolean(BinaryReader reader)
        {
            TValueType t = ReadValueType(reader);
            if (t == TValueType.True) return true;
            if (t == TValueType.False) return false;
            throw new IOException("Invalid stream format: boolean expected.");
        }

        internal static void WriteGuid(BinaryWriter writer, Guid value)
        {
            WriteValueType(writer, TValueType.Guid);
            writer.Write(value.ToByteArray());
        }

        internal static Guid ReadGuid(BinaryReader reader)
        {
            CheckValueType(reader, TValueType.Guid);
            return new Guid(reader.ReadBytes(16));
        }

        /// <summary>
        /// A type is stored by its assembly-qualified name.
        /// </summary>
        internal static void WriteType(BinaryWriter writer, Type value)
        {
            if (value == null)
            {
                WriteValueType(writer, TValueType.Null);
                return;
            }
            WriteValueType(writer, TValueType.Type);
            writer.Write(value.AssemblyQualifiedName);
        }

        internal static Type ReadType(BinaryReader reader)
        {
            TValueType t = ReadValueType(reader);
            if (t == TValueType.Null) return null;
            if (t != TValueType.Type)
                throw new IOException("Invalid stream format: type expected.");
            return Type.GetType(reader.ReadString(), false);
        }

        #endregion

        #region Objects of simple types

        /// <summary>
        /// Writes a value of one of the simple types (the ones a fact table or a cell holds).
        /// </summary>
        internal static void WriteObject(BinaryWriter writer, object value)
        {
            if (value == null || value is DBNull) { WriteValueType(writer, TValueType.Null); return; }
            if (value is bool) { WriteBoolean(writer, (bool)value); return; }
            if (value is byte) { WriteValueType(writer, TValueType.Byte); writer.Write((byte)value); return; }
            if (value is sbyte) { WriteValueType(writer, TValueType.SByte); writer.Write((sbyte)value); return; }
            if (value is short) { WriteValueType(writer, TValueType.Int16); writer.Write((short)value); return; }
            if (value is ushort) { WriteValueType(writer, TValueType.UInt16); writer.Write((ushort)value); return; }
            if (value is int) { WriteValueType(writer, TValueType.Int32); writer.Write((int)value); return; }
            if (value is uint) { WriteValueType(writer, TValueType.UInt32); writer.Write((uint)value); return; }
            if (value is long) { WriteValueType(writer, TValueType.Int64); writer.Write((long)value); return; }
            if (value is ulong) { WriteValueType(writer, TValueType.UInt64); writer.Write((ulong)value); return; }
            if (value is char) { WriteValueType(writer, TValueType.Char); writer.Write((char)value); return; }
            if (value is DateTime) { WriteValueType(writer, TValueType.DateTime); writer.Write(((DateTime)value).ToBinary()); return; }
            if (value is Type) { WriteType(writer, (Type)value); return; }
            if (value is string) { WriteString(writer, (string)value); return; }
            if (value is Guid) { WriteGuid(writer, (Guid)value); return; }
            if (value is decimal) { WriteValueType(writer, TValueType.Decimal); writer.Write((decimal)value); return; }
            if (value is double) { WriteValueType(writer, TValueType.Double); writer.Write((double)value); return; }
            if (value is float) { WriteValueType(writer, TValueType.Single); writer.Write((float)value); return; }
            if (value is byte[]) { WriteBinary(writer, (byte[])value); return; }
            if (value is IStreamedObject) { WriteTypedStreamedObjectValue(writer, (IStreamedObject)value, null); return; }
            if (value is IList)
            {
                IList list = (IList)value;
                WriteValueType(writer, TValueType.Object);
                writer.Write(list.Count);
                foreach (object o in list)
                    WriteObject(writer, o);
                return;
            }
            // Anything else is kept as its text.
            WriteString(writer, Convert.ToString(value));
        }

        internal static object ReadObject(BinaryReader reader)
        {
            TValueType t = ReadValueType(reader);
            return ReadObjectBody(reader, t, null);
        }

        private static object ReadObjectBody(BinaryReader reader, TValueType t, object options)
        {
            switch (t)
            {
                case TValueType.Null: return null;
                case TValueType.False: return false;
                case TValueType.True: return true;
                case TValueType.Byte: return reader.ReadByte();
                case TValueType.SByte: return reader.ReadSByte();
                case TValueType.Int16: return reader.ReadInt16();
                case TValueType.UInt16: return reader.ReadUInt16();
                case TValueType.Int32: return reader.ReadInt32();
                case TValueType.UInt32: return reader.ReadUInt32();
                case TValueType.Int64: return reader.ReadInt64();
                case TValueType.UInt64: return reader.ReadUInt64();
                case TValueType.Char: return reader.ReadChar();
                case TValueType.DateTime: return DateTime.FromBinary(reader.ReadInt64());
                case TValueType.Type: return Type.GetType(reader.ReadString(), false);
                case TValueType.String: return reader.ReadString();
                case TValueType.Guid: return new Guid(reader.ReadBytes(16));
                case TValueType.Decimal: return reader.ReadDecimal();
                case TValueType.Double: return reader.ReadDouble();
                case TValueType.Single: return reader.ReadSingle();
                case TValueType.Binary:
                    {
                        int len = reader.ReadInt32();
                        return reader.ReadBytes(len);
                    }
                case TValueType.Object:
                    {
                        int count = reader.ReadInt32();
                        ArrayList list = new ArrayList(count);
                        for (int i = 0; i < count; i++)
                            list.Add(ReadObject(reader));
                        return list;
                    }
                case TValueType.StreamedObject:
                case TValueType.Stream:
                    {
                        long len = reader.ReadInt64();
                        return reader.ReadBytes((int)len);
                    }
                case TValueType.TypedStreamedObject:
                    {
                        Type type = Type.GetType(reader.ReadString(), false);
                        long len = reader.ReadInt64();
                        if (type == null)
                        {
                            reader.ReadBytes((int)len);
                            return null;
                        }
                        IStreamedObject o = (IStreamedObject)Activator.CreateInstance(type, true);
                        o.ReadStream(reader, options);
                        return o;
                    }
                default:
                    throw new IOException("Invalid stream format: unknown value type " + t);
            }
        }

        /// <summary>
        /// Skips the value that follows a tag the reader does not know.
        /// </summary>
        internal static void SkipValue(BinaryReader reader)
        {
            TValueType t = ReadValueType(reader);
            if (t == TValueType.TypedStreamedObject)
            {
                reader.ReadString();
                long len = reader.ReadInt64();
                reader.BaseStream.Seek(len, SeekOrigin.Current);
                return;
            }
            ReadObjectBody(reader, t, null);
        }

        #endregion

        #region Binary data and streams

        internal static void WriteBinary(BinaryWriter writer, byte[] data)
        {
            if (data == null)
            {
                WriteValueType(writer, TValueType.Null);
                return;
            }
            WriteValueType(writer, TValueType.Binary);
            writer.Write(data.Length);
            writer.Write(data);
        }

        internal static void WriteBinary(BinaryWriter writer, byte[] data, Tags tag)
        {
            WriteTag(writer, tag);
            WriteBinary(writer, data);
        }

        internal static byte[] ReadBinary(BinaryReader reader)
        {
            TValueType t = ReadValueType(reader);
            if (t == TValueType.Null) return null;
            if (t != TValueType.Binary)
                throw new IOException("Invalid stream format: binary data expected.");
            int len = reader.ReadInt32();
            return reader.ReadBytes(len);
        }

        /// <summary>
        /// Copies a whole stream (from its start) after the tag.
        /// </summary>
        internal static void WriteStream(BinaryWriter writer, Stream stream, Tags tag)
        {
            WriteTag(writer, tag);
            if (stream == null)
            {
                WriteValueType(writer, TValueType.Null);
                return;
            }
            WriteValueType(writer, TValueType.Stream);
            long pos = stream.CanSeek ? stream.Position : 0;
            if (stream.CanSeek) stream.Position = 0;
            MemoryStream ms = new MemoryStream();
            stream.CopyTo(ms);
            if (stream.CanSeek) stream.Position = pos;
            writer.Write(ms.Length);
            ms.WriteTo(writer.BaseStream);
        }

        /// <summary>
        /// Reads a stream written by WriteStream into the given stream.
        /// </summary>
        internal static void ReadStream(BinaryReader reader, Stream stream)
        {
            TValueType t = ReadValueType(reader);
            if (t == TValueType.Null) return;
            if (t != TValueType.Stream)
                throw new IOException("Invalid stream format: stream expected.");
            long len = reader.ReadInt64();
            byte[] buffer = new byte[64 * 1024];
            while (len > 0)
            {
                int read = reader.Read(buffer, 0, (int)Math.Min(buffer.Length, len));
                if (read <= 0) throw new EndOfStreamException();
                stream.Write(buffer, 0, read);
                len -= read;
            }
        }

        internal static MemoryStream ReadStreamToStream(BinaryReader reader)
        {
            MemoryStream ms = new MemoryStream();
            ReadStream(reader, ms);
            ms.Position = 0;
            return ms;
        }

        internal static byte[] ReadAllBytesFromStream(Stream stream)
        {
            MemoryStream ms = new MemoryStream();
            stream.CopyTo(ms);
            return ms.ToArray();
        }

#if CYRITIA_WEB
        /// <summary>Reads the stream to its end into the buffer (large enough for it); returns the bytes read.</summary>
        internal static int ReadAllBytesFromStream(Stream stream, byte[] buffer)
        {
            int total = 0, read;
            while (total < buffer.Length && (read = stream.Read(buffer, total, buffer.Length - total)) > 0)
                total += read;
            return total;
        }
#endif

        #endregion

        #region Streamed objects

        /// <summary>
        /// Writes the object as a block whose length comes first, so a reader can skip it.
        /// </summary>
        internal static void WriteStreamedObject(BinaryWriter writer, IStreamedObject obj, Tags tag, object options)
        {
            WriteTag(writer, tag);
            WriteStreamedObject(writer, obj, options);
        }

        internal static void WriteStreamedObject(BinaryWriter writer, IStreamedObject obj, Tags tag)
        {
            WriteStreamedObject(writer, obj, tag, null);
        }

        internal static void WriteStreamedObject(BinaryWriter writer, IStreamedObject obj)
        {
            WriteStreamedObject(writer, obj, (object)null);
        }

        internal static void WriteStreamedObject(BinaryWriter writer, IStreamedObject obj, object options)
        {
            if (obj == null)
            {
                WriteValueType(writer, TValueType.Null);
                return;
            }
            WriteValueType(writer, TValueType.StreamedObject);
            WriteBlock(writer, obj, options);
        }

        private static void WriteBlock(BinaryWriter writer, IStreamedObject obj, object options)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            obj.WriteStream(w, options);
            w.Flush();
            writer.Write(ms.Length);
            ms.WriteTo(writer.BaseStream);
        }

        internal static void ReadStreamedObject(BinaryReader reader, IStreamedObject obj)
        {
            ReadStreamedObject(reader, obj, null);
        }

        internal static void ReadStreamedObject(BinaryReader reader, IStreamedObject obj, object options)
        {
            TValueType t = ReadValueType(reader);
            if (t == TValueType.Null) return;
            if (t != TValueType.StreamedObject)
                throw new IOException("Invalid stream format: object expected.");
            long len = reader.ReadInt64();
            long start = reader.BaseStream.Position;
            obj.ReadStream(reader, options);
            // The block length tells where the object ends even if it read less than it wrote.
            if (reader.BaseStream.CanSeek && reader.BaseStream.Position != start + len)
                reader.BaseStream.Position = start + len;
        }

        /// <summary>
        /// Writes the object with its type, so that ReadTypedStreamedObject can create it.
        /// </summary>
        internal static void WriteTypedStreamedObject(BinaryWriter writer, IStreamedObject obj, Tags tag)
        {
            WriteTag(writer, tag);
            if (obj == null)
            {
                WriteValueType(writer, TValueType.Null);
                return;
            }
            WriteTypedStreamedObjectValue(writer, obj, null);
        }

        private static void WriteTypedStreamedObjectValue(BinaryWriter writer, IStreamedObject obj, object options)
        {
            WriteValueType(writer, TValueType.TypedStreamedObject);
            writer.Write(obj.GetType().AssemblyQualifiedName);
            WriteBlock(writer, obj, options);
        }

        internal static object ReadTypedStreamedObject(BinaryReader reader, object options)
        {
            TValueType t = ReadValueType(reader);
            if (t == TValueType.Null) return null;
            if (t != TValueType.TypedStreamedObject)
                throw new IOException("Invalid stream format: typed object expected.");
            return ReadObjectBody(reader, t, options);
        }

        /// <summary>
        /// Writes a list of streamed objects (or simple values) as a tgList block.
        /// </summary>
        internal static void WriteList(BinaryWriter writer, IEnumerable list, object options)
        {
            WriteTag(writer, Tags.tgList);
            int count = 0;
            foreach (object o in list) count++;
            WriteTag(writer, Tags.tgList_Count);
            WriteInt32(writer, count);
            foreach (object o in list)
            {
                WriteTag(writer, Tags.tgList_Item);
                IStreamedObject so = o as IStreamedObject;
                if (so != null)
                    WriteStreamedObject(writer, so, options);
                else
                    WriteObject(writer, o);
            }
            WriteTag(writer, Tags.tgList_EOT);
        }

        internal static void WriteList(BinaryWriter writer, IEnumerable list)
        {
            WriteList(writer, list, null);
        }

        #endregion
    }
}
