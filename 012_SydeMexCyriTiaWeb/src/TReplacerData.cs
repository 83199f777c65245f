/*
 * Keeps a static registry that gives framework types from System.Windows, plus the exported types
 * of the SydeMex.CyriTia.Web.Modules.Dubles namespace, an XML namespace prefix, and uses it to
 * rewrite XAML text so element tags and Grid or Canvas attached properties carry that prefix.
 * LoadTypes clears the registry and fills it through AddType, which gives all types from one
 * assembly and namespace a single shared prefix of the form rdr_N and records the first of them as
 * that namespace's representative. Replace rewrites a XAML string against the registry, and
 * GetNameSpaces or GetNameSpacesSilverlight build the matching xmlns declarations, so both depend
 * on the registry being loaded first. SetReplacer adds entries that swap a type's tag name for a
 * fixed name instead of prefixing it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Reflection;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Runtime.CompilerServices;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// One registry entry: a CLR type and the XML prefix its tags are written with; all entries
    /// live in the static lists below.
    /// </summary>
    internal class TReplacerData
    {
        internal static readonly string N2007 = "xmlns=\"http://schemas.microsoft.com/client/2007\"";
        internal static readonly string N2006 = "xmlns=\"http://schemas.microsoft.com/winfx/2006/xaml/presentation\"";
        internal static readonly string N2006x = "xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\"";
        internal static readonly string __tmpns = "radar_namespace_temp";
        /// <summary>
        /// Global numbering source for generated prefixes; Clear resets it so the first entry after
        /// a reload becomes rdr_1.
        /// </summary>
        private static int _Count = 0;
        /// <summary>
        /// Holds only the first entry registered for each assembly and namespace pair, so each
        /// prefix appears in it exactly once.
        /// </summary>
        private static List<TReplacerData> UniqueNameSpace = new List<TReplacerData>();
        /// <summary>
        /// Every entry, including those from SetReplacer; lookups and Replace without the unique
        /// flag walk this list in registration order.
        /// </summary>
        private static List<TReplacerData> All = new List<TReplacerData>();
        /// <summary>
        /// This entry's number from _Count, used to build the rdr_N fallback prefix.
        /// </summary>
        private int _CountInstanse;
        protected string _Name;
        private Type _Type;

        [MethodImpl(MethodImplOptions.NoInlining)]
		public static IEnumerable<TReplacerData> GetReplacer()
        {
            return GetReplacer(false);
        }
        /// <summary>
        /// Returns the live internal list rather than a copy, so callers see later additions and
        /// removals.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static IEnumerable<TReplacerData> GetReplacer(bool UniqueNamespace)
        {
            if (UniqueNamespace)
                return TReplacerData.UniqueNameSpace;
            return TReplacerData.All;
        }

		public string NameSpace
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Type.Namespace;
            }
        }

		public string Assembly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Takes the manifest module's name and drops its last four characters, which
                // assumes an extension such as .dll.
                string A = _Type.Assembly.ManifestModule.ToString();
                return A.Remove(A.Length - 4);
            }
        }

		public string Name
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (!string.IsNullOrEmpty(_Name))
                    return _Name;
                // Fallback used only while _Name is unset; AddType writes either a shared name or
                // this value into _Name.
                return "rdr_" + this._CountInstanse.ToString();
            }
        }
		public virtual string ShortNameType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Type.Name;
            }
        }
		/// <summary>
		/// Combined prefix and type name, e.g. rdr_3:Grid, that Replace puts in place of the bare
		/// tag name.
		/// </summary>
		public virtual string Name_p_ShortNameType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Name + ":" + ShortNameType;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TReplacerData(Type AType)
        {
            _Type = AType;
            // Pre-increments the global counter and stores the new value, so instance numbers
            // start at 1 and grow even for entries that end up borrowing another entry's prefix.
            this._CountInstanse = TReplacerData._Count = TReplacerData._Count + 1;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override string ToString()
        {
            return _Type.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static TReplacerData AddType(Type AType)
        {
            // A type already in All is never added twice; the first existing entry is returned,
            // which is why the repeated RectangleGeometry in LoadTypes is harmless.
            var find = Find(AType);

            if (find != null)
                return find.FirstOrDefault();

            TReplacerData rd = new TReplacerData(AType);
			
            // Evaluated before rd is added to All, so it only finds earlier entries from the same
            // assembly and namespace; entries from SetReplacer are left out so their fixed names
            // are never copied.
            var uniq = TReplacerData.All.Where(r => r.Assembly == rd.Assembly && r.GetType() != typeof(TReplacerData2) && r.NameSpace == rd.NameSpace);
            if (uniq.Count() != 0)
            {
                // All matches already share one prefix, so the last one assigned gives the same
                // name as the first.
                foreach (var it in uniq)
                    if (it != null)
                        rd._Name = it.Name;
            }
            else
            {
                TReplacerData.UniqueNameSpace.Add(rd);
                // Pins the generated rdr_N into _Name so later entries from the same namespace
                // copy exactly this value.
                rd._Name = rd.Name;
            }
            TReplacerData.All.Add(rd);
            return rd;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Clear()
        {
            TReplacerData.All.Clear();
            TReplacerData.UniqueNameSpace.Clear();
            TReplacerData._Count = 0;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static IEnumerable<TReplacerData> Find(Type AType)
        {
            var r = from x in TReplacerData.All
                    where x._Type == AType
                    select x;

            // Returns null instead of an empty sequence; a non-empty result is a deferred query
            // over All, re-evaluated each time it is enumerated.
            if (r.Count() == 0)
                return null;
            return r;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void LoadTypes()
        {
            // Clearing first resets the numbering, so the same load order always produces the same
            // prefixes.
            TReplacerData.Clear();
            #region Add TypeReplace
            AddType(typeof(Matrix));
            AddType(typeof(MatrixTransform));
            AddType(typeof(TransformGroup));
            AddType(typeof(ScaleTransform));
            AddType(typeof(RotateTransform));
            AddType(typeof(TranslateTransform));
            AddType(typeof(SolidColorBrush));
            AddType(typeof(LinearGradientBrush));
            AddType(typeof(GradientStop));
            AddType(typeof(RectangleGeometry));
            AddType(typeof(EllipseGeometry));
            AddType(typeof(PathFigure));
            AddType(typeof(LineSegment));
            AddType(typeof(ArcSegment));
            AddType(typeof(ScrollViewer));
            AddType(typeof(Border));
            AddType(typeof(Grid));
            AddType(typeof(ColumnDefinition));
            AddType(typeof(RowDefinition));
            AddType(typeof(RowDefinitionCollection));
            AddType(typeof(ColumnDefinitionCollection));
            AddType(typeof(ScrollContentPresenter));
            AddType(typeof(Canvas));
            AddType(typeof(StackPanel));
            AddType(typeof(ContentControl));
            AddType(typeof(Image));
            AddType(typeof(ContentPresenter));
            AddType(typeof(TextBlock));
            AddType(typeof(Button));
            AddType(typeof(Line));
            AddType(typeof(Polyline));
            AddType(typeof(Rectangle));
            AddType(typeof(Ellipse));
            AddType(typeof(Polygon));
            AddType(typeof(Path));
            AddType(typeof(PathGeometry));
            AddType(typeof(RectangleGeometry));
            AddType(typeof(ImageBrush));
            AddType(typeof(ImageSource));
            AddType(typeof(RadialGradientBrush));
            AddType(typeof(Color));
            #region Radar controls
            Assembly curAssembly = System.Reflection.Assembly.GetAssembly(typeof(TReplacerData));
            // Only public types in that exact namespace are registered; nested namespaces are not
            // included.
            var set = from x in curAssembly.GetExportedTypes()
                      where x.Namespace == "SydeMex.CyriTia.Web.Modules.Dubles"
                      select x;
            // Having no such types at all is treated as a failed load.
            if (set.Count() == 0)
                throw new Exception("Invalide load types!");
            foreach (var it in set)
                AddType(it);
            #endregion
            #endregion
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ReplaceBuilder(string str, Dictionary<string, string> AData)
        {
            StringBuilder sb = new StringBuilder();
            int j = 0, start = 0;
            // Scans left to right and, at each position, tries the keys in dictionary order; the
            // first key that matches wins. For "a<Grid>b" with key Grid mapped to X, the match at
            // index 2 appends "a<" and X, jumps j to 5 and start to 6, and the tail ">b" is
            // appended after the loop, giving "a<X>b".
            for (; j < str.Length; ++j)
            {
                foreach (var k in AData)
                {
                    // Math.Min keeps the substring inside the string near its end, where a shorter
                    // piece simply fails the comparison.
                    string s = str.Substring(j, Math.Min(k.Key.Length, str.Length - j));
                    if (string.Compare(s, k.Key) == 0)
                    {
                        sb.Append(str.Substring(start, j - start));
                        sb.Append(k.Value);
                        // Moves j to the last character of the match; the loop's ++j then resumes
                        // right after it, so replaced text is never scanned again.
                        j += k.Key.Length - 1;
                        start = j + 1;
                        break;
                    }
                }
            }
            sb.Append(str.Substring(start, j - start));
            return sb.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ReplaceSL2WEB(string str)
        {
            var d = TReplacerData.FindFirst(typeof(System.Windows.Controls.Grid));
            if (d != null)
            {
                // Requires a leading space, so " Grid.Row=" becomes " rdr_N:Grid.Row=" while an
                // attribute not preceded by a space stays unchanged.
                str = str.Replace(string.Format(" {0}.Column=", d.ShortNameType), string.Format(" {0}:{1}.Column=", d.Name, d.ShortNameType));
                str = str.Replace(string.Format(" {0}.ColumnSpan=", d.ShortNameType), string.Format(" {0}:{1}.ColumnSpan=", d.Name, d.ShortNameType));
                str = str.Replace(string.Format(" {0}.Row=", d.ShortNameType), string.Format(" {0}:{1}.Row=", d.Name, d.ShortNameType));
                str = str.Replace(string.Format(" {0}.RowSpan=", d.ShortNameType), string.Format(" {0}:{1}.RowSpan=", d.Name, d.ShortNameType));
            }

            // Skipped when the type is not registered, leaving those attached properties
            // unprefixed.
            d = TReplacerData.FindFirst(typeof(System.Windows.Controls.Canvas));
            if (d != null)
            {
                str = str.Replace(string.Format(" {0}.Left=", d.ShortNameType), string.Format(" {0}:{1}.Left=", d.Name, d.ShortNameType));
                str = str.Replace(string.Format(" {0}.Top=", d.ShortNameType), string.Format(" {0}:{1}.Top=", d.Name, d.ShortNameType));
                str = str.Replace(string.Format(" {0}.ZIndex=", d.ShortNameType), string.Format(" {0}:{1}.ZIndex=", d.Name, d.ShortNameType));
            }

            return str;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string Replace(string str)
        {
            return Replace(str, string.Empty, false);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string Replace(string str, string rootelement, bool UniqueNamespace)
        {
            // With a root element, the text must start with '<' and its first tag must contain a
            // space; otherwise pos is -1 and the Substring calls throw.
            int pos = str.IndexOf(" ");
            string RootS = "";
            if (!string.IsNullOrEmpty(rootelement))
            {
                RootS = str.Substring(1, pos - 1);
                // Removes pos characters from each end. For "<Root a=\"1\"></Root>", pos is 5 and
                // what remains is " a=\"1\"></", which the final format below closes with the new
                // root name as "<Canvas a=\"1\"></Canvas>".
                str = str.Substring(pos, str.Length - 2 * pos);
            }
            // Tag name delimiters: an opening or closing bracket before the name and a space, dot
            // or '>' after it; the dot case also covers property elements such as
            // Grid.RowDefinitions.
            List<TPoint<string, string>> Data = new List<TPoint<string, string>> { 
                new TPoint<string, string>("<", " "),
                new TPoint<string, string>("<", "."),
                new TPoint<string, string>("</", "."),
                new TPoint<string, string>("</", ">"),
                new TPoint<string, string>("<", ">"),
                new TPoint<string, string>("</", " ")
            };
			
            // With the unique flag only one entry per namespace is walked, so only that entry's
            // type name is prefixed in the text.
            foreach (var r in TReplacerData.GetReplacer(UniqueNamespace))
                foreach (var it in Data)
                {
                    // Each pattern rewrites one tag position. For a Grid with prefix
                    // rdr_17, "<Grid " becomes "<rdr_17:Grid " and "</Grid>" becomes
                    // "</rdr_17:Grid>".
                    var p = new TPoint<string, string>(string.Format("{0}{1}{2}", it.X, r.ShortNameType, it.Y), string.Format("{0}{1}{2}", it.X, r.Name_p_ShortNameType, it.Y));
                    str = str.Replace(p.X, p.Y);
                }

            // Runs after the tag rewrite because attached properties sit inside tags and use their
            // own space-and-equals patterns.
            str = ReplaceSL2WEB(str);
            if (!string.IsNullOrEmpty(rootelement))
                str = string.Format("<{0}{1}{0}>", rootelement, str);

            return str;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetNameSpaces(string MainNameSpace, string MainAssembly)
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(" xmlns=\"clr-namespace:{0};assembly={1}\"", MainNameSpace, MainAssembly);
            sb.AppendLine();
            // Walks All, so entries that share a prefix emit the same xmlns declaration once per
            // entry.
            foreach (TReplacerData td in GetReplacer(false))
            {
                sb.AppendFormat("xmlns:{0}=\"clr-namespace:{1};assembly={2}\"", td.Name, td.NameSpace, td.Assembly);
                sb.AppendLine();
            }
            return sb.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void Remove(Type type)
        {
            TReplacerData t = TReplacerData.FindFirst(type);
            if (t != null)
            {
                // Removes the entry from both lists without renumbering; other entries keep their
                // prefixes and the counter is not lowered.
                if (TReplacerData.All.Contains(t))
                    TReplacerData.All.Remove(t);
                if (TReplacerData.UniqueNameSpace.Contains(t))
                    TReplacerData.UniqueNameSpace.Remove(t);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static TReplacerData FindFirst(Type AType)
        {
            var f = Find(AType);
            if (f != null)
                if (f.Count() != 0)
                    return f.First();
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string GetNameSpacesSilverlight()
        {
            StringBuilder sb = new StringBuilder();
            sb.AppendLine();
            sb.AppendFormat(" {0}", TReplacerData.N2007);
            sb.AppendLine();
            sb.AppendFormat(" {0}", TReplacerData.N2006x);
            // Uses the unique list, so each prefix is declared once; entries from SetReplacer are
            // never in that list and get no declaration here.
            foreach (TReplacerData td in GetReplacer(true))
            {
                sb.AppendLine();
                sb.AppendFormat("xmlns:{0}=\"clr-namespace:{1};assembly={2}\"", td.Name, td.NameSpace, td.Assembly);
            }
            return sb.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static void SetReplacer(Type t1, string To)
        {
            // Added without the duplicate check that AddType makes, and kept out of the unique
            // list.
            TReplacerData2 trd = new TReplacerData2(t1);
            trd._Name = To;
            TReplacerData.All.Add(trd);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TReplacerData Find(string name)
        {
            // Matches on the bare type name, so types with the same name in different namespaces
            // return whichever was registered first.
            var r = TReplacerData.All.FirstOrDefault(x => x.ShortNameType == name);
            if (r != null)
                return r;
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static TReplacerData FindByName(string Arg)
        {
            foreach (var it in TReplacerData.All)
                if (it.ShortNameType == Arg)
                    return it;
            return null;
        }
    }

    /// <summary>
    /// Entry whose replacement is the fixed name alone, so "&lt;Foo " becomes "&lt;To " with no
    /// prefix or colon.
    /// </summary>
    internal class TReplacerData2 : TReplacerData
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TReplacerData2(Type AType)
            : base(AType)
        {
        }

        public override string Name_p_ShortNameType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Name;
            }
        }
    }
}
