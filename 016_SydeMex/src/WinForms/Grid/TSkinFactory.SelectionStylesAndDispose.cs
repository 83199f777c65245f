/*
 * Part of the skin factory that sets up selection and focus styles and disposal. The override
 * styles the pivot appearance before handing the whole set to the base. The static helper bolds
 * the measure-position font, runs SetWithoutImage from PivotList onto the column, row, page and
 * tree styles, centres the list, and then clears those four images. Dispose suppresses
 * finalization and then calls Dispose(true).
 */
using System;

using SydeMex.Common;
using SydeMex.WinForms.Analysis;
using System.Runtime.CompilerServices;
using System.Drawing;

namespace SydeMex.WinForms.Grid
{
    internal partial class TSkinFactory:
        TSkinFactoryBase<TOLAPControlGeneral, TSettingsFull>,
    IDisposable
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SetSelectAndFocused(TSettingsAll ASF)
        {
            // The Pivot entry must hold a TOLAPPivotAppearance, or the cast throws
            // InvalidCastException.
            SetSelectAndFocused((TOLAPPivotAppearance)ASF.Properties[TSettingElement.Pivot], Color.Transparent, Color.Transparent);
            base.SetSelectAndFocused(ASF);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetSelectAndFocused(TOLAPPivotAppearance ODS, Color ABack, Color AForeColor)
        {
            var stl = ODS[TPivotElement.PivotMeasurePosition];
            // Font(Font, FontStyle) sets the style to exactly Bold, so any italic or underline on
            // the old font is dropped.
            stl.Font = new Font(stl.Font, FontStyle.Bold);
            TSkinFactoryBase.SetWithoutImage(ODS.PivotList, ODS.PivotColumn);
            TSkinFactoryBase.SetWithoutImage(ODS.PivotList, ODS.PivotRow);
            TSkinFactoryBase.SetWithoutImage(ODS.PivotList, ODS.PivotPage);
            TSkinFactoryBase.SetWithoutImage(ODS.PivotList, ODS.PivotTree);
            ODS.PivotList.AlignLine = StringAlignment.Center;
            ODS.PivotList.AlignText = StringAlignment.Center;
            // Each image is set to null after SetWithoutImage, so these four styles end with no
            // image.
            ODS.PivotColumn.Image = null;
            ODS.PivotPage.Image = null;
            ODS.PivotRow.Image = null;
            ODS.PivotTree.Image = null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Dispose(true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Dispose(bool disposing)
        {
            lock (this)
            {
            }
        }
    }
}
