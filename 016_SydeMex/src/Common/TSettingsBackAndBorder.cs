/*
 * Holds how a cell's background, border, rounded corners, gradient, light and shadow effects and
 * basic text layout are set, and exposes these values through explicit ISettingsSizing,
 * ISettingsColor and ISettingsText implementations. Assign copies another settings object into
 * this one in two passes, first through the ISettings interface and then from the fields of a
 * TSettingsBackAndBorder source, and raises the change event at the end. Several interface members
 * return fixed values and ignore their setters. TxmlSerializator handles XML reading and writing.
 * Dispose unsubscribes each handler that the OnChanged accessor recorded.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;


namespace SydeMex.Common
{

    //For   cells

    public class TSettingsBackAndBorder: ISettingsSizing, ISettingsColor, ISettings, IDisposable,IXmlSerializable, ISettingsText
    {
        /// <summary>
        /// Defaults to 2, and the constructor sets the same value again.
        /// </summary>
        internal float _BorderWidth=2;

        Color _BorderColor;
        Color _BackColor;
        /// <summary>
        /// Assign replaces this with a new TRadiuses built from the source's, or sets it to null
        /// when the source has none.
        /// </summary>
        TRadiuses _Radiuses;
        System.Windows.Forms.Padding _Decreases;
        /// <summary>
        /// Assign copies into this existing instance when both sides have a gradient, so other
        /// holders of the reference see the new values. It becomes null when the source has no
        /// gradient.
        /// </summary>
        internal TGradientColor _Gradient;
        internal TFillType _FillType;
        /// <summary>
        /// Both light fields stay null until Assign or an ISettingsColor setter fills them.
        /// </summary>
        internal TGradientColorMarginal _OutingLight;
        internal TGradientColorMarginal _InnerLight;
        internal Color _ForeColor;
        /// <summary>
        /// Null until the first read of ISettingsText.Font, which stores SystemFonts.DefaultFont
        /// here.
        /// </summary>
        internal Font _Font;
        /// <summary>
        /// Wraps a clone of the typographic format, and the ISettingsText alignment setters write
        /// into this wrapper.
        /// </summary>
        internal VM_StringFormat _StringFormat;

        /// <summary>
        /// FillType keeps its enum default, and the lights, shadow and font start as null.
        /// </summary>
        public TSettingsBackAndBorder()
        {
            this._BorderColor = Color.Transparent;
            this._BackColor = Color.Transparent;
            this._Radiuses = new TRadiuses(0);
            this._Gradient = new TGradientColor();
            this._BorderWidth = 2;
            this._Decreases = System.Windows.Forms.Padding.Empty;
            this._ForeColor = SystemColors.ControlText;
            this._StringFormat = new VM_StringFormat((StringFormat)StringFormat.GenericTypographic.Clone());
        }

        /// <summary>
        /// RefreshProperties.All makes a property grid re-read every property after an edit. The
        /// setter raises no change event.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        [Description("The color of the cell borders")]
        public virtual Color BorderColor
        {
            get
            {
                return this._BorderColor;
            }
            set
            {
                this._BorderColor = value;
            }
        }

        
        /// <summary>
        /// The explicit ISettingsSizing.BorderWidth forwards to this property.
        /// </summary>
        [RefreshProperties(RefreshProperties.All)]
        internal float BorderWidth
        {
            get
            {
                return this._BorderWidth;
            }
            set
            {
                this._BorderWidth = value;
            }
        }

        
        /// <summary>
        /// Neither branch of the setter calls Changed, so listeners are notified only when a caller
        /// raises Changed itself, as Assign does.
        /// </summary>
        [Description("The background color of the cell")]
        public virtual Color Background
        {
            get
            {
                return this._BackColor;
            }
            set
            {
                if (_BackColor == value)
                    return;
                this._BackColor = value;
            }
        }

        /// <summary>
        /// Copies the colours as well as the rest, because ColorIgnore is false here.
        /// </summary>
        internal virtual void Assign(Object source)
        {
            this.Assign(source, false);
        }

        /// <summary>
        /// A TSettingsBackAndBorder source passes both casts, so both blocks run and the second
        /// overwrites most of what the first copied. A source of another ISettings type runs only
        /// the first block. A null or unrelated source copies nothing, but Changed still fires.
        /// </summary>
        internal virtual void Assign(Object source, bool ColorIgnore)
        {

            TSettingsBackAndBorder Source = source as TSettingsBackAndBorder;
            ISettings Source1 = source as ISettings;
            if (Source1 != null)
            {
                this._Decreases = Source1.Decreases;
                this._FillType = Source1.FillType;
                this._BorderWidth = Source1.BorderWidth;
                // With ColorIgnore true, this object keeps its Background, BorderColor and
                // ForeColor while shape, fill and effects are copied.
                if (!ColorIgnore)
                {
                    this.Background = Source1.Background;
                    this._BorderColor = Source1.BorderColor;
                    this._ForeColor = Source1.ForeColor;
                }
                // A null gradient on the source clears this one instead of leaving the old value.
                if (Source1.Gradient != null)
                {
                    if (this._Gradient == null)
                        this._Gradient = new TGradientColor();

                    this._Gradient.Assign(Source1.Gradient);
                }
                else
                    this._Gradient = null;
                if (Source1.Radiuses != null)
                {
                    // Builds a new TRadiuses rather than sharing the source's instance.
                    this._Radiuses = new TRadiuses(Source1.Radiuses);
                }
                else
                    this._Radiuses = null;

                // InnerLight, OutingLight and Shadow follow the gradient pattern: an existing
                // instance is reused, and the field is cleared when the source has none.
                if (Source1.InnerLight != null)
                {
                    if (this._InnerLight == null)
                        this._InnerLight = new TGradientColorMarginal();

                    this._InnerLight.Assign(Source1.InnerLight);
                }
                else
                    this._InnerLight = null;

                if (Source1.OutingLight != null)
                {
                    if (this._OutingLight == null)
                        this._OutingLight = new TGradientColorMarginal();

                    this._OutingLight.Assign(Source1.OutingLight);
                }
                else
                    this._OutingLight = null;

                if (Source1.Shadow != null)
                {
                    if (this._Shadow == null)
                        this._Shadow = new TGradientColorMarginal();

                    this._Shadow.Assign(Source1.Shadow);
                }
                else
                    this._Shadow = null;
            }

            // Reads the source's fields directly. Decreases and ForeColor are not touched here, so
            // they keep the values set in the first block.
            if (Source != null)
            {
                if (!ColorIgnore)
                {
                    this.Background = Source._BackColor;
                    this._BorderColor = Source._BorderColor;
                }
                if (Source._Gradient != null)
                {
                    if (this._Gradient == null)
                        this._Gradient = new TGradientColor();
                    this._Gradient.Assign(Source._Gradient);
                }
                else
                    this._Gradient = null;
                if (Source._Radiuses != null)
                {
                    this._Radiuses = new TRadiuses(Source._Radiuses);
                }
                else
                    this._Radiuses = null;
                this._FillType = Source._FillType;
                this._BorderWidth = Source._BorderWidth;

                if (Source._InnerLight != null)
                {
                    if (this._InnerLight == null)
                        this._InnerLight = new TGradientColorMarginal();

                    this._InnerLight.Assign(Source._InnerLight);
                }
                else
                    this._InnerLight = null;

                if (Source._OutingLight != null)
                {
                    if (this._OutingLight == null)
                        this._OutingLight = new TGradientColorMarginal();

                    this._OutingLight.Assign(Source._OutingLight);
                }
                else
                    this._OutingLight = null;

                if (Source._Shadow != null)
                {
                    if (this._Shadow == null)
                        this._Shadow = new TGradientColorMarginal();

                    this._Shadow.Assign(Source._Shadow);
                }
                else
                    this._Shadow = null;
            }
            // Raised after every field is copied, so handlers see the finished state and not a
            // partly copied one.
            this.Changed(System.EventArgs.Empty);
        }

        /// <summary>
        /// Each handler is also kept in OnChangedListeners so Dispose can detach it. Adding one
        /// handler twice adds two entries, and each remove drops one.
        /// </summary>
        internal virtual event System.EventHandler OnChanged
        {
            add
            {
                OnChangedEvent += value;
                OnChangedListeners.Add(value);
            }
            remove
            {
                OnChangedEvent -= value;
                OnChangedListeners.Remove(value);
            }
        }
        private EventHandler OnChangedEvent;
        List<EventHandler> OnChangedListeners = new List<EventHandler>();
        /// <summary>
        /// Calls the subscribers at once with this object as sender, and does nothing when none are
        /// attached.
        /// </summary>
        protected internal virtual void Changed(System.EventArgs e)
        {
            if (OnChangedEvent != null)
                OnChangedEvent(this, e);

        }

        StringAlignment ISettingsText.AlignLine
        {
            get
            {
                return _StringFormat.LineAlignment;
            }
            set
            {
                _StringFormat.LineAlignment = value;
            }
        }


        StringAlignment ISettingsText.AlignText
        {
            get
            {
                return _StringFormat.Alignment;
            }
            set
            {
                _StringFormat.Alignment = value;
            }
        }


        /// <summary>
        /// Always false. The setter discards its value.
        /// </summary>
        bool ISettingsText.AllowHyphernation
        {
            get
            {
                return false;
            }
            set
            {
            }
        }


        Font ISettingsText.Font
        {
            get
            {
                // Caches the default font on the first read, so later reads return the same object
                // until a setter replaces it.
                if (_Font == null) _Font = SystemFonts.DefaultFont;
                return _Font;
            }
            set
            {
                _Font = value;
            }
        }


        /// <summary>
        /// The setter discards its value, so the wrapper made in the constructor is the only one
        /// ever returned.
        /// </summary>
        VM_StringFormat ISettingsText.StringFormat
        {
            get
            {
                return _StringFormat;
            }
            set
            {
            }
        }

        /// <summary>
        /// Always Padding.Empty, and assignments have no effect.
        /// </summary>
        Padding ISettingsText.TextGap
        {
            get
            {
                return Padding.Empty;
            }
            set
            {
            }
        }

        float ISettingsSizing.BorderWidth
        {
            get
            {
                return BorderWidth;
            }
            set
            {
                this.BorderWidth = value;
            }
        }

        /// <summary>
        /// Neither accessor raises Changed. The value is read back by Assign from other ISettings
        /// sources.
        /// </summary>
        System.Windows.Forms.Padding ISettingsSizing.Decreases
        {
            get
            {
                return  _Decreases;
            }
            set
            {
                  _Decreases = value;
                 
            }
        }

        /// <summary>
        /// Fixed at ipLeftOnText, and the setter ignores its value.
        /// </summary>
        TImagePosition ISettingsSizing.ImagePosition
        {
            get
            {
                return TImagePosition.ipLeftOnText;
            }
            set
            {
                
            }
        }

        /// <summary>
        /// Always false.
        /// </summary>
        bool ISettingsSizing.ImageStretch
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns the stored instance itself, so edits a caller makes to it change this object.
        /// The setter stores the reference, unlike Assign, which builds a copy.
        /// </summary>
        TRadiuses ISettingsSizing.Radiuses
        {
            get
            {
                return _Radiuses;
            }
            set
            {
                _Radiuses = value;
            }
        }

        /// <summary>
        /// Goes through the virtual Background property, so a derived class's override applies here
        /// too.
        /// </summary>
        Color ISettingsColor.Background
        {
            get
            {
                return Background;
            }
            set
            {
                Background = value;
            }
        }

        /// <summary>
        /// Routed through the virtual BorderColor property for the same reason as Background.
        /// </summary>
        Color ISettingsColor.BorderColor
        {
            get
            {
                return BorderColor;
            }
            set
            {
                BorderColor = value;
            }
        }

        /// <summary>
        /// These ISettingsColor setters store the value or reference directly and raise no change
        /// event.
        /// </summary>
        TFillType ISettingsColor.FillType
        {
            get
            {
                return _FillType;
            }
            set
            {
                 _FillType=value;
            }
        }

        TGradientColor ISettingsColor.Gradient
        {
            get
            {
                return _Gradient;
            }
            set
            {
                _Gradient=value;
            }
        }

        Color ISettingsColor.ForeColor
        {
            get
            {
                return _ForeColor;
            }
            set
            {
                _ForeColor=value;
            }
        }

        TGradientColorMarginal ISettingsColor.OutingLight
        {
            get
            {
                return _OutingLight;
            }
            set
            {
                _OutingLight=value;
            }
        }

        TGradientColorMarginal ISettingsColor.InnerLight
        {
            get
            {
                return _InnerLight;
            }
            set
            {
                _InnerLight=value;
            }
        }

        TGradientColorMarginal ISettingsColor.Shadow
        {
            get
            {
                return _Shadow;
            }
            set
            {
                _Shadow=value;
            }
        }

        /// <summary>
        /// Always null, and the setter ignores its value.
        /// </summary>
        TLines3D ISettingsColor.Lines3D
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Always Color.Transparent.
        /// </summary>
        Color ISettingsColor.Outer
        {
            get
            {
                return Color.Transparent;
            }
            set
            {
            }
        }


        /// <summary>
        /// Returns null, so XmlSerializer gets no schema from this class.
        /// </summary>
        XmlSchema IXmlSerializable.GetSchema()
        {
               return null;
        }

        /// <summary>
        /// Both directions are handed to TxmlSerializator with this object as the target.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            TxmlSerializator.DeSerialize(reader, this);
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            TxmlSerializator.Serialize(writer, this);
        }


        
        /// <summary>
        /// Copied by Assign like the light fields and exposed through ISettingsColor.Shadow.
        /// </summary>
        internal TGradientColorMarginal _Shadow;


        /// <summary>
        /// Loops over an array snapshot because each removal through the OnChanged accessor also
        /// removes from OnChangedListeners, and changing a List while looping over it throws.
        /// Setting the list to null makes a second Dispose call skip this block.
        /// </summary>
        public virtual void Dispose()
        {
       
            if (this.OnChangedListeners != null)
            {
                foreach (EventHandler item in OnChangedListeners.ToArray())
                {
                   this.OnChanged -= item;
                }
                OnChangedListeners.Clear();
                OnChangedListeners = null;
            }
        }
    }
}
