using System.Data.Common;
using System.Data.OleDb;
using System.IO;
using System.Text;
using Mono.Data.Sqlite;

/// <summary>
/// The helpdesk's database for both programs. A Jet .mdb is read through OLE DB as before; where
/// Jet is not installed (Linux), the cases are in the SQLite file that the helpdesk program keeps
/// (stand-in: stubs/HelpdeskResponder), with the same tblCases. The file's first bytes tell the two
/// kinds apart.
/// </summary>
internal static class modDatabase
{
    private const string SqliteHeader = "SQLite format 3\0";

    /// <summary>
    /// A connection to the file: through Jet with the connection string given, or through SQLite
    /// when the file is a SQLite database (Mono's OleDbConnection cannot even be created).
    /// </summary>
    public static DbConnection ForFile(string strDBPath, string strJetConnectionString)
    {
        if (!IsSqlite(strDBPath))
            return new OleDbConnection(strJetConnectionString);
        return new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = strDBPath }.ToString());
    }

    /// <summary>A data adapter of the connection's kind for the given SQL.</summary>
    public static DbDataAdapter Adapter(string strSQL, DbConnection conn)
    {
        if (conn is SqliteConnection)
            return new SqliteDataAdapter(strSQL, (SqliteConnection)conn);
        return new OleDbDataAdapter(strSQL, (OleDbConnection)conn);
    }

    private static bool IsSqlite(string strDBPath)
    {
        if (!File.Exists(strDBPath))
            return false;
        byte[] head = new byte[SqliteHeader.Length];
        using (FileStream fs = File.OpenRead(strDBPath))
            return fs.Read(head, 0, head.Length) == head.Length && Encoding.ASCII.GetString(head) == SqliteHeader;
    }
}
