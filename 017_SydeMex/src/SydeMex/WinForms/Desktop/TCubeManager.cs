/*
 * Applies the cube editor's edits to its cube model and keeps each cube table's radar list items
 * in step with it. It adds and removes measures, dimensions and hierarchies, including the
 * calculated date/time child hierarchies that hang under a user-defined parent. All state is
 * reached through the editor given to the constructor: Cube holds measures and dimensions, and
 * CubeTables holds the table controls and their list items. Most changing methods end by calling
 * Cube.MapChanged and then AfterManaring, which raises OnAfterManaring. Methods that prompt
 * through InputBox return null when the prompt is cancelled, before changing anything.
 */
namespace SydeMex.WinForms.Desktop
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using System.Windows.Forms;

    using SydeMex.Common;

    /// <summary>
    /// Class TCubeManager.
    /// </summary>
    internal class TCubeManager
    {
        /// <summary>
        /// Set once by the constructor and never replaced; every method reads Cube or CubeTables
        /// through it.
        /// </summary>
        private TCubeEditor FCubeEditor;

        #region implements

        /// <summary>
        /// Gets the cube editor.
        /// </summary>
        /// <value>The cube editor.</value>
        public TCubeEditor CubeEditor
        {
            // FindTableItemByTag and FindHierarchy go through this property rather than the field;
            // both give the same editor.
            get { return FCubeEditor; }
        }

        #endregion implements

        #region events

        /// <summary>
        /// An Event occured AfterManaring
        /// </summary>
        public event TEventAfterManagering OnAfterManaring;

        #endregion events

        #region ctors

        /// <summary>
        /// Initializes a new instance of the <see cref="TCubeManager" /> class.
        /// </summary>
        /// <param name="ACubeEditor">The ACube editor.</param>
        public TCubeManager(TCubeEditor ACubeEditor)
        {
            // The editor is not checked; a null here only fails later, at the first method that
            // dereferences it.
            FCubeEditor = ACubeEditor;
        }

        #endregion ctors

        #region event handlers

        /// <summary>
        /// Re-raises e to OnAfterManaring subscribers with this manager as sender, whatever sender
        /// was passed in; with no subscribers nothing happens.
        /// </summary>
        internal void AfterManaring(object sender, TEventAfterManageringArgs e)
        {
            if (OnAfterManaring != null)
                OnAfterManaring(this, e);
        }

        #endregion event handlers

        /// <summary>
        /// Builds a measure from the list item's data column, or else from the measure it already
        /// carries, adds it to the cube and may make e.CubeTable the fact table; returns the new
        /// measure.
        /// </summary>
        internal TCubeMeasure AddMeasure(object sender, TManagerArgs e)
        {
            TCubeMeasure tmpRes = new TCubeMeasure();
            // Only while no fact table exists are the steps wrapped in BeginUpdate/EndUpdate,
            // since only then can the ItsFactTable assignment below happen inside that bracket.
            bool LLocked = FCubeEditor.CubeTables.FactTable == null;
            if (LLocked)
                FCubeEditor.CubeTables.BeginUpdate();

            tmpRes.Init(FCubeEditor.Cube);
            // e.Text is only the fallback; either branch below replaces it, and if neither applies
            // the display name stays as Init left it.
            tmpRes.SourceField = e.Text;

            // A data column wins over a measure when the item carries both.
            if (e.RadarListItem.DataColumn != null)
            {
                tmpRes.FDataTable = e.RadarListItem.DataColumn.Table.TableName;
                tmpRes.FDisplayName = e.RadarListItem.DataColumn.ColumnName;
                tmpRes.SourceField = e.RadarListItem.DataColumn.ColumnName;
            }
            else if (e.RadarListItem.Measure != null)
            {
                tmpRes.FDataTable = e.RadarListItem.Measure.DataTable;
                tmpRes.FDisplayName = e.RadarListItem.Measure.DisplayName;
                tmpRes.SourceField = e.RadarListItem.Measure.SourceField;
            }

            List<string> fNames = new List<string>();
            foreach (TCubeMeasure tt in FCubeEditor.Cube.Measures)
            {
                fNames.Add(tt.DisplayName);
            }
            int nindDI = 0;

            // The counter suffix is appended to the already-suffixed name, not to the base. With
            // measures "Sales" and "Sales1": "Sales" becomes "Sales1", still taken, then
            // "Sales12", which is free.
            while (fNames.Contains(tmpRes.FDisplayName))
                tmpRes.FDisplayName = tmpRes.FDisplayName + (++nindDI).ToString();
            // The unique name is generated only after the display name is final, so it follows the
            // de-duplicated name.
            tmpRes.FUniqueName = Info.GenerateMeasureUniqueName(tmpRes.FDisplayName);

            FCubeEditor.Cube.Measures.Add(tmpRes);
            FCubeEditor.Cube.MapChanged();

            // Runs after MapChanged; with no fact table yet, the table the measure came from
            // becomes the fact table.
            if (FCubeEditor.CubeTables.FactTable == null && e.CubeTable != null)
                e.CubeTable.ItsFactTable = true;

            if (LLocked)
                FCubeEditor.CubeTables.EndUpdate();

            AfterManaring(this, new TEventAfterManageringArgs());
            return tmpRes;
        }

        /// <summary>
        /// Removes the measure from the cube, then looks for a list item bound to it. If another
        /// remaining measure has a source field equal to that item's column caption, the item is
        /// rebound to it and false is returned. Otherwise the item is removed and true is returned.
        /// True is also returned when no bound item is found at all.
        /// </summary>
        internal bool RemoveMeasure(object sender, TManagerArgs e)
        {
            bool mResult = true;
            FCubeEditor.Cube.Measures.Remove(e.CubeMeasure);
            foreach (TCubeTable cubeTable in FCubeEditor.CubeTables.Controls.OfType<TCubeTable>())
            {
                // Setting this copy to null after a removal tells the outer loop to stop scanning
                // further tables.
                TCubeTable tmpTable = cubeTable;
                foreach (TRadarListItem tmpLI in tmpTable.RadarList.Controls.OfType<TRadarListItem>())
                {
                    if (tmpLI.Measure == e.CubeMeasure)
                    {
                        bool LSuccess = false;
                        // Searched after the Remove above, so the removed measure can never be
                        // picked again; items without a data column are never rebound.
                        foreach (TCubeMeasure cm in FCubeEditor.Cube.Measures)
                        {
                            if (tmpLI.DataColumn != null)
                            {
                                if (cm.SourceField == tmpLI.DataColumn.Caption)
                                {
                                    LSuccess = true;
                                    tmpLI.Measure = cm;
                                    break;
                                }
                            }
                        }
                        mResult = !LSuccess;
                        // This leaves only the inner loop; tmpTable stays non-null, so after a
                        // rebinding the scan goes on in the next table.
                        if (LSuccess)
                            break;

                        // The break right after RemoveSelf keeps the Controls enumeration from
                        // going on after the item is removed.
                        tmpLI.RemoveSelf();
                        tmpLI.Tag = true;
                        tmpTable.WasChanged = true;
                        tmpTable = null;
                        break;
                    }
                }
                if (tmpTable == null)
                    break;
            }
            // The caller's own item is dropped only when no rebinding happened, since a rebound
            // item still shows a measure.
            if (e.RadarListItem != null && mResult)
            {
                e.RadarListItem.Tag = true;
                e.RadarListItem.CubeTable.WasChanged = true;
                e.RadarListItem.RemoveSelf();
            }
            FCubeEditor.Cube.MapChanged();

            AfterManaring(this, new TEventAfterManageringArgs());

            // Asked only when the table has no measure left and the table count is not exactly
            // one. It comes after AfterManaring, so subscribers still see the table marked as fact
            // table.
            if (e.CubeTable != null && !e.CubeTable.PresentAnyMeasure() && FCubeEditor.CubeTables.Count != 1)
            {
                if (MessageBox.Show("Do you want to unassign the fact table?", "Cube Editor", MessageBoxButtons.OKCancel) == DialogResult.OK)
                    e.CubeTable.ItsFactTable = false;
            }

            return mResult;
        }

        /// <summary>
        /// Removes the dimension from the cube, first dropping list items that show one of its
        /// calculated hierarchies, calculated measures or date/time emulators; the event args carry
        /// the removed dimension.
        /// </summary>
        internal void RemoveDimention(object sender, TManagerArgs e)
        {
            TCubeTable tmpCT;

            // In each table only the first calculated hierarchy or date/time emulator item of
            // e.CubeDimension is removed, because of the break.
            foreach (TCubeTable tmpTable in FCubeEditor.CubeTables.Controls.OfType<TCubeTable>())
            {
                tmpCT = tmpTable;
                for (int i = 0; i < tmpCT.RadarList.ItemsCount; i++)
                {
                    TRadarListItem tmpLI = tmpCT.RadarList.Item(i);

                    // Identity comparison, so a different dimension object with equal names does
                    // not match.
                    if (tmpLI.Hierarchy != null && ReferenceEquals(tmpLI.Hierarchy.Dimension, e.CubeDimension) &&
                        (tmpLI.ItemsType == TItemsType.itCalcHierarchy || tmpLI.ItemsType == TItemsType.itCalcMeasure ||
                        tmpLI.DateTimeEmulator))
                    {
                        tmpLI.RemoveSelf();
                        tmpCT.WasChanged = true;
                        break;
                    }
                }
            }

            // Removed only after the list items, so the loop above can still reach the dimension
            // through each item's hierarchy.
            FCubeEditor.Cube.Dimensions.Remove(e.CubeDimension);
            FCubeEditor.Cube.MapChanged();
            AfterManaring(this, new TEventAfterManageringArgs(e.CubeDimension));
        }

        /// <summary>
        /// Proposes a name from the dimension name plus the count of hierarchies whose names start
        /// with it. For dimension "Date" with "Date" and "Date Year" present, the count is 2 and
        /// "Date2" is offered. Returns null if the user cancels or types one of the counted names.
        /// </summary>
        internal TCubeHierarchy NewUDHierarchy(object sender, TManagerArgs e)
        {
            string FNewName = e.CubeDimension.DisplayName;
            int i = 0;
            List<string> names = new List<string>();
            foreach (TCubeHierarchy h in e.CubeDimension.Hierarchies)
                if (h.DisplayName.IndexOf(FNewName) == 0)
                {
                    i++;
                    names.Add(h.DisplayName);
                }

            if (i != 0)
                FNewName += i.ToString();

            if (!InputBox.Query(RadarUtils.GetResStr("d_edNewUDHierarchy"), RadarUtils.GetResStr("d_edNewHierarchyName"), ref FNewName))
                return null;
            // Only the names gathered above, those starting with the dimension name, are checked
            // here; a rejected name returns without any notification.
            if (names.Contains(FNewName))
                return null;
            TCubeHierarchy tmpRes = new TCubeHierarchy();
            tmpRes.Init(e.CubeDimension);
            tmpRes.DisplayName = FNewName;
            tmpRes.UniqueName = RadarUtils.MakeUniqueName(FNewName, e.CubeDimension.UniqueName);
            tmpRes.Origin = THierarchyOrigin.hoUserDefined;
            e.CubeDimension.Hierarchies.Add(tmpRes);
            // With a null data column SetTypeForHier returns at once, so the type stays as Init
            // left it.
            SetTypeForHier(tmpRes, e.DataColumn);

            FCubeEditor.Cube.MapChanged();
            AfterManaring(this, new TEventAfterManageringArgs());
            return tmpRes;
        }

        internal void MoveHierToUserDefined(object sender, TManagerArgs e)
        {
            e.CubeHierarchy.ChildrenList.Add(e.CubeHierarchy);

            FCubeEditor.Cube.MapChanged();
            AfterManaring(this, new TEventAfterManageringArgs());
        }

        /// <summary>
        /// Creates an attribute or parent-child hierarchy for e.DataColumn inside the existing
        /// e.CubeDimension and binds e.RadarListItem to it; e.DataColumn and e.RadarListItem must
        /// not be null.
        /// </summary>
        internal TCubeHierarchy AddHierToOLDDim(object sender, TManagerArgs e)
        {
            TCubeHierarchy tmpRes = new TCubeHierarchy();
            tmpRes.Init(e.CubeDimension);
            tmpRes.FDataTable = e.DataColumn.Table.TableName;
            // The caption is preferred for the display name, while the display and ID fields
            // always use the raw column name.
            tmpRes.FDisplayName = e.DataColumn.Caption ?? e.DataColumn.ColumnName;
            tmpRes.FDisplayField = e.DataColumn.ColumnName;
            tmpRes.FIDField = tmpRes.FDisplayField;
            tmpRes.UniqueName = RadarUtils.MakeUniqueName(tmpRes.FDisplayName, e.CubeDimension.UniqueName);
            // The hierarchy origin and the list item's type are set together so that they always
            // agree.
            if (e.RadarListItem.IsParentChild())
            {
                tmpRes.Origin = THierarchyOrigin.hoParentChild;
                e.RadarListItem.ItemsType = TItemsType.itHierParendChild;
            }
            else
            {
                tmpRes.Origin = THierarchyOrigin.hoAttribute;
                e.RadarListItem.ItemsType = TItemsType.itHierAttribute;
            }
            e.RadarListItem.Hierarchy = tmpRes;
            e.CubeDimension.Hierarchies.Add(tmpRes);
            SetTypeForHier(tmpRes, e.DataColumn);

            FCubeEditor.Cube.MapChanged();
            AfterManaring(this, new TEventAfterManageringArgs());
            return tmpRes;
        }

        /// <summary>
        /// True when any hierarchy of the dimension has a BI member type other than ltNone; an
        /// empty dimension gives false.
        /// </summary>
        internal bool AlreadyPresentDateTime(TCubeDimension ADim)
        {
            foreach (TCubeHierarchy tmpHierarchy in ADim.Hierarchies)
                if (tmpHierarchy.BIMembersType != TBIMembersType.ltNone)
                    return true;

            return false;
        }

        /// <summary>
        /// Reuses a childless user-defined hierarchy named after the column caption, or creates
        /// one. It then adds one calculated attribute child per entry of e.BITypeSet, each added
        /// both to the dimension and to the parent's ChildrenList, and binds the list item to the
        /// parent.
        /// </summary>
        internal TCubeHierarchy AddHierTIMEToOLDDim(object sender, TManagerArgs e)
        {
            TCubeHierarchy tmpRes = null;
            TCubeHierarchy tmpResChild;
            foreach (TCubeHierarchy tmpHierarchy in e.CubeDimension.Hierarchies)
                if ((tmpHierarchy.DisplayName == e.DataColumn_Caption) && (tmpHierarchy.Origin == THierarchyOrigin.hoUserDefined) && (tmpHierarchy.ChildrenList.Count == 0))
                {
                    tmpRes = tmpHierarchy;
                    break;
                }

            if (tmpRes == null)
            {
                tmpRes = new TCubeHierarchy();
                e.CubeDimension.Hierarchies.Add(tmpRes);
                // The parent is added to the dimension and typed before Init runs on it.
                SetTypeForHier(tmpRes, e.DataColumn);

                tmpRes.Init(e.CubeDimension);
                tmpRes.FDisplayName = e.DataColumn_Caption;
                tmpRes.Origin = THierarchyOrigin.hoUserDefined;
                tmpRes.UniqueName = RadarUtils.MakeUniqueName(tmpRes.FDisplayName, e.CubeDimension.UniqueName);
            }
            tmpResChild = tmpRes;
            // The item gets a table-unique name here because emulator children below use this text
            // as their display and ID field.
            e.RadarListItem.Text = GetNewFieldName(e.CubeTable);

            foreach (THierUDdata HeirUDdata in e.BITypeSet)
            {
                tmpResChild = new TCubeHierarchy();
                TMemberData mData = TDefMembers.FindByBIMember(HeirUDdata.BIMembersType);
                tmpResChild.Init(e.CubeDimension);
                tmpResChild.Origin = THierarchyOrigin.hoAttribute;
                // The BI type is taken from the default member data found for the set entry, and
                // that entry's text becomes the child's display name.
                tmpResChild.BIMembersType = mData.BIMembersType;
                tmpResChild.FormatString = HeirUDdata.FormatString;
                tmpResChild.CalculatedByRows = true;
                if (e.RadarListItem.DateTimeEmulator)
                    tmpResChild.FDisplayField = e.RadarListItem.Text;
                else
                    tmpResChild.FDisplayField = e.DataColumn_Caption;

                tmpResChild.FIDField = tmpResChild.FDisplayField;
                tmpResChild.FDisplayName = mData.Text;
                tmpResChild.FDataTable = e.DataColumn_Table_TableName;
                tmpResChild.UniqueName = RadarUtils.MakeUniqueName(tmpResChild.FDisplayName, e.CubeDimension.UniqueName);

                e.CubeDimension.Hierarchies.Add(tmpResChild);
                tmpRes.ChildrenList.Add(tmpResChild);
                SetTypeForHier(tmpResChild, e.DataColumn);
            }

            // The parent copies its table and field from the last child built. With an empty
            // BITypeSet, tmpResChild is still the parent and this assigns it to itself.
            tmpRes.DataTable = tmpResChild.DataTable;
            tmpRes.DisplayField = tmpResChild.DisplayField;
            e.RadarListItem.Hierarchy = tmpRes;

            FCubeEditor.Cube.MapChanged();
            AfterManaring(this, new TEventAfterManageringArgs());
            return tmpRes;
        }

        /// <summary>
        /// Reconciles the date/time children of the item's hierarchy with e.BITypeSet. Children
        /// whose type is no longer selected are detached from parents and removed from the
        /// dimension; selected types with no child get a new one, linked to its user-defined
        /// parent. Returns the item's hierarchy, which is not changed.
        /// </summary>
        internal TCubeHierarchy AddHierDateTimeAGAIN(object sender, TManagerArgs e)
        {
            TCubeHierarchy globalHierarchy = e.RadarListItem.Hierarchy;

            List<TCubeHierarchy> tmpResChild = new List<TCubeHierarchy>();
            // Not cleared per parent, so each parent's ChildrenList is checked against every match
            // gathered so far.
            List<TCubeHierarchy> tmpHierDate = new List<TCubeHierarchy>();

            foreach (TCubeHierarchy tmpHierarchy in e.CubeDimension.Hierarchies)
            {
                foreach (TCubeHierarchy yearHier in tmpHierarchy.ChildrenList)
                {
                    if ((yearHier.FDataTable == e.DataColumn_Table_TableName) &&
                        (GetDisplayField(yearHier, e) == e.DataColumn_Caption) &&
                        (yearHier.Origin == THierarchyOrigin.hoAttribute) && yearHier.CalculatedByRows)
                        tmpHierDate.Add(yearHier);
                }

                foreach (var eVar in tmpHierDate)
                {
                    // A null result means this BI type is no longer selected, so the child is
                    // detached from this parent.
                    THierUDdata hierarchyData = e.BITypeSet.FindBy(eVar.BIMembersType);
                    if (hierarchyData == null)
                    {
                        tmpHierarchy.ChildrenList.Remove(eVar);
                    }
                }
            }

            foreach (TCubeHierarchy tmpHierarchy in e.CubeDimension.Hierarchies)
            {
                // Both branches apply the same test. GetDisplayField supplies the caption for emulator
                // items with a null field.
                if (e.DataColumn != null || (e.DataColumn == null && e.RadarListItem.ItemsType == TItemsType.itUDDateTime && e.RadarListItem.DateTimeEmulator))
                {
                    if ((tmpHierarchy.FDataTable == e.DataColumn_Table_TableName) &&
                        (GetDisplayField(tmpHierarchy, e) == e.DataColumn_Caption) &&
                        (tmpHierarchy.Origin == THierarchyOrigin.hoAttribute) && tmpHierarchy.CalculatedByRows)
                        tmpResChild.Add(tmpHierarchy);
                }
                else
                {
                    if ((tmpHierarchy.FDataTable == e.DataColumn_Table_TableName) &&
                       (GetDisplayField(tmpHierarchy, e) == e.DataColumn_Caption) &&
                       (tmpHierarchy.Origin == THierarchyOrigin.hoAttribute) && tmpHierarchy.CalculatedByRows)
                        tmpResChild.Add(tmpHierarchy);
                }
            }

            // Removed hierarchies stay in tmpResChild, but their types are missing from
            // e.BITypeSet, so the lookup below never picks them.
            foreach (var eVar in tmpResChild)
            {
                THierUDdata hierarchyData = e.BITypeSet.FindBy(eVar.BIMembersType);
                if (hierarchyData == null)
                {
                    e.CubeDimension.Hierarchies.Remove(eVar);
                }
            }

            // Renamed before new children are built, since emulator children take this text as
            // their display field.
            e.RadarListItem.Text = GetNewFieldName(e.CubeTable);

            foreach (THierUDdata HeirUDdata in e.BITypeSet)
            {
                TCubeHierarchy FinderHier = null;

                foreach (TCubeHierarchy cubeHierM in tmpResChild)
                {
                    if (cubeHierM.BIMembersType == HeirUDdata.BIMembersType)
                    {
                        FinderHier = cubeHierM;
                        break;
                    }
                }

                TCubeHierarchy tmpResizechild = FinderHier;

                // A new child is built only when no matching existing child carries this BI type.
                if (tmpResizechild == null)
                {
                    tmpResizechild = new TCubeHierarchy();
                    TMemberData mData = TDefMembers.FindByBIMember(HeirUDdata.BIMembersType);
                    tmpResizechild.Init(e.CubeDimension);
                    tmpResizechild.Origin = THierarchyOrigin.hoAttribute;
                    tmpResizechild.BIMembersType = mData.BIMembersType;
                    if (e.RadarListItem.DateTimeEmulator)
                        tmpResizechild.FDisplayField = e.RadarListItem.Text;
                    else
                        tmpResizechild.FDisplayField = e.DataColumn_Caption;

                    tmpResizechild.FIDField = tmpResizechild.FDisplayField;
                    tmpResizechild.FormatString = HeirUDdata.FormatString;
                    tmpResizechild.CalculatedByRows = true;
                    tmpResizechild.FDisplayName = mData.Text;
                    tmpResizechild.FDataTable = e.DataColumn_Table_TableName;
                    tmpResizechild.UniqueName = RadarUtils.MakeUniqueName(tmpResizechild.FDisplayName, e.CubeDimension.UniqueName);
                }

                // Existing children are already in the dimension and keep their links; only new
                // ones are added and attached.
                if (!e.CubeDimension.Hierarchies.Contains(tmpResizechild))
                {
                    e.CubeDimension.Hierarchies.Add(tmpResizechild);
                    // The parent is found by matching table and display field; it is skipped if it
                    // is the child itself or already lists it.
                    TCubeHierarchy globalyTimehier = GetDateTimeHierarchyFor(tmpResizechild);

                    if ((globalyTimehier != null) && (globalyTimehier != tmpResizechild) && (!globalyTimehier.ChildrenList.Contains(tmpResizechild)))
                    {
                        globalyTimehier.ChildrenList.Add(tmpResizechild);
                    }
                }
                // Runs for reused children too, so their member type follows the current data
                // column when one is given.
                SetTypeForHier(tmpResizechild, e.DataColumn);
            }



            FCubeEditor.Cube.MapChanged();
            AfterManaring(this, new TEventAfterManageringArgs());
            return globalHierarchy;
        }

        /// <summary>
        /// Returns the hierarchy itself if it is a user-defined date hierarchy. Otherwise it
        /// returns the first user-defined date or common hierarchy in its dimension with the same
        /// table and display field. Failing that, it returns the first such hierarchy that has an
        /// attribute child with a BI type and that table and field. Null input or no match gives
        /// null.
        /// </summary>
        internal static TCubeHierarchy GetDateTimeHierarchyFor(TCubeHierarchy cubeHierarchy)
        {
            if (cubeHierarchy != null)
            {
                TCubeHierarchy ResultHierarchy = null;
                if ((cubeHierarchy.Origin != THierarchyOrigin.hoUserDefined || cubeHierarchy.TypeOfMembers != THierarchyDataType.htDates))
                {
                    var cDim = cubeHierarchy.Dimension;

                    // htCommon parents also match, since a parent built without a data column
                    // keeps an undefined type.
                    Func<TCubeHierarchy, TCubeHierarchy, bool> selector = (c, ch) => c.Origin == THierarchyOrigin.hoUserDefined && (c.TypeOfMembers == THierarchyDataType.htDates || (c.TypeOfMembers == THierarchyDataType.htCommon)) && c.DataTable == ch.DataTable && c.DisplayField == ch.DisplayField;
                    // Used for the second pass, which finds a parent through its children when the
                    // parent itself has no matching table or field.
                    Func<TCubeHierarchy, TCubeHierarchy, bool> childSelector = (c, ch) => c.Origin == THierarchyOrigin.hoAttribute && c.BIMembersType != TBIMembersType.ltNone && c.DataTable == ch.DataTable && c.DisplayField == ch.DisplayField;

                    ResultHierarchy = cDim.Hierarchies.FirstOrDefault((x) => selector(x, cubeHierarchy));

                    if (ResultHierarchy == null)
                    {
                        foreach (TCubeHierarchy cch in cDim.Hierarchies)
                        {
                            if (cch.Origin == THierarchyOrigin.hoUserDefined && (cch.TypeOfMembers == THierarchyDataType.htDates || cch.TypeOfMembers == THierarchyDataType.htCommon))
                            {
                                foreach (var cChild in cch.ChildrenList)
                                    if (childSelector(cChild, cubeHierarchy))
                                    {
                                        ResultHierarchy = cch;
                                        break;
                                    }
                                if (ResultHierarchy != null) break;
                            }
                        }
                    }
                }
                else
                {
                    ResultHierarchy = cubeHierarchy;
                }
                if (ResultHierarchy != null) return ResultHierarchy;
            }
            return null;
        }

        /// <summary>
        /// Tests the application of hier.
        /// </summary>
        /// <param name="a">The ACubeHierarchy.</param>
        /// <param name="e">The e.</param>
        /// <returns>System.String.</returns>
        private string GetDisplayField(TCubeHierarchy a, TManagerArgs e)
        {
            // A stored display field always wins. Only when it is null and the item is a date/time
            // emulator with no data column does the caption stand in, so emulator hierarchies can
            // still match the caption.
            var colTime = e.DataColumn == null && e.RadarListItem.ItemsType == TItemsType.itUDDateTime; // is it emulator;
            if (a.FDisplayField != null) return a.FDisplayField;
            if (colTime) return e.DataColumn_Caption;
            return null;
        }

        /// <summary>
        /// Adds the dimension through the cube and notifies; the name is not checked here against
        /// existing dimensions.
        /// </summary>
        internal TCubeDimension AddNewDim(object sender, string NameDim)
        {
            TCubeDimension tmpDim = FCubeEditor.Cube.AddDimension(NameDim);
            FCubeEditor.Cube.MapChanged();

            AfterManaring(this, new TEventAfterManageringArgs());
            return tmpDim;
        }

        /// <summary>
        /// e.Text is the initial prompt value. Cancel returns null without any change; OK adds the
        /// dimension and notifies through AddNewDim.
        /// </summary>
        internal TCubeDimension AddNewDimQuery(object sender, TManagerArgs e)
        {
            TCubeDimension tmpDimension = null;
            string FDimName = e.Text;
            if (InputBox.Query(RadarUtils.GetResStr("d_edNewDimension"), RadarUtils.GetResStr("d_edNewDimensionName"),
                               ref FDimName))
            {
                tmpDimension = AddNewDim(sender, FDimName);
            }
            return tmpDimension;
        }

        /// <summary>
        /// Prompts for a new dimension and adds an empty attribute hierarchy typed from
        /// e.DataColumn; it has no table, field or names set. Null on cancel. The event fires
        /// twice, once inside AddNewDim and once here.
        /// </summary>
        internal TCubeHierarchy AddHierToNewDimSimple(object sender, TManagerArgs e)
        {
            TCubeHierarchy tmpHierarchy = null;
            TCubeDimension tmpDimension = AddNewDimQuery(sender, new TManagerArgs(RadarUtils.GetResStr("d_edNewDimension")));

            if (tmpDimension != null)
            {
                tmpHierarchy = new TCubeHierarchy();
                tmpHierarchy.Init(tmpDimension);
                tmpHierarchy.Origin = THierarchyOrigin.hoAttribute;
                tmpDimension.Hierarchies.Add(tmpHierarchy);
                SetTypeForHier(tmpHierarchy, e.DataColumn);

                FCubeEditor.Cube.MapChanged();
                AfterManaring(this, new TEventAfterManageringArgs());
            }
            return tmpHierarchy;
        }

        /// <summary>
        /// Sets the type for hier.
        /// </summary>
        /// <param name="h">The h.</param>
        /// <param name="b">The b.</param>
        private void SetTypeForHier(TCubeHierarchy h, GenericDataColumn b)
        {
            // A null column leaves TypeOfMembers untouched, not even reset to htCommon.
            if (b == null)
                return;
            // The checks run in order and the last match wins. A type that matches none stays
            // htCommon.
            h.TypeOfMembers = THierarchyDataType.htCommon;

            if (Info.IsDateTime(b.DataType))
                h.TypeOfMembers = THierarchyDataType.htDates;
            if (Info.IsNumeric(b.DataType))
                h.TypeOfMembers = THierarchyDataType.htNumbers;
            if (Info.IsString(b.DataType))
                h.TypeOfMembers = THierarchyDataType.htStrings;
            // Byte columns get htBytes.
            if (Info.IsBytes(b.DataType))
                h.TypeOfMembers = THierarchyDataType.htBytes;
        }

        /// <summary>
        /// Like AddHierToOLDDim but in a newly prompted dimension, and the display name is always
        /// the column name rather than the caption. Returns null on cancel before touching
        /// e.RadarListItem.
        /// </summary>
        internal TCubeHierarchy AddHierToNewDim(object sender, TManagerArgs e)
        {
            TCubeHierarchy tmpHierarchy = null;
            TCubeDimension tmpDimension = AddNewDimQuery(sender, new TManagerArgs(RadarUtils.GetResStr("d_edNewDimension")));

            if (tmpDimension != null)
            {
                tmpHierarchy = new TCubeHierarchy();
                tmpHierarchy.Init(tmpDimension);
                if (e.RadarListItem.IsParentChild())
                {
                    tmpHierarchy.Origin = THierarchyOrigin.hoParentChild;
                    e.RadarListItem.ItemsType = TItemsType.itHierParendChild;
                }
                else
                {
                    tmpHierarchy.Origin = THierarchyOrigin.hoAttribute;
                    e.RadarListItem.ItemsType = TItemsType.itHierAttribute;
                }
                tmpHierarchy.FDataTable = e.DataColumn.Table.TableName;
                tmpHierarchy.FDisplayName = e.DataColumn.ColumnName;
                tmpHierarchy.FDisplayField = e.DataColumn.ColumnName;
                tmpHierarchy.FIDField = tmpHierarchy.FDisplayField;
                tmpHierarchy.UniqueName = RadarUtils.MakeUniqueName(tmpHierarchy.FDisplayName, tmpDimension.UniqueName);
                tmpDimension.Hierarchies.Add(tmpHierarchy);
                SetTypeForHier(tmpHierarchy, e.DataColumn);

                FCubeEditor.Cube.MapChanged();
                AfterManaring(this, new TEventAfterManageringArgs());
            }
            return tmpHierarchy;
        }

        /// <summary>
        /// Removes e.CubeHierarchy from its dimension and from lists that point to it. For a
        /// date/time item it looks for a reserve hierarchy on the same field to rebind to. Returns
        /// that reserve, or null.
        /// </summary>
        internal TCubeHierarchy RemoveHierarchy(object sender, TManagerArgs e)
        {
            TCubeDimension ptDimension = e.CubeHierarchy.Dimension;
            // An attribute hierarchy may be a child of user-defined ones, so it is detached from
            // every parent list first.
            if (e.CubeHierarchy.Origin == THierarchyOrigin.hoAttribute)
            {
                foreach (TCubeHierarchy tmpChild in ptDimension.Hierarchies)
                {
                    if (tmpChild.ChildrenList.Contains(e.CubeHierarchy))
                        tmpChild.ChildrenList.Remove(e.CubeHierarchy);
                }
            }

            TCubeHierarchy tmpReserveHierarchy = null;
            // Only the parent's list is cleared; the children stay in the dimension.
            if (e.CubeHierarchy.Origin == THierarchyOrigin.hoUserDefined)
                e.CubeHierarchy.ChildrenList.Clear();

            // The reserve is another hierarchy with the same table and display field and a BI
            // type, found before removal so the item can be rebound.
            TRadarListItem tmpItems = FCubeEditor.GetItemsByData(e.CubeHierarchy);
            if ((tmpItems != null) && (tmpItems.ItemsType == TItemsType.itUDDateTime))
            {
                foreach (TCubeHierarchy tmpChild in ptDimension.Hierarchies)
                {
                    if ((tmpChild.FDataTable == e.CubeHierarchy.FDataTable)
                        && (tmpChild.FDisplayField == e.CubeHierarchy.FDisplayField)
                        && (tmpChild.BIMembersType != TBIMembersType.ltNone) && (tmpChild != e.CubeHierarchy)
                        )
                    {
                        tmpReserveHierarchy = tmpChild;
                        break;
                    }
                }
            }


            e.CubeHierarchy.Dimension.Hierarchies.Remove(e.CubeHierarchy);

            foreach (TCubeTable cubeTable in FCubeEditor.CubeTables.Controls.OfType<TCubeTable>())
            {
                TCubeTable table = cubeTable;
                foreach (TRadarListItem tmpLI in table.RadarList.Controls.OfType<TRadarListItem>())
                {
                    if (tmpLI.Hierarchy == e.CubeHierarchy)
                    {
                        // An emulator item with a reserve keeps its Tag unchanged, while every
                        // other matching item gets Tag set to true.
                        if (!tmpLI.DateTimeEmulator || tmpReserveHierarchy == null)
                            tmpLI.Tag = true;

                        // Only emulator items with no reserve are removed; other items stay in the
                        // list and are rebound or cleared further down.
                        if (tmpLI.DateTimeEmulator && tmpReserveHierarchy == null)
                        {
                            tmpLI.Tag = true;
                            tmpLI.RemoveSelf();
                        }

                        // Only calculated hierarchies mark the table changed, and a date/time item
                        // does so only if it is an emulator.
                        if (tmpLI.Hierarchy != null && tmpLI.Hierarchy.CalculatedByRows)
                        {
                            if (tmpLI.ItemsType != TItemsType.itUDDateTime ||
                                (tmpLI.ItemsType == TItemsType.itUDDateTime && tmpLI.DateTimeEmulator))
                            {
                                table.WasChanged = true;
                            }
                        }
                        // Only the first bound item in the first table that has one is handled;
                        // null stops the outer loop.
                        table = null;
                        break;
                    }
                }

                if (table == null)
                    break;
            }
            if (tmpItems != null)
            {
                if (tmpReserveHierarchy != null)
                {
                    tmpItems.Hierarchy = tmpReserveHierarchy;
                    // Focus goes to the caller's item, which may differ from tmpItems.
                    FCubeEditor.CubeTables.FocusedListItem = e.RadarListItem;
                }
                else
                {
                    tmpItems.Hierarchy = null;
                    FCubeEditor.CubeTables.FocusedListItem = null;
                }
            }
            FCubeEditor.Cube.MapChanged();
            // Runs after MapChanged, so info attributes referring to the removed hierarchy are
            // dropped after the map update.
            RemoveHierFromDimention(ptDimension, e.CubeHierarchy);
            AfterManaring(this, new TEventAfterManageringArgs());
            return tmpReserveHierarchy;
        }

        /// <summary>
        /// Removes, from every hierarchy left in the dimension, the info attributes whose unique
        /// name equals b's; matches are gathered first so the collection is not changed while it is
        /// enumerated.
        /// </summary>
        private void RemoveHierFromDimention(TCubeDimension a, TCubeHierarchy b)
        {
            foreach (TCubeHierarchy ch in a.Hierarchies)
            {
                List<TInfoAttribute> matches = new List<TInfoAttribute>();
                foreach (TInfoAttribute inf in ch.InfoAttributes)
                {
                    if (inf.UniqueName == b.UniqueName)
                        matches.Add(inf);
                }

                foreach (TInfoAttribute inf in matches)
                    ch.InfoAttributes.Remove(inf);
            }
        }

        /// <summary>
        /// Detaches the hierarchy from every user-defined parent in every dimension; it stays in
        /// its own dimension.
        /// </summary>
        internal void RemoveHierarchyFromChildList(object sender, TManagerArgs e)
        {
            foreach (TCubeDimension tmpDim in FCubeEditor.Cube.Dimensions)
            {
                foreach (TCubeHierarchy tmpHier in tmpDim.Hierarchies)
                {
                    if (tmpHier.Origin == THierarchyOrigin.hoUserDefined && tmpHier.ChildrenList.Contains(e.CubeHierarchy))
                        tmpHier.ChildrenList.Remove(e.CubeHierarchy);
                }
            }
            FCubeEditor.Cube.MapChanged();

            AfterManaring(this, new TEventAfterManageringArgs());
        }

        /// <summary>
        /// Starts from the table name and adds " 1", " 2" and so on until no item text equals it.
        /// With items "Sales" and "Sales 1" in table "Sales", the result is "Sales 2".
        /// </summary>
        public static string GetNewFieldName(TCubeTable ATable)
        {
            List<string> strings = new List<string>();
            foreach (TRadarListItem column in ATable)
                strings.Add(column.Text);

            string Result = ATable.TableName;
            int i = 1;
            while (strings.Contains(Result))
                Result = string.Format("{0} {1}", ATable.TableName, i++);

            return Result;
        }

        /// <summary>
        /// Adds a calculated attribute hierarchy to e.CubeDimension, or to a newly prompted
        /// dimension when that is null, and shows it as a new list item in e.CubeTable; a cancelled
        /// prompt returns with nothing changed.
        /// </summary>
        internal void NewCalculatedHier(object sender, TManagerArgs e)
        {
            TCubeHierarchy tmpHierarchy = new TCubeHierarchy();
            TCubeDimension tmpDimension = e.CubeDimension;
            if (tmpDimension == null)
            {
                tmpDimension = AddNewDimQuery(this, new TManagerArgs(RadarUtils.GetResStr("d_edNewDimension")));
            }

            if (tmpDimension == null)
                return;

            tmpHierarchy.Init(tmpDimension);
            tmpHierarchy.Origin = THierarchyOrigin.hoAttribute;
            tmpHierarchy.CalculatedByRows = true;
            tmpHierarchy.FDataTable = e.CubeTable.TableName;
            // The generated name serves as display name, display field and base for the unique
            // name.
            tmpHierarchy.FDisplayName = GetNewFieldName(e.CubeTable);
            tmpHierarchy.FDisplayField = tmpHierarchy.FDisplayName;
            tmpHierarchy.UniqueName = RadarUtils.MakeUniqueName(tmpHierarchy.FDisplayName, tmpDimension.UniqueName);
            tmpDimension.Hierarchies.Add(tmpHierarchy);
            SetTypeForHier(tmpHierarchy, e.DataColumn);
            FCubeEditor.Cube.MapChanged();

            TCubeTable tmpCubeTable = e.CubeTable;
            TRadarListItem litemCalculatedHierarchies = new TRadarListItem(FCubeEditor, tmpCubeTable.RadarList, null, tmpCubeTable);
            litemCalculatedHierarchies.Hierarchy = tmpHierarchy;
            litemCalculatedHierarchies.Text = tmpCubeTable.TableName;
            litemCalculatedHierarchies.Text = tmpHierarchy.FDisplayName;
            // The item text equals the generated name, so a later GetNewFieldName call on this
            // table moves on to the next suffix.
            tmpCubeTable.RadarList.Add(litemCalculatedHierarchies);
            tmpCubeTable.WasChanged = true;

            AfterManaring(this, new TEventAfterManageringArgs());
        }

        /// <summary>
        /// Adds a calculated measure on e.CubeTable and a list item for it. The two GetNewFieldName
        /// calls see the same item texts and so return the same name.
        /// </summary>
        internal void NewCalculatedMeas(object sender, TManagerArgs e)
        {
            TCubeMeasure tmpMeas = new TCubeMeasure();
            tmpMeas.Init(FCubeEditor.Cube);
            tmpMeas.CalculatedByRows = true;
            tmpMeas.FDataTable = e.CubeTable.TableName;
            tmpMeas.SourceField = GetNewFieldName(e.CubeTable);
            tmpMeas.FDisplayName = GetNewFieldName(e.CubeTable);
            tmpMeas.FUniqueName = Info.GenerateMeasureUniqueName(tmpMeas.FDisplayName);

            FCubeEditor.Cube.Measures.Add(tmpMeas);
            FCubeEditor.Cube.MapChanged();

            TCubeTable tmpCubeTable = e.CubeTable;
            TRadarListItem litemCalculatedHierarchies = new TRadarListItem(FCubeEditor, tmpCubeTable.RadarList, null, tmpCubeTable);
            litemCalculatedHierarchies.Measure = tmpMeas;
            litemCalculatedHierarchies.Text = e.CubeTable.TableName;
            tmpCubeTable.RadarList.Add(litemCalculatedHierarchies);
            tmpCubeTable.WasChanged = true;

            AfterManaring(this, new TEventAfterManageringArgs());
        }

        /// <summary>
        /// Removes the hierarchy from its dimension and from user-defined parents in that
        /// dimension; it raises neither MapChanged nor the after-managing event.
        /// </summary>
        internal void RemoveFullFromDimention(TCubeHierarchy AHierarchy)
        {
            AHierarchy.Dimension.Hierarchies.Remove(AHierarchy);

            foreach (TCubeHierarchy tmpHier in AHierarchy.Dimension.Hierarchies)
            {
                if (tmpHier.Origin == THierarchyOrigin.hoUserDefined && tmpHier.ChildrenList.Contains(AHierarchy))
                    tmpHier.ChildrenList.Remove(AHierarchy);
            }
        }

        /// <summary>
        /// Returns the first list item in any table whose Data is the same object as ATag, by
        /// reference; a null tag never matches and gives null.
        /// </summary>
        internal TRadarListItem FindTableItemByTag(object ATag)
        {
            foreach (TCubeTable table in CubeEditor.CubeTables.CubeTables)
            {
                for (int i = 0; i < table.RadarList.ItemsCount; i++)
                {
                    TRadarListItem litem = table.RadarList.Item(i);
                    if (litem.Data == ATag && null != ATag)
                        return litem;
                }
            }
            return null;
        }

        /// <summary>
        /// Returns the first hierarchy in any dimension whose info attributes contain info's unique
        /// name, or null.
        /// </summary>
        internal TCubeHierarchy FindHierarchy(TInfoAttribute info)
        {
            foreach (TCubeDimension dim in CubeEditor.Cube.Dimensions)
            {
                foreach (TCubeHierarchy h in dim.Hierarchies)
                {
                    if (h.InfoAttributes.Find(info.UniqueName) != null)
                        return h;
                }
            }
            return null;
        }
    }
}
