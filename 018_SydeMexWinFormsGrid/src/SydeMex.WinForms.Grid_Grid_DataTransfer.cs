/*
 * Serializes an OLAP grid, adding to the base serializer the conditional actions performed on the
 * grid and its stored column widths, kept as parallel key and value arrays. LoadFrom copies both
 * out of a grid, and LoadTo replays the actions onto the grid. The column widths travel through
 * two static fields shared by every instance. ReadXMLInner clears them, runs the base read, during
 * which LoadTo can fill them, and then applies them to the grid. SetAttribute adds types to
 * ExcludeTypes according to the write flags.
 */
#region using

using System;
using System.Collections.Generic;
using SydeMex.Common;
using System.IO;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Xml;
using SydeMex.WinForms.Grid;
using System.Runtime.CompilerServices;

#endregion

namespace SydeMex.WinForms.Grid
{
	#region TOLAPGridSerializer

	public class TOLAPGridSerializer : TBaseOLAPGridSerializer<TOLAPPivotAppearanceGrid, TOLAPGridSettings>
	{
		/// <summary>
		/// Filled from the grid's PerformedActions in LoadFrom and replayed through
		/// MakeConditionalAction in LoadTo; LoadTo needs it to be non-null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TConditionalPerformedActionsList ConditionalMakedActionList;

		//-----------------------------------------------------------------------

		/// <summary>
		/// For internal usage in saving to stream grid geometry
		/// </summary>
		public String[] GridColWidthsWFKeys;

		/// <summary>
		/// For internal usage in saving to stream grid geometry
		/// </summary>
		public Int32[] GridColWidthsWFValues;

		//-----------------------------------------------------------------------

		private static string[] keepedGritColWidthKeys;

		/// <summary>
		/// Static, so shared by every serializer. ReadXMLInner resets both fields, and LoadTo fills
		/// each one only while it is still null, so the first non-empty arrays seen during a read
		/// are the ones that get applied.
		/// </summary>
		private static int[] keepedGritColWidthValues;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOLAPGridSerializer()
			: base()
		{
			this.ConditionalMakedActionList = new TConditionalPerformedActionsList();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TOLAPGridSerializer(TCustomOLAPControl grid)
			: base(grid)
		{
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TOLAPGridSerializer(TCustomOLAPControl grid, bool OnlyGraphicalPart)
			: base(grid, OnlyGraphicalPart)
		{
		}

		#region LoadFrom
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void LoadFrom(TCustomOLAPControl grid, bool OnlyGraphicalPart)
		{
			base.LoadFrom(grid, OnlyGraphicalPart);
			var olapGr = grid as TOLAPGrid;

			// Recreated if null so AddRange has a target. Actions are appended, so calling
			// LoadFrom twice on the same serializer adds them twice.
			if (this.ConditionalMakedActionList == null)
				this.ConditionalMakedActionList = new TConditionalPerformedActionsList();

			if (olapGr != null)
				this.ConditionalMakedActionList.AddRange(olapGr.PerformedActions);

			// Cleared first so a grid without stored widths does not keep arrays left over from an
			// earlier LoadFrom.
			this.GridColWidthsWFKeys = null;
			this.GridColWidthsWFValues = null;
			if (olapGr != null && olapGr.InternalGridInner.ColWidths != null && olapGr.InternalGridInner.ColWidths.Count > 0)
			{
				this.GridColWidthsWFKeys = olapGr.InternalGridInner.GetStoredColumnWidthKeys();
				this.GridColWidthsWFValues = olapGr.InternalGridInner.GetStoredColumnWidthValues();
			}
			olapGr = null;
		}
		#endregion

		#region LoadTo
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void LoadTo(TCustomOLAPControl grid)
		{
			// Copies the actions before base.LoadTo runs, so the replayed set is the one this
			// serializer held on entry.
			TConditionalPerformedActionsList performedActions = new TConditionalPerformedActionsList();
			performedActions.AddRange(this.ConditionalMakedActionList.ToArray());

			base.LoadTo(grid);
			// Reads fGrid, not the grid parameter; when that is not an OLAP grid, only the base
			// load happens.
			var olapGrid = this.fGrid as TOLAPGrid;

			if (olapGrid == null)
				return;

			olapGrid.MakeConditionalAction(performedActions);

			// Only records the widths; ReadXMLInner applies them once the base read has finished.
			if (keepedGritColWidthKeys == null && this.GridColWidthsWFKeys != null && this.GridColWidthsWFKeys.Length > 0)
				keepedGritColWidthKeys = this.GridColWidthsWFKeys;
			if (keepedGritColWidthValues == null && this.GridColWidthsWFValues != null && this.GridColWidthsWFValues.Length > 0)
				keepedGritColWidthValues = this.GridColWidthsWFValues;

			olapGrid = null;
		}
		#endregion

		#region SetAttribute
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void SetAttribute(TWriteProperty AWriteProperty)
		{
			base.SetAttribute(AWriteProperty);
			// Without CellsAppearance, both the settings type and the appearance type are
			// excluded. If ActionOfControl is also absent, the appearance type is added a second
			// time.
			if (!TCommon.PresentParam(AWriteProperty, TWriteProperty.CellsAppearance))
			{
				this.ExcludeTypes.Add(typeof(TOLAPGridSettings));
				this.ExcludeTypes.Add(typeof(TOLAPPivotAppearanceGrid));
			}

			if (!TCommon.PresentParam(AWriteProperty, TWriteProperty.ActionOfAppearance))
				this.ExcludeTypes.Add(typeof(TConditionalPerformedActionsList));

			if (!TCommon.PresentParam(AWriteProperty, TWriteProperty.ActionOfControl))
				this.ExcludeTypes.Add(typeof(TOLAPPivotAppearanceGrid));
		}
		#endregion

		#region ReadStartElement

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void ReadStartElement(XmlReader reader)
		{
			// Consumes the start tag only when the reader sits on an element named after this
			// class; otherwise the reader is left where it is.
			String s = typeof(TOLAPGridSerializer).Name;

			if (String.Compare(reader.Name, s) == 0)
				reader.ReadStartElement(s);
		}

		#endregion

		#region ReadXMLInner

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override void ReadXMLInner(Stream stream)
		{
            // Reset before the read so widths from an earlier read are never applied to this grid.
            keepedGritColWidthKeys = null;
            keepedGritColWidthValues = null;
			base.ReadXMLInner(stream);
			var gridOLAP = this.fGrid as TOLAPGrid;

			// Widths are applied only when both arrays are non-empty and of equal length. For
			// example, 3 keys with 2 values are skipped entirely rather than partly applied.
			if (gridOLAP != null && keepedGritColWidthKeys != null && keepedGritColWidthKeys.Length > 0 && keepedGritColWidthValues != null && keepedGritColWidthValues.Length > 0 && keepedGritColWidthKeys.Length == keepedGritColWidthValues.Length)
			{
				this.GridColWidthsWFKeys = keepedGritColWidthKeys;
				this.GridColWidthsWFValues = keepedGritColWidthValues;
				gridOLAP.InternalGridInner.SetStoredColumnWidths(this.GridColWidthsWFKeys, this.GridColWidthsWFValues);
			}
		}
		#endregion
	}
	#endregion

	#region TOLAPControlSettingsGrid

	public class TOLAPControlSettingsGrid : TOLAPControlSettings
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TOLAPControlSettingsGrid()
			: base()
		{
		}
	}
	#endregion
}
