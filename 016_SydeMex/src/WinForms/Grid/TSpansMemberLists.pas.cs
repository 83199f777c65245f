/*
 * Owns one TSpansMemberList per index for a TInternalGrid and runs bulk operations over all their
 * members. It also has static helpers that read and advance the value-sorting state of a TCellSet.
 * The constructor builds ACount lists, each given the grid and its position. The sort helpers
 * treat a ValueSortedColumn of -1 as unsorted and move a column through descending, ascending and
 * unsorted. Dispose disposes every list before dropping both references.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using SydeMex.Common;
using System.Runtime.CompilerServices;
namespace SydeMex.WinForms.Grid
{
	internal class TSpansMemberLists : IDisposable
	{
		#region Create Only

		List<TSpansMemberList> FLists;
		TInternalGrid FGrid;


		[MethodImpl(MethodImplOptions.NoInlining)]
		public TSpansMemberLists(int ACount, TInternalGrid AGrid)
		{
			FLists = new List<TSpansMemberList>(ACount);
			FGrid = AGrid;

			for (int i = 0; i < ACount; i++)
			{
				// Each list receives the shared grid and its own index i.
				FLists.Add(new TSpansMemberList(FGrid,i));
			}
		}
		#endregion
		public TSpansMemberList this[int index]
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FLists[index];
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Clear ()
		{

			for (int i = 0; i < FLists.Count; i++)
			{
				FLists.Clear();
			}
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SetSortDescending(TCellSet a, int b)
		{
			// Column and direction are both set inside one BeginUpdate/EndUpdate pair on the cell
			// set's grid.
			a.Grid.BeginUpdate();
			a.ValueSortedColumn = b;
			a.ValueSortingDirection = TValueSortingDirection.sdDescending;
			a.Grid.EndUpdate();
		}
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void NextSortCondition (TCellSet ACellSet, int ACol)
		{

		// The cycle per column: unsorted, or sorted on another column, goes to descending on ACol;
		// descending goes to ascending; ascending goes back to unsorted (-1). Example: three calls
		// for column 2 give descending, ascending, then unsorted. ACellSet is read without a null
		// check here.
		if (ACellSet.ValueSortedColumn == -1)
		{
                SetSortDescending(ACellSet, ACol);
				return;
		}
		
		if (ACellSet.ValueSortedColumn != ACol)
          {
              SetSortDescending(ACellSet, ACol);
			  return;
		  }
		
		if (ACellSet.ValueSortingDirection == TValueSortingDirection.sdDescending)
		{
			ACellSet.ValueSortingDirection = TValueSortingDirection.sdAscending;
			return;
		}
		
		if (ACellSet.ValueSortingDirection == TValueSortingDirection.sdAscending)
		{
			ACellSet.ValueSortedColumn = -1;
			return;
		}
				

		}
		
//------------------------------------------------------------------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void NonSortCondition (TCellSet ACellSet)
		{

        if (ACellSet != null)
			ACellSet.ValueSortedColumn = -1;
		
		}
		
// -----------------------------------------------------------------------------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void NulllAllBtns()
		{
			// Visits every member of every list; ResetCalc uses the same nested walk.
			for (int i = 0; i < this.Count; i++)
			{
				for (int j = 0; j < this[i].Count; j++)
				{
					this[i][j].NillAllBtn();
				}
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ResetCalc()
		{
			for (int i = 0; i < this.Count; i++)
			{
				for (int j = 0; j < this[i].Count; j++)
				{
					// Clears the flag on each member, so its text sizes count as not yet
					// calculated.
					this[i][j].CalcedSizesText = false;
				}
			}

		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static bool Sorted (TCellSet ACellSet)
		{
			// A null cell set counts as unsorted, matching the -1 that SortedColumn returns for
			// null.
			return ACellSet != null && !(ACellSet.ValueSortedColumn == -1);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static int SortedColumn (TCellSet ACellSet)
		{
		if (ACellSet != null)
			return ACellSet.ValueSortedColumn;
		else
			return -1;

		}
		
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
		{
		   for (int i = 0; i < this.FLists.Count; i++)
		   {
			   this.FLists[i].Dispose();
		   }
		   // The disposed lists are removed and the references dropped, so Count throws
		   // NullReferenceException afterwards.
		   this.Clear();
		   this.FLists = null;
		   this.FGrid = null;
		}

        public int Count
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FLists.Count;
			}
		}
        public TInternalGrid Grid
		{
		   [MethodImpl(MethodImplOptions.NoInlining)]
		   get
		   {
			   return FGrid;
		   }
		}
	}
}
