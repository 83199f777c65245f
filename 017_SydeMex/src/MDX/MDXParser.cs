/*
 * A recursive-descent parser that reads the text once with a single cursor, FPos, which every
 * method reads and advances. Precedence runs from lowest to highest: one optional comparison, then
 * left-associative + and -, then * and /, then unary signs, then postfix member access, then
 * primary items. ParseExpression resets the cursor and requires the whole text to be consumed.
 * GetNode parses on first use and caches the root. Any syntax error throws MDXParserException with
 * a 1-based position.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace MDX
{
    /// <summary>
    /// Parses the MDX expressions of calculated measures and members into a tree the evaluator
    /// walks (FillTree): an inner node is an operator ("+", "-", "*", "/", "=", "&lt;&gt;", "&lt;",
    /// "&lt;=", "&gt;", "&gt;="), "(tuple)", "{...}" or a function name, with its arguments as
    /// children; a leaf is a number, a string or a name such as [Time].[1997]. A property or
    /// method after a dot (X.PrevMember, X.Lag(1)) becomes a function node whose first child is X.
    /// </summary>
    internal class MDXParser
    {
        private readonly string FText;
        /// <summary>
        /// Always the index of the next unread character; the helpers skip whitespace before they
        /// read, so callers don't have to.
        /// </summary>
        private int FPos;
        private MDXNode FRoot;

        internal MDXParser(string text)
        {
            FText = text ?? "";
        }

        internal void ParseExpression()
        {
            FPos = 0;
            SkipSpaces();
            // A leading '=', as in "=[A]+1", is skipped, so formulas parse with or without it.
            if (FPos < FText.Length && FText[FPos] == '=') FPos++;
            FRoot = ParseComparison();
            SkipSpaces();
            // Leftover text is an error. For "1 2", the parser reads 1 and then fails at "2".
            if (FPos < FText.Length)
                Error("Unexpected text: " + FText.Substring(FPos));
        }

        internal MDXNode GetNode()
        {
            // FRoot is set only when a parse succeeds, so later calls reuse the tree, and a failed
            // parse is tried again on the next call.
            if (FRoot == null) ParseExpression();
            return FRoot;
        }

        /// <summary>Adds the expression's tree under root (as its first child).</summary>
        internal void FillTree(TreeNode root)
        {
            root.Nodes.Add(GetNode().ToTreeNode());
        }

        private void Error(string text)
        {
            // FPos + 1 turns the 0-based cursor into a 1-based position for the message.
            throw new MDXParserException(new Message(text + " (position " + (FPos + 1) + ")"));
        }

        private void SkipSpaces()
        {
            while (FPos < FText.Length && char.IsWhiteSpace(FText[FPos])) FPos++;
        }

        private bool Take(string s)
        {
            SkipSpaces();
            // An ordinal, case-sensitive match. Near the end of the text the comparison runs short
            // and fails without throwing.
            if (string.Compare(FText, FPos, s, 0, s.Length, StringComparison.Ordinal) == 0)
            {
                FPos += s.Length;
                return true;
            }
            return false;
        }

        private MDXNode ParseComparison()
        {
            MDXNode left = ParseAdditive();
            // Two-character operators are tried before their one-character prefixes; otherwise
            // "<=" would match "<" and then fail on "=". Only one comparison is taken, so "a<b<c"
            // fails on the second "<".
            foreach (string op in new[] { "<>", "<=", ">=", "=", "<", ">" })
                if (Take(op))
                    return new MDXNode(op, left, ParseAdditive());
            return left;
        }

        private MDXNode ParseAdditive()
        {
            MDXNode left = ParseTerm();
            while (true)
            {
                // The loop builds the tree leftward: "8-3-2" becomes -(-(8,3),2), which is 3.
                if (Take("+")) left = new MDXNode("+", left, ParseTerm());
                else if (Take("-")) left = new MDXNode("-", left, ParseTerm());
                else return left;
            }
        }

        private MDXNode ParseTerm()
        {
            MDXNode left = ParseUnary();
            while (true)
            {
                if (Take("*")) left = new MDXNode("*", left, ParseUnary());
                else if (Take("/")) left = new MDXNode("/", left, ParseUnary());
                else return left;
            }
        }

        private MDXNode ParseUnary()
        {
            // Unary minus becomes a one-child "-" node, and unary plus is dropped. Since postfix
            // binds tighter, "-X.Lag(1)" becomes -(Lag(X,1)).
            if (Take("-")) return new MDXNode("-", ParseUnary());
            if (Take("+")) return ParseUnary();
            return ParsePostfix(ParsePrimary());
        }

        private List<MDXNode> ParseArguments(char close)
        {
            List<MDXNode> args = new List<MDXNode>();
            SkipSpaces();
            // An empty "()" or "{}" yields no arguments.
            if (Take(close.ToString())) return args;
            do
            {
                // Each argument is a full expression, so "IIF(a>b, 1, 2)" parses.
                args.Add(ParseComparison());
            } while (Take(","));
            if (!Take(close.ToString()))
                Error("'" + close + "' expected");
            return args;
        }

        private MDXNode ParsePrimary()
        {
            SkipSpaces();
            if (FPos >= FText.Length) Error("Expression expected");
            char c = FText[FPos];
            if (c == '(')
            {
                FPos++;
                List<MDXNode> items = ParseArguments(')');
                // One item in parentheses is plain grouping, so "(1+2)*3" becomes *(+(1,2),3). Two
                // or more items, or none, make a "(tuple)" node.
                if (items.Count == 1) return items[0];
                return new MDXNode("(tuple)", items.ToArray());
            }
            if (c == '{')
            {
                FPos++;
                return new MDXNode("{...}", ParseArguments('}').ToArray());
            }
            if (c == '"' || c == '\'')
            {
                // A string may use either quote and ends at the first matching quote, with no
                // escape. The leaf keeps only the text between the quotes.
                int start = ++FPos;
                while (FPos < FText.Length && FText[FPos] != c) FPos++;
                if (FPos >= FText.Length) Error("Unterminated string");
                string s = FText.Substring(start, FPos - start);
                FPos++;
                return new MDXNode(s);
            }
            // A number may start with '.', as in ".5". Digits and dots are scanned greedily, so
            // "1.2.3" is read whole and rejected by TryParse.
            if (char.IsDigit(c) || c == '.')
            {
                int start = FPos;
                while (FPos < FText.Length && (char.IsDigit(FText[FPos]) || FText[FPos] == '.')) FPos++;
                if (FPos < FText.Length && (FText[FPos] == 'e' || FText[FPos] == 'E'))
                {
                    FPos++;
                    if (FPos < FText.Length && (FText[FPos] == '+' || FText[FPos] == '-')) FPos++;
                    while (FPos < FText.Length && char.IsDigit(FText[FPos])) FPos++;
                }
                string num = FText.Substring(start, FPos - start);
                double d;
                if (!double.TryParse(num, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                    Error("Invalid number " + num);
                // The leaf holds the value re-formatted in the current culture: "1e3" becomes
                // "1000".
                return new MDXNode(d.ToString(CultureInfo.CurrentCulture));
            }
            if (c == '[' || char.IsLetter(c) || c == '_')
            {
                string name = ReadNamePart();
                // A plain word followed by '(' is a function call.
                if (name[0] != '[' && Take("("))
                    return new MDXNode(name, ParseArguments(')').ToArray());
                StringBuilder full = new StringBuilder(name);
                // Bracketed parts joined by dots make one name: [Time].[1997].[Q1].
                while (LookAhead(".["))
                {
                    // Only the dot is skipped here; ReadNamePart reads the bracketed part.
                    FPos++;
                    full.Append('.').Append(ReadNamePart());
                }
                return new MDXNode(full.ToString());
            }
            // Error always throws, so this return is never reached.
            Error("Unexpected character '" + c + "'");
            return null;
        }

        private bool LookAhead(string s)
        {
            // Unlike Take, this neither skips whitespace nor moves the cursor.
            return string.Compare(FText, FPos, s, 0, s.Length, StringComparison.Ordinal) == 0;
        }

        /// <summary>A bracketed name with its brackets, or a word.</summary>
        private string ReadNamePart()
        {
            SkipSpaces();
            int start = FPos;
            // Callers reach this only with FPos in range and on '[', a letter or '_'.
            if (FText[FPos] == '[')
            {
                FPos++;
                while (FPos < FText.Length)
                {
                    if (FText[FPos] == ']')
                    {
                        // "]]" stands for a bracket inside the name.
                        if (FPos + 1 < FText.Length && FText[FPos + 1] == ']') { FPos += 2; continue; }
                        break;
                    }
                    FPos++;
                }
                if (FPos >= FText.Length) Error("']' expected");
                FPos++;
                // The part keeps its brackets and any doubled "]]", so "[a]]b]" is returned as
                // written.
                return FText.Substring(start, FPos - start);
            }
            while (FPos < FText.Length && (char.IsLetterOrDigit(FText[FPos]) || FText[FPos] == '_')) FPos++;
            return FText.Substring(start, FPos - start);
        }

        /// <summary>X.Property and X.Method(args) become function nodes with X as the first child.</summary>
        private MDXNode ParsePostfix(MDXNode node)
        {
            while (true)
            {
                SkipSpaces();
                // Stops at anything but a dot, and at ".[", which belongs to a bracketed name
                // rather than to a member access.
                if (!LookAhead(".") || LookAhead(".[")) return node;
                FPos++;
                SkipSpaces();
                if (FPos >= FText.Length || !(char.IsLetter(FText[FPos]) || FText[FPos] == '_'))
                    Error("Name expected after '.'");
                string name = ReadNamePart();
                // The receiver goes first, and the loop chains calls: "X.PrevMember.Parent"
                // becomes Parent(PrevMember(X)), and "X.Lag(1)" becomes Lag(X,1).
                List<MDXNode> args = new List<MDXNode> { node };
                if (Take("(")) args.AddRange(ParseArguments(')'));
                node = new MDXNode(name, args.ToArray());
            }
        }
    }
}
