/*
 * A filter button for pivot area buttons that adds no behaviour of its own; Dispose suppresses
 * finalization and then disposes through the base class.
 */
using System;

namespace SydeMex.WinForms.Grid
{
    internal class TgFilterPivotButton : TgFilterButton, IDisposable
    {
        public TgFilterPivotButton(TOLAPControlGeneral AGrid)
            : base(AGrid)
        {

        } 

        public new void Dispose()
        {
            GC.SuppressFinalize(this);
            Close(true);
        }

        private void Close(bool disposing)
        {
            base.Dispose();
        }
    }
}
