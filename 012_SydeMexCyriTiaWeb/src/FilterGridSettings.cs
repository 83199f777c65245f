using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace SydeMex.CyriTia.Web
{
	/// <summary>
	/// Contains settings for filter grid.
	/// </summary>
	[ParseChildren(true)]
	[PersistChildren(false)]
	[PersistenceMode(PersistenceMode.InnerProperty)]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class FilterGridSettings
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public FilterGridSettings()
		{
			// Both brushes start as new instances, so reading Background or HeaderBackground gives
			// an object even when markup sets neither. They become null only if a caller assigns
			// null through the setter.
			Background = new RiaBrush();
			HeaderBackground = new RiaBrush();
			// These values must equal the DefaultValue attributes on HeaderFontSize (11.0) and
			// HeaderFontBold (true). Designer serialization leaves out a property whose value
			// equals its DefaultValue. If the two disagreed, a saved non-default setting could
			// come back as the constructor value on reload.
			HeaderFontSize = 11;
			HeaderFontBold = true;
		}
		/// <summary>
		/// Defines the background of the filter grid.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[Description("Defines the background of the filter grid.")]
		public RiaBrush Background
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return background; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { background = value; }
		}
		
		/// <summary>
		/// Defines the background of the filter grid headers.
		/// </summary>
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[NotifyParentProperty(true)]
		[Description("Defines the background of the filter grid headers.")]
		public RiaBrush HeaderBackground
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return headerBackground; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { headerBackground = value; }
		}

		/// <summary>
		/// Defines the font color of the filter grid headers.
		/// </summary>
		[TypeConverter(typeof(WebColorConverter))]
		[DefaultValue(typeof(Color), "")]
		[NotifyParentProperty(true)]
		[Description("Defines the font color of the filter grid headers.")]
		public Color HeaderForeground
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return headerForeground; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { headerForeground = value; }
		}

		/// <summary>
		/// Defines the border color of the filter grid headers.
		/// </summary>
		[TypeConverter(typeof(WebColorConverter))]
		[DefaultValue(typeof(Color), "")]
		[NotifyParentProperty(true)]
		[Description("Defines the border color of the filter grid headers.")]
		public Color HeaderBorderBrush
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return headerBorderBrush; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { headerBorderBrush = value; }
		}

		/// <summary>
		/// Defines the border color of the filter grid cells.
		/// </summary>
		[TypeConverter(typeof(WebColorConverter))]
		[DefaultValue(typeof(Color), "")]
		[NotifyParentProperty(true)]
		[Description("Defines the border color of the filter grid cells.")]
		public Color CellBorderBrush
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return cellBorderBrush; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { cellBorderBrush = value; }
		}

		/// <summary>
		/// Defines the font size of the filter grid headers.
		/// </summary>
		[DefaultValue(11.0)]
		[NotifyParentProperty(true)]
		[Description("Defines the font size of the filter grid headers.")]
		public double HeaderFontSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return headerFontSize; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { headerFontSize = value; }
		}

		/// <summary>
		/// Defines whether the font of the filter grid headers is bold. 
		/// </summary>
		[DefaultValue(true)]
		[NotifyParentProperty(true)]
		[Description("Defines whether the font of the filter grid headers is bold.")]
		public bool HeaderFontBold
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return headerFontBold; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { headerFontBold = value; }
		}

		/// <summary>
		/// Defines whether the font of the filter grid headers is italic. 
		/// </summary>
		[DefaultValue(false)]
		[NotifyParentProperty(true)]
		[Description("Defines whether the font of the filter grid headers is italic.")]
		public bool HeaderFontItalic
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return headerFontItalic; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { headerFontItalic = value; }
		}

		RiaBrush background;
		RiaBrush headerBackground;
		/// <summary>
		/// Colours start as Color.Empty, which equals DefaultValue(typeof(Color), ""), so unset
		/// colours are not written to markup. headerFontItalic starts as false, which matches
		/// DefaultValue(false).
		/// </summary>
		Color headerForeground;
		Color headerBorderBrush;
		Color cellBorderBrush;
		double headerFontSize;
		bool headerFontBold;
		bool headerFontItalic;
	}
}
