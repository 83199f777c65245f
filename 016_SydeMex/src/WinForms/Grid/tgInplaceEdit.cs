/*
 * A single-line TextBox that works as the in-place cell editor of a TInternalGrid. Each text
 * change is passed through the grid's ChangeInPlaceEditorText, which may rewrite it before it is
 * shown. The editor is placed over cell (Col, Row) using the grid's cumulative column and row
 * offsets minus its scroll pixels. Return and Escape hand focus back to the grid and close the
 * editor, and UpdateContents loads the text from either a typed start character or the grid. The
 * grid comes from the constructor and is dropped on disposal.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.WinForms.Grid
{
	internal class TgInplaceEdit : TextBox
	{
		public string StartText
		{
			get
			{
				return FStartText;
			}
			internal set
			{
				FStartText = value;
			}
		}

		private TInternalGrid FGrid;
		private bool FEditCanModify;
		private Rectangle FRect;
		private int FRow;
		private int FCol;
		private string FStartText;
		/// <summary>
		/// Guards against re-entry, because assigning Text inside OnTextChanged raises TextChanged
		/// again.
		/// </summary>
		private bool FTextChanging;

		private TInternalGrid Grid
		{
			get
			{
				return FGrid;
			}
		}

		public TgInplaceEdit()
			: base()
		{
			// After disposal Grid returns null.
			Disposed += Form1_Disposed;
		}

		private void Form1_Disposed(object sender, EventArgs e)
		{
			FGrid = null;
		}

		/// <summary>
		/// Chains to the parameterless constructor so the Disposed handler is hooked before the
		/// grid is stored.
		/// </summary>
		public TgInplaceEdit(TInternalGrid AGrid)
			: this()
		{
			FGrid = AGrid;
			Multiline = false;
		}

		protected override void OnTextChanged(EventArgs e)
		{
			if (FTextChanging)
				return;

			// The flag is set before Text is assigned, so the nested TextChanged returns at once.
			FTextChanging = true;
			string text = Text;
			// The grid gets the text by ref and may replace it; whatever it leaves is written back
			// to the box.
			Grid.ChangeInPlaceEditorText(ref text);
			Text = text;
			FTextChanging = false;
		}

		public void Deselect()
		{
			this.SelectionLength = 0;
		}

		public new void Invalidate()
		{
			base.Invalidate();
		}

		public void Move(Rectangle Loc)
		{
			SetBounds(Loc, true);
		}

		public void MovePosition(Point APoint)
		{
			Move(new Rectangle(APoint.X, APoint.Y, this.Width, this.Height));
		}

		public void SetPosition()
		{
			// Cell origin in client pixels: with WidthCumularr[2] = 150 and LeftColPix = 40,
			// column 2 starts at X = 110.
			Point ii = new Point(Grid.WidthCumularr[this.Col] - Grid.LeftColPix, Grid.HeightCumularr[this.Row] - Grid.TopRowPix);
			// The editor is one pixel wider and taller than the cell, e.g. a 64-pixel column gives
			// a 65-pixel editor.
			Move(new Rectangle(ii.X, ii.Y, (this.Grid.ColWidths[this.Col] + 1), (this.Grid.RowHeights[this.Row] + 1)));
		}

		public bool PosEqual(Rectangle Rect)
		{
			return this.Bounds.Equals(Rect);
		}

		public void UpdateLoc(Rectangle Loc)
		{
			SetBounds(Loc, false);
		}

		private void SetBounds(Rectangle A, bool NotifyParent)
		{
			// An empty rectangle only hides the editor and leaves its position unchanged.
			if (A.IsEmpty)
			{
				this.Hide();
				return;
			}

			// A hidden editor always gets the second invalidate, even when called through
			// UpdateLoc.
			NotifyParent = NotifyParent || !this.Visible;

			// Invalidates the old area before the bounds change.
			this.Invalidate();

			this.Left = A.Left;
			this.Top = A.Top;
			this.Width = A.Width;
			this.Height = A.Height;

			CalculateBounds();

			if (NotifyParent)
				this.Invalidate();
		}

		internal void SendToParent(KeyEventArgs e)
		{
		}

		internal void ParentEvent()
		{
		}

		internal bool ForwardMovement()
		{
			return true;
		}

		internal bool Ctrl()
		{
			return Control.ModifierKeys == Keys.Control;
		}

		internal TSelection Selection()
		{
			TSelection result = new TSelection();
			result.StartPos = this.SelectionStart;
			// EndPos is exclusive: start 2 with length 3 gives EndPos 5.
			result.EndPos = result.StartPos + this.SelectionLength;
			return result;
		}

		internal int CaretPos()
		{
			return 0;
		}

		internal bool RightSide()
		{
			TSelection sel = this.Selection();
			if (this.CaretPos() == this.Text.Length)
			{
				if (sel.StartPos == 0 || sel.EndPos == sel.StartPos)
				{
					return sel.EndPos == this.Text.Length;
				}
			}
			return false;
		}

		internal bool LeftSide()
		{
			TSelection sel = this.Selection();
			// True when the caret is at 0 and the selection starts at 0 and is either empty or
			// spans the whole text, e.g. all of "abc" selected gives 0..3.
			return (this.CaretPos() == 0) && (sel.StartPos == 0) && ((sel.EndPos == 0 || sel.EndPos == this.Text.Length));
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);

			Keys key = e.KeyCode;

			switch (key)
			{
				case Keys.Prior:
				case Keys.Next:
				case Keys.Up:
				case Keys.Down:
				case Keys.Insert:
					// Paging, vertical and Insert keys are passed on only without Shift.
					if ((Control.ModifierKeys & Keys.Shift) == 0)
						SendToParent(e);
					break;

				case Keys.Left:
					if (ForwardMovement())
					{
						if (Ctrl() || LeftSide())
						{
							SendToParent(e);
						}
					}
					break;

				case Keys.Right:
					if (ForwardMovement())
					{
						if (Ctrl() || RightSide())
						{
							SendToParent(e);
						}
					}
					break;

				case Keys.Home:
					if (ForwardMovement())
					{
						if (Ctrl() || LeftSide())
						{
							SendToParent(e);
						}
					}
					break;

				case Keys.End:
					if (ForwardMovement())
					{
						if (Ctrl() || RightSide())
						{
							SendToParent(e);
						}
					}
					break;

				case Keys.Tab:
					if ((Control.ModifierKeys & Keys.Alt) == 0)
					{
						this.SendToParent(e);
					}
					break;

				case Keys.Delete:
					if (Ctrl())
						this.SendToParent(e);
					break;

				case Keys.Return:
					// Return closes the editor only in InputEdit mode and passes false to
					// HideEditor; Escape always closes it and passes true.
					TEditMode editMode = this.Grid.VisualSettings.EditorMode;
					if (editMode == TEditMode.InputEdit)
					{
						Grid.Focus();
						Grid.HideEditor(false);
					}
					break;

				case Keys.Escape:
					Grid.Focus();
					Grid.HideEditor(true);
					break;

				case Keys.IMEConvert:
					break;
				case Keys.IMENonconvert:
					break;
				case Keys.IMEAccept:
					break;
				case Keys.IMEModeChange:
					break;
				case Keys.Space:
					break;
				case Keys.Select:
					break;
				case Keys.Print:
					break;
				case Keys.Execute:
					break;
				case Keys.Snapshot:
					break;
				default:
					break;
			}

			if (e.KeyValue != 0)
				ParentEvent();
		}

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			base.OnKeyPress(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			base.OnKeyUp(e);
		}

		private void CalculateBounds()
		{
		}

		internal void UpdateContents(char? AStartChar)
		{
			// A typed start character replaces the content and leaves the caret after it;
			// otherwise the grid's edit text is loaded fully selected, so typing replaces it.
			if (AStartChar != null)
			{
				this.Text = Convert.ToString(AStartChar.Value);
				this.DeselectAll();
				this.SelectionStart = this.Text.Length;
			}
			else
			{
				this.Text = Grid.GetEditText(this.Col, this.Row);
				this.SelectAll();
			}

			// A MaxLength of 0 lifts the TextBox's default length cap.
			this.MaxLength = 0;
		}

		internal void UpdateContents()
		{
			UpdateContents(null);
		}

		public bool EditCanModify
		{
			get { return FEditCanModify; }
			set { FEditCanModify = value; }
		}

		public Rectangle RectData
		{
			get { return FRect; }
			set { FRect = value; }
		}

		internal Rectangle RectDataInternal
		{
			get
			{
				// Converts RectData to editor-local coordinates: FRect at (120, 40) with the
				// editor at (100, 30) gives (20, 10).
				Rectangle Result = FRect;
				Result.Offset(-this.Left, -this.Top);
				return Result;
			}
		}

		public int Col
		{
			get { return FCol; }
			set { FCol = value; }
		}

		public int Row
		{
			get { return FRow; }
			set { FRow = value; }
		}
	}
}
