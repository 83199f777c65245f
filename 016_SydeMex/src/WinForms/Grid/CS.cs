/*
 * Helper types for the grid: a rating list that counts how often each index is added, gradient
 * lists, a fixed registry of three color schemes, and dictionaries that map a scheme to its
 * gradients. The registry is filled once by a static constructor. The two scheme dictionaries
 * compare keys by reference, because TColorSchemes overrides only ToString. For that reason their
 * XML readers swap each deserialized key for the registered instance with the same TKey. The XML
 * readers and writers use a custom element layout: "item" or "gradient" elements, each holding a
 * serialized key and value.
 */
namespace SydeMex.WinForms.Grid {
    using System;
    using System.Collections.Generic;
    using SydeMex.Common;
    using System.Runtime.CompilerServices;
    using System.Drawing;
    using System.ComponentModel;
    using System.Xml.Serialization;
    using System.Xml;

    /// <summary>
    /// Records indexes by how often they are added and keeps them ordered from most to least added,
    /// so GetMaxRating can take the top entries from the front.
    /// </summary>
    internal class TOILastIndexList {
        private List<ItemIndex> itemIndexes;
        private bool enabled;
        #region Методы класса

        [MethodImpl(MethodImplOptions.NoInlining)]
        private int CompareByRating(ItemIndex a, ItemIndex b)
{
            // Subtracting a from b puts higher ratings first. For ratings 3 and 1 this returns -2
            // for (3, 1), so the item rated 3 sorts ahead. List.Sort is not stable, so items with
            // equal ratings may change places on any sort.
            return b.Rating - a.Rating;
        }
        #endregion Методы класса

        #region Свойства класса

        public bool Enabled {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.enabled; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { this.enabled = value; }
        }

        #endregion Свойства класса

        #region Конструкторы и Деструкторы

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOILastIndexList() {
            this.enabled = true;
            this.itemIndexes = new List<ItemIndex>();
        }
        #endregion Конструкторы и Деструкторы

        #region Открытые методы

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Add(int AIndex) {
            // While disabled, Add records nothing, but Clear, Count and GetMaxRating still work on
            // what was recorded before.
            if (!this.enabled) {
                return;
            }
            ItemIndex itemIndex;
            // Each index appears at most once, so the first match is the only one and the method
            // can return right after bumping its rating.
            foreach (ItemIndex item in this.itemIndexes) {
                if (item.Index == AIndex) {
                    item.Rating++;
                    this.itemIndexes.Sort(this.CompareByRating);
                    return;
                }
            }

            // A new index starts with Rating 0, so it ranks below every index that was added
            // again. After Add(5), Add(7), Add(7), index 7 has Rating 1 and index 5 has Rating 0,
            // so the order is 7, 5.
            itemIndex = new ItemIndex();
            itemIndex.Index = AIndex;
            this.itemIndexes.Add(itemIndex);
            this.itemIndexes.Sort(this.CompareByRating);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear() {
            this.itemIndexes.Clear();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public List<int> GetMaxRating() {
            List<int> result = new List<int>();
            // Takes at most six entries, or fewer when the list is shorter. An empty list gives an
            // empty result.
            foreach (ItemIndex item in this.itemIndexes.GetRange(0, Math.Min(6, this.itemIndexes.Count))) {
                result.Add(item.Index);
            }
            return result;
        }
        
        #endregion Открытые методы

        #region Свойства объекта

        public int Count {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.itemIndexes.Count; }
        }

        #endregion Свойства объекта
        /// <summary>
        /// One tracked index and the number of repeat additions it has received.
        /// </summary>
        private class ItemIndex
        {
            #region Поля класса
            public int Index;
            public int Rating;

            #endregion Поля класса
            #region Конструкторы и Деструкторы
            [MethodImpl(MethodImplOptions.NoInlining)]
            public ItemIndex() {
            }
            #endregion Конструкторы и Деструкторы
        }
    }

    /// <summary>
    /// A named gradient of images; both constructors only pass their arguments to the base class.
    /// </summary>
    internal class TGradientImage : TGradient<Image> {
        #region Конструкторы и Деструкторы

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TGradientImage(): base(){
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TGradientImage(string AName, params Image[] images): base(AName, images){
        }

        #endregion Конструкторы и Деструкторы
    }

    /// <summary>
    /// A list of color gradients with its own XML form: one "item" element per gradient, each
    /// holding the gradient as written by the TGradientColor serializer.
    /// </summary>
    public class TGradientsColor : List<TGradientColor>, IXmlSerializable {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TGradientsColor() {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema() {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IXmlSerializable.ReadXml(XmlReader reader){
            // The item serializer is fetched once and reused for every element in the loop.
            XmlSerializer ser = TxmlSerializator.GetXmlSerializer(typeof(TGradientColor));
            this.Clear();
            // A self-closed element means an empty list. Read moves past it, and the list stays
            // empty after the Clear above.
            if (reader.IsEmptyElement) {
                reader.Read();
                return;
            }

            // The enclosing element must be named TGradientsColor. With another name,
            // ReadStartElement throws XmlException.
            reader.ReadStartElement("TGradientsColor");
            while (reader.NodeType != XmlNodeType.EndElement) {
                reader.ReadStartElement("item");
                TGradientColor t = ser.Deserialize(reader) as TGradientColor;
                reader.ReadEndElement();
                this.Add(t);
                // MoveToContent skips whitespace between items, so the loop test sees either the
                // next "item" start or the closing tag.
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IXmlSerializable.WriteXml(XmlWriter writer) {
            XmlSerializer ser = TxmlSerializator.GetXmlSerializer(typeof(TGradientColor));
            // Only the items are written here. The enclosing element is left to the caller's
            // serializer, which is why ReadXml has to consume it itself.
            foreach (TGradientColor t in this) {
                writer.WriteStartElement("item");
                ser.Serialize(writer, t);
                writer.WriteEndElement();
            }
        }
    }

    internal class TGradientsImage : List<TGradientImage> {
        #region Конструкторы и Деструкторы

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TGradientsImage() {
        }

        #endregion Конструкторы и Деструкторы
    }

    /// <summary>
    /// A closed set of three color schemes. The instances from the static constructor are the
    /// shared ones that the scheme dictionaries use as keys.
    /// </summary>
    [TypeConverter(typeof(TOIColorerChemsTypeConverter))]
    public class TColorSchemes : object {
        #region Типы

        internal enum TKey : int {
            ccRainbow = 0, ccSystem = 1, ccBright = 2
        }
        #endregion Типы

        #region Поля класса
        private string about;
        private TKey key;
        /// <summary>
        /// Filled only by the static constructor, so it holds exactly the three TKey values
        /// registered there.
        /// </summary>
        private static Dictionary<TKey, TColorSchemes> items;
        #endregion Поля класса

        #region Свойства класса

        internal static Dictionary<TKey, TColorSchemes> Dict {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return TColorSchemes.items; }
        }

        /// <summary>
        /// Exposes the live value view of the registry rather than a copy.
        /// </summary>
        internal static Dictionary<TKey, TColorSchemes>.ValueCollection Items {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return TColorSchemes.items.Values; }
        }
        #endregion Свойства класса

        #region Конструкторы и Деструкторы

        [MethodImpl(MethodImplOptions.NoInlining)]
        static TColorSchemes() {
            items = new Dictionary<TKey, TColorSchemes>();
            // The display text for each scheme comes from a resource string and is what ToString
            // returns and Parse matches against.
            Register(TKey.ccRainbow, RadarUtils.GetResStr("MF_Rainbow"));
            Register(TKey.ccSystem, RadarUtils.GetResStr("MF_System"));
            Register(TKey.ccBright, RadarUtils.GetResStr("MF_Bright"));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        static void Register(TKey AKey, string AAbout) {
            TColorSchemes color = new TColorSchemes(AKey, AAbout);
            // A key that is already registered keeps its first instance.
            if(!items.ContainsKey(AKey))
                items.Add(AKey, color);
        }

        /// <summary>
        /// An instance made this way has key ccRainbow, the enum's zero value, and a null
        /// description. It is not the registered Rainbow instance.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TColorSchemes(): base() {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TColorSchemes(TKey AKey, string AAbout): base() {
            this.key = AKey;
            this.about = AAbout;
        }
        #endregion Конструкторы и Деструкторы

        #region Открытые методы

        /// <summary>
        /// Returns the registered instance, so reference comparisons against dictionary keys
        /// succeed.
        /// </summary>
        public static TColorSchemes Rainbow {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return TColorSchemes.items[TKey.ccRainbow]; }
        }

        public static TColorSchemes Bright {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return TColorSchemes.items[TKey.ccBright]; }
        }

        public static TColorSchemes System {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return TColorSchemes.items[TKey.ccSystem]; }
        }

        internal TKey Key {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return this.key; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString() {
            return this.about;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TColorSchemes Parse(string AAbout) { 
            // Matching is done on the display text, not the key. A string that matches no scheme,
            // including null, gives Rainbow.
            foreach (TKey key in items.Keys) {
                TColorSchemes scheme = items[key];
                if (scheme.ToString() == AAbout) {
                    return scheme;
                }
            }
            return Rainbow;
        }

        #endregion Открытые методы
    }
    /// <summary>
    /// Maps each color scheme to a list of gradients. In XML, each entry is written as a "gradient"
    /// element holding a "key" element and a "value" element.
    /// </summary>
    public class TGradientsByThemes : Dictionary<TColorSchemes, TGradientsColor>, IXmlSerializable { 
        #region Конструкторы и Деструкторы
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TGradientsByThemes(): base() {
        }
        #endregion Конструкторы и Деструкторы

        #region Открытые методы

        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema() {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IXmlSerializable.ReadXml(XmlReader reader) {
            XmlSerializer serKey = TxmlSerializator.GetXmlSerializer(typeof(TxmlColorSchemes));
            XmlSerializer serVal = TxmlSerializator.GetXmlSerializer(typeof(TGradientsColor));
            this.Clear();
            if (reader.IsEmptyElement) {
                reader.Read();
                return;
            }
            // the element XmlSerializer wraps the gradients in, as TGradientsColor reads its own
            reader.ReadStartElement();
            while (reader.NodeType != XmlNodeType.EndElement) {
                reader.ReadStartElement("gradient");
                reader.ReadStartElement("key");
                // The key passes through the TxmlColorSchemes wrapper, and the object it gives
                // back is a different instance from the registered ones.
                TColorSchemes key = (serKey.Deserialize(reader) as TxmlColorSchemes).GetBack();
                // Replaces the deserialized key with the registered instance of the same TKey.
                // Without this, lookups such as this[TColorSchemes.Rainbow] would miss, because
                // keys compare by reference.
                key = TColorSchemes.Dict[key.Key];
                reader.ReadEndElement();
                reader.ReadStartElement("value");
                TGradientsColor val = serVal.Deserialize(reader) as TGradientsColor;
                reader.ReadEndElement();
                reader.ReadEndElement();
                // When a scheme appears more than once, the first entry is kept and later ones are
                // dropped without error.
                if (!this.ContainsKey(key))
                    this.Add(key, val);
                reader.MoveToContent();
            }
            reader.ReadEndElement();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IXmlSerializable.WriteXml(XmlWriter writer) {
            XmlSerializer serKey = TxmlSerializator.GetXmlSerializer(typeof(TxmlColorSchemes));
            XmlSerializer serVal = TxmlSerializator.GetXmlSerializer(typeof(TGradientsColor));
            foreach (TColorSchemes item in this.Keys) {
                writer.WriteStartElement("gradient");
                writer.WriteStartElement("key");
                serKey.Serialize(writer, new TxmlColorSchemes(item));
                writer.WriteEndElement();
                writer.WriteStartElement("value");
                serVal.Serialize(writer, this[item]);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Assing(object o) {
            // A non-null argument of any other type also fails the cast and is reported as
            // ArgumentNullException.
            TGradientsByThemes from = o as TGradientsByThemes;
            if(from == null) {
                throw new ArgumentNullException("o");
            }
            // Assigning to itself returns early. Otherwise Clear would empty the source before
            // anything was copied.
            if (this == from)
                return;
            this.Clear();
            foreach (TColorSchemes key in from.Keys) {
                TGradientsColor g = from[key];
                // The gradient lists are shared with the source dictionary, not copied, so a later
                // change to a list shows in both.
                this.Add(key, g);
            }
        }
        #endregion Открытые методы
    }

    /// <summary>
    /// Maps each color scheme to a single gradient. Its XML uses "item" elements, each with a "key"
    /// element and a "value" element, in the same layout as TGradientsByThemes.
    /// </summary>
    public class TGradientByThemes : Dictionary<TColorSchemes, TGradientColor>, IXmlSerializable {
        #region Конструкторы и Деструкторы

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TGradientByThemes()
            : base() {
        }
        #endregion Конструкторы и Деструкторы
        #region Открытые методы

        [MethodImpl(MethodImplOptions.NoInlining)]
        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema() {
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IXmlSerializable.ReadXml(XmlReader reader) {
            XmlSerializer serKey = TxmlSerializator.GetXmlSerializer(typeof(TxmlColorSchemes));
            XmlSerializer serVal = TxmlSerializator.GetXmlSerializer(typeof(TGradientColor));
            this.Clear();
            if (reader.IsEmptyElement) {
                reader.Read();
                return;
            }
            // Consumes the enclosing element written by the caller's serializer, whatever its
            // name.
            reader.ReadStartElement();
            while (reader.NodeType != XmlNodeType.EndElement) {
                reader.ReadStartElement("item");
                reader.ReadStartElement("key");
                TColorSchemes key = ((TxmlColorSchemes)serKey.Deserialize(reader)).GetBack();
                // Swaps in the registered scheme instance so that keys match by reference, as in
                // TGradientsByThemes.
                key = TColorSchemes.Dict[key.Key];
                reader.ReadEndElement();
                reader.ReadStartElement("value");
                TGradientColor val = (TGradientColor)serVal.Deserialize(reader);
                reader.ReadEndElement();
                // A repeated scheme keeps its first gradient. The closing "item" tag is still read
                // below, so parsing continues correctly either way.
                if (!this.ContainsKey(key))
                    this.Add(key, val);
                reader.ReadEndElement();
                reader.MoveToContent();
            }            
            reader.ReadEndElement();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void IXmlSerializable.WriteXml(XmlWriter writer) {
            XmlSerializer serKey = TxmlSerializator.GetXmlSerializer(typeof(TxmlColorSchemes));
            XmlSerializer serVal = TxmlSerializator.GetXmlSerializer(typeof(TGradientColor));
            foreach (TColorSchemes item in this.Keys) {
                writer.WriteStartElement("item");
                writer.WriteStartElement("key");
                serKey.Serialize(writer, new TxmlColorSchemes(item));
                writer.WriteEndElement();
                writer.WriteStartElement("value");
                serVal.Serialize(writer, this[item]);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Assing(TGradientByThemes o) {
            TGradientByThemes from = o;
            if (from == null) {
                throw new ArgumentNullException("o");
            }
            if (this == from)
                return;
            this.Clear();
            foreach (TColorSchemes key in from.Keys) {
                // The gradient objects are shared with the source dictionary, not copied.
                TGradientColor g = from[key];
                this.Add(key, g);
            }
        }
        #endregion Открытые методы
    } 


} 
