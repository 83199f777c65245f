/*
 * Holds designer and persistence helpers for an OLAP cube. TCubeTablePositions keeps a screen
 * position for each table, along with the editor size, scroll offset and window placement, while
 * TableAdapterInfo and FilterDataSourceEventArgs are plain holders. OLAPCubeDataPerm and
 * OLAPCubeDataVar stream a cube's data as two tagged blocks. The permanent block carries the
 * metadata guid, data set, internal fact table and fact table name, and the variable block carries
 * measures, dimensions, the active flag and the chosen levels. Each block is read by looping over
 * tags until its end tag, skipping any tag it does not know.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using System.Runtime.CompilerServices;

using SydeMex.CyriTia.Common;
using SydeMex.CyriTia.Web;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;

namespace SydeMex.CyriTia.Web
{
  /// <summary>
  /// Entries are found by a linear search on name, compared case-sensitively with ==, and the first
  /// matching entry wins.
  /// </summary>
  [EditorBrowsable(EditorBrowsableState.Never)]
  public class TCubeTablePositions : List<TCubeTablePosition>
  {
    #region constructor
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TCubeTablePositions()
    {
      _AutoPlaced = false;
    }
    #endregion

    private bool _AutoPlaced;
    /// <summary>
    /// Reads and writes the _AutoPlaced field, which the constructor sets to false.
    /// </summary>
    public bool HandPlaced
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      { return _AutoPlaced; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      { _AutoPlaced = value; }
    }
    private Size _EditorSize;
    public Size EditorSize
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _EditorSize; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _EditorSize = value; }
    }

    /// <summary>
    /// Only the Location of this rectangle is used in this class, as the offset that UpdatePos
    /// adds.
    /// </summary>
    private Rectangle _ScrollValue;
    public Rectangle ScrollValue
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _ScrollValue; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _ScrollValue = value; }
    }

    private FormWindowState _FormWindowState;
    public FormWindowState FormWindowState
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _FormWindowState; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _FormWindowState = value; }
    }


    private Point _FormLocation;
    public Point FormLocation
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _FormLocation; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _FormLocation = value; }
    }

    /// <summary>
    /// Appends without checking for an existing entry of the same name, unlike UpdatePos.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void AddTableData(string ATableName, Point ATablePosition)
    {
      Add(new TCubeTablePosition(ATableName, ATablePosition));
    }

    /// <summary>
    /// Returns (0,0) when no entry matches, the same result as an entry placed at the origin, so
    /// use Contain to tell the two apart.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public Point Location(string ATableName)
    {
      foreach (TCubeTablePosition table in this)
        if (table.Name == ATableName)
          return table.Position;
      return new Point(0, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void UpdatePos(string ATableName, Point ALocation)
    {
      // Only the first matching entry is updated; when none matches, a new entry is appended with
      // the same scroll shift applied.
      foreach (TCubeTablePosition table in this)
        if (table.Name == ATableName)
        {
          // An entry gets the location shifted by the scroll offset, e.g. (100,50) with scroll
          // (20,10) is stored as (120,60).
          table.Position = ALocation;
          table.Position += new Size(ScrollValue.Location);
          return;
        }

      Add(new TCubeTablePosition(ATableName, ALocation + new Size(ScrollValue.Location)));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool Contain(string ATableName)
    {
      foreach (TCubeTablePosition table in this)
        if (table.Name == ATableName)
          return true;
      return false;
    }
  }

  [EditorBrowsable(EditorBrowsableState.Never)]
  public class TCubeTablePosition
  {
    #region Constructor
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TCubeTablePosition(string name, Point position)
    {
      fName = name;
      fPosition = position;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TCubeTablePosition()
    {
      // The default constructor replaces the empty-string field initializer with "Unnamed".
      fName = "Unnamed";
      fPosition = new Point(0, 0);
    }
    #endregion

    #region Public Variables and Properties
    private string fName = "";
    public string Name
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return fName; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { fName = value; }
    }

    private Point fPosition = new Point(0, 0);
    public Point Position
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return fPosition; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { fPosition = value; }
    }
      #endregion
  }

  /// <summary>
  /// Maps a table name to an adapter type and a method name; the parameterless constructor leaves
  /// all three null, and the method name is reachable through both the public fMethodName field and
  /// the MethodName property.
  /// </summary>
  public class TableAdapterInfo
  {
    private string fName;
    private string fValue;
    public string fMethodName;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TableAdapterInfo(string name, string value, string methodName)
    {
      fName = name;
      fValue = value;
      fMethodName = methodName;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TableAdapterInfo()
    {
    }

    public string TableName
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return fName; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { fName = value; }
    }

    public string AdapterType
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return fValue; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { fValue = value; }
    }

    public string MethodName
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return fMethodName; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { fMethodName = value; }
    }
  }

  /// <summary>
  /// Carries a data source object through an event; the property is settable, so a handler can hand
  /// back a different object.
  /// </summary>
  public class FilterDataSourceEventArgs : EventArgs
  {
    private object fDataSource;
    public object DataSource
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return fDataSource; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { fDataSource = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public FilterDataSourceEventArgs()
    {
    }
  }

  /// <summary>
  /// Value type wrapping a cube reference, so every copy refers to the same cube and reading
  /// through any copy fills that cube.
  /// </summary>
  public struct OLAPCubeDataPerm : IStreamedObject
  {
    internal TOLAPCube fCube;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal OLAPCubeDataPerm(TOLAPCube cube)
    {
      fCube = cube;
    }

    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    void IStreamedObject.WriteStream(System.IO.BinaryWriter writer, object options)
    {
      TStreamUtils.WriteTag(writer, Tags.tgPermanentCubeData);
      TStreamUtils.WriteTag(writer, Tags.tgPermanentCubeData_Guid);
      TStreamUtils.WriteString(writer, fCube.FMetadataGuid.ToString());

      // The data set is written under its own tag, which ReadStream matches to rebuild it, and its
      // files are closed right after.
      TStreamUtils.WriteStreamedObject(writer, fCube.fDataSet, Tags.
        tgPermanentCubeData_Dataset);
      fCube.fDataSet.CloseFiles();

      TStreamUtils.WriteStreamedObject(writer, fCube.fInternalFactTable, Tags.
        tgPermanentCubeData_InternalFactTable);

      TStreamUtils.WriteTag(writer, Tags.tgPermanentCubeData_FactTableName);
      // Dereferences fFactTable, so a fact table must be set; only its name is written, and the
      // reader resolves it against the data set.
      TStreamUtils.WriteString(writer, fCube.fFactTable.TableName);

      TStreamUtils.WriteTag(writer, Tags.tgPermanentCubeData_EOT);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
    void IStreamedObject.ReadStream(System.IO.BinaryReader reader, object options)
    {
      TStreamUtils.CheckTag(reader, Tags.tgPermanentCubeData);

      string factTableName;
      bool end = false;
      // Tags are handled in any order until tgPermanentCubeData_EOT, and unknown tags are skipped,
      // so a stream carrying extra tags still reads.
      while (!end)
      {
        Tags tag = TStreamUtils.ReadTag(reader);
        switch (tag)
        {
          case Tags.tgPermanentCubeData_Guid:
            fCube.FMetadataGuid = new Guid(TStreamUtils.ReadString(reader));
            break;
          case Tags.tgPermanentCubeData_Dataset:
            // A data set or internal fact table already on the cube is read into in place; a new
            // one is created only when it is missing.
            if (fCube.fDataSet == null)
              fCube.fDataSet = new TDataSet(fCube);
            TStreamUtils.ReadStreamedObject(reader, fCube.fDataSet);
            break;
          case Tags.tgPermanentCubeData_InternalFactTable:
            if (fCube.fInternalFactTable == null)
              fCube.fInternalFactTable = new TInternalFactTable(fCube);
            TStreamUtils.ReadStreamedObject(reader, fCube.fInternalFactTable);
            break;
          case Tags.tgPermanentCubeData_FactTableName:
            factTableName = TStreamUtils.ReadString(reader);
            // The name lookup uses the data set already on the cube, so the data set tag must come
            // before this one, which is the order WriteStream writes them in.
            fCube.fFactTable = fCube.fDataSet.fTables[factTableName];
            break;
          case Tags.tgPermanentCubeData_EOT:
            end = true;
            break;
          default:
            TStreamUtils.SkipValue(reader);
            break;
        }
      }
    }
  }

  public struct OLAPCubeDataVar : IStreamedObject
  {
    internal TOLAPCube fCube;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal OLAPCubeDataVar(TOLAPCube cube)
    {
      fCube = cube;
    }

    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
    [MethodImpl(MethodImplOptions.NoInlining)]
    void IStreamedObject.WriteStream(System.IO.BinaryWriter writer, object options)
    {
      TStreamUtils.WriteTag(writer, Tags.tgVariableCubeData);

      TStreamUtils.WriteStreamedObject(writer, fCube.frcMeasures, Tags.
        tgVariableCubeData_Measures);
      TStreamUtils.WriteStreamedObject(writer, fCube.frcDimensions, Tags.
        tgVariableCubeData_Dimensions);

      TStreamUtils.WriteTag(writer, Tags.tgVariableCubeData_Active);
      TStreamUtils.WriteBoolean(writer, fCube.Active);

      // The levels list is written only when it is nonempty, and a null level is stored as an
      // empty string so the positions of the others are kept.
      if (fCube.FLevelsList.Count > 0)
      {
        TStreamUtils.WriteTag(writer, Tags.tgVariableCubeData_LevelsList);
        TStreamUtils.WriteInt32(writer, fCube.FLevelsList.Count);
        foreach (TCubeLevel level in fCube.FLevelsList)
        {
          if (level == null)
            TStreamUtils.WriteString(writer, "");
          else
            TStreamUtils.WriteString(writer, level.UniqueName);
        }
      }

      TStreamUtils.WriteTag(writer, Tags.tgVariableCubeData_EOT);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    [SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
    void IStreamedObject.ReadStream(System.IO.BinaryReader reader, object options)
    {
      TStreamUtils.CheckTag(reader, Tags.tgVariableCubeData);

      // All three collections are cleared first, so the stream's contents replace what the cube
      // held instead of adding to it.
      fCube.frcDimensions.Clear();
      fCube.frcMeasures.Clear();
      fCube.FLevelsList.Clear();

      bool end = false;
      while (!end)
      {
        Tags tag = TStreamUtils.ReadTag(reader);
        switch (tag)
        {
          case Tags.tgVariableCubeData_Active:
            // Both FActive and fActive receive the stored flag.
            fCube.FActive = TStreamUtils.ReadBoolean(reader);
            fCube.fActive = fCube.FActive;
            break;
          case Tags.tgVariableCubeData_Measures:
            TStreamUtils.ReadStreamedObject(reader, fCube.frcMeasures);
            break;
          case Tags.tgVariableCubeData_Dimensions:
            TStreamUtils.ReadStreamedObject(reader, fCube.frcDimensions);
            break;
          case Tags.tgVariableCubeData_LevelsList:
            int n = TStreamUtils.ReadInt32(reader);
            for (int i = 0; i < n; i++)
            {
              string s = TStreamUtils.ReadString(reader);
              // Levels are resolved by unique name through the dimensions, so the dimensions tag
              // must be read before this one; WriteStream writes them in that order.
              fCube.FLevelsList.Add(fCube.frcDimensions.FindLevel(s));
            }
            break;
          case Tags.tgVariableCubeData_EOT:
            end = true;
            break;
          default:
            TStreamUtils.SkipValue(reader);
            break;
        }
      }
    }
  }
}
