// Stand-in for ADOMD.NET's MDX command and cell set (see Metadata.cs). It answers the MDX that
// TMDCube sends and the queries a user types in the demo:
//   SELECT [NON EMPTY] set ON COLUMNS [, [NON EMPTY] set ON ROWS] FROM [cube] [WHERE tuple-or-set]
// where a set is {a, b, ...}, (a, b) (a tuple), CrossJoin(set, set), a member ([Time].[1997].[Q1]),
// a measure ([Measures].[Unit Sales]), level.Members, hierarchy.Members or member.Children.
// A cell sums its measure over the facts whose members lie under the cell's members.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace Microsoft.AnalysisServices.AdomdClient
{
  public class AdomdErrorResponseException : Exception
  {
    public AdomdErrorResponseException(string message) : base(message) { }
  }

  public class AdomdCommand
  {
    public AdomdCommand(string commandText, AdomdConnection connection)
    {
      CommandText = commandText;
      Connection = connection;
    }

    public string CommandText { get; set; }
    public AdomdConnection Connection { get; set; }

    public CellSet ExecuteCellSet()
    {
      // Where ADOMD.NET sends the command text to an Analysis Services server, this stub parses
      // and evaluates it in process against the cube loaded by the connection. Syntax errors and
      // unknown names come back here as AdomdErrorResponseException.
      return new MdxQuery(CommandText, Connection).Execute();
    }
  }

  public class CellSet
  {
    internal CellSet()
    {
      Axes = new List<Axis>();
      FilterAxis = new Axis();
    }

    public List<Axis> Axes { get; private set; }
    /// <summary>The slicer: a position a tuple of the WHERE clause (none without one).</summary>
    public Axis FilterAxis { get; private set; }
    internal Cell[,] FCells;

    public CellCollection Cells { get { return new CellCollection(FCells); } }
  }

  public class CellCollection
  {
    private readonly Cell[,] fCells;

    internal CellCollection(Cell[,] cells) { fCells = cells; }

    /// <summary>The cell at a column (axis 0 position) and row (axis 1 position).</summary>
    public Cell this[int column, int row] { get { return fCells[column, row]; } }
  }

  public class Axis
  {
    internal Axis() { Positions = new List<Position>(); }
    public List<Position> Positions { get; private set; }
  }

  public class Position
  {
    internal Position(Member[] members) { Members = new List<Member>(members); }
    public List<Member> Members { get; private set; }
  }

  public class Cell
  {
    internal Cell(object value, string format)
    {
      Value = value;
      // Here FormattedValue is made in process from the measure's DefaultFormatString in the
      // current culture; in ADOMD.NET the server sends it with the cell.
      FormattedValue = value == null ? "" : ((double)value).ToString(format, CultureInfo.CurrentCulture);
    }

    public object Value { get; private set; }
    public string FormattedValue { get; private set; }
  }

  /// <summary>Parses and runs one query.</summary>
  internal class MdxQuery
  {
    private readonly List<string> fTokens = new List<string>();
    private int fPos;
    private readonly AdomdConnection fConnection;
    private LocalCube fCube;
    private Level fMeasuresLevel;

    internal MdxQuery(string text, AdomdConnection connection)
    {
      fConnection = connection;
      Tokenize(text);
    }

    private void Tokenize(string s)
    {
      int i = 0;
      while (i < s.Length)
      {
        char c = s[i];
        if (char.IsWhiteSpace(c)) { i++; continue; }
        if (c == '[')
        {
          StringBuilder sb = new StringBuilder("[");
          i++;
          while (i < s.Length)
          {
            if (s[i] == ']' && i + 1 < s.Length && s[i + 1] == ']') { sb.Append(']'); i += 2; continue; }
            if (s[i] == ']') break;
            sb.Append(s[i++]);
          }
          if (i >= s.Length) throw Error("a name is not closed with ']'");
          i++;
          fTokens.Add(sb.ToString());
          continue;
        }
        // Only bracketed names, plain words and these six signs are read. MDX string literals,
        // comments, operators, key references such as &[1] and decimal numbers stop the query with
        // an error here.
        if ("{}(),.".IndexOf(c) >= 0) { fTokens.Add(c.ToString()); i++; continue; }
        int start = i;
        while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_')) i++;
        if (i == start) throw Error("unexpected '" + c + "'");
        fTokens.Add(s.Substring(start, i - start));
      }
    }

    private AdomdErrorResponseException Error(string what)
    {
      return new AdomdErrorResponseException("MDX: " + what + ".");
    }

    private string Peek { get { return fPos < fTokens.Count ? fTokens[fPos] : ""; } }

    private bool Accept(string token)
    {
      if (!string.Equals(Peek, token, StringComparison.OrdinalIgnoreCase)) return false;
      fPos++;
      return true;
    }

    private void Expect(string token)
    {
      if (!Accept(token)) throw Error("'" + token + "' expected instead of '" + Peek + "'");
    }

    internal CellSet Execute()
    {
      Expect("SELECT");
      List<int> starts = new List<int>();
      List<bool> nonEmpty = new List<bool>();
      do
      {
        nonEmpty.Add(Accept("NON") && AcceptEmpty());
        starts.Add(fPos);
        SkipSet();
        Expect("ON");
        // The axis name after ON is skipped, so axes are taken in the order they are written,
        // whereas MDX places each axis by its name or number.
        fPos++;
      } while (Accept(","));
      Expect("FROM");
      string cubeName = Peek.TrimStart('[');
      fPos++;
      fCube = fConnection.FindCube(cubeName);
      fMeasuresLevel = new Level(new Hierarchy(new Dimension("Measures", DimensionTypeEnum.Measure), "Measures"), "MeasuresLevel", 0);
      List<Member[]> slicer = new List<Member[]>();
      bool where = Accept("WHERE");
      if (where) slicer = ParseSet();
      int end = fPos;
      if (fPos < fTokens.Count) throw Error("unexpected '" + Peek + "'");

      List<List<Member[]>> axes = new List<List<Member[]>>();
      foreach (int start in starts)
      {
        fPos = start;
        axes.Add(ParseSet());
      }
      fPos = end;
      // Analysis Services also serves further axes, such as PAGES; this stub serves only the first
      // two.
      if (axes.Count > 2) throw Error("only COLUMNS and ROWS are served");
      List<Member[]> cols = axes[0];
      List<Member[]> rows = axes.Count > 1 ? axes[1] : new List<Member[]> { new Member[0] };
      object[,] values = new object[cols.Count, rows.Count];
      for (int c = 0; c < cols.Count; c++)
        for (int r = 0; r < rows.Count; r++)
          values[c, r] = where && slicer.Count == 0 ? null : Evaluate(cols[c].Concat(rows[r]), slicer);

      List<int> keepCols = Enumerable.Range(0, cols.Count).Where(c => !nonEmpty[0] || Enumerable.Range(0, rows.Count).Any(r => values[c, r] != null)).ToList();
      List<int> keepRows = Enumerable.Range(0, rows.Count).Where(r => axes.Count < 2 || !nonEmpty[1] || keepCols.Any(c => values[c, r] != null)).ToList();
      CellSet result = new CellSet();
      result.Axes.Add(new Axis());
      foreach (int c in keepCols) result.Axes[0].Positions.Add(new Position(cols[c]));
      if (axes.Count > 1)
      {
        result.Axes.Add(new Axis());
        foreach (int r in keepRows) result.Axes[1].Positions.Add(new Position(rows[r]));
      }
      foreach (Member[] t in slicer) result.FilterAxis.Positions.Add(new Position(t));
      result.FCells = new Cell[keepCols.Count, keepRows.Count];
      for (int c = 0; c < keepCols.Count; c++)
        for (int r = 0; r < keepRows.Count; r++)
          result.FCells[c, r] = new Cell(values[keepCols[c], keepRows[r]], MeasureOf(cols[keepCols[c]].Concat(rows[keepRows[r]]), slicer).DefaultFormatString);
      return result;
    }

    private bool AcceptEmpty()
    {
      Expect("EMPTY");
      return true;
    }

    /// <summary>Moves past a set expression without resolving it (the cube is named after the axes).</summary>
    private void SkipSet()
    {
      int depth = 0;
      while (fPos < fTokens.Count)
      {
        string t = Peek;
        if (t == "{" || t == "(") depth++;
        else if (t == "}" || t == ")") depth--;
        else if (depth == 0 && (t.Equals("ON", StringComparison.OrdinalIgnoreCase))) return;
        fPos++;
      }
    }

    private List<Member[]> ParseSet()
    {
      if (Accept("{"))
      {
        List<Member[]> result = new List<Member[]>();
        if (Accept("}")) return result;
        do result.AddRange(ParseSet()); while (Accept(","));
        Expect("}");
        return result;
      }
      if (Accept("("))
      {
        List<Member[]> result = ParseSet();
        while (Accept(",")) result = Cross(result, ParseSet());
        Expect(")");
        return result;
      }
      if (Accept("CROSSJOIN"))
      {
        Expect("(");
        List<Member[]> result = ParseSet();
        while (Accept(",")) result = Cross(result, ParseSet());
        Expect(")");
        return result;
      }
      return ParsePath();
    }

    private static List<Member[]> Cross(List<Member[]> a, List<Member[]> b)
    {
      List<Member[]> result = new List<Member[]>();
      foreach (Member[] x in a)
        foreach (Member[] y in b)
          result.Add(x.Concat(y).ToArray());
      return result;
    }

    /// <summary>A name such as [Time].[1997], [Time].[Month].Members or [Measures].[Unit Sales].</summary>
    private List<Member[]> ParsePath()
    {
      List<string> names = new List<string>();
      string func = null;
      do
      {
        string t = Peek;
        if (t.StartsWith("[")) { names.Add(t.Substring(1)); fPos++; }
        else if (names.Count > 0) { func = t.ToUpperInvariant(); fPos++; break; }
        else throw Error("a name expected instead of '" + t + "'");
      } while (Accept("."));
      if (names.Count == 0) throw Error("a name expected");

      if (string.Equals(names[0], "Measures", StringComparison.OrdinalIgnoreCase))
      {
        if (names.Count == 1 || func == "MEMBERS")
          return fCube.Def.Measures.Select(m => new[] { MeasureMember(m) }).ToList();
        Measure measure = fCube.Def.Measures.Find(names[1]);
        if (measure == null) throw Error("no measure " + names[1]);
        return new List<Member[]> { new[] { MeasureMember(measure) } };
      }
      Dimension d = fCube.Def.Dimensions.Find(names[0]);
      if (d == null) throw Error("no hierarchy [" + names[0] + "]");
      Hierarchy h = d.Hierarchies[0];
      if (names.Count == 1)
      {
        if (func == "MEMBERS" || func == "ALLMEMBERS")
          return h.Levels.SelectMany(l => l.FMembers).Select(m => new[] { m }).ToList();
        // Only the dimension's first hierarchy is used. A bare hierarchy name gives an empty tuple
        // here, which filters nothing; in MDX it stands for the hierarchy's default member.
        return new List<Member[]> { new Member[0] };
      }
      Level level = names.Count == 2 ? h.Levels.Find(names[1]) : null;
      if (level != null && (func == "MEMBERS" || func == "ALLMEMBERS"))
        return level.FMembers.Select(m => new[] { m }).ToList();
      string uniqueName = "[" + string.Join("].[", names) + "]";
      Member member;
      if (!fCube.MembersByName.TryGetValue(uniqueName, out member))
        throw Error("no member " + uniqueName);
      if (func == "CHILDREN")
        return member.FChildren.Select(m => new[] { m }).ToList();
      // Member functions other than Children, and set functions other than Members and AllMembers,
      // are refused here, although MDX has many more.
      if (func != null) throw Error("'" + func + "' is not served");
      return new List<Member[]> { new[] { member } };
    }

    private Member MeasureMember(Measure m)
    {
      return new Member(fMeasuresLevel, null, m.Name, m.UniqueName);
    }

    private Measure MeasureOf(IEnumerable<Member> tuple, List<Member[]> slicer)
    {
      Member mm = tuple.Concat(slicer.SelectMany(t => t)).FirstOrDefault(m => m.ParentLevel == fMeasuresLevel);
      return mm == null ? fCube.Def.Measures[0] : fCube.Def.Measures.Find(mm.Name);
    }

    /// <summary>The sum of the measure over the facts under the tuple's members and the slicer's.</summary>
    private object Evaluate(IEnumerable<Member> tuple, List<Member[]> slicer)
    {
      int measure = fCube.Def.Measures.Items.IndexOf(MeasureOf(tuple, slicer));
      // Each hierarchy's members: the tuple's, or the slicer's members of that hierarchy (any of them).
      Dictionary<int, List<Member>> filter = new Dictionary<int, List<Member>>();
      foreach (Member m in slicer.SelectMany(t => t))
        if (m.ParentLevel != fMeasuresLevel) Add(filter, m);
      foreach (Member m in tuple)
        if (m.ParentLevel != fMeasuresLevel)
        {
          filter.Remove(fCube.HierarchyIndex(m.ParentLevel.ParentHierarchy));
        }
      foreach (Member m in tuple)
        if (m.ParentLevel != fMeasuresLevel) Add(filter, m);
      double sum = 0;
      bool any = false;
      for (int i = 0; i < fCube.FactMembers.Count; i++)
      {
        Member[] fact = fCube.FactMembers[i];
        bool match = true;
        foreach (KeyValuePair<int, List<Member>> f in filter)
          if (!f.Value.Any(m => m.IsSelfOrAncestorOf(fact[f.Key]))) { match = false; break; }
        if (!match) continue;
        // Every measure is summed here, whatever aggregate function the cube defines for it in
        // Analysis Services (count, minimum, maximum and so on).
        sum += fCube.FactValues[i][measure];
        any = true;
      }
      return any ? (object)sum : null;
    }

    private void Add(Dictionary<int, List<Member>> filter, Member m)
    {
      int h = fCube.HierarchyIndex(m.ParentLevel.ParentHierarchy);
      List<Member> list;
      if (!filter.TryGetValue(h, out list)) filter.Add(h, list = new List<Member>());
      list.Add(m);
    }
  }
}
