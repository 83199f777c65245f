/*
 * Builds the option registries and event arguments used when a grid cell is formatted by a
 * conditional action. TFormatType and TActivityType each fill a fixed dictionary of shared
 * instances in their static constructors, and their static properties hand back those same
 * instances, which the draw arguments then compare with ==. TEventDrawCellFormatArgs copies the
 * action's statistics and rectangles when it is built. It then lets a handler run the default
 * activity, background and text painting in a set order, for either an on-screen span cell or an
 * exported cell. The TOIOption classes map a value's relative part to a color or an image. They
 * first ask any OnEventConvertOption handlers through TEventConvertOptionArgs, and fall back to
 * their own data.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Runtime.CompilerServices;
using System.Resources;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
    // Тип формата
    public class TFormatType
    {
        // Тип за закрито
        internal enum TKey {fkBackColor, fkChartBar}
        // Закрита променлива
        private TKey _Key;
        // Алтернативното име на опцията
        private string _About;
        // Тип, който създава тази опция
        private Type _TypeCreator;

        // Закрито
        internal TKey Key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Key; }
        }

        // Закрита променлива
        private static Dictionary<TKey, TFormatType> _Dict;

        // Закрито
        internal static Dictionary<TKey, TFormatType> Dict
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Dict; }
        }

        /// <exclude/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static TFormatType()
        {
            // The dictionary must exist before the Add calls below. Each key may be added only
            // once, because Dictionary.Add throws on a duplicate key.
            _Dict = new Dictionary<TKey, TFormatType>();
            // Each entry pairs a display text read through RadarUtils.GetResStr with its key and
            // the action type that ActionCreator later reports for it.
            Add(RadarUtils.GetResStr("MF_BackColor"), TKey.fkBackColor, typeof(TOIActionBackColor));
            Add(RadarUtils.GetResStr("MF_ChartBar"), TKey.fkChartBar, typeof(TOIActionBar));
        }

        /// <exclude/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Add(string AName, TKey AKey, Type AType)
        {
            // Builds the shared instance through the private constructor. Instances made here are
            // the only ones the BackColor and ChartBar properties ever return.
            TFormatType Obj = new TFormatType(AName, AKey, AType);
            _Dict.Add(AKey, Obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TFormatType()
        {
            // An instance made through this public constructor holds fkBackColor, an empty text
            // and typeof(object). Its type creator differs from the registered entry's, so it
            // never Equals BackColor, and == never matches it to the shared instance either.
            _About = String.Empty;
            _Key = TKey.fkBackColor;
            _TypeCreator = typeof(object);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private TFormatType(string AName, TKey AKey, Type AType)
            : this()
        {
            _About = AName;
            _Key = AKey;
            _TypeCreator = AType;
        }

        // Цвят на фона
        public static TFormatType BackColor
        {
            // The indexer cannot miss here, because the static constructor registers both keys
            // before any static member is first reached.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Dict[TKey.fkBackColor]; }
        }
        // Гистограма
        public static TFormatType ChartBar
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Dict[TKey.fkChartBar]; }
        }

        // Закрито
        internal Type ActionCreator
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _TypeCreator; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            // Returns the text stored at registration, so the option shows as that text wherever
            // it is turned into a string. An instance from the public constructor shows an empty
            // string.
            return _About;
        }

        /// <exclude/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // The exact runtime type is required, so an instance of a derived class never equals
            // an instance of this class.
            if (obj.GetType() != typeof(TFormatType))
                return false;

            TFormatType Obj = (TFormatType)obj;
            if (_Key != Obj._Key)
                return false;

            if (_About != Obj._About)
                return false;

            // Type objects are compared by reference; for the same runtime type the framework
            // hands out one Type object, so matching creators pass.
            if (!Object.ReferenceEquals(_TypeCreator, Obj._TypeCreator))
                return false;

            return true;
        }

        /// <exclude/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Hashing only the key keeps equal instances at equal hashes, since Equals requires
            // equal keys. Instances that differ only in text or creator share a hash.
            return (int)_Key;
        }
    }

    public class TActivityType
    {
        /// <summary>
        /// Seven activity kinds, each bound to exactly one action maker type in the static
        /// constructor below.
        /// </summary>
        internal enum TKey {
            akGradient, 
            akBelowThan, 
            akMoreThan, 
            akBelowAverage, 
            akMoreAverage, 
            akNearAvarage, 
            akFarAverage
        }

        private readonly TKey _Key;
        // Алтернативното име на опцията
        private string _About;
        // Тип, който създава тази опция
        private readonly Type _TypeCreator;

        // Закрито
        internal TKey Key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Key; }
        }

        // Закрита променлива
        private static Dictionary<TKey, TActivityType> _Dict;

        // Закрито
        internal static Dictionary<TKey, TActivityType> Dict
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Dict; }
        }

        /// <exclude/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        static TActivityType()
        {
            // Filled once, when the type is first used. The order of the Add calls does not affect
            // lookups, but a repeated key would make Dictionary.Add throw and abort type
            // initialization.
            _Dict = new Dictionary<TKey, TActivityType>();
            // akGradient is paired with TActionMakerMoreSmooth. Each of the other six kinds gets
            // its own comparison maker type.
            Add(RadarUtils.GetResStr("MF_Gradient"), TKey.akGradient, typeof(TActionMakerMoreSmooth));
            Add(RadarUtils.GetResStr("MF_BelowThan"), TKey.akBelowThan, typeof(TActionMakerBelowThan));
            Add(RadarUtils.GetResStr("MF_MoreThan"), TKey.akMoreThan, typeof(TActionMakerMoreThan));
            Add(RadarUtils.GetResStr("MF_BelowAverage"), TKey.akBelowAverage, typeof(TActionMakerBelowAver));
            Add(RadarUtils.GetResStr("MF_MoreAverage"), TKey.akMoreAverage, typeof(TActionMakerMoreAver));
            Add(RadarUtils.GetResStr("MF_NearAverage"), TKey.akNearAvarage, typeof(TActionMakerNearAver));
            Add(RadarUtils.GetResStr("MF_FarAverage"), TKey.akFarAverage, typeof(TActionMakerFarAver));
        }

        /// <exclude/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void Add(string AName, TKey AKey, Type ATypeCreator)
        {
            TActivityType Obj = new TActivityType(AName, AKey, ATypeCreator);
            _Dict.Add(AKey, Obj);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TActivityType()
        {
            _About = String.Empty;
            // Defaults mirror TFormatType: akGradient with an empty text and typeof(object). Such
            // an instance never Equals the registered Gradient, because the type creators differ.
            _Key = TKey.akGradient;
            _TypeCreator = typeof(object);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private TActivityType(string AName, TKey AKey, Type AType)
            : this()
        {
            _About = AName;
            _Key = AKey;
            _TypeCreator = AType;
        }


        //градиентная
        public static TActivityType Gradient
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Dict[TKey.akGradient]; }
        }
        public static TActivityType BelowThan
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Dict[TKey.akBelowThan]; }
        }
        public static TActivityType MoreThan
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Dict[TKey.akMoreThan]; }
        }
        public static TActivityType BelowAverage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Dict[TKey.akBelowAverage]; }
        }
        public static TActivityType MoreAverage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Dict[TKey.akMoreAverage]; }
        }
        public static TActivityType NearAvarage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Dict[TKey.akNearAvarage]; }
        }
        public static TActivityType FarAverage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Dict[TKey.akFarAverage]; }
        }

        // Закрито
        internal  Type TypeCreator
        {
            // The type registered for this key in the static constructor, or typeof(object) for an
            // instance from the public constructor.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _TypeCreator; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return _About;
        }

        /// <exclude/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // As in TFormatType, only the exact type qualifies, and all three fields must match.
            if (obj.GetType() != typeof(TActivityType))
                return false;

            TActivityType Obj = (TActivityType)obj;
            if (_Key != Obj._Key)
                return false;

            if (_About != Obj._About)
                return false;

            if (!ReferenceEquals(_TypeCreator, Obj._TypeCreator))
                return false;

            return true;
        }

        /// <exclude/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override int GetHashCode()
        {
            // Key-only hash; this stays consistent with Equals because equal instances always
            // share a key.
            return (int)_Key;
        }
    }

    // Аргументи на събитие OnDrawCellFormat
    public class TEventDrawCellFormatArgs : CellEventArgs
    {
        // Минимална стойност
        private double _Min;
        // Максимална стойност
        private double _Max;
        // Средна стойност
        private double _Aver;
        // Положение и размер на контейнера
        private Rectangle _Rect;
        // Положение и размер на клетката
        private Rectangle _RectCell;
        // Шаблон за режим на дейност
        private TOIActionEmpty _Action;
        // Условна команда
        private TConditionalCommand _Command;
        // Режим на форматиране
        private TFormatType _FormatKind;
        // Вид на активността
        private TActivityType _ActivityKind;
        // Интерфейс към шаблона-клетка
        private TOICell _OICell;
        // Шаблон-излъчвател на събитието
        private TSpanData _Cell;
        // DC за рисуване
        private Graphics _Graphics;
        // Интерфейс за промяна на стойности
        private IOIChangeAble _OIChangeAble;
        // Интерфейс за рисуване
        private IOIDrawAble _OIDrawAble;
        // Делегат за рисуване
        private TDrawSpanDataCell _DrawBack;
        // Делегат за рисуване
        private TDrawSpanDataCell _DrawText;

        /// <summary>
        /// The fields from here down are set only by the export constructor. The on-screen
        /// constructor leaves them at null or default and fills _Cell, _OICell, _DrawBack and
        /// _DrawText instead.
        /// </summary>
        private TCell _cell;
        private string _DrawTstr;
        private Font _DrawTfont;
        private Color _DrawTfore;
        private Rectangle _DrawTrect;
        private StringFormat _DrawTformat;
        private TDrawExportCellBack _DrawExportCellBack;
        private TDrawExportCellText _DrawExportCellText;

        /// <summary>
        /// On-screen form, wrapping a span data cell. The base call reads ACell.Cell, so a null
        /// ACell throws before any field is set.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TEventDrawCellFormatArgs(TSpanData ACell,
            TOIActionEmpty Action, 
            Graphics AGraphics, 
            TDrawSpanDataCell ADrawBack,
            TDrawSpanDataCell ADrawText)
            : base(ACell.Cell)
        {
            _Cell = ACell;
            _OICell = ACell.OICell;
            _Action = Action;
            _OIChangeAble = Action as IOIChangeAble;
            _OIDrawAble = Action as IOIDrawAble;
            _DrawBack = ADrawBack;
            _DrawText = ADrawText;

            // Min, Max, Average and both rectangles are value copies taken now, so later changes
            // to the parent are not seen through them. Value and Part, by contrast, are read from
            // the action on every access.
            TActionMakerStats ActionStat = Action.Parent.ActionMakerStat;
            _Min = ActionStat.Min;
            _Max = ActionStat.Max;
            _Aver = ActionStat.Aver;
            _Rect = Action.Parent.Rect;
            _RectCell = ACell.Rect;
            _Command = Action.Command;
            _Graphics = AGraphics;
            _FormatKind = Action.FormatKind;
            _ActivityKind = Action.Parent.ActionMaker.ActivityKind;
        }

        /// <summary>
        /// Export form. The cell rectangle is passed in rather than taken from a span cell. The
        /// text, font, color, text rectangle and format are kept so DrawText can replay them
        /// through the export text delegate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TEventDrawCellFormatArgs(TCell cell,
            TOIActionEmpty Action,      
            Graphics g,
            Rectangle rect,
            string DrawTstr,
            Color DrawTfore,
            Rectangle DrawTrect,
            Font DrawTfont,
            StringFormat DrawTFormat,
            TDrawExportCellBack tDrawExportCellBack,
            TDrawExportCellText tDrawExportCellText)
            : base(cell.Cell)
        {
            _cell = cell;
            _Action = Action;
            _OIChangeAble = Action as IOIChangeAble;
            _OIDrawAble = Action as IOIDrawAble;
            _DrawTstr = DrawTstr;
            _DrawTfont = DrawTfont;
            _DrawTfore = DrawTfore;
            _DrawTrect = DrawTrect;
            _DrawTformat = DrawTFormat;
            _DrawExportCellBack = tDrawExportCellBack;
            _DrawExportCellText = tDrawExportCellText;
            TActionMakerStats ActionStat = Action.Parent.ActionMakerStat;
            _Min = ActionStat.Min;
            _Max = ActionStat.Max;
            _Aver = ActionStat.Aver;
            _Rect = Action.Parent.Rect;
            _RectCell = rect;
            _Command = Action.Command;
            _Graphics = g;
            _FormatKind = Action.FormatKind;
            _ActivityKind = Action.Parent.ActionMaker.ActivityKind;
        }

        // Режим на промяна по подразбиране
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DoDefaultActivity()
        {
            // Only the BackColor format changes cell values. The == here is a reference
            // comparison, so only the shared TFormatType.BackColor instance qualifies. Both cells
            // are changed when present, but each constructor sets only one of them.
            if (_FormatKind == TFormatType.BackColor && _OIChangeAble != null)
            {
                if(_cell != null)
                    _OIChangeAble.Change(_cell);

                if (_OICell != null)
                    _OIChangeAble.Change(_OICell.SpanData);
            }
            // Drawing runs for any format whenever the action implements IOIDrawAble, and it
            // paints into the cell rectangle.
            if (_OIDrawAble != null)
                _OIDrawAble.Draw(_Graphics, _RectCell);
        }

        // Рисува по подразбиране
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DoDefaultDraw()
        {
            // До рисуване на текста
            if (FormatKind == TFormatType.BackColor)
                DoDefaultActivity();

            // Order matters. For BackColor the activity runs first, so the background is painted
            // with the changed color. For ChartBar the background goes down first and the bar is
            // drawn over it. Text always comes last so it stays on top. A FormatKind matching
            // neither shared instance skips the activity entirely.
            DrawBackground();

            if (FormatKind == TFormatType.ChartBar)
                DoDefaultActivity();

            // След рисуване на текста
            DrawText();
        }

        // Рисува фона
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawBackground()
        {
            // Each delegate runs only when its constructor supplied it. The on-screen one receives
            // the span cell and its Settings; the export one receives the cell's View and the
            // stored cell rectangle.
            if(_DrawBack != null)
                _DrawBack(_Cell, _Graphics, _Cell.Settings);

            if (_DrawExportCellBack != null)
                _DrawExportCellBack(_cell.View, _Graphics, _RectCell);
        }

        // Рисува текста
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawText()
        {
            // The export branch replays the text values captured by the export constructor. With
            // neither delegate set, nothing is drawn.
            if(_DrawText != null)
                _DrawText(_Cell, _Graphics, _Cell.Settings);

            if (_DrawExportCellText != null)
                _DrawExportCellText(_Graphics, _DrawTstr, _DrawTfont,
                    _DrawTfore, _DrawTrect, _DrawTformat);
        }

        // Вид на активността
        public TActivityType ActivityKind
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ActivityKind; }
        }
        // Режим на форматиране
        public TFormatType FormatKind
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _FormatKind; }
        }
        // Условна команда
        public TConditionalCommand Command
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Command; }
        }
        // Относителна стойност
        public double Part
        {
            // Read live from the action, so it reflects any Part written back by
            // TOIOptionValue.ConvertTo after a handler ran.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Action.Part; }
        }
        // Цвят на фона
        public Color Background
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get 
            {
                // The span cell wins when both are set. With neither set, the getter returns
                // Transparent and the setter below changes nothing.
                if (_Cell != null)
                    return _Cell.DBU.Background;
                else if (_cell != null)
                    return _cell.View.Background;

                return Color.Transparent;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set 
            {
                if (_Cell != null)
                    _Cell.DBU.Background = value;
                if (_cell != null)
                    _cell.View.Background = value;
            }
        }
        // Минимална стойност
        public double Min
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Min; }
        }
        // Максимална стойност
        public double Max
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Max; }
        }
        // Средна стойност
        public double Average
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Aver; }
        }
        // Стойност
        public double Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Action.Value; }
        }
        // Положение и размер на контейнера  
        public Rectangle RectangleOwner
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Rect; }
        }
        // Положение и размер на клетката в координатна система,определяна от комайнера
        public Rectangle RectangleCell
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _RectCell; }
        }
        // DC на графична повърхнина
        public Graphics Graphics
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Graphics; }
        }
    }

    /// <exclude/>
    internal class TOIOption<T>
    {
        /// <summary>
        /// Holds the values ConvertTo chooses among; each subclass decides how a part selects from
        /// them.
        /// </summary>
        private T[] _Data;

        public T[] Data
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Data; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Data = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual T ConvertTo(TOIActionEmpty Act, double APart)
        {
            // The base answer is the type's default: null for images and Color.Empty for colors.
            return default(T);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Close()
        {
        }

        /// <exclude/>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Dispose only forwards to Close, so any release work is left to each subclass's
            // Close.
            Close();
        }
    }

    /// <exclude/>
    internal class TOIOptionValue : TOIOption<Color>
    {
        private TEventConvertOption cr;

        public event TEventConvertOption OnEventConvertOption
        {
            // Synchronized locks the instance for add and remove, so concurrent subscriptions do
            // not lose handlers.
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            add { cr += value; }
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            remove { cr -= value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOIOptionValue()
        {
            // The default range runs from Transparent to Red, read back as MinColor and MaxColor.
            Data = new Color[] {Color.Transparent, Color.Red};
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOIOptionValue(Color[] AColor)
        {
            // An empty array is rejected because MinColor and MaxColor index the first and last
            // elements. A null array throws NullReferenceException on Length instead.
            if (AColor.Length < 1)
                throw new ArgumentException("Number of Color must be more than 0!");

            Data = AColor;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Color ConvertTo(TOIActionEmpty Act, double APart)
        {
            // With no handlers, the method returns Transparent and leaves Act.Part untouched.
            // TOIOptionValueSmoolth builds on this to fall back to its gradient.
            if (cr != null)
            {
                TActionMakerStats ActSt = Act.Parent.ActionMakerStat;
                // E only carries statistics into e. The handler sees the parent's Min, Max and
                // Average, the action's Value, and Act.PartReal as Part; the APart argument is not
                // what reaches it.
                TEventConvertToArgs E = new TEventConvertToArgs(ActSt.Min, ActSt.Max,
                                ActSt.Aver, ActSt.Part, Act.Value);

                TEventConvertOptionArgs e = new TEventConvertOptionArgs(Act.Value, Act.PartReal, E);
                cr(this, e);
                // The handler's Part, which the setter keeps between 0 and 1, is written back to
                // the action. Result stays Transparent unless a handler assigns it.
                Act.Part = e.Part;
                return e.Result;
            }
            return Color.Transparent;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal ISettings ConvertAction(TOIActionBar ActionBar, double PartReal)
        {
            // Makes the same handler call as ConvertTo, but returns the handler's DrawSettings for
            // a bar and leaves the action's Part alone. A null result means there are no handlers,
            // or none of them set settings.
            if (cr != null)
            {
                TActionMakerStats ActSt = ActionBar.Parent.ActionMakerStat;
                TEventConvertToArgs E = new TEventConvertToArgs(ActSt.Min, ActSt.Max,
                                ActSt.Aver, ActSt.Part, ActionBar.Value);

                TEventConvertOptionArgs e = new TEventConvertOptionArgs(ActionBar.Value, ActionBar.PartReal, E);
                cr(this, e);
                return e.DrawSettings;
            }
            return null;
        }

        public Color MinColor
        {
            // With a single color in Data, MinColor and MaxColor read and write the same element.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Data[0]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { Data[0] = value; }
        }
        public Color MaxColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Data[Data.Length - 1]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { Data[Data.Length - 1] = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Close()
        {
            // Dropping the delegate detaches every handler at once, so later conversions return
            // Transparent, or null from ConvertAction.
            cr = null;
        }
    }

    // Аргументи на събитие OnEventConvertOption
    public class TEventConvertToArgs
    {
        // Минимална стойност
        private double _Min;
        // Максимална стойност
        private double _Max;
        // Средна стойност
        private double _Aver;
        // Относителна стойност
        private double _Part;
        // Стойност
        private double _Value;
        // Резултат
        private Color _Result;
        // Поръхнина за рисуване
        private Graphics _Graphics;
        // Настройки за рисуване
        private TSettings _Settings;
        
        /// <summary>
        /// Settings a handler may supply for bar drawing; ConvertAction returns them. They stay
        /// null unless a handler assigns them.
        /// </summary>
        public TSettings DrawSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Settings; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Settings = value; }
        }

        private Boolean _DefaultDraw = true;
        private Rectangle _Bounds = Rectangle.Empty;
        private Rectangle _BoundsPart = Rectangle.Empty;               

        // Конструктор по подразбиране
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TEventConvertToArgs()
        {
        }

        /// <summary>
        /// Result starts as Transparent, the same color ConvertTo returns with no handler. The
        /// parameterless constructor instead leaves every number at zero and Result at Color.Empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TEventConvertToArgs(Double min, double max, double average, 
            double part, double value)
        {
            _Min = min;
            _Max = max;
            _Aver = average;
            _Part = part;
            _Value = value;
            _Result = Color.Transparent;
        }

        // Минимална стойност
        public Double Min
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Min; }
        }
        // Максимална стойност
        public Double Max
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Max; }
        }
        // Средна стойност
        public Double Average
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Aver; }
        }
        // Относителна стойност
        public Double Part
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Part; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The range check applies only to assignments from handlers; constructors store
                // part unchecked. For example, 1.0 is accepted and 1.2 throws ArgumentException.
                if (value < 0 || value > 1)
                    throw new ArgumentException("Part must be between 0 to 1 !");

                _Part = value;
            }
        }
        // Стойност
        public Double Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Value; }
        }
        // Резултат
        public Color Result
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Result; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Result = value; }
        }
    }

    /// Аргументи на събитие OnEventConvertOption
    internal class TEventConvertOptionArgs : TEventConvertToArgs
    {
        // Конструктор по подразбиране
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TEventConvertOptionArgs()
        {
        }

        /// <summary>
        /// Used where no statistics exist. Min, Max and Average are NaN, so every ordered
        /// comparison a handler makes against them is false.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TEventConvertOptionArgs(double value, double APart)
            : base(double.NaN, double.NaN, double.NaN, APart, value)
        {
        }

        /// <summary>
        /// Copies only the statistics from e; its Part and Value are replaced by APart and value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TEventConvertOptionArgs(double value, double APart, TEventConvertToArgs e)
            : base(e.Min, e.Max, e.Average, APart, value)
        {
        }
    }

    /// <exclude/>
    internal class TOIOptionValueSmoolth : TOIOptionValue
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOIOptionValueSmoolth()
            : base()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOIOptionValueSmoolth(Color[] AColor)
            : base(AColor)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Color ConvertTo(TOIActionEmpty Act, double APart)
        {
            // The base call is given the action itself. If any handler is subscribed, the base
            // reads Act.Parent and so needs a real action. With no handlers, the base returns
            // Transparent, which lets the gradient below decide.
            Color Background = base.ConvertTo(Act, APart);
            // A non-empty handler color takes precedence. Otherwise TGradientColor.ColorBetween
            // picks a color across the Data entries using APart, which here is the argument rather
            // than the action's PartReal.
            if (!TCommon.IsEmpty(Background))
                return Background;

            return TGradientColor.ColorBetween(Data, APart);
        }
    }

    /// <exclude/>
    internal class TOIOptionImage : TOIOption<Image>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOIOptionImage(Image[] AImages)
        {
            Data = AImages;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Image ConvertTo(TOIActionEmpty Act, double APart)
        {
            // Data must be assigned before conversion. A null array is reported here rather than
            // failing later on Length.
            if (Data == null)
                throw new ArgumentNullException("Images not assinged!");

            int CountImage = Data.Length;

            double OnePart;
            int Index;
            switch (CountImage)
            {
                // Zero images are rejected; a single image is returned for every part.
                case 0: throw new ArgumentException("Images array must be contain more 0 image!");
                case 1: return Data[0];
                default:
                    // A part of exactly 0 returns the first image without dividing.
                    if (APart == 0)
                        return Data[0];
                    // The range 0 to 1 is split into Length - 1 equal steps, and Convert.ToInt32
                    // rounds to the nearest step, with ties going to the even index. With three
                    // images OnePart is 0.5: APart 0.3 gives 0.6 and index 1, 0.25 gives 0.5 and
                    // index 0, 0.75 gives 1.5 and index 2, and 1.0 gives 2. A negative part, or
                    // one far enough above 1, rounds past the array and throws
                    // IndexOutOfRangeException.
                    OnePart = (1.0 / (Data.Length - 1) );
                    Index = Convert.ToInt32(APart / OnePart);
                    return Data[Index];
            }
            
        }

    }
}
