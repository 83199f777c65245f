/*
 * Saves and restores the state of an OLAP control on top of the base serializer. LoadFrom copies
 * the control's performed conditional actions and its stored column widths into public fields.
 * LoadTo replays a copy of those actions after the base load and keeps the first non-empty width
 * arrays in static fields. ReadXMLInner clears those static fields before the base read and
 * afterwards applies the widths to the inner grid, but only if they were filled during that read.
 */
namespace SydeMex.WinForms {
	using SydeMex.Common;
	using SydeMex.WinForms.Analysis;
	using SydeMex.WinForms.Grid;
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Xml;

	/// <summary>
	/// Класс, с помощью которого можно сериализовать/десериализзовать состояние Olap-контрола.
	/// </summary>
	public class TOLAPGridSerializer : TBaseOLAPGridSerializer<TOLAPPivotAppearanceGrid, TOLAPGridSettings> {

		/// <summary>
		/// Свойство для сериализации\/десериализации действий, которые отрабатывают в грид-элементе при AfterLayout
		/// </summary>
		[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public TConditionalPerformedActionsList ConditionalMakedActionList;

		/// <summary>
		/// Parallel arrays: the key at an index goes with the width at the same index. Both stay
		/// null unless the control is a TOLAPAnalysis whose inner grid has column widths.
		/// </summary>
		public string[] GridColWidthsWFKeys;
		public int[] GridColWidthsWFValues;

		/// <summary>
		/// These are static, so every instance shares them. ReadXMLInner clears them, LoadTo fills
		/// them, and ReadXMLInner then reads them.
		/// </summary>
		private static string[] fStoredColWidthKeys;
		private static int[] fStoredColWidthValues;


		public TOLAPGridSerializer()
			: base() {
			// The list is created here because LoadTo calls ToArray on it without a null check.
			this.ConditionalMakedActionList = new TConditionalPerformedActionsList();
		}

		/// <summary>
		/// Создает экземпляр класса
		/// </summary>
		/// <param name="grid">Olap-контрол, с которым будет работать экземпляр класса</param>
		public TOLAPGridSerializer(TCustomOLAPControl grid) : base(grid, true) {}

		internal TOLAPGridSerializer(TCustomOLAPControl grid, bool OnlyGraphicalPart) : base(grid, OnlyGraphicalPart) {}

		internal override void LoadFrom(TCustomOLAPControl grid, bool OnlyGraphicalPart) {
			base.LoadFrom(grid, OnlyGraphicalPart);

			TOLAPAnalysis olapAnalysis = grid as TOLAPAnalysis;
			// AddRange appends, so any actions already in the list stay and the control's actions
			// are added after them.
			if (this.ConditionalMakedActionList == null) {
				this.ConditionalMakedActionList = new TConditionalPerformedActionsList();
			}

			if (olapAnalysis != null) {
				this.ConditionalMakedActionList.AddRange(olapAnalysis.PerformedActions);
			}

			// Cleared first so that a control that is not a TOLAPAnalysis, or one with no column
			// widths, leaves both arrays null.
			this.GridColWidthsWFKeys = null;
			this.GridColWidthsWFValues = null;

			if (olapAnalysis != null) {
				if (olapAnalysis.InternalGridInner.ColWidths != null && olapAnalysis.InternalGridInner.ColWidths.Count > 0) {
					this.GridColWidthsWFKeys = olapAnalysis.InternalGridInner.GetStoredColumnWidthKeys();
					this.GridColWidthsWFValues = olapAnalysis.InternalGridInner.GetStoredColumnWidthValues();
				}
			}

		}

		internal override void LoadTo(TCustomOLAPControl aGrid) {
			// A copy of the actions is taken before base.LoadTo runs, and this copy, not the
			// field, is what gets replayed on the grid.
			TConditionalPerformedActionsList conditionalMakedActionList = new TConditionalPerformedActionsList();
			conditionalMakedActionList.AddRange(this.ConditionalMakedActionList.ToArray());

			base.LoadTo(aGrid);

			IOLAPGrid iOlapGrid = this.fGrid as IOLAPGrid;

			if (iOlapGrid != null) {
				iOlapGrid.MakeConditionalAction(conditionalMakedActionList);
			}

			// Set only while still null, so the first non-empty value wins until ReadXMLInner
			// resets it. For example, with keys A and then B, A stays stored.
			if (TOLAPGridSerializer.fStoredColWidthKeys == null) {
				if ((this.GridColWidthsWFKeys != null) && (this.GridColWidthsWFKeys.Length > 0)) {
					TOLAPGridSerializer.fStoredColWidthKeys = this.GridColWidthsWFKeys;
				}
			}

			if (TOLAPGridSerializer.fStoredColWidthValues == null) {
				if ((this.GridColWidthsWFValues != null) && (this.GridColWidthsWFValues.Length > 0)) {
					TOLAPGridSerializer.fStoredColWidthValues = this.GridColWidthsWFValues;
				}
			}
		}

		protected override void SetAttribute(TWriteProperty AWriteProperty) {
			base.SetAttribute(AWriteProperty);

			// Leaving out wpGridAppearance excludes both appearance types, so
			// TOLAPPivotAppearanceGrid can be added here and again below.
			if (!TCommon.PresentParam(AWriteProperty, TWriteProperty.wpGridAppearance)) {
				this.ExcludeTypes.Add(typeof(TOLAPGridSettings));
				this.ExcludeTypes.Add(typeof(TOLAPPivotAppearanceGrid));
			}

			if (!TCommon.PresentParam(AWriteProperty, TWriteProperty.wpConditionalFormat)) {
				this.ExcludeTypes.Add(typeof(TConditionalPerformedActionsList));
			}

			if (!TCommon.PresentParam(AWriteProperty, TWriteProperty.wpPivotAppearance)) {
				this.ExcludeTypes.Add(typeof(TOLAPPivotAppearanceGrid));
			}
		}

		///	<summary>
		///	 This method reads ‘start element’
		///	</summary>
		///	<param name="reader">	XML reader	</param>	
		protected override void ReadStartElement(System.Xml.XmlReader reader) {
			// The start element is read only when the current node has this class's name;
			// otherwise the reader does not move.
			string GridSerializerEl = typeof(TOLAPGridSerializer).Name;
			if (String.Compare(reader.Name, GridSerializerEl) == 0)
				reader.ReadStartElement(GridSerializerEl);
		}

		internal override void ReadXMLInner(Stream stream) {
			TOLAPGridSerializer.fStoredColWidthKeys = null;
			TOLAPGridSerializer.fStoredColWidthValues = null;
			base.ReadXMLInner(stream);
			TOLAPAnalysis olapAnalysis = this.fGrid as TOLAPAnalysis;
			if (olapAnalysis != null) {
				// Widths are applied only if both arrays are non-empty and the same length. For
				// example, 3 keys with 2 values are skipped.
				if ((TOLAPGridSerializer.fStoredColWidthKeys != null) && (TOLAPGridSerializer.fStoredColWidthKeys.Length > 0) && (TOLAPGridSerializer.fStoredColWidthValues != null) && (TOLAPGridSerializer.fStoredColWidthValues.Length > 0) && (TOLAPGridSerializer.fStoredColWidthKeys.Length == TOLAPGridSerializer.fStoredColWidthValues.Length)) {
					this.GridColWidthsWFKeys = TOLAPGridSerializer.fStoredColWidthKeys;
					this.GridColWidthsWFValues = TOLAPGridSerializer.fStoredColWidthValues;
					olapAnalysis.InternalGridInner.SetStoredColumnWidths(this.GridColWidthsWFKeys, this.GridColWidthsWFValues);
				}
			}
		}


		internal void LoadFilters(TCustomOLAPControl olap) {

		}

	}
}
