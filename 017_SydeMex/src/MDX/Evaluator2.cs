using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Data;
#if CYRITIA_WEB
using SydeMex.CyriTia.Web;
using SydeMex.CyriTia.Common;
#else
using SydeMex.WinForms;
using TMemberType = SydeMex.Common.TMemberType;
#endif
namespace MDX
{
    internal class Evaluator2
    {
        private static Evaluator2 fInstance = new Evaluator2();
        private static Type fType = typeof(Evaluator2);
        private static int fDepth = 0;
        private TEvaluator fEvaluator;

        /// <summary>
        /// Turns any evaluated argument into a number, or into null for an empty value. The checks
        /// run in this order: a double, a tuple address (read as a cell), numeric text, a measure
        /// name, and then a member name. For example "12.5" gives 12.5, while "[Sales]" is read as
        /// that measure at the sibling position of the current cell.
        /// </summary>
        private double? GetDouble(object value)
        {
            if(value == null)
                return null;

            if(value is double)
                return (double)value;

            if(value is ICubeAddress)
            {
                var v = fEvaluator.GetValue((ICubeAddress)value);

                if(v == null)
                    return null;

                return Convert.ToDouble(v);
            }

            string text = value.ToString();

            double number;

            // Numeric text is tried before any name lookup. A member or measure whose name parses
            // as a number is therefore never looked up.
            if(double.TryParse(text, out number))
            {
                return number;
            }

            var measure = fEvaluator.FindMeasureByName(text);
            if(measure != null)
            {
                var v = fEvaluator.SiblingValue(fEvaluator.fGrid.Measures.Level.FindMember(measure.UniqueName));

                if(v == null)
                    return null;

                return Convert.ToDouble(v);
            }

            var member = ToMember(value);

            if(member != null)
            {
                var v = fEvaluator.SiblingValue(member);

                if(v == null)
                    return null;

                return Convert.ToDouble(v);
            }

            // Anything that cannot be resolved counts as empty. Callers treat null as "no value"
            // and do not treat it as zero.
            return null;
        }

        /// <summary>
        /// Entry point for one calculated cell. It takes the expression from the cell's measure, or
        /// else from the first calculated member that has a non-empty expression, then parses it
        /// and evaluates it to a double or null.
        /// </summary>
        public static object Calculate(TEvaluator eval)
        {
            TEvaluator previousEvaluator = fInstance.fEvaluator;
            try
            {

                string exp = "";

                if(eval.fAddress.Measure != null && !string.IsNullOrEmpty(eval.fAddress.Measure.Expression))
                {
                    exp = eval.fAddress.Measure.Expression;
                }
                else
                {
                    //Для расчета вычисляемых членов из гридов, например.
                    foreach(TCalculatedMember cm in eval.CalculatedMembers.Cast<TCalculatedMember>())
                    {
                        // Only the first calculated member with an expression is used, and the
                        // rest are ignored.
                        if(!string.IsNullOrEmpty(cm.Expression))
                        {
                            exp = cm.Expression;
                            break;
                        }
                    }
                }

                // fDepth is static and shared by every nested Calculate call. A calculated measure
                // that refers to itself directly or indirectly re-enters here, so the counter
                // stops the recursion. 0x14 is 20, and because the test uses the value before the
                // increment, the 22nd nested level is the first to throw. The expression is
                // resolved first so that the error message can show it.
                if(fDepth++ > 0x14)
                {
                    throw new ApplicationException("The loopback detected while calculating the following expression: " + exp);
                }

                // A single static instance serves every call, and the reflected function methods
                // read fEvaluator from it. It must therefore be set before EvaluateNode runs, and
                // a nested calculation replaces it until it returns.
                fInstance.fEvaluator = eval;

                MDXParser parser = new MDXParser(exp);
                try
                {
                    parser.ParseExpression();
                    parser.GetNode();
                }
                catch(MDXParserException ex)
                {
                    StringBuilder sb = new StringBuilder("MDX parser exception: ");
                    foreach(Message msg in ex.Messages)
                    {
                        sb.AppendLine(msg.Text);
                    }

                    sb.AppendLine("Expression:");
                    sb.AppendLine(exp);

                    // The parser messages and the expression text are wrapped together so the grid
                    // can show the user which formula failed.
                    throw new ApplicationException(sb.ToString(), ex);
                }

                System.Windows.Forms.TreeNode root = new System.Windows.Forms.TreeNode();
                parser.FillTree(root);

                // The top expression is the first child of the filled root. Whatever it yields,
                // whether a member, an address, text or a number, is reduced to a double here. A
                // result that GetDouble cannot reduce becomes an empty cell.
                return fInstance.GetDouble(EvaluateNode(root.Nodes[0]));
            }
            finally
            {
                // This runs even when parsing or evaluation throws, so an exception cannot leave
                // the shared depth counter raised for later calculations.
                fDepth--;
                fInstance.fEvaluator = previousEvaluator;
            }
        }

        private static object EvaluateNode(System.Windows.Forms.TreeNode node)
        {
            // A leaf is returned as its raw text, such as "12.5", a member name or a level name.
            // Each function decides how to resolve that text, through GetDouble or through
            // ToMember, ToMeasure or ToLevel.
            if(node.Nodes.Count == 0)
                return node.Text;
            // Children are evaluated first and left to right, so every function receives values
            // that are already resolved and never receives subtrees.
            var args = new object[node.Nodes.Count];
            for(int i = 0; i < args.Length; i++)
            {
                args[i] = EvaluateNode(node.Nodes[i]);
            }
            // Operator symbols cannot be method names, so they are rewritten to the method that
            // implements them. The rewrite changes the node in place. This is harmless only
            // because Calculate builds a fresh tree on every call.
            switch(node.Text)
            {
                case "+":
                    node.Text = "add";
                    break;
                case "-":
                    // A minus sign with a single operand is negation. With two operands it is
                    // subtraction.
                    if(node.Nodes.Count == 1)
                        node.Text = "unarysub";
                    else
                        node.Text = "binarysub";
                    break;
                case "=":
                    node.Text = "operatorequal";
                    break;
                case ">":
                    node.Text = "operatorbigger";
                    break;
                case ">=":
                    node.Text = "operatorbiggerorequal";
                    break;
                case "<":
                    node.Text = "operatorless";
                    break;
                case "<=":
                    node.Text = "operatorlessorequal";
                    break;
                case "*":
                    node.Text = "mult";
                    break;
                case "/":
                    node.Text = "divide";
                    break;
                case "(tuple)":
                    node.Text = "tuple";
                    break;
                case "{...}":
                    node.Text = "set";
                    break;
                default:
                    break;
            }
            // The node text, lower-cased, is the name of an internal instance method of this
            // class, called through reflection with the already evaluated children as arguments.
            // Every internal method here can therefore be reached from an expression, and renaming
            // one changes the function name that expressions must use.
            return fType.InvokeMember(node.Text.ToLower(), System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.InvokeMethod
                | System.Reflection.BindingFlags.Instance, null, fInstance, args);
        }

        internal object unarysub(params object[] pars)
        {
            double? operand = GetDouble(pars[0]);

            if(operand == null)
                return null;

            return -operand.Value;
        }

        /// <summary>
        /// The comparison operators return null when either side is empty. Otherwise they return a
        /// bool, which iif tests directly.
        /// </summary>
        internal object operatorequal(params object[] pars)
        {
            double? left = GetDouble(pars[0]);
            double? right = GetDouble(pars[1]);

            if(left == null || right == null)
                return null;
            return left == right;
        }

        internal object operatorless(params object[] pars)
        {
            double? left = GetDouble(pars[0]);
            double? right = GetDouble(pars[1]);

            if(left == null || right == null)
                return null;
            return (left < right) && (left != null) && (right != null);
        }

        internal object operatorlessorequal(params object[] pars)
        {
            double? left = GetDouble(pars[0]);
            double? right = GetDouble(pars[1]);

            if(left == null || right == null)
                return null;
            return (left <= right) && (left != null) && (right != null);
        }

        internal object operatorbigger(params object[] pars)
        {
            double? left = GetDouble(pars[0]);
            double? right = GetDouble(pars[1]);

            if(left == null || right == null)
                return null;
            return (left > right) && (left != null) && (right != null);
        }

        internal object operatorbiggerorequal(params object[] pars)
        {
            double? left = GetDouble(pars[0]);
            double? right = GetDouble(pars[1]);

            if(left == null || right == null)
                return null;
            return (left >= right) && (left != null) && (right != null);
        }

        /// <summary>
        /// Returns the first member at the given level, or at the first time level of the current
        /// cell when no level is given. With a member argument it returns the first descendant of
        /// that member at the level. Without one it returns the first member of the whole level.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Time)]
        internal object openingperiod(params object[] pars)
        {
            TLevel level = null;

            if(pars.Length != 0)
            {
                level = ToLevel(pars[0]);
            }
            else
            {
                for(int i = 0; i < fEvaluator.fAddress.LevelsCount; i++)
                {
                    TLevel candidate = fEvaluator.fAddress.Levels(i);

                    if(candidate.Hierarchy.Dimension.CubeDimension.IsTimeDimension)
                    {
                        level = candidate;
                        break;
                    }
                }
            }

            // Задано или найдено
            if(level == null)
                return null;

            TMember member = null;

            if(pars.Length > 1)
                member = ToMember(pars[1]);

            if(member != null)
            {
                var ch = (List<TMember>)descendants(new object[] { member, level });
                if(ch == null || ch.Count == 0)
                    return null;

                return ch.First();
            }

            return level.FindMember(level.CubeLevel.Members.First().UniqueName);
        }

        internal object binarysub(params object[] pars)
        {
            double? left = GetDouble(pars[0]);
            double? right = GetDouble(pars[1]);

            if(left == null || right == null)
                return null;

            return left.Value - right.Value;
        }

        /// <summary>
        /// lead(m, n) is lag(m, -n). For example, lead of the 3rd member by 2 is the 5th member of
        /// the same level.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object lead(params object[] pars)
        {
            if(pars.Length != 2)
                return null;

            var offset = Convert.ToInt32(pars[1]);

            return lag(pars[0], -offset);
        }

        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object lastchild(params object[] pars)
        {
            TMember member = ToMember(pars[0]);

            if(member == null)
                return null;

            return (member.Children.LastOrDefault() ?? member.NextLevelChildren.LastOrDefault());
        }

        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object firstsibling(params object[] pars)
        {
            var parentMember = (TMember)parent(pars[0]);
            if(parentMember == null)
                return null;

            return (parentMember.Children.FirstOrDefault() ?? parentMember.NextLevelChildren.FirstOrDefault());
        }

        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object lastsibling(params object[] pars)
        {
            var parentMember = (TMember)parent(pars[0]);
            if(parentMember == null)
                return null;

            return (parentMember.Children.LastOrDefault() ?? parentMember.NextLevelChildren.LastOrDefault());
        }

        /// <summary>
        /// Moves n positions back within the full member list of the member's cube level, across
        /// parent boundaries. A negative n moves forward. A position outside the list yields null,
        /// for example lag 1 of the first member.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object lag(params object[] pars)
        {
            if(pars.Length != 2)
                return null;

            var member = ToMember(pars[0]);

            if(member == null || member.CubeMember == null)
                return null;

            int lagg = Convert.ToInt32(pars[1]);

            int index = member.CubeMember.ParentLevel.Members.IndexOf(member.CubeMember) - lagg;

            if(index < 0 || index >= member.CubeMember.ParentLevel.Members.Count)
                return null;

            return member.Level.FindMember(member.CubeMember.ParentLevel.Members[index].UniqueName);
        }

        /// <summary>
        /// Only list results have a count. A single member or a number gives null.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Metadata)]
        internal object count(params object[] pars)
        {
            var list = pars[0] as System.Collections.IList;

            if(list != null)
                return list.Count;

            return null;
        }

        /// <summary>
        /// A second argument that is numeric text counts steps upward. For example, "2" gives the
        /// grandparent. Any other text is looked up as a level name, and the member's ancestors are
        /// walked until that level. Null comes back if the top is passed first.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object ancestor(params object[] pars)
        {
            if(pars.Length != 2)
                return null;

            TMember member = null;

            member = ToMember(pars[0]);

            if(member == null)
                return null;

            TLevel level = pars[1] as TLevel;

            if(pars[1] is string)
            {
                int distance;

                if(int.TryParse((string)pars[1], out distance))
                {
                    for(int j = 0; j < distance; j++)
                    {
                        member = member.Parent;
                        if(member == null)
                            return null;
                    }
                    return member;
                }

                level = fEvaluator.FindLevelByName((string)pars[1]);
            }

            if(level != null)
            {
                while(member != null)
                {
                    if(member.Level == level)
                        return member;

                    member = member.Parent;
                }
            }

            return null;
        }

        /// <summary>
        /// Shares the behaviour of ancestor, so it returns a single member and not a set.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object ancestors(params object[] pars)
        {
            return ancestor(pars);
        }

        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object currentmember(params object[] pars)
        {
            if(pars.Length != 1)
                return null;

            THierarchy hier = pars[0] as THierarchy;

            if(pars[0] is string)
                hier = fEvaluator.FindHierarchyByName((string)pars[0]);

            if(hier == null)
                return null;

            return fEvaluator.fAddress.GetMemberByHierarchy(hier);
        }

        internal object mult(params object[] pars)
        {
            double? left = GetDouble(pars[0]);
            double? right = GetDouble(pars[1]);

            if(left == null || right == null)
                return null;

            return left.Value * right.Value;
        }

        internal object add(params object[] pars)
        {
            double? left = GetDouble(pars[0]);
            double? right = GetDouble(pars[1]);

            if(left == null || right == null)
                return null;

            return left.Value + right.Value;
        }

        /// <summary>
        /// A zero divisor gives an empty cell rather than infinity or NaN.
        /// </summary>
        internal object divide(params object[] pars)
        {
            double? left = GetDouble(pars[0]);
            double? right = GetDouble(pars[1]);

            if(left == null || right == null || right == 0)
                return null;

            return left.Value / right.Value;
        }

        [MDXFunc(MDXFuncCategoryName.Metadata)]
        internal object level(params object[] pars)
        {
            if(pars.Length != 1)
                throw new InvalidOperationException(string.Format("Wrong parameters of the {0} function", "LEVEL"));

            TMember member = ToMember(pars[0]);

            if(member != null)
                return member.Level;

            return null;
        }

        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object isancestor(params object[] pars)
        {
            if(pars.Length != 2)
                return false;

            TMember ancestor = ToMember(pars[0]);
            TMember child = ToMember(pars[1]);

            if(ancestor == null || child == null)
                return false;

            return ancestor.IsAncestorFor(child);
        }

        /// <summary>
        /// Returns the |n| members that end at the reference member when n is positive, or that
        /// start at it when n is negative. For example, with the reference at index 5 and n = 3,
        /// members 3 to 5 are returned. With n = -3, members 5 to 7 are returned. Zero gives null.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Time)]
        internal object lastperiods(params object[] pars)
        {
            double? count = GetDouble(pars[0]);

            if(!count.HasValue)
                return null;

            int periods = Convert.ToInt32(count);

            if(periods == 0)
                return null;
            TMember member = null;

            if(pars.Length > 1)
                member = ToMember(pars[1]);

            // Задано или дефолтное

            if(member == null)
                foreach(TMember item in fEvaluator.fAddress.FLevelsAndMembers.Values)
                {
                    if(item.Level.Hierarchy.Dimension.CubeDimension.IsTimeDimension)
                    {
                        member = item;
                        break;
                    }
                }

            if(member == null || member.CubeMember == null)
                return null;

            int index = member.CubeMember.ParentLevel.Members.IndexOf(member.CubeMember);
            if(periods > 0)
            {
                // The start is clamped to 0, so near the beginning of the level fewer than n
                // periods come back. For example, index 1 with n = 3 returns members 0 to 1.
                int start = Math.Max(0, index - periods + 1);
                periods = index - start + 1;
                index = start;
            }
            else
            {
                periods = Math.Min(-periods, member.CubeMember.ParentLevel.Members.Count - index);
            }

            var subList = member.CubeMember.ParentLevel.Members.GetRange(index, periods);

            return subList.Select(item => member.Level.FindMember(item.UniqueName)).ToList();
        }

        [MDXFunc(MDXFuncCategoryName.Value)]
        internal object isempty(params object[] pars)
        {
            return !GetDouble(pars[0]).HasValue;
        }

        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object isleaf(params object[] pars)
        {
            if(pars.Length != 1)
                throw new InvalidOperationException(string.Format("Wrong parameters of the {0} function", "ISLEAF"));

            TMember member = ToMember(pars[0]);

            if(member == null)
                return null;

            return member.IsLeaf;
        }

        [MDXFunc(MDXFuncCategoryName.Metadata)]
        internal object hierarchy(params object[] pars)
        {
            if(pars.Length != 1)
                throw new InvalidOperationException(string.Format("Wrong parameters of the {0} function", "HIERARCHY"));

            TMember member = ToMember(pars[0]);

            if(member != null)
                return member.Level.Hierarchy;

            TLevel level = ToLevel(pars[0]);

            if(level != null)
                return level.Hierarchy;

            return null;
        }

        /// <summary>
        /// With one argument the option defaults to SELF_BEFORE_AFTER, and with two arguments to
        /// SELF. With three, an option that is not recognised leaves the flag empty and throws. The
        /// options are matched by substring, so SELF_AND_AFTER enables both SELF and AFTER.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Set)]
        internal object descendants(params object[] pars)
        {
            string flag = "";

            if(pars.Length == 3)
            {
                string option = pars[2].ToString().ToUpper();
                if(option == "SELF")
                    flag = option;
                if(option == "AFTER")
                    flag = option;
                if(option == "BEFORE")
                    flag = option;
                if(option == "BEFORE_AND_AFTER")
                    flag = option;
                if(option == "SELF_AND_AFTER")
                    flag = option;
                if(option == "SELF_AND_BEFORE")
                    flag = option;
                if(option == "LEAVES")
                    flag = option;
                if(option == "SELF_BEFORE_AFTER")
                    flag = option;
            }

            if(pars.Length == 2)
                flag = "SELF";

            if(pars.Length == 1)
                flag = "SELF_BEFORE_AFTER";

            if(flag == "" || pars.Length == 0)
            {
                throw new ArgumentException(string.Format("Wrong parameters of the {0} function", "DESCENDANTS"));
            }

            List<TMember> source = new List<TMember>();

            // A set argument is used as it stands and the source list is not copied. A single
            // member or member name becomes a one-item source.
            if(pars[0] is List<TMember>)
                source = (List<TMember>)pars[0];

            TMember single = ToMember(pars[0]);

            if(single != null)
                source.Add(single);

            if(source.Count == 0)
                return null;

            List<TCubeMember> cubeMembers = new List<TCubeMember>();
            var startIndex = source[0].Level.Index;
            // LEVEl
            TLevel level = null;

            if(pars.Length > 1)
            {
                int ind;
                // A numeric level argument is a distance below the first source member's level.
                // For example, a start level index of 1 with "2" targets level 3. Out-of-range
                // distances fall back to resolving the argument as a level name.
                if(pars[1] is string && int.TryParse((string)pars[1], out ind))
                {
                    ind += startIndex;

                    if(ind >= 0 && ind < source[0].Level.Hierarchy.Levels.Count)
                        level = source[0].Level.Hierarchy.Levels[ind];
                }

                if(level == null)
                    level = ToLevel(pars[1]);
            }

            if(level == null)
                level = source[0].Level;

            bool isLeaves = flag.Contains("LEAVES");

            bool isSelf = flag.Contains("SELF");
            bool isBefore = flag.Contains("BEFORE");
            bool isAfter = flag.Contains("AFTER");
            var levelIndex = level.Index;
            foreach(TMember t in source)
            {
                if(t.CubeMember == null)
                    continue;

                // Only source members on the same level as the first one are expanded. The others
                // are skipped.
                if(t.Level == source[0].Level)
                {
                    if(startIndex < levelIndex && isBefore)
                        cubeMembers.Add(t.CubeMember);

                    if(startIndex == levelIndex && isSelf)
                        cubeMembers.Add(t.CubeMember);

                    if(startIndex > levelIndex && isAfter)
                        cubeMembers.Add(t.CubeMember);

                    if(startIndex == levelIndex && isLeaves && t.NextLevelChildren.Count == 0)
                        cubeMembers.Add(t.CubeMember);

                    cubeMembers.AddRange(GetDescendants(t.CubeMember, level.CubeLevel, isSelf, isBefore, isAfter, isLeaves));

                }
            }

            // Results are cube members mapped back to grid members through the target level's
            // hierarchy, so members that the hierarchy cannot find appear as null entries.
            return cubeMembers.Select(cm => level.Hierarchy.FindMemberByUniqueName(cm.UniqueName)).ToList();
        }

        /// <summary>
        /// Two members are siblings only when both have the same non-null parent, so top-level
        /// members are never siblings.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object issibling(params object[] pars)
        {
            if(pars.Length != 2)
                return null;

            var first = parent(pars[0]);
            var second = parent(pars[1]);


            return (first != null) && (first == second);
        }

        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object nextmember(params object[] pars)
        {
            if(pars.Length != 1)
                return null;

            return lag(pars[0], -1);
        }

        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object prevmember(params object[] pars)
        {
            if(pars.Length != 1)
                return null;

            return lag(pars[0], 1);
        }

        /// <summary>
        /// A level or a hierarchy yields only regular members. A hierarchy's levels are initialised
        /// on first use.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Set)]
        internal object members(params object[] pars)
        {
            if(pars.Length != 1)
                throw new InvalidOperationException(string.Format("Wrong parameters of the {0} function", "MEMBERS"));

            TMember member = ToMember(pars[0]);

            if(member != null)
                return new List<TMember>(1) { member };

            TLevel level = ToLevel(pars[0]);

            if(level != null)
                return level.Members.Where(item => item.MemberType == TMemberType.mtCommon).ToList();

            THierarchy hier = ToHierarchy(pars[0]);

            if(hier != null)
            {
                if(hier.Levels == null)
                    hier.InitHierarchy(-1);

                return hier.Levels.SelectMany(item => item.Members).Where(item => item.MemberType == TMemberType.mtCommon).ToList();
            }

            return null;
        }

        /// <summary>
        /// Evaluates every member of the set on a clone of the current cell's address, with the
        /// measure optionally overridden by the third argument. Members whose cell is empty are
        /// dropped before sorting, so fewer than n members can come back.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Set)]
        internal object topcount(params object[] pars)
        {
            List<TMember> set = pars[0] as List<TMember>;

            if(set == null || set.Count == 0)
                return null;

            ICubeAddress address = fEvaluator.fAddress.Clone();

            if(pars.Length > 2)
            {
                TMeasure measure = ToMeasure(pars[2]);

                if(measure != null)
                    address.Measure = measure;
            }

            double? count = GetDouble(pars[1]);

            if(count == null)
                return null;

            List<KeyValuePair<TMember, double>> values = new List<KeyValuePair<TMember, double>>();

            foreach(TMember member in set)
            {
                address.AddMember(member);
                var value = fEvaluator.GetValue(address);
                if(value != null)
                    values.Add(new KeyValuePair<TMember, double>(member, Convert.ToDouble(value)));
            }

            return values.OrderByDescending(item => item.Value).Take(Convert.ToInt32((double)count)).Select(item => item.Key).ToList();
        }

        /// <summary>
        /// Empty cells rank lowest, so they are returned first. If there are at least n of them,
        /// the result is just those empties. Otherwise the remaining slots are filled from the
        /// smallest values. For example, n = 3 with one empty cell returns that empty cell plus the
        /// two smallest values.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Set)]
        internal object bottomcount(params object[] pars)
        {
            List<TMember> set = pars[0] as List<TMember>;

            if(set == null || set.Count == 0)
                return null;

            List<TMember> empties = new List<TMember>();

            ICubeAddress address = fEvaluator.fAddress.Clone();

            if(pars.Length > 2)
            {
                TMeasure measure = ToMeasure(pars[2]);

                if(measure != null)
                    address.Measure = measure;
            }

            double? count = GetDouble(pars[1]);

            if(count == null)
                return null;
            int take = Convert.ToInt32(count.Value);
            List<KeyValuePair<TMember, double>> values = new List<KeyValuePair<TMember, double>>();

            foreach(TMember member in set)
            {
                address.AddMember(member);
                var value = fEvaluator.GetValue(address);
                if(value != null)
                {
                    values.Add(new KeyValuePair<TMember, double>(member, Convert.ToDouble(value)));
                }
                else
                {
                    empties.Add(member);
                    if(empties.Count >= take)
                        return empties;
                }
            }

            take -= empties.Count;

            // Union also removes duplicates, so a member listed twice in the set appears only
            // once.
            return empties.Union(values.OrderBy(item => item.Value).Take(take).Select(item => item.Key)).ToList();
        }

        /// <summary>
        /// Empty members come first. Values are then added smallest first until their running sum
        /// reaches the given percent of the total. For example, with a total of 200 and 10 percent,
        /// members are added until the sum is at least 20. A percent of 0 or less returns at the
        /// first empty cell.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Set)]
        internal object bottompercent(params object[] pars)
        {
            List<TMember> set = pars[0] as List<TMember>;

            if(set == null || set.Count == 0)
                return null;

            ICubeAddress address = fEvaluator.fAddress.Clone();

            if(pars.Length > 2)
            {
                TMeasure measure = ToMeasure(pars[2]);

                if(measure != null)
                    address.Measure = measure;
            }

            double? percent = GetDouble(pars[1]);

            if(percent == null)
                return null;

            List<TMember> result = new List<TMember>();
            List<KeyValuePair<TMember, double>> values = new List<KeyValuePair<TMember, double>>();
            double total = 0;

            foreach(TMember item in set)
            {
                address.AddMember(item);
                var value = fEvaluator.GetValue(address);
                if(value != null)
                {
                    var number = Convert.ToDouble(value);
                    values.Add(new KeyValuePair<TMember, double>(item, number));
                    total += number;
                }
                else
                {
                    result.Add(item);
                    if(percent.Value <= 0)
                    {
                        return result;
                    }
                }
            }

            double running = 0;

            foreach(var item in values.OrderBy(pp => pp.Value))
            {
                result.Add(item.Key);
                running += item.Value;

                if(running >= total * percent.Value / 100)
                    return result;
            }

            return result;
        }

        /// <summary>
        /// Like bottompercent, but the threshold is an absolute sum instead of a share of the
        /// total.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Set)]
        internal object bottomsum(params object[] pars)
        {
            List<TMember> set = pars[0] as List<TMember>;

            if(set == null || set.Count == 0)
                return null;

            ICubeAddress address = fEvaluator.fAddress.Clone();

            if(pars.Length > 2)
            {
                TMeasure measure = ToMeasure(pars[2]);

                if(measure != null)
                    address.Measure = measure;
            }

            double? limit = GetDouble(pars[1]);

            if(limit == null)
                return null;

            List<TMember> result = new List<TMember>();
            List<KeyValuePair<TMember, double>> values = new List<KeyValuePair<TMember, double>>();
            foreach(TMember item in set)
            {
                address.AddMember(item);
                var value = fEvaluator.GetValue(address);
                if(value != null)
                {
                    var number = Convert.ToDouble(value);
                    values.Add(new KeyValuePair<TMember, double>(item, number));
                }
                else
                {
                    result.Add(item);
                    if(limit.Value <= 0)
                    {
                        return result;
                    }
                }
            }

            double running = 0;

            foreach(var item in values.OrderBy(pp => pp.Value))
            {
                result.Add(item.Key);
                running += item.Value;

                if(running >= limit.Value)
                    return result;
            }

            return result;
        }

        /// <summary>
        /// The count defaults to 1. An empty count argument gives null and not an empty set.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Set)]
        internal object head(params object[] pars)
        {
            List<TMember> set = pars[0] as List<TMember>;

            if(set == null)
                return null;

            int count = 1;

            if(pars.Length > 1)
            {
                double? value = GetDouble(pars[1]);

                if(value == null)
                    return null;

                count = Convert.ToInt32(value.Value);
            }

            return set.Take(count).ToList();
        }

        /// <summary>
        /// Trims the incoming list in place and returns the same instance, so any other holder of
        /// that list sees it shortened. For example, tail of 5 members by 2 keeps the last 2.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Set)]
        internal object tail(params object[] pars)
        {
            List<TMember> set = pars[0] as List<TMember>;

            if(set == null)
                return null;

            int count = 1;

            if(pars.Length > 1)
            {

                double? value = GetDouble(pars[1]);

                if(value == null)
                    return null;

                count = Convert.ToInt32(value.Value);
            }

            if(count >= set.Count)
                return set;

            set.RemoveRange(0, set.Count - count);

            return set;
        }

        [MDXFunc(MDXFuncCategoryName.Set)]
        internal object distinct(params object[] pars)
        {
            List<TMember> set = pars[0] as List<TMember>;

            if(set == null)
                return null;

            return set.Distinct().ToList();
        }

        /// <summary>
        /// Members are taken largest first until the running sum reaches the percent of the total
        /// of non-empty cells. Empty cells never appear in the result.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Set)]
        internal object toppercent(params object[] pars)
        {
            List<TMember> set = pars[0] as List<TMember>;

            if(set == null || set.Count == 0)
                return null;

            ICubeAddress address = fEvaluator.fAddress.Clone();

            if(pars.Length > 2)
            {
                TMeasure measure = ToMeasure(pars[2]);

                if(measure != null)
                    address.Measure = measure;
            }

            double? percent = GetDouble(pars[1]);

            if(percent == null)
                return null;

            List<TMember> result = new List<TMember>();
            List<KeyValuePair<TMember, double>> values = new List<KeyValuePair<TMember, double>>();
            double total = 0;

            foreach(TMember member in set)
            {
                address.AddMember(member);
                var value = fEvaluator.GetValue(address);
                if(value != null)
                {
                    var number = Convert.ToDouble(value);
                    values.Add(new KeyValuePair<TMember, double>(member, number));
                    total += number;
                }
            }

            double running = 0;

            foreach(var item in values.OrderByDescending(pp => pp.Value))
            {
                result.Add(item.Key);
                running += item.Value;

                if(running >= total * percent.Value / 100)
                    return result;
            }

            return result;
        }

        /// <summary>
        /// Largest values first until their sum reaches the limit. If the limit is never reached,
        /// every non-empty member is returned.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Set)]
        internal object topsum(params object[] pars)
        {
            List<TMember> set = pars[0] as List<TMember>;

            if(set == null || set.Count == 0)
                return null;

            ICubeAddress address = fEvaluator.fAddress.Clone();

            if(pars.Length > 2)
            {
                TMeasure measure = ToMeasure(pars[2]);

                if(measure != null)
                    address.Measure = measure;
            }

            double? limit = GetDouble(pars[1]);

            if(limit == null)
                return null;

            List<TMember> result = new List<TMember>();
            List<KeyValuePair<TMember, double>> values = new List<KeyValuePair<TMember, double>>();

            foreach(TMember member in set)
            {
                address.AddMember(member);
                var value = fEvaluator.GetValue(address);
                if(value != null)
                {
                    var number = Convert.ToDouble(value);
                    values.Add(new KeyValuePair<TMember, double>(member, number));
                }
            }

            double running = 0;

            foreach(var item in values.OrderByDescending(pp => pp.Value))
            {
                result.Add(item.Key);
                running += item.Value;

                if(running >= limit.Value)
                    return result;
            }

            return result;
        }

        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object parent(params object[] pars)
        {
            if(pars.Length != 1)
                throw new InvalidOperationException(string.Format("Wrong parameters of the {0} function", "PARENT"));

            TMember member = ToMember(pars[0]);

            if(member != null)
                return member.Parent;

            return null;
        }

        /// <summary>
        /// Mirrors openingperiod, but takes the last member of the level or the last descendant
        /// instead of the first.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Time)]
        internal object closingperiod(params object[] pars)
        {
            TLevel level = null;

            if(pars.Length != 0)
            {
                level = ToLevel(pars[0]);
            }
            else
            {
                for(int i = 0; i < fEvaluator.fAddress.LevelsCount; i++)
                {
                    TLevel candidate = fEvaluator.fAddress.Levels(i);

                    if(candidate.Hierarchy.Dimension.CubeDimension.IsTimeDimension)
                    {
                        level = candidate;
                        break;
                    }
                }
            }

            // Задано или найдено
            if(level == null)
                return null;

            TMember member = null;

            if(pars.Length > 1)
                member = ToMember(pars[1]);

            if(member != null)
            {
                var ch = (List<TMember>)descendants(new object[] { member, level });
                if(ch == null || ch.Count == 0)
                    return null;

                return ch.Last();
            }

            return level.FindMember(level.CubeLevel.Members.Last().UniqueName);
        }

        [MDXFunc(MDXFuncCategoryName.Statistical)]
        internal object max(params object[] pars)
        {
            List<TMember> set = pars[0] as List<TMember>;

            if(set == null || set.Count == 0)
                return null;

            ICubeAddress address = fEvaluator.fAddress.Clone();

            if(pars.Length > 1)
            {
                TMeasure measure = ToMeasure(pars[1]);

                if(measure != null)
                    address.Measure = measure;

            }
            return GetValues(set, address).Cast<double?>().Max();
        }

        [MDXFunc(MDXFuncCategoryName.Statistical)]
        internal object min(params object[] pars)
        {
            List<TMember> set = pars[0] as List<TMember>;

            if(set == null || set.Count == 0)
                return null;

            ICubeAddress address = fEvaluator.fAddress.Clone();

            if(pars.Length > 1)
            {
                TMeasure measure = ToMeasure(pars[1]);

                if(measure != null)
                    address.Measure = measure;

            }
            return GetValues(set, address).Cast<double?>().Min();
        }

        [MDXFunc(MDXFuncCategoryName.Statistical)]
        internal object median(params object[] pars)
        {
            List<TMember> set = pars[0] as List<TMember>;

            if(set == null || set.Count == 0)
                return null;

            ICubeAddress address = fEvaluator.fAddress.Clone();

            if(pars.Length > 1)
            {
                TMeasure measure = ToMeasure(pars[1]);

                if(measure != null)
                    address.Measure = measure;
            }
            return TEvaluator.Median(GetValues(set, address));
        }

        [MDXFunc(MDXFuncCategoryName.Statistical)]
        internal object sum(params object[] pars)
        {
            List<TMember> set = pars[0] as List<TMember>;

            if(set == null || set.Count == 0)
                return null;

            ICubeAddress address = fEvaluator.fAddress.Clone();

            if(pars.Length > 1)
            {
                TMeasure measure = ToMeasure(pars[1]);

                if(measure != null)
                    address.Measure = measure;
            }
            return GetValues(set, address).Sum();
        }

        [MDXFunc(MDXFuncCategoryName.Statistical)]
        internal object distinctcount(params object[] pars)
        {
            var set = pars[0] as List<TMember>;
            if(set != null)
                return set.Distinct().Count();

            return null;
        }

        /// <summary>
        /// The first measure is the second argument. The second measure is the third argument, or
        /// the current cell's measure when there is none.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Statistical)]
        internal object covariance(params object[] pars)
        {
            if(pars.Length < 2)
                throw new InvalidOperationException(string.Format("Wrong parameters of the {0} function", "COVARIANCE"));

            TMeasure firstMeasure = ToMeasure(pars[1]);
            TMeasure secondMeasure = fEvaluator.fAddress.Measure;

            if(pars.Length == 3)
                secondMeasure = ToMeasure(pars[2]);

            var members = pars[0] as List<TMember>;

            if(members == null)
                return null;

            List<double> firstValues, secondValues;
            GetValuePairs(members, firstMeasure, secondMeasure, out firstValues, out secondValues);

            return TEvaluator.Covariance(firstValues.ToArray(), secondValues.ToArray());
        }

        /// <summary>
        /// A single cloned address is reused for every member. Each value is read with the current
        /// cell's other coordinates and only the set's member substituted. Empty cells are skipped.
        /// </summary>
        private List<double> GetValues(List<TMember> list, ICubeAddress address)
        {
            var result = new List<double>();
            if(address == (ICubeAddress)null)
                address = fEvaluator.fAddress.Clone();

            foreach(TMember item in list)
            {
                address.AddMember(item);
                var value = fEvaluator.GetValue(address);
                if(value != null)
                    result.Add(Convert.ToDouble(value));
            }

            return result;
        }

        /// <summary>
        /// The sum of the non-empty cells is divided by the full size of the set, so empty cells
        /// count as zeros. For example, values 10 and 20 with one empty cell give 10.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Statistical)]
        internal object avg(params object[] pars)
        {
            List<TMember> set = pars[0] as List<TMember>;

            if(set == null || set.Count == 0)
                return null;

            ICubeAddress address = fEvaluator.fAddress.Clone();

            if(pars.Length > 1)
            {
                TMeasure measure = ToMeasure(pars[1]);

                if(measure != null)
                    address.Measure = measure;
            }
            return GetValues(set, address).Sum() / set.Count;
        }

        /// <summary>
        /// A bool condition from a comparison is used directly. Anything else is tested
        /// numerically, and both zero and empty select the false branch. Both branches are
        /// evaluated before the choice is made.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Value)]
        internal object iif(params object[] pars)
        {
            if(pars.Length != 3)
                throw new InvalidOperationException(string.Format("Wrong parameters of the {0} function", "IIF"));

            if(pars[0] is bool)
            {
                if((bool)pars[0] == false)
                    return pars[2];
                return pars[1];
            }

            var condition = GetDouble(pars[0]);

            if(condition == 0 || condition == null)
                return pars[2];

            return pars[1];
        }

        /// <summary>
        /// A pair is kept only when both measures give a convertible value for the same member. The
        /// two lists therefore stay aligned index by index for covariance and correlation.
        /// </summary>
        private void GetValuePairs(List<TMember> members, TMeasure firstMeasure, TMeasure secondMeasure, out List<double> firstValues, out List<double> secondValues)
        {
            ICubeAddress address1 = fEvaluator.fAddress.Clone();

            ICubeAddress address2 = fEvaluator.fAddress.Clone();

            address1.Measure = firstMeasure;
            address2.Measure = secondMeasure;
            firstValues = new List<double>();
            secondValues = new List<double>();
            foreach(TMember item in members)
            {
                address1.AddMember(item);
                var value = fEvaluator.GetValue(address1);
                if(value != null)
                {
                    double first;

                    try
                    {
                        first = Convert.ToDouble(value);
                    }
                    catch
                    {
                        continue;
                    }

                    address2.AddMember(item);
                    value = fEvaluator.GetValue(address2);
                    if(value != null)
                    {
                        double second;
                        try
                        {
                            second = Convert.ToDouble(value);
                        }
                        catch
                        {
                            continue;
                        }
                        firstValues.Add(first);
                        secondValues.Add(second);
                    }
                }
            }
        }

        [MDXFunc(MDXFuncCategoryName.Statistical)]
        internal object correlation(params object[] pars)
        {
            if(pars.Length < 2)
                throw new InvalidOperationException(string.Format("Wrong parameters of the {0} function", "CORRELATION"));

            TMeasure firstMeasure = ToMeasure(pars[1]);
            TMeasure secondMeasure = fEvaluator.fAddress.Measure;

            if(pars.Length == 3)
                secondMeasure = ToMeasure(pars[2]);

            var members = pars[0] as List<TMember>;

            if(members == null)
                return null;

            List<double> firstValues, secondValues;
            GetValuePairs(members, firstMeasure, secondMeasure, out firstValues, out secondValues);

            return TEvaluator.Correlation(firstValues.ToArray(), secondValues.ToArray());
        }

        [MDXFunc(MDXFuncCategoryName.Statistical)]
        internal object coalesceempty(params object[] pars)
        {
            foreach(object item in pars)
            {
                var value = GetDouble(item);
                if(value != null)
                    return value.Value;
            }

            return null;
        }

        /// <summary>
        /// Walks the cube subtree below cm depth-first. cl_dim is the index of the children's
        /// level, which is one below cm. Each child is emitted according to whether it lies above
        /// (BEFORE), at (SELF) or below (AFTER) the target level, or has no children (LEAVES).
        /// Recursion stops early once deeper levels can no longer be emitted.
        /// </summary>
        private IEnumerable<TCubeMember> GetDescendants(TCubeMember cm, TCubeLevel l, bool isSelf, bool isBefore, bool isAfter, bool isLeaves)
        {
            var cl_dim = cm.ParentLevel.Hierarchy.Levels.IndexOf(cm.ParentLevel) + 1;
            var cl_level = l.Hierarchy.Levels.IndexOf(l);
            if(cl_dim > cl_level && !isAfter)
                yield break;
            if(cl_dim == cl_level && !isAfter && !isSelf && !isLeaves)
                yield break;

            foreach(var cm_child in cm.NextLevelChildren)
            {
                if(isLeaves && cm_child.NextLevelChildren.Count == 0)
                {
                    yield return cm_child;
                }

                if(cl_dim < cl_level && isBefore)
                    yield return cm_child;

                if(cl_dim == cl_level && isSelf)
                    yield return cm_child;

                if(cl_dim > cl_level && isAfter)
                    yield return cm_child;

                foreach(var cm2 in GetDescendants(cm_child, l, isSelf, isBefore, isAfter, isLeaves))
                {
                    yield return cm2;
                }
            }
        }

        /// <summary>
        /// A string is looked up by name in the grid, and an unknown name gives null. Non-string
        /// objects of another type also give null.
        /// </summary>
        private TMember ToMember(object mb)
        {
            var member = mb as TMember;
            if(mb is string)
                member = fEvaluator.fGrid.FindMemberByName((string)mb);

            return member;
        }

        private TMeasure ToMeasure(object mb)
        {
            var measure = mb as TMeasure;
            if(mb is string)
                measure = fEvaluator.FindMeasureByName((string)mb);

            return measure;
        }

        private TLevel ToLevel(object mb)
        {
            var level = mb as TLevel;
            if(mb is string)
                level = fEvaluator.fGrid.Dimensions.FindLevel((string)mb);

            return level;
        }

        private THierarchy ToHierarchy(object mb)
        {
            var hier = mb as THierarchy;
            if(mb is string)
                hier = fEvaluator.fGrid.Dimensions.FindHierarchy((string)mb);

            return hier;
        }

        /// <summary>
        /// Finds the member in the same relative position under an earlier ancestor. The
        /// child-index path from the current member up to its ancestor at the given level is
        /// recorded and then replayed under the ancestor shifted by the lag. For example, the 3rd
        /// month of Q2 with a lag of 1 gives the 3rd month of Q1. If that branch has fewer
        /// children, the result is null.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Time)]
        internal object parallelperiod(params object[] pars)
        {
            if(pars.Length == 0)
                return null;

            TLevel level = pars[0] as TLevel;

            if(pars[0] is string)
                level = fEvaluator.FindLevelByName((string)pars[0]);

            if(level == null)
                return null;


            var current = pars.Length == 3 ? ToMember(pars[2]) : fEvaluator.fAddress.GetMemberByHierarchy(level.Hierarchy);
            if(current == null)
                return null;

            var anc = (TMember)ancestor(current, level);

            if(anc == null)
                return null;

            if(current.CubeMember == null || anc.CubeMember == null)
                return null;

            int shift;

            // The lag is read from a number or numeric text and defaults to 1.
            if(pars.Length < 2 || !int.TryParse(Convert.ToString(pars[1]), out shift))
                shift = 1;

            TCubeMembers siblingMembers = anc.CubeMember.ParentLevel.Members;
            int index = siblingMembers.IndexOf(anc.CubeMember) - shift;

            if(index < 0 || index >= siblingMembers.Count)
                return null;

            TCubeMember target = siblingMembers[index];
            var stack = new Stack<int>();
            {
                var node = current.CubeMember;
                // The path is pushed from the bottom upward, so popping replays it from the top
                // down.
                while(node != anc.CubeMember)
                {
                    var parent = node.Parent;

                    if(parent == null)
                        return null;

                    stack.Push(parent.NextLevelChildren.IndexOf(node));
                    node = parent;
                }
            }

            while(stack.Count > 0)
            {
                index = stack.Pop();

                if(index >= target.NextLevelChildren.Count)
                    return null;

                target = target.NextLevelChildren[index];
            }

            return level.Hierarchy.FindMemberByUniqueName(target.UniqueName);
        }

        /// <summary>
        /// Siblings include the member itself, because they are all the children of its parent.
        /// </summary>
        internal object siblings(params object[] pars)
        {
            if(pars.Length != 1)
                throw new InvalidOperationException(string.Format("Wrong parameters of the {0} function", "SIBLINGS"));

            TMember member = ToMember(pars[0]);

            if(member != null)
                member = member.Parent;

            if(member == null)
                return null;

            return member.Children.Union(member.NextLevelChildren).ToList();
        }

        /// <summary>
        /// Measures and members cannot be mixed in one set, and a mix throws. Duplicates are
        /// removed, with the order of first appearance kept.
        /// </summary>
        internal object set(params object[] pars)
        {
            if(pars.Length == 0)
                return null;

            List<TMeasure> measures = new List<TMeasure>();
            List<TMember> members = new List<TMember>();

            foreach(var item in pars)
            {
                if(item is List<TMeasure>)
                    measures.AddRange((List<TMeasure>)item);

                if(item is List<TMember>)
                    members.AddRange((List<TMember>)item);

                var measure = ToMeasure(item);
                if(measure != null)
                {
                    measures.Add(measure);
                    continue;
                }

                var member = ToMember(item);
                if(member != null)
                    members.Add(member);
            }

            if(measures.Count != 0 && members.Count != 0)
                throw new ArgumentException(string.Format("Wrong parameters of the {0} function", "SET"));

            if(measures.Count > 0)
                return measures.Distinct().ToList();

            if(members.Count > 0)
                return members.Distinct().ToList();

            return null;
        }

        /// <summary>
        /// Starts from the current cell's address and overrides it with each member, and with the
        /// measure when a measure name is given. A null item makes the whole tuple null, which
        /// GetDouble then reads as empty.
        /// </summary>
        internal object tuple(params object[] pars)
        {
            var address = fEvaluator.fAddress.Clone();

            foreach(var item in pars)
            {
                if(item == null)
                    return null;

                if(item is TMember)
                    address.AddMember((TMember)item);

                if(item is string)
                {
                    var measure = fEvaluator.FindMeasureByName((string)item);

                    if(measure != null)
                        address.Measure = measure;
                }
            }

            return address;
        }

        /// <summary>
        /// Finds the member under the reference member that has the same child-index path that the
        /// member has under its own ancestor at the reference's level. Different hierarchies give
        /// null, and so does a reference on a deeper level. Missing inputs give false.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object cousin(params object[] pars)
        {
            if(pars.Length != 2)
                return null;

            TMember member = ToMember(pars[0]);
            TMember reference = ToMember(pars[1]);

            if(member == null || reference == null || member.CubeMember == null || reference.CubeMember == null)
                return false;

            if(member.Level.Hierarchy != reference.Level.Hierarchy)
                return null;

            if(member.Level.Index < reference.Level.Index)
                return null;

            var target = reference.CubeMember;

            var stack = new Stack<int>();
            {
                var node = member.CubeMember;
                while(node.ParentLevel != reference.CubeMember.ParentLevel)
                {
                    var parent = node.Parent;

                    if(parent == null)
                        return null;

                    stack.Push(parent.NextLevelChildren.IndexOf(node));
                    node = parent;
                }
            }

            while(stack.Count > 0)
            {
                var index = stack.Pop();

                if(index >= target.NextLevelChildren.Count)
                    return null;

                target = target.NextLevelChildren[index];
            }

            return member.Level.FindMember(target.UniqueName);
        }

        [MDXFunc(MDXFuncCategoryName.Navigation)]
        internal object firstchild(params object[] pars)
        {
            TMember member = ToMember(pars[0]);

            if(member == null)
                return null;

            return (member.Children.FirstOrDefault() ?? member.NextLevelChildren.FirstOrDefault());
        }

        /// <summary>
        /// Returns the members from the start of the enclosing period up to the reference member.
        /// The default period is the level above the member. At the top level it starts from the
        /// first member of that level.
        /// </summary>
        [MDXFunc(MDXFuncCategoryName.Time)]
        internal object periodstodate(params object[] pars)
        {
            TMember member = null;
            TCubeMember start = null;

            TLevel level = null;

            if(pars.Length > 1)
                member = ToMember(pars[1]);

            if(member == null)
                foreach(TMember item in fEvaluator.fAddress.FLevelsAndMembers.Values)
                {
                    if(item.Level.Hierarchy.Dimension.CubeDimension.IsTimeDimension)
                    {
                        member = item;
                        break;
                    }
                }

            if(member == null || member.CubeMember == null)
                return null;

            if(pars.Length != 0)
                level = ToLevel(pars[0]);

            if(level == null)
            {
                level = member.Level;

                if(level.Index == 0)
                {
                    start = level.CubeLevel.Members[0];
                }
                else
                {
                    level = level.Hierarchy.Levels[level.Index - 1];
                }
            }

            if(start == null)
            {
                if(level.Hierarchy != member.Level.Hierarchy)
                    return null;

                TMember walker = member;

                while(walker.Level != level)
                    walker = walker.Parent;

                start = walker.CubeMember;


                // The start is the first descendant at the member's level, reached by always
                // following the first child. A branch that ends before that level gives null.
                while(start.ParentLevel != member.Level.CubeLevel)
                {
                    if(start.NextLevelChildren.Count == 0)
                        return null;

                    start = start.NextLevelChildren[0];
                }
            }

            var startIndex = start.ParentLevel.Members.IndexOf(start);
            var count = member.CubeMember.ParentLevel.Members.IndexOf(member.CubeMember);

            if(count < startIndex)
                return null;

            count = count - startIndex + 1;

            var subList = start.ParentLevel.Members.GetRange(startIndex, count);

            return subList.Select(item => member.Level.FindMember(item.UniqueName)).ToList();
        }
    }
}
