// Stand-in for the Analysis Services server behind ADOMD.NET (see Metadata.cs): reads a catalog
// from a plain XML data file (the connection's Data Source):
//   <Catalog Name="..."><Cube Name="...">
//     <Dimension Name="Time" Type="Time" Levels="Year|Quarter|Month"><M>1997|Q1|1</M>...</Dimension>
//     <Measure Name="Unit Sales" Format="Standard"/>...
//     <Facts>one line a fact: the index of its <M> in each dimension, then each measure's value</Facts>
//   </Cube></Catalog>
// Each <M> is the path of a member from the top level down; the members are made from these paths
// in the file's order.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

namespace Microsoft.AnalysisServices.AdomdClient
{
  /// <summary>The facts of a cube: one leaf member of each dimension and a value of each measure.</summary>
  internal class LocalCube
  {
    internal CubeDef Def;
    internal List<Member[]> FactMembers = new List<Member[]>();
    internal List<double[]> FactValues = new List<double[]>();
    internal Dictionary<string, Member> MembersByName = new Dictionary<string, Member>(StringComparer.OrdinalIgnoreCase);

    internal int HierarchyIndex(Hierarchy h)
    {
      for (int i = 0; i < Def.Dimensions.Count; i++)
        if (Def.Dimensions[i].Hierarchies[0] == h) return i;
      return -1;
    }
  }

  internal static class LocalCatalog
  {
    internal static List<LocalCube> Load(string file)
    {
      XmlDocument doc = new XmlDocument();
      doc.Load(file);
      List<LocalCube> cubes = new List<LocalCube>();
      foreach (XmlElement c in doc.DocumentElement.SelectNodes("Cube"))
      {
        LocalCube cube = new LocalCube();
        cube.Def = new CubeDef(c.GetAttribute("Name"));
        List<List<Member>> leaves = new List<List<Member>>();
        foreach (XmlElement d in c.SelectNodes("Dimension"))
        {
          DimensionTypeEnum type = d.GetAttribute("Type") == "Time" ? DimensionTypeEnum.Time : DimensionTypeEnum.Other;
          Dimension dim = new Dimension(d.GetAttribute("Name"), type);
          Hierarchy h = new Hierarchy(dim, dim.Name);
          dim.Hierarchies.Items.Add(h);
          cube.Def.Dimensions.Items.Add(dim);
          string[] levels = d.GetAttribute("Levels").Split('|');
          for (int i = 0; i < levels.Length; i++)
            h.Levels.Items.Add(new Level(h, levels[i], i));
          List<Member> dimLeaves = new List<Member>();
          foreach (XmlElement m in d.SelectNodes("M"))
            dimLeaves.Add(AddPath(cube, h, m.InnerText.Split('|')));
          leaves.Add(dimLeaves);
        }
        foreach (XmlElement m in c.SelectNodes("Measure"))
          cube.Def.Measures.Items.Add(new Measure(m.GetAttribute("Name"), m.GetAttribute("Format")));
        XmlNode facts = c.SelectSingleNode("Facts");
        foreach (string line in (facts == null ? "" : facts.InnerText).Split('\n'))
        {
          string[] parts = line.Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries);
          if (parts.Length == 0) continue;
          Member[] members = new Member[leaves.Count];
          for (int i = 0; i < leaves.Count; i++)
            members[i] = leaves[i][int.Parse(parts[i], CultureInfo.InvariantCulture)];
          double[] values = new double[cube.Def.Measures.Count];
          for (int i = 0; i < values.Length; i++)
            values[i] = double.Parse(parts[leaves.Count + i], CultureInfo.InvariantCulture);
          cube.FactMembers.Add(members);
          cube.FactValues.Add(values);
        }
        cubes.Add(cube);
      }
      return cubes;
    }

    /// <summary>The member at the end of the path, made with its ancestors where they are new.</summary>
    private static Member AddPath(LocalCube cube, Hierarchy h, string[] path)
    {
      Member parent = null;
      string uniqueName = h.UniqueName;
      for (int i = 0; i < path.Length && i < h.Levels.Count; i++)
      {
        uniqueName += ".[" + path[i] + "]";
        Member m;
        if (!cube.MembersByName.TryGetValue(uniqueName, out m))
        {
          m = new Member(h.Levels[i], parent, path[i], uniqueName);
          h.Levels[i].FMembers.Add(m);
          if (parent != null) parent.FChildren.Add(m);
          cube.MembersByName.Add(uniqueName, m);
        }
        parent = m;
      }
      return parent;
    }
  }
}
