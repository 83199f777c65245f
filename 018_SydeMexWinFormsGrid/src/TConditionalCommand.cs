/*
 * Holds one conditional-formatting rule for the grid: which cell property it changes, the color
 * gradient it uses, the kind of activity and a Part value, plus the action-maker object built from
 * these. A standard command builds its action maker by reflection from ActivityKind.TypeCreator
 * with the arguments (option, FormatKind, Part). A user command wraps a TActionMakerReal and
 * forwards its option-conversion events to the subscribers of OnEventConvertTo. Setting
 * FormatKind, ActivityKind or Gradient rebuilds the action maker from the current values of the
 * other two and Part. The command can be compared with another by its standard settings, and it is
 * serialized through TxmlSerializator.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid {
    public class TConditionalCommand : IXmlSerializable {
        private TFormatType _FormatKind;
        private TGradientColor _Gradient;
        private TActivityType _ActivityKind;
        /// <summary>
        /// Menu item that owns this command; excluded from XML and cleared by Dispose.
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem _ParentMenu;
        /// <summary>
        /// Numeric setting passed to the action maker; the parameterless constructor starts it at
        /// -1.
        /// </summary>
        private double _Part;
        private string _Text;
        private Image _Image;
        private TActionMaker<Color> _ActionMaker;
        /// <summary>
        /// Set only by the user-command constructor; every setter that rebuilds the action maker
        /// clears it.
        /// </summary>
        private TActionMakerReal _ActionReal;
        private TOIOption<Color> _Option;
        private TOIOptionValue _OptionReal;
        [XmlIgnore]
        public System.Windows.Forms.ToolStripMenuItem ParentMenu {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ParentMenu; }
        }
        public TFormatType FormatKind {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Lazily takes the format kind from the action maker when the field was cleared,
                // so a command whose field is null still reports the maker's kind.
                if (_FormatKind == null && ActionMaker != null && ActionMaker.FormatKind != null)
                    _FormatKind = ActionMaker.FormatKind;
                return _FormatKind;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (value == null)
                    return;
                _FormatKind = value;
                // Builds a fresh option from the current gradient colors, so the new maker never
                // shares the previous option object.
                _Option = new TOIOptionValueSmoolth(this.Gradient.Data);
                object[] args = new object[] { _Option, FormatKind, Part };
                // If TypeCreator is not a TActionMaker<Color>, the "as" cast leaves ActionMaker
                // null.
                _ActionMaker = Activator.CreateInstance(ActivityKind.TypeCreator, args) as TActionMaker<Color>;
                // The reflection-built maker replaces any user maker, so a user command that is
                // reconfigured here stops using TActionMakerReal.
                _ActionReal = null;
            }
        }
        public double Part {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Part; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                // Only stores the value; the existing action maker keeps the Part it was built
                // with until FormatKind, ActivityKind or Gradient is set again.
                _Part = value;
            }
        }
        public Image Image {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Image; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Image = value; }
        }
        public TActivityType ActivityKind {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                if (_ActivityKind == null && ActionMaker != null && ActionMaker.ActivityKind != null)
                    _ActivityKind = ActionMaker.ActivityKind;
                return _ActivityKind;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (value == null)
                    return;
                _ActivityKind = value;
                _Option = new TOIOptionValueSmoolth(this.Gradient.Data);
                object[] args = new object[] { _Option, FormatKind, Part };
                _ActionMaker = Activator.CreateInstance(ActivityKind.TypeCreator, args) as TActionMaker<Color>;
                _ActionReal = null;
            }
        }
        public TGradientColor Gradient {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                // Rebuilds a gradient from the action maker's option colors when the field is
                // null, with an empty name.
                if (_Gradient == null && ActionMaker != null && ActionMaker.Options != null && ActionMaker.Options.Data != null)
                    _Gradient = new TGradientColor(string.Empty, ActionMaker.Options.Data);
                return _Gradient;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set {
                if (value == null)
                    return;
                _Gradient = value;
                _Option = new TOIOptionValueSmoolth(_Gradient.Data);
                object[] args = new object[] { _Option, FormatKind, Part };
                _ActionMaker = Activator.CreateInstance(ActivityKind.TypeCreator, args) as TActionMaker<Color>;
                _ActionReal = null;
            }
        }
        internal TActionMaker<Color> ActionMaker {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ActionMaker; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _ActionMaker = value; }
        }
        /// <summary>
        /// True when no OnEventConvertTo handler is attached; a user command created with a
        /// non-null handler reports false.
        /// </summary>
        internal bool ItsStandard { [MethodImpl(MethodImplOptions.NoInlining)]
        get { return ct == null; } }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TConditionalCommand() {
            _FormatKind = TFormatType.BackColor;
            _ActivityKind = TActivityType.Gradient;
            _Gradient = new TGradientColor(string.Empty, new Color[] { Color.Transparent });
            _Part = -1;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TConditionalCommand(System.Windows.Forms.ToolStripMenuItem AMenu, TFormatType AFormatKind, TEventConvertTo AEventConvertTo)
          : this() {
            _ParentMenu = AMenu;
            _FormatKind = AFormatKind;
            _ActivityKind = TActivityType.Gradient;
            // Subscribes the caller's converter; the handler then receives every conversion
            // request raised by _OptionReal.
            this.ct += AEventConvertTo;
            _OptionReal = new TOIOptionValue();
            _OptionReal.OnEventConvertOption += new TEventConvertOption(OptionReal_OnEventConvertOption);
            // Part is still the -1 set by this(), so the real maker is built with Part -1.
            _ActionReal = new TActionMakerReal(_OptionReal, AFormatKind, Part);
            _ActionMaker = _ActionReal;
            // Takes the gradient from the real maker's option data rather than keeping the
            // transparent default.
            _Gradient = new TGradientColor("", _ActionReal.Options.Data);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void OptionReal_OnEventConvertOption(object sender, TEventConvertOptionArgs e) {
            ct.Invoke(this, e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TConditionalCommand(System.Windows.Forms.ToolStripMenuItem AMenu, TFormatType AFormatKind, TActivityType AActivityKind, TGradientColor AGradient, double APart)
          : this() {
            _ParentMenu = AMenu;
            _Gradient = AGradient;
            _ActivityKind = AActivityKind;
            _FormatKind = AFormatKind;
            _Part = APart;
            _Option = new TOIOptionValueSmoolth(AGradient.Data);
            object[] args = new object[] { _Option, AFormatKind, APart };
            _ActionMaker = Activator.CreateInstance(AActivityKind.TypeCreator, args) as TActionMaker<Color>;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TConditionalCommand CreateStandardCommand(System.Windows.Forms.ToolStripMenuItem AMenu, TFormatType AFormatKind, TActivityType AActivityKind, TGradientColor AGradient, double APart) {
            return new TConditionalCommand(AMenu, AFormatKind, AActivityKind, AGradient, APart);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TConditionalCommand CreateUserCommand(System.Windows.Forms.ToolStripMenuItem AMenu, TFormatType AFormatKind, TEventConvertTo AEventConvertTo) {
            return new TConditionalCommand(AMenu, AFormatKind, AEventConvertTo);
        }
        public string Text {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Text; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Text = value; }
        }
        private TEventConvertTo ct;
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal virtual void EventConvertTo(TEventConvertToArgs e) {
            // The null check lets standard commands, which have no handler, call this without
            // effect.
            if (ct != null)
                ct(this, e);
        }
        internal event TEventConvertTo OnEventConvertTo {
            // Synchronized locks on the instance, so handlers added or removed from different
            // threads do not overwrite each other.
            [MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
            add { ct += value; }
            [MethodImpl(MethodImplOptions.Synchronized | MethodImplOptions.NoInlining)]
            remove { ct -= value; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        XmlSchema IXmlSerializable.GetSchema() {
            // Returning null is the IXmlSerializable convention; the schema is not described.
            return null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IXmlSerializable.ReadXml(XmlReader reader) {
            TxmlSerializator.DeSerialize(reader, this);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IXmlSerializable.WriteXml(XmlWriter writer) {
            TxmlSerializator.Serialize(writer, this);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool EqualsStandard(TConditionalCommand c1, TConditionalCommand c2) {
            // Two nulls compare as not equal, as does a null on either side.
            if (c1 == null || c2 == null)
                return false;
            return c1.EqualsStandard(c2);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool EqualsStandard(TConditionalCommand command) {
            // A command whose ActivityKind is null, both in the field and in its action maker,
            // matches nothing, not even itself.
            if (this.ActivityKind == null)
                return false;
            if (!this.ActivityKind.Equals(command.ActivityKind))
                return false;
            if (!this.FormatKind.Equals(command.FormatKind))
                return false;
            // Part is compared exactly, so 0.5 and 0.50000001 count as different commands.
            if (_Part != command._Part)
                return false;
            if (!this.Gradient.Equals(command.Gradient))
                return false;
            return true;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Dispose() {
            if (_FormatKind != null)
                _FormatKind = null;
            if (_ActivityKind != null)
                _ActivityKind = null;
            if (_Gradient != null)
                _Gradient = null;
            if (_ParentMenu != null)
                _ParentMenu = null;
            if (_FormatKind != null)
                _FormatKind = null;
            if (_ActivityKind != null)
                _ActivityKind = null;
            if (ct != null)
                ct = null;
            if (_OptionReal != null) {
                _OptionReal.OnEventConvertOption -= new TEventConvertOption(OptionReal_OnEventConvertOption);
                _OptionReal = null;
            }
            // The shared option created for the action maker is disposed here, so the action maker
            // should not be used after Dispose.
            if (_Option != null)
                _Option.Dispose();
        }
    }
}
