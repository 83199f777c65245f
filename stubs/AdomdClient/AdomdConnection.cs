// Stand-in for ADOMD.NET's connection (see Metadata.cs): "Data Source" names the local data file
// served in place of an Analysis Services server; "Initial Catalog" is accepted as given.
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO;

namespace Microsoft.AnalysisServices.AdomdClient
{
  public class AdomdConnectionException : Exception
  {
    public AdomdConnectionException(string message) : base(message) { }
  }

  public class AdomdConnection : IDisposable
  {
    private List<LocalCube> fCubes;

    public AdomdConnection(string connectionString)
    {
      ConnectionString = connectionString;
    }

    public string ConnectionString { get; set; }

    public ConnectionState State
    {
      get { return fCubes != null ? ConnectionState.Open : ConnectionState.Closed; }
    }

    /// <summary>
    /// Where ADOMD.NET connects to the server named by Data Source, this stub loads the cubes from
    /// a local file of that name. It fails with AdomdConnectionException when the key is absent or
    /// the file does not exist.
    /// </summary>
    public void Open()
    {
      DbConnectionStringBuilder b = new DbConnectionStringBuilder { ConnectionString = ConnectionString };
      object source;
      if (!b.TryGetValue("Data Source", out source) || !File.Exists(source.ToString()))
        throw new AdomdConnectionException("The data source '" + source + "' was not found.");
      fCubes = LocalCatalog.Load(source.ToString());
    }

    public void Close()
    {
      fCubes = null;
    }

    public void Dispose()
    {
      Close();
    }

    public AdomdCollection<CubeDef> Cubes
    {
      get
      {
        CheckOpen();
        AdomdCollection<CubeDef> result = new AdomdCollection<CubeDef>(c => c.Name);
        foreach (LocalCube c in fCubes) result.Items.Add(c.Def);
        return result;
      }
    }

    internal LocalCube FindCube(string name)
    {
      CheckOpen();
      LocalCube cube = fCubes.Find(c => string.Equals(c.Def.Name, name, StringComparison.OrdinalIgnoreCase));
      if (cube == null) throw new AdomdConnectionException("The cube '" + name + "' was not found.");
      return cube;
    }

    private void CheckOpen()
    {
      if (fCubes == null) throw new InvalidOperationException("The connection is not open.");
    }
  }
}
