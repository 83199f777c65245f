using System;
using System.Drawing;
using System.Linq;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
	/// <summary>
	/// Cell drawn in a grid region; its edges come straight from Rect, and subclasses override them
	/// with cumulative column and row offsets.
	/// </summary>
	internal class TSpanCellGrid : TCustomSpan<TInternalGrid>
	{
		public override int Top
		{
			get { return Rect.Top; }
		}

		public override int Left
		{
			get { return Rect.Left; }
		}

		public override int Bottom
		{
			get { return Rect.Bottom; }
		}

		public override int Right
		{
			get { return Rect.Right; }
		}

		internal override TccCondition Condition
		{
			get { throw new NotImplementedException(); }
		}

		internal override SydeMex.Common.TDrawData DrawData
		{
			get
			{
				TDrawData eDD = base.DrawData;
				// The changeable draw data is rebuilt when it is missing or already disposed, so
				// callers never get a disposed object.
				if (eDD.DrawDataChangeble == null ||
					eDD.DrawDataChangeble.IsDisposed)
					SetDrawDataIntoHash(Grid);

				return eDD;
			}
		}

        internal object Data { get; set; }

		public TSpanCellGrid(int ACol, int ARow, ICell ACell, TSettings ACCS, TSpanType AST, TInternalGrid AGrid) : 
          base(ACell, ACCS, AST, AGrid)
		{
			_Widths = AGrid.ColWidths;
			_Heights = AGrid.RowHeights;
			// An empty cell shows the grid's empty-data string instead of a blank.
			if (string.IsNullOrEmpty(Text))
				Text = AGrid.Grid.FEmptyDataString;
			// Cutting runs only when a positive MaxTextLength is set and the text is longer than
			// it; the hint is then allowed so the full value can still be seen.
			if (!(string.IsNullOrEmpty(Text) || Text.Length <= AGrid.VisualSettings.MaxTextLength || !(AGrid.VisualSettings.MaxTextLength > 0)))
			{
				var txtCellValue = ACell.Value;
				var iGrid = Grid != null ? InternalGridGeneral.Grid : null;
				if (Grid != null && txtCellValue != null &&
					iGrid.CutLength > 0 && txtCellValue.Length > iGrid.CutLength)
				{
					// Each line is cut on its own, and empty lines are dropped by the split, so
					// "a\n\nb" comes back as "a\nb".
					var lines = txtCellValue.Split(new[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
					for (int i = 0; i < lines.Length; i++)
						lines[i] = iGrid.CutLineOfText(lines[i]);

					txtCellValue = string.Join("\n", lines);
				}

				Text = txtCellValue;
				FAllowHint = true;
			}
			DrawData.TextSTART = Text;
			var tMemberCell = ACell as T_MemberCell;
			if (tMemberCell != null)
			{
				var coll = tMemberCell.Values;
				if (coll != null && coll.Any())
				{
					// A member with a value list is drawn by the list, with its Data as the start
					// text and the image below the text.
					ListDraw = new TListDraw(this, tMemberCell.Data, coll);
					DrawData.TextSTART = tMemberCell.Data as string;
					DrawData.ImagePosition = TImagePosition.ipBottomOnText;
				}
				else
				{
					Data = tMemberCell.Data;
					// Byte-array data is turned into a cell image; other data is only stored.
					if (Data is byte[])
						DrawData.Image = Grid.Grid.ConvertOLEToCell(Data) as Image;
				}
			}
		}

		public TListDraw ListDraw { get; private set; }

		internal override void Draw(Graphics aGraphics)
		{
			if (ListDraw == null)
				base.Draw(aGraphics);
			else
				ListDraw.Draw(aGraphics);
		}

		internal override void DrawBase()
		{
			// Cast with "as", so a cell that is not a TSpanMember passes null here.
			Grid.DrawDragTargetINNER(this as TSpanMember, null, this.Rect);
		}
	}
}
