using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using SydeMex.Common;

namespace SydeMex.WinForms
{
	public class TFormatOptionsXLSX : TFormatOptions
	{
		TOLAPExportBase export;

		private string FDateTimeFormat;
		/// <summary>
		/// Name of TFormatOptionsXLSX.DateTimeFormat property
		/// </summary>
		[Description("Formatting string for date/time values of data area cells"), DefaultValue("")]
		public string DateTimeFormat
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				// An empty or null format is replaced on first read by the export culture's short
				// date and long time patterns and cached, so a later culture change is not picked up; without an
				// export it stays empty.
				if ((String.IsNullOrEmpty(FDateTimeFormat)) && (export != null))
				{
					global::System.Globalization.DateTimeFormatInfo fmt = export.CultureInfo.DateTimeFormat;
					FDateTimeFormat = fmt.ShortDatePattern + " " + fmt.LongTimePattern;
				}
				return FDateTimeFormat;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				FDateTimeFormat = value;
			}
		}

		private string FWorkSheetName;

		/// <summary>
		/// Name of WorkSheet
		/// </summary>
		[DefaultValue("OLAP Results")]
		public string WorkSheetName
		{
			[MethodImpl(MethodImplOptions.NoInlining)]get
			{
				return FWorkSheetName;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]set
			{
				FWorkSheetName = value;
			}
		}

		/// <summary>
		/// The worksheet name is assigned here to match its DefaultValue attribute.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]public TFormatOptionsXLSX()
			: base()
		{
			WorkSheetName = "OLAP Results";
		}

		/// <summary>
		/// Chaining to this() keeps the default worksheet name for export-bound options.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]internal TFormatOptionsXLSX(TOLAPExportBase AExport) : this()
		{
			this.export = AExport;
		}
	}
}
