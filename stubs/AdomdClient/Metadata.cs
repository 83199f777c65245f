// Stand-in for the ADOMD.NET client (Microsoft.AnalysisServices.AdomdClient) together with the
// Analysis Services server it talks to, which these machines don't have: a local provider that
// serves the cubes of a data file named as the connection's Data Source (for the MSAS demo,
// WarehouseAndSales.cub, a plain XML file, see LocalCatalog.cs) with the metadata classes and the
// MDX query classes that SydeMex.WinForms.MSAS.TMDCube calls. Only the members TMDCube calls.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.AnalysisServices.AdomdClient
{
  public enum DimensionTypeEnum { Unknown, Time, Measure, Other }

  /// <summary>A list of metadata objects, found by position or by name.</summary>
  public class AdomdCollection<T> : IEnumerable<T> where T : class
  {
    internal readonly List<T> Items = new List<T>();
    private readonly System.Func<T, string> fName;

    internal AdomdCollection(System.Func<T, string> name)
    {
      fName = name;
    }

    public int Count { get { return Items.Count; } }

    public T this[int index] { get { return Items[index]; } }

    public T this[string name]
    {
      get
      {
        T item = Find(name);
        if (item == null) throw new System.ArgumentException("'" + name + "' was not found.");
        return item;
      }
    }

    public T Find(string name)
    {
      return Items.Find(x => string.Equals(fName(x), name, System.StringComparison.OrdinalIgnoreCase));
    }

    public IEnumerator<T> GetEnumerator() { return Items.GetEnumerator(); }

    IEnumerator IEnumerable.GetEnumerator() { return Items.GetEnumerator(); }
  }

  public class CubeDef
  {
    internal CubeDef(string name)
    {
      Name = name;
      Dimensions = new AdomdCollection<Dimension>(d => d.Name);
      Measures = new AdomdCollection<Measure>(m => m.Name);
    }

    public string Name { get; private set; }
    public string Caption { get { return Name; } }
    public AdomdCollection<Dimension> Dimensions { get; private set; }
    public AdomdCollection<Measure> Measures { get; private set; }
  }

  public class Dimension
  {
    internal Dimension(string name, DimensionTypeEnum type)
    {
      Name = name;
      DimensionType = type;
      Hierarchies = new AdomdCollection<Hierarchy>(h => h.Name);
    }

    public string Name { get; private set; }
    public string UniqueName { get { return "[" + Name + "]"; } }
    public string Caption { get { return Name; } }
    public DimensionTypeEnum DimensionType { get; private set; }
    public AdomdCollection<Hierarchy> Hierarchies { get; private set; }
  }

  public class Hierarchy
  {
    internal Hierarchy(Dimension dimension, string name)
    {
      ParentDimension = dimension;
      Name = name;
      Levels = new AdomdCollection<Level>(l => l.Name);
    }

    public Dimension ParentDimension { get; private set; }
    public string Name { get; private set; }
    /// <summary>A dimension's one hierarchy has the dimension's name: [Time].</summary>
    public string UniqueName { get { return "[" + Name + "]"; } }
    public string Caption { get { return Name; } }
    public AdomdCollection<Level> Levels { get; private set; }
  }

  public class Level
  {
    internal readonly List<Member> FMembers = new List<Member>();

    internal Level(Hierarchy hierarchy, string name, int depth)
    {
      ParentHierarchy = hierarchy;
      Name = name;
      LevelNumber = depth;
    }

    public Hierarchy ParentHierarchy { get; private set; }
    public string Name { get; private set; }
    public string UniqueName { get { return ParentHierarchy.UniqueName + ".[" + Name + "]"; } }
    public string Caption { get { return Name; } }
    public int LevelNumber { get; private set; }

    /// <summary>The members of the level, in the data file's order.</summary>
    public AdomdCollection<Member> GetMembers()
    {
      AdomdCollection<Member> result = new AdomdCollection<Member>(m => m.Name);
      result.Items.AddRange(FMembers);
      return result;
    }
  }

  public class Member
  {
    internal readonly List<Member> FChildren = new List<Member>();

    internal Member(Level level, Member parent, string name, string uniqueName)
    {
      ParentLevel = level;
      Parent = parent;
      Name = name;
      UniqueName = uniqueName;
    }

    public Level ParentLevel { get; private set; }
    public Member Parent { get; private set; }
    public string Name { get; private set; }
    public string Caption { get { return Name; } }
    public string UniqueName { get; private set; }
    public string LevelName { get { return ParentLevel.UniqueName; } }
    public long ChildCount { get { return FChildren.Count; } }

    internal bool IsSelfOrAncestorOf(Member m)
    {
      for (; m != null; m = m.Parent)
        if (m == this) return true;
      return false;
    }
  }

  public class Measure
  {
    internal Measure(string name, string format)
    {
      Name = name;
      DefaultFormatString = format;
    }

    public string Name { get; private set; }
    public string UniqueName { get { return "[Measures].[" + Name + "]"; } }
    public string Caption { get { return Name; } }
    public string DefaultFormatString { get; private set; }
  }
}
