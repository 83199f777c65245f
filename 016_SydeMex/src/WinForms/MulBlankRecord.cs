/*
 * Wraps the MulBlank record, built either from argument values or from a reader with a known body
 * length.
 */
using System;
using System.IO;

namespace SydeMex.WinForms
{
    class MulBlankRecord : XLSRecord
    {
        static XLSDescriptor name = XLSDescriptors.GetByName("MulBlank");

        public MulBlankRecord(object[] args)
            : base(name)
        {
            InitializeBody(args);
        }

        public MulBlankRecord(int bodyLength, BinaryReader br, AbsXLSRec previousRecord, IoOperationInfo operationInfo)
            : base(name, bodyLength, br)
        {
        }

        protected override int  GetVariableArraySize(object[] loadedArgs, object[] varArr, int bodySize)
        {
            // Six body bytes lie outside the array and each entry takes two, so a 16-byte body
            // gives (16 - 6) / 2 = 5 entries.
            return (bodySize - 6) / sizeof(UInt16);  
        }        
    }
}
