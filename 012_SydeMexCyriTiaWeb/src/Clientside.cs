using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using SydeMex.CyriTia.Common;
using System.Drawing;
using System.Xml.Serialization;

namespace SydeMex.CyriTia.Web {
    /// <summary>
    /// Describes a filter for an XMLA member of a pivot element
    /// </summary>
    public class ClientLevelFilter {
        /// <summary>
        /// The type of a filter (list or one value comparison)
        /// </summary>
        [DefaultValue(TOLAPFilterType.ftOnValue)]
        public TOLAPFilterType FilterType;

        /// <summary>
        /// The comparison condition of a filter
        /// </summary>
        [DefaultValue(TOLAPFilterCondition.fcGreater)]
        public TOLAPFilterCondition Condition = TOLAPFilterCondition.fcGreater;

        /// <summary>
        /// Measure name to apply the filter to
        /// </summary>
        [DefaultValue("")]
        public string MeasureName = "";

        /// <summary>
        /// The first value of comparison. If left empty, then nothing is selected
        /// </summary>
        [DefaultValue("0")]
        public string FirstValue = "0";

        /// <summary>
        /// The second value of comparison (used if the filter condition is "between X and Y"). If left empty, then nothing is selected
        /// </summary>
        [DefaultValue("0")]
        public string SecondValue = "0";

        /// <summary>
        /// Initializes a new instance of the ClientLevelFilter class
        /// </summary>
        public ClientLevelFilter() { }
        /// <summary>
        /// Copies the server-side filter field by field. Values are strings, so they are passed
        /// through without any numeric parsing.
        /// </summary>
        internal ClientLevelFilter(TFilter f) {
            Condition = f.FilterCondition;
            FilterType = f.FilterType;
            MeasureName = f.fMeasureName;
            FirstValue = f.FirstValue;
            SecondValue = f.SecondValue;
        }
    }


    /// <summary>
    /// Describes an XMLA level of a pivot element
    /// </summary>
    public class ClientLevel {
        /// <summary>
        /// Level name to display
        /// </summary>
        public string DisplayName;

        /// <summary>
        /// Level's unique name
        /// </summary>
        public string UniqueName;

        /// <summary>
        /// Description of the level
        /// </summary>
        [DefaultValue("")]
        public string Description = "";

        /// <summary>
        /// The level's filter (null if not set)
        /// </summary>
        [DefaultValue(null)]
        public ClientLevelFilter Filter;

        /// <summary>
        /// The number of members of the level that have no parent member.
        /// </summary>
        [DefaultValue(0)]
        public int CustomChildrenCount;

        /// <summary>
        /// The actual number of children in the level.
        /// </summary>
        [DefaultValue(-1)]
        public int ChildrenCount = -1;

        /// <summary>
        /// Defines if the level is visible (which means "shown on the pivot")
        /// </summary>
        [DefaultValue(false)]
        public bool Visible;

        /// <summary>
        /// Initializes a new instance of the ClientLevel class
        /// </summary>
        public ClientLevel() { }

        internal ClientLevel(TLevel l) {
            DisplayName = l.DisplayName;
            UniqueName = l.UniqueName;
            Description = l.Description;
            // Filter stays null when the level has no filter, which matches its
            // DefaultValue(null), so it is left out of the serialized output.
            if (l.Filter != null)
                Filter = new ClientLevelFilter(l.Filter);
            // Counts only the entries of FUniqueNamesArray whose Parent is null, so nested members
            // are never included.
            CustomChildrenCount = (from e in l.FUniqueNamesArray.Values where e.Parent == null select e).Count();
            // For parent-child hierarchies the larger of FFirstLevelMembersCount and the loaded
            // member count is used. For example, 10 and 4 give 10. Other hierarchies use
            // FMembersCount directly.
            if (l.Hierarchy.Origin == THierarchyOrigin.hoParentChild)
                ChildrenCount = Math.Max(l.CubeLevel.FFirstLevelMembersCount, l.CubeLevel.Members.Count);
            else ChildrenCount = l.CubeLevel.FMembersCount;
            Visible = l.Visible;
        }
    }

    /// <summary>
    /// Describes a dimension of the cube
    /// </summary>
    public class ClientDimension {
        /// <summary>
        /// Dimension name to display
        /// </summary>
        public string DisplayName;

        /// <summary>
        /// Dimension's description
        /// </summary>
        [DefaultValue("")]
        public string Description = "";

        /// <summary>
        /// The dimension's hierarchies
        /// </summary>
        public ClientHierarchy[] Hierarchies;

        /// <summary>
        /// Initializes a new instance of the ClientDimension class
        /// </summary>
        public ClientDimension() { }

        internal ClientDimension(TDimension d) {
            DisplayName = d.DisplayName;
            Description = d.Description;
            // Only visible hierarchies are sent. Hidden ones never reach the client, so their
            // positions in Hierarchies differ from those in d.Hierarchies.
            Hierarchies = (from item in d.Hierarchies where item.Visible select new ClientHierarchy(item)).ToArray();
        }
    }

    /// <summary>
    /// Describes a filter for a measure
    /// </summary>
    public class ClientMeasureFilter {
        /// <summary>
        /// The comparison condition of the filter
        /// </summary>
        [DefaultValue(TOLAPFilterCondition.fcGreater)]
        public TOLAPFilterCondition Condition = TOLAPFilterCondition.fcGreater;

        /// <summary>
        /// The first value of comparison. If left empty, then nothing is selected
        /// </summary>
        [DefaultValue("0")]
        public string FirstValue = "0";

        /// <summary>
        /// The second value of comparison (used if the filter condition is "between X and Y"). If left empty, then nothing is selected
        /// </summary>
        [DefaultValue("0")]
        public string SecondValue = "0";

        /// <summary>
        /// Restrict subtotals to filtered values? (hide or recalculate subtotals)
        /// </summary>
        [DefaultValue(true)]
        public bool IsAggregatesRestricted = true;

        /// <summary>
        /// Initializes a new instance of the ClientMeasureFilter class
        /// </summary>
        public ClientMeasureFilter() { }

        /// <summary>
        /// Copies the condition and comparison values unchanged. The restriction is reduced to a
        /// single flag.
        /// </summary>
        internal ClientMeasureFilter(TMeasureFilter m) {
            Condition = m.FilterCondition;
            FirstValue = m.FirstValue;
            SecondValue = m.SecondValue;
            // True only for mfrAggregatedValues. Every other restriction value maps to false.
            IsAggregatesRestricted = m.RestrictsTo == TMeasureFilterRestriction.mfrAggregatedValues;
        }
    }

    /// <summary>
    /// Describes a measure mode of a pivot, picked grid or picked chart.
    /// </summary>
    public class ClientMeasureMode {
        /// <summary>
        /// Measure mode caption to display
        /// </summary>
        public string DisplayName;

        /// <summary>
        /// Measure mode's unique name
        /// </summary>
        public string UniqueName;

        /// <summary>
        /// Defines if the mode is set as a default mode for the pivot
        /// </summary>
        [DefaultValue(true)]
        public bool IsDefault = true;

        /// <summary>
        /// Initializes a new instance of the ClientMeasureMode class
        /// </summary>
        public ClientMeasureMode() { }

        /// <summary>
        /// isDefault is supplied by the caller and is not taken from the mode itself.
        /// </summary>
        internal ClientMeasureMode(TMeasureShowMode m, bool isDefault) {
            DisplayName = m.Caption;
            // The unique name is sent as the string form of fUniqueName.
            UniqueName = m.FUniqueName.ToString();
            IsDefault = isDefault;
        }
    }

    /// <summary>
    /// Describes a .NET-like structure of a IDataReader instance
    /// </summary>
    public class RDataTable {
        /// <summary>
        /// Information about the columns of a datatable
        /// </summary>
        public RDataColumn[] Columns;
        /// <summary>
        /// An array of the dataset's rows
        /// </summary>
        public RDataRow[] Rows;

        /// <summary>
        /// Initializes a new instance of the RDataRable class
        /// </summary>
        public RDataTable() { }

        /// <summary>
        /// Initializes a new instance of the RDataRable class
        /// </summary>
        /// <param name="t"></param>
        public RDataTable(System.Data.DataTable t) {
            // Columns and rows keep the table's order, so Columns[i] describes Items[i] of every
            // row. For example, the third column's values are Items[2], also exposed as a2.
            List<RDataColumn> cols = new List<RDataColumn>();
            foreach (DataColumn column in t.Columns)
                cols.Add(new RDataColumn(column));
            Columns = cols.ToArray();
            {
                List<RDataRow> rows = new List<RDataRow>();
                foreach (DataRow row in t.Rows)
                    rows.Add(new RDataRow(row));
                Rows = rows.ToArray();
            }
        }
    }

    /// <summary>
    /// Describes column information for RDataRow
    /// </summary>
    public class RDataColumn {
        /// <summary>
        /// Column's caption (might be equal to column's name)
        /// </summary>
        public string Caption;
        /// <summary>
        /// Full type name of column's Type
        /// </summary>
        public string TypeName;

        /// <summary>
        /// Initializes a new instance of the RDataColumn class
        /// </summary>
        public RDataColumn() { }

        /// <summary>
        /// Initializes a new instance of the RDataColumn class
        /// </summary>
        /// <param name="dc"></param>
        public static implicit operator RDataColumn(DataColumn dc) { return new RDataColumn(dc); }

        /// <summary>
        /// Initializes a new instance of the RDataColumn class
        /// </summary>
        /// <param name="dc"></param>
        public RDataColumn(DataColumn dc) {
            Caption = dc.Caption;
            // TypeName is the Type's ToString(), which gives the full type name, for example
            // "System.Int32".
            TypeName = dc.DataType.ToString();
        }
    }

    /// <summary>
    /// Describes a .NET-like DataRow, but standard attribute names are changed to [a0,a1,a2,...]
    /// </summary>
    public class RDataRow {
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object[] Items;

        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a0 { get { return Items[0]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a1 { get { return Items[1]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a2 { get { return Items[2]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a3 { get { return Items[3]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a4 { get { return Items[4]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a5 { get { return Items[5]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a6 { get { return Items[6]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a7 { get { return Items[7]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a8 { get { return Items[8]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a9 { get { return Items[9]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a10 { get { return Items[10]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a11 { get { return Items[11]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a12 { get { return Items[12]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a13 { get { return Items[13]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a14 { get { return Items[14]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a15 { get { return Items[15]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a16 { get { return Items[16]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a17 { get { return Items[17]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a18 { get { return Items[18]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a19 { get { return Items[19]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a20 { get { return Items[20]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a21 { get { return Items[21]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a22 { get { return Items[22]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a23 { get { return Items[23]; } }
        /// <summary>
        /// Row data array. Column names are changed to [a0,a1,a2,...]
        /// </summary>
        public object a24 { get { return Items[24]; } }

        /// <summary>
        /// Initializes a new instance of the RDataRow class
        /// </summary>
        public RDataRow() { }

        /// <summary>
        /// Initializes a new instance of the RDataRow class
        /// </summary>
        /// <param name="dc"></param>
        public static implicit operator RDataRow(DataRow dc) { return new RDataRow(dc); }

        /// <summary>
        /// Initializes a new instance of the RDataRow class
        /// </summary>
        public RDataRow(System.Data.DataRow dr) {
            // DBNull values become null so that a missing value is serialized as null rather than
            // as a DBNull object. Items has one entry per column. The properties a0 to a24 index
            // into it directly, so reading one past the last column throws, and columns beyond the
            // 25th are reachable only through Items.
            Items = dr.ItemArray.Select(item => item is DBNull ? null : item).ToArray();
        }
    }

    /// <summary>
    /// Describes a hierarchy member
    /// </summary>
    public class ClientMember {
        /// <summary>
        /// Member display caption
        /// </summary>
        public string DisplayName;

        /// <summary>
        /// Member's unique name in the cube
        /// </summary>
        public string UniqueName;

        /// <summary>
        /// Member's description
        /// </summary>
        [DefaultValue("")]
        public string Description = "";

        /// <summary>
        /// Defines if the member is shown on the pivot
        /// </summary>
        [DefaultValue(true)]
        public bool Visible = true;

        /// <summary>
        /// Defines if the member is filtered
        /// </summary>
        [DefaultValue(false)]
        public bool Filtered;

        /// <summary>
        /// "True" if the member is the lowest in the hierarchy
        /// </summary>
        [DefaultValue(true)]
        public bool IsLeaf = true;

        /// <summary>
        /// Initializes a new instance of the ClientMember class
        /// </summary>
        public ClientMember() { }

        /// <summary>
        /// Initializes a new instance of the ClientMember class
        /// </summary>
        /// <param name="m"></param>
        public ClientMember(TMember m) {
            // Copies the member state as it is when the constructor runs. Later changes to the
            // member are not reflected.
            DisplayName = m.DisplayName;
            UniqueName = m.UniqueName;
            Visible = m.Visible;
            Filtered = m.Filtered;
            IsLeaf = m.IsLeaf;
            Description = m.Description;
        }
    }
    /// <summary>
    /// Describes a brush
    /// </summary>
    public class ClientBrush {
        /// <summary>
        /// Brush's stop colors (used only if solid color is not used)
        /// </summary>
        [DefaultValue(null)]
        public string[] StopColors;

        /// <summary>
        /// Brush's stop offsets (used only if solid color is not used)
        /// </summary>
        [DefaultValue(null)]
        public double[] StopOffsets;

        /// <summary>
        /// Gradient's starting point 
        /// </summary>
        [DefaultValue(-1)]
        public double StartX = -1;

        /// <summary>
        /// Gradient's starting point 
        /// </summary>
        [DefaultValue(-1)]
        public double StartY = -1;

        /// <summary>
        /// Gradient's ending point 
        /// </summary>
        [DefaultValue(-1)]
        public double EndX = -1;

        /// <summary>
        /// Gradient's ending point 
        /// </summary>
        [DefaultValue(-1)]
        public double EndY = -1;

        /// <summary>
        /// The solid color 
        /// </summary>
        [DefaultValue("")]
        public string StaticColor = "";

        /// <summary>
        /// Initializes a new instance of the ClientBrush class
        /// </summary>
        public ClientBrush() {}

        /// <summary>
        /// Initializes a new instance of the ClientBrush class
        /// </summary>
        /// <param name="b"></param>
        public ClientBrush(RiaBrush b) {
            // Validate runs before any brush state is read.
            b.Validate();
            // StaticColor stays "" when the brush has no solid color, which matches its
            // DefaultValue("").
            if (b.SolidColor != Color.Empty) StaticColor = b.SolidColor.ColorToString();
            // Without stops, the gradient points stay -1 and the stop arrays stay null, so they
            // are left out of the serialized output. A brush with both a solid color and stops
            // carries both.
            if (b.Stops.Count > 0) {
                StartX = b.StartGradient.X;
                StartY = b.StartGradient.Y;
                EndX = b.EndGradient.X;
                EndY = b.EndGradient.Y;
                // StopColors and StopOffsets are built from the same Stops sequence, so index i of
                // each belongs to the same stop.
                StopColors = b.Stops.Select(e => e.Color.ColorToString()).ToArray();
                StopOffsets = b.Stops.Select(e => e.Offset).ToArray();
            }
        }
    }

    /// <summary>
    /// Describes a series of a chart
    /// </summary>
    public class ClientChartSeries {
        /// <summary>
        /// Series' data
        /// </summary>
        public ClientChartCellDetails[] Details;

        /// <summary>
        /// Color mapping's data dimension/level
        /// </summary>
        [DefaultValue("")]
        public string ColorMember = "";

        /// <summary>
        /// Size mapping's data dimension/level
        /// </summary>
        [DefaultValue("")]
        public string SizeMember = "";

        /// <summary>
        /// Shape mapping's data dimension/level
        /// </summary>
        [DefaultValue("")]
        public string ShapeMember = "";

        /// <summary>
        /// Measure used to map points' Y cordinate
        /// </summary>
        [DefaultValue("")]
        public string Measure = "";

        /// <summary>
        /// Initializes a new instance of the ClientChartSeries class
        /// </summary>
        public ClientChartSeries() {}
    }

    /// <summary>
    /// Describes a chart area of a chart
    /// </summary>
    public class ClientChartArea {
        /// <summary>
        /// Array of series of the chart
        /// </summary>
        public ClientChartSeries[] Series;

        /// <summary>
        /// Initializes a new instance of the ClientChartArea class
        /// </summary>
        public ClientChartArea() {}
    }

    /// <summary>
    /// Describes a chart axis data
    /// </summary>
    public class ClientChartAxis {
        /// <summary>
        /// Displayed number format
        /// </summary>
        public TChartAxisFormat Format;

        /// <summary>
        /// Minimum visible value
        /// </summary>
        [DefaultValue(0)]
        public double Min;

        /// <summary>
        /// Maximum visible value
        /// </summary>
        [DefaultValue(0)]
        public double Max;

        /// <summary>
        /// Initializes a new instance of the ClientChartAxis class
        /// </summary>
        public ClientChartAxis() {}
    }

    /// <summary>
    /// Describes a list of MSAS servers, databases, cubes, and their current selected values
    /// </summary>
    public class ServerConnectionData {
        /// <summary>
        /// Databases list for current server
        /// </summary>
        public string[] Databases;

        /// <summary>
        /// Servers list
        /// </summary>
        public string[] Servers;

        /// <summary>
        /// Currently available cubes list
        /// </summary>
        public string[] Cubes;

        /// <summary>
        /// Currently selected server
        /// </summary>
        public string Server;

        /// <summary>
        /// Currently selected database
        /// </summary>
        public string Database;

        /// <summary>
        /// Currently selected cube
        /// </summary>
        public string Cube;

        /// <summary>
        /// Initializes a new instance of the ServerConnectionData class.
        /// </summary>
        public ServerConnectionData() { }

        /// <summary>
        /// Fills the server, database and cube lists from a "server|database|..." status string
        /// sent by the client. The status must contain at least one '|', because the second part is
        /// read without a length check. Parts left empty fall back to the provider's current
        /// selection.
        /// </summary>
        internal ServerConnectionData(IMSASConnectionInfoProvider p, string status) {
            // The current server, database and cube are read first, so they serve as defaults
            // whenever the status leaves a part blank.
            p.GetCurrentStatus(out Server, out Database, out Cube);
            string[] stat = status.Split('|');
            // With no server given, the full server list is sent and the current server is used in
            // its place. Servers is filled only in this case and stays null otherwise.
            if (String.IsNullOrEmpty(stat[0])) {
                Servers = p.GetServersList();
                stat[0] = Server;
            }
            // If there is still no server (none given and none current), nothing else is filled,
            // and Databases and Cubes stay null.
            if (!String.IsNullOrEmpty(stat[0])) {
                Server = stat[0];
                string r;
                // With no database given, the database list for the chosen server is sent so the
                // client can pick one.
                if (String.IsNullOrEmpty(stat[1])) {
                    p.GetDatabasesList(stat[0], "", out r);
                    // The provider returns the list as one '|'-separated string, so an empty
                    // result yields a one-element array holding an empty string.
                    Databases = r.Split('|');
                    stat[1] = Database;
                    // Only the exact status "||" (all parts blank) keeps the current database and
                    // cube and also sends the cubes of that database. Any other status with a
                    // blank database, such as "srv||", clears the database and cube so the client
                    // must choose again.
                    if (status != "||") { Database = ""; Cube = ""; }
                    else {
                        p.GetCubesList(Server, Database, "", out r);
                        Cubes = r.Split('|');
                    }
                }
                else {
                    // A database was given, so its cubes are listed, and the cube is cleared so
                    // the client picks from the new list.
                    Database = stat[1];
                    p.GetCubesList(Server, stat[1], "", out r);
                    Cubes = r.Split('|');
                    if (status != "||") Cube = "";
                }
            }
        }
    }

}
