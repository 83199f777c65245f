/*
 * Wraps a StringFormat held as the base's Model and exposes four of its layout properties. Each
 * setter checks the current value, writes through to the wrapped StringFormat and then raises a
 * notification under the property's own name.
 */
using System.Drawing;
using SydeMex.WinForms;

namespace SydeMex.Common
{
    /// <summary>
    /// View model of the text layout (StringFormat) of a cell's settings; setters raise
    /// notifications only when the value actually changes.
    /// </summary>
    public class VM_StringFormat : TViewModel<StringFormat>
    {
        public VM_StringFormat(StringFormat AStringFormat)
            : base(AStringFormat)
        {
        }

        public StringAlignment Alignment
        {
            get { return Model.Alignment; }
            set
            {
                // The comparison reads the wrapped object through the getter, so a change made to
                // that object directly counts as the current value.
                if (Alignment == value) return;
                Model.Alignment = value;
                RaisePropertyChanged("Alignment");
            }
        }

        public StringAlignment LineAlignment
        {
            get { return Model.LineAlignment; }
            set
            {
                if (LineAlignment == value) return;
                Model.LineAlignment = value;
                RaisePropertyChanged("LineAlignment");
            }
        }

        public StringFormatFlags FormatFlags
        {
            get { return Model.FormatFlags; }
            set
            {
                // The flags are compared as a whole: the same combination raises nothing, and any
                // differing bit raises FormatFlags.
                if (FormatFlags == value) return;
                Model.FormatFlags = value;
                RaisePropertyChanged("FormatFlags");
            }
        }

        public StringTrimming Trimming
        {
            get { return Model.Trimming; }
            set
            {
                if (Trimming == value) return;
                Model.Trimming = value;
                RaisePropertyChanged("Trimming");
            }
        }
    }
}
