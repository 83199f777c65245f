using System.ComponentModel;
using SydeMex.Common;

namespace SydeMex.WinForms
{
	/// <summary>
	/// Options for XLS export
	/// </summary>
	public
    class TFormatOptionsXLS : TFormatOptions {

        /// <summary>
        /// Set only by the internal constructor. With the public constructor it stays null, and the
        /// two formats below are never generated.
        /// </summary>
        private TOLAPExportBase fOwner;
        private string fFormatData;
        private string fWorkSheetNameFormat;
        private string fPercentFormat;
        private bool fMergeCell;
        private string fNumberFormat;

        /// <summary>
        /// Creates a new instance of TFormatOptionsXLS
        /// </summary>
		public TFormatOptionsXLS():
			base() {
            fFormatData = "0.00";
            fWorkSheetNameFormat = string.Empty;
            fMergeCell = true;
        }

        /// <summary>
        /// this() runs first, so the defaults are in place before the owner is stored.
        /// </summary>
        internal TFormatOptionsXLS(TOLAPExportBase AExport):this() 
			{
            fOwner = AExport;
        }

        /// <summary>
        /// if necessary, it can save merged cells into a XLS-file
        /// </summary>
		[Description("if necessary, it can save merged cells into a XLS-file")]
		[DefaultValue(true)]
        public bool MergeCell {
            get { return fMergeCell; }
            set { fMergeCell = value; }
        }

		/// <summary>
		/// Formatting string for percent values of data area cells
		/// </summary>
		[Description("Formatting string for percent values of data area cells")]
        [DefaultValue("")]
        public
    string PercentFormat
    {
        get
        {
            // Built once from the owner's culture and then cached. A later culture change has no
            // effect until the value is set back to null or empty. With "." and "%" this gives
            // "#.00%".
            if (string.IsNullOrEmpty(fPercentFormat) && fOwner != null)
            {
                System.Globalization.NumberFormatInfo info = fOwner.CultureInfo.NumberFormat;
                fPercentFormat = string.Format("#{0}00{1}", info.PercentDecimalSeparator, info.PercentSymbol);
            }
            return fPercentFormat;
        }
        set { fPercentFormat = value; }
    }

		/// <summary>
		/// Formatting string for digits values of data area cells
		/// </summary>
		[Description("Formatting string for digits values of data area cells")]
        [DefaultValue("")]
        public
    string NumberFormat
    {
        get
        {
            if (string.IsNullOrEmpty(fNumberFormat) && fOwner != null)
            {
                System.Globalization.NumberFormatInfo info = fOwner.CultureInfo.NumberFormat;
                // With a "," separator this gives "#0,00".
                fNumberFormat = string.Format("#0{0}00", info.NumberDecimalSeparator);
            }
            return fNumberFormat;
        }
        set { fNumberFormat = value; }
    }   

		/// <summary>
		/// Formatting string for data area cells
		/// </summary>
		[DefaultValue("0.00")]
		[Description("Formatting string for data area cells")]
        public
	string FormatData {
            get { return fFormatData; }
            set { fFormatData = value; }
        }
		/// <summary>
		/// Excel WorkSheet name format (using if not empty, overwise using "exprt_Worksheet" parameter from resources)
		/// </summary>
		[DefaultValue("")]
		[Description("Excel WorkSheet name format (using if not empty, overwise using \"exprt_Worksheet\" parameter from resources)")]
        public
	string WorkSheetNameFormat {
            get { return fWorkSheetNameFormat; }
            set { fWorkSheetNameFormat = value; }
        }
    }
}
