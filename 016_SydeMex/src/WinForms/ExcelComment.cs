/*
 * Wraps a comment shape, passing its row, column, visibility and text straight through to the one
 * shape held in a field.
 */
namespace SydeMex.WinForms
{
	class ExcelComment
	{
		CommentShape _comment;

		internal ExcelComment()
		{
		}

		internal void SetColumn(int column)
		{
			// The cast to ushort keeps only the low 16 bits, so a column of 65536 becomes 0;
			// SetRow does the same.
			_comment.Column = (ushort)column;
		}

		internal void SetRow(int row)
		{
			_comment.Row = (ushort)row;
		}

		internal CommentShape Shape
		{
			get
			{
				return _comment;
			}
			set
			{
				_comment = value;
			}
		}

		public bool IsVisible
		{
			get
			{
				return _comment.IsVisible;
			}
			set
			{
				_comment.IsVisible = value;
			}
		}

		public string Text
		{
			get
			{
				return _comment.Text;
			}
			set
			{
				_comment.Text = value;
			}
		}
	}
}
