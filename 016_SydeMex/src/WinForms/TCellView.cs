/*
 * Describes how one kind of exported cell looks: the inherited text format plus background colour,
 * border colour and border width. Clone builds a fresh view and fills it through Assign, which
 * copies the base part first and then the three fields here.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// How one kind of exported cell looks: the text format plus background and border.
    /// </summary>
    public class TCellView : TTextFormat, IDisposable
    {
        private Color _Background;
        private Color _BorderColor;
        private float _BorderWidth;

        /// <summary>
        /// These defaults (white, black, 1) must stay in step with the DefaultValue attributes on
        /// the properties, or designers will treat untouched values as changed.
        /// </summary>
        public TCellView()
        {
            _Background = Color.White;
            _BorderColor = Color.Black;
            _BorderWidth = 1;
        }

        [Description("Cell background color")]
        [DefaultValue(typeof(Color), "White")]
        [NotifyParentProperty(true)]
        public virtual Color Background
        {
            get { return _Background; }
            set { _Background = value; }
        }

        [Description("Cell border color")]
        [DefaultValue(typeof(Color), "Black")]
        [NotifyParentProperty(true)]
        public virtual Color BorderColor
        {
            get { return _BorderColor; }
            set { _BorderColor = value; }
        }

        [Description("Cell border width")]
        [DefaultValue(1f)]
        [NotifyParentProperty(true)]
        public virtual float BorderWidth
        {
            get { return _BorderWidth; }
            set { _BorderWidth = value; }
        }

        public void Dispose()
        {
        }

        /// <summary>
        /// The new view starts with the constructor defaults, and Assign then overwrites them with
        /// this view's values.
        /// </summary>
        internal TCellView Clone()
        {
            TCellView v = new TCellView();
            v.Assign(this);
            return v;
        }

        internal override void Assign(object ASource)
        {
            base.Assign(ASource);
            // The base part is copied from any source, but these fields change only when the
            // source is a TCellView; otherwise they keep their current values.
            TCellView v = ASource as TCellView;
            if (v == null)
                return;
            _Background = v.Background;
            _BorderColor = v.BorderColor;
            _BorderWidth = v.BorderWidth;
        }
    }
}
