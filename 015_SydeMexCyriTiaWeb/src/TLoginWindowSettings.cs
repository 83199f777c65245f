using System.ComponentModel;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The settings of the toolbox's login window (the "connect" button): the server, database and
    /// cube offered first, which of their boxes are shown, and the labels and error text.
    /// </summary>
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TLoginWindowSettings
    {
        internal TOLAPToolbox fOwner;

        public TLoginWindowSettings()
        {
            ServerLabel = "Server:";
            DatabaseLabel = "Database:";
            CubeLabel = "Cube:";
            ErrorString = "Error: {0}";
            IsServerNameVisible = true;
            IsDatabaseNameVisible = true;
            IsCubeNameVisible = true;
        }

        [DefaultValue(""), NotifyParentProperty(true), Description("The server offered in the login window")]
        public string ServerName { get; set; }

        [DefaultValue(""), NotifyParentProperty(true), Description("The database offered in the login window")]
        public string DatabaseName { get; set; }

        [DefaultValue(""), NotifyParentProperty(true), Description("The cube offered in the login window")]
        public string CubeName { get; set; }

        [DefaultValue(true), NotifyParentProperty(true), Description("If true, the server name can be typed in the login window")]
        public bool IsServerNameVisible { get; set; }

        [DefaultValue(true), NotifyParentProperty(true), Description("If true, the database can be chosen in the login window")]
        public bool IsDatabaseNameVisible { get; set; }

        [DefaultValue(true), NotifyParentProperty(true), Description("If true, the cube can be chosen in the login window")]
        public bool IsCubeNameVisible { get; set; }

        [DefaultValue("Server:"), NotifyParentProperty(true), Description("The label of the server name")]
        public string ServerLabel { get; set; }

        [DefaultValue("Database:"), NotifyParentProperty(true), Description("The label of the database list")]
        public string DatabaseLabel { get; set; }

        [DefaultValue("Cube:"), NotifyParentProperty(true), Description("The label of the cube list")]
        public string CubeLabel { get; set; }

        /// <summary>The text shown when the server answers with an error; {0} is the server's message.</summary>
        [DefaultValue("Error: {0}"), NotifyParentProperty(true), Description("The error text; {0} is the server's message")]
        public string ErrorString { get; set; }
    }
}
