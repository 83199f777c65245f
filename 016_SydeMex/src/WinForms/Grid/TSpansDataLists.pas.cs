/*
 * Holds span data as a list of per-column lists, addressed as this[col][row], plus two corner
 * points, FFirstCellPoint and FLastCellPoint, that map absolute grid coordinates onto those lists.
 * GetItemByColRow turns grid coordinates into offsets from the first point. CellFirst, CellLast,
 * GetCellFirst and GetCellLast find corner cells by position, and GetCellFirst and CellLast fall
 * back to a scan for non-null entries when their corner slot is empty. Row lengths are measured
 * from list 0. Dispose disposes each inner list and leaves the object without lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using SydeMex.Common;
using System.Runtime.CompilerServices;
namespace SydeMex.WinForms.Grid
{
	internal class TSpansDataLists : IDisposable
	{
		#region Create Only

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal TSpanData GetCellFirst()
        {
            TSpanData result = null;
            // Fast path: the top-left slot, when the first list exists and has entries.
            if (this.Count > 0)
            {
                if (this[0].Count > 0)
                {
                    result = this[0][0];
                }
            }
            // Falls back to scanning when the top-left slot is empty; the loop stops after the last
            // list, and null is returned when no list holds a non-null TSpanData.
            if (result == null)
            {
                int index = 0;
                TSpanData firstcell = null;
                TSpansDataList firstlist = null;
                while (firstcell == null && index < this.FLists.Count)
                {
                    // Lists are scanned in order; firstcell is the first non-null entry found and
                    // firstlist is the list it came from.
                    firstcell = this.FLists[index].List.OfType<TSpanData>().
                                        FirstOrDefault(x => x != null);
                    firstlist = this.FLists[index++];
                }
                index = this.FLists.IndexOf(firstlist);
                int jndex = 0;
                if (firstcell != null)
                {
                    // The row comes from the found cell, but the column is then taken from the
                    // first list whose slot 0 is filled, if there is one. Example: list 0 = [null,
                    // A] and list 1 = [B, C] gives row 1 from A and column 1 from list 1, so C is
                    // returned.
                    jndex = this.FLists[index].List.IndexOf(firstcell);
                    var lst = this.FLists.FirstOrDefault(x => x[0] != null);
                    if (lst != null)
                        index = this.FLists.IndexOf(lst);
                }
                if (firstcell != null)
                    result = this[index][jndex];
            }        
            return result;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        internal TSpanData GetCellLast()
        {
            TSpanData result = null;
            if (this.Count > 0)
            {
                if (this[0].Count > 0)
                {
                    // Reads only the bottom-right slot, using the length of list 0 as the row
                    // count, with no scan, so an empty slot returns null. Example: three lists
                    // with list 0 of length 4 read this[2][3].
                    Point endP = new Point(this.Count - 1, this[0].Count - 1);
                    result = this[endP.X][endP.Y];
                }
            }     
            return result;
        }

		[MethodImpl(MethodImplOptions.NoInlining)]
        public TSpansDataLists()
		{
			// Starts with no inner lists, so Count is 0.
			this.FLists = new List<TSpansDataList>();
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
        public TSpansDataLists(int ACount)
		{
			// ACount only reserves capacity; no inner lists are created, so Count stays 0.
			this.FLists = new List<TSpansDataList>(ACount);
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
        public TSpansDataLists(int ACol, int ARow)
		{
			this.FLists = new List<TSpansDataList>(ACol);
			// Creates ACol column lists, each built with ARow.
			for (int i = 0; i < ACol; i++)
			{
			  this.FLists.Add(new TSpansDataList(ARow));
			}
		}
		
		#endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Clear()
		{
			// Removes the inner lists without disposing them and leaves the corner points
			// unchanged.
			this.FLists.Clear();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
		{
			
		   // Each inner list is disposed before the reference is dropped; afterwards any member
		   // that reads FLists throws NullReferenceException.
		   for (int i = 0; i < this.FLists.Count; i++)
		   {
			   this.FLists[i].Dispose();
		   }
		   this.FLists = null;
		   
		   this.FFirstCell = null;
		   this.FLastCell = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public  TSpanData GetItemByColRow (int ACol, int ARow)
		{
			// Bounds are inclusive at both corners and offsets are relative to the first point.
			// Example: first (2,3) and last (5,7): (4,3) reads this[2][0], while (6,3) returns
			// null. With both points at their default (0,0), only (0,0) is accepted.
			if ( ACol >= FFirstCellPoint.X && ACol <= FLastCellPoint.X &&
			     ARow >= FFirstCellPoint.Y && ARow <= FLastCellPoint.Y)
			    return  this[ACol - FFirstCellPoint.X][ARow - FFirstCellPoint.Y];
			else
                 return  null;
		}
		
		#region Public, Protected Properties
		
        //------------------------------------------------------------------------------
        public TSpansDataList this[int index]
		{
		  [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				return this.FLists[index];
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
            set
			{
				this.FLists[index] = value;
			}
		}
		//------------------------------------------------------------------------------
        public int Count
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				return this.FLists.Count;
			}
		}
		
		//------------------------------------------------------------------------------
        public TSpanData CellFirst
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
			{

                // Unlike GetCellFirst this does no fallback scan, so an empty top-left slot
                // returns null.
                if (this.Count > 0)
                {
                    if (this[0].Count > 0)
                    {
                        return this[0][0];
                    }
                }
                return null;
            }
		}

        public TSpanData CellLast
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
                TSpanData result = null;
                if (this.Count > 0)
                {
                    if (this[0].Count > 0)
                    {
                        Point endP = new Point(this.Count - 1, this[0].Count - 1);
                        result = this[endP.X][endP.Y];
                        // When the bottom-right slot is empty, the lists are scanned from the
                        // first one and the last non-null entry of the first list that has any is
                        // taken. Its position gives the row, and the column is the last list whose
                        // slot 0 is filled, or 0 if none.
                        if (result == null)
                        {
                            int index = 0;
                            TSpanData lastcell = this.FLists[index++].List.OfType<TSpanData>().
                                                    LastOrDefault(x => x != null);
                            while (lastcell == null && index < this.FLists.Count) 
                            {
                                 lastcell = this.FLists[index++].List.OfType<TSpanData>().
                                                    LastOrDefault(x => x != null);
                            }
                            int jndex = 0;
                            int yndex = 0;
                            if (lastcell != null)
                            {
                                // index was post-incremented past the list that produced lastcell,
                                // hence index - 1.
                                jndex = this.FLists[index - 1].List.IndexOf(lastcell);
                                var lst = this.FLists.LastOrDefault(x => x[0] != null);
                                if (lst != null)
                                    yndex = this.FLists.IndexOf(lst);
                            }
                            // Example: lists [A, null] and [B, null] with the corner slot empty
                            // give lastcell A at row 0 and list 1 as the last list with slot 0
                            // filled, so B is returned. If no entry is non-null, both indexes stay
                            // 0 and this[0][0] is returned.
                            result = this[yndex][jndex];
                        }
                    }
                }
                return result;
            }
		}
		//------------------------------------------------------------------------------
        internal Point CellFirstPoint
		{
		  [MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				return this.FFirstCellPoint;
			}
		}
		//------------------------------------------------------------------------------
        internal Point CellLastPoint
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				return this.FLastCellPoint;
			}
		}
		//------------------------------------------------------------------------------
        public int ColCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				// RowCount reads list 0 and throws when there are no lists.
				return this.Count;
			}
		}
		//------------------------------------------------------------------------------
        public int RowCount
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
            get
			{
				// Length of list 0 only; other columns are not checked.
				return this[0].List.Count;
			}
		}
		//------------------------------------------------------------------------------
        #endregion
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TCustomSpan GetItemByColRow (int ACol, int ARow, TSpanData tSpanData)
		{
		 // The third argument is ignored; the lookup is the same as in the two-argument overload.
		 return this.GetItemByColRow (ACol, ARow);
		}

		List<TSpansDataList> FLists;

		/// <summary>
		/// Cleared by Dispose; CellFirst and CellLast compute their results from the lists and do
		/// not read these fields.
		/// </summary>
		internal TSpanData FFirstCell;
		internal TSpanData FLastCell;
		/// <summary>
		/// Absolute grid coordinates of the corners; GetItemByColRow subtracts FFirstCellPoint from
		/// its arguments to reach list offsets.
		/// </summary>
		internal Point FFirstCellPoint;
		internal Point FLastCellPoint;
	}
}
