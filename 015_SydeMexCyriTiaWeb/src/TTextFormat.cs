/*
 * Holds the settings for drawing one piece of text: a font, a color, the text itself and a GDI+
 * StringFormat whose Alignment and LineAlignment back the alignment properties instead of separate
 * fields. Assign copies another instance's settings and then raises OnChanged once, so listeners
 * react to the whole copy rather than to each property. Setting a property on its own raises no
 * event in this class.
 */
using System.Drawing;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Web.UI.WebControls;namespace SydeMex.CyriTia.Web { public class TTextFormat  {
            
		    private Font _Font;
		    private Color _ForeColor;
		    private string _Text;
		    private StringFormat _StringFormat;
		    private bool _AllowWrappingText;
        

		    [MethodImpl(MethodImplOptions.NoInlining)]
		    public  TTextFormat():base() {
            
			    _Font=TExportCommon.SystemFont;
			    // The clone gives this object its own StringFormat, so the flag and alignment
			    // changes below touch only it; it must be set before AlignText and AlignLine,
			    // which write into it.
			    StringFormat=(StringFormat)StringFormat.GenericTypographic.Clone();
			    _Text="";
			    ForeColor=Color.Black;
			    // Plain assignment replaces the typographic flags rather than adding to them, so
			    // trailing spaces count when measuring and drawing may spill past the layout
			    // rectangle.
			    StringFormat.FormatFlags=StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoClip;
			    AlignText=StringAlignment.Near;
			    AlignLine=StringAlignment.Near;
			    _AllowWrappingText=false;
		    }
		    protected internal virtual bool AllowWrappingText {
		    	[MethodImpl(MethodImplOptions.NoInlining)]
		        
		        get{
				    return _AllowWrappingText;
			    }
		    	[MethodImpl(MethodImplOptions.NoInlining)]
		        set{
				    _AllowWrappingText=false;
			    }
		    }
		    [NotifyParentProperty(true)]
		    internal StringFormat StringFormat {
		    	[MethodImpl(MethodImplOptions.NoInlining)]
		        
		        get{
				    return _StringFormat;
			    }
		    	[MethodImpl(MethodImplOptions.NoInlining)]
		        set{
				    _StringFormat=value;
			    }
		    }
		    [NotifyParentProperty(true)]
		    [DefaultValue(typeof(Font),"DefaultFont")]
		    [Browsable(true)]
		    public virtual Font Font {
		    	[MethodImpl(MethodImplOptions.NoInlining)]
		        
		        get{
				    return _Font;
			    }
		    	[MethodImpl(MethodImplOptions.NoInlining)]
		        set{
				    _Font=value;
			    }
		    }
		    [TypeConverter(typeof(WebColorConverter))]
		    [DefaultValue(typeof(Color),"Black")]
		    [Browsable(true)]
		    [NotifyParentProperty(true)]
		    public virtual Color ForeColor {
		    	[MethodImpl(MethodImplOptions.NoInlining)]
		        
		        get{
				    return _ForeColor;
			    }
		    	[MethodImpl(MethodImplOptions.NoInlining)]
		        set{
				    _ForeColor=value;
			    }
		    }
		    [NotifyParentProperty(true)]
		    [DefaultValue(StringAlignment.Near)]
		    public virtual StringAlignment AlignText {
		    	[MethodImpl(MethodImplOptions.NoInlining)]
		        
		        get{
				    // With no backing field, this throws if StringFormat has been set to null.
				    return _StringFormat.Alignment;
			    }
		    	[MethodImpl(MethodImplOptions.NoInlining)]
		        set{
				    _StringFormat.Alignment=value;
			    }
		    }
		    [Browsable(false)]
		    [NotifyParentProperty(true)]
		    public StringAlignment AlingLine {
		    	[MethodImpl(MethodImplOptions.NoInlining)]
		        
		        get{
				    return _StringFormat.LineAlignment;
			    }
		    	[MethodImpl(MethodImplOptions.NoInlining)]
		        set{
				    _StringFormat.LineAlignment=value;
			    }
		    }
		    [NotifyParentProperty(true)]
		    [DefaultValue(StringAlignment.Near)]
		    public virtual StringAlignment AlignLine {
		    	[MethodImpl(MethodImplOptions.NoInlining)]
		        
		        get{
				    return _StringFormat.LineAlignment;
			    }
		    	[MethodImpl(MethodImplOptions.NoInlining)]
		        set{
				    _StringFormat.LineAlignment=value;
			    }
		    }
		    [DefaultValue("")]
		    [Browsable(false)]
		    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		    protected internal virtual string Text {
		    	[MethodImpl(MethodImplOptions.NoInlining)]
		        
		        get{
				    return _Text;
			    }
		    	[MethodImpl(MethodImplOptions.NoInlining)]
		        set{
				    _Text=value;
			    }
		    }
            
		    [MethodImpl(MethodImplOptions.NoInlining)]
		    internal virtual  void Assign(object ASource) {
				// A null source or one of another type is ignored silently, and no change event is
				// raised.
				TTextFormat vSource =ASource as TTextFormat;
			    if (vSource==null) return;
			    AlignLine=vSource.AlignLine;
			    AlignText=vSource.AlignText;
			    Font=vSource.Font;
			    ForeColor=vSource.ForeColor;
			    Text=vSource.Text;
			    AllowWrappingText=vSource.AllowWrappingText;
			    // Raised once after every property is copied, so handlers see the finished state.
			    Changed(System.EventArgs.Empty);
		    }
		    internal event System.EventHandler OnChanged;
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected virtual void Changed(System.EventArgs e) {
			    // Copying the delegate to a local keeps the null check and the call on the same
			    // instance, even if a handler is removed between them.
			    System.EventHandler handler = OnChanged;
                if (handler != null) handler(this,e);
            }
        }
    
} 
