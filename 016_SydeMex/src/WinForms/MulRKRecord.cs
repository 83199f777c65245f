/*
 * Wraps the MulRK record, built either from argument values or from a reader with a known body
 * length.
 */
using System.IO;

namespace SydeMex.WinForms
{
    class MulRKRecord : XLSRecord
    {
        static XLSDescriptor name = XLSDescriptors.GetByName("MulRK");

        public MulRKRecord(object[] args)
            : base(name)
        {
            InitializeBody(args);
        }

        public MulRKRecord(int bodyLength, BinaryReader br, AbsXLSRec previousRecord, IoOperationInfo operationInfo)
            : base(name, bodyLength, br)
        {
        }

        protected override int GetVariableArraySize(object[] loadedArgs, object[] varArr, int bodySize)
        {
			// After six fixed bytes each entry takes six, so a 24-byte body gives (24 - 6) / 6 =
			// 3.
			return (bodySize - 6) / 6;
        }
    }
}
