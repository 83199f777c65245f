/*
 * Builds a five-byte operand token that stores a 16-bit name index at byte 1. Read fills it from
 * RPN bytes, and DelayInitialize fills it by looking the name up in a worksheet's named ranges.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace SydeMex.WinForms
{
    class NameFormulaToken : FormulaToken
    {
        private ushort ixti;

        public NameFormulaToken(FormulaTokenCode code)
            : base(code, 5, FormulaTokenType.Operand)
        {
        }

        public override byte[] ConvertToBytes()
        {
            byte[] arr = base.ConvertToBytes();

            // Overwrites bytes 1 and 2 of the base output with ixti.
            BitConverter.GetBytes(ixti).CopyTo(arr, 1);

            return arr;
        }

        public override void DelayInitialize(object[] data)
        {
            string name = data[0] as string;

            ExcelWorksheet worksheet = data[1] as ExcelWorksheet;

            // The index is 1-based: a name at array position 2 gives 3, and an absent name
            // (IndexOf returns -1) gives 0.
            ixti = (ushort)(Array.IndexOf<string>(worksheet.NamedRanges.Names, name) + 1);
        }

        public override void Read(byte[] rpnBytes, int startIndex)
		{
			this.ixti = BitConverter.ToUInt16(rpnBytes, startIndex + 1);
		}

        public override string ToString()
        {
            return "Name";
        }
    }
}
