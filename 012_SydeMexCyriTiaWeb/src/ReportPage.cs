/*
 * Declares what a report page shows as dependency properties registered on ReportPage. These are
 * the header and footer strings, a content clip, an entry object, two margins, a fixed column
 * width, a legend height cap and nine legend parts, so each can be set from code and read by
 * bindings or styles. LoadSettings and LoadLegend in the other part of the class fill most of
 * them. HeightSumm and WidthSumm total the space taken by the grids that OnApplyTemplate finds in
 * the template. Until the template has been applied those grids are null and both sums are 0.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Markup;
using System.Windows.Media.Effects;

namespace SydeMex.CyriTia.Web
{
	/// <summary>
	/// ReportPage
	/// </summary>
	public partial class ReportPage : UserControl
    {
		#region Protected Properties

       /// <summary>
       /// Vertical space taken around the content: the header height plus the footer height plus
       /// whatever Tools.GetVertical returns for xContent's margin. For example, a header of 40, a
       /// footer of 30 and a margin result of 50 give 120.
       /// </summary>
       internal double HeightSumm
       {
           get
           {
               // Starts at 0 so that a missing grid contributes nothing instead of failing.
               var h = 0.0;
               // Each grid is added only when OnApplyTemplate found it, so a template lacking one
               // of them still yields the sum of the rest; Height is the value set on the grid,
               // not its laid-out ActualHeight.
               if (null != xHeader) h += xHeader.Height;
               if (null != xFooter) h += xFooter.Height;
               // The content grid adds only its margin, never its own height.
               if (null != xContent) h += Tools.GetVertical(xContent.Margin);
               return h;
           }
       }

       /// <summary>
       /// Horizontal counterpart of HeightSumm, in which only xContent's margin counts and the
       /// header and footer add no width.
       /// </summary>
       internal double WidthSumm
       {
           get
           {
               var w = 0.0;
               // Without xContent the result stays 0.
               if (null != xContent) w += Tools.GetHorizontal(xContent.Margin);
               return w;
           }
       }

		#endregion Protected Properties



	    #region DependencyProperties
		
		#region Title
		/// <summary>
		/// Title
		/// </summary>
		[DefaultValue("Title")]
		public string Title
		{
			// Register typed the property as string, so the stored value is a string or null and
			// the cast holds; when nothing was set, the metadata default "Title" is returned.
			get { return (string)GetValue(TitleProperty); }
			// SetValue stores the value in the dependency property system, which notifies bindings
			// and triggers that read Title.
			set { SetValue(TitleProperty, value); }
		}
		/// <summary>
		/// TitleProperty
		/// </summary>
		public static readonly DependencyProperty TitleProperty =
			DependencyProperty.Register("Title", typeof(string),
			typeof(ReportPage),
			new PropertyMetadata(
				"Title"));
		#endregion
		#region Author
		/// <summary>
		/// Author
		/// </summary>
		[DefaultValue("Author")]
		public string Author
		{
			// Reads "Author" until LoadSettings copies the export options' author in.
			get { return (string)GetValue(AuthorProperty); }
			set { SetValue(AuthorProperty, value); }
		}
		/// <summary>
		/// AuthorProperty
		/// </summary>
		public static readonly DependencyProperty AuthorProperty =
			DependencyProperty.Register("Author", typeof(string),
			typeof(ReportPage),
			new PropertyMetadata(
				"Author"));
		#endregion
		#region Date
		/// <summary>
		/// Date
		/// </summary>
		[DefaultValue("Date")]
		public string Date
		{
			// Reads "Date" until LoadSettings writes the formatted current time.
			get { return (string)GetValue(DateProperty); }
			set { SetValue(DateProperty, value); }
		}
		/// <summary>
		/// DateProperty
		/// </summary>
		public static readonly DependencyProperty DateProperty =
			DependencyProperty.Register("Date", typeof(string),
			typeof(ReportPage),
			new PropertyMetadata(
				"Date"));
		#endregion
		#region PageNumber
		/// <summary>
		/// PageNumber
		/// </summary>
		[DefaultValue("Page number")]
		public string PageNumber
		{
			// Reads "Page number" until LoadSettings writes the formatted page and count.
			get { return (string)GetValue(PageNumberProperty); }
			set { SetValue(PageNumberProperty, value); }
		}
		/// <summary>
		/// PageNumberProperty
		/// </summary>
		public static readonly DependencyProperty PageNumberProperty =
			DependencyProperty.Register("PageNumber", typeof(string),
			typeof(ReportPage),
			new PropertyMetadata(
				"Page number"));
	  #endregion
	  #region ContentClip

	  /// <summary>
	  /// Registered without metadata, so it reads null until a geometry is set.
	  /// </summary>
	  public Geometry ContentClip
	  {
	    get { return (Geometry) GetValue(ContentClipProperty); }
	    set { SetValue(ContentClipProperty, value); }
	  }

	  public static readonly DependencyProperty ContentClipProperty =
	    DependencyProperty.Register("ContentClip", typeof (Geometry), typeof (ReportPage));

	  #endregion

		#region Entry

		/// <summary>
		/// Graphic entry
		/// </summary>
		[DefaultValue(null)]
		public object Entry
		{
			// Registered without metadata, so it defaults to null, matching its DefaultValue
			// attribute; any object type is accepted.
			get { return (object)GetValue(EntryProperty); }
			set { SetValue(EntryProperty, value); }
		}
		/// <summary>
		/// EntryProperty
		/// </summary>
		public static readonly DependencyProperty EntryProperty =
			DependencyProperty.Register("Entry", typeof(object),
			typeof(ReportPage));
		#endregion
		#region PageMargin

		/// <summary>
		/// Page Margin
		/// </summary>
		public Padding PageMargin
		{
			// Defaults to a Padding of 20 on each side; LoadSettings replaces it with the export
			// options' PageMargin.
			get { return (Padding)GetValue(PageMarginProperty); }
			set { SetValue(PageMarginProperty, value); }
		}
		/// <summary>
		/// PageMarginProperty
		/// </summary>
		public static readonly DependencyProperty PageMarginProperty =
			DependencyProperty.Register("PageMargin", typeof(Padding),
			typeof(ReportPage),
			new PropertyMetadata(new Padding(20, 20, 20, 20)));
		#endregion
		#region ContentMargin
		/// <summary>
		/// Content Margin
		/// </summary>
		public Padding ContentMargin
		{
			// Defaults to a Padding of 25 on each side, separate from PageMargin.
			get { return (Padding)GetValue(ContentMarginProperty); }
			set { SetValue(ContentMarginProperty, value); }
		}
		/// <summary>
		/// ContentMarginProperty
		/// </summary>
		public static readonly DependencyProperty ContentMarginProperty =
			DependencyProperty.Register("ContentMargin", typeof(Padding),
			typeof(ReportPage),
			new PropertyMetadata(new Padding(25, 25, 25, 25)));
		#endregion
		#region FixedWidth

		/// <summary>
		/// Fixed Grid Width
		/// </summary>
		public GridLength FixedWidth
		{
			// Defaults to GridUnitType.Auto, which sizes to content, so the 0.0 given with it
			// plays no part in layout.
			get { return (GridLength)GetValue(FixedWidthProperty); }
			set { SetValue(FixedWidthProperty, value); }
		}
		/// <summary>
		/// FixedWidthProperty
		/// </summary>
		public static readonly DependencyProperty FixedWidthProperty =
			DependencyProperty.Register("FixedWidth", typeof(GridLength),
			typeof(ReportPage),
			new PropertyMetadata(new GridLength(0.0, GridUnitType.Auto)));
		#endregion
		#region MaxLegendHeight
		/// <summary>
    /// MaxLegendHeight
		/// </summary>
    public double MaxLegendHeight
		{
      // Defaults to double.NaN; since NaN equals nothing, including itself, a test for an unset
      // cap must use double.IsNaN rather than ==.
      get { return (double) GetValue(MaxLegendHeightProperty); }
      set { SetValue(MaxLegendHeightProperty, value); }
		}
		/// <summary>
    /// MaxLegendHeightProperty
		/// </summary>
    public static readonly DependencyProperty MaxLegendHeightProperty =
      DependencyProperty.Register("MaxLegendHeight", typeof (double),
      typeof (ReportPage), 
      new FrameworkPropertyMetadata (double.NaN));
		#endregion
      #region MembersColumn

      /// <summary>
      /// TAxis.Column control
      /// </summary>
      [DefaultValue(null)]
      public FrameworkElement MembersColumn
      {
        // Null until LoadLegend sets it to the spCol part of the TXAMLLegendContainer returned by
        // Tools.GetXamlCloneWEB.
        get { return (FrameworkElement)GetValue(MembersColumnProperty); }
        set { SetValue(MembersColumnProperty, value); }
      }
      /// <summary>
      /// MembersColumnProperty
      /// </summary>
      public static readonly DependencyProperty MembersColumnProperty =
        DependencyProperty.Register("MembersColumn", typeof(FrameworkElement),
        typeof(ReportPage));

      #endregion
      #region MembersRow

      /// <summary>
      /// TAxis.Row control
      /// </summary>
      [DefaultValue(null)]
      public FrameworkElement MembersRow
      {
        // Null until LoadLegend sets it to the container's spRow part.
        get { return (FrameworkElement)GetValue(MembersRowProperty); }
        set { SetValue(MembersRowProperty, value); }
      }
      /// <summary>
      /// MembersRowProperty
      /// </summary>
      public static readonly DependencyProperty MembersRowProperty =
        DependencyProperty.Register("MembersRow", typeof(FrameworkElement),
        typeof(ReportPage));

      #endregion
      #region MembersValue

      /// <summary>
      /// TAxis.Value control
      /// </summary>
      [DefaultValue(null)]
      public FrameworkElement MembersValue
      {
        // Null until LoadLegend sets it to the container's spVal part.
        get { return (FrameworkElement)GetValue(MembersValueProperty); }
        set { SetValue(MembersValueProperty, value); }
      }
      /// <summary>
      /// MembersValueProperty
      /// </summary>
      public static readonly DependencyProperty MembersValueProperty =
        DependencyProperty.Register("MembersValue", typeof(FrameworkElement),
        typeof(ReportPage));

      #endregion
      #region MembersFilter

      /// <summary>
      /// TAxis.Filter control
      /// </summary>
      [DefaultValue(null)]
      public FrameworkElement MembersFilter
      {
        // Null until LoadLegend sets it to the container's spFilter part.
        get { return (FrameworkElement)GetValue(MembersFilterProperty); }
        set { SetValue(MembersFilterProperty, value); }
      }
      /// <summary>
      /// MembersFilterProperty
      /// </summary>
      public static readonly DependencyProperty MembersFilterProperty =
        DependencyProperty.Register("MembersFilter", typeof(FrameworkElement),
        typeof(ReportPage));

      #endregion
      #region MembersColor

      /// <summary>
      /// MembersColor control
      /// </summary>
      [DefaultValue(null)]
      public FrameworkElement MembersColor
      {
        // Null until LoadLegend sets it to the container's spColor part.
        get { return (FrameworkElement)GetValue(MembersColorProperty); }
        set { SetValue(MembersColorProperty, value); }
      }
      /// <summary>
      /// MembersColorProperty
      /// </summary>
      public static readonly DependencyProperty MembersColorProperty =
              DependencyProperty.Register("MembersColor", typeof(FrameworkElement),
              typeof(ReportPage));

      #endregion
      #region MembersShape

      /// <summary>
      /// MembersShape control
      /// </summary>
      [DefaultValue(null)]
      public FrameworkElement MembersShape
      {
        // Null until LoadLegend sets it to the container's spShape part.
        get { return (FrameworkElement)GetValue(MembersShapeProperty); }
        set { SetValue(MembersShapeProperty, value); }
      }
      /// <summary>
      /// MembersShapeProperty
      /// </summary>
      public static readonly DependencyProperty MembersShapeProperty =
              DependencyProperty.Register("MembersShape", typeof(FrameworkElement),
              typeof(ReportPage));

      #endregion
      #region MembersSize

      /// <summary>
      /// MembersSize control
      /// </summary>
      [DefaultValue(null)]
      public FrameworkElement MembersSize
      {
        // Null until LoadLegend sets it to the container's spSize part.
        get { return (FrameworkElement)GetValue(MembersSizeProperty); }
        set { SetValue(MembersSizeProperty, value); }
      }
      /// <summary>
      /// MembersSizeProperty
      /// </summary>
      public static readonly DependencyProperty MembersSizeProperty =
              DependencyProperty.Register("MembersSize", typeof(FrameworkElement),
              typeof(ReportPage));

      #endregion
      #region MembersDetails

      /// <summary>
      /// MembersDetails control
      /// </summary>
      [DefaultValue(null)]
      public FrameworkElement MembersDetails
      {
        // Null until LoadLegend sets it to the container's spDetails part.
        get { return (FrameworkElement)GetValue(MembersDetailsProperty); }
        set { SetValue(MembersDetailsProperty, value); }
      }
      /// <summary>
      /// MembersDetailsProperty
      /// </summary>
      public static readonly DependencyProperty MembersDetailsProperty =
              DependencyProperty.Register("MembersDetails", typeof(FrameworkElement),
              typeof(ReportPage));

      #endregion
      #region LegendData

      /// <summary>
      /// LegendData control
      /// </summary>
      [DefaultValue(null)]
      public FrameworkElement LegendData
      {
        // Null until LoadLegend sets it to the container's spDataColor part; unlike the other
        // legend properties its name does not start with Members.
        get { return (FrameworkElement)GetValue(LegendDataProperty); }
        set { SetValue(LegendDataProperty, value); }
      }
      /// <summary>
      /// LegendDataProperty
      /// </summary>
      public static readonly DependencyProperty LegendDataProperty =
              DependencyProperty.Register("LegendData", typeof(FrameworkElement),
              typeof(ReportPage));

      #endregion

    #endregion
   }
}
