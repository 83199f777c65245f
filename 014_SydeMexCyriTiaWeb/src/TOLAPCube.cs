/*
 * Implements a web data-source control that loads source tables into an internal dataset and
 * builds from them a cube of measures, dimensions, hierarchies and levels for grid controls.
 * Binding ends in fDataSet.ReadDatabase. The internal hooks build the cube in order:
 * DefineHierarchyMeasureTables fixes the fact table and calculated columns, DoBeforeReadFactTable
 * creates levels and the internal fact table, DoOnReadFactTable maps each fact row to one member
 * per level plus measure values, and DoAfterReadFactTable links members into trees. Positions in
 * FLevelsList index fCompositeMembers, each record's member array and the stream format alike. The
 * cube saves itself as tagged binary streams, optionally deflated, and keeps state between
 * requests in the ASP.NET cache and session storage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

using System.Data;
using SydeMex.CyriTia.Common;
using SydeMex.CyriTia.Web.Design;
using System.Drawing;
using System.Web.UI;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Security.Permissions;
using System.Web;
using System.Web.SessionState;
using System.Web.Caching;
using System.Globalization;
using System.Web.UI.WebControls;
using System.IO.Compression;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The component is a data source for TOLAPGrid. This component designed for working directly with a database instead of connecting to an OLAP Server.
    /// </summary>
    [
        DefaultProperty("DataSourceID"),
        ToolboxBitmap(typeof(TOLAPCube), "TOLAPCube.bmp"),
        Designer(typeof(TOLAPCubeDesigner)),
        ToolboxData("<{0}:TOLAPCube runat=\"server\"></{0}:TOLAPCube>"),
        NonVisualControl(),
        Description("The component is a data source for TOLAPGrid. This component designed for working directly with a database instead of connecting to an OLAP Server."),
        ParseChildren(true), PersistChildren(false),
        LicenseProvider(typeof(SydeMexLicenseProvider)),
        Bindable(false),
        AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal), 
        AspNetHostingPermission(SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)
    ]
    public partial class TOLAPCube : TCyriTia, IArrayDrilltrough
    {
        /// <summary>
        /// Pairs a grid with a memory stream holding its saved appearance, so RereadOLAPCubeData
        /// can put each connected grid back the way it was after the data has been read again.
        /// </summary>
        private struct GridStreamPair
        {
            public TCustomOLAPGrid Grid;
            public Stream Stream;
        }

        /// <summary>
        /// Markup used only by RenderContents in design mode; {0} receives the control's type name,
        /// {1} its site name and {2} an advisory message that may be empty.
        /// </summary>
        private static readonly string PlaceHolderDesignTimeHtmlTemplate =
            "<table cellpadding=4 cellspacing=0 style=\"font:messagebox;color:buttontext;background-color:buttonface;border: solid 1px;" +
            "border-top-color:buttonhighlight;border-left-color:buttonhighlight;border-bottom-color:buttonshadow;border-right-color:buttonshadow\">\r\n" +
            "              <tr><td nowrap><span style=\"font-weight:bold\">{0}</span> - {1}</td></tr>\r\n" +
            "              <tr><td>{2}</td></tr>\r\n" +
            "            </table>";

        private string _FactTableName = String.Empty;
        private TCubeTablePositions _CubeTablePositions = new TCubeTablePositions();

        /// <summary>
        /// Set by the constructor from LicenseManager.Validate and released once in Dispose, which
        /// nulls it so a second Dispose does not release it again.
        /// </summary>
        private License license = null;

        /// <summary>
        /// Every measure must come from this one table; ProcessMeasure, AddMeasure and
        /// AddCalculatedMeasure throw when a measure names a different table. Clear and
        /// DefineHierarchyMeasureTables reset it to null, and _DoReadStream restores it by name.
        /// </summary>
        internal TDataTable fFactTable;               //fact table object for the cube
        internal TDataSet fDataSet;                   //the dataset object for the cube
        /// <summary>
        /// Wraps whatever object is assigned to the DataSet property; OpenOLAPCube and
        /// RereadOLAPCubeData pass it to fDataSet.ReadDatabase as the source to read.
        /// </summary>
        internal GenericDataSet fDataSource = new GenericDataSet();
        /// <summary>
        /// Holds one record per fact row, sized by the number of levels and measures when created;
        /// DoOnReadFactTable fills a record's member slot per level index and value per measure
        /// index.
        /// </summary>
        internal TInternalFactTable fInternalFactTable;
        /// <summary>
        /// Has one slot per FLevelsList entry and holds the member resolved for each level in the
        /// row being read; child levels of a multilevel hierarchy read their parent level's slot to
        /// build unique names and link parents, so a parent level must be filled before its
        /// children in the same row.
        /// </summary>
        internal List<TCubeMember> fCompositeMembers;                 //internally created members for composite hierarchies with data

        /// <summary>
        /// Filled only by ApplyDataSet in design mode, with one entry per data-object type that has
        /// a Fill method for one of the data set's tables.
        /// </summary>
        private List<TableAdapterInfo> fTableAdapters = new List<TableAdapterInfo>();
        /// <summary>
        /// Set once the per-request variable state has been restored, so RestoreCube and
        /// RestoreVariableData do nothing on later calls in the same request.
        /// </summary>
        internal bool IsRestoredVariable = false;
        internal bool IsRestoredPermanent = false;

        /// <summary>
        /// The cube's own open flag, returned by Active; in design mode the Active setter only
        /// stores into it, while at run time DataBind or Clear run before it changes.
        /// </summary>
        internal bool fActive;

        /// <summary>
        /// Stays true until DoPreLoad has restored cached or session state; while it is true and
        /// RunTimeMode is false, setting Active only records the request in _needActivate.
        /// </summary>
        private bool _IsInit = true;
        /// <summary>
        /// The deferred Active value recorded during initialization; DoPreLoad binds the cube when
        /// it is true.
        /// </summary>
        private bool _needActivate = false;

        /// <summary>
        /// Counts nested save or load calls that asked to skip data; each skipData overload
        /// increments it and decrements it in a finally block. While it is above zero,
        /// _DoWriteStream omits the dataset and fact table name, and ReadCommonStream re-reads or
        /// deactivates the cube after loading.
        /// </summary>
        internal int noDataSteamed;

        /// <summary>
        /// Validation comes first, so an invalid license throws from the constructor before the
        /// dataset exists; the dataset is created with a back-reference to this cube.
        /// </summary>
        public TOLAPCube()
        {
            license = LicenseManager.Validate(typeof(TOLAPCube), this);
            fDataSet = new TDataSet(this);
        }

        internal override string PublicName
        {
            get { return "CyriTia ASP.NET Desktop"; }
        }

        /// <summary>
        /// The event allows to filter the data source before the cube reads it.
        /// </summary>
        public event EventHandler<FilterDataSourceEventArgs> FilterDataSource;

        /// <summary>
        /// With no handler attached the input comes back unchanged; otherwise a handler may replace
        /// args.DataSource, and the result is cast back to TEntity, so a replacement of an
        /// incompatible type throws InvalidCastException here.
        /// </summary>
        protected internal virtual TEntity OnFilterDataSource<TEntity>(TEntity dataSource)
        {
            if (FilterDataSource == null)
                return dataSource;

            FilterDataSourceEventArgs args = new FilterDataSourceEventArgs();
            args.DataSource = dataSource;
            FilterDataSource(this, args);
            return (TEntity)args.DataSource;
        }

        /// <summary>
        /// The event occurs when the component needs the user's code to calculate the measures which must be aggregated by the 'External' function. Write the code for this event if external aggregation is required only and only for some measures.
        /// <para>On multi processor systems OnCalculateField can be called from multiple threads. Thus an access to the .NET resources must be made thread-safe (e.g. lock/Synclock).</para>
        /// </summary>
        /// <example>
        /// The example shows the way how to use the event:
        /// <code language="cs">
        /// protected void OLAPCube1_OnCalculateField(object sender, SydeMex.CyriTia.Common.TCalculateFieldArgs e)
        /// {
        ///   if (e.Source is SydeMex.CyriTia.Web.Grid.TMeasure)
        ///   {
        ///     if (( ((SydeMex.CyriTia.Web.Grid.TMeasure)e.Source).CubeMeasure.DisplayName == "SalesCount") || (((SydeMex.CyriTia.Web.Grid.TMeasure)e.Source).CubeMeasure.DisplayName == "Unit Price"))
        ///     {
        ///       e.Value = OLAPCube1.Aggregator.Sum((SydeMex.CyriTia.Web.Grid.TMeasure)e.Source, e.Addresses);
        ///       e.Acceptable = true;
        ///     }
        ///   }
        /// }
        /// </code>
        /// </example>
        public event TCalculateFieldEvent OnCalculateField;

        /// <summary>
        /// Each Assigned method pairs with a Fire method below it; callers check the Assigned
        /// method first, as DoBeforeReadFactTable and _DoReadStream do.
        /// </summary>
        internal bool OnCalculateFieldAssigned()
        {
            return !((OnCalculateField == null));
        }

        /// <summary>
        /// Invokes the delegate without a null check, so calling it when OnCalculateFieldAssigned
        /// returns false throws NullReferenceException.
        /// </summary>
        internal void FireOnCalculateField(TCalculateFieldArgs e)
        {
            OnCalculateField(this, e);
        }

        /// <summary>
        /// The event is used to define system properties for the fact table read from the database. 
        /// It is convenient to set these properties, which determine the way the cube reads the 
        /// information from the dataset, in this event handler, rather than in the design time in 
        /// those cases when the dataset structure is not known in the design time.
        /// </summary>
        public event TDefineIndexEvent OnDefineIndex;

        /// <summary>
        /// Same check-then-fire pattern as OnCalculateFieldAssigned; FireOnDefineIndex must only
        /// follow a true result from this method.
        /// </summary>
        internal bool OnDefineIndexAssigned()
        {
            return !((OnDefineIndex == null));
        }

        /// <summary>
        /// Raises the event with no null check of its own.
        /// </summary>
        internal void FireOnDefineIndex(TDefineIndexArgs e)
        {
            OnDefineIndex(this, e);
        }

        /// <summary>
        /// The event occurs after the cube has read the database.
        /// </summary>
        public event TAfterReadDatabaseEvent AfterReadDatabase;

        /// <summary>
        /// Checked by _DoReadStream before it builds the event arguments on reaching the end tag.
        /// </summary>
        internal bool AfterReadDatabaseAssigned()
        {
            return !((AfterReadDatabase == null));
        }

        internal void FireAfterReadDatabase(TAfterReadDatabaseArgs e)
        {
            AfterReadDatabase(this, e);
        }

        /// <summary>
        /// The event occurs before the OLAP-cube loads the database.
        /// </summary>
        public event EventHandler BeforeReadDatabase;

        /// <summary>
        /// Calls the OnBeforeReadDatabase event.
        /// </summary>
        /// <remarks>
        /// Call this method first when you are about to override it in descendants. 
        /// Thus all the attached events' handlers will be called, then all the other 
        /// actions described for the method will be performed.
        /// </remarks>		
        protected internal virtual void OnBeforeReadDatabase()
        {
            // Unlike the Fire methods this does its own null check, so it can be called whether or
            // not a handler is attached.
            if (BeforeReadDatabase != null)
            {
                BeforeReadDatabase(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The event occurs before the fact table has been read. Create your own values for 
        /// the OLAP-cube's properties for optimization purposes.
        /// </summary>
        /// <remarks>
        /// The event occurs before the cube component reads internally representable fact table 
        /// containing aggregated values from the source DataSet. This event is a very convenient option to 
        /// set the TOLAPCube.ApplyOlapAggregations and TOLAPCube.EnableVirtualMemberValues properties. 
        /// </remarks>
        public event TBeforeReadFactTableEvent BeforeReadFactTable;

        /// <summary>
        /// DoBeforeReadFactTable builds the event arguments only when this returns true.
        /// </summary>
        internal bool BeforeReadFactTableAssigned()
        {
            return !((BeforeReadFactTable == null));
        }

        /// <summary>
        /// Raises the event with no null check; DoBeforeReadFactTable calls it only after
        /// BeforeReadFactTableAssigned.
        /// </summary>
        internal void FireBeforeReadFactTable(TBeforeReadFactTableArgs e)
        {
            BeforeReadFactTable(this, e);
        }

        /// <summary>
        /// The event occurs when the OLAP-cube reads the next record from the source dataset.
        /// </summary>
        public event TOnReadFactTableEvent OnReadFactTable;

        /// <summary>
        /// Check before calling FireOnReadFactTable, which assumes a handler exists.
        /// </summary>
        internal bool OnReadFactTableAssigned()
        {
            return !((OnReadFactTable == null));
        }

        /// <summary>
        /// Raises the event with no null check of its own.
        /// </summary>
        internal void FireOnReadFactTable(TOnReadFactTableArgs e)
        {
            OnReadFactTable(this, e);
        }

        /// <summary>
        /// The event occurs after the cube has read the database.
        /// </summary>
        public event TAfterReadFactTableEvent AfterReadFactTable;

        /// <summary>
        /// Check before calling FireAfterReadFactTable, which assumes a handler exists.
        /// </summary>
        internal bool AfterReadFactTableAssigned()
        {
            return !((AfterReadFactTable == null));
        }

        internal void FireAfterReadFactTable(TAfterReadFactTableArgs e)
        {
            AfterReadFactTable(this, e);
        }

        /// <summary>
        /// The OnAgregate event occurs when the component needs the user's code for the main measure calculation using Another aggregate function. Write the code for this event if measures in different cells are to be calculated in a different way. The AggregateEventArgs parameter defines the position of the cell whose value requires calculations. 
        /// </summary>
        public event TAggregateEvent OnAggregate;

        /// <summary>
        /// Check before calling FireOnAggregate, which assumes a handler exists.
        /// </summary>
        internal bool OnAggregateAssigned()
        {
            return !((OnAggregate == null));
        }

        /// <summary>
        /// Raises the event with no null check of its own.
        /// </summary>
        internal void FireOnAggregate(TAggregateArgs e)
        {
            OnAggregate(this, e);
        }

        [Browsable(true),
        NotifyParentProperty(true),
        Description("The list of measures the cube owns."),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public override TCubeMeasures Measures
        {
            get { return base.Measures; }
        }

        /// <summary>
        /// Returns the frcDimensions field itself, so members added through this property are the
        /// ones the internal reading methods iterate.
        /// </summary>
        [NotifyParentProperty(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Browsable(true),
        Description("The list of dimensions the cube owns."),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public override TCubeDimensions Dimensions
        {
            get
            {
                return frcDimensions;
            }
        }

        internal TInternalFactTable InternalFactTable
        {
            get
            {
                return fInternalFactTable;
            }
        }

        internal override void RestoreQueryResult(TCustomOLAPGrid grid)
        {
        }

        [Browsable(false),
        EditorBrowsable(EditorBrowsableState.Never)]
        public string FactTableName
        {
            get { return _FactTableName; }
            set { _FactTableName = value; }
        }

        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        EditorBrowsable(EditorBrowsableState.Never),
        NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public TCubeTablePositions CubeTablePositions
        {
            get { return _CubeTablePositions; }
        }

        /// <summary>
        /// Computes the relation chain from the fact table to the hierarchy's table once and caches
        /// it on the hierarchy; this method never clears the cache. A null path is accepted for a
        /// hierarchy on the fact table itself, but for any other table it means the two are not
        /// related and an exception is thrown.
        /// </summary>
        internal List<TDataRelation> GetPathFromFactTable(TCubeHierarchy hierarchy)
        {
            if (hierarchy == null)
                return null;
            else
            {
                if (hierarchy.FPathFromFactTable == null)
                {
                    // Looks the table up by the hierarchy's table name in the cube's own dataset,
                    // not in the source data.
                    TDataTable table = fDataSet.fTables[hierarchy.FDataTable];
                    hierarchy.FPathFromFactTable = fFactTable.BuildMasterPath(table);

                    if (table != fFactTable && hierarchy.FPathFromFactTable == null)
                        throw new OlapCubeException(String.Format(OLAPRes.rsecNotRelatedToFactTable, hierarchy.DisplayName, table.TableName));
                }

                return (List<TDataRelation>)hierarchy.FPathFromFactTable;
            }
        }

        /// <summary>
        /// When a hierarchy on a non-fact table has no ID field, takes the first parent column of
        /// the last relation in the path from the fact table and makes it the ID field, copying its
        /// type. A hierarchy with a parent field also gets a self relation on that column, which
        /// GetSelfRelationRow later follows to reach ancestor rows.
        /// </summary>
        private void CheckHierarchyTables(TCubeHierarchy hierarchy)
        {
            TDataTable table = fDataSet.fTables[hierarchy.FDataTable];
            // The fact-table case is excluded because GetPathFromFactTable may return null there,
            // and path[path.Count - 1] would then fail.
            if (table != fFactTable && String.IsNullOrEmpty(hierarchy.FIDField))
            {
                List<TDataRelation> path = GetPathFromFactTable(hierarchy);
                TDataColumn col = path[path.Count - 1].fParentColumns[0];
                hierarchy.IDField = col.ColumnName;
                hierarchy.IDFieldType = col.DataType;
            }

            if (!String.IsNullOrEmpty(hierarchy.FParentField))
            {
                TDataColumn pcol = table.fColumns[hierarchy.FParentField];
                table.SetSelfRelation(pcol);
            }
        }

        #region RebuildHints
        /// <summary>
        /// Sets the design-time tip and its link every time, then fills the hint from the first
        /// condition that applies: no data set, then no dimensions, then an inactive cube. When
        /// none applies the hint and hint link stay empty.
        /// </summary>
        internal override void ShowCurrentHint(out string CurrentHint, out string CurrentHintLink, out string CurrentTip, out string CurrentTipLink)
        {
            CurrentTip = "Want the cube to be working faster? Try to:\n 1) Modify the DataSet structure by deleting the fields which are not used in the OLAP-analysis.\n 2) Use IDbCommand or IDataReader interfaces. Click here to obtain detailed information about that.\n 3) Run the project in the \"Release\" mode without debugging. You can make use of the Ctrl-F5 hotkey in Visual Studio.";
            CurrentTipLink = "http://www.vendor.example/support/redirect.aspx?way=2";
            CurrentHint = "";
            CurrentHintLink = "";

            if (DataSet == null || DataSet == "")
            {
                CurrentHint = "The data source for the cube is not defined. Create a new DataSet or assign an existing one to the TOLAPCube.DataSet property. Click here to obtain the information about how to start working with a component.\nP.S.: In order the changes of the DataSet structure to be displayed in the cube editor, you should recompile the project.";
                CurrentHintLink = "http://www.vendor.example/support/redirect.aspx?way=1";
            }
            else if (Dimensions.Count == 0 ||
                     Dimensions.Count == 0)
            {
                CurrentHint = "Cube structure is not defined completely. To define it, double-click on the TOLAPCube component or use the \"Edit Cube...\" menu item.\nP.S.: In order the changes of the DataSet structure to be displayed in the cube editor, you should recompile the project.";
                CurrentHintLink = "http://www.vendor.example/support/redirect.aspx?way=3";
            }
            else if (!Active)
            {
                CurrentHint = "To open a cube, set its Active property to True.";
            }
        }
        #endregion

        /// <summary>
        /// The returned ID is written into every saved stream header by WriteCommonStream and
        /// WriteCommonStreamCompr1, and ReadURCF accepts it as one of three product IDs.
        /// </summary>
        internal override string GetProductID()
        {
            return RadarUtils.rsAspNetDesktop;
        }

        /// <summary>
        /// Caption filters are always allowed; value filters are allowed only for the eight listed
        /// comparisons, and any other value condition or filter type returns false.
        /// </summary>
        internal override bool IsFilterAllowed(TFilter filter)
        {
            if (filter.FilterType == TOLAPFilterType.ftOnCaption)
                return true;
            else
                if (filter.FilterType == TOLAPFilterType.ftOnValue)
                    switch (filter.FilterCondition)
                    {
                        case TOLAPFilterCondition.fcEqual:
                        case TOLAPFilterCondition.fcNotEqual:
                        case TOLAPFilterCondition.fcGreater:
                        case TOLAPFilterCondition.fcLess:
                        case TOLAPFilterCondition.fcNotLess:
                        case TOLAPFilterCondition.fcNotGreater:
                        case TOLAPFilterCondition.fcStartsWith:
                        case TOLAPFilterCondition.fcEndsWith:
                            return true;
                        default:
                            return false;
                    }
                else
                    return false;
        }

        /// <summary>
        /// Walks every hierarchy of every dimension and hands parent-child ones to the private
        /// overload below.
        /// </summary>
        internal override void ConvertParentChildToMultilevel()
        {
            foreach (TCubeDimension dim in Dimensions)
                foreach (TCubeHierarchy hier in dim.Hierarchies)
                    if (hier.Origin == THierarchyOrigin.hoParentChild)
                    {
                        ConvertParentChildToMultilevel(hier);
                    }
        }

        /// <summary>
        /// Changes only the origin flag to hoUserDefined; no levels, children or members are
        /// created here.
        /// </summary>
        private void ConvertParentChildToMultilevel(TCubeHierarchy h)
        {
            h.FOrigin = THierarchyOrigin.hoUserDefined;
        }

        /// <summary>
        /// Multilevel hierarchies are not checked themselves: each hierarchy in their FChildrenList
        /// is checked instead, while every other hierarchy is checked directly.
        /// </summary>
        internal void CheckHierarchyTables()
        {
            foreach (TCubeDimension dimension in frcDimensions)
            {
                foreach (TCubeHierarchy hierarchy in dimension.Hierarchies)
                {
                    if (hierarchy.Origin != THierarchyOrigin.hoUserDefined)
                        CheckHierarchyTables(hierarchy);
                    else
                    {
                        foreach (TCubeHierarchy h in hierarchy.FChildrenList)
                            CheckHierarchyTables(h);
                    }
                }
            }
        }

        /// <summary>
        /// Creates levels for every hierarchy that has none (InitCubeHierarchy skips ones that
        /// already have levels), then creates or clears the internal fact table. Levels must be
        /// registered first because FLevelsList.Count sizes each record's member array.
        /// </summary>
        internal void InitLevels()
        {
            foreach (TCubeDimension dimension in frcDimensions)
                foreach (TCubeHierarchy hierarchy in dimension.Hierarchies)
                    InitCubeHierarchy(hierarchy);

            // The first call creates the table sized by levels and measures; later calls clear the
            // existing one and keep the sizes it was created with.
            if (fInternalFactTable == null)
                fInternalFactTable = new TInternalFactTable(this, FLevelsList.Count, frcMeasures.Count);
            else
                fInternalFactTable.Clear();
        }

        /// <summary>
        /// Prepares the reading pass: builds levels and the internal fact table, allocates the
        /// composite member slots and lets a BeforeReadFactTable handler see the dataset and fact
        /// table. EventFrequency is passed by reference so a handler's new value is returned to the
        /// caller.
        /// </summary>
        internal void DoBeforeReadFactTable(ref int EventFrequency)
        {
            InitLevels();
            // A list created with a capacity still has Count zero, so a null is added for every
            // level to make fCompositeMembers[i] valid for each level index.
            fCompositeMembers = new List<TCubeMember>(FLevelsList.Count);
            for (int i = 0; i < FLevelsList.Count; i++)
                fCompositeMembers.Add(null);

            if (BeforeReadFactTableAssigned())
            {
                TBeforeReadFactTableArgs args = new TBeforeReadFactTableArgs();
                args.fDataSet = fDataSet;
                args.fActiveTable = fFactTable;
                args.EventFrequency = EventFrequency;
                FireBeforeReadFactTable(args);
                EventFrequency = args.EventFrequency;
                args = null;
            }
        }

        /// <summary>
        /// Attribute and parent-child hierarchies get one level named after the hierarchy. A
        /// multilevel hierarchy gets one level per child, in FChildrenList order, with the child as
        /// the level's source hierarchy; for children Year then Month, Year becomes level index 0
        /// and Month index 1. A hierarchy that already has levels is left alone.
        /// </summary>
        private void InitCubeHierarchy(TCubeHierarchy hierarchy)
        {
            if (hierarchy == null)
                return;

            // Prevents duplicate levels when InitLevels runs again after a re-read.
            if (hierarchy.Levels.Count > 0)
                return;

            // OLAP and parent/child hierarchies: create only one level
            if (hierarchy.FOrigin == THierarchyOrigin.hoAttribute ||
                hierarchy.FOrigin == THierarchyOrigin.hoParentChild)
            {
                // Registration precedes InitCubeLevel because InitCubeLevel reads the level's fID
                // and FLevelsList to find the parent level.
                TCubeLevel level = new TCubeLevel(hierarchy, null,
                    hierarchy.FDisplayName,
                    hierarchy.FDescription,
                    hierarchy.UniqueName);
                hierarchy.Levels.Add(level);
                RegisterLevel(level);
                InitCubeLevel(level, 0);
            }

            // multilevel hierarchies: create level for every child
            if (hierarchy.FOrigin == THierarchyOrigin.hoUserDefined)
                for (int i = 0; i < hierarchy.ChildrenList.Count; i++)
                {
                    // The child hierarchy supplies the table, fields and validation rules for this
                    // level, while the level itself belongs to the composite hierarchy.
                    TCubeHierarchy childHier = hierarchy.FChildrenList[i];
                    TCubeLevel level = new TCubeLevel(hierarchy, childHier, 
                        childHier.FDisplayName,
                        childHier.FDescription,
                        childHier.UniqueName + "1");
                    hierarchy.Levels.Add(level);
                    RegisterLevel(level);
                    InitCubeLevel(level, i);
                }
        }

        /// <summary>
        /// Resolves the source table and column indexes for a level and validates them; IndexOf
        /// returns -1 for a missing or empty field name, which the checks below treat as absent.
        /// Only level index 0 with an ID column gets a database-ID map, so FDatabaseIDs stays null
        /// for other levels and readers check for that.
        /// </summary>
        private void InitCubeLevel(TCubeLevel cubeLevel, int LevelIndex)
        {
            TCubeHierarchy hierarchy = cubeLevel.SourceHierarchy;
            TDataTable table = fDataSet.fTables[hierarchy.FDataTable];
            cubeLevel.fDataTableName = hierarchy.FDataTable;
            cubeLevel.fDataTable = table;
            // Without a table the level keeps no path or column indexes and skips validation
            // entirely.
            if (table == null)
                return;

            cubeLevel.fPathFromFactTable = GetPathFromFactTable(hierarchy);

            // These indexes address columns in rows of the level's own table, which is not the
            // fact table when the hierarchy lives in a related table.
            cubeLevel.fIDField = table.fColumns.IndexOf(hierarchy.FIDField);
            cubeLevel.fParentField = table.fColumns.IndexOf(hierarchy.FParentField);
            // A calculated hierarchy is read from the column named after its display name, because
            // ProcessHierarchy and AddCalculatedHierarchy create the calculated column under that
            // name.
            cubeLevel.fDisplayField = table.fColumns.IndexOf(hierarchy.FCalculatedByRows ? hierarchy.FDisplayName : hierarchy.FDisplayField);
            // Parent-child processing needs both an ID and a parent column; a parent-child
            // hierarchy missing either is read like a flat one.
            cubeLevel.fProcessParentChild = (hierarchy.FOrigin == THierarchyOrigin.hoParentChild) &&
                (cubeLevel.fIDField >= 0) && (cubeLevel.fParentField >= 0);
            if ((LevelIndex == 0) && (cubeLevel.fIDField >= 0))
            {
                cubeLevel.CreateDatabaseIDs();
            }

            cubeLevel.fLevelIndex = LevelIndex;
            // The parent level is taken as the entry just before this one in FLevelsList, which
            // holds because InitCubeHierarchy registers a multilevel hierarchy's levels one after
            // another.
            cubeLevel.fParentLevel = (LevelIndex > 0) ?
                FLevelsList[cubeLevel.fID - 1] : null;

            // Calculated hierarchies skip field validation. On the fact table only a display field
            // is required; on any other table both an ID and a display field must exist, because
            // rows there are reached through relations keyed on the ID.
            if (!hierarchy.FCalculatedByRows)
                if (table == fFactTable)
                {
                    if ((String.IsNullOrEmpty(hierarchy.FDisplayField)) || (cubeLevel.fDisplayField < 0))
                        throw new OlapCubeException(String.Format(OLAPRes.rsecWrongDimensionField, table.fTableName, hierarchy.FDisplayField));
                }
                else
                {
                    if ((String.IsNullOrEmpty(hierarchy.FIDField)) || (cubeLevel.fIDField < 0))
                        throw new OlapCubeException(String.Format(OLAPRes.rsecWrongDimensionField, table.fTableName, hierarchy.FIDField));
                    if ((String.IsNullOrEmpty(hierarchy.FDisplayField)) || (cubeLevel.fDisplayField < 0))
                        throw new OlapCubeException(String.Format(OLAPRes.rsecWrongDimensionField, table.fTableName, hierarchy.FDisplayField));
                }

            // ID and parent ID must agree in kind, both numeric or both string, since parents are
            // later found by comparing their string forms; an integer ID with a string parent
            // column throws.
            if (cubeLevel.fProcessParentChild)
            {
                if ((Info.IsNumeric(hierarchy.FIDFieldType) != Info.IsNumeric(hierarchy.FParentFieldType)) ||
                    (Info.IsString(hierarchy.FIDFieldType) != Info.IsString(hierarchy.FParentFieldType)))
                    throw new OlapCubeException(String.Format(OLAPRes.rsecDifferentParentIDTypes, hierarchy.FIDField, hierarchy.FParentField));
            }

            if (hierarchy.FDiscretizationMethod != TDiscretizationMethod.dmNone)
                InitDiscretizationLevel(cubeLevel);
        }

        internal void InitDiscretizationLevel(TCubeLevel Level)
        { }

        /// <summary>
        /// Fixes the fact table and validates the schema before reading: measures get IDs equal to
        /// their position, which index each record's measure array. Objects added after
        /// initialization are given their back-references, and every hierarchy except multilevel
        /// ones is processed; the children of a composite built by MakeUpCompositeHierarchy are
        /// also stored in the dimension's hierarchy list, so they are processed on their own.
        /// </summary>
        internal void DefineHierarchyMeasureTables()
        {
            fFactTable = null;

            // A cube without measures cannot pick a fact table, so it is rejected here.
            if (frcMeasures.Count == 0)
                throw new OlapCubeException(String.Format(OLAPRes.rsecNoMeasuresInCube));

            for (int i = 0; i < frcMeasures.Count; i++)
            {
                TCubeMeasure measure = frcMeasures[i];
                measure.fMeasureID = i;
                ProcessMeasure(measure);
            }

            // Skipped during initialization because OnInit already calls Init on every measure,
            // dimension and hierarchy.
            if (!_IsInit)
            {
                foreach (TCubeMeasure measure in Measures) // init not initialized measures
                {
                    if (measure.Cube == null)
                        measure.Init(this);
                }

                foreach (TCubeDimension dimension in Dimensions)
                {
                    if (dimension.Cube == null)
                        dimension.Init(this);
                    foreach (TCubeHierarchy hierarchy in dimension.Hierarchies)
                        if (hierarchy.Dimension == null)
                            hierarchy.Init(dimension);
                }
            }

            foreach (TCubeDimension dimension in Dimensions)
                foreach (TCubeHierarchy hierarchy in dimension.Hierarchies)
                    if (hierarchy.FOrigin != THierarchyOrigin.hoUserDefined)
                        ProcessHierarchy(hierarchy);
        }

        /// <summary>
        /// Finds the measure's table and enforces a single fact table: the first measure fixes
        /// fFactTable and a later measure on another table throws. For a calculated measure a
        /// calculated column named after the measure is added unless a calculated column under its
        /// source field name already exists.
        /// </summary>
        private void ProcessMeasure(TCubeMeasure Measure)
        {
            if (String.IsNullOrEmpty(Measure.FDataTable))
                throw new OlapCubeException(String.Format(OLAPRes.rsecNoMeasureTable, Measure.DisplayName));

            TDataTable table = fDataSet.fTables[Measure.FDataTable];
            // A name that does not match is tolerated only when the dataset has exactly one table;
            // with two or more tables it throws.
            if (table == null) // if a cube table isn't found, assume that it's the only dataset table
            {
                if (fDataSet.fTables.Count == 1)
                    table = fDataSet.fTables[0];
                else
                    throw new OlapCubeException(String.Format(OLAPRes.rsecMeasureTableOutOfSchema, Measure.DisplayName, Measure.FDataTable));
            }
            if (fFactTable == null)
                fFactTable = table;
            else
                if (fFactTable != table)
                throw new OlapCubeException(String.Format(OLAPRes.rsecSeveralMeasureTables));
            fFactTable.fUsedInCube = true;

            // AddCalculatedMeasure sets SourceField to the display name, so the lookup below finds
            // the column it created and nothing is added twice.
            if (Measure.CalculatedByRows)
            {
                TDataColumn col = table.fColumns[Measure.SourceField];
                if ((col == null) || !col.fCalculated)
                {
                    // A missing source type defaults to double.
                    col = table.fColumns.Add(Measure.DisplayName, Measure.SourceFieldType == null ? typeof(double) : Measure.SourceFieldType);
                    col.fCalculated = true;
                    if (!String.IsNullOrEmpty(Measure.SourceField))
                    {
                        col.fSourceColumnName = Measure.SourceField;
                        col.fSourceColumnFormat = Measure.DefaultFormat;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the hierarchy's table with the same one-table fallback as ProcessMeasure and marks
        /// it used. BI hierarchies are turned into calculated string columns tagged with their BI
        /// type, and their dimension becomes a time dimension; other calculated hierarchies get a
        /// column of their display field type.
        /// </summary>
        private void ProcessHierarchy(TCubeHierarchy Hierarchy)
        {
            if (String.IsNullOrEmpty(Hierarchy.FDataTable))
                throw new OlapCubeException(String.Format(OLAPRes.rsecNoHierarchyTable, Hierarchy.DisplayName));

            TDataTable table = fDataSet.fTables[Hierarchy.FDataTable];
            if (table == null) // if a cube table isn't found, assume that it's the only dataset table
            {
                if (fDataSet.fTables.Count == 1)
                    table = fDataSet.fTables[0];
                else
                    throw new OlapCubeException(String.Format(OLAPRes.rsecHierarchyTableOutOfSchema, Hierarchy.DisplayName, Hierarchy.FDataTable));
            }
            table.fUsedInCube = true;

            // AddBIHierarchy already created the calculated column under the display field name,
            // so in that case the lookup finds it and keeps it.
            if (Hierarchy.BIMembersType != TBIMembersType.ltNone)
            {
                Hierarchy.FCalculatedByRows = true;
                Hierarchy.Dimension.fDimensionType = TDimensionType.dtTime;
                TDataColumn col = table.fColumns[Hierarchy.DisplayField];

                if ((col == null) || !col.fCalculated)
                {
                    col = table.fColumns.Add(Hierarchy.DisplayName, typeof(string));
                    col.fCalculated = true;
                    col.fBIType = Hierarchy.BIMembersType;
                    col.fSourceColumnName = Hierarchy.DisplayField;
                    col.fSourceColumnFormat = Hierarchy.FormatString;
                }
            }
            else if (Hierarchy.FCalculatedByRows)
            {
                // Column creation for calculated hierarchies mirrors the BI case but keeps the
                // declared display field type.
                TDataColumn col = table.fColumns[Hierarchy.DisplayField];
                if ((col == null) || !col.fCalculated)
                {
                    col = table.fColumns.Add(Hierarchy.DisplayName, Hierarchy.DisplayFieldType);
                    col.fCalculated = true;
                    if (!string.IsNullOrEmpty(Hierarchy.DisplayField))
                    {
                        col.fSourceColumnName = Hierarchy.DisplayField;
                        col.fSourceColumnFormat = Hierarchy.FormatString;
                    }
                }
            }
        }

        /// <summary>
        /// True only when every level of the hierarchy is flagged; a hierarchy with no levels
        /// returns true. DoAfterReadFactTable sets the flags so that the second pass redoes only
        /// levels needing discretization.
        /// </summary>
        private bool UseHierarchyOnReadFactTable(TCubeHierarchy Hierarchy)
        {
            foreach (TCubeLevel level in Hierarchy.Levels)
                if (!level.fUseOnReadFactTable)
                    return false;

            return true;
        }

        /// <summary>
        /// Turns one fact row into one internal record: for each level it finds the related row,
        /// derives display and ID text, builds a unique name and finds or creates the member, then
        /// copies measure values. On the second pass the record at the row's index is reused, so
        /// row index and record index must match.
        /// </summary>
        internal void DoOnReadFactTable(TDataRow factTableRow, bool SecondPass)
        {
            TInternalFactTableItem intFactTableItem = null;

            // Adding on the first pass is what keeps record i paired with fact row i for the
            // second pass.
            if (!SecondPass)
                intFactTableItem = fInternalFactTable.Add();
            else
                intFactTableItem = fInternalFactTable.fRecords[factTableRow.fRowIndex];

            // The index i is advanced inside the inner loop, once per level, or skipped by the
            // hierarchy's level count, so a hierarchy's levels must sit next to each other in
            // FLevelsList starting at i.
            for (int i = 0; i <= FLevelsList.Count - 1; )
            {
                TCubeHierarchy hierarchy = FLevelsList[i].Hierarchy;
                // Hierarchies not flagged for this pass keep the members written earlier in the
                // record.
                if (UseHierarchyOnReadFactTable(hierarchy))
                {
                    for (int j = 0, levelCount = hierarchy.Levels.Count; j < levelCount; j++)
                    {
                        bool useUnknownMember = false;
                        TCubeMember foundMember = null;
                        TCubeMember virtualMember = null;
                        TDataRow RelatedRow = null;

                        TCubeLevel level = hierarchy.Levels[j];
                        TCubeHierarchy sourceHierarchy = level.SourceHierarchy;
                        // Levels on the fact table read the row itself; others follow the cached
                        // relation path to a master row, which is null when no matching row
                        // exists.
                        if (level.fDataTable == fFactTable)
                            RelatedRow = factTableRow;
                        else
                            RelatedRow = factTableRow.GetMasterRow((List<TDataRelation>)level.fPathFromFactTable);

                        TDataColumn.TBIItem bii = null;
                        List<TDataColumn.TBIItem> biia = null;

                        string sDisplayField = null;
                        string sIDField = null;

                        // A missing related row or a null display value sends the level to the
                        // unknown-member handling below.
                        bool condUnknownHier = (RelatedRow == null) ||
                            (RelatedRow[level.fDisplayField] == null);

                        // A null ID in a related table is an error, while a null ID in the fact
                        // table just makes the member unknown.
                        if (!condUnknownHier)
                            if ((level.fIDField >= 0) && (RelatedRow[level.fIDField] == null))
                            {
                                if (RelatedRow.Table != fFactTable)
                                    throw new OlapCubeException(String.Format(OLAPRes.rsecMemberIsNullError, hierarchy.Dimension.DisplayName, hierarchy.DisplayName, fFactTable.fTableName));
                                else
                                    condUnknownHier = true;
                            }


                        if (!condUnknownHier)
                        {
                            // Dates with a level format string are formatted with it; all other
                            // values use ToString, and both are trimmed.
                            if ((RelatedRow[level.fDisplayField] is DateTime) &&
                                (!String.IsNullOrEmpty(level.FormatString)))
                                sDisplayField = ((DateTime)RelatedRow[level.fDisplayField]).ToString(level.FormatString).Trim();
                            else
                                sDisplayField = RelatedRow[level.fDisplayField].ToString().Trim();

                            // BI levels never use the ID, so their members are identified by
                            // display text alone.
                            if ((level.BIMembersType == TBIMembersType.ltNone) && (level.fIDField >= 0))
                                sIDField = RelatedRow[level.fIDField].ToString().Trim();

                            // BI items are stored per row of the level's table, so the related
                            // row's index selects this row's rank and date.
                            biia = ((TDataTable)level.fDataTable).fColumns[level.fDisplayField].fBIItems;
                            if (biia != null)
                                bii = biia[RelatedRow.fRowIndex];
                        }

                        else
                        {
                            // Null handling per source hierarchy: raise an error, or mark both the
                            // row and its record ignored and return with the rest of the record
                            // unfilled, or substitute the unknown member name, hidden when
                            // nmUnknownMemberHidden is set.
                            if (sourceHierarchy.MemberIsNull == TMemberIsNull.nmRaiseException)
                                throw new OlapCubeException(String.Format(OLAPRes.rsecMemberIsNullError, hierarchy.Dimension.DisplayName, hierarchy.DisplayName, fFactTable.fTableName));

                            if (sourceHierarchy.MemberIsNull == TMemberIsNull.nmIgnoreRecord)
                            {
                                factTableRow.fIgnore = true;
                                intFactTableItem.fIgnore = true;
                                return;
                            }

                            sDisplayField = sourceHierarchy.UnknownMemberName;
                            useUnknownMember = (sourceHierarchy.MemberIsNull == TMemberIsNull.nmUnknownMemberHidden);
                        }

                        // Discretized levels replace the display text with the name of the bucket
                        // the row falls into; a row with no bucket keeps its own text.
                        if ((!condUnknownHier) && (sourceHierarchy.DiscretizationMethod != TDiscretizationMethod.dmNone))
                        {
                            TBucket bucket = level.RecordToBucket(RelatedRow.fRowIndex);
                            if (bucket != null)
                                sDisplayField = bucket.fDisplayName;
                        }


                        // Writing L, R and D for Info.rsLeftBracket, rsRightBracket and
                        // rsMemberDelimiter, display text Paris gives the short name L Paris R.
                        StringBuilder memberNameBuilder = new StringBuilder(100);
                        memberNameBuilder.Append(Info.rsLeftBracket)
                            .Append(sDisplayField)
                            .Append(Info.rsRightBracket);
                        string memberName = memberNameBuilder.ToString();

                        // With an ID the member part becomes L ID D display R, for ID 7 and Paris
                        // that is L 7 D Paris R, so two members sharing a display text but not an
                        // ID stay apart.
                        StringBuilder UniqueMemberNameBuilder = new StringBuilder();
                        if ((level.BIMembersType == TBIMembersType.ltNone) && !string.IsNullOrEmpty(sIDField)) {
                            UniqueMemberNameBuilder.Append(Info.rsLeftBracket);
                            UniqueMemberNameBuilder.Append(sIDField);
                            UniqueMemberNameBuilder.Append(Info.rsMemberDelimiter);
                            UniqueMemberNameBuilder.Append(sDisplayField);
                            UniqueMemberNameBuilder.Append(Info.rsRightBracket);
                        }
                        else
                            UniqueMemberNameBuilder.Append(memberName);
                        // Each ancestor level's current short name plus D is inserted in front,
                        // nearest parent first, so the root level ends up leftmost; this relies on
                        // parent levels' slots already holding this row's members.
                        for (TCubeLevel cl = level.fParentLevel; cl != null; cl = cl.fParentLevel)
                            UniqueMemberNameBuilder.Insert(0,
                                new StringBuilder(fCompositeMembers[cl.ID].ShortName).
                                    Append(Info.rsMemberDelimiter));

                        // uniqueness for composite hierarchies too
                        StringBuilder compositeUniqueName = new StringBuilder();
                        // The final name is L dimension R D L hierarchy R D followed by the member
                        // part, so equal member text in different hierarchies or dimensions never
                        // collides.
                        if (level.Hierarchy.Dimension != null)
                            compositeUniqueName.Append(Info.rsLeftBracket).
                                Append(level.Hierarchy.Dimension.DisplayName);
                        compositeUniqueName.Append(Info.rsRightBracket).
                            Append(Info.rsMemberDelimiter).
                            Append(Info.rsLeftBracket);
                        compositeUniqueName.Append(level.Hierarchy.DisplayName).
                                 Append(Info.rsRightBracket).
                            Append(Info.rsMemberDelimiter);
                        compositeUniqueName.Append(UniqueMemberNameBuilder);
                        string UniqueMemberName = compositeUniqueName.ToString();

                        // Parent-child rows that have children can themselves carry data;
                        // depending on MembersWithData this raises an error, skips the record, or
                        // routes the data to a virtual member, hidden for dmNonLeafDataHidden.
                        if (RelatedRow != null && RelatedRow.fNonLeafRow && !condUnknownHier)
                        {
                            if (sourceHierarchy.MembersWithData == TMembersWithData.dmNonLeafDataException)
                                throw new OlapCubeException(String.Format(OLAPRes.rsecNonLeafDataMember, hierarchy.Dimension.DisplayName, hierarchy.DisplayName, UniqueMemberName));

                            if (sourceHierarchy.MembersWithData == TMembersWithData.dmLeafMembersOnly)
                            {
                                factTableRow.fIgnore = true;
                                intFactTableItem.fIgnore = true;
                                return;
                            }

                            // The virtual member is assigned to the record below while the real
                            // member stays in the composite slot.
                            virtualMember = AddVirtualMember(RelatedRow, level);

                            if (sourceHierarchy.MembersWithData == TMembersWithData.dmNonLeafDataHidden)
                                virtualMember.FHideSystemGeneratedMember = true;
                        }

                        // Date levels and BI levels also store the row's date in the record at
                        // this level's index, for date-based processing later.
                        if (!condUnknownHier)
                            if ((level.FLevelType == THierarchyDataType.htDates) ||
                                (level.BIMembersType != TBIMembersType.ltNone))
                            {
                                // A calculated hierarchy stores its source value under the source
                                // display field name, so the row's columns are searched by that
                                // name.
                                if (level.SourceHierarchy.CalculatedByRows)
                                {
                                    for (int k = 0; k < RelatedRow.Columns.Count; k++)
                                        if (level.SourceHierarchy.FDisplayField == RelatedRow.Columns[k].fColumnName)
                                        {
                                            object objTemp = RelatedRow[k];

                                            DateTime dtTemp = new DateTime();
                                            if (objTemp is DateTime)
                                                dtTemp = (DateTime)objTemp;
                                            else if (objTemp is string)
                                                if (!DateTime.TryParse((string)objTemp, out dtTemp))
                                                    dtTemp = new DateTime();

                                            intFactTableItem.SetDate(i, dtTemp);
                                            break;
                                        }
                                }
                                else
                                {
                                    // Strings are parsed with DateTime.TryParse under the current
                                    // culture; unparsable strings and non-date values store
                                    // DateTime.MinValue.
                                    object objTemp = RelatedRow[level.fDisplayField];

                                    DateTime dtTemp = new DateTime();
                                    if (objTemp is DateTime)
                                        dtTemp = (DateTime)objTemp;
                                    else if (objTemp is string)
                                        if (!DateTime.TryParse((string)objTemp, out dtTemp))
                                            dtTemp = new DateTime();

                                    intFactTableItem.SetDate(i, dtTemp);
                                }
                            }

                        // Members are shared by unique name: the first row with a given name
                        // creates the member and later rows reuse it.
                        TCubeMember memberObject;
                        if (!level.UniqueNamesArray.TryGetValue(UniqueMemberName, out memberObject))
                        {
                            memberObject = new TCubeMember(level.Hierarchy, level, sDisplayField, "", UniqueMemberName, memberName, false, "");
                            if (bii != null)
                            {
                                memberObject.FRank = bii.fBIRank;
                                memberObject.fBIDate = bii.fBIDate;
                            }

                            // Multilevel members are added to their level and linked to the parent
                            // level's current member right away; single-level members are attached
                            // to their level later, in DoAfterReadFactTable.
                            if (hierarchy.Levels.Count > 1)
                            {
                                level.Members.Add(memberObject);
                                if (level.fParentLevel != null)
                                {
                                    TCubeMember parentMember = fCompositeMembers[level.fParentLevel.ID];
                                    memberObject.SetParent(parentMember);
                                    parentMember.NextLevelChildren.Add(memberObject);
                                }
                            }

                            // String IDs are recorded only when the related row has a non-null ID;
                            // in the unknown case this is reached only when the display value was
                            // null.
                            if ((RelatedRow != null) && (level.fIDField >= 0) && (RelatedRow[level.fIDField] != null))
                            {
                                if (condUnknownHier)
                                {
                                    switch (sourceHierarchy.MemberIsNull)
                                    {
                                        case TMemberIsNull.nmUnknownMemberHidden:
                                        case TMemberIsNull.nmUnknownMemberVisible:
                                            object idObj = RelatedRow[level.fIDField];
                                            memberObject.FStringID = idObj != null ?
                                                idObj.ToString().Trim() :
                                                sourceHierarchy.UnknownMemberName;
                                            break;
                                        default:
                                            memberObject.FStringID = RelatedRow[level.fIDField].ToString().Trim();
                                            break;
                                    }
                                }
                                else
                                    memberObject.FStringID = RelatedRow[level.fIDField].ToString().Trim();

                                // The first member seen for an ID stays in FDatabaseIDs; later
                                // members with the same ID do not replace it.
                                if (level.FDatabaseIDs != null && !level.FDatabaseIDs.ContainsKey(memberObject.FStringID))
                                {
                                    level.FDatabaseIDs.Add(memberObject.FStringID, memberObject);
                                }

                                // Records the parent ID so DoAfterReadFactTable can link the tree,
                                // and builds members for all ancestor rows, which may never appear
                                // in the fact table themselves.
                                if (level.fProcessParentChild && RelatedRow[level.fParentField] != null)
                                {
                                    memberObject.FStringParentID = RelatedRow[level.fParentField].ToString().Trim();
                                    AddParentMembers(RelatedRow, level);
                                }
                            }
                        } // if memberObject == null

                        // Assigned on every row that resolves to this member, so the last such row
                        // decides whether it is hidden.
                        memberObject.FHideSystemGeneratedMember = useUnknownMember;

                        // The slot keeps the real member even when a virtual one is used, so child
                        // levels link to and prefix with the real member.
                        fCompositeMembers[i] = memberObject;

                        if (virtualMember != null)
                            memberObject = virtualMember;

                        intFactTableItem.fMembers[i] = memberObject;

                        i++;
                    }
                }
                else
                    i += hierarchy.Levels.Count;
            }

            // Measure values are read from the fact row by source field, falling back to the
            // display name for measures without one; calculated measures use their calculated
            // column.
            for (int i = 0; i < frcMeasures.Count; i++)
            {
                string field = frcMeasures[i].SourceField;
                if (String.IsNullOrEmpty(field))
                    field = frcMeasures[i].FDisplayName;

                TDataColumn col = fFactTable.Columns[field];
                intFactTableItem.fMeasures[i] = factTableRow[col];
            }
        }

        /// <summary>
        /// Creates the member that carries a non-leaf row's own data. Its unique name ends in D
        /// virtual, so it never equals the real member's name; its string ID is the real ID plus D
        /// virtual and its parent ID is the real ID. For ID 5 the ID is 5 D virtual with parent 5,
        /// so DoAfterReadFactTable hangs it under member 5.
        /// </summary>
        private TCubeMember AddVirtualMember(TDataRow DataRow, TCubeLevel Level)
        {
            Object displayFieldObj = DataRow[Level.fDisplayField];
            string sDisplayField = "";
            if (displayFieldObj != null)
                sDisplayField = displayFieldObj.ToString().Trim();

            String sIDField = null;
            if ((Level.BIMembersType == TBIMembersType.ltNone) && (Level.fIDField >= 0))
            {
                Object IDFieldObj = DataRow[Level.fIDField];
                if (IDFieldObj != null)
                    sIDField = IDFieldObj.ToString().Trim();
            }

            string memberName = Info.rsLeftBracket + sDisplayField + Info.rsRightBracket;
            // Unlike DoOnReadFactTable, no parent-level prefix is added here.
            string UniqueMemberName = Info.rsLeftBracket + Level.Hierarchy.Dimension.DisplayName + Info.rsRightBracket +
            Info.rsMemberDelimiter + Info.rsLeftBracket + Level.Hierarchy.DisplayName + Info.rsRightBracket +
            Info.rsMemberDelimiter + Info.rsLeftBracket +
              ((!String.IsNullOrEmpty(sIDField))
                   ? sIDField + Info.rsMemberDelimiter + sDisplayField
                   : sDisplayField) + Info.rsRightBracket + Info.rsMemberDelimiter + "virtual";

            TCubeMember memberObject;
            // An existing virtual member with the same unique name is returned unchanged.
            if (!Level.UniqueNamesArray.TryGetValue(UniqueMemberName, out memberObject))
            {
                memberObject = new TCubeMember(Level.Hierarchy, Level, sDisplayField, "", UniqueMemberName, memberName, false, "");

                string idField = String.Empty;

                Object IDFieldObj = DataRow[Level.fIDField];
                if (IDFieldObj != null)
                    idField = IDFieldObj.ToString().Trim();

                // The suffix keeps the virtual ID from clashing with the real member's entry in
                // FDatabaseIDs.
                memberObject.FStringID = idField + Info.rsMemberDelimiter + "virtual";
                if (Level.FDatabaseIDs != null)
                    Level.FDatabaseIDs.Add(memberObject.FStringID, memberObject);
                memberObject.FStringParentID = idField;
            }

            return memberObject;
        }

        /// <summary>
        /// Walks from the row's self-relation parent upward to the root row, creating a member for
        /// each ancestor that has no member with its unique name yet, recording it in FDatabaseIDs
        /// and storing its parent ID for later linking.
        /// </summary>
        private void AddParentMembers(TDataRow DataRow, TCubeLevel Level)
        {
            for (TDataRow memberRow = DataRow.GetSelfRelationRow(); memberRow != null; memberRow = memberRow.GetSelfRelationRow())
            {
                String sDisplayField = String.Empty;
                // With nmRaiseException the display value is converted without a null check;
                // otherwise a null display value becomes an empty name.
                if (Level != null &&
                    Level.FHierarchy != null &&
                    Level.FHierarchy.MemberIsNull == TMemberIsNull.nmRaiseException) {
                    sDisplayField = memberRow[Level.fDisplayField].ToString().Trim();
                }
                else {
                    Object displayFieldObj = memberRow[Level.fDisplayField];
                    if (displayFieldObj != null)
                        sDisplayField = displayFieldObj.ToString().Trim();
                }

                String sIDField = null;
                // The unique name uses ID D display when an ID exists, matching the member part
                // built by DoOnReadFactTable for a single-level hierarchy.
                if ((Level.BIMembersType == TBIMembersType.ltNone) && (Level.fIDField >= 0))
                    sIDField = memberRow[Level.fIDField].ToString().Trim();

                string memberName = Info.rsLeftBracket + sDisplayField + Info.rsRightBracket;
                string UniqueMemberName = Info.rsLeftBracket + Level.Hierarchy.Dimension.DisplayName + Info.rsRightBracket +
                Info.rsMemberDelimiter + Info.rsLeftBracket + Level.Hierarchy.DisplayName + Info.rsRightBracket +
                Info.rsMemberDelimiter + Info.rsLeftBracket +
                  ((!String.IsNullOrEmpty(sIDField))
                       ? sIDField + Info.rsMemberDelimiter + sDisplayField
                       : sDisplayField) + Info.rsRightBracket;

                TCubeMember memberObject;
                // Ancestors already created by an earlier row are skipped, but the walk continues
                // to the root.
                if (!Level.UniqueNamesArray.TryGetValue(UniqueMemberName, out memberObject))
                {
                    memberObject = new TCubeMember(Level.Hierarchy, Level, sDisplayField, "", UniqueMemberName, memberName, false, "");
                    memberObject.FStringID = memberRow[Level.fIDField].ToString().Trim();
                    if (Level.FDatabaseIDs != null)
                        Level.FDatabaseIDs.Add(memberObject.FStringID, memberObject);
                    memberObject.FStringParentID = memberRow[Level.fParentField] != null ? memberRow[Level.fParentField].ToString().Trim() : String.Empty;

                }
            }
        }

        /// <summary>
        /// Finishes the read: first decides which levels need discretization and re-reads the fact
        /// table for them, then attaches members to their levels, building parent-child trees from
        /// the recorded IDs and re-keying the names, and finally sets member counts and sorts or
        /// ranks members.
        /// </summary>
        internal void DoAfterReadFactTable()
        {
            bool reReadUsed = false;
            // Every level's flag is reset first, so only levels needing discretization take part
            // in the second pass.
            for (int i = 0; i < FLevelsList.Count; )
            {
                TCubeHierarchy hierarchy = FLevelsList[i].Hierarchy;

                for (int j = 0; j < hierarchy.Levels.Count; j++)
                {
                    TCubeLevel level = hierarchy.Levels[j];
                    level.fUseOnReadFactTable = false;
                    if (level.NeedDiscretization)
                    {
                        InitDiscretizationLevel(level);
                        level.fUseOnReadFactTable = true;
                        reReadUsed = true;
                    }
                }

                i += hierarchy.Levels.Count;
            }

            // The second pass reuses records by row index and redoes only hierarchies whose levels
            // are all flagged.
            if (reReadUsed)
            {
                fFactTable.First();

                TDataRow intFactTableRow;
                while ((intFactTableRow = fFactTable.ReadNext()) != null)
                    DoOnReadFactTable(intFactTableRow, true);
            }

            // Only single-level hierarchies are linked here; multilevel levels were filled and
            // linked during the read and just get their counts.
            for (int i = 0; i < FLevelsList.Count; )
            {
                TCubeHierarchy hierarchy = FLevelsList[i].Hierarchy;

                if (hierarchy.Levels.Count == 1)
                {
                    TCubeLevel level = hierarchy.Levels[0];

                    // For a parent-child level this map exists, because fProcessParentChild
                    // requires an ID column and the level has index 0, which is when InitCubeLevel
                    // creates it.
                    var fiduniq = level.FDatabaseIDs;

                    // A member whose parent ID is found becomes that parent's child; others become
                    // roots. For A with ID 1 and no parent and B with parent ID 1, A is a root and
                    // B its child.
                    foreach (var m in level.UniqueNamesArray.Values)
                    {
                        if (level.fProcessParentChild)
                        {
                            TCubeMember parentMember;
                            if (m.FStringParentID != null && fiduniq.TryGetValue(m.FStringParentID, out parentMember))
                            {
                                m.SetParent(parentMember);
                                parentMember.FChildren.Add(m);
                            }
                            else
                                level.FMembers.Add(m);
                        }
                        else
                        {
                            level.FMembers.Add(m);
                        }
                    }

                    // Once parents are linked, the name map is rebuilt under each member's
                    // qualified name, which depends on its place in the tree.
                    if (level.fProcessParentChild)
                    {
                        Dictionary<string, TCubeMember> newUnArr = new Dictionary<string, TCubeMember>();
                        foreach (var m in level.UniqueNamesArray.Values)
                            newUnArr.Add(m.MakeQualifiedName(), m);
                        level.FUniqueNamesArray = newUnArr;
                    }

                    // Member count is the number of unique names, including virtual and ancestor
                    // members.
                    level.FMembersCount = level.FUniqueNamesArray.Count;
                    if (level.fProcessParentChild)
                    {
                        level.SortFetchedMembersByHierarchy();
                    }
                    else
                    {
                        hierarchy.BIFlat_UpdateRanksFor();
                    }
                }
                else
                {
                    // Multilevel levels already hold their members, so only the count is updated.
                    foreach (TCubeLevel level in hierarchy.Levels)
                        level.FMembersCount = level.FUniqueNamesArray.Count;
                }
                i += hierarchy.Levels.Count;
            }
        }

        /// <summary>
        /// Deletes the dataset's working directory; nothing happens when there is no dataset.
        /// </summary>
        internal override void ClearTempDirectory()
        {
            if (fDataSet != null)
                fDataSet.fWorkingDirectory.DeleteDatasetDirectory();
        }

        protected override TCubeEngine CreateEngine(TCustomOLAPGrid Grid)
        {
            return new TOLAPEngine(this, Grid);
        }

        /// <summary>
        /// Resets the cube to an unread state: dataset data, temporary files, internal fact table,
        /// composite slots, fact table, level list and dimension members are cleared, the metadata
        /// ID is emptied and listeners are notified. The next read must rebuild levels through
        /// DoBeforeReadFactTable.
        /// </summary>
        internal void Clear(bool save_metadata)
        {
            fDataSet.Clear(save_metadata);
            ClearTempDirectory();

            fInternalFactTable = null;
            fCompositeMembers = null;
            fFactTable = null;

            FLevelsList.Clear();
            frcDimensions.ClearMembers();

            FMetadataGuid = Guid.Empty;

            // Notifies dependants that the cube map changed, after all state has been cleared.
            MapChanged();
        }

        /// <summary>
        /// Reads the bound source into the dataset and then notifies dependants.
        /// </summary>
        private void OpenOLAPCube()
        {
            fDataSet.ReadDatabase(fDataSource);

            MapChanged();
        }

        /// <summary>
        /// Re-reads the data while keeping each connected grid's layout: appearances are saved, the
        /// data is cleared and read again, and the grids reload their layouts in the same order.
        /// </summary>
        internal void RereadOLAPCubeData()
        {
            // An inactive cube is simply opened through the Active setter, which performs a full
            // bind, so nothing needs saving.
            if (!this.Active)
            {
                Active = true;
                return;
            }
            List<GridStreamPair> pairs = new List<GridStreamPair>();
            foreach (TCubeEngine ce in this.FEngineList)
            {
                GridStreamPair pair = new GridStreamPair();
                pair.Grid = ce.FGrid;
                pair.Stream = new MemoryStream();
                // A grid whose save throws is left out of the list and keeps whatever state the
                // re-read gives it.
                try
                {
                    pair.Grid.SaveCompressed(pair.Stream, TStreamContent.GridAppearance);
                    pair.Stream.Seek(0, SeekOrigin.Begin);
                    pairs.Add(pair);
                }
                catch { }
            }

            // Passing true keeps the metadata so measures and dimensions survive the re-read.
            fDataSet.Clear(true);

            base.Active = false;

            fDataSet.ReadDatabase(fDataSource);

            fActive = true;
            base.Active = true;
            MapChanged();

            // All grids load before any stream closes; the streams are positioned at their start
            // just after saving.
            foreach (GridStreamPair pair in pairs)
                pair.Grid.Load(pair.Stream);
            foreach (GridStreamPair pair in pairs)
                pair.Stream.Close();
        }

        /// <summary>
        /// Gets or sets the source object wrapped by fDataSource; it is not serialized by the
        /// designer.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object DataSet
        {
            get
            {
                return fDataSource.Source;
            }

            set
            {
                fDataSource.SetSource(value, this);
            }
        }

        /// <summary>
        /// An ID of the form prefix: name is treated as a name rather than a control ID; at run
        /// time the text after the first colon and space becomes DataSet, so DataSet: Sales sets
        /// DataSet to Sales.
        /// </summary>
        [Description("The control ID of an IDataSource that will be used as the data source for the cube. May be nearly any control supporting IDataSource that returns data in a table form."), TypeConverter(typeof(OLAPDataSourceConverter))]
        public override string DataSourceID
        {
            get { return base.DataSourceID; }
            set
            {
                base.DataSourceID = value;
                // The check runs only outside design mode, so the designer keeps the full text.
                if (value.ToLower().Contains(": ") && !IsDesignMode)
                    this.DataSet = value.Substring(value.IndexOf(": ") + 2);
            }
        }

        /// <summary>
        /// IDs in the prefix: name form are not looked up as controls, so base binding receives no
        /// data source for them.
        /// </summary>
        protected override System.Web.UI.IDataSource GetDataSource()
        {
            if (String.IsNullOrEmpty(this.DataSourceID) || this.DataSourceID.ToLower().Contains(": "))
                return null;
            return base.GetDataSource();
        }


        protected internal override void RetrieveLevels(TCubeHierarchy AHierarchy, TCustomOLAPGrid grid)
        {
        }

        /// <summary>
        /// A level reports its member count, a member reports children plus next-level children,
        /// and any other source reports zero.
        /// </summary>
        internal override int RetrieveMembersCount(TCustomOLAPGrid grid, object source)
        {
            if (source is TLevel)
                return ((TLevel)source).FMembers.Count;
            else
                if (source is TMember)
                    return ((TMember)source).FChildren.Count + ((TMember)source).FNextLevelChildren.Count;

            return 0;
        }

        /// <summary>
        /// Returns the unique names of one page of members, from index from up to count of them,
        /// clamped to the list's end; for 12 members with from 10 and count 5, indexes 10 and 11
        /// are returned. A member returns its own children if it has any, otherwise its next-level
        /// children.
        /// </summary>
        internal override void RetrieveMembersPartial(TCustomOLAPGrid grid, object source, int from, int count, List<string> list, out bool hasNewMembers)
        {
            hasNewMembers = false;

            // A null list returns before anything is cleared.
            if (list == null)
                return;
            list.Clear();

            if (source is TLevel)
            {
                TLevel level = (TLevel)source;
                for (int i = from; (i < from + count) && (i < level.FMembers.Count); i++)
                    list.Add(((TLevel)source).FMembers[i].FUniqueName);
            }

            if (source is TMember)
            {
                TMember member = (TMember)source;
                TMembers cl = member.FChildren;
                if (cl.Count == 0)
                    cl = member.FNextLevelChildren;

                if(cl.Count > 0)
                for (int i = from; (i < from + count) && (i < cl.Count); i++)
                    list.Add(cl[i].FUniqueName);
            }
        }

        /// <summary>
        /// Splits the filter into lines, drops carriage returns and empty lines, tags every member
        /// of the hierarchy's first level tree that matches or has a matching descendant, then
        /// lists the tagged ones.
        /// </summary>
        internal override void RetrieveMembersFiltered(TCustomOLAPGrid grid, THierarchy hierarchy, string filter,
                                                       List<string> list, out bool hasNewMembers, bool exactMatching, bool VisibleOnly)
        {
            hasNewMembers = false;

            if (list == null)
                return;
            list.Clear();

            string[] filters = filter.Replace("\r", "").Split(new string[] { "\n" }, StringSplitOptions.RemoveEmptyEntries);
            // Exact matching compares whole display names ignoring case; otherwise each line is a
            // case-insensitive substring, so Par finds Paris.
            if (exactMatching)
                SetFlagMatch(hierarchy.FLevels[0].FMembers, filters);
            else
                SetFlagContainsUpper(hierarchy.FLevels[0].FMembers, filters);
            PutIntoList(hierarchy.FLevels[0].FMembers, list, VisibleOnly);
        }

        /// <summary>
        /// Depth-first search from fromTable along child-to-parent relations with single-column
        /// keys, backtracking when a branch fails. The relations list holds the current path and
        /// stops a relation from being used twice in it; the first path found is returned, not
        /// necessarily the shortest.
        /// </summary>
        private static bool DoFindRelationPath(TDataSet dataSet, TDataTable fromTable, TDataTable toTable, List<TDataRelation> relations)
        {
            foreach (TDataRelation relation in dataSet.Relations)
                if ((relation.ChildTable == fromTable) && !relations.Contains(relation) &&
                    (relation.ChildColumns.Count == 1) &&
                    (relation.ParentColumns.Count == 1))
                {

                    relations.Add(relation);

                    if (relation.ParentTable == toTable)
                        return true;

                    if (DoFindRelationPath(dataSet, relation.ParentTable, toTable, relations))
                        return true;

                    // Removing the relation on failure leaves the list holding only the successful
                    // path.
                    relations.Remove(relation);
                }

            return false;
        }

        /// <summary>
        /// Finds the first row whose fromColumn equals fromValue and returns its toColumn value. A
        /// single-column primary index on fromColumn is used when present; otherwise the table is
        /// scanned from the first row. Object.Equals requires equal boxed types, so an int value
        /// does not match a long column value.
        /// </summary>
        private static bool DoLookup(TDataTable table, TDataColumn fromColumn, TDataColumn toColumn, object fromValue, out object toValue)
        {
            table.ReadDataAddress();
            table.First();
            TDataRow row;
            TDataIndex index = table.PrimaryIndex;

            // The found row is checked again because the index lookup may return a row whose key
            // differs.
            if (index != null && index.Table == table && index.KeyColumns.Count == 1 && index.KeyFields == fromColumn.ColumnName)
            {
                row = table.FindRow(index, fromValue);
                if (row != null && Object.Equals(row[fromColumn], fromValue))
                {
                    toValue = row[toColumn];
                    return true;
                }
            }
            else
                while ((row = table.ReadNext()) != null)
                    if (Object.Equals(row[fromColumn], fromValue))
                    {
                        toValue = row[toColumn];
                        return true;
                    }

            toValue = null;
            return false;
        }

        /// <summary>
        /// Returns an info attribute value for a member by finding the first fact row that uses the
        /// member and following relations from that row to the attribute's table.
        /// </summary>
        internal override object RetrieveInfoAttribute(TCubeMember m, String attributeName)
        {
            // find multiple hierarchy
            if (m.ParentLevel != null && m.ParentLevel.Hierarchy != null) {
                // For parent-child and multilevel members with children, the member whose unique
                // name is this one followed by .[display name] is used instead when it exists.
                if (m.ParentLevel.Hierarchy.Origin == THierarchyOrigin.hoParentChild ||
                    m.ParentLevel.Hierarchy.Origin == THierarchyOrigin.hoUserDefined) {
                    if (m.Children != null && m.Children.Count > 0) {
                        TCubeMember mm = m.ParentLevel.Hierarchy.FindMemberByUniqueName(m.UniqueName + ".[" + m.DisplayName + "]");
                        if (mm != null) m = mm;
                    }
                }
            }
            TInternalFactTable infaTab = this.InternalFactTable;
            TDataTable fact = fFactTable;
            TCubeHierarchy hier = m.Hierarchy;

            // The attribute is looked up on the member's hierarchy first, then on its level's
            // source hierarchy; totals answer total, and an attribute found in neither place
            // throws.
            TInfoAttribute ia = m.Hierarchy.InfoAttributes.Find(attributeName);
            if (ia == null) {
                if (m.fIsTotal)
                    return "total";
                if (m.FParentLevel != null && m.FParentLevel.InfoAttributes != null) {
                    ia = m.FParentLevel.InfoAttributes.Find(attributeName);
                    if (ia != null) {
                        hier = m.FParentLevel.FSourceHierarchy;
                    }
                }
                if (ia == null) 
                    throw new InvalidOperationException("Error Hierarchy:"+hier.DisplayName+
                        " Member:"+m.fDisplayName+":"+m.FUniqueName+
                        " Attribute:"+attributeName+ " not found");
            }
            if (hier.DataTable == null)
                throw new InvalidOperationException("Error Hierarchy:" + hier.DisplayName +
                    " Member:" + m.fDisplayName + " DataTable is null");
            // The attribute is read from the table of whichever hierarchy defined it.
            TDataTable hierTable = fDataSet.Tables[hier.DataTable];


            // The fact table must be the dataset's own table object under that name.
            TDataTable factTable = fDataSet.Tables[fact.TableName];
            if (factTable != fact)
                throw new InvalidOperationException();

            TDataRow targetRow;
            bool b = false;

            // Scans fact rows in order and stops at the first whose record holds this member at
            // the member's level index; if none does, the result is null.
            fact.ReadDataAddress(); fact.First();
            while ((targetRow = fact.ReadNext()) != null)
                if (m == infaTab.fRecords[targetRow.RowIndex].fMembers[m.ParentLevel.ID])
                {
                    b = true;
                    break;
                }

            if (!b) return null;

            TDataColumn col = null;

            // An attribute on the fact table is read straight from the found row.
            if (hierTable == factTable)
            {
                col = fact.Columns[ia.SourceField];
                if (col == null) throw new InvalidOperationException();
                return targetRow[col];
            }

            // Otherwise the relation path from the fact table to the attribute's table is found
            // and followed hop by hop.
            List<TDataRelation> list = new List<TDataRelation>();
            if (!DoFindRelationPath(fDataSet, factTable, hierTable, list) || list.Count == 0) throw new InvalidOperationException();

            col = list[0].ChildColumns[0];
            if (col == null) throw new InvalidOperationException();

            // The walk starts with the fact row's key value for the first relation; a null key
            // ends it with null.
            object val0 = targetRow[col], val1 = val0;
            if (val1 == null)
                return val1;

            // For fact Sales to Product to Category with attribute Name on Category, the first hop
            // looks up Product by its key and returns Product.CategoryID, the child column of the
            // next relation; the last hop looks up Category by its key and returns Name.
            for (int i = 0; i < list.Count; i++)
            {
                TDataColumn col1;
                if (i + 1 < list.Count) col1 = list[i + 1].ChildColumns[0];
                else col1 = hierTable.Columns[ia.SourceField];
                if (!DoLookup(list[i].ParentTable, list[i].ParentColumns[0], col1, val1, out val1)) throw new InvalidOperationException();
                if (val1 == null) return val1;
            }

            return val1;
        }

        /// <summary>
        /// Expects upper-cased filters. A member is tagged when its display name contains any
        /// filter or any descendant is tagged, so ancestors of a match stay visible in the list;
        /// the result says whether any member in the list was tagged.
        /// </summary>
        private static bool SetFlagContainsNoUpper(TMembers Members, string[] filter)
        {
            bool found = false;
            foreach (TMember m in Members)
            {
                bool flag = false;
                // The member's name is upper-cased to match the upper-cased filters.
                string mU = m.FDisplayName.ToUpper();
                for (int i = 0; i < filter.Length && !flag; i++)
                    flag = mU.Contains(filter[i]);

                m.FTag = flag;
                if(m.FChildren.Count > 0)
                    m.FTag |= SetFlagContainsNoUpper(m.FChildren, filter);
                if(m.FNextLevelChildren.Count > 0)
                    m.FTag |= SetFlagContainsNoUpper(m.FNextLevelChildren, filter);
                found = found || m.FTag;
            }
            return found;
        }

        /// <summary>
        /// Upper-cases the filter array in place, so the caller's array is changed.
        /// </summary>
        private static bool SetFlagContainsUpper(TMembers Members, string[] filters)
        {
            for (int i = 0; i < filters.Length; i++)
                filters[i] = filters[i].ToUpper();
            return SetFlagContainsNoUpper(Members, filters);
        }

        /// <summary>
        /// Tags members whose display name equals any filter ignoring case, plus ancestors of
        /// tagged members, in the same way as the containment search.
        /// </summary>
        private static bool SetFlagMatch(TMembers Members, string[] filter)
        {
            bool found = false;
            foreach (TMember m in Members)
            {
                // Each comparison lowers both strings.
                bool flag = false;
                for (int i = 0; i < filter.Length && !flag; i++)
                    flag = m.FDisplayName.ToLower() == filter[i].ToLower();

                m.FTag = flag;
                if (m.FChildren.Count > 0)
                    m.FTag |= SetFlagMatch(m.FChildren, filter);
                if (m.FNextLevelChildren.Count > 0)
                    m.FTag |= SetFlagMatch(m.FNextLevelChildren, filter);
                found = found || m.FTag;
            }
            return found;
        }

        /// <summary>
        /// Adds tagged members in pre-order, each before its children.
        /// </summary>
        private void PutIntoList(TMembers Members, List<String> list, bool visibleOnly)
        {
            foreach (TMember m in Members)
            {
                // Skipping an untagged member, or an invisible one when visibleOnly is set, also
                // skips its whole subtree.
                if (!m.FTag) continue;
                if (visibleOnly && !m.Visible) continue;
                list.Add(m.FUniqueName);
                if (m.FChildren.Count > 0)
                    PutIntoList(m.FChildren, list, visibleOnly);
                if (m.FNextLevelChildren.Count > 0)
                    PutIntoList(m.FNextLevelChildren, list, visibleOnly);
            }
        }

        /// <summary>
        /// Builds the measure's value list once: for every internal fact record with a non-null
        /// value of this measure, an item holding the value and record index. The list is cached on
        /// the measure and this method never rebuilds it.
        /// </summary>
        internal List<TSortedColumnDataItem> GetMeasureData(TCubeMeasure CubeMeasure)
        {
            if (CubeMeasure == null)
                return null;

            // Returns null for a null measure without touching the cache.
            List<TSortedColumnDataItem> arr = (List<TSortedColumnDataItem>)CubeMeasure.FDataSortedArray;
            if (arr == null)
            {
                arr = new List<TSortedColumnDataItem>();
                int measureId = CubeMeasure.fMeasureID;
                for (int i = 0; i < fInternalFactTable.fRecords.Count; i++)
                {
                    TInternalFactTableItem rec = fInternalFactTable.fRecords[i];
                    object o = rec.fMeasures[measureId];
                    if (o != null)
                        arr.Add(new TSortedColumnDataItem(o, i, 0));
                }
                CubeMeasure.FDataSortedArray = arr;
            }

            return arr;
        }

        internal List<TSortedColumnDataItem> GetMeasureData(TMeasure Measure)
        {
            if (Measure == null)
                return null;

            return GetMeasureData(Measure.FCubeMeasure);
        }

        internal List<TSortedColumnDataItem> GetMeasureData(string MeasureName)
        {
            TCubeMeasure cubeMeasure = this.frcMeasures.FindByDisplayName(MeasureName);
            return GetMeasureData(cubeMeasure);
        }


        /// <summary>
        /// Set Active to true from Design time, to open the cube from Design time and use it later.<para>
        /// When the Designmode is false (execution time), the cube is open automatically by any 
        /// TOLAPGrid component, connected with this cube, or by using TOLAPCube.EngineByName, TOLAPCube.EngineItem properties.
        /// </para>
        /// </summary>
        public override bool Active
        {
            get
            {
                return fActive;
            }
            // In design mode the setter only stores the value. At run time it may clear a cube
            // already open on a first request, defer the change during initialization, or bind or
            // clear the cube when the value differs.
            set
            {
                if (DesignMode)
                {
                    fActive = value;
                }
                else
                {
                    // On a first request (not a postback) a cube that is already active is
                    // cleared, so setting Active to true there always triggers a fresh bind.
                    if (Page != null && Active && !Page.IsPostBack)
                    {
                        Clear(true);
                        fActive = false;
                        base.Active = false;
                    }

                    // During initialization the value is only remembered; DoPreLoad applies it
                    // after session state has been restored.
                    if (_IsInit && !this.RunTimeMode)
                    {
                        _needActivate = value;
                        return;
                    }

                    // An unchanged value returns early, leaving base.Active untouched.
                    if (value == fActive)
                        return;

                    // Activating binds data, which ends in PerformDataBinding and the dataset
                    // read; deactivating clears the data but keeps metadata.
                    if (value == true) DataBind();
                    else Clear(true);
                    fActive = value;
                }
                base.Active = value;
            }
        }

        /// <summary>
        /// Exposes the dataset used for OLAP analysis performance.
        /// </summary>
        [Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TDataSet InternalDataSet { get { return fDataSet; } }

        /// <summary>
        /// Collects the nested DataTable types of a typed data set and, in design mode with a site,
        /// scans discoverable types for data objects with a Fill method taking one of those tables.
        /// Each match records the table name, adapter type name and method name. Outside design
        /// mode fTableAdapters is left unchanged.
        /// </summary>
        internal void ApplyDataSet(Type dataSetType)
        {
            var names = new List<string>();
            Type[] dataTables = dataSetType.GetNestedTypes();
            foreach (Type t in dataTables)
                if (t.IsSubclassOf(typeof(System.Data.DataTable)))
                    names.Add(t.AssemblyQualifiedName);

            // Needs the designer's type discovery service, which only a sited control in design
            // mode provides.
            if (DesignMode && Site != null)
            {
                System.ComponentModel.Design.ITypeDiscoveryService typeService = (System.ComponentModel.Design.ITypeDiscoveryService)Site.GetService(typeof(System.ComponentModel.Design.ITypeDiscoveryService));
                System.Collections.ICollection types = typeService.GetTypes(typeof(object), true);
                fTableAdapters.Clear();
                foreach (object o in types)
                {
                    Type t = (Type)o;
                    if (!t.IsEnum && !t.IsInterface)
                    {
                        // Only types marked as data objects are considered.
                        object[] sa = t.GetCustomAttributes(typeof(System.ComponentModel.DataObjectAttribute), true);
                        if (sa.Length > 0 && ((System.ComponentModel.DataObjectAttribute)sa[0]).IsDataObject)
                        {
                            System.Reflection.MethodInfo[] mi = t.GetMethods();
                            foreach (System.Reflection.MethodInfo m in mi)
                            {
                                object[] ma = m.GetCustomAttributes(typeof(DataObjectMethodAttribute), true);
                                if (ma.Length > 0 && ((DataObjectMethodAttribute)ma[0]).MethodType == DataObjectMethodType.Fill)
                                {
                                    // The first parameter of the Fill method identifies the table
                                    // it fills, matched by assembly-qualified name.
                                    Type p = m.GetParameters()[0].ParameterType;
                                    if (names.Contains(p.AssemblyQualifiedName))
                                    {
                                        // The table is instantiated only to read its TableName;
                                        // the break keeps at most one Fill method per adapter
                                        // type.
                                        fTableAdapters.Add(
                                            new TableAdapterInfo(
                                                ((System.Data.DataTable)System.Activator.CreateInstance(p)).TableName,
                                                t.FullName,
                                                m.Name));
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Allows access to the <c>Table adapters</c> property at the design time.
        /// </summary>
        /// <seealso cref="SydeMex.CyriTia.Web.Design.TCubeEditor">Cube editor dialog form</seealso>
        [NotifyParentProperty(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Browsable(false),
        PersistenceMode(PersistenceMode.InnerProperty),
        EditorBrowsable(EditorBrowsableState.Never)]
        public List<TableAdapterInfo> TableAdapters
        {
            get
            {
                return fTableAdapters;
            }
        }


        #region AddDataTable
        /// <summary>
        /// Each overload hands the table to the dataset; the others also pass a command, a reader
        /// or an enumerable collection as the row source.
        /// </summary>
        public TDataTable AddDataTable(DataTable OriginalTable)
        {
            return fDataSet.AddDataTable(OriginalTable);
        }

        public TDataTable AddDataTable(DataTable OriginalTable, IDbCommand DbCommand)
        {
            return fDataSet.AddDataTable(OriginalTable, DbCommand);
        }

        public TDataTable AddDataTable(DataTable OriginalTable, IDataReader DataReader)
        {
            return fDataSet.AddDataTable(OriginalTable, DataReader);
        }

        public TDataTable AddDataTable(DataTable OriginalTable, System.Collections.IEnumerable Collection)
        {
            return fDataSet.AddDataTable(OriginalTable, Collection);
        }
        #endregion

        #region AddMeasure
        /// <summary>
        /// Creates a measure on a column of the fact table: the display name falls back to the
        /// column name, the column's table becomes the fact table if none is set, and a duplicate
        /// display name throws.
        /// </summary>
        private TCubeMeasure AddMeasure(TDataColumn column, string DisplayName)
        {
            String sDisplayName = !String.IsNullOrEmpty(DisplayName) ? DisplayName : column.ColumnName;
            if (fFactTable == null)
                fFactTable = column.Table;
            else
            {
                if (fFactTable != column.Table)
                    throw new OlapCubeException(String.Format(OLAPRes.rsecSeveralMeasureTables));
            }
            // Measure names must be unique by display name across the cube.
            if (Measures.FindByDisplayName(sDisplayName) != null)
                throw new OlapCubeException(String.Format(OLAPRes.rsecMeasureAlreadyExists, sDisplayName));

            TCubeMeasure Measure = new TCubeMeasure();
            Measure.Init(this);
            Measure.DisplayName = sDisplayName;
            Measure.FUniqueName = Info.GenerateMeasureUniqueName(sDisplayName);
            Measure.SourceField = column.ColumnName;
            Measure.SourceFieldType = column.DataType;
            Measure.FDataTable = column.fTable.TableName;
            Measures.Add(Measure);

            return Measure;
        }

        /// <summary>
        /// The field must exist in the table, otherwise an exception is thrown before anything
        /// changes.
        /// </summary>
        public TCubeMeasure AddMeasure(TDataTable SourceTable, string SourceField, string DisplayName)
        {
            TDataColumn column = SourceTable.Columns[SourceField];
            if (column == null)
                throw new OlapCubeException(String.Format(OLAPRes.rsecFieldNotFound, SourceTable.TableName, SourceField));

            return AddMeasure(column, DisplayName);
        }

        public TCubeMeasure AddMeasure(TDataTable SourceTable, string SourceField)
        {
            return AddMeasure(SourceTable, SourceField, "");
        }

        /// <summary>
        /// Adds the table to the dataset and then creates the measure on the returned internal
        /// table.
        /// </summary>
        public TCubeMeasure AddMeasure(DataTable OriginalTable, string SourceField, string DisplayName)
        {
            return AddMeasure(AddDataTable(OriginalTable), SourceField, DisplayName);
        }

        public TCubeMeasure AddMeasure(DataTable OriginalTable, string SourceField)
        {
            return AddMeasure(AddDataTable(OriginalTable), SourceField, "");
        }

        /// <summary>
        /// Creates new measure based on field in SourceTable.
        /// </summary>
        /// <param name="SourceTable">Table for new measure</param>
        /// <param name="DataType">Type of new measure</param>
        /// <param name="SourceColumnName">Column name in the table to create measure based on</param>
        /// <param name="DisplayName">Display name for new measure</param>
        /// <param name="SourceColumnFormat">Column format string</param>
        /// <returns></returns>
        public TCubeMeasure AddCalculatedMeasure(TDataTable SourceTable, Type DataType, string DisplayName, string SourceColumnName, string SourceColumnFormat)
        {
            if (String.IsNullOrEmpty(DisplayName))
                throw new OlapCubeException(String.Format(OLAPRes.rsecEmptyCalcColumnName));

            if (fFactTable == null)
                fFactTable = SourceTable;
            else
            {
                if (fFactTable != SourceTable)
                    throw new OlapCubeException(String.Format(OLAPRes.rsecSeveralMeasureTables));
            }
            if (Measures.FindByDisplayName(DisplayName) != null)
                throw new OlapCubeException(String.Format(OLAPRes.rsecMeasureAlreadyExists, DisplayName));

            // The calculated column is named after the measure and SourceField is set to the same
            // name, so ProcessMeasure later finds this column and does not add another.
            AddCalculatedColumn(SourceTable, DisplayName, DataType, SourceColumnName, SourceColumnFormat);

            TCubeMeasure Measure = new TCubeMeasure();
            Measure.Init(this);
            Measure.CalculatedByRows = true;
            Measure.DisplayName = DisplayName;
            Measure.FUniqueName = Info.GenerateMeasureUniqueName(DisplayName);
            Measure.SourceField = DisplayName;
            Measure.SourceFieldType = DataType;
            Measure.FDataTable = SourceTable.fTableName;
            frcMeasures.Add(Measure);

            return Measure;
        }

        /// <summary>
        /// Passes an empty format, which AddCalculatedColumn accepts, so a non-empty source column
        /// name is still recorded.
        /// </summary>
        public TCubeMeasure AddCalculatedMeasure(TDataTable SourceTable, Type DataType, string DisplayName, string SourceColumnName)
        {
            return AddCalculatedMeasure(SourceTable, DataType, DisplayName, SourceColumnName, "");
        }

        /// <summary>
        /// Passes a null format, so AddCalculatedColumn records no source column at all.
        /// </summary>
        public TCubeMeasure AddCalculatedMeasure(TDataTable SourceTable, Type DataType, string DisplayName)
        {
            return AddCalculatedMeasure(SourceTable, DataType, DisplayName, null, null);
        }

        /// <summary>
        /// Checks name and table before the table is added, so failing calls leave the dataset
        /// unchanged.
        /// </summary>
        public TCubeMeasure AddCalculatedMeasure(DataTable OriginalTable, Type DataType, string DisplayName, string SourceColumnName, string SourceColumnFormat)
        {
            if(String.IsNullOrEmpty(DisplayName))
                throw new OlapCubeException(String.Format(OLAPRes.rsecEmptyCalcColumnName));

            if(OriginalTable==null)
                throw new OlapCubeException(String.Format(OLAPRes.rsecNoMeasureTable, DisplayName));

            return AddCalculatedMeasure(AddDataTable(OriginalTable), DataType, DisplayName, SourceColumnName, SourceColumnFormat);
        }

        public TCubeMeasure AddCalculatedMeasure(DataTable OriginalTable, Type DataType, string DisplayName, string SourceColumnName)
        {
            return AddCalculatedMeasure(OriginalTable, DataType, DisplayName, SourceColumnName, "");
        }

        public TCubeMeasure AddCalculatedMeasure(DataTable OriginalTable, Type DataType, string DisplayName)
        {
            return AddCalculatedMeasure(OriginalTable, DataType, DisplayName, null, null);
        }
        #endregion

        #region AddColumn
        /// <summary>
        /// Creates new calculated column in specified table.
        /// </summary>
        /// <param name="DataTable">Table to add column to</param>
        /// <param name="ColumnName">Name of new column</param>
        /// <param name="ColumnType">Type of new column</param>
        /// <param name="SourceColumnName">Name of column in source table to create new column based on</param>
        /// <param name="SourceColumnFormat">Format string for the column</param>
        /// <returns>Created column</returns>
        public TDataColumn AddCalculatedColumn(TDataTable DataTable, string ColumnName, Type ColumnType, string SourceColumnName, string SourceColumnFormat)
        {
            // An existing column is returned unchanged only when it is calculated and of the same
            // type; any other column with that name throws. Source name and format are not updated
            // on reuse.
            TDataColumn dc = DataTable.Columns[ColumnName];
            if (dc != null)
                if(!dc.fCalculated || dc.DataType != ColumnType)
                    throw new OlapCubeException(String.Format(OLAPRes.rsecDupColumn, DataTable.TableName, ColumnName));

            if (dc == null)
            {
                dc = DataTable.fColumns.Add(ColumnName, ColumnType);
                dc.fCalculated = true;
                // A source binding is stored only when the name is non-empty and the format is not
                // null: a call with source OrderDate and format null adds an unbound column, while
                // format empty string binds it.
                if(!String.IsNullOrEmpty(SourceColumnName) && SourceColumnFormat != null)
                {
                    dc.fSourceColumnName = SourceColumnName;
                    dc.fSourceColumnFormat = SourceColumnFormat;
                }
            }

            return dc;
        }

        /// <summary>
        /// Creates new calculated column in specified table.
        /// </summary>
        /// <param name="DataTable">Table to add column to</param>
        /// <param name="ColumnName">Name of new column</param>
        /// <param name="ColumnType">Type of new column</param>
        /// <param name="SourceColumnName">Name of column in source table to create new column based on</param>
        /// <returns>Created column</returns>
        public TDataColumn AddCalculatedColumn(TDataTable DataTable, string ColumnName, Type ColumnType, string SourceColumnName)
        {
            return AddCalculatedColumn(DataTable, ColumnName, ColumnType, SourceColumnName, "");
        }

        /// <summary>
        /// Creates new calculated column in specified table.
        /// </summary>
        /// <param name="DataTable">Table to add column to</param>
        /// <param name="ColumnName">Name of new column</param>
        /// <param name="ColumnType">Type of new column</param>
        /// <returns>Created column</returns>
        public TDataColumn AddCalculatedColumn(TDataTable DataTable, string ColumnName, Type ColumnType)
        {
            return AddCalculatedColumn(DataTable, ColumnName, ColumnType, null, null);
        }


        /// <summary>
        /// Creates new calculated column in specified table.
        /// </summary>
        /// <param name="OriginalTable">Table to add column to</param>
        /// <param name="ColumnName">Name of new column</param>
        /// <param name="ColumnType">Type of new column</param>
        /// <param name="SourceColumnName">Name of column in source table to create new column based on</param>
        /// <param name="SourceColumnFormat">Format string for the column</param>
        /// <returns>Created column</returns>
        public TDataColumn AddCalculatedColumn(DataTable OriginalTable, string ColumnName, Type ColumnType, string SourceColumnName, string SourceColumnFormat)
        {
            return AddCalculatedColumn(AddDataTable(OriginalTable), ColumnName, ColumnType, SourceColumnName, SourceColumnFormat);
        }

        /// <summary>
        /// Creates new calculated column in specified table.
        /// </summary>
        /// <param name="OriginalTable">Table to add column to</param>
        /// <param name="ColumnName">Name of new column</param>
        /// <param name="ColumnType">Type of new column</param>
        /// <param name="SourceColumnName">Name of column in source table to create new column based on</param>
        /// <returns>Created column</returns>
        public TDataColumn AddCalculatedColumn(DataTable OriginalTable, string ColumnName, Type ColumnType, string SourceColumnName)
        {
            return AddCalculatedColumn(AddDataTable(OriginalTable), ColumnName, ColumnType, SourceColumnName, "");
        }

        /// <summary>
        /// Creates new calculated column in specified table.
        /// </summary>
        /// <param name="OriginalTable">Table to add column to</param>
        /// <param name="ColumnName">Name of new column</param>
        /// <param name="ColumnType">Type of new column</param>
        /// <returns>Created column</returns>
        public TDataColumn AddCalculatedColumn(DataTable OriginalTable, string ColumnName, Type ColumnType)
        {
            return AddCalculatedColumn(AddDataTable(OriginalTable), ColumnName, ColumnType, null, null);
        }
        #endregion

        #region AddDimension and AddHierarchy

        /// <summary>
        /// Find-or-create by display name, so repeated calls with the same name share one
        /// dimension.
        /// </summary>
        public TCubeDimension AddDimension(string DimensionName)
        {
            TCubeDimension dimension = frcDimensions.FindByDisplayName(DimensionName);
            if (dimension == null)
            {
                dimension = new TCubeDimension();
                dimension.Init(this);
                dimension.DisplayName = DimensionName;
                dimension.UniqueName = Common.RadarUtils.MakeUniqueName(DimensionName, null);
                frcDimensions.Add(dimension);
            }
            return dimension;
        }

        /// <summary>
        /// Creates an attribute hierarchy on a table column, or a parent-child hierarchy when a
        /// parent field is given; the dimension is created or found first, display names must be
        /// unique within it, and both fields must exist in the table.
        /// </summary>
        public TCubeHierarchy AddHierarchy(string DimensionName, TDataTable SourceTable, string SourceField, string ParentField, string DisplayName)
        {
            TCubeDimension dimension = AddDimension(DimensionName);
            String sDisplayName = String.IsNullOrEmpty(DisplayName) ? SourceField : DisplayName;
            if (dimension.Hierarchies.FindByDisplayName(sDisplayName) != null)
                throw new OlapCubeException(String.Format(OLAPRes.rsecHierarchyAlreadyExists, DimensionName, sDisplayName));

            // The ID field is not set here; for tables other than the fact table
            // CheckHierarchyTables fills it from the relation path.
            TDataColumn ident = SourceTable.fColumns[SourceField];
            if (ident == null)
                throw new OlapCubeException(String.Format(OLAPRes.rsecFieldNotFound, SourceTable.TableName, SourceField));

            TDataColumn parent = null;
            if (!String.IsNullOrEmpty(ParentField))
            {
                parent = SourceTable.fColumns[ParentField];
                if (parent == null)
                    throw new OlapCubeException(String.Format(OLAPRes.rsecFieldNotFound, SourceTable.TableName, ParentField));
            }

            TCubeHierarchy hierarchy = new TCubeHierarchy();
            hierarchy.Init(dimension);
            hierarchy.FDisplayName = sDisplayName;
            hierarchy.UniqueName = Common.RadarUtils.MakeUniqueName(hierarchy.FDisplayName, dimension.UniqueName);
            hierarchy.FDataTable = SourceTable.TableName;
            hierarchy.FDisplayField = SourceField;
            hierarchy.FDisplayFieldType = ident.fDataType;
            hierarchy.FOrigin = THierarchyOrigin.hoAttribute;

            // Any non-empty parent field makes the hierarchy parent-child, with the parent
            // column's type kept for the ID type check in InitCubeLevel.
            if (!String.IsNullOrEmpty(ParentField))
            {
                hierarchy.FOrigin = THierarchyOrigin.hoParentChild;
                hierarchy.FParentField = ParentField;
                hierarchy.FParentFieldType = parent.DataType;
            }

            dimension.Hierarchies.Add(hierarchy);

            return hierarchy;
        }

        /// <summary>
        /// Rejects a null table before AddDataTable is called.
        /// </summary>
        public TCubeHierarchy AddHierarchy(string DimensionName, DataTable OriginalTable, string SourceField, string ParentField, string DisplayName)
        {
            String sDisplayName=String.IsNullOrEmpty(DisplayName) ? SourceField : DisplayName;
            if (OriginalTable == null)
                throw new OlapCubeException(String.Format(OLAPRes.rsecNoHierarchyTable, sDisplayName));

            return AddHierarchy(DimensionName, AddDataTable(OriginalTable), SourceField, ParentField, DisplayName);
        }

        /// <summary>
        /// Creates simple hierarchy based on data from SourceTable and appends it to specified dimension
        /// </summary>
        /// <param name="DimensionName">new or existing dimension to add hierarchy to</param>
        /// <param name="OriginalTable">.NET Data Table, data table will be added to cube dataset if differs</param>
        /// <param name="DataType">type of hierarchy</param>
        /// <param name="DisplayName">display name that will be used in cube, SourceColumnName used if null or empty string</param>
        /// <param name="SourceColumnName">column to hierarchy values from source DataTable coresponding to the key, DisplayName used if null or empty string</param>
        /// <param name="SourceColumnFormat">default string format for the field</param>
        /// <returns>created and added to the cube dimension hierarchy</returns>
        /// <remarks>
        /// This method shorts your code in several points:
        ///  * Data table can be added to cube dataset on the fly (works like AddDataTable)
        ///  * Key column from the table copied if SourceColumnName is null or empty string
        ///  * Hierarchy dimension created if it is not exists
        /// </remarks>
        public TCubeHierarchy AddCalculatedHierarchy(string DimensionName, DataTable OriginalTable, Type DataType, string DisplayName, string SourceColumnName, string SourceColumnFormat)
        {
            // Rejects a null table before it is added to the dataset.
            if (OriginalTable == null)
                throw new OlapCubeException(String.Format(OLAPRes.rsecNoHierarchyTable, DisplayName));

            return AddCalculatedHierarchy(DimensionName, AddDataTable(OriginalTable), DataType, DisplayName, SourceColumnName, SourceColumnFormat);
        }

        public TCubeHierarchy AddCalculatedHierarchy(string DimensionName, DataTable OriginalTable, Type DataType, string DisplayName, string SourceColumnName)
        {
            return AddCalculatedHierarchy(DimensionName, OriginalTable, DataType, DisplayName, SourceColumnName, "");
        }

        public TCubeHierarchy AddCalculatedHierarchy(string DimensionName, DataTable OriginalTable, Type DataType, string DisplayName)
        {
            return AddCalculatedHierarchy(DimensionName, OriginalTable, DataType, DisplayName, null, null);
        }

        /// <summary>
        /// Creates a calculated hierarchy whose values come from a calculated column named after
        /// the hierarchy; an empty name or a duplicate in the dimension throws before the column is
        /// created.
        /// </summary>
        public TCubeHierarchy AddCalculatedHierarchy(string DimensionName, TDataTable SourceTable, Type DataType, string DisplayName, string SourceColumnName, string SourceColumnFormat)
        {
            if (String.IsNullOrEmpty(DisplayName))
                throw new OlapCubeException(String.Format(OLAPRes.rsecEmptyCalcColumnName));

            TCubeDimension dimension = AddDimension(DimensionName);
            if(dimension.Hierarchies.FindByDisplayName(DisplayName)!=null)
                throw new OlapCubeException(String.Format(OLAPRes.rsecHierarchyAlreadyExists, DimensionName, DisplayName));

            // A matching calculated column already in the table is reused.
            AddCalculatedColumn(SourceTable, DisplayName, DataType, SourceColumnName, SourceColumnFormat);

            TCubeHierarchy hierarchy = new TCubeHierarchy();
            hierarchy.Init(dimension);
            hierarchy.FCalculatedByRows = true;
            hierarchy.FDisplayName = DisplayName;
            hierarchy.UniqueName = Common.RadarUtils.MakeUniqueName(hierarchy.FDisplayName, dimension.UniqueName);
            hierarchy.FDataTable = SourceTable.TableName;
            // Display field and display name are the same, which is the column InitCubeLevel and
            // ProcessHierarchy look up for calculated hierarchies.
            hierarchy.FDisplayField = DisplayName;
            hierarchy.FDisplayFieldType = DataType;
            hierarchy.FOrigin = THierarchyOrigin.hoAttribute;
            dimension.Hierarchies.Add(hierarchy);

            return hierarchy;
        }

        /// <summary>
        /// Creates simple hierarchy based on data from SourceTable and appends it to specified dimension
        /// </summary>
        /// <param name="DimensionName">new or existing dimension to add hierarchy to</param>
        /// <param name="SourceTable">table for new hierarchy</param>
        /// <param name="DataType">type of hierarchy</param>
        /// <param name="DisplayName">display name that will be used in cube</param>
        /// <param name="SourceColumnName">column to hierarchy values from source DataTable coresponding to the key</param>
        /// <returns>created and added to the cube dimension hierarchy</returns>
        public TCubeHierarchy AddCalculatedHierarchy(string DimensionName, TDataTable SourceTable, Type DataType, string DisplayName, string SourceColumnName)
        {
            return AddCalculatedHierarchy(DimensionName, SourceTable, DataType, DisplayName, SourceColumnName, "");
        }

        /// <summary>
        /// Creates simple hierarchy based on data from SourceTable and appends it to specified dimension
        /// </summary>
        /// <param name="DimensionName">new or existing dimension to add hierarchy to</param>
        /// <param name="SourceTable">table for new hierarchy</param>
        /// <param name="DataType">type of hierarchy</param>
        /// <param name="DisplayName">display name that will be used in cube</param>
        /// <returns>created and added to the cube dimension hierarchy</returns>
        public TCubeHierarchy AddCalculatedHierarchy(string DimensionName, TDataTable SourceTable, Type DataType, string DisplayName)
        {
            return AddCalculatedHierarchy(DimensionName, SourceTable, DataType, DisplayName, null, null);
        }
        #endregion

        /// <summary>
        /// Creates a BI hierarchy on a calculated string column tagged with the BI type;
        /// ProcessHierarchy later finds that column under the display name and keeps it.
        /// </summary>
        public TCubeHierarchy AddBIHierarchy(string DimensionName, TDataTable SourceTable, string DisplayName, string SourceColumnName, TBIMembersType BIType)
        {
            if (String.IsNullOrEmpty(DisplayName))
                throw new OlapCubeException(String.Format(OLAPRes.rsecEmptyCalcColumnName));

            TCubeDimension dimension = AddDimension(DimensionName);
            if (dimension.Hierarchies.FindByDisplayName(DisplayName) != null)
                throw new OlapCubeException(String.Format(OLAPRes.rsecHierarchyAlreadyExists, DimensionName, DisplayName));

            // The format is an empty string, so the source column name is recorded when given.
            TDataColumn DataColumn = AddCalculatedColumn(SourceTable, DisplayName, typeof(string), SourceColumnName, "");
            DataColumn.fBIType = BIType;

            TCubeHierarchy hierarchy = new TCubeHierarchy();
            hierarchy.Init(dimension);
            hierarchy.FCalculatedByRows = true;
            hierarchy.FDisplayName = DisplayName;
            hierarchy.UniqueName = Common.RadarUtils.MakeUniqueName(hierarchy.FDisplayName, dimension.UniqueName);
            hierarchy.FDataTable = SourceTable.TableName;
            hierarchy.FDisplayField = DisplayName;
            hierarchy.FDisplayFieldType = typeof(string);
            hierarchy.FOrigin = THierarchyOrigin.hoAttribute;
            hierarchy.BIMembersType = BIType;
            dimension.Hierarchies.Add(hierarchy);

            return hierarchy;
        }


        /// <summary>
        /// Adds the table to the dataset before delegating.
        /// </summary>
        public TCubeHierarchy AddBIHierarchy(string DimensionName, DataTable OriginalTable, string DisplayName, string SourceColumnName, TBIMembersType BIType)
        {
            return AddBIHierarchy(DimensionName, AddDataTable(OriginalTable), DisplayName, SourceColumnName, BIType);
        }

        /// <summary>
        /// Adds a hierarchy as the next level of a named composite hierarchy in a dimension,
        /// creating the dimension and composite when missing. Calls made in order Year then Month
        /// give Year level index 0 and Month index 1; each call appends, even when the hierarchy is
        /// already a child.
        /// </summary>
        public TCubeHierarchy MakeUpCompositeHierarchy(string DimensionName, string CompositeHierarchyName, TCubeHierarchy Level)
        {
            if (Level == null)
                return null;

            TCubeDimension dimension = AddDimension(DimensionName);

            TCubeHierarchy targetHierarchy;
            // A hierarchy from another dimension is cloned with a new GUID unique name and added
            // to this dimension, so the original stays where it was.
            if (dimension == Level.Dimension)
                // Reusing incoming level if it is in the same dimension
                targetHierarchy = Level;
            else
            {
                // Cloning incoming level in new or other dimension
                targetHierarchy = Level.Clone();
                targetHierarchy.FUniqueName = Guid.NewGuid().ToString();
                dimension.Hierarchies.Add(targetHierarchy);
            }

            // The composite is looked up by name so repeated calls extend the same one.
            TCubeHierarchy composite = dimension.Hierarchies.FindComposite(CompositeHierarchyName);

            if (composite == null)
            {
                composite = new TCubeHierarchy();
                composite.Init(dimension);
                composite.FDisplayName = CompositeHierarchyName;
                composite.UniqueName = Common.RadarUtils.MakeUniqueName(composite.FDisplayName, dimension.UniqueName);

                composite.FOrigin = THierarchyOrigin.hoUserDefined;
                dimension.Hierarchies.Add(composite);
            }

            // The child is also in the dimension's hierarchy list, so DefineHierarchyMeasureTables
            // processes it as an ordinary hierarchy.
            composite.FChildrenList.Add(targetHierarchy);

            return composite;
        }

        /// <summary>
        /// A name not found among non-composite hierarchies yields null from FindNonComposite and a
        /// null result, but the dimension is still created.
        /// </summary>
        public TCubeHierarchy MakeUpCompositeHierarchy(string DimensionName, string CompositeHierarchyName, string LevelName)
        {
            TCubeDimension dimension = AddDimension(DimensionName);

            TCubeHierarchy targetHierarchy = dimension.Hierarchies.FindNonComposite(LevelName);

            return MakeUpCompositeHierarchy(DimensionName, CompositeHierarchyName, targetHierarchy);
        }

        /// <summary>
        /// Adds each hierarchy in list order and returns the composite from the last call; an empty
        /// list returns null.
        /// </summary>
        public TCubeHierarchy MakeUpCompositeHierarchy(string DimensionName, string CompositeHierarchyName, IList<TCubeHierarchy> Levels)
        {
            TCubeHierarchy res = null;
            foreach (TCubeHierarchy targetHierarchy in Levels)
                res = MakeUpCompositeHierarchy(DimensionName, CompositeHierarchyName, targetHierarchy);

            return res;
        }

        /// <summary>
        /// Looks each name up in the target dimension before adding it, in list order.
        /// </summary>
        public TCubeHierarchy MakeUpCompositeHierarchy(string DimensionName, string CompositeHierarchyName, IList<string> Levels)
        {
            TCubeDimension dimension = AddDimension(DimensionName);
            TCubeHierarchy res = null;
            foreach (string LevelName in Levels)
            {
                TCubeHierarchy targetHierarchy = dimension.Hierarchies.FindNonComposite(LevelName);
                res = MakeUpCompositeHierarchy(DimensionName, CompositeHierarchyName, targetHierarchy);
            }

            return res;
        }

        /// <summary>
        /// Writes the cube as tagged sections: dataset and fact table name unless data is being
        /// skipped, then measures, dimensions, one level-name tag per FLevelsList entry in order
        /// (empty text for a null entry), then the internal fact table and an end tag.
        /// </summary>
        internal override void _DoWriteStream(BinaryWriter writer, Object options)
        {
            TStreamUtils.WriteTag(writer, Tags.tgOLAPCube);

            // Skipping data omits the dataset and fact table name, leaving only structure and the
            // internal fact table.
            if(noDataSteamed == 0)
            {
                TStreamUtils.WriteStreamedObject(writer, fDataSet, Tags.tgDataSet, true);

                TStreamUtils.WriteTag(writer, Tags.tgOLAPCube_FactTableName);
                TStreamUtils.WriteString(writer, fFactTable.fTableName);
            }

            TStreamUtils.WriteStreamedObject(writer, Measures, Tags.tgOLAPCube_Measures);
            TStreamUtils.WriteStreamedObject(writer, Dimensions, Tags.tgOLAPCube_Dimensions);

            // The reader rebuilds FLevelsList from these tags in the same order, so level indexes
            // in stored records keep their meaning.
            for (int i = 0; i < FLevelsList.Count; i++)
            {
                TCubeLevel level = FLevelsList[i];
                TStreamUtils.WriteTag(writer, Tags.tgOLAPCube_LevelName);
                if (level == null)
                    TStreamUtils.WriteString(writer, "");
                else
                    TStreamUtils.WriteString(writer, level.UniqueName);
            }

            // The internal fact table must come after the level tags. The reader sizes a new
            // TInternalFactTable from FLevelsList.Count and frcMeasures.Count at the moment this tag
            // arrives.
            TStreamUtils.WriteStreamedObject(writer, fInternalFactTable, Tags.tgOLAPCube_InternalFactTable);

            TStreamUtils.WriteTag(writer, Tags.tgOLAPCube_EOT);
        }

        /// <summary>
        /// Reads the tagged sections written by _DoWriteStream after clearing dimensions, measures
        /// and the level list. Unknown tags are skipped, and the end tag raises AfterReadDatabase
        /// when a handler is attached. When the stream has no data section, fDataSet and fFactTable
        /// keep their current contents.
        /// </summary>
        internal override void _DoReadStream(BinaryReader reader, Object options)
        {
            TStreamUtils.CheckTag(reader, Tags.tgOLAPCube);

            frcDimensions.Clear();
            frcMeasures.Clear();
            FLevelsList.Clear();

            bool break_ = false;
            while (!break_)
            {
                // Tags are handled in whatever order they arrive; the writer's order matters
                // because later sections use earlier ones.
                Tags tg = TStreamUtils.ReadTag(reader);
                switch (tg)
                {
                    case Tags.tgDataSet:
                        TStreamUtils.ReadStreamedObject(reader, fDataSet, true);
                        break;

                    case Tags.tgOLAPCube_FactTableName:
                        String sFactTable = TStreamUtils.ReadString(reader);
                        // The dataset section must already have been read for this name to
                        // resolve.
                        fFactTable = fDataSet.fTables[sFactTable];
                        break;

                    case Tags.tgOLAPCube_Measures:
                        TStreamUtils.ReadStreamedObject(reader, frcMeasures);
                        break;

                    case Tags.tgOLAPCube_Dimensions:
                        TStreamUtils.ReadStreamedObject(reader, frcDimensions);
                        break;

                    case Tags.tgOLAPCube_LevelName:
                        String sLevelUniqueName = TStreamUtils.ReadString(reader);
                        // A level not found gives a null entry, which keeps the positions of the
                        // following levels.
                        FLevelsList.Add(frcDimensions.FindLevel(sLevelUniqueName));
                        break;

                    case Tags.tgOLAPCube_InternalFactTable:
                        // Sized from the level and measure counts read so far, which is why the
                        // writer places this section after the level tags.
                        if(fInternalFactTable == null)
                            fInternalFactTable = new TInternalFactTable(this, FLevelsList.Count,frcMeasures.Count);
                        else
                            fInternalFactTable.Clear();

                        TStreamUtils.ReadStreamedObject(reader, fInternalFactTable);
                        break;

                    case Tags.tgOLAPCube_EOT:
                        if (AfterReadDatabaseAssigned())
                        {
                            TAfterReadDatabaseArgs args = new TAfterReadDatabaseArgs();
                            args.fDataSet = fDataSet;
                            FireAfterReadDatabase(args);

                            args=null;
                        }

                        break_ = true;
                        break;

                    // Skipping the value lets streams with extra sections still load.
                    default:
                        TStreamUtils.SkipValue(reader);
                        break;
                }
            }
        }

        /// <summary>
        /// The common stream body is a start tag, the cube itself, the caller's user data and an
        /// end tag, the layout ReadCommonStream expects.
        /// </summary>
        private void WriteCommonPart(BinaryWriter writer, byte[] UserData)
        {
            TStreamUtils.WriteTag(writer, Tags.tgCommonStream);
            TStreamUtils.WriteStreamedObject(writer, this, Tags.tgCommonStream_OLAPCube);
            TStreamUtils.WriteBinary(writer, UserData, Tags.tgCommonStream_UserData);
            TStreamUtils.WriteTag(writer, Tags.tgCommonStream_EOT);
        }

        /// <summary>
        /// Writes an uncompressed stream: a header, an 8-byte length placeholder, the body, then
        /// the real length patched back into the placeholder. The cube must be active and the
        /// stream seekable.
        /// </summary>
        private void WriteCommonStream(BinaryWriter writer, byte[] UserData)
        {
            if (writer == null)
                return;

            if (!Active)
                throw new OlapCubeException(OLAPRes.rsecCantSaveInactiveCube);

            TStreamUtils.WriteURCFHeader(writer, GetProductID(), TCyriTia.VersionNumber, (byte)TStreamCompressionMethod.scmCustom);

            // p0 marks where the placeholder goes so the length can be written there afterwards.
            long p0 = writer.BaseStream.Position;
            long size = 0;
            writer.Write(size);

            this.WriteCommonPart(writer, UserData);

            long p = writer.BaseStream.Position;
            writer.BaseStream.Seek(p0, SeekOrigin.Begin);

            // The length excludes the 8-byte field itself: for p0 at 100 and an end at 1108, size
            // is 1000.
            size = p - p0 - 8;
            writer.Write(size);
            writer.BaseStream.Seek(p, SeekOrigin.Begin);
        }

        /// <summary>
        /// Writes a deflated stream: the body is written into memory, compressed into a second
        /// buffer, and stored as unpacked length, packed length and packed bytes, with the same
        /// patched 8-byte length in front.
        /// </summary>
        private void WriteCommonStreamCompr1(BinaryWriter writer, byte[] UserData)
        {
            if (writer == null)
                return;

            if (!Active)
                throw new OlapCubeException(OLAPRes.rsecCantSaveInactiveCube);

            TStreamUtils.WriteURCFHeader(writer, GetProductID(), TCyriTia.VersionNumber, (byte)TStreamCompressionMethod.scmBuiltIn);

            long p0 = writer.BaseStream.Position;
            long size = 0;
            writer.Write(size);

            // Writing to memory first gives the unpacked length that the reader needs to size its
            // buffer.
            MemoryStream s1 = new MemoryStream();
            BinaryWriter w1 = new BinaryWriter(s1);

            this.WriteCommonPart(w1, UserData);

            // Convert.ToInt32 throws OverflowException for bodies longer than Int32.MaxValue
            // bytes.
            int iSize = Convert.ToInt32(s1.Length);
            byte[] data = s1.ToArray();
            w1.Close();
            s1.Close();
            s1 = null;

            MemoryStream s2 = new MemoryStream();
            // The stream is opened with leaveOpen true, so s2 can still be read after the
            // compressor is closed, which flushes the final compressed block.
            DeflateStream w2 = new DeflateStream(s2, CompressionMode.Compress, true);
            w2.Write(data, 0, data.Length);
            w2.Flush();
            w2.Close();

            // For a body of 50,000 bytes deflated to 12,000, this writes 50000, 12000 and the
            // packed bytes, and the patched size becomes 12,008.
            writer.Write(iSize);
            iSize = Convert.ToInt32(s2.Length);
            writer.Write(iSize);
            s2.WriteTo(writer.BaseStream);
            s2.Close();
            s2 = null;

            long p = writer.BaseStream.Position;
            writer.BaseStream.Seek(p0, SeekOrigin.Begin);

            size = p - p0 - 8;
            writer.Write(size);
            writer.BaseStream.Seek(p, SeekOrigin.Begin);
        }

        /// <summary>
        /// Reads a saved stream: checks the header, accepts only the three listed product IDs and
        /// supported versions, then reads the body directly for method 0 or by inflating it for
        /// method 1. Any other method reads no body and leaves UserData null.
        /// </summary>
        private void ReadURCF(BinaryReader RD, out byte[] UserData)
        {
            TCommonStreamProperties Properties = TStreamUtils.GetCommonStreamProperties(RD);

            if (!Properties.Correct)
                throw new OlapCubeException(RadarUtils.GetResStr("rsInvalidStreamFormat"));

            // Streams from the web, WinForms and WPF desktop products are all accepted.
            if (Properties.ProductID != RadarUtils.rsWinFormsDesktop && Properties.ProductID != RadarUtils.rsAspNetDesktop && Properties.ProductID != RadarUtils.rsWpfDesktop)
                throw new OlapCubeException(RadarUtils.GetResStr("rsCantReadAnotherProductStream"));

            if (!StreamVersionSupported(Properties.Version))
                throw new OlapCubeException(RadarUtils.GetResStr("rsecStreamVersionError", Properties.Version));

            UserData = null;
            if (Properties.CompressionMethod == 0)
                this.ReadCommonStream(RD, out UserData);
            else
                if (Properties.CompressionMethod == 1)
                {
                    // Packed bytes are read into memory and inflated into a buffer of the unpacked
                    // size plus 4096 bytes before the body is parsed from it.
                    int iUnpackedSize = RD.ReadInt32();
                    int iPackedSize = RD.ReadInt32();
                    byte[] b1 = new byte[iPackedSize];
                    RD.Read(b1, 0, iPackedSize);
                    MemoryStream s1 = new MemoryStream(b1);
                    s1.Position = 0;
                    DeflateStream w1 = new DeflateStream(s1, CompressionMode.Decompress);
                    byte[] b2 = new byte[iUnpackedSize + 4096];
                    TStreamUtils.ReadAllBytesFromStream(w1, b2);
                    MemoryStream s2 = new MemoryStream(b2);
                    s2.Position = 0;
                    BinaryReader R1 = new BinaryReader(s2);
                    this.ReadCommonStream(R1, out UserData);
                }
        }

        /// <summary>
        /// In design mode only the base state changes; fActive is left as it was.
        /// </summary>
        internal override void InternalSetActive(bool value)
        {
            base.InternalSetActive(value);
            if (!DesignMode)
                fActive = value;
        }

        /// <summary>
        /// Reads the common stream body into this cube. When the cube is active each connected
        /// grid's layout is saved as XML before the cube is replaced and restored after the end
        /// tag; streams are closed in the finally block even when reading fails.
        /// </summary>
        private void ReadCommonStream(BinaryReader reader, out byte[] UserData)
        {
            TStreamUtils.CheckTag(reader, Tags.tgCommonStream);

            bool cubeDataRead = false;
            UserData = null;

            List<Stream> list_streams = new List<Stream>();
            try
            {
                bool break_ = false;
                while (!break_)
                {
                    Tags tg = TStreamUtils.ReadTag(reader);
                    switch (tg)
                    {
                        // Layouts are captured only when the cube section is present and the cube
                        // is active.
                        case Tags.tgCommonStream_OLAPCube:
                            cubeDataRead = true;
                            // List positions match FEngineList positions, which the restore loop
                            // relies on.
                            if (this.Active)
                            {
                                for (int i = 0; i < this.FEngineList.Count; i++)
                                {
                                    TCustomOLAPGrid g = this.FEngineList[i].Grid;
                                    MemoryStream s0 = new MemoryStream();
                                    g.Serializer.WriteXML(s0);
                                    s0.Position = 0;
                                    list_streams.Add(s0);
                                }
                            }

                            // Replaces the cube's structure and, unless data was skipped, its
                            // data.
                            TStreamUtils.ReadStreamedObject(reader, this);

                            break;

                        case Tags.tgCommonStream_UserData:
                            UserData = TStreamUtils.ReadBinary(reader);
                            break;

                        case Tags.tgCommonStream_EOT:
                            break_ = true;

                            // Nothing is reactivated or restored when the stream had no cube
                            // section.
                            if (cubeDataRead)
                            {
                                if (this.Active)
                                {
                                    // A stream saved without data carries structure only, so the
                                    // data is read again from the bound source.
                                    if (this.noDataSteamed > 0)
                                        this.RereadOLAPCubeData();

                                    // Each grid reconnects to the new cube before its layout is
                                    // read back, paired by index with the saved streams.
                                    for (int i = 0; i < list_streams.Count; i++)
                                    {
                                        TCustomOLAPGrid g = this.FEngineList[i].Grid;
                                        g.DoReconnect();
                                        g.Serializer.ReadXML(list_streams[i]);
                                    }
                                }
                                else
                                {
                                    // An inactive cube is marked open after loading and dependants
                                    // are notified.
                                    this.MapChanged();
                                    this.fActive = true;
                                    if (!DesignMode)
                                        base.Active = true;

                                    // For a stream without data the cube is then deactivated,
                                    // which at run time clears the loaded data.
                                    if (this.noDataSteamed > 0)
                                        this.Active = false;
                                }
                            }

                            break;

                        default:
                            TStreamUtils.SkipValue(reader);
                            break;
                    }
                }
            }
            finally
            {
                // Closing here covers early exits through exceptions as well as the normal end.
                for (int i = 0; i < list_streams.Count; i++)
                {
                    list_streams[i].Close();
                    list_streams[i] = null;
                }
            }
        }

        private void SaveUncompressed(BinaryWriter writer, byte[] data)
        {
			WriteCommonStream(writer, data);
        }

        private void SaveCompressed(BinaryWriter writer, byte[] data)
        {
			WriteCommonStreamCompr1(writer, data);
        }

        private void Load(BinaryReader reader, out byte[] data)
        {
            ReadURCF(reader, out data);
        }

        /// <summary>
        /// A null stream is ignored; otherwise the stream must be writable and seekable because the
        /// length is patched afterwards. The writer is never closed, so the caller's stream stays
        /// open.
        /// </summary>
        public void SaveUncompressed(Stream stream, byte[] UserData)
        {
            if (stream == null)
                return;

            if (!stream.CanWrite || !stream.CanSeek)
                throw new OlapCubeException(OLAPRes.rsCantWriteToStream);

            BinaryWriter writer = new BinaryWriter(stream);
            try
            {
                this.SaveUncompressed(writer, UserData);
            }
            finally
            {
                writer = null;
            }
        }

        /// <summary>
        /// Skip-data overloads raise noDataSteamed around the call and lower it in finally, so an
        /// exception restores the counter.
        /// </summary>
        internal void SaveUncompressed(Stream stream, byte[] UserData, bool skipData)
        {
            if (skipData) noDataSteamed++;
            try
            {
                SaveUncompressed(stream, UserData);
            }
            finally
            {
                if (skipData) noDataSteamed--;
            }
        }

        /// <summary>
        /// FileMode.Create overwrites any existing file; read-write access is needed for the seek
        /// that patches the length.
        /// </summary>
        public void SaveUncompressed(String FileName, byte[] UserData)
        {
            FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
            try
            {
                this.SaveUncompressed(fs, UserData);
            }
            finally
            {
                fs.Close();
                fs = null;
            }
        }

        internal void SaveUncompressed(String FileName, bool skipData)
        {
            if (skipData) noDataSteamed++;
            try
            {
                SaveUncompressed(FileName);
            }
            finally
            {
                if (skipData) noDataSteamed--;
            }
        }

        public void SaveUncompressed(Stream stream)
        {
            SaveUncompressed(stream, null);
        }

        public void SaveUncompressed(String FileName)
        {
            SaveUncompressed(FileName, null);
        }

        public void SaveCompressed(Stream stream, byte[] UserData)
        {
            if (stream == null)
                return;

            if (!stream.CanWrite || !stream.CanSeek)
                throw new OlapCubeException(OLAPRes.rsCantWriteToStream);

            BinaryWriter writer = new BinaryWriter(stream);
            try
            {
                this.SaveCompressed(writer, UserData);
            }
            finally
            {
                writer = null;
            }
        }

        internal void SaveCompressed(Stream stream, byte[] UserData, bool skipData)
        {
            if (skipData) noDataSteamed++;
            try
            {
                SaveCompressed(stream, UserData);
            }
            finally
            {
                if (skipData) noDataSteamed--;
            }
        }

        public void SaveCompressed(Stream stream)
        {
            SaveCompressed(stream, null);
        }

        public void SaveCompressed(String FileName, byte[] UserData)
        {
            FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
            try
            {
                this.SaveCompressed(fs, UserData);
            }
            finally
            {
                fs.Close();
                fs = null;
            }
        }

        public void SaveCompressed(String FileName)
        {
            SaveCompressed(FileName, null);
        }

        internal void SaveCompressed(String FileName, bool skipData)
        {
            if (skipData) noDataSteamed++;
            try
            {
                SaveCompressed(FileName);
            }
            finally
            {
                if (skipData) noDataSteamed--;
            }
        }

        /// <summary>
        /// The reader is not closed, so the caller's stream stays open; UserData is whatever the
        /// stream stored, or null.
        /// </summary>
        public void Load(Stream stream, out byte[] UserData)
        {
            BinaryReader reader = new BinaryReader(stream);
            this.Load(reader, out UserData);
            reader = null;
        }

        /// <summary>
        /// Same counter pattern as the save overloads.
        /// </summary>
        internal void Load(Stream stream, out byte[] UserData, bool skipData)
        {
            if (skipData) noDataSteamed++;
            try
            {
                Load(stream, out UserData);
            }
            finally
            {
                if (skipData) noDataSteamed--;
            }
        }

        public void Load(Stream stream)
        {
            byte[] data;
            this.Load(stream, out data);
            data = null;
        }

        internal void Load(Stream stream, bool skipData)
        {
            if (skipData) noDataSteamed++;
            try
            {
                Load(stream);
            }
            finally
            {
                if (skipData) noDataSteamed--;
            }
        }

        /// <summary>
        /// Opens the file for reading with shared read access and closes it even when loading
        /// fails.
        /// </summary>
        public void Load(String FileName, out byte[] UserData)
        {
            FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
            try
            {
                this.Load(fs, out UserData);
            }
            finally
            {
                fs.Close();
                fs = null;
            }
        }

        public void Load(String FileName)
        {
            byte[] data;
            this.Load(FileName, out data);
            data = null;
        }

        internal void Load(String FileName, bool skipData)
        {
            if (skipData) noDataSteamed++;
            try
            {
                Load(FileName);
            }
            finally
            {
                if (skipData) noDataSteamed--;
            }
        }

        /// <summary>
        /// Drill-through is delegated to the engine of the first measure's grid; an empty measure
        /// list does nothing.
        /// </summary>
        void IArrayDrilltrough.Drillthrough(IList<ICubeAddress> addresses, IList<TMeasure> measures, DataTable dataTable, int RowsToFetch, ICollection<string> columns, TDrillThroughMethod DrillThroughMethod)
        {
            if (measures.Count == 0)
                return;

            measures[0].Grid.Engine.Drillthrough(addresses, measures, dataTable, RowsToFetch, columns, DrillThroughMethod);
        }

        /// <summary>
        /// Public forward to the internal skipData overload; p is the skipData flag.
        /// </summary>
        public void Load(MemoryStream ms, Boolean p)
        {
            Load((Stream) ms, p);
        }

        /// <summary>
        /// Public forward to the internal skipData overload; p is the user data and p_3 the
        /// skipData flag.
        /// </summary>
        public void SaveCompressed(MemoryStream ms, byte[] p, Boolean p_3)
        {
            SaveCompressed((Stream) ms, p, p_3);
        }

        internal override string WorkingDirectory
        {
            get
            {
                return base.WorkingDirectory;
            }
        }

        private Object _DataController;
        public Object DataController
        {
            get
            {
                return this._DataController;
            }
            set
            {
                this._DataController = value;
            }
        }

        /// <summary>
        /// Releases the base first, then the license once.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            if (this.license != null)
            {
                this.license.Dispose();
                this.license = null;
            }
        }

        /// <summary>
        /// Gives markup-declared measures, dimensions and hierarchies their back-references before
        /// base initialization, then at run time hooks the page's PreLoad so cached and session
        /// state is restored before Load.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            foreach (TCubeMeasure m in this.Measures)
                m.Init(this);

            foreach (TCubeDimension d in this.Dimensions)
            {
                d.Init(this);
                foreach (TCubeHierarchy h in d.Hierarchies)
                    h.Init(d);
            }
            base.OnInit(e);
            // DoPreLoad runs from PreLoad; OnLoad calls it itself only if that has not completed.
            if (this.Page != null && !this.DesignMode)
                Page.PreLoad += new EventHandler(this.OnLoadEvent);
        }

        private bool _preloadCompleted = false;
        /// <summary>
        /// Restores state from cache or session, ends the initialization phase and performs any
        /// deferred activation, clearing first on a first request as the Active setter does.
        /// Exceptions are not thrown but stored on the first grid and in fCallbackException.
        /// </summary>
        internal override void DoPreLoad()
        {
            try
            {
                this.RestoreCube();
                this.RestorePermanentData();
                this._IsInit = false;
                // Only an Active request made during initialization triggers binding here.
                if (this._needActivate)
                {
                    if (Page != null && Active && !Page.IsPostBack)
                    {
                        Clear(true);
                        fActive = false;
                        base.Active = false;
                    }
                    DataBind();
                }
            }
            catch (Exception E)
            {
                // The exception is reported through the first grid when one exists, and stored on
                // the cube in any case.
                if (FEngineList.Count > 0)
                    ((TOLAPGridGeneric)FEngineList[0].FGrid).callbackException = E;
                fCallbackException = E;
            }
        }

        private bool ignoreDataBind = false;
        /// <summary>
        /// Turns the bound data into cube tables and opens the cube. It is skipped in design mode
        /// and while OnPreRender runs. A data reader, a DataView and an ITypedList are tried in
        /// that order and the first match wins; other data adds no table and the cube opens from
        /// whatever source is already set.
        /// </summary>
        protected override void PerformDataBinding(System.Collections.IEnumerable data)
        {
            // ignoreDataBind is set only around base.OnPreRender.
            if (this.IsDesignMode || this.ignoreDataBind)
                return;

            bool realized = false;

            // For a reader a DefaultView table is built from the reader's schema rows, using their
            // ColumnName and DataType, and the reader itself becomes the row source.
            IDataReader dr = data as IDataReader;
            if (dr != null)
            {
                DataTable dtSchema = dr.GetSchemaTable();
                DataTable dt = new DataTable("DefaultView");

                foreach (DataRow row in dtSchema.Rows)
                {
                    DataColumn dc = new DataColumn((String)row["ColumnName"], (Type)row["DataType"]);
                    dt.Columns.Add(dc);
                }

                fDataSource.Schema = dt;
                this.AddDataTable(dt, dr);
                realized = true;
            }

            // A DataView's table becomes the data set; a table without a data set is renamed
            // DefaultView and wrapped in a new one.
            DataView dv = data as DataView;
            if (dv != null && dv.Table != null && !realized)
            {
                DataSet ds;
                if (dv.Table.DataSet == null)
                {
                    ds = new DataSet();
                    dv.Table.TableName = "DefaultView";
                    ds.Tables.Add(dv.Table);
                }
                else
                    ds = dv.Table.DataSet;
                this.DataSet = ds;
                realized = true;
            }

            // For typed lists one column is made per item property, captioned with the property's
            // display name.
            if (data is System.ComponentModel.ITypedList && !realized)
            {
                System.ComponentModel.ITypedList tl = data as System.ComponentModel.ITypedList;
                System.ComponentModel.PropertyDescriptorCollection pdc = tl.GetItemProperties(null);
                DataTable dt = new DataTable("DefaultView");
                fDataSource.Schema = dt;
                foreach (System.ComponentModel.PropertyDescriptor pd in pdc)
                {
                    Type t = pd.PropertyType;

                    // Nullable properties are unwrapped and allow DBNull: int? Quantity becomes an
                    // Int32 column named Quantity that allows DBNull.
                    bool nullable = t.Name.StartsWith("Nullable");
                    if (nullable)
                        t = t.GetGenericArguments()[0];

                    DataColumn dc = new DataColumn(pd.Name, t);
                    dc.Caption = pd.DisplayName;
                    if (nullable) dc.AllowDBNull = true;
                    dt.Columns.Add(dc);
                }

                this.AddDataTable(dt, data);
                realized = true;
            }

            // A cube already active is not read again; the flags are set either way.
            if (!this.fActive)
                this.OpenOLAPCube();

            fActive = true;
            base.Active = true;
        }

        /// <summary>
        /// Restores the cube from the cache entry saved at the end of the previous request,
        /// removing it so it is used once, and marks both variable and permanent state restored;
        /// without an entry it falls back to session variable data.
        /// </summary>
        internal override bool RestoreCube()
        {
            if (IsRestoredVariable)
                return true;

            // The key combines the session working directory name with the control's UniqueID, the
            // same key SaveImmanentCube uses.
            ImmanentCubeDirect cube = (ImmanentCubeDirect)Page.Cache.Get(SessionState.WorkingDirectoryName + UniqueID);
            if (cube != null)
            {
                cube.ToCube(this);
                // Removal leaves no entry behind, so the next request starts from the snapshot
                // saved in that request's own Unload.
                Page.Cache.Remove(SessionState.WorkingDirectoryName + UniqueID);
                IsRestoredVariable = true;
                IsRestoredPermanent = true;
                return true;
            }

            return RestoreVariableData();
        }

        /// <summary>
        /// Reads the per-request variable state from session once per request; returns false in
        /// design mode or when no entry exists.
        /// </summary>
        internal bool RestoreVariableData()
        {
            if (!DesignMode)
            {
                if (IsRestoredVariable)
                    return true;

                // The flag is set before reading, so a read that throws is not retried in the same
                // request.
                if (SessionState.KeyExists(TSessionKey.OLAPCubeVariable, UniqueID))
                {
                    IsRestoredVariable = true;
                    OLAPCubeDataVar vardata = new OLAPCubeDataVar(this);
                    SessionState.ReadStreamedObject(TSessionKey.OLAPCubeVariable, vardata, UniqueID);
                    return true;
                }
                return false;
            }
            return false;
        }

        /// <summary>
        /// Reads permanent state from session once per request; the flag is set first, so a failing
        /// read is not retried.
        /// </summary>
        internal void RestorePermanentData()
        {
            if (!DesignMode)
            {
                if (IsRestoredPermanent)
                    return;
                IsRestoredPermanent = true;

                if (SessionState.KeyExists(TSessionKey.OLAPCubePermanent, UniqueID))
                {
                    OLAPCubeDataPerm permdata = new OLAPCubeDataPerm(this);
                    SessionState.ReadStreamedObject(TSessionKey.OLAPCubePermanent, permdata, UniqueID);
                }
            }
        }

        /// <summary>
        /// Saves session state for an active cube at run time: permanent data is written only when
        /// no entry exists, variable data on every call.
        /// </summary>
        internal override void InitSessionData(TCustomOLAPGrid grid)
        {
            // With grids connected, a call without a grid writes nothing; OnPreRender makes such a
            // call.
            if (FEngineList.Count > 0 && grid == null)
                return;
            if (!DesignMode)
                if (Active)
                {
                    if (!SessionState.KeyExists(TSessionKey.OLAPCubePermanent, UniqueID))
                    {
                        OLAPCubeDataPerm permdata = new OLAPCubeDataPerm(this);
                        SessionState.Write(permdata, TSessionKey.OLAPCubePermanent, UniqueID);
                    }

                    OLAPCubeDataVar vardata = new OLAPCubeDataVar(this);
                    SessionState.Write(vardata, TSessionKey.OLAPCubeVariable, UniqueID);
                    // Records the application domain name in view state alongside the session
                    // write.
                    ViewState["SessionOpen"] = AppDomain.CurrentDomain.FriendlyName;
                }
        }

        /// <summary>
        /// Saves session state and blocks any data binding started by base.OnPreRender.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            this.InitSessionData(null);
            this.ignoreDataBind = true;
            base.OnPreRender(e);
            this.ignoreDataBind = false;
        }

        /// <summary>
        /// Renders a design-time placeholder naming the control, and advises DataReader mode when
        /// DataSourceID refers to a SqlDataSource set to DataSet mode.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            base.RenderContents(writer);
            if (this.DesignMode)
            {
                string typeName = this.GetType().Name;
                string siteName = this.Site.Name;
                string msg = string.Empty;
                if (!string.IsNullOrEmpty(this.DataSourceID))
                {
                    SqlDataSource ds = FindControlRecursive(null, this.DataSourceID) as SqlDataSource;
                    if (ds != null)
                    {
                        if (ds.DataSourceMode == SqlDataSourceMode.DataSet)
                            msg = "It's strongly recommended to set the " + this.DataSourceID +
                                ".DataSourceMode property to the 'DataReader' value in order to improve the web site performance";
                    }
                }

                writer.Write(String.Format(CultureInfo.InvariantCulture, PlaceHolderDesignTimeHtmlTemplate, typeName, siteName, msg));
            }
        }

        /// <summary>
        /// Runs DoPreLoad here when the PreLoad hook did not. Exceptions are attached to the first
        /// grid; with no grid they are stored and rethrown unless the request is a callback.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                if (!_preloadCompleted)
                    DoPreLoad();
                base.OnLoad(e);
                base.CheckForNewVersions();
            }
            catch (Exception E)
            {
                if (FEngineList.Count > 0)
                    ((TOLAPGridGeneric)FEngineList[0].FGrid).callbackException = E;
                else
                {
                    fCallbackException = E;
                    if (Page != null && !Page.IsCallback)
                        throw E;
                }
            }
        }

        /// <summary>
        /// Closes the dataset's files and, at run time after initialization has completed, saves a
        /// snapshot to the cache for the next request.
        /// </summary>
        protected override void OnUnload(EventArgs e)
        {
            this.fDataSet.CloseFiles();
            if (!DesignMode)
                if(Page!=null)
                    if(_initCompleted)
                        SaveImmanentCube();

            base.OnUnload(e);
        }

        /// <summary>
        /// Stores a snapshot of the cube in the cache with a 15-minute sliding expiration and
        /// above-normal priority. Cache.Add does not replace an existing entry, which RestoreCube
        /// normally removed earlier in the request.
        /// </summary>
        private void SaveImmanentCube()
        {
            ImmanentCubeDirect cube = new ImmanentCubeDirect();
            cube.FromCube(this);
            Page.Cache.Add(SessionState.WorkingDirectoryName + UniqueID, cube, null, Cache.NoAbsoluteExpiration, new TimeSpan(0, 15, 0), CacheItemPriority.AboveNormal, null);
        }

        /// <summary>
        /// Marks preload complete even when DoPreLoad caught an exception, so OnLoad does not run
        /// it a second time.
        /// </summary>
        void OnLoadEvent(Object sender, EventArgs E)
        {
            DoPreLoad();
            _preloadCompleted = true;
        }
    }
}
