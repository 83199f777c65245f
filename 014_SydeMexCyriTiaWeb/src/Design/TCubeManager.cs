/*
 * Edits the cube model owned by the TCubeEditor passed to the constructor and keeps the radar list
 * items on its cube tables in step with those edits. The operations add and remove measures,
 * dimensions, hierarchies and date-time attribute sets. Most of them change the cube's Measures or
 * Dimensions, call Cube.MapChanged, and then raise OnAfterManaring through AfterManaring so
 * listeners can refresh. Date-time parts are attribute children, one per BI member type in the
 * argument's BITypeSet, placed under a user-defined parent that GetDateTimeHierarchyFor can find
 * again by data table and display field. Some operations prompt through InputBox or MessageBox,
 * and a cancelled prompt makes them return null or stop.
 */
using System;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Windows.Forms;
using SydeMex.CyriTia;
using SydeMex.CyriTia.Common;
namespace SydeMex.CyriTia.Web.Design
{
  internal class TCubeManager
  {
    /// <summary>
    /// Editor whose Cube and CubeTables every operation reads and changes; it is set once in the
    /// constructor.
    /// </summary>
    private TCubeEditor _CubeEditor;
    /// <summary>
    /// Backing delegate for OnAfterManaring; the accessors below change it only through
    /// compare-and-exchange.
    /// </summary>
    private TEventAfterManagering _OnAfterManaring;
    public TCubeEditor CubeEditor
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return _CubeEditor;
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TCubeManager(TCubeEditor ACubeEditor)
    {
      _CubeEditor = ACubeEditor;
    }
    public event TEventAfterManagering OnAfterManaring
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      add
      {
        // Lock-free subscribe: this builds the combined delegate from a snapshot and stores it
        // only if the field still holds that snapshot. If another thread changed the field in
        // between, CompareExchange returns the newer value and the loop retries with it.
        var current = _OnAfterManaring;
        TEventAfterManagering previous;
        do
        {
          previous = current;
          var combined = (TEventAfterManagering) Delegate.Combine(previous, value);
          current = System.Threading.Interlocked.CompareExchange(ref _OnAfterManaring, combined, previous);
        }
        while (!object.ReferenceEquals(current, previous));
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      remove
      {
        // Same compare-and-exchange retry as in add, but using Delegate.Remove; removing a handler
        // that was never added leaves the delegate as it was.
        var current = _OnAfterManaring;
        TEventAfterManagering previous;
        do
        {
          previous = current;
          var reduced = (TEventAfterManagering) Delegate.Remove(previous, value);
          current = System.Threading.Interlocked.CompareExchange(ref _OnAfterManaring, reduced, previous);
        }
        while (!object.ReferenceEquals(current, previous));
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void AfterManaring(object sender, TEventAfterManageringArgs e)
    {
      // With no subscribers nothing is raised; the event always reports this manager as the
      // sender, whatever sender was passed in.
      if (_OnAfterManaring != null)
        _OnAfterManaring(this, e);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal TCubeMeasure AddMeasure(object sender, TManagerArgs e)
    {
      // Creates a cube measure from the dragged list item. If the item has a DataColumn, its table
      // and column win. Otherwise an existing Measure's table, display name and source field are
      // copied. With neither, only e.Text becomes the source field.
      var cubeMeasure = new TCubeMeasure();
      // True when the cube has no fact table yet; the update on CubeTables is then bracketed so
      // that assigning the fact table below happens inside the same BeginUpdate/EndUpdate pair.
      var MULTI = _CubeEditor.CubeTables.FactTable == null;
      if (MULTI) _CubeEditor.CubeTables.BeginUpdate();
      cubeMeasure.Init(_CubeEditor.Cube);
      cubeMeasure.SourceField = e.Text;
      if (e.RadarListItem.DataColumn != null)
      {
        cubeMeasure.FDataTable = e.RadarListItem.DataColumn.Table.TableName;
        cubeMeasure.FDisplayName = e.RadarListItem.DataColumn.ColumnName;
        cubeMeasure.SourceField = e.RadarListItem.DataColumn.ColumnName;
      }
      else if (e.RadarListItem.Measure != null)
      {
        cubeMeasure.FDataTable = e.RadarListItem.Measure.DataTable;
        cubeMeasure.FDisplayName = e.RadarListItem.Measure.DisplayName;
        cubeMeasure.SourceField = e.RadarListItem.Measure.SourceField;
      }
      // Names of the existing measures, collected before this measure is added, so the new display
      // name is compared only against the others.
      var names = new List<string>();
      foreach (var cm in _CubeEditor.Cube.Measures)
      {
        names.Add(cm.DisplayName);
      }
      {
        var i = 0;
        // Suffixes grow cumulatively. If "Sales" is taken, the name becomes "Sales1"; if "Sales1"
        // is also taken, the next pass appends 2 to it, giving "Sales12".
        while (names.Contains(cubeMeasure.FDisplayName))
          cubeMeasure.FDisplayName = cubeMeasure.FDisplayName + (++i).ToString();
        _CubeEditor.Cube.Measures.Add(cubeMeasure);
        _CubeEditor.Cube.MapChanged();
        // The first measure placed while no fact table exists makes its source cube table the fact
        // table.
        if ((_CubeEditor.CubeTables.FactTable == null) && (e.CubeTable != null))
        {
          e.CubeTable.ItsFactTable = true;
        }
        if (MULTI) _CubeEditor.CubeTables.EndUpdate();
        AfterManaring(this, new TEventAfterManageringArgs());
        return cubeMeasure;
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal bool RemoveMeasure(object sender, TManagerArgs e)
    {
      // Stays true unless another remaining measure takes over a list item that showed the removed
      // measure; the caller receives this result.
      var mayBeDeleted = true;
      // The measure is removed before the scan, so the inner search over Measures can only find
      // other measures with the same source.
      _CubeEditor.Cube.Measures.Remove(e.CubeMeasure);
      foreach (var control in _CubeEditor.CubeTables.Controls)
      {
        var cubeTable = control as TCubeTable;
        // The search stops at the first list item in any table that is bound to the removed
        // measure.
        foreach (var ctrl in cubeTable.RadarList.Controls)
        {
          var radarListItem = ctrl as TRadarListItem;
          if (object.ReferenceEquals(radarListItem.Measure, e.CubeMeasure))
          {
            var existsInCube = false;
            // If another measure's SourceField equals the item's column caption, the item is
            // rebound to it and kept. In that case e.RadarListItem is not deleted either.
            foreach (var cm in _CubeEditor.Cube.Measures)
            {
              if (radarListItem.DataColumn != null)
                if (cm.SourceField == radarListItem.DataColumn.Caption)
                {
                  existsInCube = true;
                  radarListItem.Measure = cm;
                  break;
                }
            }
            mayBeDeleted = !existsInCube;
            if (existsInCube) break;
            // No replacement was found, so the item leaves its list and is tagged. Its table is
            // flagged as changed, and nulling cubeTable ends the outer loop as well.
            radarListItem.RemoveSelf();
            radarListItem.Tag = true;
            cubeTable.WasChanged = true;
            cubeTable = null;
            break;
          }
        }
        if (cubeTable == null) break;
      }
      // The item the command came from is deleted only when no other measure took over.
      if (e.RadarListItem != null)
      {
        if (mayBeDeleted)
        {
          e.RadarListItem.Tag = true;
          e.RadarListItem.CubeTable.WasChanged = true;
          e.RadarListItem.RemoveSelf();
        }
      }
      _CubeEditor.Cube.MapChanged();
      AfterManaring(this, new TEventAfterManageringArgs());
      // Once the given table shows no measure any more, the user is offered the choice to clear
      // its fact-table flag. This is skipped when it is the only cube table.
      if ((e.CubeTable != null) && (!e.CubeTable.PresentAnyMeasure()) && (_CubeEditor.CubeTables.Count != 1))
        if (MessageBox.Show("Do you want to unassign the fact table?", "Cube Editor", MessageBoxButtons.OKCancel) == DialogResult.OK)
            e.CubeTable.ItsFactTable = false;
      return mayBeDeleted;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void RemoveDimention(object sender, TManagerArgs e)
    {
      int i;
      // In each table, at most the first item bound to a hierarchy of this dimension is removed,
      // and only if that item is a calculated hierarchy, a calculated measure or a date-time
      // emulator. The break also keeps the index loop from running over a list that has just
      // shrunk.
      foreach (var control in _CubeEditor.CubeTables.Controls)
      {
        var cubeTable = control as TCubeTable;
        for (i = 0; i < cubeTable.RadarList.ItemsCount; i++)
        {
          var radarListItem = cubeTable.RadarList.Item(i);
          if (
            (radarListItem.Hierarchy != null) && object.ReferenceEquals(radarListItem.Hierarchy.Dimension, e.CubeDimension) &&
            (((radarListItem.ItemsType == TItemsType.itCalcHierarchy) || (radarListItem.ItemsType == TItemsType.itCalcMeasure)) || (radarListItem.DateTimeEmulator)))
          {
            radarListItem.RemoveSelf();
            cubeTable.WasChanged = true;
            break;
          }
        }
      }
      _CubeEditor.Cube.Dimensions.Remove(e.CubeDimension);
      _CubeEditor.Cube.MapChanged();
      // Unlike the other operations, this notification carries the removed dimension.
      AfterManaring(this, new TEventAfterManageringArgs(e.CubeDimension));
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal TCubeHierarchy NewUDHierarchy(object sender, TManagerArgs e)
    {
      // Proposes a default name: the dimension's name followed by the count of its hierarchies
      // whose names start with it. For example, dimension "Geo" with hierarchies "Geo" and "Geo1"
      // gives cnt 2 and the suggestion "Geo2".
      var name = e.CubeDimension.DisplayName;
      var cnt = 0;
      var namesList = new List<string>();
      foreach (var ch in e.CubeDimension.Hierarchies)
      {
        if (ch.DisplayName.IndexOf(name) == 0)
        {
          cnt++;
          namesList.Add(ch.DisplayName);
        }
      }
      if (cnt != 0) name += cnt.ToString();
      {
        var result = InputBox.Query(RadarUtils.GetResStr("d_edNewUDHierarchy"), RadarUtils.GetResStr("d_edNewHierarchyName"), ref name);
        // Returns null without changing anything when the user cancels or enters one of the
        // prefixed names collected above.
        if (!result || namesList.Contains(name)) return null;
        else
        {
          var cubeHierarchy = new TCubeHierarchy();
          cubeHierarchy.Init(e.CubeDimension);
          cubeHierarchy.DisplayName = name;
          cubeHierarchy.UniqueName = RadarUtils.MakeUniqueName(name, e.CubeDimension.UniqueName);
          cubeHierarchy.Origin = THierarchyOrigin.hoUserDefined;
          e.CubeDimension.Hierarchies.Add(cubeHierarchy);
          SetPropertyFor(cubeHierarchy, e.DataColumn);
          _CubeEditor.Cube.MapChanged();
          AfterManaring(this, new TEventAfterManageringArgs());
          return cubeHierarchy;
        }
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void MoveHierToUserDefined(object sender, TManagerArgs e)
    {
      e.CubeHierarchy.ChildrenList.Add(e.CubeHierarchy);
      _CubeEditor.Cube.MapChanged();
      AfterManaring(this, new TEventAfterManageringArgs());
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal TCubeHierarchy AddHierToOLDDim(object sender, TManagerArgs e)
    {
      // Builds an attribute or parent-child hierarchy for a column and attaches it to an existing
      // dimension. The display name is the column caption, falling back to the column name; the
      // display field is always the column name.
      var cubeHierarchy = new TCubeHierarchy();
      cubeHierarchy.Init(e.CubeDimension);
      cubeHierarchy.FDataTable = e.DataColumn.Table.TableName;
      cubeHierarchy.FDisplayName = e.DataColumn.Caption ?? e.DataColumn.ColumnName;
      cubeHierarchy.FDisplayField = e.DataColumn.ColumnName;
      cubeHierarchy.UniqueName = RadarUtils.MakeUniqueName(cubeHierarchy.FDisplayName, e.CubeDimension.UniqueName);
      // The hierarchy origin and the list item's type are set together, so the item shows the same
      // kind of hierarchy it is bound to.
      if (e.RadarListItem.IsParentChild())
      {
        cubeHierarchy.Origin = THierarchyOrigin.hoParentChild;
        e.RadarListItem.ItemsType = TItemsType.itHierParendChild;
      }
      else
      {
        cubeHierarchy.Origin = THierarchyOrigin.hoAttribute;
        e.RadarListItem.ItemsType = TItemsType.itHierAttribute;
      }
      e.RadarListItem.Hierarchy = cubeHierarchy;
      e.CubeDimension.Hierarchies.Add(cubeHierarchy);
      SetPropertyFor(cubeHierarchy, e.DataColumn);
      _CubeEditor.Cube.MapChanged();
      AfterManaring(this, new TEventAfterManageringArgs());
      return cubeHierarchy;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal bool AlreadyPresentDateTime(TCubeDimension ADim)
    {
      // True as soon as any hierarchy has a BI member type other than ltNone; a dimension with no
      // hierarchies gives false.
      foreach (var cubeHierarchy in ADim.Hierarchies)
        if (cubeHierarchy.BIMembersType != TBIMembersType.ltNone) return true;
      return false;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal TCubeHierarchy AddHierTIMEToOLDDim(object sender, TManagerArgs e)
    {
      // Reuses a user-defined hierarchy named after the column caption only if it still has no
      // children; otherwise a new parent is made.
      TCubeHierarchy parent = null;
      foreach (var ch in e.CubeDimension.Hierarchies)
      {
        if ((ch.DisplayName == e.DataColumn_Caption) && (ch.Origin == THierarchyOrigin.hoUserDefined) && (ch.ChildrenList.Count == 0))
        {
          parent = ch;
          break;
        }
      }
      if (parent == null)
      {
        parent = new TCubeHierarchy();
        e.CubeDimension.Hierarchies.Add(parent);
        SetPropertyFor(parent, e.DataColumn);
        parent.Init(e.CubeDimension);
        parent.FDisplayName = e.DataColumn_Caption;
        parent.Origin = THierarchyOrigin.hoUserDefined;
        parent.UniqueName = RadarUtils.MakeUniqueName(parent.FDisplayName, e.CubeDimension.UniqueName);
      }
      {
        // child starts as the parent, so an empty BITypeSet returns the parent itself and binds
        // the list item to it.
        var child = parent;
        // The item is renamed to a free field name first, because emulator children take that new
        // text as their display field.
        e.RadarListItem.Text = GetNewFieldName(e.CubeTable);
        foreach (var typeSet in e.BITypeSet)
        {
          child = new TCubeHierarchy();
          // Each BI member type becomes one row-calculated attribute child. It is added both to
          // the dimension and to the parent's ChildrenList, and the last one created is what the
          // list item is bound to and what is returned.
          var member = TDefMembers.FindByBIMember(typeSet.BIMembersType);
          child.Init(e.CubeDimension);
          child.Origin = THierarchyOrigin.hoAttribute;
          child.BIMembersType = member.BIMembersType;
          child.FormatString = typeSet.FormatString;
          child.CalculatedByRows = true;
          if (e.RadarListItem.DateTimeEmulator) child.FDisplayField = e.RadarListItem.Text;
          else child.FDisplayField = e.DataColumn_Caption;
          child.FDisplayName = member.Text;
          child.FDataTable = e.DataColumn_Table_TableName;
          child.UniqueName = RadarUtils.MakeUniqueName(child.FDisplayName, e.CubeDimension.UniqueName);
          e.CubeDimension.Hierarchies.Add(child);
          parent.ChildrenList.Add(child);
          SetPropertyFor(child, e.DataColumn);
        }
        e.RadarListItem.Hierarchy = child;
        _CubeEditor.Cube.MapChanged();
        AfterManaring(this, new TEventAfterManageringArgs());
        return child;
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal TCubeHierarchy AddHierDateTimeAGAIN(object sender, TManagerArgs e)
    {
      // Rebuilds the date-time attributes of an item after its BI type selection changes. Children
      // are removed first, then top-level hierarchies; existing ones are then reused by member
      // type, and only missing types get new hierarchies.
      var parent = e.RadarListItem.Hierarchy;
      var listRemove = new List<TCubeHierarchy>();
      var childrenToRemove = new List<TCubeHierarchy>();
      foreach (var tchsrc in e.CubeDimension.Hierarchies)
      {
        foreach (var sh in tchsrc.ChildrenList)
        {
          // A child belongs to this column when its table, its resolved display field and its
          // row-calculated attribute origin match the argument's column.
          if ((sh.FDataTable == e.DataColumn_Table_TableName) && (GetDisplayField(sh, e) == e.DataColumn_Caption) && (sh.Origin == THierarchyOrigin.hoAttribute)
              && (sh.CalculatedByRows))
            childrenToRemove.Add(sh);
        }
        // childrenToRemove is never cleared, so entries found under earlier hierarchies are checked
        // again against each later one.
        foreach (var tchh in childrenToRemove)
        {
          var hierarchyData = e.BITypeSet.FindBy(tchh.BIMembersType);
          if (hierarchyData == null)
            tchsrc.ChildrenList.Remove(tchh);
        }
      }
      // Whichever branch runs, the same table, display field, origin and row-calculation test
      // decides whether a dimension hierarchy goes into listRemove.
      foreach (var tchsrc in e.CubeDimension.Hierarchies)
      {
        var isEmulator = (e.DataColumn == null) && (e.RadarListItem.ItemsType == TItemsType.itUDDateTime) && (e.RadarListItem.DateTimeEmulator);
        if ((e.DataColumn != null) || isEmulator)
        {
          if ((tchsrc.FDataTable == e.DataColumn_Table_TableName) && (GetDisplayField(tchsrc, e) == e.DataColumn_Caption) && (tchsrc.Origin == THierarchyOrigin.hoAttribute)
              && (tchsrc.CalculatedByRows))
            listRemove.Add(tchsrc);
        }
        else if ((tchsrc.FDataTable == e.DataColumn_Table_TableName) && (GetDisplayField(tchsrc, e) == e.DataColumn_Caption) && (tchsrc.Origin == THierarchyOrigin.hoAttribute)
                 && (tchsrc.CalculatedByRows))
          listRemove.Add(tchsrc);
      }
      // Only hierarchies whose BI type is no longer selected are removed from the dimension. They
      // stay in listRemove, but their types are absent from BITypeSet, so the reuse loop below
      // never picks them.
      foreach (var ch in listRemove)
      {
        var hierarchyData = e.BITypeSet.FindBy(ch.BIMembersType);
        if (hierarchyData == null)
          e.CubeDimension.Hierarchies.Remove(ch);
      }
      {
        e.RadarListItem.Text = GetNewFieldName(e.CubeTable);
      }
      TCubeHierarchy child;
      // For each selected BI type, a kept hierarchy of that type from listRemove is reused;
      // otherwise a new row-calculated attribute is built with its ID field equal to its display
      // field.
      foreach (var typeSet in e.BITypeSet)
      {
        child = null;
        foreach (var looped in listRemove)
          if (looped.BIMembersType == typeSet.BIMembersType)
          {
            child = looped;
            break;
          }
        if (child == null)
        {
          child = new TCubeHierarchy();
          var member = TDefMembers.FindByBIMember(typeSet.BIMembersType);
          child.Init(e.CubeDimension);
          child.Origin = THierarchyOrigin.hoAttribute;
          child.BIMembersType = member.BIMembersType;
          if (e.RadarListItem.DateTimeEmulator) child.FDisplayField = e.RadarListItem.Text;
          else child.FDisplayField = e.DataColumn_Caption;
          child.FIDField = child.FDisplayField;
          child.FormatString = typeSet.FormatString;
          child.CalculatedByRows = true;
          child.FDisplayName = member.Text;
          child.FDataTable = e.DataColumn_Table_TableName;
        }
        // The unique name is recomputed even for reused hierarchies, so it follows the current
        // display name and dimension.
        child.UniqueName = RadarUtils.MakeUniqueName(child.FDisplayName, e.CubeDimension.UniqueName);
        if (!e.CubeDimension.Hierarchies.Contains(child))
        {
          e.CubeDimension.Hierarchies.Add(child);
          // A newly added child is also hooked under the date-time parent found by table and
          // display field, unless it is that parent or is already listed there.
          var dateTimeHierarchy = GetDateTimeHierarchyFor(child);
          if ((dateTimeHierarchy != null)
              && (dateTimeHierarchy != child) && (!dateTimeHierarchy.ChildrenList.Contains(child))) dateTimeHierarchy.ChildrenList.Add(child);
        }
        SetPropertyFor(child, e.DataColumn);
        parent = child;
      }
      _CubeEditor.Cube.MapChanged();
      AfterManaring(this, new TEventAfterManageringArgs());
      // Returns the last child handled, or the item's original hierarchy when BITypeSet is empty.
      return parent;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal static TCubeHierarchy GetDateTimeHierarchyFor(TCubeHierarchy cubeHierarchy)
    {
      // Finds the user-defined parent that groups date-time attributes for a hierarchy. A
      // user-defined date hierarchy is its own parent, and null input or no match gives null.
      if (cubeHierarchy != null)
      {
        TCubeHierarchy dateParentHierarchy = null;
        // The first search matches a user-defined date or common hierarchy whose own DataTable and
        // DisplayField equal those of the given hierarchy.
        if ((cubeHierarchy.Origin != THierarchyOrigin.hoUserDefined) || (cubeHierarchy.TypeOfMembers != THierarchyDataType.htDates))
        {
          var dim = cubeHierarchy.Dimension;
          foreach (var ch in dim.Hierarchies)
          {

            if (ch.Origin == THierarchyOrigin.hoUserDefined)
              if ((ch.TypeOfMembers == THierarchyDataType.htDates) || (ch.TypeOfMembers == THierarchyDataType.htCommon))
                if (string.Equals(ch.DataTable, cubeHierarchy.DataTable) && string.Equals(ch.DisplayField, cubeHierarchy.DisplayField))
                {
                  dateParentHierarchy = ch;
                  break;
                }
          }
          // The fallback search picks the first user-defined date or common hierarchy that has a
          // BI-typed attribute child on the same table and display field.
          if (dateParentHierarchy == null)
            foreach (var ch in dim.Hierarchies)
            {
              if (ch.Origin == THierarchyOrigin.hoUserDefined)
              {
                if ((ch.TypeOfMembers == THierarchyDataType.htDates) || (ch.TypeOfMembers == THierarchyDataType.htCommon))
                {
                  foreach (TCubeHierarchy tch in ch.ChildrenList)
                    if ((tch.Origin == THierarchyOrigin.hoAttribute) && (tch.BIMembersType != TBIMembersType.ltNone))
                      if ((string.Equals(tch.DataTable, cubeHierarchy.DataTable)) && (string.Equals(tch.DisplayField, cubeHierarchy.DisplayField)))
                      {
                        dateParentHierarchy = ch;
                        break;
                      }
                  if (dateParentHierarchy != null)
                    break;
                }
              }
            }
        }
        else dateParentHierarchy = cubeHierarchy;
        if (dateParentHierarchy != null) return dateParentHierarchy;
      }
      return null;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private string GetDisplayField(TCubeHierarchy h, TManagerArgs e)
    {
      // The stored display field wins. Without one, an emulated date-time item with no data column
      // uses the argument's caption, and any other case gives null, which never equals a non-null
      // caption.
      var isEmulator = (e.DataColumn == null) && (e.RadarListItem.ItemsType == TItemsType.itUDDateTime);
      if (h.FDisplayField != null) return h.FDisplayField;
      if (isEmulator) return e.DataColumn_Caption;
      return null;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal TCubeDimension AddNewDim(object sender, string NameDim)
    {
      TCubeDimension dim = null;
      dim = _CubeEditor.Cube.AddDimension(NameDim);
      _CubeEditor.Cube.MapChanged();
      AfterManaring(this, new TEventAfterManageringArgs());
      return dim;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal TCubeDimension AddNewDimQuery(object sender, TManagerArgs e)
    {
      TCubeDimension dim = null;
      var nameDim = e.Text;
      // e.Text is the default shown in the prompt; cancelling returns null and no dimension is
      // created.
      var b = InputBox.Query(RadarUtils.GetResStr("d_edNewDimension"), RadarUtils.GetResStr("d_edNewDimensionName"), ref nameDim);
      if (b)
      {
        dim = AddNewDim(sender, nameDim);
      }
      return dim;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetPropertyFor(TCubeHierarchy AHierarchy, GenericDataColumn dataColumn)
    {
      // A null column leaves the current type untouched. Otherwise the checks run in order and
      // later matches override earlier ones, so string beats numeric and numeric beats date;
      // htCommon remains when none match.
      if (dataColumn == null) return;
      AHierarchy.TypeOfMembers = THierarchyDataType.htCommon;
      if (Info.IsDateTime(dataColumn.DataType)) AHierarchy.TypeOfMembers = THierarchyDataType.htDates;
      if (Info.IsNumeric(dataColumn.DataType)) AHierarchy.TypeOfMembers = THierarchyDataType.htNumbers;
      if (Info.IsString(dataColumn.DataType)) AHierarchy.TypeOfMembers = THierarchyDataType.htStrings;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal TCubeHierarchy AddHierToNewDim(object sender, TManagerArgs e)
    {
      TCubeHierarchy cubeHierarchy = null;
      // If the user cancels the dimension prompt, null is returned and neither the cube nor the
      // list item's type is changed.
      var newDim = AddNewDimQuery(sender, new TManagerArgs(RadarUtils.GetResStr("d_edNewDimension")));
      if (newDim != null)
      {
        cubeHierarchy = new TCubeHierarchy();
        cubeHierarchy.Init(newDim);
        if (e.RadarListItem.IsParentChild())
        {
          cubeHierarchy.Origin = THierarchyOrigin.hoParentChild;
          e.RadarListItem.ItemsType = TItemsType.itHierParendChild;
        }
        else
        {
          cubeHierarchy.Origin = THierarchyOrigin.hoAttribute;
          e.RadarListItem.ItemsType = TItemsType.itHierAttribute;
        }
        cubeHierarchy.FDataTable = e.DataColumn.Table.TableName;
        // Unlike AddHierToOLDDim, the display name here is the column name, not the caption.
        cubeHierarchy.FDisplayName = e.DataColumn.ColumnName;
        cubeHierarchy.FDisplayField = e.DataColumn.ColumnName;
        cubeHierarchy.UniqueName = RadarUtils.MakeUniqueName(cubeHierarchy.FDisplayName, newDim.UniqueName);
        newDim.Hierarchies.Add(cubeHierarchy);
        SetPropertyFor(cubeHierarchy, e.DataColumn);
        _CubeEditor.Cube.MapChanged();
        AfterManaring(this, new TEventAfterManageringArgs());
      }
      return cubeHierarchy;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal TCubeHierarchy RemoveHierarchy(object sender, TManagerArgs e)
    {
      var dim = e.CubeHierarchy.Dimension;
      // An attribute hierarchy is first removed from every parent ChildrenList in its dimension.
      if (e.CubeHierarchy.Origin == THierarchyOrigin.hoAttribute)
      {
        foreach (var tch in dim.Hierarchies)
          if (tch.ChildrenList.Contains(e.CubeHierarchy))
        {
          tch.ChildrenList.Remove(e.CubeHierarchy);
        }
      }
      {
        TCubeHierarchy reserveHierarchy = null;
        // Clearing a user-defined hierarchy's children only detaches them; they stay in the
        // dimension.
        if (e.CubeHierarchy.Origin == THierarchyOrigin.hoUserDefined) e.CubeHierarchy.ChildrenList.Clear();
        var li = _CubeEditor.GetItemsByData(e.CubeHierarchy);
        // For a date-time list item, another BI-typed hierarchy on the same table and display
        // field is kept as a reserve, so the item can stay bound after the removal.
        if ((li != null) && (li.ItemsType == TItemsType.itUDDateTime))
        {
          foreach (var ch in dim.Hierarchies)
          {
            if ((ch.FDataTable == e.CubeHierarchy.FDataTable)
                && (ch.FDisplayField == e.CubeHierarchy.FDisplayField) && (ch.BIMembersType != TBIMembersType.ltNone)
                && (!object.ReferenceEquals(ch, e.CubeHierarchy)))
            {
              reserveHierarchy = ch;
              break;
            }
          }
        }
        e.CubeHierarchy.Dimension.Hierarchies.Remove(e.CubeHierarchy);
        {
          {
            {
              // Only the first list item in any table bound to the removed hierarchy is handled.
              // It is tagged unless it is an emulator with a reserve, and an emulator without a
              // reserve is removed from its list.
              foreach (var control in _CubeEditor.CubeTables.Controls)
              {
                var cubeTable = control as TCubeTable;
                foreach (var item in cubeTable.RadarList.Controls)
                {
                  var ri = item as TRadarListItem;
                  if (object.ReferenceEquals(ri.Hierarchy, e.CubeHierarchy))
                  {
                    if ((!ri.DateTimeEmulator) || (reserveHierarchy == null)) ri.Tag = true;
                    if ((ri.DateTimeEmulator) && (reserveHierarchy == null))
                    {
                      ri.Tag = true;
                      ri.RemoveSelf();
                    }
                    // The table is flagged as changed only for row-calculated hierarchies, and for
                    // a date-time item only when it is an emulator.
                    if ((ri.Hierarchy != null) && (ri.Hierarchy.CalculatedByRows))
                      if ((ri.ItemsType != TItemsType.itUDDateTime) || ((ri.ItemsType == TItemsType.itUDDateTime) && (ri.DateTimeEmulator)))
                        cubeTable.WasChanged = true;
                    cubeTable = null;
                    break;
                  }
                }
                if (cubeTable == null) break;
              }
              // The item found by GetItemsByData is rebound to the reserve, or cleared when there
              // is none; focus moves to the argument's item or is cleared accordingly.
              if (li != null)
              {
                if (reserveHierarchy != null)
                {
                  li.Hierarchy = reserveHierarchy;
                  _CubeEditor.CubeTables.FocusedListItem = e.RadarListItem;
                }
                else
                {
                  li.Hierarchy = null;
                  _CubeEditor.CubeTables.FocusedListItem = null;
                }
              }
              _CubeEditor.Cube.MapChanged();
              // Info attributes that point at the removed hierarchy by unique name are dropped
              // from the hierarchies that remain.
              RefreshInfoAttributes(dim, e.CubeHierarchy);
              AfterManaring(this, new TEventAfterManageringArgs());
              return reserveHierarchy;
            }
          }
        }
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void RefreshInfoAttributes(TCubeDimension dim, TCubeHierarchy ACubeHierarchy)
    {
      foreach (var ch in dim.Hierarchies)
      {
        // Matches are collected first and removed afterwards, so InfoAttributes is not changed
        // while it is being enumerated.
        var infoToDelete = new List<TInfoAttribute>();
        foreach (var info in ch.InfoAttributes)
          if (info.UniqueName == ACubeHierarchy.UniqueName)
            infoToDelete.Add(info);
        foreach (var info in infoToDelete)
          ch.InfoAttributes.Remove(info);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void RemoveHierarchyFromChildList(object sender, TManagerArgs e)
    {
      var dims = _CubeEditor.Cube.Dimensions;
      // Detaches the hierarchy from every user-defined parent in all dimensions, but leaves it in
      // its own dimension.
      foreach (var dim in dims)
        foreach (var h in dim.Hierarchies)
          if (h.Origin == THierarchyOrigin.hoUserDefined)
          if (h.ChildrenList.Contains(e.CubeHierarchy))
            h.ChildrenList.Remove(e.CubeHierarchy);
        _CubeEditor.Cube.MapChanged();
      AfterManaring(this, new TEventAfterManageringArgs());
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public static string GetNewFieldName(TCubeTable ATable)
    {
      // Texts of the items already in the table, used to find a free name.
      var nl = new List<string>();
      foreach (var item in ATable)
      {
        nl.Add(item.Text);
      }
      {
        var res = ATable.TableName;
        {
          var n = 1;
          while (nl.Contains(res)) res = string.Format("{0} {1}", ATable.TableName, n++);
          return res;
        }
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void NewCalculatedHier(object sender, TManagerArgs e)
    {
      var cubeHierarchy = new TCubeHierarchy();
      var cubeDim = e.CubeDimension;
      // Without a target dimension the user is asked for a new one; cancelling ends the method
      // with nothing changed.
      if (cubeDim == null) cubeDim = AddNewDimQuery(this, new TManagerArgs(RadarUtils.GetResStr("d_edNewDimension")));
      if (cubeDim == null) return;
      cubeHierarchy.Init(cubeDim);
      cubeHierarchy.Origin = THierarchyOrigin.hoAttribute;
      cubeHierarchy.CalculatedByRows = true;
      cubeHierarchy.FDataTable = e.CubeTable.TableName;
      // The free field name is taken before the new item is added, so it differs from every item
      // currently in the table; it serves as both display name and display field.
      cubeHierarchy.FDisplayName = GetNewFieldName(e.CubeTable);
      cubeHierarchy.FDisplayField = cubeHierarchy.FDisplayName;
      cubeHierarchy.UniqueName = RadarUtils.MakeUniqueName(cubeHierarchy.FDisplayName, cubeDim.UniqueName);
      cubeDim.Hierarchies.Add(cubeHierarchy);
      SetPropertyFor(cubeHierarchy, e.DataColumn);
      _CubeEditor.Cube.MapChanged();
      var cubeTable = e.CubeTable;
      var li = new TRadarListItem(_CubeEditor, cubeTable.RadarList, null, cubeTable);
      li.Hierarchy = cubeHierarchy;
      li.Text = cubeTable.TableName;
      // The final item text is the hierarchy's display name, which replaces the table name set
      // just before.
      li.Text = cubeHierarchy.FDisplayName;
      cubeTable.RadarList.Add(li);
      cubeTable.WasChanged = true;
      AfterManaring(this, new TEventAfterManageringArgs());
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void NewCalculatedMeas(object sender, TManagerArgs e)
    {
      var cubeMeasure = new TCubeMeasure();
      cubeMeasure.Init(_CubeEditor.Cube);
      cubeMeasure.CalculatedByRows = true;
      cubeMeasure.FDataTable = e.CubeTable.TableName;
      // Both calls run before the new item is added, so source field and display name get the same
      // free name.
      cubeMeasure.SourceField = GetNewFieldName(e.CubeTable);
      cubeMeasure.FDisplayName = GetNewFieldName(e.CubeTable);
      _CubeEditor.Cube.Measures.Add(cubeMeasure);
      _CubeEditor.Cube.MapChanged();
      var cubeTable = e.CubeTable;
      var li = new TRadarListItem(_CubeEditor, cubeTable.RadarList, null, cubeTable);
      li.Measure = cubeMeasure;
      // The new item's text is the table name, not the measure's generated name.
      li.Text = e.CubeTable.TableName;
      cubeTable.RadarList.Add(li);
      cubeTable.WasChanged = true;
      AfterManaring(this, new TEventAfterManageringArgs());
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void RemoveFullFromDimention(TCubeHierarchy AHierarchy)
    {
      // Removes the hierarchy from its dimension and from that dimension's user-defined parents.
      // It neither calls MapChanged nor raises the event.
      AHierarchy.Dimension.Hierarchies.Remove(AHierarchy);
      foreach (var ch in AHierarchy.Dimension.Hierarchies)
        if (ch.Origin == THierarchyOrigin.hoUserDefined)
        if (ch.ChildrenList.Contains(AHierarchy))
          ch.ChildrenList.Remove(AHierarchy);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal TRadarListItem FindTableItemByTag(object ATag)
    {
      foreach (var table in CubeEditor.CubeTables.CubeTables)
      {
        for (var i = 0; i < table.RadarList.ItemsCount; i++)
        {
          var li = table.RadarList.Item(i);
          // Matches by reference on the item's Data; a null tag never matches, so it returns null.
          if (object.ReferenceEquals(li.Data, ATag) && ATag != null)
            return li;
        }
      }
      return null;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal TCubeHierarchy FindHierarchy(TInfoAttribute info)
    {
      foreach (var dim in CubeEditor.Cube.Dimensions)
      {
        foreach (var h in dim.Hierarchies)
        {
          // Returns the first hierarchy in any dimension whose info attributes contain one with
          // the given FUniqueName; hierarchies without an InfoAttributes list are skipped.
          if ((h.InfoAttributes != null) && (h.InfoAttributes.Find(info.FUniqueName) != null)) return h;
        }
      }
      return null;
    }
  }
}
