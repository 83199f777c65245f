/*
 * Builds a list of panel items from a sequence of T1 elements and keeps a T2 payload alongside
 * them, readable through Data. AddItemsFrom clears events on the current items, then creates one
 * item per element through CreateItem and adds each one between BeginLayout and EndLayout.
 * Overridable hooks run before the build, for each new item, and after the build. Close and
 * CloseContainer reset the payload.
 */
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms
{
	abstract class TAPSIMPLEList<T1, T2> : TAPSIMPLEList
	{
		abstract protected IAPContainer CreateItem(TAPSIMPLEList AList, SydeMex.Common.TDrawDataChangeAbleAdvanced ADDC, T1 AElement);
		private T2 FData;

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Close()
		{
			base.Close();
			FData = default(T2);
		}

		public T2 Data
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return FData;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void CloseContainer()
		{
			FData = default(T2);
			base.CloseContainer();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected TAPSIMPLEList() : base()
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected TAPSIMPLEList(TPivotPanelType AList, TPivotPanelType AItem)
			: base(AList, AItem)
		{
		}

		/// <summary>
		/// Picks the appearance entry from the panel type. For example, pptRow gives
		/// PivotHierarchyItem and pptSeries gives PivotMeasure. Any unlisted type falls back to
		/// PivotHierarchyItem.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		TPivotElement paintType(TPivotPanelType a)
		{
			switch (a)
			{
				case TPivotPanelType.pptCol:
				case TPivotPanelType.pptRow:
				case TPivotPanelType.pptPage:
					return TPivotElement.PivotHierarchyItem;

				case TPivotPanelType.pptListSeries:
					return TPivotElement.PivotMeasureGroup;

				case TPivotPanelType.pptSeries:
					return TPivotElement.PivotMeasure;
			}
			return TPivotElement.PivotHierarchyItem;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void AddItemsFrom(System.Collections.Generic.IEnumerable<T1> list, T2 AData)
		{
			// Runs before FData is replaced, so an override still reads the previous Data while it
			// receives the new payload as its argument.
			BeforAddItem(AData);
			FData = AData;
			this.BeginLayout();
			System.Collections.IEnumerator en;
			IAPContainer lw;
			en = this.Items.GetEnumerator();
			while (en.MoveNext())
			{
				lw = ((IAPContainer)en.Current);
				lw.ClearEvents();
			}

			SydeMex.Common.TDrawDataChangeAbleAdvanced ldc = null;

			en = list.GetEnumerator();
			while (en.MoveNext())
			{
				// Each element gets its own appearance object, so items built here never share one
				// instance.
				ldc = new SydeMex.Common.TDrawDataChangeAbleAdvanced(this.Grid.OLAPPivotAppearanceGeneral[paintType(ItemType)]);
				lw = CreateItem(this, ldc, ((T1)en.Current));

				lw.Init(this.Grid);
				this.DoPrepareItem(lw);
				this.Add(lw);
			}
			this.EndLayout();
			AfterAddItem(AData);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void DoPrepareItem(IAPContainer AItem)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void BeforAddItem(T2 AList)
		{
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal virtual void AfterAddItem(T2 AList)
		{
		}
	}
}
