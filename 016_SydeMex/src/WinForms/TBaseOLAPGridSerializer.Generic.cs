using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.WinForms
{
    public abstract class TBaseOLAPGridSerializer<T1, T2> : TBaseOLAPGridSerializer
    {
        protected TBaseOLAPGridSerializer()
        {
        }

        internal TBaseOLAPGridSerializer(TCustomOLAPControl grid, bool OnlyGraphicalPart) : base(grid, OnlyGraphicalPart)
        {
        }
    }
}
