/*
 * Defines small grid-support types: two menu subclasses with empty bodies, a registry of activity
 * types, a selection-summary command, and a grid subclass with a reduced rebuild. TActivityType
 * fills one shared static dictionary in its static constructor, and every static accessor reads
 * its entry from that dictionary by key. TLikeExcelCommand keeps a settings object from
 * construction, and its Active setter writes into that object. SliceGrid overrides Rebuild to do
 * only a span-data update.
 */
namespace SydeMex.WinForms.Grid
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using SydeMex.Common;





    internal class TPanelMenu : Menu
    {
        /// <summary>
        /// Passes null to the base Menu constructor in place of an item array.
        /// </summary>
        public TPanelMenu() : base (null)
        {
        }
    }





    internal class TPanelMenuItem : MenuItem
    {
        public TPanelMenuItem()
        {
        }
    }





    public class TActivityType
    {
        /// <summary>
        /// The members take the default values 0 to 6 in declaration order, so akGradient is 0 and
        /// akFarAverage is 6. GetHashCode returns these numbers directly.
        /// </summary>
        internal enum TKey
        {
            akGradient,
            akBelowThan,
            akMoreThan,
            akBelowAverage,
            akMoreAverage,
            akNearAvarage,
            akFarAverage,
        }





        /// <summary>
        /// The display text returned by ToString. For registered instances it comes from the
        /// resource lookup in the static constructor.
        /// </summary>
        private readonly string name;
        private readonly TKey key;
        /// <summary>
        /// Type paired with the key at registration, exposed through TypeCreator.
        /// </summary>
        private readonly Type typeCreator;
        internal TKey Key
        {
            get
            {
                return key;
            }
        }





        /// <summary>
        /// Registers each of the seven keys once, pairing it with a resource string and a type.
        /// This runs before any static member is first used, so the static accessors can index the
        /// dictionary directly. Registering the same key twice makes dict.Add throw, and the type
        /// then fails to initialize.
        /// </summary>
        static TActivityType()
        {
            Register(RadarUtils.GetResStr("MF_Gradient"), TKey.akGradient, typeof(TActionMakerMoreSmooth));
            Register(RadarUtils.GetResStr("MF_BelowThan"), TKey.akBelowThan, typeof(TActionMakerBelowThan));
            Register(RadarUtils.GetResStr("MF_MoreThan"), TKey.akMoreThan, typeof(TActionMakerMoreThan));
            Register(RadarUtils.GetResStr("MF_BelowAverage"), TKey.akBelowAverage, typeof(TActionMakerBelowAver));
            Register(RadarUtils.GetResStr("MF_MoreAverage"), TKey.akMoreAverage, typeof(TActionMakerMoreAver));
            Register(RadarUtils.GetResStr("MF_NearAverage"), TKey.akNearAvarage, typeof(TActionMakerNearAver));
            Register(RadarUtils.GetResStr("MF_FarAverage"), TKey.akFarAverage, typeof(TActionMakerFarAver));
        }





        /// <summary>
        /// Static field initializers run before the static constructor body, so this dictionary
        /// already exists when Register is called.
        /// </summary>
        private static Dictionary<TKey, TActivityType> dict = new Dictionary<TKey, TActivityType>();

        internal static Dictionary<TKey, TActivityType> Dict
        {
            get
            {
                return dict;
            }
        }





        private static void Register(string aName, TKey aKey, Type aType)
        {
            TActivityType item = new TActivityType(aName, aKey, aType);
            dict.Add(aKey, item);
        }





        /// <summary>
        /// Gives an empty name, the akGradient key and typeof(object). Such an instance never
        /// equals the registered Gradient because their typeCreator values differ, even though the
        /// keys match.
        /// </summary>
        public TActivityType()
        {
            name = string.Empty;
            key = TKey.akGradient;
            typeCreator = typeof(object);
        }





        /// <summary>
        /// Chains to the parameterless constructor, so its defaults are set first and then
        /// overwritten here.
        /// </summary>
        private TActivityType(string AName, TKey AKey, Type AType) : this()
        {
            name = AName;
            key = AKey;
            typeCreator = AType;
        }





        /// <summary>
        /// Returns the shared registered instance, so repeated calls give the same object.
        /// </summary>
        public static TActivityType Gradient
        {
            get
            {
                return dict[TKey.akGradient];
            }
        }





        public static TActivityType BelowThan
        {
            get
            {
                return dict[TKey.akBelowThan];
            }
        }





        public static TActivityType MoreThan
        {
            get
            {
                return dict[TKey.akMoreThan];
            }
        }





        public static TActivityType BelowAverage
        {
            get
            {
                return dict[TKey.akBelowAverage];
            }
        }





        public static TActivityType MoreAverage
        {
            get
            {
                return dict[TKey.akMoreAverage];
            }
        }





        public static TActivityType NearAvarage
        {
            get
            {
                return dict[TKey.akNearAvarage];
            }
        }





        public static TActivityType FarAverage
        {
            get
            {
                return dict[TKey.akFarAverage];
            }
        }





        internal Type TypeCreator
        {
            get
            {
                return typeCreator;
            }
        }





        public override string ToString()
        {
            return name;
        }





        /// <summary>
        /// Requires the exact runtime type, so an instance of a subclass never compares equal.
        /// Otherwise it compares key, name and creator type in that order.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (obj.GetType() != typeof(TActivityType))
            {
                return false;
            }

            TActivityType o = (TActivityType)obj;
            if (key != o.key)
            {
                return false;
            }

            if (name != o.name)
            {
                return false;
            }

            if (typeCreator != o.typeCreator)
            {
                return false;
            }

            return true;
        }





        /// <summary>
        /// Hashes on the key alone, which is consistent with Equals because equal objects share a
        /// key. For example, MoreThan hashes to 2.
        /// </summary>
        public override int GetHashCode()
        {
            return (int)key;
        }
    }





    internal class TLikeExcelCommand
    {
        private TCommandType commandType;
        private string name;
        private bool active;
        private double value;
        private string formattedValue;
        private IOLAPGridSettings settings;
        internal TCommandType Commandtype
        {
            get
            {
                return commandType;
            }
        }





        internal string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }





        /// <summary>
        /// Each of the five listed command types sets its matching settings flag. For example, Sum
        /// writes AllowSelectionInfoSum. Any other command type changes only the local field.
        /// </summary>
        public bool Active
        {
            get
            {
                return active;
            }
            set
            {
                active = value;
                switch (Commandtype)
                {
                    case TCommandType.Average:
                        settings.AllowSelectionInfoAverage = value;
                        break;

                    case TCommandType.Count:
                        settings.AllowSelectionInfoCount = value;
                        break;

                    case TCommandType.Max:
                        settings.AllowSelectionInfoMaximum = value;
                        break;

                    case TCommandType.Min:
                        settings.AllowSelectionInfoMinimum = value;
                        break;

                    case TCommandType.Sum:
                        settings.AllowSelectionInfoSum = value;
                        break;
                }
            }
        }





        public double Value
        {
            get
            {
                return this.value;
            }
            set
            {
                this.value = value;
            }
        }





        public string FormattedValue
        {
            get
            {
                return formattedValue;
            }
            set
            {
                formattedValue = value;
            }
        }





        private TLikeExcelCommand(TCommandType ACommandType)
        {
            commandType = ACommandType;
        }





        /// <summary>
        /// Assigns the active field directly rather than through the Active property, so
        /// construction never writes to the settings object. The displayed name is looked up from
        /// resources using resName.
        /// </summary>
        internal TLikeExcelCommand(string resName, TCommandType ACommandType, bool AActive, IOLAPGridSettings ASettings) : this(ACommandType)
        {
            Name = RadarUtils.GetResStr(resName);
            active = AActive;
            settings = ASettings;
        }
    }





    internal class SliceGrid : TInternalGrid
    {
        public SliceGrid(TOLAPControlGeneral AGrid) : base(AGrid)
        {
        }





        /// <summary>
        /// Ignores DoReFill and always requests a span-data update for the geRebuildNodes event.
        /// </summary>
        public override void Rebuild(bool DoReFill)
        {
            UpDateSpanData(TGridEventType.geRebuildNodes);
        }





        /// <summary>
        /// Delegates to the base grid's UpdateDataToNull.
        /// </summary>
        internal void ClearData()
        {
            UpdateDataToNull();
        }
    }
}
