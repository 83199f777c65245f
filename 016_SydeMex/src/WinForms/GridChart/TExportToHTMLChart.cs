/*
 * Exports a chart to HTML through the base exporter and can save its legend as an image file.
 * HasLegend builds the legend from the chart's internal grid on first use and counts it as present
 * only when its height is non-zero. WriteLegend saves the legend bitmap as legend.png in a folder
 * beside the export file, creating that folder when it is missing.
 */
using System;
using System.Drawing.Imaging;
using System.Drawing;
using System.IO;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
	internal class TExportToHTMLChart : TExportToHTMLBase
	{
		private TExportLegend mLegeng;

		#region Конструкторы

		public TExportToHTMLChart(TCustomOLAPControl AGrid, TOLAPExportBase OE) : base(AGrid, OE)
		{
		}

		#endregion

		private Boolean HasLegend()
		{
			if (!OLAPExport.Options.ShowLegend) return false;
			if (mLegeng == null)
				mLegeng = new TExportLegend(((TOLAPChartbase) Grid).ChartsInternalGrid, OLAPExport.Options);
			return mLegeng.Height != 0;
		}

		internal override void ExportPrefix()
		{
			base.ExportPrefix();
		}

		internal override void ExportSuffix()
		{
			base.ExportSuffix();
		}

		internal override void ExportPage(TPage APage)
		{
			base.ExportPage(APage);
		}

		internal void WriteLegend()
		{
			if (!OLAPExport.Options.ShowLegend) return;
			if (!HasLegend()) return;
			string aText = string.Empty;
			if (mLegeng.Image != null)
			{
				var aInfo = new FileInfo(_FileName);
				// The folder name comes from the file name without its extension: "report.html"
				// gives "report.files".
				int aPos = aInfo.Name.IndexOf(aInfo.Extension);
				string aFolder = string.Format("{0}.files", aInfo.Name.Remove(aPos));
				if (!Directory.Exists(aInfo.DirectoryName + "/" + aFolder)) Directory.CreateDirectory(aInfo.DirectoryName + "/" + aFolder);
				aText = string.Format("{0}/legend.png", aFolder);
				FileStream aStream = null;
				try
				{
					// FileMode.Create overwrites any legend.png left by an earlier export.
					aStream = new FileStream(aInfo.DirectoryName + "/" + aText, FileMode.Create);
					mLegeng.Image.Save(aStream, ImageFormat.Png);
				}
				finally
				{
					// Closing in finally releases the file handle even when Save throws.
					if (aStream != null) aStream.Close();
				}
			}
		}
	}
}
