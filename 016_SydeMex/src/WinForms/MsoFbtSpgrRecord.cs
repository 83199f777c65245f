/*
 * Handles the drawing shape-group record, whose body is a fixed 16 bytes. A new record gets
 * version 1 and a body built through InitializeBody. Reading runs base.Read and then consumes the
 * 16 body bytes. Writing emits 16 zero bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace SydeMex.WinForms
{
    class MsofbtSpgrRecord : MsoBaseRecord
    {
        static XLSDescriptor name = XLSDescriptors.GetByName("MSOFBTSPGR");

        public MsofbtSpgrRecord()
            : base(name, MsoType.DrawingShapeGroup)
        {
            Version = 1;
            InitializeBody((byte[])null);
        }

        public MsofbtSpgrRecord(BinaryReader reader)
            : base(name, reader, MsoType.DrawingShapeGroup)
        {
            Version = 1;
        }

        public override int Read(BinaryReader reader)
        {
            int len = base.Read(reader);

            // Skips the 16 body bytes without keeping them, so writing back always yields zeros;
            // the length from base.Read is what gets returned.
            reader.ReadBytes(16);

            return len;
        }

        protected override byte[] SetData(MsoDelayedRecords delayedRecords)
        {
            byte[] buf = new byte[16];

            int zero = 0;

            BitConverter.GetBytes(zero).CopyTo(buf, 0);
            BitConverter.GetBytes(zero).CopyTo(buf, 4);
            BitConverter.GetBytes(zero).CopyTo(buf, 8);
            BitConverter.GetBytes(zero).CopyTo(buf, 12);

            return buf;
        }
    }
}
