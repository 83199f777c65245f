/*
 * Lays out the summary area of the chart grid as nested glyph lists. TTPGlyphList keeps an ordered
 * list of child glyphs, sets each added child's Tag to the list, and draws the children that touch
 * the clip rectangle. TPTColumns holds TPTColumn objects, each a column of TPTCellCol cells; Add
 * on a column grows its own width and the shared row heights in Parent.PTRows.Heights. TPTRows
 * holds TPTRow objects, each a row of TPTCellRow cells; Add on a row raises the minimum sizes of
 * the matching Parent.ListX axis. Apart from a column's width, positions and sizes are recomputed
 * on every read from Parent state (scroll shifts, axis lists, sibling widths), so they follow
 * changes to that state without extra bookkeeping.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
	/// <summary>
	/// Generic container glyph whose children are kept in insertion order; T is limited to
	/// TPTGlyphContainer so every child can be measured and drawn through that base type.
	/// </summary>
	internal abstract class TTPGlyphList<T> : TPTGlyphContainer, IEnumerable<T> where T : TPTGlyphContainer
	{
		/// <summary>
		/// Owned child list; Add, the indexer and Clear work on it directly, and Clear leaves the
		/// removed children's Tag pointing at this list.
		/// </summary>
		private List<T> _Items;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TTPGlyphList(TChartsInternalGrid AChartGrid) : base(AChartGrid)
        {
			_Items = new List<T>(); 
        }
		
		/// <summary>
		/// Goes straight to the list, so an out-of-range index throws ArgumentOutOfRangeException;
		/// the setter replaces an item without setting its Tag, unlike Add.
		/// </summary>
		public T this[int index] 
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
                return _Items[index];
            }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
                _Items[index] = value;
            }
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Add(T AGlyph)
		{
			_Items.Add(AGlyph);
			// Gives the child a back reference to its container; subclasses override Add and call
			// this version first, then size themselves from the new cell.
			AGlyph.Tag = this;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public int IndexOf(T AItems)
		{
			return _Items.IndexOf(AItems);
		}
		
		public	int	Count 
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				return	_Items.Count;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Clear()
        {
            _Items.Clear();
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public IEnumerator<T> GetEnumerator()
		{
			return	(IEnumerator<T>)_Items.GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return	(System.Collections.IEnumerator)_Items.GetEnumerator();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Draw(Graphics g, Rectangle Clip)
		{
			TPTGlyphContainer Gl;
			TTPGlyphList<TPTGlyphContainer> GC;
			Rectangle Bound;
			TPTGlyphContainer GlF;
			Rectangle BoundF;
			foreach (T Item in this)
			{
			    Gl = Item as TPTGlyphContainer;
				Bound = Gl.Bounds;
				if (!Bound.IntersectsWith(Clip))
				{
					GC = Gl as TTPGlyphList<TPTGlyphContainer>;
					if (GC != null)
					{
						if (GC.Count > 0)
						{
							GlF = GC[0];
							BoundF = GlF.Bounds;
							if (!BoundF.IntersectsWith(Clip))
							{
								continue;
							}
						}
					}
				}
				Gl.Draw(g, Clip);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public override void Draw(Graphics g, Rectangle Clip, TDrawThis ADrawThis)
		{
			TPTGlyphContainer GL;
			Rectangle Bound;
			foreach (T Item in this)
			{
				GL = Item as TPTGlyphContainer;
				if (ADrawThis == null || ADrawThis(GL))
				{
					Bound = GL.Bounds;
					if (Bound.IntersectsWith(Clip))
					{
						GL.Draw(g, Clip, ADrawThis);
					}
				}
			}
		}

		// для отладки
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override string ToString()
		{
			return string.Format("{0} Count:{1}", base.ToString(), _Items.Count);
		}
	}
	
    // Колонка итогов
	internal class TPTColumn : TTPGlyphList<TPTCellCol>
	{
        /// <summary>
        /// Shared by every column: a new column starts at __WidthMIN (32), Add uses half of it as
        /// the floor for measured text, and Add never leaves the width above __WidthMAX (512). Both
        /// are static and writable, so a change affects all columns.
        /// </summary>
        internal static int __WidthMIN = 32;
        internal static int __WidthMAX = 512;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TPTColumn(TChartsInternalGrid AChartGrid) : base(AChartGrid)
        {
            _Bounds.Width = __WidthMIN;
        }

        /// <summary>
        /// Width reached by the most recent Add; WidthReset returns to it after the Width setter
        /// has changed it, and before any Add it is 0.
        /// </summary>
        private int _StartWidth;
        private bool _WidthChanged;
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Add(TPTCellCol ACell)
        {
            base.Add(ACell);
			TOLAPChartSettings Settings = ((TOLAPChart)(Parent.Grid)).OLAPChartSettings;
            Size SizeN = Size.Empty;
            Size SizeM = Size.Empty;
            int W = 0;
            W = TCommon.MeasureReqWidth(TRadarChartAdaptor.Graphics, ACell.Cell.Value,
                                          ACell.DrawData.Font, out SizeN);
            // Floor of __WidthMIN / 2, which is 16 with the defaults: text measured at 10 becomes
            // 16, and with 4 of horizontal padding it becomes 20.
            W = Math.Max(W, __WidthMIN / 2);
            SizeN.Width = W;
            Padding Bodrers = ACell.DrawData.Constrains;
            if (Bodrers.Horizontal != 0)
            {
                SizeN.Width += Bodrers.Horizontal;
            }
            if (Bodrers.Vertical != 0)
            {
                SizeN.Height += Bodrers.Vertical;
            }
			// если не вертикально то повернуть текст на 90 градусов
            if (Settings.AxisY.TextDirection != TTextDirection.Vertical)
            {
            	SizeN = TCommon.Invert(SizeN);
            }
            int H, W2, W3;
            TCellType CT = ACell.Cell.CellType;

            // A single-row Level cell taller than its row raises that entry in the shared
            // Parent.PTRows.Heights table, which TPTRows.Height and TPTCellLevel.Top then read;
            // cells spanning several rows change no height.
            switch (CT)
            {
                case TCellType.Level:
                    {
                        if (ACell.Cell.RowSpan == 1)
						{
                            H = Parent.PTRows.Heights[ACell.Cell.StartRow];
                            if (SizeN.Height > H)
                            {
                                Parent.PTRows.Heights[ACell.Cell.StartRow] = SizeN.Height;
                            }
                        }
                        // For Level cells the width requirement is the drill-button width alone,
                        // plus 2, not the measured text.
                        if (ACell.Cell.ColSpan == 1)
						{
							W2 = Math.Max(SizeM.Width, GetDrillButtonsLength(ACell));
							_Bounds.Width = Math.Max(_Bounds.Width, W2 + 2);
						}
                    }
                    break;
                default:
                    // Other single-column cells widen the column to their text or drill-button
                    // width plus 2. Text 100 wide gives 102, while text 20 leaves a 32-wide column
                    // unchanged because the width only grows. Cells spanning several columns never
                    // change width here.
                    if (ACell.Cell.ColSpan == 1)
					{
                        W3 = Math.Max(SizeN.Width, GetDrillButtonsLength(ACell));
						_Bounds.Width = Math.Max(_Bounds.Width, W3 + 2);
					}
                    break;
            }
			// The clamp runs after each Add, so a requirement of 600 yields 512; the Width setter
			// does not apply this limit.
			if(_Bounds.Width > __WidthMAX)
			{
				_Bounds.Width = __WidthMAX;
			}
			// Recorded so that WidthReset can undo later changes made through the Width setter.
			_StartWidth = _Bounds.Width;
        }

        // Определить размер кнопок 
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetDrillButtonsLength(TPTCellCol ACell)
        {
			TOLAPGridBaseSettings Settings = Parent.Grid.OLAPGridSettingsGeneral;
			if (!Settings.ShowDrillButtons)
			{
				return 0;
			}
            IPTPlacement Btn = ACell.GetDrillButtons();
            if (Btn != null)
            {
                return Btn.Width;
            }
            return 0;
        }

		
		/// <summary>
		/// Every column shares the Top of the column collection, which already includes the
		/// vertical scroll shift.
		/// </summary>
		public override int	Top 
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
                return Parent.PTColumns.Top;
			}
		}

		/// <summary>
		/// Sum of the widths of the columns before this one, recomputed on each read: widths 32 and
		/// 40 give 72 for the third column. A column not in PTColumns gets index -1 and so Left 0.
		/// </summary>
		public override int	Left
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				int result = 0;
				int Index = Parent.PTColumns.IndexOf(this);
				for(int i = 0; i < Index; i++)
                {
                    result += Parent.PTColumns[i].Width;
                }
                return result;
			}
		}
		
		
		public override int Width
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Bounds.Width;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected internal set
            {
                _Bounds.Width = value;
            }
		}
		
		/// <summary>
		/// All columns share the collection's height, and the setter ignores assignments.
		/// </summary>
		public override int Height
		{
            [MethodImpl(MethodImplOptions.NoInlining)]
			get 
			{
				return Parent.PTColumns.Height;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected set 
			{
            }
		}
		
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void WidthReset()
        {
        	_Bounds.Width = _StartWidth;
        }
	}
	
    // Элементы списка итогов
    internal class TPTColumns : TTPGlyphList<TPTColumn>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TPTColumns(TChartsInternalGrid AChartGrid) : base(AChartGrid) { }

        public override int Top
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Moves up by Parent.TopShift, so the column block scrolls vertically with the
                // grid; Left stays 0, so it does not move horizontally.
                return -Parent.TopShift;
            }
        }

        public override int Left
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }
        }


        /// <summary>
        /// Sum of the column widths, 0 when empty; TPTRows.Left builds on it, and the setter
        /// discards values.
        /// </summary>
        public override int Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int result = 0;
                foreach (TPTColumn column in this)
                {
                    result += column.Width;
                }                
                return result;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected internal set
            {
            }
        }

        public override int Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Spans the Y axis list length plus the X list's MinSizeFar.
                int result = Parent.ListY.Length;
				result += Parent.ListX.MinSizeFar;
                return result;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
            }
        }
    }

    // Строки итогов
    internal class TPTRow : TTPGlyphList<TPTCellRow>
    {
        /// <summary>
        /// Stores 32, but the Width getter ignores _Bounds and reads the X axes instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TPTRow(TChartsInternalGrid AChartGrid) : base(AChartGrid)
        {
            _Bounds.Width = 32;
        }

        /// <summary>
        /// Position in Parent.PTRows, -1 while this row is not in it; Add, Left and Width use it to
        /// pick the matching X axis.
        /// </summary>
        private int Index
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Parent.PTRows.IndexOf(this);
            }
        }
        
        public override int Top
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }
        }

        public override int Left
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Adds GetWidthNow of the X axes that DoThisFor hands over from 0 to this row's
                // index, then subtracts the horizontal scroll shift and adds the fixed width.
                int result;
                int CurrInd;
                TPlotHandler handler1;
                CurrInd = Index;
				result = 0;
				handler1 = delegate (TPlotAxisBase axis)
				{
					result += axis.GetWidthNow;
				};
				Parent.ListX.DoThisFor(0, CurrInd, handler1);
				return result - this.Parent.LeftShift + Parent.FixedWidth;
            }
        }

        public override int Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Sum of GetWidthNow over the axes that ForOnceCell hands over for this row's
                // index; the setter discards values.
                int result;
                int CurrInd;
                TPlotHandler handler1;
                CurrInd = Index;
                result = 0;
                handler1 = delegate (TPlotAxisBase axis)
				{
					result += axis.GetWidthNow;
				};
				Parent.ListX.ForOnceCell(CurrInd, handler1);
				return result;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected internal set
            {
            }
        }

        public override int Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return Parent.PTRows.Height;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
            }
        }

		 [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Add(TPTCellRow ACell)
        {
            base.Add(ACell);
            TOLAPGridBaseSettings Settings = Parent.Grid.OLAPGridSettingsGeneral;
            Size SizeN = Size.Empty;
            int W = 0;
            W = TCommon.MeasureReqWidth(TRadarChartAdaptor.Graphics, ACell.Cell.Value,
                                          ACell.DrawData.Font, out SizeN);
            // Only horizontal padding is added, since this method sizes widths alone.
            Padding Bodrers = ACell.DrawData.Constrains;
            if (Bodrers.Horizontal != 0)
            {
                SizeN.Width += Bodrers.Horizontal;
            }
            if (ACell.Cell.ColSpan == 1)
            {
				// With no X axes there is nothing to widen; by this point base.Add has already put
				// the cell in the list.
				if (Parent.ListX.Count == 0)
				{
					return;
				}
                // The axis with the same index as this row carries its width, and its MinLength is
                // raised to the text width in every case.
                TPlotAxisBase AxisColumn = Parent.ListX[Index];
                Size SizeColumn = AxisColumn.SizeNow;

                AxisColumn.MinLength = Math.Max(AxisColumn.MinLength,
                                                SizeN.Width);
                // If the axis is currently narrower, the shortfall is kept in AxAddingDiff and
                // SizeStart is raised. For example, SizeNow width 50 and text 70 give MinLength at
                // least 70 and AxAddingDiff at least 20, and SizeStart is combined by TCommon.Max
                // with (70, current axis height).
                if (SizeColumn.Width < SizeN.Width)
                {
                    AxisColumn.MinLength = Math.Max(AxisColumn.MinLength,
                                                    SizeN.Width);

                    AxisColumn.AxAddingDiff = Math.Max(AxisColumn.AxAddingDiff,
                                                       SizeN.Width - SizeColumn.Width);

                    SizeColumn.Width = SizeN.Width;
                    SizeColumn.Height = AxisColumn.GetHeightNow;
                    AxisColumn.SizeStart = TCommon.Max(AxisColumn.SizeStart, SizeColumn);
                }
            }
        }

        // Определить размер кнопок 
        [MethodImpl(MethodImplOptions.NoInlining)]
        private int GetDrillButtonsLength(TPTCellRow ACell)
        {
			TOLAPGridBaseSettings Settings = Parent.Grid.OLAPGridSettingsGeneral;
			if (!Settings.ShowDrillButtons)
			{
				return 0;
			}
			return ACell.GetDrillButtons().Width;
        }
    }

	// Строки итогов
	internal class TPTRows : TTPGlyphList<TPTRow>
	{
        /// <summary>
        /// One height per row, seeded with 12 by Init; TPTColumn.Add raises entries, and
        /// TPTCellLevel.Top sums them.
        /// </summary>
        private TIntArray _Height;
        [MethodImpl(MethodImplOptions.NoInlining)]
		public TPTRows(TChartsInternalGrid AChartGrid) : base(AChartGrid)
        {
            Init(0);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
		public TPTRows(TChartsInternalGrid AChartGrid, int ACountRow) : base(AChartGrid)
        {
            Init(ACountRow);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init(int ACountRow)
        {
            _Height = new TIntArray(ACountRow);
            for (int i = 0; i < ACountRow; i++)
            {
                _Height.Add(12);
            }
        }

        public TIntArray Heights
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Height;
            }
        }

        public override int Top
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return 0;
            }
        }

        public override int Left
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Rows start to the right of all summary columns and the Y axis, shifted by the
                // horizontal scroll: columns 72 wide, an axis 40 wide and a LeftShift of 10 give
                // 102.
                return (Parent.PTColumns.Width + Parent.ListY.AxisSize.Width) - Parent.LeftShift;
            }
        }

        public override int Width
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int result = Parent.ListX.Length;
                return result;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected internal set
            {
            }
        }

        public override int Height
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Sum of all row heights: three default rows give 36.
                int result = 0;
                foreach (int sz in _Height.List)
                {
                    result += sz;
                }
                return result;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            protected set
            {
            }
        }
	}
}
