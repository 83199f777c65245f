/*
 * Records where an MDX fragment sits by line, column, offset and length; lexer lexemes give a
 * 1-based line and column, and Adjust maps a nested fragment into its enclosing text.
 */
namespace MDX
{
	/// <summary>
	/// Locator - this class holds information about token/node in MDX expression. It is used for error reporting.
	/// </summary>
	public class Locator
	{
		#region fields

		private int _column = 0;

		private int _length = 0;

		private int _line = 0;

		private int _position = 0;

		private object _tag = null;

		#endregion


		public Locator()
		{
		}

		public Locator(Locator l)
		{
			Line = l.Line;
			Column = l.Column;
			Position = l.Position;
			Length = l.Length;
			Tag = l.Tag;
		}

		public Locator(SSVParseLib.SSLexLexeme lexeme)
		{
			Line = lexeme.line() + 1;
			Column = lexeme.offset() + 1;
			Position = lexeme.index() - lexeme.length() - 1;
			if (Position < 0) Position = 0;
			Length = lexeme.length();
		}

		public void Adjust(Locator l)
		{
			if (l.Position != 0)
			{
				if (Line <= 1) Column += l.Column;
				Line += l.Line - 1;
				Position += l.Position;
			}
		}

		public int Column { get { return _column; } set { _column = value; } }

		public int Length { get { return _length; } set { _length = value; } }

		public int Line { get { return _line; } set { _line = value; } }

		public int Position { get { return _position; } set { _position = value; } }

		public object Tag { get { return _tag; } set { _tag = value; } }
	}
}
