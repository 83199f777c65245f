using System;
using System.Drawing;
using System.Runtime;
using System.Collections.Generic;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Caching;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Resources;
using System.Globalization;
using System.Collections;
using System.Web.UI.HtmlControls;
using System.Web.SessionState;
using System.Web.Hosting;
using System.Drawing.Imaging;
using System.ComponentModel.Design.Serialization;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Security;
using System.IO.Compression;
using System.Timers;
using System.Security.Cryptography;
using Microsoft.Win32;
using System.Reflection;

namespace SydeMex.CyriTia.Web
{
	/// <summary>
	/// Represents the visual display settings of the toolbox. 
	///
	/// <para>You can access this class
	/// using the ToolboxSettings property of the RCWebReport class.</para>
	/// </summary>
	[ParseChildren(true), PersistChildren(false), TypeConverter(typeof(ExpandableObjectConverter)), PersistenceMode(PersistenceMode.InnerProperty)]
	public class ToolboxSettings
	{
        /// <summary>
        /// Indicates whether if the end user will be able to see the 'Measure' button
        /// </summary>
        [DefaultValue(true), Description("Indicates whether if the end user will be able to see the 'Measure' button"), NotifyParentProperty(true), Browsable(false)]
		public bool ShowConnectButton { get; set; }
		
        /// <summary>
        /// Indicates whether if the end user will be able to see the 'Measure' button
        /// </summary>
        [DefaultValue(true), Description("Indicates whether if the end user will be able to see the 'Measure' button"), NotifyParentProperty(true), Browsable(false)]
		public bool ShowMeasureButton { get; set; }
		
        /// <summary>
        /// Indicates whether if the end user will be able to see the 'Save report' button
        /// </summary>
        [DefaultValue(true), Description("Indicates whether if the end user will be able to see the 'Save report' button"), NotifyParentProperty(true), Browsable(false)]
		public bool ShowSaveButton { get; set; }

        /// <summary>
        /// Indicates whether if the end user will be able to see the 'Load report' button
        /// </summary>
        [DefaultValue(true), Description("Indicates whether if the end user will be able to see the 'Load report' button"), NotifyParentProperty(true), Browsable(false)]
		public bool ShowLoadButton { get; set; }
		
        /// <summary>
        /// Indicates whether if the end user will be able to see the 'Export to CSV' button
        /// </summary>
        [DefaultValue(true), Description("Indicates whether if the end user will be able to see the 'Export to CSV' button"), NotifyParentProperty(true), Browsable(false)]
		public bool ShowExportToCSV { get; set; }
		
        /// <summary>
        /// Indicates whether if the end user will be able to see the 'Export to PDF' button
        /// </summary>
        [DefaultValue(true), Description("Indicates whether if the end user will be able to see the 'Export to PDF' button"), NotifyParentProperty(true), Browsable(false)]
		public bool ShowExportToPDF { get; set; }
		
        /// <summary>
        /// Indicates whether if the end user will be able to see the 'Export to HTML' button
        /// </summary>
        [DefaultValue(true), Description("Indicates whether if the end user will be able to see the 'Export to HTML' button"), NotifyParentProperty(true), Browsable(false)]
		public bool ShowExportToHTML { get; set; }
		
        /// <summary>
        /// Indicates whether if the end user will be able to see the 'Export to XLS' button
        /// </summary>
        [DefaultValue(true), Description("Indicates whether if the end user will be able to see the 'Export to XLS' button"), NotifyParentProperty(true), Browsable(false)]
		public bool ShowExportToXLS { get; set; }
		
        /// <summary>
        /// Indicates whether if the end user will be able to see the 'Export to XPS' button
        /// </summary>
        [DefaultValue(true), Description("Indicates whether if the end user will be able to see the 'Export to XPS' button"), NotifyParentProperty(true), Browsable(false)]
		public bool ShowExportToXPS { get; set; }
		
        /// <summary>
        /// Indicates whether if the end user will be able to see the 'Export to JPEG' button
        /// </summary>
        [DefaultValue(true), Description("Indicates whether if the end user will be able to see the 'Export to JPEG' button"), NotifyParentProperty(true), Browsable(false)]
		public bool ShowExportToJPEG { get; set; }
		
        /// <summary>
        /// Indicates whether if the end user will be able to see the 'Show/hide available panels' button
        /// </summary>
        [DefaultValue(true), Description("Indicates whether if the end user will be able to see the 'Show/hide available panels' button"), NotifyParentProperty(true), Browsable(false)]
		public bool ShowHideShowPanels { get; set; }
		
        /// <summary>
        /// Returns an instance of the ToolboxSettings class.
        /// </summary>
		public ToolboxSettings()
		{
			// DefaultValue attributes do not assign values. These assignments make every button
			// visible by default and keep the objects in line with the attributes, so true values
			// are not persisted.
			ShowConnectButton = true;
			ShowMeasureButton = true;
			ShowSaveButton = true;
			ShowLoadButton = true;
			ShowExportToCSV = true;
			ShowExportToPDF = true;
			ShowExportToHTML = true;
			ShowExportToXLS = true;
			ShowExportToXPS = true;
			ShowExportToJPEG = true;
			ShowHideShowPanels = true;
			// A fresh brush with no colour and no stops passes Validate as an unfilled brush. The
			// property setter can still replace it with null.
			Background = new RiaBrush();
		}

        /// <summary>
        /// Defines a background filling of the toolbox.
        /// </summary>
		[Description("Defines a background filling of the toolbox."), NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty)]
		public RiaBrush Background { get; set; }

		/// <summary>
		/// Defines the background color of a toolbox button under the mouse cursor.
		/// </summary>
        [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)), DefaultValue(typeof(Color), ""), Description("Defines the background color of a toolbox button under the mouse cursor."), NotifyParentProperty(true)]
        public Color HotButtonBackground { get; set; }

		/// <summary>
		/// Defines a border color of the toolbox.
		/// </summary>
        [TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)), DefaultValue(typeof(Color), ""), Description("Defines a border color of the toolbox."), NotifyParentProperty(true)]
        public Color BorderBrush { get; set; }				
	}

    /// <summary>
    /// Represents the filling for CyriTia web report elements.
    /// 
    /// <para>The filling can be either solid or gradient (if you want to display a gradient, you need to describe a sufficient number of gradient points in the Stops collection).</para>
    /// </summary>
    [ParseChildren(true), PersistChildren(false), TypeConverter(typeof(ExpandableObjectConverter))]
    [Serializable]
    public class RiaBrush
    {
        /// <summary>
        /// Returns an instance of the RiaBrush class.
        /// </summary>
        public RiaBrush()
        {
            // These values match the DefaultValue attributes on StartGradient and EndGradient, so
            // a brush left at its defaults is not written back into markup.
            StartGradient = new PointF(0, 0);
            EndGradient = new PointF(1, 0);
        }
        
        /// <summary>
        /// Returns an instance of the RiaBrush class.
        /// </summary>
        /// <param name="startGradient">A PointF object that specifies the starting point.</param>
        /// <param name="endGradient">A PointF object that specifies the ending point.</param>
        public RiaBrush(PointF startGradient, PointF endGradient)
        {
            // The points are stored as given; nothing here checks that they differ.
            StartGradient = startGradient;
            EndGradient = endGradient;
        }

        /// <summary>
        /// Describes the color of the solid brush.
        /// </summary>
        [Category("Appearance"), DefaultValue(typeof(Color), ""), TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)), Description("Describes the color of the solid brush."), NotifyParentProperty(true)]
        public Color SolidColor { get; set; }
        
        /// <summary>
        /// Describes the coordinates for the start point that specifies the direction of the gradient filling.
        /// </summary>
        [TypeConverter(typeof(PointFConverter)), DefaultValue(typeof(PointF), "0, 0"), Description("Describes the coordinates for the start point that specifies the direction of the gradient filling."), NotifyParentProperty(true)]
        public PointF StartGradient { get; set; }
        
        /// <summary>
        /// Describes the coordinates for the end point that specifies the direction of the gradient filling.
        /// </summary>
        [TypeConverter(typeof(PointFConverter)), DefaultValue(typeof(PointF), "1, 0"), Description("Describes the coordinates for the end point that specifies the direction of the gradient filling."), NotifyParentProperty(true)]
        public PointF EndGradient { get; set; }

        /// <summary>
        /// The collection of the 'color-offset' pairs that define the gradient for the gradient brush.
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty), Description("The collection of the 'color-offset' pairs that define the gradient for the gradient brush."), NotifyParentProperty(true)]
        public RiaGradientStopCollection Stops
        {
            // The collection is created with the field and has no setter, so Stops is never null
            // and Validate can read Count directly. Markup fills it through the inner-property
            // persistence.
            get { return fStops; }
        }

		/// <summary>
		/// An internal purpose function. It's called before rendering the messages to check the correctness of their description. 
		/// </summary>
	    internal void Validate()
        {
            // A brush with neither a solid colour nor stops is accepted as it is, with no fill
            // described. Validate therefore throws only for a brush that is partly or wrongly
            // described.
            if (SolidColor == Color.Empty && Stops.Count == 0)
                return;
            
            // A brush is either solid or gradient, never both. Setting SolidColor and adding stops
            // is rejected rather than letting one silently win.
            if (SolidColor != Color.Empty && Stops.Count > 0)
	            throw new InvalidOperationException("RiaBrush is described incorrectly. You need to either set the SolidColor property for the solid brush or fill in the Stops collection for the gradient brush.");
            
            // A gradient must have exactly one stop at offset 0 and exactly one at offset 1, and
            // every stop must lie in [0, 1]. For example, stops at 0, 0.4 and 1 pass. Stops at 0.2
            // and 1 fail because no stop is at 0.
            if (Stops.Count > 0)
            {
				//#1|Проверяем некорректные описания градиентов
	            bool zeroOffset = false;
	            bool oneOffset = false;

	            foreach (RiaGradientStop stop in Stops)
	            {
		            // Offsets are doubles compared for exact equality, so a stop at 0.0000001 does
		            // not count as the start point.
		            if (stop.Offset == 0)
		            {
			            if (zeroOffset)
				            throw new InvalidOperationException("RiaBrush is described incorrectly. There is more than one point with the Offset value that equals 0 in the description of the gradient.");
			            zeroOffset = true;
		            }
		            
					// Not an else branch: each stop is tested against both ends independently.
					if (stop.Offset == 1)
		            {
			            if (oneOffset)
				            throw new InvalidOperationException("RiaBrush is described incorrectly. There is more than one point with the Offset value that equals 1 in the description of the gradient.");
			            oneOffset = true;
		            }
		            
	                // The range test comes after the duplicate tests. A list with two stops at 0
	                // and one at 1.5 therefore reports the duplicate first.
	                if (stop.Offset < 0 || stop.Offset > 1)
		                throw new InvalidOperationException("RiaBrush is described incorrectly. The offset value for the gradient description point should fall between 0 and 1.");
	            }

                // Missing end points are reported only after every stop has passed the loop, so
                // the message names the first missing end, 0 before 1.
                if (!zeroOffset)
		            throw new InvalidOperationException("RiaBrush is described incorrectly. There is no gradient description point with the Offset value that equals 0.");
                if (!oneOffset)
		            throw new InvalidOperationException("RiaBrush is described incorrectly. There is no gradient description point with the Offset value that equals 1.");
            }
        }
        
        #region private classes

		class PointFConverter : TypeConverter
		{
			public PointFConverter(){}
			
			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
			{
				return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
			}

			public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
			{
				return destinationType == typeof(InstanceDescriptor) || base.CanConvertTo(context, destinationType);
			}

			public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
			{
				string valueStr = value as string;
				if (valueStr == null)
				{
					return base.ConvertFrom(context, culture, value);
				}
				string trimmed = valueStr.Trim();
				if (trimmed.Length == 0)
				{
					// Empty or blank text yields null, not PointF.Empty, so the caller receives no
					// point at all.
					return null;
				}
				
				if (culture == null)
				{
					culture = CultureInfo.CurrentCulture;
				}
				// Only the first character of the culture's list separator is used to split the
				// text. Under a culture whose separator is ',', "0, 1" splits into "0" and " 1".
				char c = culture.TextInfo.ListSeparator[0];
				string[] parts = trimmed.Split(new char[]
					{
						c
					});
				float[] coordinates = new float[parts.Length];
				TypeConverter converter = TypeDescriptor.GetConverter(typeof(float));
				for (int i = 0; i < coordinates.Length; i++)
				{
					// Each part is parsed with the same culture as the separator. A part that is
					// not a number throws from the float converter before the count check below
					// runs.
					coordinates[i] = (float)converter.ConvertFromString(context, culture, parts[i]);
				}
				// Exactly two numbers are required. "1" or "1, 2, 3" throws ArgumentException
				// after parsing.
				if (coordinates.Length != 2)
				{
					throw new ArgumentException();
				}
				return new PointF(coordinates[0], coordinates[1]);
			}

			public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
			{
				if (destinationType == null)
				{
					throw new ArgumentNullException("destinationType");
				}
				if (value is PointF)
				{
					if (destinationType == typeof(string))
					{
						PointF point = (PointF)value;
						
						if (culture == null)
						{
							culture = CultureInfo.CurrentCulture;
						}
						// Output uses the list separator followed by a space, so under a ','
						// culture the point (1, 0) becomes "1, 0". ConvertFrom reads this form
						// back.
						string arg = culture.TextInfo.ListSeparator + " ";
						TypeConverter converter = TypeDescriptor.GetConverter(typeof(float));
						string[] parts = new string[2];
						int partIndex = 0;
						parts[partIndex++] = converter.ConvertToString(context, culture, point.X);
						parts[partIndex++] = converter.ConvertToString(context, culture, point.Y);
						return string.Join(arg, parts);
					}
					
					// An InstanceDescriptor lets designer serialization rebuild the point through
					// the PointF(float, float) constructor.
					if (destinationType == typeof(InstanceDescriptor))
					{
						PointF point2 = (PointF)value;
						ConstructorInfo constructor = typeof(PointF).GetConstructor(new Type[]
							{
								typeof(float),
								typeof(float)
							});
						// If the constructor lookup fails, control falls through to the base
						// converter.
						if (constructor != null)
						{
							return new InstanceDescriptor(constructor, new object[]
								{
									point2.X,
									point2.Y
								});
						}
					}
				}
				// Values that are not a PointF, and target types other than string or
				// InstanceDescriptor, go to the base TypeConverter.
				return base.ConvertTo(context, culture, value, destinationType);
			}

			public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
			{
				if (propertyValues == null)
				{
					throw new ArgumentNullException("propertyValues");
				}
				object x = propertyValues["X"];
				object y = propertyValues["Y"];
				// Both X and Y must be present as boxed floats. A double or an int in the
				// dictionary is rejected rather than converted.
				if (x == null || y == null || !(x is float) || !(y is float))
				{
					throw new ArgumentException();
				}
				return new PointF((float)x, (float)y);
			}

			public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
			{
				return true;
			}

			public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
			{
				// Sorting fixes the property order to X then Y wherever the expanded
				// sub-properties are listed.
				return TypeDescriptor.GetProperties(typeof(PointF), attributes).Sort(new string[]
					{
						"X",
						"Y"
					});
			}

			public override bool GetPropertiesSupported(ITypeDescriptorContext context)
			{
				return true;
			}
		};
        
        #endregion
        
        #region private variables
        /// <summary>
        /// Initialised at declaration so that every constructor gets a collection without setting
        /// it explicitly.
        /// </summary>
        private RiaGradientStopCollection fStops = new RiaGradientStopCollection();
        #endregion
    }
    /// <summary>
    /// Represents a single point in the gradient description.
    /// </summary>
    [ParseChildren(true), PersistChildren(false)]
    public class RiaGradientStop
    {
		private Style owner;

        /// <summary>
        /// Returns an instance of the RiaGradientStop class.
        /// </summary>
        public RiaGradientStop()
        {
        }
        
        /// <summary>
        /// Returns an instance of the RiaGradientStop class.
        /// </summary>
        /// <param name="color">The color of the gradient point.</param>
        /// <param name="offset">The offset of the gradient point.</param>
        public RiaGradientStop(Color color, double offset)
        {
            // The offset is not checked here. Range and duplicate rules are enforced only when the
            // owning brush is validated.
            Color = color;
            Offset = offset;
        }

        /// <summary>
        /// The color of the gradient point.
        /// </summary>
        [Category("Appearance"), TypeConverter(typeof(System.Web.UI.WebControls.WebColorConverter)), NotifyParentProperty(true), Description("The color of the gradient point."), DefaultValue(typeof(Color), "")]
        public Color Color { get; set; }
        
        /// <summary>
        /// The offset of the gradient point.
        /// </summary>
        [NotifyParentProperty(true), Description("The offset of the gradient point."), DefaultValue(0)]
        public double Offset { get; set; }

        /// <summary>
        /// Returns a string that describes the color and the offset of the gradient point.
        /// </summary>
        public override string ToString()
        {
            // The offset is formatted to three decimals, so 0.5 shows as "0.500". The formatting
            // uses the current culture's decimal separator.
            return "Color: " + ColorTranslator.ToHtml(Color) + "; Offset: " + Offset.ToString("0.000");
        }
    }
    /// <summary>
    /// A named collection type lets the page parser and designer persist the stops as an inner
    /// property.
    /// </summary>
    public class RiaGradientStopCollection : List<RiaGradientStop>
    {
    }
}
