/*
 * Holds one conditional formatting command for the grid: its format kind, activity kind, gradient
 * colours, part and menu text, plus the colour action maker built from them. There are two kinds
 * of command. A standard command creates its maker by reflection from ActivityKind.TypeCreator,
 * using a TOIOptionValueSmoolth built from the gradient data. A user command wraps a
 * TOIOptionValue whose conversion event is forwarded to a subscribed TEventConvertTo handler, and
 * that handler makes ItsStandard false. The FormatKind, ActivityKind and Gradient getters fall
 * back to values read from the maker, and setting any of them rebuilds the maker.
 */
using System;
using System.Windows.Forms;
using SydeMex.Common;
using System.Drawing;
using System.Xml.Serialization;
using System.Xml;
using System.Xml.Schema;
using System.Diagnostics;
using System.ComponentModel.Design.Serialization;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using SydeMex.WinForms.Grid;

namespace SydeMex.WinForms.Grid {
    public class TConditionalCommand : IXmlSerializable
    {
        private TFormatType FTFormatKind;
        private TGradientColor _Gradient;
        private TActivityType FTActivityKind;
        private ToolStripMenuItem FTParentMenu;
        private double FTPart;
        private string FTText;
        private Image FTImage;
        /// <summary>
        /// The current colour maker; replaced whenever FormatKind, ActivityKind or Gradient is set.
        /// </summary>
        private TActionMaker<Color> FTActionMaker;
        /// <summary>
        /// Set only by the user-command constructor; every one of the three setters clears it to
        /// null.
        /// </summary>
        private TActionMakerReal FTActionMakerST;
        private TOIOption<Color> Ftoption;
        /// <summary>
        /// Option object of a user command, whose conversion event is routed to this command;
        /// Dispose unsubscribes from it.
        /// </summary>
        private TOIOptionValue lPointerToCommandOption;
        /// <summary>
        /// Backing delegate for OnEventConvertTo; ItsStandard reads it, so a null value means a
        /// standard command.
        /// </summary>
        private TEventConvertTo StoredConvertToEvent;

        [XmlIgnore()]
        public ToolStripMenuItem ParentMenu
        {
            get
            {
                return FTParentMenu;
            }
        }

        public TFormatType FormatKind
        {
            get
            {
                // If no format kind was stored, it is read from the action maker and cached; it
                // stays null when neither the field nor the maker has one.
                if (FTFormatKind == null)
                    if (ActionMaker != null)
                        if (ActionMaker.FormatKind != null)
                            FTFormatKind = ActionMaker.FormatKind;

                return FTFormatKind;
            }
            set
            {
                // A null value is ignored, so the existing action maker is kept unchanged.
                if (value==null)
                    return;
                    
                FTFormatKind = value;
                // The option is rebuilt from the current gradient colours, so the new maker uses
                // them and the format kind just assigned.
                Ftoption = new TOIOptionValueSmoolth(Gradient.Data);

                object[] args = { Ftoption, FormatKind, Part };

                // TypeCreator must have a constructor taking (option, format kind, part); the as
                // cast leaves ActionMaker null if the created object is not a TActionMaker<Color>.
                FTActionMaker = Activator.CreateInstance(this.ActivityKind.TypeCreator,
                    args) as TActionMaker<Color>;

                // After this the command no longer holds a user maker, even if it was created
                // through CreateUserCommand.
                FTActionMakerST = null;
            }
        }

        public double Part
        {
            get
            {
                return FTPart;
            }
            set
            {
                FTPart = value;
            }
        }

        public Image Image
        {
            get
            {
                return FTImage;
            }
            set
            {
                FTImage = value;
            }
        }

        public TActivityType ActivityKind
        {
            get
            {
                // Same lazy fallback as FormatKind: the activity kind is read from the maker only
                // while the field is null.
                if (FTActivityKind == null)
                    if (ActionMaker != null)
                        if (ActionMaker.ActivityKind != null)
                            FTActivityKind = ActionMaker.ActivityKind;
                
                return FTActivityKind;
            }
            set
            {
                if (value == null)
                    return;
                
                FTActivityKind = value;
                // Rebuilds the maker with the same arguments as the FormatKind setter; only the
                // activity type that supplies TypeCreator changes.
                Ftoption = new TOIOptionValueSmoolth(Gradient.Data);

                object[] args = { Ftoption, FormatKind, Part };

                FTActionMaker = Activator.CreateInstance(this.ActivityKind.TypeCreator, 
                    args) as TActionMaker<Color>;

                FTActionMakerST = null;
            }
        }

        public TGradientColor Gradient
        {
            get
            {
                // The fallback gradient gets an empty name and takes its colours straight from the
                // maker's option data.
                if (_Gradient ==null)
                    if (ActionMaker!=null)
                        if (ActionMaker.Options!=null)
                            if (ActionMaker.Options.Data!=null)
                                _Gradient = new TGradientColor(string.Empty, ActionMaker.Options.Data);
                            
                return _Gradient;
            }
            set
            {
                if (value == null)
                    return;
                
                _Gradient = value;
                // Uses the new gradient's data, then creates the maker from the current
                // ActivityKind.TypeCreator.
                Ftoption = new TOIOptionValueSmoolth(_Gradient.Data);

                object[] args = { Ftoption, FormatKind, Part };

                FTActionMaker = Activator.CreateInstance(this.ActivityKind.TypeCreator, 
                    args) as TActionMaker<Color>;

                FTActionMakerST = null;
            }
        }

        internal TActionMaker<Color> ActionMaker
        {
            get
            {
                return FTActionMaker;
            }
            set
            {
                FTActionMaker = value;
            }
        }

        internal bool ItsStandard
        {
            get
            {
                return StoredConvertToEvent == null;
            }
        }

        /// <summary>
        /// Defaults are background colour, gradient activity, one transparent colour and part -1;
        /// no action maker is created here, so ActionMaker stays null until a setter or another
        /// constructor builds one.
        /// </summary>
        public TConditionalCommand()
        {
            FTFormatKind = TFormatType.BackColor;
            FTActivityKind = TActivityType.Gradient;
            _Gradient = new TGradientColor(string.Empty, new Color[] { Color.Transparent }); 
            FTPart = -1;
        }

        /// <summary>
        /// A user command: the defaults from this() apply first, so the TActionMakerReal gets Part
        /// = -1.
        /// </summary>
        public TConditionalCommand(ToolStripMenuItem AMenu, TFormatType AFormatKind, TEventConvertTo AEventConvertTo) : this()
        {
            FTParentMenu = AMenu;
            FTFormatKind = AFormatKind;
            FTActivityKind = TActivityType.Gradient;

            OnEventConvertTo += AEventConvertTo;

            // Colour conversion is routed from this option to the handler subscribed just above.
            lPointerToCommandOption = new TOIOptionValue();
            lPointerToCommandOption.OnEventConvertOption += this.lPointerToCommandOption_OnEventConvertOption;

            FTActionMakerST = new TActionMakerReal(lPointerToCommandOption, AFormatKind, Part);
            FTActionMaker = FTActionMakerST;

            // Gradient shows the real maker's own colour data, not the transparent default.
            _Gradient = new TGradientColor("", FTActionMakerST.Options.Data);            
        }

        /// <summary>
        /// Forwards the option's conversion request to the stored handler, with this command as
        /// sender.
        /// </summary>
        private void lPointerToCommandOption_OnEventConvertOption
            (object Sender, TEventConvertOptionArgs e)
        {
             StoredConvertToEvent.Invoke(this, e);
        }

        /// <summary>
        /// A standard command: all kinds, the gradient and the part come from the caller, and the
        /// maker is built from them by reflection.
        /// </summary>
        public TConditionalCommand(ToolStripMenuItem AMenu, TFormatType AFormatKind, TActivityType AActivityKind, 
            TGradientColor AGradient, double APart) : this()
        {
            FTParentMenu = AMenu;
            _Gradient = AGradient;
            FTActivityKind = AActivityKind;
            FTFormatKind = AFormatKind;
            FTPart = APart;           
            
            // AGradient must be non-null, because its Data is read here.
            Ftoption = new TOIOptionValueSmoolth(AGradient.Data);

            object[] args = { Ftoption, AFormatKind, APart };
            
            FTActionMaker = Activator.CreateInstance(AActivityKind.TypeCreator, 
                args) as TActionMaker<Color>;
        }

        public static TConditionalCommand CreateStandardCommand(ToolStripMenuItem AMenu, 
            TFormatType AFormatKind, TActivityType AActivityKind, 
            TGradientColor AGradient, double APart)
        {
            return new TConditionalCommand(AMenu, AFormatKind, AActivityKind, AGradient, APart);
        }

        public static TConditionalCommand CreateUserCommand(ToolStripMenuItem AMenu, 
            TFormatType AFormatKind, TEventConvertTo AEventConvertTo)
        {
            return new TConditionalCommand(AMenu, AFormatKind, AEventConvertTo);
        }

        public string Text
        {
            get
            {
                return FTText;
            }
            set
            {
                FTText = value;
            }
        }

        /// <summary>
        /// Raised only when a handler is subscribed; a standard command does nothing here.
        /// </summary>
        internal virtual void EventConvertTo(TEventConvertToArgs e)
        {
            if (StoredConvertToEvent != null)
                StoredConvertToEvent(this, e);
        }

        /// <summary>
        /// Custom accessors store handlers in StoredConvertToEvent, so ItsStandard and Dispose can
        /// see them.
        /// </summary>
        internal event TEventConvertTo OnEventConvertTo
        {
            add
            {
                StoredConvertToEvent += value;
            }
            remove
            {
                StoredConvertToEvent -= value;
            }
        }

        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Fills this existing instance from the reader instead of returning a new object.
        /// </summary>
        void IXmlSerializable.ReadXml(System.Xml.XmlReader reader)
        {
            TxmlSerializator.DeSerialize<TConditionalCommand>(reader, this);
        }

        void IXmlSerializable.WriteXml(System.Xml.XmlWriter writer)
        {
            TxmlSerializator.Serialize(writer, this);
        }

        /// <summary>
        /// Returns false if either side is null, including when both are null.
        /// </summary>
        internal static bool EqualsStandard(TConditionalCommand c1, TConditionalCommand c2)
        {
            if (c1 == null || c2 == null)
                return false;

            return c1.EqualsStandard(c2);
        }

        /// <summary>
        /// Checks run in order and stop at the first mismatch. The getters are used, so their lazy
        /// fallbacks apply. The argument must be non-null; only the static overload guards against
        /// null.
        /// </summary>
        internal bool EqualsStandard(TConditionalCommand command) 
        {
            if (this.ActivityKind == null)
                return false;

            if (!this.ActivityKind.Equals(command.ActivityKind))
                return false;

            if (!this.FormatKind.Equals(command.FormatKind))
                return false;

            // The two parts are compared as exact doubles, so 0.5 and 0.5000001 differ.
            if (this.FTPart != command.FTPart)
                return false;

            if (!this.Gradient.Equals(command.Gradient))
                return false;
            
            if (this.Text != command.Text)
                return false;
            
            return true;
        }

        /// <summary>
        /// Drops the references and the handler links, and disposes the smoothed option;
        /// FTActionMaker keeps its reference.
        /// </summary>
        internal void Dispose()
        {
            FTFormatKind = null;
            FTActivityKind = null;            
            _Gradient = null;
            FTParentMenu = null;
            FTFormatKind = null;
            FTActivityKind = null;
            StoredConvertToEvent = null;

            if (lPointerToCommandOption != null)
               lPointerToCommandOption.OnEventConvertOption -= this.lPointerToCommandOption_OnEventConvertOption;

            lPointerToCommandOption = null;

            if (Ftoption != null)
                Ftoption.Dispose();
        }
    }
}
