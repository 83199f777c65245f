/*
 * Evaluates MDX expression text against a cube address and turns the result into a nullable
 * double. The public static Calculate picks the expression from the address's measure or from the
 * first calculated member that has one, then parses it into a tree and evaluates that tree
 * bottom-up. Each inner node is mapped to an instance method of the same lowercase name and called
 * through reflection on one shared instance. The instance reads the current TEvaluator from a
 * field that Calculate sets before evaluating and restores afterwards, so nested evaluations see
 * their own context. Operands are turned into numbers by TryParseObject, and set functions read
 * cell values through cloned addresses.
 */
#pragma warning disable 0168, 0219

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Text;
using SydeMex.CyriTia.Web;
using SydeMex.CyriTia.Common;


namespace MDX
{
    /// <summary>
    /// Calculator for MDX-expressions
    /// </summary>
    internal class Evaluator2
    {
        /// <summary>
        /// Single object that every reflected function call runs on; all evaluations share it and
        /// its context field.
        /// </summary>
        private static Evaluator2 _instance = new Evaluator2();
        /// <summary>
        /// Evaluator whose address, grid and cell values the functions read; Calculate sets it
        /// before evaluating and restores the previous one in its finally block.
        /// </summary>
        private TEvaluator context;
        /// <summary>
        /// Type searched by InvokeMember when a tree node names a function.
        /// </summary>
        private static Type _typeInfo = typeof(Evaluator2);
        /// <summary>
        /// Format text for arity errors; the function name fills the placeholder.
        /// </summary>
        private const string _wrongParams = "Wrong parameters of the {0} function";
        /// <summary>
        /// Static nesting depth of Calculate calls, shared by all callers; it rises on entry and
        /// falls in finally, so the count stays balanced even when evaluation throws.
        /// </summary>
        private static int loopbackCount = 0;


        /// <summary>
        /// Converts an operand to a number, trying each form in turn: null, a double, a tuple
        /// address whose cell value is read, numeric text, a measure name, and finally a member
        /// name or member object. Member and measure values come from SiblingValue with that one
        /// member. It returns null when nothing matches or when the cell is empty.
        /// </summary>
        System.Nullable<double> TryParseObject(object probe)
        {
            if (probe == null)
                return null;

            if (probe is double)
                return (double)probe;

            // Tuple results are addresses, so their number is the cell value there; an empty cell
            // gives null rather than zero.
            if (probe is ICubeAddress)
            {
                object cv = context.GetValue((ICubeAddress)probe);
                return (cv == null) ? (double?)null : Convert.ToDouble(cv);
            }

            string s = probe.ToString();

            double value;
            // Numeric text is parsed with the current culture before any name lookup, so a measure
            // or member whose name looks like a number is read as that number.
            if (double.TryParse(s, out value))
                return value;

            // check measure
            TMeasure measure = context.FindMeasureByName(s);
            // Measure names are resolved before member names; the measure's member on the grid's
            // measures level is what SiblingValue reads.
            if (measure != null)
            {
                object v = context.SiblingValue(new TMember[] { this.context.fGrid.Measures.Level.FindMember(measure.UniqueName) });
                return (v == null) ? (double?)null : Convert.ToDouble(v);
            }

            // check cube member
            TMember member = _member(probe);
            if (member != null)
            {
                // SiblingValue
                object v = context.SiblingValue(new TMember[] { member });
                return (v == null) ? (double?)null : Convert.ToDouble(v);
            }

            return null;
        }


        /// <summary>
        /// Entry point that evaluates the expression for one evaluator. Nested calls are allowed up
        /// to a fixed depth. Parse errors are rethrown as ApplicationException with all parser
        /// messages and the expression text. The numeric result, or null, comes from running the
        /// root of the parsed tree through TryParseObject.
        /// </summary>
        static public object Calculate(TEvaluator eval)
        {
            // Saved so that a nested call, which overwrites the shared context, can hand it back
            // when it ends.
            TEvaluator previous = _instance.context;
            try
            {
                string s = "";

                // load expression string ...
                if (eval.fAddress.Measure != null && !String.IsNullOrEmpty(eval.fAddress.Measure.Expression) )
                    s = eval.fAddress.Measure.Expression;
                else
                {
                    foreach (TCalculatedMember m in eval.CalculatedMembers.Cast<TCalculatedMember>())
                        if (!String.IsNullOrEmpty(m.Expression))
                        {
                            s = m.Expression;
                            break;
                        }
                }

                // The check reads the count before incrementing it: the first call sees 0, and the
                // 22nd nested call sees 21 and throws. The finally block still decrements for that
                // call, because the increment already happened.
                if (loopbackCount++ > 20)
                    throw new System.ApplicationException("The loopback detected while calculating the following expression: " + s);

                // From here on every function reads this evaluator through the shared instance.
                _instance.context = eval;

                s.Insert(0, "@");

                MDXParser parser = new MDXParser(s);
                try
                {
                    // ParseExpression and GetNode must both run inside the try so that their
                    // parser errors get the same wrapping.
                    parser.ParseExpression();
                    parser.GetNode();
                }
                catch (MDXParserException mpe)
                {
                    StringBuilder m = new StringBuilder("MDX parser exception: ");
                    foreach (Message msg in mpe.Messages)
                        m.AppendLine(msg.Text);
                    m.AppendLine("Expression:");
                    m.AppendLine(s);
                    throw new ApplicationException(m.ToString(), mpe);
                }

                // FillTree puts the root under an empty node, which is why evaluation starts at
                // the first child.
                TreeNode tree = new TreeNode();
                parser.FillTree(tree);
                return _instance.TryParseObject(Calculate(tree.Nodes[0]));
            }
            finally
            {
                loopbackCount--;
                _instance.context = previous;
            }
        }


        /// <summary>
        /// Recursively evaluates a tree node. A leaf returns its text unchanged, for example a
        /// number, a name or a flag. An inner node evaluates all of its children first, so every
        /// argument is computed before the function runs, including both branches of IIF. Symbol
        /// operators are then renamed to method names, and the lowercased node text picks an
        /// internal instance method by reflection. An unknown name makes InvokeMember throw, and
        /// exceptions thrown inside a function reach the caller wrapped in
        /// TargetInvocationException.
        /// </summary>
        private static object Calculate(TreeNode t)
        {
            if (t.Nodes.Count == 0)
                return t.Text;

            object[] args = new object[t.Nodes.Count];
            for (int i = 0; i < args.Length; i++)
                args[i] = Calculate(t.Nodes[i]);

            // Overwrites the node text in the tree, so a node is renamed at most once per
            // evaluation of that tree.
            switch (t.Text)
            {
                case "+": t.Text = "add"; break;
                // Minus is told apart by arity: one child, as in -5, means negation, and two
                // children, as in 7-5, means subtraction.
                case "-": { t.Text = t.Nodes.Count == 1 ? "unarysub" : "binarysub"; break; }
                case "=": t.Text = "operatorequal"; break;
                case ">": t.Text = "operatorbigger"; break;
                case ">=": t.Text = "operatorbiggerorequal"; break;
                case "<": t.Text = "operatorless"; break;
                case "<=": t.Text = "operatorlessorequal"; break;
                case "*": t.Text = "mult"; break;
                case "/": t.Text = "divide"; break;
                case "(tuple)": t.Text = "tuple"; break;
                case "{...}": t.Text = "set"; break;
            }

            // BindingFlags.NonPublic matters because the functions are internal, and a function
            // called with the wrong number of arguments still binds through its params array.
            return _typeInfo.InvokeMember(t.Text.ToLower(),
                 BindingFlags.Instance |
                 BindingFlags.NonPublic |
                 BindingFlags.InvokeMethod, null, _instance, args);

        }


        //------------------------------------ CALCULATION ---------------------------------------
        internal object unarysub(params object[] pars)
        {
            // Negates the numeric value of the operand and keeps null when it has none.
            System.Nullable<double> v = TryParseObject(pars[0]);
            return (v == null) ? null : (object)-v.Value;
        }

        /// <summary>
        /// Numeric comparison; when either side has no value the result is null, not false. The
        /// comparisons after it follow the same rule.
        /// </summary>
        internal object operatorequal(params object[] pars)
        {
            System.Nullable<double> v1 = TryParseObject(pars[0]);
            System.Nullable<double> v2 = TryParseObject(pars[1]);
            return (v1 == null || v2 == null) ? null : (object)(v1 == v2);
        }

        internal object operatorless(params object[] pars)
        {
            System.Nullable<double> v1 = TryParseObject(pars[0]);
            System.Nullable<double> v2 = TryParseObject(pars[1]);
            return (v1 == null || v2 == null) ? null : (object)(v1 < v2);
        }

        internal object operatorlessorequal(params object[] pars)
        {
            System.Nullable<double> v1 = TryParseObject(pars[0]);
            System.Nullable<double> v2 = TryParseObject(pars[1]);
            return (v1 == null || v2 == null) ? null : (object)(v1 <= v2);
        }

        internal object operatorbigger(params object[] pars)
        {
            System.Nullable<double> v1 = TryParseObject(pars[0]);
            System.Nullable<double> v2 = TryParseObject(pars[1]);
            return (v1 == null || v2 == null) ? null : (object)(v1 > v2);
        }

        internal object operatorbiggerorequal(params object[] pars)
        {
            System.Nullable<double> v1 = TryParseObject(pars[0]);
            System.Nullable<double> v2 = TryParseObject(pars[1]);
            return (v1 == null || v2 == null) ? null : (object)(v1 >= v2);
        }

        /// <summary>
        /// First member of a period. The level comes from the first argument, or else from the
        /// first time-dimension level on the current address. With a member as the second argument
        /// it returns that member's first descendant on the level; without one it returns the first
        /// member of the whole level. It returns null when no level is found.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Time)]
        internal object openingperiod(params object[] pars)
        {
            TLevel lvlObj = null;
            if (pars.Length > 0)
                lvlObj = _level(pars[0]);
            else
            {
                for (int i = 0; i < context.fAddress.LevelsCount; i++)
                {
                    TLevel l = context.fAddress.Levels(i);
                    if (l.Hierarchy.Dimension.CubeDimension.IsTimeDimension)
                    {
                        lvlObj = l;
                        break;
                    }
                }
            }

            if (lvlObj == null)
                return null;


            TMember mObj = null;
            if (pars.Length > 1)
                mObj = _member(pars[1]);

            if (mObj != null)
            {
                // Two arguments make descendants use SELF, so the list holds only the members on
                // lvlObj below mObj.
                List<TMember> l = (List<TMember>)descendants(mObj, lvlObj);
                return (l != null && l.Count != 0) ? l.First() : null;
            }
            else
                return lvlObj.FindMember(lvlObj.CubeLevel.Members.First().UniqueName);

        }

        /// <summary>
        /// Subtracts the second value from the first and gives null when either value is missing.
        /// </summary>
        internal object binarysub(params object[] pars)
        {
            System.Nullable<double> v1 = TryParseObject(pars[0]);
            System.Nullable<double> v2 = TryParseObject(pars[1]);
            return (v1 == null || v2 == null) ? null : (object)(v1 - v2);
        }

        /// <summary>
        /// Lead by n is lag by minus n: for a member at position 5, Lead(2) gives position 7.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object lead(params object[] pars)
        {
            if (pars.Length != 2)
                return null;

            int i = Convert.ToInt32(pars[1]);
            return lag(new object[] { pars[0], -i });

        }

        /// <summary>
        /// Last child, taken from Children, or from NextLevelChildren when Children is empty.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object lastchild(params object[] pars)
        {
            TMember m = _member(pars[0]);
            if (m == null)
                return null;


            return m.Children.LastOrDefault() ?? m.NextLevelChildren.LastOrDefault();
        }

        /// <summary>
        /// Goes up to the parent and takes its first child in the same way firstchild does; a
        /// member with no parent gives null.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object firstsibling(params object[] pars)
        {
            TMember parent = (TMember)this.parent(new object[] { pars[0] });
            if (parent == null)
                return null;

            return parent.Children.FirstOrDefault() ?? parent.NextLevelChildren.FirstOrDefault();
        }

        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object lastsibling(params object[] pars)
        {
            TMember parent = (TMember)this.parent(new object[] { pars[0] });
            if (parent == null)
                return null;

            return parent.Children.LastOrDefault() ?? parent.NextLevelChildren.LastOrDefault();
        }

        /// <summary>
        /// Moves a member back along its whole level by the offset in the second argument. For the
        /// member at position 5, an offset of 2 gives position 3 and an offset of -2 gives position
        /// 7. A position outside the level, or a member with no cube member, gives null.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object lag(params object[] pars)
        {
            if (pars.Length != 2)
                return null;

            TMember mg = _member(pars[0]);
            if (mg == null || mg.CubeMember == null)
                return null;

            int index = Convert.ToInt32(pars[1]);
            int ind = ((List<TCubeMember>)mg.CubeMember.ParentLevel.Members).IndexOf(mg.CubeMember) - index;
            if (ind < 0 || ind >= ((List<TCubeMember>)mg.CubeMember.ParentLevel.Members).Count)
                return null;

            return mg.Level.FindMember(((List<TCubeMember>)mg.CubeMember.ParentLevel.Members)[ind].UniqueName);
        }

        /// <summary>
        /// Counts the entries of any list argument, including empty cells; any other argument gives
        /// null.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Metadata)]
        internal object count(params object[] pars)
        {
            IList list = pars[0] as IList;
            return (list == null) ? (object)null : (object)list.Count;
        }

        /// <summary>
        /// Ancestor given either a number of steps or a target level. Numeric text climbs that many
        /// parents, so "2" gives the grandparent and "0" gives the member itself. A level name or a
        /// level object climbs until the member's level equals it. Running out of parents gives
        /// null, and so does a second argument that is neither text nor a level.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object ancestor(params object[] pars)
        {
            if (pars.Length != 2)
                return null;
            TMember m = null;
            m = _member(pars[0]);
            if (m == null)
                return null;
            TLevel l = pars[1] as TLevel;
            if (pars[1] is String)
            {
                int i;
                if (Int32.TryParse((String)pars[1], out i))
                {
                    for (int j = 0; j < i; j++)
                    {
                        m = m.Parent;
                        if (m == null)
                            return null;
                    }
                    return m;
                }
                else
                    l = context.FindLevelByName((String)pars[1]);
            }
            if (l != null)
                while (m != null)
                {
                    if (m.Level == l)
                        return m;
                    m = m.Parent;
                }
            return null;
        }

        /// <summary>
        /// Delegates to ancestor, so the result is one member, not a set.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object ancestors(params object[] pars)
        {
            return ancestor(pars);
        }

        /// <summary>
        /// Member that the current address holds for the hierarchy given as an object or by name.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object currentmember(params object[] pars)
        {
            if (pars.Length != 1)
                return null;

            object hs = pars[0];
            THierarchy h = hs as THierarchy;
            if (hs is string)
                h = context.FindHierarchyByName((string)pars[0]);

            if (h == null)
                return null;

            TMember m = context.fAddress.GetMemberByHierarchy(h);

            return m;
        }


        /// <summary>
        /// Multiplication and addition give a boxed double, or null when either operand has no
        /// value.
        /// </summary>
        internal object mult(params object[] pars)
        {
            System.Nullable<double> v1 = TryParseObject(pars[0]);
            System.Nullable<double> v2 = TryParseObject(pars[1]);
            return (v1 == null || v2 == null) ? (object)null : v1 * v2;
        }

        internal object add(params object[] pars)
        {
            System.Nullable<double> v1 = TryParseObject(pars[0]);
            System.Nullable<double> v2 = TryParseObject(pars[1]);
            return (v1 == null || v2 == null) ? (object)null : v1 + v2;
        }

        /// <summary>
        /// A zero divisor gives null instead of infinity: 5/0 yields null, while 5/2 yields 2.5.
        /// </summary>
        internal object divide(params object[] pars)
        {
            System.Nullable<double> v1 = TryParseObject(pars[0]);
            System.Nullable<double> v2 = TryParseObject(pars[1]);
            return (v1 == null || v2 == null || v2 == 0) ? null : v1 / v2;
        }

        /// <summary>
        /// Level of a member. A wrong argument count throws here, unlike several navigation
        /// functions that return null for it.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Metadata)]
        internal object level(params object[] pars)
        {
            if (pars.Length != 1)
                throw new InvalidOperationException(String.Format(_wrongParams, "LEVEL"));

            TMember mObj = _member(pars[0]);
            return ((mObj == null) ? null : (object)mObj.Level);
        }

        /// <summary>
        /// Bad arity or an unresolvable member gives false instead of null.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object isancestor(params object[] pars)
        {
            if (pars.Length != 2)
                return false;

            TMember m1 = _member(pars[0]);
            TMember m2 = _member(pars[1]);
            if (m1 == null || m2 == null)
                return false;

            return m1.IsAncestorFor(m2);

        }

        /// <summary>
        /// Range of members along the level of a time member. The first argument is the count, and
        /// the member comes from the second argument or else from the first time-dimension member
        /// on the current address. A count of zero, or an empty count, gives null.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Time)]
        internal object lastperiods(params object[] pars)
        {
            System.Nullable<double> ob = TryParseObject(pars[0]);
            if (ob == null)
                return null;
            int n = Convert.ToInt32(ob);

            if (n == 0)
                return null;

            TMember m = null;
            if (pars.Length > 1)
                m = _member(pars[1]);

            if (m == null)
            {
                foreach (TMember mem in context.fAddress.FLevelsAndMembers.Values)
                    if (mem.Level.Hierarchy.Dimension.CubeDimension.IsTimeDimension)
                    {
                        m = mem;
                        break;
                    }
            }

            if (m == null || m.CubeMember == null)
                return null;

            int ind = ((List<TCubeMember>)m.CubeMember.ParentLevel.Members).IndexOf(m.CubeMember);
            // A positive n gives the n members ending at the member, clipped at the level start:
            // position 2 with n=5 gives start 0 and three members, positions 0 to 2. A negative n
            // gives the members starting at the member, clipped at the end: position 2 with n=-5
            // in a four-member level gives positions 2 and 3.
            if (n > 0)
            {
                int start = Math.Max(0, ind - n + 1);
                n = ind - start + 1;
                ind = start;
            }
            else
                n = Math.Min(-n, ((List<TCubeMember>)m.CubeMember.ParentLevel.Members).Count - ind);

            return ((List<TCubeMember>)m.CubeMember.ParentLevel.Members).GetRange(ind, n).Select(item => m.Level.FindMember(item.UniqueName)).ToList();


        }

        /// <summary>
        /// A boxed double? is either null or a boxed double, so the test is true exactly when
        /// TryParseObject found no value.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Value)]
        internal object isempty(params object[] pars)
        {
            object value = TryParseObject(pars[0]);
            return !(value is double);
        }

        /// <summary>
        /// Leaf flag of a member; a wrong argument count throws.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object isleaf(params object[] pars)
        {
            if (pars.Length != 1)
                throw new InvalidOperationException(String.Format(_wrongParams, "ISLEAF"));

            TMember mObj = _member(pars[0]);
            if (mObj == null)
                return null;

            return mObj.IsLeaf;
        }

        /// <summary>
        /// Hierarchy of a member, or of a level when the argument is not a member; a name is looked
        /// up as a member first.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Metadata)]
        internal object hierarchy(params object[] pars)
        {
            if (pars.Length != 1)
                throw new InvalidOperationException(String.Format(_wrongParams, "HIERARCHY"));
            TMember member = _member(pars[0]);
            if (member != null)
                return member.Level.Hierarchy;
            TLevel level = _level(pars[0]);
            if (level != null)
                return level.Hierarchy;
            return null;
        }

        /// <summary>
        /// Members below one member, or below each member of a set, relative to a target level. The
        /// third argument picks a flag from a fixed list, matched without regard to case; an
        /// unknown flag throws. With two arguments the flag is SELF, meaning only the target level.
        /// With one argument it is SELF_BEFORE_AFTER, meaning the member and everything beneath it.
        /// The result is mapped back to hierarchy members by unique name.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Set)]
        internal object descendants(params object[] pars)
        {
            string flags = "";
            if (pars.Length == 3)
            {
                string s = pars[2].ToString().ToUpper();
                if (s == "SELF") flags = s;
                if (s == "AFTER") flags = s;
                if (s == "BEFORE") flags = s;
                if (s == "BEFORE_AND_AFTER") flags = s;
                if (s == "SELF_AND_AFTER") flags = s;
                if (s == "SELF_AND_BEFORE") flags = s;
                if (s == "LEAVES") flags = s; //leaves
                if (s == "SELF_BEFORE_AFTER") flags = s;
            }
            if (pars.Length == 2) flags = "SELF";
            if (pars.Length == 1) flags = "SELF_BEFORE_AFTER";

            if (flags == "" || pars.Length == 0)
                throw new ArgumentException(String.Format(_wrongParams, "DESCENDANTS"));

            List<TMember> mList = new List<TMember>();

            // A set argument is used as the working list, and members are only added to it when
            // the argument is a single member.
            if (pars[0] is List<TMember>)
                mList = (List<TMember>)pars[0];

            TMember m = _member(pars[0]);
            if (m != null)
                mList.Add(m);

            if (mList.Count == 0)
                return null;

            List<TCubeMember> outp = new List<TCubeMember>();

            int src = mList[0].Level.Index;
            TLevel old = null;
            if (pars.Length > 1)
            {
                int dst;
                // Numeric text means a depth relative to the first member's level: a source at
                // level 1 with "2" targets level 3, if that level exists. Otherwise the argument
                // is resolved as a level name or object, and with no usable level the source level
                // itself is the target.
                if ((pars[1] is string) && Int32.TryParse((string)pars[1], out dst))
                {
                    dst = src + dst;
                    if (dst >= 0 && dst < mList[0].Level.Hierarchy.Levels.Count)
                        old = mList[0].Level.Hierarchy.Levels[dst];
                }
                if (old == null)
                    old = _level(pars[1]);


            }
            if (old == null)
                old = mList[0].Level;

            // Flags are tested by substring, so BEFORE_AND_AFTER sets both isBefore and isAfter,
            // and SELF_BEFORE_AFTER sets all three.
            bool isLeaves = flags.Contains("LEAVES");
            bool isSelf = flags.Contains("SELF");
            bool isBefore = flags.Contains("BEFORE");
            bool isAfter = flags.Contains("AFTER");
            int oi = old.Index;

            // Only members on the same level as the first list member are expanded; the others in
            // a mixed set are skipped.
            foreach (TMember tm in mList)
                if (tm.CubeMember != null && tm.Level == mList[0].Level)
                {
                    // The member itself is judged against the target level here, and the recursive
                    // call below covers its descendants.
                    if (src < oi)
                        if (isBefore)
                            outp.Add(tm.CubeMember);
                    if (src == oi)
                        if (isSelf)
                            outp.Add(tm.CubeMember);
                    if (src > oi)
                        if (isAfter)
                            outp.Add(tm.CubeMember);
                    if (src == oi)
                        if (isLeaves)
                            if (tm.NextLevelChildren.Count == 0)
                                outp.Add(tm.CubeMember);

                    outp.AddRange(_Descendants(tm.CubeMember, old.CubeLevel, isSelf, isBefore, isAfter, isLeaves));
                }

            return outp.Select(cm => old.Hierarchy.FindMemberByUniqueName(cm.UniqueName)).ToList();

        }

        /// <summary>
        /// Recursive walk that yields the cube descendants of m which match the flags relative to
        /// level l. srcArg is the index of the level of m's children. A subtree is pruned once its
        /// children lie below the target level and AFTER is not set, or lie on the target level and
        /// none of AFTER, SELF or LEAVES is set. For example, with SELF, the target at index 2 and
        /// m at index 0, nothing is yielded at index 1 and the grandchildren are yielded at index
        /// 2.
        /// </summary>
        private IEnumerable<TCubeMember> _Descendants(TCubeMember m, TCubeLevel l, bool isSelf, bool isBefore, bool isAfter, bool isLeaves)
        {
            int srcArg = m.ParentLevel.Hierarchy.Levels.IndexOf(m.ParentLevel) + 1;
            int dstArg = l.Hierarchy.Levels.IndexOf(l);

            if (!(srcArg > dstArg && !isAfter))
            {
                if (!(srcArg == dstArg && !isAfter && !isSelf && !isLeaves))
                {
                    foreach (TCubeMember child in m.NextLevelChildren)
                    {
                        if (isLeaves)
                            if (child.NextLevelChildren.Count == 0)
                                yield return child;

                        if (srcArg < dstArg)
                            if (isBefore)
                                yield return child;

                        if (srcArg == dstArg)
                            if (isSelf)
                                yield return child;

                        if (srcArg > dstArg)
                            if (isAfter)
                                yield return child;

                        foreach (TCubeMember ch1 in _Descendants(child, l, isSelf, isBefore, isAfter, isLeaves))
                            yield return ch1;
                    }
                }
            }
        }

        /// <summary>
        /// Siblings when both parents resolve to the same object; members without a parent are
        /// never siblings.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object issibling(params object[] pars)
        {
            if (pars.Length != 2)
                return null;

            object p1 = parent(new object[] { pars[0] });
            object p2 = parent(new object[] { pars[1] });
            return (p1 != null && p1 == p2);
        }

        /// <summary>
        /// An offset of -1 to lag gives the next member on the level and 1 gives the previous one.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object nextmember(params object[] pars)
        {
            if (pars.Length != 1)
                return null;

            return lag(new object[] { pars[0], -1 });
        }

        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object prevmember(params object[] pars)
        {
            if (pars.Length != 1)
                return null;

            return lag(new object[] { pars[0], 1 });
        }

        /// <summary>
        /// Expands a member into a one-item list. A level expands into its common members, and a
        /// hierarchy into the common members of all its levels. Names are tried as member, then
        /// level, then hierarchy, so a name matching a member wins.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Set)]
        internal object members(params object[] pars)
        {
            if (pars.Length != 1)
                throw new InvalidOperationException(String.Format(_wrongParams, "MEMBERS"));

            TMember m = _member(pars[0]);
            if (m != null)
                return new List<TMember>(1) { m };

            TLevel l = _level(pars[0]);
            if (l != null)
                return l.Members.Where(item => item.MemberType == TMemberType.mtCommon).ToList();

            THierarchy h = _hierarchy(pars[0]);
            if (h != null)
            {
                // A hierarchy whose levels are not set up yet is initialised before its members
                // are read.
                if (h.Levels == null)
                    h.InitHierarchy(-1);
                return h.Levels.SelectMany(item => item.Members).Where(item => item.MemberType == TMemberType.mtCommon).ToList();
            }
            return null;
        }

        /// <summary>
        /// Evaluates each member of the set at a clone of the current address, with the measure
        /// overridden when a third argument names one. It keeps the n highest values, where n comes
        /// from the second argument. Empty cells are dropped, and since OrderByDescending is
        /// stable, equal values keep their set order.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Set)]
        internal object topcount(params object[] pars)
        {
            List<TMember> mList = pars[0] as List<TMember>;
            if (mList == null || mList.Count == 0)
                return null;

            TMeasure m;
            ICubeAddress ctx = context.fAddress.Clone();

            if (pars.Length > 2 && (m = _measure(pars[2])) != null)
                ctx.Measure = m;

            System.Nullable<double> dbScan = TryParseObject(pars[1]);
            if (dbScan == null)
                return null;

            List<KeyValuePair<TMember, double>> dbl = new List<KeyValuePair<TMember, double>>();
            foreach (TMember mem in mList)
            {
                ctx.AddMember(mem);
                object v = context.GetValue(ctx);
                if (v != null)
                    dbl.Add(new KeyValuePair<TMember, double>(mem, Convert.ToDouble(v)));
            }

            var tCollection = (from pair in dbl orderby pair.Value descending select pair).Take(Convert.ToInt32(dbScan.Value));
            return tCollection.Select(item => item.Key).ToList();

        }

        /// <summary>
        /// The n lowest values, with empty cells placed first: n=3 with one empty member gives that
        /// member plus the two smallest values. When the empty members alone reach n, only they are
        /// returned. Union drops a member that appears twice.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Set)]
        internal object bottomcount(params object[] pars)
        {
            List<TMember> mList = pars[0] as List<TMember>;
            if (mList == null || mList.Count == 0)
                return null;

            List<TMember> tList = new List<TMember>();

            TMeasure m;
            ICubeAddress ctx = context.fAddress.Clone();

            if (pars.Length > 2 && (m = _measure(pars[2])) != null)
                ctx.Measure = m;

            System.Nullable<double> tInt = TryParseObject(pars[1]);
            if (tInt == null)
                return null;
            int tn = Convert.ToInt32(tInt.Value);

            List<KeyValuePair<TMember, double>> tList2 = new List<KeyValuePair<TMember, double>>();
            foreach (TMember mem in mList)
            {
                ctx.AddMember(mem);
                object val = context.GetValue(ctx);
                if (val != null)
                    tList2.Add(new KeyValuePair<TMember, double>(mem, Convert.ToDouble(val)));
                else
                {
                    tList.Add(mem);
                    if (tList.Count >= tn)
                        return tList;
                }
            }

            tn -= tList.Count;
            IEnumerable<TMember> tIn1 = (from pair in tList2 orderby pair.Value select pair).Take(tn).Select(item => item.Key);
            return tList.Union(tIn1).ToList();
        }

        /// <summary>
        /// Empty members come first, then values in ascending order until the running sum reaches
        /// the percentage of the total of the non-empty values. With values 10, 20 and 70 and 30
        /// percent, the threshold is 30, and 10 plus 20 reaches it, so two members are returned. A
        /// percentage of zero or less stops at the first empty member.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Set)]
        internal object bottompercent(params object[] pars)
        {
            List<TMember> mList = pars[0] as List<TMember>;
            if (mList == null || mList.Count == 0)
                return null;

            ICubeAddress ctx = context.fAddress.Clone();

            TMeasure m;
            if (pars.Length > 2 && (m = _measure(pars[2])) != null)
                ctx.Measure = m;

            System.Nullable<double> tInt = TryParseObject(pars[1]);
            if (tInt == null)
                return null;

            List<TMember> tList = new List<TMember>();
            List<KeyValuePair<TMember, double>> tList2 = new List<KeyValuePair<TMember, double>>();
            double initD = 0;
            foreach (TMember mem in mList)
            {
                ctx.AddMember(mem);
                object val = context.GetValue(ctx);
                if (val != null)
                {
                    double d = Convert.ToDouble(val);
                    tList2.Add(new KeyValuePair<TMember, double>(mem, d));
                    initD += d;
                }
                else
                {
                    tList.Add(mem);
                    if (tInt.Value <= 0)
                        return tList;
                }
            }

            double acc = 0;
            foreach (var pair in tList2.OrderBy(item => item.Value))
            {
                tList.Add(pair.Key);
                acc += pair.Value;
                if (acc >= initD * tInt.Value / 100)
                    return tList;
            }

            return tList;
        }

        /// <summary>
        /// Same ascending walk, but the threshold is the raw second argument: values 10, 20 and 70
        /// with a sum of 25 return the 10 and 20 members, since 30 is at least 25.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Set)]
        internal object bottomsum(params object[] pars)
        {
            List<TMember> mList = pars[0] as List<TMember>;
            if (mList == null || mList.Count == 0)
                return null;

            ICubeAddress ctx = context.fAddress.Clone();

            TMeasure m;
            if (pars.Length > 2 && (m = _measure(pars[2])) != null)
                ctx.Measure = m;

            System.Nullable<double> tInt = TryParseObject(pars[1]);
            if (tInt == null)
                return null;

            List<TMember> tList = new List<TMember>();
            List<KeyValuePair<TMember, double>> tList2 = new List<KeyValuePair<TMember, double>>();
            foreach (TMember mem in mList)
            {
                ctx.AddMember(mem);
                object val = context.GetValue(ctx);
                if (val != null)
                {
                    double d = Convert.ToDouble(val);
                    tList2.Add(new KeyValuePair<TMember, double>(mem, d));
                }
                else
                {
                    tList.Add(mem);
                    if (tInt.Value <= 0)
                        return tList;
                }
            }

            double acc = 0;
            foreach (var pair in tList2.OrderBy(item => item.Value))
            {
                tList.Add(pair.Key);
                acc += pair.Value;
                if (acc >= tInt.Value)
                    return tList;
            }

            return tList;
        }

        /// <summary>
        /// First n members of the set, with n defaulting to 1; Take returns fewer when the set is
        /// shorter and none when n is zero or less.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Set)]
        internal object head(params object[] pars)
        {
            List<TMember> tList = pars[0] as List<TMember>;
            if (tList == null)
                return null;

            int n = 1;
            if (pars.Length > 1)
            {
                System.Nullable<double> tInt = TryParseObject(pars[1]);
                if (tInt == null)
                    return null;
                n = Convert.ToInt32(tInt.Value);
            }

            return tList.Take(n).ToList();

        }

        /// <summary>
        /// Last n members, with n defaulting to 1. When n is smaller than the set, the leading
        /// items are removed from the list object that was passed in, so anything else holding that
        /// list sees it shortened.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Set)]
        internal object tail(params object[] pars)
        {
            List<TMember> tList = pars[0] as List<TMember>;
            if (tList == null)
                return null;

            int n = 1;
            if (pars.Length > 1)
            {
                System.Nullable<double> tInt = TryParseObject(pars[1]);
                if (tInt == null)
                    return null;
                n = Convert.ToInt32(tInt.Value);
            }

            if (n >= tList.Count)
                return tList;

            tList.RemoveRange(0, tList.Count - n);
            return tList;
        }

        /// <summary>
        /// Removes repeated members by default equality and keeps the first occurrence of each.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Set)]
        internal object distinct(params object[] pars)
        {
            List<TMember> tList = pars[0] as List<TMember>;
            if (tList == null)
                return null;

            return tList.Distinct().ToList();
        }

        /// <summary>
        /// Descending counterpart of bottompercent that drops empty cells: with values 70, 20 and
        /// 10 and 50 percent, the threshold is 50, and 70 alone reaches it.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Set)]
        internal object toppercent(params object[] pars)
        {
            List<TMember> mList = pars[0] as List<TMember>;
            if (mList == null || mList.Count == 0)
                return null;

            ICubeAddress ctx = context.fAddress.Clone();

            TMeasure m;
            if (pars.Length > 2 && (m = _measure(pars[2])) != null)
                ctx.Measure = m;

            System.Nullable<double> tInt = TryParseObject(pars[1]);
            if (tInt == null)
                return null;

            List<TMember> tList = new List<TMember>();
            List<KeyValuePair<TMember, double>> tList2 = new List<KeyValuePair<TMember, double>>();
            double initD = 0;
            foreach (TMember mem in mList)
            {
                ctx.AddMember(mem);
                object val = context.GetValue(ctx);
                if (val != null)
                {
                    double d = Convert.ToDouble(val);
                    tList2.Add(new KeyValuePair<TMember, double>(mem, d));
                    initD += d;
                }
            }

            double acc = 0;
            foreach (var pair in tList2.OrderByDescending(item => item.Value))
            {
                tList.Add(pair.Key);
                acc += pair.Value;
                if (acc >= initD * tInt.Value / 100)
                    return tList;
            }

            return tList;
        }

        /// <summary>
        /// Highest values in descending order until their sum reaches the second argument; empty
        /// cells are skipped.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Set)]
        internal object topsum(params object[] pars)
        {
            List<TMember> mList = pars[0] as List<TMember>;
            if (mList == null || mList.Count == 0)
                return null;

            ICubeAddress ctx = context.fAddress.Clone();

            TMeasure m;
            if (pars.Length > 2 && (m = _measure(pars[2])) != null)
                ctx.Measure = m;

            System.Nullable<double> tInt = TryParseObject(pars[1]);
            if (tInt == null)
                return null;

            List<TMember> tList = new List<TMember>();
            List<KeyValuePair<TMember, double>> tList2 = new List<KeyValuePair<TMember, double>>();
            foreach (TMember mem in mList)
            {
                ctx.AddMember(mem);
                object val = context.GetValue(ctx);
                if (val != null)
                {
                    double d = Convert.ToDouble(val);
                    tList2.Add(new KeyValuePair<TMember, double>(mem, d));
                }
            }

            double acc = 0;
            foreach (var pair in tList2.OrderByDescending(item => item.Value))
            {
                tList.Add(pair.Key);
                acc += pair.Value;
                if (acc >= tInt.Value)
                    return tList;
            }

            return tList;
        }

        /// <summary>
        /// Parent of a member; a wrong argument count throws.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object parent(params object[] pars)
        {
            if (pars.Length != 1)
                throw new InvalidOperationException(String.Format(_wrongParams, "PARENT"));
            TMember m = _member(pars[0]);
            if (m != null)
                return m.Parent;
            return null;
        }

        /// <summary>
        /// Mirror of openingperiod that returns the last descendant on the level, or the last
        /// member of the whole level.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Time)]
        internal object closingperiod(params object[] pars)
        {
            TLevel lvlObj = null;
            if (pars.Length > 0)
                lvlObj = _level(pars[0]);
            else
            {
                for (int i = 0; i < context.fAddress.LevelsCount; i++)
                {
                    TLevel l = context.fAddress.Levels(i);
                    if (l.Hierarchy.Dimension.CubeDimension.IsTimeDimension)
                    {
                        lvlObj = l;
                        break;
                    }
                }
            }

            if (lvlObj == null)
                return null;


            TMember mObj = null;
            if (pars.Length > 1)
                mObj = _member(pars[1]);

            if (mObj != null)
            {
                List<TMember> l = (List<TMember>)descendants(mObj, lvlObj);
                return (l != null && l.Count != 0) ? l.Last() : null;
            }
            else
                return lvlObj.FindMember(lvlObj.CubeLevel.Members.Last().UniqueName);

        }

        /// <summary>
        /// Largest value over the set; with no values, the nullable Max gives null instead of
        /// throwing.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Statistical)]
        internal object max(params object[] pars)
        {
            List<TMember> mList = pars[0] as List<TMember>;
            if (mList == null || mList.Count == 0)
                return null;

            ICubeAddress ctx = context.fAddress.Clone();

            TMeasure m;
            if (pars.Length > 1 && (m = _measure(pars[1])) != null)
                ctx.Measure = m;

            // Empty cells are left out, so they do not pull the maximum or minimum toward zero.
            List<double> tList = _setToValues(mList, ctx);
            return tList.Cast<double?>().Max();
        }

        /// <summary>
        /// Smallest value over the set, with the same null result when no cell has a value.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Statistical)]
        internal object min(params object[] pars)
        {
            List<TMember> mList = pars[0] as List<TMember>;
            if (mList == null || mList.Count == 0)
                return null;

            ICubeAddress ctx = context.fAddress.Clone();

            TMeasure m;
            if (pars.Length > 1 && (m = _measure(pars[1])) != null)
                ctx.Measure = m;

            List<double> tList = _setToValues(mList, ctx);
            return tList.Cast<double?>().Min();
        }

        /// <summary>
        /// Median of the non-empty values, computed by TEvaluator.Median.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Statistical)]
        internal object median(params object[] pars)
        {
            List<TMember> mList = pars[0] as List<TMember>;
            if (mList == null || mList.Count == 0)
                return null;

            ICubeAddress ctx = context.fAddress.Clone();

            TMeasure m;
            if (pars.Length > 1 && (m = _measure(pars[1])) != null)
                ctx.Measure = m;

            List<double> tList = _setToValues(mList, ctx);
            return TEvaluator.Median(tList);
        }

        /// <summary>
        /// Sum of the non-empty values; a set whose cells are all empty gives 0.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Statistical)]
        internal object sum(params object[] pars)
        {
            List<TMember> mList = pars[0] as List<TMember>;
            if (mList == null || mList.Count == 0)
                return null;

            ICubeAddress ctx = context.fAddress.Clone();

            TMeasure m;
            if (pars.Length > 1 && (m = _measure(pars[1])) != null)
                ctx.Measure = m;

            List<double> tList = _setToValues(mList, ctx);
            return tList.Sum();
        }

        /// <summary>
        /// Counts distinct members in the set without reading any cell values; an empty list gives
        /// 0.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Statistical)]
        internal object distinctcount(params object[] pars)
        {
            List<TMember> mList = pars[0] as List<TMember>;
            if (mList != null)
                return (mList.Distinct().Count());
            return null;
        }

        /// <summary>
        /// Covariance between two measures over a set. The second argument is the first measure,
        /// and the second measure is the third argument or else the current address's measure. Only
        /// members with values for both measures take part.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Statistical)]
        internal object covariance(params object[] pars)
        {
            if (pars.Length < 2)
                throw new InvalidOperationException(String.Format(_wrongParams, "COVARIANCE"));

            TMeasure m1 = _measure(pars[1]);
            TMeasure m2 = context.fAddress.Measure;

            if (pars.Length == 3)
                m2 = _measure(pars[2]);

            List<TMember> mList = pars[0] as List<TMember>;
            if (mList == null)
                return null;

            List<double> l1, l2;
            _setToValues2(mList, m1, m2, out l1, out l2);

            return (TEvaluator.Covariance(l1.ToArray(), l2.ToArray()));
        }

        /// <summary>
        /// Reads the cell value of each member under ctx, or under a fresh clone when ctx is null,
        /// and skips empty cells, so the result can be shorter than the set.
        /// </summary>
        private List<double> _setToValues(List<TMember> list, ICubeAddress ctx)
        {
            List<double> l = new List<double>();

            if (ctx == null)
                ctx = context.fAddress.Clone();

            foreach (TMember m in list)
            {
                ctx.AddMember(m);
                object o = context.GetValue(ctx);
                if (o != null)
                    l.Add(Convert.ToDouble(o));
            }
            return l;
        }

        /// <summary>
        /// Divides by the full set size, so empty cells count as members: values 4 and 6 over three
        /// members give 10/3.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Statistical)]
        internal object avg(params object[] pars)
        {
            List<TMember> mList = pars[0] as List<TMember>;
            if (mList == null || mList.Count == 0)
                return null;

            ICubeAddress ctx = context.fAddress.Clone();

            TMeasure m;
            if (pars.Length > 1 && (m = _measure(pars[1])) != null)
                ctx.Measure = m;

            List<double> tList = _setToValues(mList, ctx);
            return tList.Sum() / mList.Count;
        }

        /// <summary>
        /// Chooses the second or third argument. A boolean condition is used directly, and any
        /// other condition is true when its number is non-zero. Both branches were already
        /// evaluated before the call.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Value)]
        internal object iif(params object[] pars)
        {
            if (pars.Length != 3) throw new InvalidOperationException(String.Format(_wrongParams, "IIF"));

            if (pars[0] is bool)
            {
                if (!(bool)pars[0])
                    return pars[2];
            }
            else
            {
                System.Nullable<double> v = TryParseObject(pars[0]);
                if (v == null || v == 0)
                    return pars[2];
            }

            return pars[1];
        }

        private void _setToValues2(List<TMember> list, TMeasure m1, TMeasure m2, out List<double> l1, out List<double> l2)
        {
            ICubeAddress ctx1 = context.fAddress.Clone();
            ICubeAddress ctx2 = context.fAddress.Clone();

            ctx1.Measure = m1;
            ctx2.Measure = m2;

            l1 = new List<double>();
            l2 = new List<double>();

            foreach (TMember m in list)
            {
                ctx1.AddMember(m);
                object o = context.GetValue(ctx1);
                double d1, d2;
                if (o != null)
                {
                    try
                    {
                        d1 = Convert.ToDouble(o);
                    }
                    catch
                    {
                        continue;
                    }

                    ctx2.AddMember(m);
                    o = context.GetValue(ctx2);
                    if (o != null)
                    {
                        try
                        {
                            d2 = Convert.ToDouble(o);
                        }
                        catch
                        {
                            continue;
                        }

                        l1.Add(d1);
                        l2.Add(d2);
                    }
                }
            }
        }

        /// <summary>
        /// Correlation between two measures, with the same argument rules and pairing as
        /// covariance.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Statistical)]
        internal object correlation(params object[] pars)
        {

            if (pars.Length < 2)
                throw new InvalidOperationException(String.Format(_wrongParams, "CORRELATION"));

            TMeasure m1 = _measure(pars[1]);
            TMeasure m2 = context.fAddress.Measure;
            if (pars.Length == 3)
                m2 = _measure(pars[2]);

            List<TMember> mList = pars[0] as List<TMember>;
            if (mList == null)
                return null;

            List<double> l1, l2;
            _setToValues2(mList, m1, m2, out l1, out l2);
            return (TEvaluator.Correlation(l1.ToArray(), l2.ToArray()));

        }

        /// <summary>
        /// First argument that has a numeric value: an empty cell, then "5", then 7 yields 5; when
        /// none of them has a value the result is null.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Statistical)]
        internal object coalesceempty(params object[] pars)
        {
            foreach (object o in pars)
            {
                System.Nullable<double> d = TryParseObject(o);
                if (d != null)
                    return d.Value;
            }
            return null;
        }

        /// <summary>
        /// Accepts a member object or looks a member up by name on the grid; any other type gives
        /// null. The three helpers below follow the same pattern for measures, levels and
        /// hierarchies.
        /// </summary>
        TMember _member(object src)
        {
            TMember m = src as TMember;
            if (src is string)
                m = this.context.fGrid.FindMemberByName((string)src);

            return m;
        }

        TMeasure _measure(object src)
        {
            TMeasure m = src as TMeasure;
            if (src is string)
                m = this.context.FindMeasureByName((string)src);

            return m;
        }

        TLevel _level(object src)
        {
            TLevel l = src as TLevel;
            if (src is string)
                l = this.context.fGrid.Dimensions.FindLevel((string)src);
            return l;
        }

        THierarchy _hierarchy(object src)
        {
            THierarchy h = src as THierarchy;
            if (src is string)
                h = this.context.fGrid.Dimensions.FindHierarchy((string)src);
            return h;
        }

        /// <summary>
        /// Member at the same relative place in an earlier period. The first argument is the period
        /// level, the second is the offset (1 when missing or not numeric), and the third is the
        /// origin member, which defaults to the current member of the level's hierarchy. The
        /// origin's ancestor on that level is shifted back by the offset, and the origin's
        /// child-index path under it is replayed under the shifted ancestor.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Time)]
        internal object parallelperiod(params object[] pars)
        {
            if (pars.Length == 0)
                return null;

            TLevel l = (pars[0] as TLevel) ?? ((pars[0] is string) ? context.FindLevelByName((string)pars[0]) : null);
            if (l == null)
                return null;

            TMember origin = (pars.Length == 3) ?
                _member(pars[2]) : context.fAddress.GetMemberByHierarchy(l.Hierarchy);

            if (origin == null)
                return null;

            TMember m = (TMember)ancestor(origin, l);
            if (m == null)
                return null;

            if (origin.CubeMember == null || m.CubeMember == null)
                return null;

            int ind2;
            if (pars.Length < 2 || !int.TryParse(Convert.ToString(pars[1]), out ind2))
                ind2 = 1;

            int ind = ((List<TCubeMember>)m.CubeMember.ParentLevel.Members).IndexOf(m.CubeMember) - ind2;
            if (ind < 0 || ind >= ((List<TCubeMember>)m.CubeMember.ParentLevel.Members).Count)
                return null;

            TCubeMember tm = ((List<TCubeMember>)m.CubeMember.ParentLevel.Members)[ind];


            // The path is pushed from the origin upward and popped top-down. If the origin is the
            // third child of an ancestor at position 5, an offset of 1 gives the third child of
            // the member at position 4. A missing child on the way gives null.
            Stack<int> ms = new Stack<int>();

            TCubeMember ch = origin.CubeMember;
            while (ch != m.CubeMember)
            {
                TCubeMember p = ch.Parent;
                if (p == null)
                    return null;

                ms.Push(((List<TCubeMember>)p.NextLevelChildren).IndexOf(ch));
                ch = p;
            }

            while (ms.Count > 0)
            {
                ind = ms.Pop();
                if (ind >= ((List<TCubeMember>)tm.NextLevelChildren).Count)
                    return null;
                tm = ((List<TCubeMember>)tm.NextLevelChildren)[ind];
            }

            THierarchy hh = l.Hierarchy;
            return hh.FindMemberByUniqueName(tm.UniqueName);
        }

        /// <summary>
        /// Members under the parent of a member, including the member itself, with Children and
        /// NextLevelChildren merged without duplicates. A member with no parent gives null.
        /// </summary>
        internal object siblings(params object[] pars)
        {
            if (pars.Length != 1)
                throw new InvalidOperationException(String.Format(_wrongParams, "SIBLINGS"));

            TMember m = _member(pars[0]);

            if (m != null)
                m = m.Parent;

            if (m == null)
                return null;


            return m.Children.Union(m.NextLevelChildren).ToList();
        }

        /// <summary>
        /// Builds a set from the arguments and flattens list arguments into it. Text is tried as a
        /// measure first, then as a member. A set cannot hold both measures and members, and mixing
        /// them throws. Repeated entries are removed in first-seen order.
        /// </summary>
        internal object set(params object[] pars)
        {
            if (pars.Length == 0)
                return null;

            List<TMeasure> mList = new List<TMeasure>();
            List<TMember> lvlList = new List<TMember>();
            foreach (object p in pars)
            {
                if (p is List<TMeasure>) mList.AddRange((List<TMeasure>)p);
                if (p is List<TMember>) lvlList.AddRange((List<TMember>)p);

                TMeasure m = _measure(p);
                if (m != null)
                    mList.Add(m);
                else
                {
                    TMember mbr = _member(p);
                    if (mbr != null)
                        lvlList.Add(mbr);
                }
            }

            if (mList.Count != 0 && lvlList.Count != 0)
                throw new ArgumentException(String.Format(_wrongParams, "SET"));

            if (mList.Count > 0)
                return mList.Distinct().ToList();

            if (lvlList.Count > 0)
                return lvlList.Distinct().ToList();

            return null;
        }

        /// <summary>
        /// Builds a cell address by cloning the current one and adding each member, while a measure
        /// name replaces the measure. Text that is not a measure is ignored, and any null argument
        /// makes the whole tuple null. TryParseObject later reads the cell at the returned address.
        /// </summary>
        internal object tuple(params object[] pars)
        {
            ICubeAddress ctx = context.fAddress.Clone();

            foreach (object p in pars)
            {
                if (p == null)
                    return null;

                if (p is TMember)
                    ctx.AddMember((TMember)p);

                if (p is string)
                {
                    TMeasure m = context.FindMeasureByName((string)p);
                    if (m != null)
                        ctx.Measure = m;
                }
            }

            return ctx;
        }

        /// <summary>
        /// Member under the second argument that sits in the same relative place as the first
        /// argument does under its own ancestor on the second argument's level. Unresolvable
        /// members give false. Different hierarchies, or a first member above the second, give
        /// null.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object cousin(params object[] pars)
        {
            if (pars.Length != 2)
                return null;

            TMember m1 = _member(pars[0]);
            TMember m2 = _member(pars[1]);

            if (m1 == null || m2 == null || m1.CubeMember == null || m2.CubeMember == null)
                return false;

            if (m1.Level.Hierarchy != m2.Level.Hierarchy)
                return null;

            if (m1.Level.Index < m2.Level.Index)
                return null;

            TCubeMember tm = m2.CubeMember;

            Stack<int> ms = new Stack<int>();

            // Walks from m1 up to m2's level while recording the child index at each step, then
            // follows those indexes down from m2. If m1 is the second child of its parent on that
            // level, the result is m2's second child.
            TCubeMember ch = m1.CubeMember;
            while (ch.ParentLevel != m2.CubeMember.ParentLevel)
            {
                TCubeMember p = ch.Parent;
                if (p == null)
                    return null;

                ms.Push(((List<TCubeMember>)p.NextLevelChildren).IndexOf(ch));
                ch = p;
            }

            while (ms.Count > 0)
            {
                int i = ms.Pop();
                if (i >= ((List<TCubeMember>)tm.NextLevelChildren).Count)
                    return null;
                tm = ((List<TCubeMember>)tm.NextLevelChildren)[i];
            }

            return m1.Level.FindMember(tm.UniqueName);
        }

        /// <summary>
        /// First child, taken from Children, or from NextLevelChildren when Children is empty.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object firstchild(params object[] pars)
        {
            TMember m = _member(pars[0]);

            if (m == null)
                return null;

            return m.Children.FirstOrDefault() ?? m.NextLevelChildren.FirstOrDefault();
        }

        /// <summary>
        /// Members from the start of the enclosing period up to a time member. The member comes
        /// from the second argument or else from the first time-dimension member on the current
        /// address. The period level comes from the first argument or else is the member's parent
        /// level, and a member on the top level counts from that level's first member.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Time)]
        internal object periodstodate(params object[] pars)
        {
            TMember m = null;
            TCubeMember tcm = null;
            TLevel l = null;
            if (pars.Length > 1)
                m = _member(pars[1]);

            if (m == null)
            {
                foreach (TMember mem in context.fAddress.FLevelsAndMembers.Values)
                    if (mem.Level.Hierarchy.Dimension.CubeDimension.IsTimeDimension)
                    {
                        m = mem;
                        break;
                    }
            }

            if (m == null || m.CubeMember == null)
                return null;

            if (pars.Length > 0)
                l = _level(pars[0]);

            if (l == null)
            {
                l = m.Level;
                if (l.Index == 0)
                    tcm = l.CubeLevel.Members[0];
                else
                    l = l.Hierarchy.Levels[l.Index - 1];
            }

            if (tcm == null)
            {
                if (l.Hierarchy != m.Level.Hierarchy)
                    return null;
                // Climbs to the ancestor on the period level, then follows first children down to
                // the member's level, which gives the first member of the period.
                TMember mm = m;
                while (mm.Level != l)
                    mm = mm.Parent;
                tcm = mm.CubeMember;

                while (tcm.ParentLevel != m.Level.CubeLevel)
                {
                    if (tcm.NextLevelChildren.Count == 0)
                        return null;
                    tcm = tcm.NextLevelChildren[0];
                }
            }

            // The range runs from the period's first member to the member itself: start 4 and
            // member 7 give 7-4+1 = 4 members. A member before the start gives null.
            int ind = ((List<TCubeMember>)tcm.ParentLevel.Members).IndexOf(tcm);

            int count = ((List<TCubeMember>)m.CubeMember.ParentLevel.Members).IndexOf(m.CubeMember);
            if (count < ind)
                return null;

            count = count - ind + 1;

            return ((List<TCubeMember>)tcm.ParentLevel.Members).GetRange(ind, count).Select(item => m.Level.FindMember(item.UniqueName)).ToList();
        }
    }
}
