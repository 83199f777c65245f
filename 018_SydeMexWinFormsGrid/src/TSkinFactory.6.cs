/*
 * Skin factory for TOLAPGrid. When selection and focus styling is applied to a settings set, it
 * also restyles that set's pivot appearance. The selected-measure info becomes bold, and the
 * measures list and the column, row, page and tree areas are set without images. Dispose
 * suppresses finalization, then closes.
 */
using System;
using System.Drawing;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
	internal class TSkinFactory:TSkinFactoryBase<TOLAPGrid, TSettingsFull>,IDisposable
	{
		/// <exclude />
		protected override void SetSelectAndFocused(TSettingsAll ASF)
		{
			// The pivot appearance is restyled before the base selection and focus styling runs on
			// the same settings set.
			SetSelectAndFocused((TOLAPPivotAppearance)ASF.Properties[TSettingElement.sePivotAppearance], Color.Transparent, Color.Transparent);
			base.SetSelectAndFocused(ASF);
		}
		internal static void SetSelectAndFocused(TOLAPPivotAppearance ODS, Color ABack, Color AForeColor)
		{
			// A new Font is built from the current one with Bold style, so its family and size are
			// kept.
			ODS[TPivotElement.pcSelectMeasureInfo].Font = new Font(ODS[TPivotElement.pcSelectMeasureInfo].Font, FontStyle.Bold);            
			TSkinFactoryBase.SetWithoutImage(ODS.PivotList, ODS.Properties[TPivotElement.pcMeasuresList]);
			TSkinFactoryBase.SetWithoutImage(ODS.PivotList, ODS.PivotColumn);
			TSkinFactoryBase.SetWithoutImage(ODS.PivotList, ODS.PivotRow);
			TSkinFactoryBase.SetWithoutImage(ODS.PivotList, ODS.PivotPage);
			TSkinFactoryBase.SetWithoutImage(ODS.PivotList, ODS.PivotTree);
			ODS.PivotColumn.Image = null;            
			ODS.PivotColumn.Image = null;
			ODS.PivotRow.Image = null;
			ODS.PivotTree.Image = null;
			ODS.Properties[TPivotElement.pcMeasuresList].Image = null;
		}

		public void Dispose()
		{
			GC.SuppressFinalize(this);
			Close(true);
		}

		private void Close(bool disposing)
		{

			lock (this)
			{
			}
		}
	}
}
