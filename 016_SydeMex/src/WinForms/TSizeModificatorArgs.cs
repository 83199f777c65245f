/*
 * Carries a Size that starts at the given minimum and that a receiver may read or overwrite.
 */
using System.Drawing;

namespace SydeMex.WinForms
{
    internal class TSizeModificatorArgs
    {
        Size FValue;
        public Size Value
        {
            get { return FValue; }
            set { FValue = value; }
        }

        public TSizeModificatorArgs(Size minSize)
            : base()
        {
            Value = minSize;
        }
    }
}
