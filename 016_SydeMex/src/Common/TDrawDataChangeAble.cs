/*
 * Wraps an ISettings model as a view model for drawing data. Each property reads the model
 * directly. Its setter writes through and raises a property-changed notification only when the new
 * value differs under that property's own equality check. AssignDrawData copies another settings
 * object in through LoadToClone and fires the Changed hook when the two were unequal beforehand.
 * Equals and GetHashCode cover the visual fields, and GetConstrains derives inner padding from
 * radii, decreases and text gap. Dispose runs Close once, which cleans up under a lock and then
 * hands this instance to the callback supplied through IEventCleaner.
 */
namespace SydeMex.Common
{
    using SydeMex.WinForms;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    internal abstract class TDrawDataChangeAble : TViewModel<ISettings>, ISettingsSizing, ISettingsColor, ISettings, ISettingsText, IEventCleaner, IDisposable, IIsDisposable
    {
        /// <summary>
        /// Set once Dispose has finished. Dispose returns early on later calls, and both IsDisposed
        /// properties read it.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// Callback stored through IEventCleaner. Close invokes it with this instance after cleanup
        /// and skips it while it is null.
        /// </summary>
        private Action<object> eventHandlerRemover;
        public Dictionary<char, SizeF> _Sizes;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected TDrawDataChangeAble(ISettings ASettings) : base(ASettings)
        {
        }

        /// <summary>
        /// Abstract event handler for setting changes. The generic subclass answers it by calling
        /// Changed.
        /// </summary>
        public abstract void SettingChanged(object sender, EventArgs e);
        /// <summary>
        /// Empty hook here. AssignDrawData and the generic SettingChanged call it, so an override
        /// sees both bulk assignments and forwarded setting events.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void Changed(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies every value from DBU into this instance and reports a change only when the two
        /// were unequal before the copy.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void AssignDrawData(ISettings DBU)
        {
            // Equality must be measured before LoadToClone runs, because afterwards the compared
            // fields match and a real change would never be reported. Equals also demands the same
            // runtime type, so a source of another class always counts as different. A source that
            // differs only in BorderWidth or StringFormat counts as equal, because Equals skips
            // those fields.
            bool differs = !this.Equals(DBU);
            // Each setter does its own compare and notify step. A single assignment can therefore
            // raise several property notifications before the one Changed call below.
            TDrawDataChangeAble.LoadToClone(this, DBU);
            if (differs)
            {
                this.Changed(this, EventArgs.Empty);
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void ResetChanges()
        {
        }

        /// <summary>
        /// Compares field by field and returns false at the first difference. BorderWidth and
        /// StringFormat are not part of the comparison.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            // GetType gives the runtime type of this object. A cell compared with any other class
            // is unequal even when every setting matches.
            if (base.GetType() != obj.GetType())
            {
                return false;
            }
            TDrawDataChangeAble other = (TDrawDataChangeAble)obj;
            // object.Equals treats two nulls as equal and one null as unequal; otherwise it calls
            // the first value's Equals. Struct values such as colors are boxed and compared by
            // value.
            if (!object.Equals(this.Background, other.Background))
            {
                return false;
            }
            if (!object.Equals(this.BorderColor, other.BorderColor))
            {
                return false;
            }
            if (!object.Equals(this.ForeColor, other.ForeColor))
            {
                return false;
            }
            if (!object.Equals(this.Outer, other.Outer))
            {
                return false;
            }
            if (!object.Equals(this.OutingLight, other.OutingLight))
            {
                return false;
            }
            if (!object.Equals(this.Shadow, other.Shadow))
            {
                return false;
            }
            if (!object.Equals(this.InnerLight, other.InnerLight))
            {
                return false;
            }
            if (!object.Equals(this.AllowHyphernation, other.AllowHyphernation))
            {
                return false;
            }
            if (!object.Equals(this.FillType, other.FillType))
            {
                return false;
            }
            if (!object.Equals(this.Font, other.Font))
            {
                return false;
            }
            // Radiuses and Gradient use their types' static Equals helpers, the same checks their
            // setters use.
            if (!TRadiuses.Equals(this.Radiuses, other.Radiuses))
            {
                return false;
            }
            if (!object.Equals(this.Decreases, other.Decreases))
            {
                return false;
            }
            if (!TGradientColor.Equals(this.Gradient, other.Gradient))
            {
                return false;
            }
            if (!object.Equals(this.ImagePosition, other.ImagePosition))
            {
                return false;
            }
            if (!object.Equals(this.ImageStretch, other.ImageStretch))
            {
                return false;
            }
            if (this.AlignLine != other.AlignLine)
            {
                return false;
            }
            if (this.AlignText != other.AlignText)
            {
                return false;
            }
            // Lines3D and TextGap are tested together; either differing makes the whole result
            // false.
            if (!object.Equals(this.Lines3D, other.Lines3D) || !object.Equals(this.TextGap, other.TextGap))
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Calls to this method are compiled only when the DEBUG symbol is defined, so other builds
        /// skip the check entirely.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Diagnostics.Conditional("DEBUG")]
        private void CheckDisposed()
        {
            if (this.IsDisposed)
            {
                throw new Exception("Its Disposed object!");
            }
        }

        /// <summary>
        /// Every field mixed in here is also compared by Equals. Shadow, AlignLine and AlignText
        /// are compared but never hashed, which adds collisions but keeps equal objects from
        /// hashing apart on those fields.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // XOR combination is order independent apart from the rising salt, which
            // separates fields that could hold the same hash. A salt is consumed only when its
            // field is hashed, so a null OutingLight shifts the salts of every later field.
            int hash = 0;
            int salt = 0x10;
            hash ^= TCommon.Hash(this.BorderColor);
            // Decreases is a Padding struct, hashed by its own GetHashCode. It consumes salt 0x10
            // and leaves the counter at 0x11, so ForeColor gets 0x11 and Gradient 0x12.
            hash ^= (salt++) ^ this.Decreases.GetHashCode();
            hash ^= (int)this.FillType;
            // Font is hashed through its parts rather than its own hash code. Its members are read
            // directly, so a null Font throws here.
            Font font = this.Font;
            hash ^= Convert.ToInt32(font.Style);
            // Scaling by 100 before conversion keeps hundredths of a point. For example, 10.5pt
            // contributes 1050, while sizes closer than about 0.01pt can round to the same number.
            hash ^= Convert.ToInt32((float)(font.SizeInPoints * 100f));
            hash ^= font.FontFamily.GetHashCode();
            hash ^= font.Height;
            hash ^= (salt++) ^ TCommon.Hash(this.ForeColor);
            hash ^= (salt++) ^ this.Gradient.GetHashCode();
            // With both lights present, OutingLight takes 0x13 and InnerLight 0x14, Background
            // then takes 0x15 and Outer 0x16. With both absent, Background takes 0x13 and Outer
            // 0x14.
            if (this.OutingLight != null)
            {
                hash ^= (salt++) ^ this.OutingLight.GetHashCode();
            }
            if (this.InnerLight != null)
            {
                hash ^= (salt++) ^ this.InnerLight.GetHashCode();
            }
            hash ^= (int)this.ImagePosition;
            hash ^= (salt++) ^ TCommon.Hash(this.Background);
            // Lines3D is mixed in only when present and, unlike its neighbours, without a salt.
            if (this.Lines3D != null)
            {
                hash ^= this.Lines3D.GetHashCode();
            }
            hash ^= (salt++) ^ TCommon.Hash(this.Outer);
            hash ^= this.Radiuses.GetHashCode();
            // The remaining fields are XORed unsalted. A bool's hash is 1 or 0, so the two flags
            // can cancel each other out.
            hash ^= this.AllowHyphernation.GetHashCode();
            hash ^= this.ImageStretch.GetHashCode();
            return (hash ^ this.TextGap.GetHashCode());
        }

        /// <summary>
        /// The disposed guard makes repeated calls do nothing. The flag is set only after Close
        /// returns, so if Close throws, the object stays undisposed and a later Dispose runs Close
        /// again.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            if (this.disposed)
            {
                return;
            }
            GC.SuppressFinalize(this);
            this.Close();
            this.disposed = true;
        }

        /// <summary>
        /// Runs CleanUp under a lock on this instance, and only when disposing is true. The
        /// parameterless Close always passes true.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void Close(bool disposing)
        {
            lock (this)
            {
                if (disposing)
                {
                    this.CleanUp();
                }
            }
        }

        /// <summary>
        /// Internal read of the flag set by Dispose. The explicit IIsDisposable property returns
        /// the same value.
        /// </summary>
        internal bool IsDisposed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.disposed;
            }
        }

        /// <summary>
        /// Assigns each property through the clone's setters, so only values that differ change and
        /// raise notifications. StringFormat is not copied, so the clone keeps its own. BorderWidth
        /// is copied even though Equals ignores it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal static void LoadToClone(TDrawDataChangeAble clone, ISettings DBR)
        {
            clone.AlignLine = DBR.AlignLine;
            clone.AlignText = DBR.AlignText;
            clone.AllowHyphernation = DBR.AllowHyphernation;
            clone.Background = DBR.Background;
            clone.BorderColor = DBR.BorderColor;
            clone.BorderWidth = DBR.BorderWidth;
            clone.Decreases = DBR.Decreases;
            clone.FillType = DBR.FillType;
            clone.Font = DBR.Font;
            clone.ForeColor = DBR.ForeColor;
            clone.Gradient = DBR.Gradient;
            clone.ImagePosition = DBR.ImagePosition;
            clone.ImageStretch = DBR.ImageStretch;
            clone.InnerLight = DBR.InnerLight;
            clone.Lines3D = DBR.Lines3D;
            clone.Outer = DBR.Outer;
            clone.OutingLight = DBR.OutingLight;
            clone.Radiuses = DBR.Radiuses;
            clone.Shadow = DBR.Shadow;
            clone.TextGap = DBR.TextGap;
        }

        /// <summary>
        /// Every property below follows the same pattern: the getter returns the model value, and
        /// the setter returns early when the new value matches, otherwise it stores the value and
        /// raises a notification named after the property. The match test varies by type: helper
        /// Equals methods for colors, gradients, lines, radii and lights, object.Equals for
        /// Padding, and == for enums, bools, floats and fonts.
        /// </summary>
        public Color Background
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Model.Background;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (TCommon.ColorEquals(base.Model.Background, value))
                {
                    return;
                }
                base.Model.Background = value;
                this.RaisePropertyChanged("Background");
            }
        }

        public Color BorderColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Model.BorderColor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (TCommon.ColorEquals(base.Model.BorderColor, value))
                {
                    return;
                }
                base.Model.BorderColor = value;
                this.RaisePropertyChanged("BorderColor");
            }
        }

        public TFillType FillType
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Model.FillType;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (base.Model.FillType == value)
                {
                    return;
                }
                base.Model.FillType = value;
                this.RaisePropertyChanged("FillType");
            }
        }

        public Color ForeColor
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Model.ForeColor;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (TCommon.ColorEquals(base.Model.ForeColor, value))
                {
                    return;
                }
                base.Model.ForeColor = value;
                this.RaisePropertyChanged("ForeColor");
            }
        }

        public TGradientColor Gradient
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Model.Gradient;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (TGradientColor.Equals(base.Model.Gradient, value))
                {
                    return;
                }
                base.Model.Gradient = value;
                this.RaisePropertyChanged("Gradient");
            }
        }

        public TLines3D Lines3D
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Model.Lines3D;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (TLines3D.Equals(base.Model.Lines3D, value))
                {
                    return;
                }
                base.Model.Lines3D = value;
                this.RaisePropertyChanged("Lines3D");
            }
        }

        public Color Outer
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Model.Outer;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (TCommon.ColorEquals(base.Model.Outer, value))
                {
                    return;
                }
                base.Model.Outer = value;
                this.RaisePropertyChanged("Outer");
            }
        }

        public TGradientColorMarginal OutingLight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Model.OutingLight;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (TGradientColorMarginal.Equals(base.Model.OutingLight, value))
                {
                    return;
                }
                base.Model.OutingLight = value;
                this.RaisePropertyChanged("OutingLight");
            }
        }

        public TGradientColorMarginal InnerLight
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Model.InnerLight;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (TGradientColorMarginal.Equals(base.Model.InnerLight, value))
                {
                    return;
                }
                base.Model.InnerLight = value;
                this.RaisePropertyChanged("InnerLight");
            }
        }

        public TGradientColorMarginal Shadow
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Model.Shadow;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (TGradientColorMarginal.Equals(base.Model.Shadow, value))
                {
                    return;
                }
                base.Model.Shadow = value;
                this.RaisePropertyChanged("Shadow");
            }
        }

        /// <summary>
        /// Padding is a struct; object.Equals boxes both values and compares them by value, so
        /// assigning an equal Padding raises nothing.
        /// </summary>
        public Padding Decreases
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Model.Decreases;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (object.Equals(base.Model.Decreases, value))
                {
                    return;
                }
                base.Model.Decreases = value;
                this.RaisePropertyChanged("Decreases");
            }
        }

        public TRadiuses Radiuses
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Model.Radiuses;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (TRadiuses.Equals(base.Model.Radiuses, value))
                {
                    return;
                }
                base.Model.Radiuses = value;
                this.RaisePropertyChanged("Radiuses");
            }
        }

        /// <summary>
        /// Compared with float ==, so assigning NaN always counts as a change, because NaN never
        /// equals itself.
        /// </summary>
        public float BorderWidth
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Model.BorderWidth;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (base.Model.BorderWidth == value)
                {
                    return;
                }
                base.Model.BorderWidth = value;
                this.RaisePropertyChanged("BorderWidth");
            }
        }

        public TImagePosition ImagePosition
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Model.ImagePosition;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (base.Model.ImagePosition == value)
                {
                    return;
                }
                base.Model.ImagePosition = value;
                this.RaisePropertyChanged("ImagePosition");
            }
        }

        public bool ImageStretch
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Model.ImageStretch;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (base.Model.ImageStretch == value)
                {
                    return;
                }
                base.Model.ImageStretch = value;
                this.RaisePropertyChanged("ImageStretch");
            }
        }

        public StringAlignment AlignLine
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Model.AlignLine;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (base.Model.AlignLine == value)
                {
                    return;
                }
                base.Model.AlignLine = value;
                this.RaisePropertyChanged("AlignLine");
            }
        }

        public StringAlignment AlignText
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Model.AlignText;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (base.Model.AlignText == value)
                {
                    return;
                }
                base.Model.AlignText = value;
                this.RaisePropertyChanged("AlignText");
            }
        }

        public bool AllowHyphernation
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Model.AllowHyphernation;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (base.Model.AllowHyphernation == value)
                {
                    return;
                }
                base.Model.AllowHyphernation = value;
                this.RaisePropertyChanged("AllowHyphernation");
            }
        }

        public Font Font
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Model.Font;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (base.Model.Font == value)
                {
                    return;
                }
                base.Model.Font = value;
                this.RaisePropertyChanged("Font");
            }
        }

        /// <summary>
        /// The object casts force a reference comparison, so a distinct but otherwise identical
        /// format still raises a notification. StringFormat is neither compared by Equals nor
        /// copied by LoadToClone.
        /// </summary>
        public VM_StringFormat StringFormat
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Model.StringFormat;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if ((object)base.Model.StringFormat == (object)value)
                {
                    return;
                }
                base.Model.StringFormat = value;
                this.RaisePropertyChanged("StringFormat");
            }
        }

        public Padding TextGap
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return base.Model.TextGap;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                if (object.Equals(base.Model.TextGap, value))
                {
                    return;
                }
                base.Model.TextGap = value;
                this.RaisePropertyChanged("TextGap");
            }
        }

        /// <summary>
        /// Each side of the result adds the text gap, that side's decrease and one third of the
        /// larger of the two corner radii touching that side. For example, TextGap.Left 2,
        /// Decreases.Left 3, LeftTop 9 and LeftBottom 6 give Left = 2 + 3 + 9/3 = 8. Integer
        /// division means radii below 3 add nothing.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Padding GetConstrains()
        {
            TRadiuses radiuses = this.Radiuses;
            Padding decreases = this.Decreases;
            // Padding is a struct, so textGap is a local copy; the additions below never change
            // the model's TextGap.
            Padding textGap = this.TextGap;
            int leftTop = radiuses.LeftTop;
            int rightTop = radiuses.RightTop;
            int leftBottom = radiuses.LeftBottom;
            int rightBottom = radiuses.RightBottom;
            textGap.Left += decreases.Left + (Math.Max(leftTop, leftBottom) / 3);
            textGap.Top += decreases.Top + (Math.Max(leftTop, rightTop) / 3);
            textGap.Right += decreases.Right + (Math.Max(rightBottom, rightTop) / 3);
            textGap.Bottom += decreases.Bottom + (Math.Max(rightBottom, leftBottom) / 3);
            return textGap;
        }

        /// <summary>
        /// Explicit interface view of the same disposed flag.
        /// </summary>
        bool IIsDisposable.IsDisposed
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.disposed;
            }
        }

        /// <summary>
        /// Forwards to the public Dispose, so both routes share its repeat guard.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void IDisposable.Dispose()
        {
            this.Dispose();
        }

        /// <summary>
        /// Cleanup under the lock runs first. Only then is the remover callback, if one was set,
        /// handed this instance.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected virtual void Close()
        {
            this.Close(true);
            if (this.eventHandlerRemover != null)
            {
                this.eventHandlerRemover(this);
            }
        }

        /// <summary>
        /// Plain storage for the callback Close invokes. Assigning null makes Close skip it.
        /// </summary>
        Action<object> IEventCleaner.EventHandlerRemover
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                return this.eventHandlerRemover;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set
            {
                this.eventHandlerRemover = value;
            }
        }
        private Color transparentColor = Color.Transparent;
    }
}
