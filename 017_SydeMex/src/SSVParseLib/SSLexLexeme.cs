namespace SSVParseLib
{
    /// <summary>A token read by a lexer: its text and where it stands in the source.</summary>
    public class SSLexLexeme
    {
        private readonly string FText;
        private readonly int FLine;
        private readonly int FOffset;
        private readonly int FIndex;

        public SSLexLexeme(string text, int line, int offset, int index)
        {
            FText = text ?? "";
            FLine = line;
            FOffset = offset;
            FIndex = index;
        }

        public string text() { return FText; }
        public int line() { return FLine; }
        public int offset() { return FOffset; }
        /// <summary>The position just after the token.</summary>
        public int index() { return FIndex; }
        public int length() { return FText.Length; }
    }
}
