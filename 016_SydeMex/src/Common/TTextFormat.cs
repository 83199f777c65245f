/*
 * Stores the font, colour, text and a wrapped StringFormat that describe how a piece of text is
 * drawn, and exposes them through several settings interfaces. AlignText, AlignLine and
 * AllowHyphernation read and write directly through the VM_StringFormat held in stringFormat, so
 * that object has to exist before they are used. ISettingsText passes through the real font,
 * alignments, format and text gap. Most ISettingsColor and ISettingsSizing members return fixed
 * neutral values and ignore writes. Assign copies from another TTextFormat and raises OnChanged,
 * and TxmlSerializator does the XML reading and writing.
 */
namespace SydeMex.Common
{
	using System;
	using System.Xml;
	using System.Xml.Schema;
	using System.Xml.Serialization;
	using System.ComponentModel;
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using System.Windows.Forms;

	/// <summary>
	/// Text format settings.
	/// </summary>
	public class TTextFormat : ISettingsSizing, ISettingsColor, ISettings, IAssignable, IXmlSerializable, ISettingsText
	{
		private Font font;
		private Color foreColor;
		private VM_StringFormat stringFormat;
		private string text = "";
		/// <summary>
		/// Padding(2) puts a gap of 2 on all four sides. This value can only be reached through
		/// ISettingsText.TextGap.
		/// </summary>
		private Padding textGap = new Padding(2);

		/// <summary>
		/// Font of the text.
		/// </summary>
		[DefaultValue(typeof(Font), "DefaultFont")]
		[Browsable(true)]
		public virtual Font Font
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get {return font;}
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set {font = value;}
		}

		/// <summary>
		/// Color of the text.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(typeof(Color), "Black")]
		public virtual Color ForeColor
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get {return foreColor;}
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set {foreColor = value;}
		}



		/// <summary>
		/// Aligment of the text along horizontal text direction.
		/// </summary>
		[DefaultValue(StringAlignment.Near)]
		public virtual StringAlignment AlignText
		{
		    // Reads and writes the Alignment of the shared VM_StringFormat, so anyone holding that
		    // same object sees the change.
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get {return stringFormat.Alignment;}
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set {stringFormat.Alignment = value;}
		}

		/// <summary>
		/// Aligment of the text along vertical text direction.
		/// </summary>
		[DefaultValue(StringAlignment.Near)]
		public virtual StringAlignment AlignLine
		{
		    // Maps to the LineAlignment of the same VM_StringFormat that AlignText uses.
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get {return stringFormat.LineAlignment;}
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set {stringFormat.LineAlignment = value;}
		}
				

		/// <summary>
		/// Text to be represented.
		/// </summary>
		[DefaultValue("")]
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		internal virtual string Text
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get {return text;}
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set {text = value;}
		}




		[MethodImpl(MethodImplOptions.NoInlining)]
		public TTextFormat()
		{
			font = SystemFonts.DefaultFont; 
			
			// The clone gives this object its own StringFormat to change. The flag assignment
			// below then replaces all flags taken from GenericTypographic with
			// MeasureTrailingSpaces and NoClip only.
			StringFormat = new VM_StringFormat((StringFormat)System.Drawing.StringFormat.GenericTypographic.Clone());
			StringFormat.FormatFlags =
				StringFormatFlags.MeasureTrailingSpaces | 
				StringFormatFlags.NoClip;
			Text = "";
			ForeColor = Color.Black;
			// Both alignment setters write into stringFormat, so they must come after it is
			// created above. Run earlier, they would dereference null.
			AlignText = StringAlignment.Near;
			AlignLine = StringAlignment.Near;
			// NoWrap is added last, so a new instance starts with AllowHyphernation equal to
			// false.
			StringFormat.FormatFlags |= StringFormatFlags.NoWrap;
		}

		/// <summary>
		/// Setting true clears NoWrap and setting false sets it. The getter returns the inverse
		/// through TCommon.PresentParam, so the constructor's flags MeasureTrailingSpaces, NoClip
		/// and NoWrap read as false.
		/// </summary>
		protected internal virtual bool AllowHyphernation
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get {return !TCommon.PresentParam( StringFormat.FormatFlags, StringFormatFlags.NoWrap );}
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set {if(value) 
							StringFormat.FormatFlags &= ~StringFormatFlags.NoWrap;
						else
							StringFormat.FormatFlags |= StringFormatFlags.NoWrap; }
		}


		/// <summary>
		/// Code in this class still goes through this property, so the Obsolete attribute only
		/// warns external callers.
		/// </summary>
		[Obsolete("Use AlignLine and AlignText and other")]
		internal VM_StringFormat StringFormat
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get {return stringFormat;}
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set {stringFormat = value;}
		}

		#region virtual...
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void Assign(object ASource)
		{
			TTextFormat ATextFormat = ASource as TTextFormat;
			if(ATextFormat == null)
				return;

			// Clones the source's underlying StringFormat and wraps it again, so alignment and
			// flag changes made later to either object do not reach the other. This one step
			// copies both alignments and the wrap setting.
			StringFormat = new VM_StringFormat((StringFormat)ATextFormat.StringFormat.Model.Clone());
			// The Font reference is shared with the source, not copied.
			Font = ATextFormat.Font;
			ForeColor = ATextFormat.ForeColor;
			Text = ATextFormat.Text;
			// Raised only after every copied field has been set, so handlers see the complete new
			// state.
			Changed(EventArgs.Empty);
		}

		internal event EventHandler OnChanged;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected virtual void Changed(EventArgs e)
		{
			if(OnChanged!=null)
				OnChanged(this,e);
		}
		#endregion

		#region ISettingsText Members

		StringAlignment ISettingsText.AlignLine
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return this.AlignLine; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set { this.AlignLine = value; }
		}

		StringAlignment ISettingsText.AlignText
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return this.AlignText; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set { this.AlignText = value; }
		}

		/// <summary>
		/// Always returns true and discards writes, whatever the NoWrap flag says. This differs
		/// from the class's own AllowHyphernation.
		/// </summary>
		bool ISettingsText.AllowHyphernation
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return true; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set { }
		}

		#endregion

		#region ISettingsColor Members

		/// <summary>
		/// The ISettingsColor members here hold no state. They return Transparent colours, gtUsual,
		/// an empty gradient or null, and their setters do nothing.
		/// </summary>
		Color ISettingsColor.Background
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return Color.Transparent; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set { }
		}

		Color ISettingsColor.BorderColor
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return Color.Transparent; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set { }
		}


		TFillType ISettingsColor.FillType
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return TFillType.gtUsual; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set { }
		}

		Font ISettingsText.Font
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return this.Font; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set { this.Font = value; }
		}

		Color ISettingsColor.ForeColor
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return this.ForeColor; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set { this.ForeColor = value; }
		}

		TGradientColor ISettingsColor.Gradient
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return TGradientColor.GetEmpty(); }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set { }
		}


		

		/// <summary>
		/// Returns null, so callers going through ISettingsColor must expect no 3D line settings.
		/// </summary>
		TLines3D ISettingsColor.Lines3D
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return null; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set { }
		}

		Color ISettingsColor.Outer
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return Color.Transparent; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set { }
		}

		/// <summary>
		/// Returns the same VM_StringFormat instance, so a caller who changes it changes this
		/// object's alignment and flags.
		/// </summary>
		VM_StringFormat ISettingsText.StringFormat
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return StringFormat; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set { this.StringFormat = value; }
		}

		TGradientColorMarginal ISettingsColor.OutingLight
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return null; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set { }
		}

		TGradientColorMarginal ISettingsColor.InnerLight
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return null; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set { }
		}

		TGradientColorMarginal ISettingsColor.Shadow
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return null; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set { }
		}

		#endregion

		#region ISettingsSizing Members

		/// <summary>
		/// The sizing members return zero width, empty padding, ipLeftOnText and no stretch, and
		/// ignore writes.
		/// </summary>
		float ISettingsSizing.BorderWidth
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return (float)0; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set { }
		}

		Padding ISettingsSizing.Decreases
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return Padding.Empty; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set { }
		}

		TImagePosition ISettingsSizing.ImagePosition
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return TImagePosition.ipLeftOnText; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set { }
		}

		bool ISettingsSizing.ImageStretch
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return false; }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set { }
		}

		TRadiuses ISettingsSizing.Radiuses
		{
		    // Builds a new TRadiuses(0) on every read, so changes made to the returned object are
		    // not kept.
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get { return new TRadiuses(0); }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set { }
		}

		/// <summary>
		/// Unlike the neighbouring sizing members, this one stores and returns its value.
		/// </summary>
		Padding ISettingsText.TextGap
		{
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    get
		    {
		        return textGap;
		    }
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    set
		    {
		        textGap = value;
		    }
		}

		#endregion

		#region IXmlSerializable Members

		[MethodImpl(MethodImplOptions.NoInlining)]
		XmlSchema IXmlSerializable.GetSchema()
		{
		    // Returns no schema; the shape of the XML is set by TxmlSerializator.
		    return null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IXmlSerializable.ReadXml(XmlReader reader)
		{
			// TxmlSerializator fills this instance from the reader in place.
			TxmlSerializator.DeSerialize(reader, this);

		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IXmlSerializable.WriteXml(XmlWriter writer)
		{
			TxmlSerializator.Serialize(writer, this);

		}

		#endregion

		#region IAssignable Members

		[MethodImpl(MethodImplOptions.NoInlining)]
		void IAssignable.Assign(Object o)
		{
			// Forwards to the internal Assign, which ignores anything that is not a TTextFormat.
			Assign(o);
		}

		#endregion
	}
}
