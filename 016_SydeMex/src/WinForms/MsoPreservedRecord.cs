/*
 * Holds a record body in a buffer that SetData returns as the bytes to write. Read fills that
 * buffer only for the split-menu-colors type, so other types write back an empty buffer.
 */
using System;
using System.IO;

namespace SydeMex.WinForms
{
    class MsoPreservedRecord : MsoBaseRecord
    {
        static XLSDescriptor name = XLSDescriptors.GetByName("MSODRAWINGGROUP");
        private OptimizedBuffer _data;
        private int index;

        public MsoPreservedRecord(MsoType type, BinaryReader reader)
            : base(name, reader, type)
        {
            _data = new OptimizedBuffer();
        }

        public override int Read(BinaryReader reader)
        {
            int bodyLen = base.Read(reader);

            if (type == MsoType.SplitMenuColors)
            {
                // Appends four 32-bit values, advancing index by 4 each time so they land back to
                // back.
                for (int i = 0; i < 4; i++)
                {
                    _data.Write(reader.ReadInt32(), index);
                    index += 4;
                }
            }

            return bodyLen;
        }

        protected override byte[] SetData(MsoDelayedRecords delayedRecords)
        {
            return _data.Buffer;
        }
    }
}
