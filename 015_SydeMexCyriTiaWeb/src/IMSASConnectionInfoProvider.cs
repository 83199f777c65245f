namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// A cube over a Microsoft Analysis Services server, as the toolbox's connect and MDX buttons use
    /// it: the server's databases and cubes, connecting to one, and running an MDX query for a grid.
    /// The page supplies the cube (its data source); the lists come back '|'-separated, or the
    /// error text when the method returns false.
    /// </summary>
    public interface IMSASConnectionInfoProvider
    {
        bool GetDatabasesList(string serverName, string connectionString, out string result);
        bool GetCubesList(string serverName, string databaseName, string connectionString, out string result);
        void Activate(string serverName, string databaseName, string cubeName, string connectionString);
        void ExecuteMDX(string mdx, TCustomOLAPGrid grid);
        /// <summary>The server, database and cube the cube is connected to now.</summary>
        void GetCurrentStatus(out string server, out string database, out string cube);
        /// <summary>The servers the user may connect to.</summary>
        string[] GetServersList();
    }
}
