/*
 * Holds the look of a grid: one background brush and border colour for the whole grid, plus
 * background, border, font colour, font size, bold and italic for level cells and for member
 * cells. Each property only stores and returns its backing field, with no checks or side effects.
 * The attributes tell the ASP.NET designer and markup parser how to describe, convert and persist
 * each value. The constructor fills in the brushes and the non-zero defaults, so a new instance
 * starts out with the values its DefaultValue attributes declare.
 */
using System.Drawing;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SydeMex.CyriTia.Web
{
    public abstract class InternalGridSettings
    {
        /// <summary>
        /// Backing field for StyleOnly; like every bool field here it starts false until assigned.
        /// </summary>
        bool styleOnly;

        /// <summary>
        /// Because this is internal, only code in the same assembly can read or change the flag.
        /// Nothing in this class reads it.
        /// </summary>
        internal bool StyleOnly
        {
            get { return styleOnly; }
            set { styleOnly = value; }
        }

        /// <summary>
        /// The three RiaBrush fields get instances from the constructor. The colour fields are
        /// never set there, so they start as default(Color) until a setter or the markup parser
        /// assigns them.
        /// </summary>
        RiaBrush fBackground;
        System.Drawing.Color fBorderBrush;
        RiaBrush fLevelCellBackground;
        System.Drawing.Color fLevelCellBorderBrush;
        System.Drawing.Color fLevelCellForeground;
        double fLevelCellFontSize;
        bool fLevelCellFontBold;
        bool fLevelCellFontItalic;
        RiaBrush fMemberCellBackground;
        System.Drawing.Color fMemberCellBorderBrush;
        System.Drawing.Color fMemberCellForeground;
        double fMemberCellFontSize;
        bool fMemberCellFontBold;
        bool fMemberCellFontItalic;

        /// <summary>
        /// InnerProperty persistence writes the brush as a nested element inside the control's
        /// markup rather than as an attribute. NotifyParentProperty tells the designer that the
        /// owning control changes when this value changes.
        /// </summary>
        [Description("Defines the background of the OLAP sice grid.")]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RiaBrush Background
        {
            get 
            {
                return fBackground;
            }
            // Accepts null without a check. A null brush then reaches whatever code reads
            // Background.
            set
            {
                fBackground = value;
            }
        }

        /// <summary>
        /// WebColorConverter turns the colour to and from HTML colour text in markup and the
        /// property grid. The designer compares against DefaultValue to decide whether to write the
        /// attribute at all.
        /// </summary>
        [DefaultValue(typeof(System.Drawing.Color), "")]
        [Description("Defines the border color of the OLAP sice grid.")]
        [TypeConverter(typeof(WebColorConverter))]
        [NotifyParentProperty(true)]
        public System.Drawing.Color BorderBrush
        {
            get
            {
                return fBorderBrush;
            }
            set
            {
                fBorderBrush = value;
            }
        }


        /// <summary>
        /// Persisted the same way as Background. The constructor creates its own RiaBrush, separate
        /// from the other two.
        /// </summary>
        [Description("Defines the background of level cells.")]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RiaBrush LevelCellBackground
        {
            get
            {
                return fLevelCellBackground;
            }
            set
            {
                fLevelCellBackground = value;
            }
        }

        [DefaultValue(typeof(System.Drawing.Color), "")]
        [Description("Defines the border color of level cells.")]
        [TypeConverter(typeof(WebColorConverter))]
        [NotifyParentProperty(true)]
        public System.Drawing.Color LevelCellBorderBrush
        {
            get
            {
                return fLevelCellBorderBrush;
            }
            set
            {
                fLevelCellBorderBrush = value;
            }
        }

        [DefaultValue(typeof(System.Drawing.Color), "")]
        [Description("Defines the font color of level cells.")]
        [TypeConverter(typeof(WebColorConverter))]
        [NotifyParentProperty(true)]
        public System.Drawing.Color LevelCellForeground
        {
            get
            {
                return fLevelCellForeground;
            }
            set
            {
                fLevelCellForeground = value;
            }
        }

        /// <summary>
        /// This default must match the value the constructor sets. If the two differ, the designer
        /// may leave out a value that is not actually the runtime default.
        /// </summary>
        [DefaultValue(11.0)]
        [Description("Defines the font size of level cells.")]
        [NotifyParentProperty(true)]
        public double LevelCellFontSize
        {
            get
            {
                return fLevelCellFontSize;
            }
            // No range check is made, so zero or negative sizes are stored as given.
            set
            {
                fLevelCellFontSize = value;
            }
        }

        /// <summary>
        /// True here matches the constructor's LevelCellFontBold = true. Level cells therefore
        /// start bold and member cells do not.
        /// </summary>
        [DefaultValue(true)]
        [Description("Defines whether the font of level cells is bold.")]
        [NotifyParentProperty(true)]
        public bool LevelCellFontBold
        {
            get
            {
                return fLevelCellFontBold;
            }
            set
            {
                fLevelCellFontBold = value;
            }
        }

        /// <summary>
        /// False matches the field's initial value, which is why the constructor does not set it.
        /// </summary>
        [DefaultValue(false)]
        [Description("Defines whether the font of level cells is italic.")]
        [NotifyParentProperty(true)]
        public bool LevelCellFontItalic
        {
            get
            {
                return fLevelCellFontItalic;
            }
            set
            {
                fLevelCellFontItalic = value;
            }
        }


        /// <summary>
        /// Persisted as a nested element, like the other two brush properties.
        /// </summary>
        [Description("Defines the background of member cells.")]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public RiaBrush MemberCellBackground
        {
            get
            {
                return fMemberCellBackground;
            }
            set
            {
                fMemberCellBackground = value;
            }
        }

        [DefaultValue(typeof(System.Drawing.Color), "")]
        [Description("Defines the border color of member cells.")]
        [TypeConverter(typeof(WebColorConverter))]
        [NotifyParentProperty(true)]
        public System.Drawing.Color MemberCellBorderBrush
        {
            get
            {
                return fMemberCellBorderBrush;
            }
            set
            {
                fMemberCellBorderBrush = value;
            }
        }

        [DefaultValue(typeof(System.Drawing.Color), "")]
        [Description("Defines the font color of member cells.")]
        [TypeConverter(typeof(WebColorConverter))]
        [NotifyParentProperty(true)]
        public System.Drawing.Color MemberCellForeground
        {
            get
            {
                return fMemberCellForeground;
            }
            set
            {
                fMemberCellForeground = value;
            }
        }

        /// <summary>
        /// The same 11.0 that the constructor assigns, kept equal to the level-cell size.
        /// </summary>
        [DefaultValue(11.0)]
        [Description("Defines the font size of member cells.")]
        [NotifyParentProperty(true)]
        public double MemberCellFontSize
        {
            get
            {
                return fMemberCellFontSize;
            }
            set
            {
                fMemberCellFontSize = value;
            }
        }

        /// <summary>
        /// False here matches the field's initial value. This differs from LevelCellFontBold, whose
        /// default is true.
        /// </summary>
        [DefaultValue(false)]
        [Description("Defines whether the font of member cells is bold.")]
        [NotifyParentProperty(true)]
        public bool MemberCellFontBold
        {
            get
            {
                return fMemberCellFontBold;
            }
            set
            {
                fMemberCellFontBold = value;
            }
        }

        [DefaultValue(false)]
        [Description("Defines whether the font of member cells is italic.")]
        [NotifyParentProperty(true)]
        public bool MemberCellFontItalic
        {
            get
            {
                return fMemberCellFontItalic;
            }
            set
            {
                fMemberCellFontItalic = value;
            }
        }

        /// <summary>
        /// Derived classes run this first, so every setting has a value before their own
        /// constructors run.
        /// </summary>
        public InternalGridSettings()
        {
            // Each brush is a fresh instance, so the three backgrounds can be changed separately
            // and the getters return non-null until someone assigns null.
            Background = new RiaBrush();
            LevelCellBackground = new RiaBrush();
            // Only the non-zero and true defaults are assigned here. False flags and colours keep
            // the initial values of their fields.
            LevelCellFontSize = 11.0;
            LevelCellFontBold = true;
            MemberCellBackground = new RiaBrush();
            MemberCellFontSize = 11.0;
        }
    }
}
