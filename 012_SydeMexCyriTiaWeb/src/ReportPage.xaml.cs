/*
 * Sets up a report page: the constructor applies the "fdStandard" style from a component resource
 * dictionary, and OnApplyTemplate picks the header, content and footer grids out of the template.
 * LoadSettings and LoadLegend copy export options and legend parts into the page's dependency
 * properties. HeightSumm and WidthSumm stay 0 until OnApplyTemplate has run.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;


namespace SydeMex.CyriTia.Web
{
	/// <summary>
	/// ReportPage
	/// </summary>
	public partial class ReportPage : UserControl
	{
		#region Internal Fields
		internal Grid xHeader, xContent, xFooter;
		#endregion Internal Fields

		#region Public Constructors

    /// <summary>
    /// ReportPage constructor
    /// </summary>
		public ReportPage()
		{
			InitializeComponent();
			ApplyTheme(string.Empty);
			SizeChanged += new SizeChangedEventHandler(ReportPage_SizeChanged);
		}

		#endregion Public Constructors

		#region Event Handling Methods
		void ReportPage_SizeChanged(object sender, SizeChangedEventArgs e)
		{
		}
		#endregion Event Handling Methods

		#region Public Methods
		/// <summary>
		/// Method OnApplyTemplate 
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			// The as cast leaves a field null when the template has no part of that name or it is
			// not a Grid, and the size sums skip such fields.
			xHeader = GetTemplateChild("xHeader") as Grid;
			xContent = GetTemplateChild("xContent") as Grid;
			xFooter = GetTemplateChild("xFooter") as Grid;
		}
		#endregion Public Methods

		#region Private Methods

		void ApplyTheme(string themeFile)
		{
			ResourceDictionary resources = new ResourceDictionary();
			resources.Source =
				new Uri("SydeMex.CyriTia.Web;component/ModulesXPS.Styles/Standard.xaml", UriKind.Relative);
			Style = (System.Windows.Style)resources["fdStandard"];
		}

		#endregion Private Methods

        internal void LoadSettings(TExportOptionsBase AOptions, int pagenumber, int pagecount)
        {
            Author = AOptions.Author;
            Title = AOptions.Title;
            // DateTime.Now is read here, so the date is when this method runs; a format such as
            // {0:d} gives a short date.
            string str = string.Format(AOptions.DateFormat, DateTime.Now);
            Date = str;
            // With a format like "Page {0} of {1}", page 2 of 5 gives "Page 2 of 5"; an index past
            // {1} makes string.Format throw FormatException.
            PageNumber = string.Format(AOptions.PageNumberFormat, pagenumber, pagecount);
            PageMargin = AOptions.PageMargin;
        }
        internal void LoadLegend(TXAMLLegendContainer wgrid)
        {
            // The cast throws InvalidCastException if the clone is not a TXAMLLegendContainer.
            TXAMLLegendContainer g = (TXAMLLegendContainer)Tools.GetXamlCloneWEB(wgrid);
            MembersColumn = g.spCol;
            MembersRow = g.spRow;
            MembersValue = g.spVal;
            MembersFilter = g.spFilter;
            MembersColor = g.spColor;
            MembersShape = g.spShape;
            MembersSize = g.spSize;
            MembersDetails = g.spDetails;
            LegendData = g.spDataColor;
            g = null;
        }

	}

}
