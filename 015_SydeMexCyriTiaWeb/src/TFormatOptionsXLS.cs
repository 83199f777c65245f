/*
 * Holds the Excel export settings: a data format string, optional percent and number format
 * strings, and a worksheet name format. When no explicit string is set, the percent and number
 * getters fall back to a format built from the culture of an attached TOLAPExport. An export is
 * attached only through the internal constructor. Instances built with the public constructor
 * therefore return the stored value, which starts null.
 */
using System.Web.UI;

namespace SydeMex.CyriTia.Web {
	[PersistChildren(false)]
	[ParseChildren(true)]
	public class TFormatOptionsXLS : TFormatOptions 
	{

		#region Properties
		/// <summary>
		/// Stays null unless the internal constructor sets it. Its CultureInfo supplies the
		/// separators for the fallback formats.
		/// </summary>
		private TOLAPExport _Export;

		private string _FormatData;

		/// <summary>
		/// Gets or sets a format string that formats data in data area exported grid cells.
		    /// </summary>
		    /// <value>format string.</value>
		    [System.ComponentModel.Description("Formatting string for data area cells")]
		    [System.ComponentModel.NotifyParentProperty(true)]
		    [System.ComponentModel.DefaultValue("0.00")]
		    public string FormatData
		    {
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    get {return _FormatData;}
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    set {_FormatData = value;}
		    }

		private string _PercentFormat;

		/// <summary>
		/// Gets or sets a formatting string for percent values of data area cells when exporting.
		/// </summary>
        /// <value>string format</value>
        [System.ComponentModel.DefaultValue("")]
		    [System.ComponentModel.Description("Formatting string for percent values of data area cells")]
		    [System.ComponentModel.NotifyParentProperty(true)]
		    public string PercentFormat
		    {
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    get 
			    {
				    // The fallback applies only while the stored value is null or empty and an
				    // export is attached. The result is rebuilt on every read and never stored, so
				    // assigning an empty string brings the fallback back.
				    if (string.IsNullOrEmpty(_PercentFormat) && (_Export != null))
				    {
					    System.Globalization.NumberFormatInfo ni = _Export.CultureInfo.NumberFormat;
					    // Builds an Excel three-section format (positive;negative;zero) that shows
					    // negatives in red and puts an escaped space before the percent symbol.
					    // With "." and "%" it yields 0.0\ %;[Red]-0.0\ %;0.0\ %.
					    return string.Format("0{0}0\\ {1};[Red]-0{0}0\\ {1};0{0}0\\ {1}", ni.PercentDecimalSeparator, ni.PercentSymbol);
				    }

				    return _PercentFormat;
			    }
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    set {_PercentFormat = value;}
		    }

		private string _NumberFormat;

		    /// <summary>
		    /// Gets or sets a formatting string for digits values of data area cells
		    /// </summary>
		    /// <value>string format</value>
		    [System.ComponentModel.NotifyParentProperty(true)]
		    [System.ComponentModel.Description("Formatting string for digits values of data area cells")]
		    [System.ComponentModel.DefaultValue("")]
		    public string NumberFormat
		    {
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    get 
			    {
				    if (string.IsNullOrEmpty(_NumberFormat) && (_Export != null))
				    {
					    System.Globalization.NumberFormatInfo ni = _Export.CultureInfo.NumberFormat;
					    // Uses the same three-section layout with two decimals. With "." as
					    // NumberDecimalSeparator it yields 0.00;[Red]-0.00;0.00.
					    return string.Format("0{0}00;[Red]-0{0}00;0{0}00", ni.NumberDecimalSeparator);
				    }

				    return _NumberFormat;
			    }
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    set {_NumberFormat = value;}
		    }

		private string _WorkSheetName;

		/// <summary>
		/// Gets or sets the worksheet name format for the excel export
		    /// </summary>
		    [System.ComponentModel.Description("Excel WorkSheet name format (using if not empty, overwise using \"exprt_Worksheet\" parameter from resources)")]
		    [System.ComponentModel.NotifyParentProperty(true)]
		    [System.ComponentModel.DefaultValue("")]
		    public string WorkSheetNameFormat
		    {
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    get {return _WorkSheetName;}
			    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			    set {_WorkSheetName = value;}
		    }

		#endregion

		#region Constructors
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TFormatOptionsXLS()
		{
			// FormatData starts at the value its DefaultValue advertises. The worksheet name
			// starts as an empty string rather than null, while the percent and number fields stay
			// null.
			_FormatData = "0.00";
			_WorkSheetName = string.Empty;
		}

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal TFormatOptionsXLS(TOLAPExport AExport)
            : this()
		{
			// Runs after the chained parameterless constructor has set the defaults, and then
			// attaches the export whose culture drives the fallback formats.
			_Export = AExport;
		}
		#endregion
	}
}
