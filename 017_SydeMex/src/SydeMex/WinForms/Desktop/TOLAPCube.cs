/*
 * Holds an OLAP cube whose fact table comes from a DataSet, a DataTable or a BindingSource, and
 * builds levels, members and an internal fact table from that data. Reading the fact table goes
 * through three steps. DoBeforeReadFactTable prepares the levels and the internal fact table.
 * DoOnReadFactTable turns one fact row into one member per level plus one value per measure.
 * DoAfterReadFactTable discretizes levels, replays the rows a second time when it has to, and
 * links parent-child members. The public Add* methods build measures, dimensions, hierarchies and
 * calculated columns in code, and all of them are tied to the single table kept in fFactTable. The
 * cube and its grids' layouts can be written to and read from a framed binary stream, which can be
 * deflate-compressed.
 */
namespace SydeMex.WinForms.Desktop
{
	using System;
	using System.Data;
	using System.ComponentModel;
	using System.IO;
	using System.Collections;
	using System.Collections.Generic;
	using System.Dynamic;
	using System.IO.Compression;
	using System.Xml.Serialization;
	using System.Text;
	using System.Drawing;
	using System.Drawing.Design;
	using System.Reflection;
	using Design;
	using System.Linq;
	using SydeMex.Common;
	using System.Windows.Forms;
	using System.Linq.Expressions;

	/// <summary>
	/// TOLAPCube represents an n-dimensional cube for OLAP-analysis with user's database as the cube's fact table.
	/// </summary>
	[LicenseProvider(typeof(SydeMexLicenseProvider)),
	ToolboxBitmap(typeof(TOLAPCube), "TOLAPCube.bmp"),
	DefaultProperty("DataSet"),
	Bindable(true),
	Description("The component is a data source for TOLAPGrid and TOLAPChart and uses database tables and views as a data source for the OLAP Cube."),
	Designer(typeof(TOLAPCubeDesigner))]
	public class TOLAPCube : TCyriTia, IArrayDrilltrough
	{
		/// <summary>
		/// License obtained when the constructor runs; Dispose releases it and sets the field to
		/// null.
		/// </summary>
		private License fLicense;
		/// <summary>
		/// Set by the first Dispose call, so any later call returns at once.
		/// </summary>
		private bool fDisposed;
		/// <summary>
		/// The one table that every measure must come from. The first measure that is added or
		/// defined sets it, and a measure on any other table is rejected.
		/// DefineHierarchyMeasureTables and Clear(false) reset it to null.
		/// </summary>
		internal TDataTable fFactTable;
		internal TDataSet fDataSet;
		/// <summary>
		/// One record per fact row, holding a member slot for each level ID and a value for each
		/// measure ID. InitLevels or a stream load creates it, sized by FLevelsList.Count and
		/// Measures.Count at that moment.
		/// </summary>
		internal TInternalFactTable fInternalFactTable;
		/// <summary>
		/// One slot per level ID, holding the member produced for that level from the fact row
		/// being read. Child levels read their parent's slot to build unique names and parent
		/// links, so within a row the levels must be filled in ascending level order.
		/// </summary>
		internal List<TCubeMember> fCompositeMembers;
		/// <summary>
		/// Backing flag for Active. It is kept apart from base.Active because in design mode only
		/// this flag changes.
		/// </summary>
		internal bool f_OLAPCube_Active;
		/// <summary>
		/// Set when Active is switched on while initialization is busy; DoActivate applies it
		/// afterwards.
		/// </summary>
		private bool fActivateOnInit;
		private bool fAutoInitAdaptors;
		/// <summary>
		/// Counter that every skipData overload raises for the length of its call and lowers again
		/// in finally, so nested calls stay balanced. While loading, a value above zero makes
		/// DoLoadDataSetCustom reread the data or close the cube after the streamed structure has
		/// been applied.
		/// </summary>
		internal int noDataSteamed;
		private string fFactTableName = string.Empty;
		private readonly TCubeTablePositions fCubeTablePositions = new TCubeTablePositions();
		/// <summary>
		/// Wraps whatever object was assigned to DataSet; TransferDatabase and RereadOLAPCubeData
		/// read the internal data set from it.
		/// </summary>
		internal GenericDataSet fDataSource = new GenericDataSet();
		/// <summary>
		/// Receives the table adapter list in EndInit_Inner, which then empties TableAdapters.
		/// </summary>
		internal List<TableAdapterInfo> fTableAdapters_Design = new List<TableAdapterInfo>();
		private List<TableAdapterInfo> fTableAdapters = new List<TableAdapterInfo>();

		#region Constructors

		/// <summary>
		/// Overloaded constructor.
		/// </summary>
		public TOLAPCube()
		{
			// Validation runs first, so a construction that fails licensing throws before the
			// internal data set exists.
			fLicense = LicenseManager.Validate(typeof(TOLAPCube), this);
	
			// The internal data set gets a reference back to this cube.
			fDataSet = new TDataSet(this);
				        
			AutoInitAdaptors = true;
		}

		#endregion

		/// <summary>
		/// Overwrites the hierarchy's origin with the user-defined value; nothing else changes.
		/// </summary>
		private void SetErrorsInDims(TCubeHierarchy a)
		{
			a.FOrigin = THierarchyOrigin.hoUserDefined;
		}

		/// <summary>
		/// Every parent-child hierarchy in every dimension has its origin switched to user-defined.
		/// No levels or members are rebuilt here.
		/// </summary>
		internal override void ConvertParentChildToMultilevel()
		{
			foreach (TCubeDimension d in Dimensions)
			{
				foreach (TCubeHierarchy e in d.Hierarchies)
				{
					if (e.Origin == THierarchyOrigin.hoParentChild)
					{
						SetErrorsInDims(e);
					}
				}
			}
		}

		/// <summary>
		/// Returns TOLAPCube class name.
		/// </summary>
		internal override string GetProductID()
		{
			// DoSaveUncompressed and DoSaveCompressed write this identifier into the stream
			// header, and it is one of the product IDs that DoLoad accepts.
			return RadarUtils.rsWinFormsDesktop;
		}

		/// <inheritdoc/>
		internal override bool IsFilterAllowed(TFilter filter)
		{
			// Caption and date filters are accepted whatever their condition is.
			if (filter.FilterType == TOLAPFilterType.ftOnCaption || filter.FilterType == TOLAPFilterType.ftOnDate) return true;

			if (filter.FilterType == TOLAPFilterType.ftOnValue)
			{
				// Value filters are accepted only for these comparison conditions and the
				// first-ten condition. Any other value condition is refused, and so is any filter
				// type not handled above.
				switch (filter.FilterCondition)
				{
					case TOLAPFilterCondition.fcEqual:
					case TOLAPFilterCondition.fcGreater:
					case TOLAPFilterCondition.fcNotLess:
					case TOLAPFilterCondition.fcLess:
					case TOLAPFilterCondition.fcNotGreater:
					case TOLAPFilterCondition.fcNotEqual:
					case TOLAPFilterCondition.fcFirstTen:
						return true;
					default:
						return false;
				}
			}
			return false;
		}

		/// <inheritdoc/>
		internal override void SetAdditionalActive(bool value)
		{
			// Only the local flag changes; the base activation state is left untouched.
			this.f_OLAPCube_Active = value;
		}

		/// <summary>
		/// Returns "CyriTia WinForms Direct".
		/// </summary>
		internal override string PublicName
		{
			get
			{
				return "CyriTia WinForms Direct";
			}
		}

		#region Filtering Data Source

		/// <summary>
		/// Occurs when the data source can be filtered before it is read.
		/// </summary>
		public event EventHandler<FilterDataSourceEventArgs> FilterDataSource;

		/// <summary>
		/// Interface for all possible options to filter the data source.
		/// </summary>
		protected internal virtual TEntity OnFilterDataSource<TEntity>(TEntity dataSource) 
        {			

            // With no subscriber, the source passes through unchanged and no event arguments are
            // allocated.
            if (FilterDataSource == null) return dataSource;

            var args = new FilterDataSourceEventArgs();
            args.DataSource = dataSource;
            // A handler may replace args.DataSource. The result is cast back to TEntity, so a
            // replacement of an incompatible type makes the cast throw.
            FilterDataSource(this, args);
            return (TEntity)args.DataSource;			
        }				
        
		#endregion
        #region Properties
		/// <summary>
		/// The list of measures of the cube.
		/// </summary>
		[Browsable(true),
		Description("The list of measures the cube owns."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public override TCubeMeasures Measures
		{
			get
			{
				return base.Measures;
			}
		}

		/// <summary>
		/// The list of dimensions of the cube.
		/// </summary>
		[Browsable(true),
		Description("The list of dimensions the cube owns."),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public override TCubeDimensions Dimensions
		{
			get
			{
				return base.Dimensions;
			}
		}
		
		internal bool IsDisposed { get { return fDisposed; } }
		
		/// <summary>
		/// Overloaded procedure to dispose the component.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// The flag is set before the cube is deactivated, so a Dispose call made again during
			// shutdown does nothing.
			if (fDisposed)
				return;

			fDisposed = true;
			// The finally block makes sure base disposal and license release happen even when
			// closing the cube throws.
			try
			{
				this.Active = false;
			}
			finally
			{
				base.Dispose(disposing);
				if (fLicense != null)
				{
					fLicense.Dispose();
					fLicense = null;
				}
			}
		}

		/// <summary>
		/// Defines the data source for the cube.
		/// </summary>
		[Category("Data"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
		AttributeProvider(typeof(IListSource)),
		Description("Defines the data source for the cube.")]
		public object DataSource
		{
			get
			{
				// Returns the DataSet value only when it implements IListSource; any other value
				// comes back as null.
				return this.DataSet as IListSource;
			}
			set
			{
				// The check is a reference comparison with the getter's result, so assigning the
				// object the getter just returned changes nothing.
				if (this.DataSource == value) return;

				// A BindingSource is unwrapped. A DataSet inside it is used directly, and a
				// DataTable inside it is handled like a DataTable passed in directly. Any other
				// content of the BindingSource is ignored.
				if (value is BindingSource)
				{
					BindingSource bs = (BindingSource)value;
					if (bs.DataSource is DataSet)
						this.DataSet = (DataSet)bs.DataSource;
					if (bs.DataSource is DataTable)
					{
						DataTable t = (DataTable)bs.DataSource;
						// A table that already belongs to a DataSet brings that whole DataSet,
						// along with its sibling tables and relations. A loose table is wrapped in
						// a new DataSet of its own.
						if (t.DataSet != null)
							this.DataSet = t.DataSet;
						else
						{
							DataSet ds = new DataSet();
							ds.Tables.Add(t);
							this.DataSet = ds;
						}
					}
				}
				if (value is DataSet)
					this.DataSet = (DataSet)value;
				if (value is DataTable)
				{
					DataTable t = (DataTable)value;
					if (t.DataSet != null)
						this.DataSet = t.DataSet;
					else
					{
						DataSet ds = new DataSet();
						ds.Tables.Add(t);
						this.DataSet = ds;
					}
				}
				// Null clears the source. A value of any type not handled above leaves the source
				// unchanged.
				if (value == null)
					this.DataSet = null;
			}
		}

		/// <summary>
		/// Internal fact table used by the Rad OLAP Cube engine.
		/// </summary>
		internal TInternalFactTable InternalFactTable
		{
			get
			{
				return fInternalFactTable;
			}
		}

		/// <summary>
		/// Reserved for the future extension
		/// </summary>
		internal override void RestoreQueryResult(TCustomOLAPControl grid){}

		/// <summary>
		/// The name of the fact table.
		/// </summary>
		[DefaultValue(""),
		Browsable(false),
		EditorBrowsable(EditorBrowsableState.Never)]
		public string FactTableName
		{
			get { return fFactTableName; }
			set { fFactTableName = value; }
		}

		/// <summary>
		/// Positions of the cube tables in the designer.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		EditorBrowsable(EditorBrowsableState.Never)]
		public TCubeTablePositions CubeTablePositions
		{
			get { return fCubeTablePositions; }
		}

		/// <summary>
		/// Represents the working directory of the cube for placing temporary data.
		/// </summary>
		[TypeConverter(typeof(ExpandableObjectConverter)),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Description("Represents the working directory of the cube for placing temporary data and provides convinient properties to control it"),
		Category("Data")]
		public TWorkingDirectory WorkingDirectory
		{
			get { return fDataSet.fWorkingDirectory; }
		}

		#endregion Properties

		#region Properties for the compatibility with a previous version

		/// <summary>
		/// Returns the chain of relations leading from the fact table to the hierarchy table.
		/// </summary>
		internal List<TDataRelation> GetPathFromFactTable(TCubeHierarchy hierarchy)
		{
			if (hierarchy == null) return null;

			// The path is built once per hierarchy and cached in FPathFromFactTable. Clear(false)
			// resets the cache.
			if (hierarchy.FPathFromFactTable == null)
			{
				TDataTable table = fDataSet.fTables[hierarchy.FDataTable];
				hierarchy.FPathFromFactTable = fFactTable.BuildMasterPath(table);
				// A null path is allowed only when the hierarchy sits on the fact table itself.
				// For any other table, a null path means no relation chain reaches it, so an
				// exception is thrown.
				if ((table != fFactTable) && (hierarchy.FPathFromFactTable == null))
					throw new OlapCubeException(string.Format(OLAPRes.rsecNotRelatedToFactTable, hierarchy.DisplayName, table.TableName));
			}
			return (List<TDataRelation>)hierarchy.FPathFromFactTable;
		}

		private void HierarchyTableCheck(TCubeHierarchy Hierarchy)
		{
			TDataTable table = fDataSet.fTables[Hierarchy.FDataTable];
			// A hierarchy on another table with no ID field gets one derived for it. The first
			// parent column of the last relation in the path becomes its ID field, together with
			// that column's type.
			if ((table != fFactTable) && string.IsNullOrEmpty(Hierarchy.FIDField))
			{
				List<TDataRelation> path = GetPathFromFactTable(Hierarchy);
				TDataColumn idColumn = path[path.Count - 1].fParentColumns[0];
				Hierarchy.IDField = idColumn.ColumnName;
				Hierarchy.IDFieldType = idColumn.DataType;
			}
			// A parent field sets up the table's self relation on that column. ParentMemberFill
			// later walks upward through it with GetSelfRelationRow.
			if (!string.IsNullOrEmpty(Hierarchy.FParentField))
			{
				TDataColumn parentColumn = table.fColumns[Hierarchy.FParentField];
				table.SetSelfRelation(parentColumn);
			}
		}

		/// <summary>
		/// Always fills in the fixed performance tip, then picks at most one hint. The checks run
		/// in order: no data set, then no measures or no dimensions, then an inactive cube. The
		/// first one that applies wins, and an active, fully defined cube gets an empty hint.
		/// </summary>
		internal override void ShowCurrentHint(out string CurrentHint, out string CurrentHintLink, out string CurrentTip, out string CurrentTipLink)
		{
			CurrentTip = "Want the cube to be working faster? Try to:\n 1) Modify the DataSet structure by deleting the fields which are not used in the OLAP-analysis.\n 2) Use IDbCommand or IDataReader interfaces. Click here to obtain detailed information about that.\n 3) Run the project in the \"Release\" mode without debugging. You can make use of the Ctrl-F5 hotkey in Visual Studio.";
			CurrentTipLink = string.Format("http://help.example/redirect.aspx?way={0}", 2);
			CurrentHint = "";
			CurrentHintLink = "";
			if (DataSet == null || DataSet.Equals(""))
			{
				CurrentHint = "The data source for the cube is not defined. Create a new DataSet or assign an existing one to the TOLAPCube.DataSet property. Click here to obtain the information about how to start working with a component.\nP.S.: In order the changes of the DataSet structure to be displayed in the cube editor, you should recompile the project.";
				CurrentHintLink = string.Format("http://help.example/redirect.aspx?way={0}", 1);
				return;
			}
			if (Dimensions != null)
			{
				if (Measures.Count == 0 || Dimensions.Count == 0)
				{
					CurrentHint = "Cube structure is not defined completely. To define it, double-click on the TOLAPCube component or use the \"Edit Cube...\" menu item.\nP.S.: In order the changes of the DataSet structure to be displayed in the cube editor, you should recompile the project.";
					CurrentHintLink = string.Format("http://help.example/redirect.aspx?way={0}", 3);
					return;
				}
			}
			if (!Active)
				CurrentHint = "To open a cube, set its Active property to True.";
		}

		internal void CheckHierarchyTables()
		{
			// A user-defined hierarchy has no table of its own, so its child hierarchies are
			// checked in its place. Every other hierarchy is checked directly.
			foreach (TCubeDimension dim in frcDimensions)
			{
				foreach (TCubeHierarchy h in dim.Hierarchies)
				{
					if (h.Origin == THierarchyOrigin.hoUserDefined)
					{
						foreach(TCubeHierarchy childH in h.FChildrenList)
							HierarchyTableCheck(childH);
					}
					else
						HierarchyTableCheck(h);					
				}
			}
		}

		/// <summary>
		/// Used internally during the cube initialization. It prepares the cube hierarchies for the fact table reading.
		/// </summary>
		internal void InitLevels()
		{
			// Each hierarchy gets its levels built and registered. Once every hierarchy has its
			// levels, the internal fact table is sized by the number of registered levels.
			foreach (TCubeDimension dim in frcDimensions)
			{
				foreach (TCubeHierarchy h in dim.Hierarchies)
				{
					TCubeLevelsInit(h);
				}
			}
		
			// Fact Tables Init

			if (fInternalFactTable == null)
				fInternalFactTable = new TInternalFactTable(this, FLevelsList.Count, Measures.Count);
			else
				fInternalFactTable.Clear();
		}

		internal void DoBeforeReadFactTable(ref int EventFrequency)
		{
		
			// Init cube
			InitLevels();

			// One null slot per level, so fCompositeMembersFill can index by level ID from the
			// very first row.
			fCompositeMembers = new List<TCubeMember>(FLevelsList.Count);
			for (int i = 0; i < FLevelsList.Count; i++) 
					fCompositeMembers.Add(null);
		
			// Call event
			if (BeforeReadFactTableAssigned())
			{
				TBeforeReadFactTableArgs args = new TBeforeReadFactTableArgs();
				args.fDataSet = fDataSet;
				args.fActiveTable = this.fFactTable;
				args.EventFrequency = EventFrequency;
				FireBeforeReadFactTable(args);
				EventFrequency = args.EventFrequency;
			}
		}

		private void TCubeLevelsInit(TCubeHierarchy ACubeHierarchy)
		{
			// A hierarchy that already has levels is left alone, so calling InitLevels again does
			// not create duplicate levels.
			if (ACubeHierarchy == null) return;

			if (ACubeHierarchy.Levels.Count > 0) return;

			// Attribute and parent-child hierarchies get exactly one level. It is named after the
			// hierarchy itself and initialized as index 0.
			if ((ACubeHierarchy.FOrigin == THierarchyOrigin.hoAttribute) ||
				(ACubeHierarchy.FOrigin == THierarchyOrigin.hoParentChild))
			{
                TCubeLevel Level = new TCubeLevel(ACubeHierarchy, null, ACubeHierarchy.FDisplayName, ACubeHierarchy.FDescription, ACubeHierarchy.UniqueName);
				ACubeHierarchy.Levels.Add(Level);
				this.RegisterLevel(Level);
				LevelsInit(Level, 0);
			}

			// A user-defined hierarchy gets one level per child hierarchy, in ChildrenList order,
			// each with index i. The level's unique name is the child's name with "1" appended,
			// which makes it differ from the single level the child hierarchy gets, since that
			// level uses the child's plain unique name.
			if (ACubeHierarchy.FOrigin == THierarchyOrigin.hoUserDefined)
			{

				for (int i = 0; i < ACubeHierarchy.ChildrenList.Count; i++)
				{
					TCubeHierarchy ACubeHierarchyComposite = ACubeHierarchy.FChildrenList[i];
					TCubeLevel Level = new TCubeLevel(ACubeHierarchy, ACubeHierarchyComposite, ACubeHierarchyComposite.FDisplayName, ACubeHierarchyComposite.FDescription, ACubeHierarchyComposite.UniqueName + "1");

					ACubeHierarchy.Levels.Add(Level);
					this.RegisterLevel(Level);
					LevelsInit(Level, i);
				}
			}
		}

		/// <summary>
		/// Copies the source hierarchy's table and column positions onto the level. When the table
		/// is missing, the level keeps only the table name and no validation runs.
		/// </summary>
		private void LevelsInit(TCubeLevel ACubeLevel, int ALevel)
		{
			TCubeHierarchy ACubeHierarchy = ACubeLevel.SourceHierarchy;

			TDataTable table = fDataSet.fTables[ACubeHierarchy.FDataTable];

			ACubeLevel.fDataTableName = ACubeHierarchy.FDataTable;
			ACubeLevel.fDataTable = table;
			if (table == null)
				return;

			ACubeLevel.fPathFromFactTable = GetPathFromFactTable(ACubeHierarchy);

			// IndexOf returns a negative value for missing or empty names, and every later check
			// treats a negative index as "no such column".
			ACubeLevel.fIDField = table.fColumns.IndexOf(ACubeHierarchy.FIDField);
			ACubeLevel.fParentField = table.fColumns.IndexOf(ACubeHierarchy.FParentField);
			// A calculated hierarchy reads its own calculated column, which is named after the
			// hierarchy's display name, not the display field.
			ACubeLevel.fDisplayField = table.fColumns.IndexOf(ACubeHierarchy.FCalculatedByRows ? ACubeHierarchy.FDisplayName : ACubeHierarchy.FDisplayField);
			
			// Parent-child processing is switched on only when the origin is parent-child and both
			// the ID column and the parent column exist.
			ACubeLevel.fProcessParentChild = ((ACubeHierarchy.FOrigin == THierarchyOrigin.hoParentChild) && (ACubeLevel.fIDField >= 0) && (ACubeLevel.fParentField >= 0));

			// Only the first level of a hierarchy, and only when it has an ID column, keeps a
			// database-ID map. fCompositeMembersFill, fVirtualMemberFill and ParentMemberFill
			// register members in that map under their string IDs.
			if ((ALevel == 0) && (ACubeLevel.fIDField >= 0))
				ACubeLevel.CreateDatabaseIDs();

			ACubeLevel.fLevelIndex = ALevel;
			// The parent is the entry just before this level in FLevelsList. This relies on fID
			// being the level's position there and on the levels of one hierarchy being registered
			// one after another.
			ACubeLevel.fParentLevel = ALevel > 0 ? FLevelsList[ACubeLevel.fID - 1] : null;

			// Calculated hierarchies skip this check. A hierarchy on the fact table needs a valid
			// display field; one on any other table needs both a valid ID field and a valid
			// display field.
			if (!ACubeHierarchy.FCalculatedByRows)
			{
				if (table == fFactTable)
				{
					if (string.IsNullOrEmpty(ACubeHierarchy.FDisplayField) || (ACubeLevel.fDisplayField < 0))
					{
						throw new OlapCubeException(string.Format(OLAPRes.rsecWrongDimensionField, table.fTableName, ACubeHierarchy.FDisplayField));
					}
				}
				else
				{
					if (string.IsNullOrEmpty(ACubeHierarchy.FIDField) || (ACubeLevel.fIDField < 0))
					{
						throw new OlapCubeException(string.Format(OLAPRes.rsecWrongDimensionField, table.fTableName, ACubeHierarchy.FIDField));
					}
					if (string.IsNullOrEmpty(ACubeHierarchy.FDisplayField) || (ACubeLevel.fDisplayField < 0))
					{
						throw new OlapCubeException(string.Format(OLAPRes.rsecWrongDimensionField, table.fTableName, ACubeHierarchy.FDisplayField));
					}
				}
			}

			// Parent-child fields correctness check
			if (ACubeLevel.fProcessParentChild)
			{
				// The ID and parent types must agree on being numeric and on being string. Parent
				// values are later matched against member IDs as key strings, so for example an
				// integer ID paired with a text parent field is refused.
				if ((Info.IsNumeric(ACubeHierarchy.FIDFieldType) != Info.IsNumeric(ACubeHierarchy.FParentFieldType)) ||
				(Info.IsString(ACubeHierarchy.FIDFieldType) != Info.IsString(ACubeHierarchy.FParentFieldType)))
					throw new OlapCubeException(string.Format(OLAPRes.rsecDifferentParentIDTypes, ACubeHierarchy.FIDField, ACubeHierarchy.FParentField));
			}
		}

		/// <summary>
		/// Groups a numeric level's values into buckets and records the bucket of each record
		/// index. fCompositeMembersFill then shows the bucket's name instead of the raw value. A
		/// method of dmNone returns at once.
		/// </summary>
		internal void InitDiscretizationLevel(TCubeLevel CubeLevel)
		{
			// commons
			Type fieldType = null;
			IList<Tuple<int, double>> records = null;
			int initialBucketCount;
			int recordsCout = 0;
			double interval = 0;
			TBucketCollection buckets;



			var Hierarchy = CubeLevel.SourceHierarchy;

			if (Hierarchy.DiscretizationMethod == TDiscretizationMethod.dmNone)
				return;

			var factTable = fDataSet.fTables[Hierarchy.DataTable];


			// With an empty table, the level is taken out of the second read pass and gets no
			// buckets.
			if (factTable.fRowsNumber == 0)
			{
				CubeLevel.fUseOnReadFactTable = false;
				return;
			}

			var column = factTable.Columns[CubeLevel.fDisplayField];

			// A column that is not numeric cannot be bucketed, and the exception names the
			// dimension, table, column and type.
			if (!column.IsNumeric)
			{
				throw new OlapCubeException(String.Format(RadarUtils.GetResStr("rsecCantApplyDiscretization"),
					Hierarchy.Dimension.DisplayName,
					factTable.TableName,
					column.ColumnName,
					column.DataType));
			}

			// if the bucket count was defined use it, existence of this variable is used in the further sortings
			initialBucketCount = Hierarchy.DiscretizationBucketCount;

			List<TBucket> RecordToBucketArray;
			int i = 0;
			switch (Hierarchy.DiscretizationMethod)
			{

				case TDiscretizationMethod.dmEqualAreas:

					records = CollectionRecords(Hierarchy, fieldType);

					recordsCout = records.Count;

					if (initialBucketCount <= 0)
					{
						// When no bucket count is set, it defaults to the square root of the
						// record count, rounded. For example, 10 records give round(3.16) = 3.
						initialBucketCount = Convert.ToInt32(Math.Round(Math.Sqrt(recordsCout)));
					}
					// This is the number of records per bucket. With 10 records and 3 buckets it
					// is ceil(10 / 3) = 4.
					i = Convert.ToInt32(Math.Ceiling(1.0 * recordsCout / initialBucketCount));



					break;
				case TDiscretizationMethod.dmEqualRanges:

					records = CollectionRecords(Hierarchy, fieldType);

					recordsCout = records.Count;
					if (initialBucketCount <= 0)
					{
						initialBucketCount = Convert.ToInt32(Math.Round(Math.Sqrt(recordsCout)));
					}
					// Records are sorted ascending, so this is (largest − smallest) / bucket
					// count. For example, values from 1 to 10 with 3 buckets give a width of 3.
					interval = (records[records.Count - 1].Item2 - records[0].Item2) / initialBucketCount;

					break;

			}


			// Create empty list of the buckets.
			buckets = new TBucketCollection();


			// The collection is attached to the level before it is filled.
			CubeLevel.fBuckets = buckets;


			// Create a zero index list of the buckets

			RecordToBucketArray = new List<TBucket>(factTable.fRowsNumber);
			// One slot per fact row. A record that is never placed keeps null, and for such a
			// record fCompositeMembersFill keeps the plain display name.
			for (int index = 0; index < factTable.fRowsNumber; index++)
				RecordToBucketArray.Add(null);
			CubeLevel.fRecordToBucketArray = RecordToBucketArray;




			TBucket bucket;


			int usedRecordsCount = 0;
			double frontier = 0;

			int steps = 0;
			int bound = 0;
			switch (Hierarchy.DiscretizationMethod)
			{

				case TDiscretizationMethod.dmEqualAreas:

					// In the equal-width loop, buckets are filled by sorted position, and the map
					// is indexed by the original record index, as in the discretized loop.
					while (usedRecordsCount < recordsCout - 1 && steps <= initialBucketCount - 1)
					{
						bucket = buckets.AddAndReturn();
						bucket.fMinValue = records[usedRecordsCount].Item2;
						bound += i;
						while ((usedRecordsCount < bound) && usedRecordsCount < recordsCout)
						{
							CubeLevel.fRecordToBucketArray[records[usedRecordsCount].Item1] = bucket;

							usedRecordsCount++;

						}

						// set the maximum value
						if (usedRecordsCount != recordsCout)
						{
							bucket.fMaxValue = records[usedRecordsCount - 1].Item2;
						}
						else
						{
							bucket.fMaxValue = records[usedRecordsCount - 1].Item2;
						}

						steps++;
					}

					break;

				case TDiscretizationMethod.dmEqualRanges:
					while (usedRecordsCount < recordsCout && steps <= initialBucketCount - 1)
					{
						// Trace with the values 1, 2, 3, 8, 10 and 2 buckets, which gives a width
						// of 4.5. The first bucket starts at 1 with frontier 5.5 and takes 1, 2
						// and 3. The second starts at 8 with frontier 12.5 and takes 8 and 10.
						bucket = buckets.AddAndReturn();
						bucket.fMinValue = records[usedRecordsCount].Item2;
						frontier = bucket.fMinValue + interval;
						// Values below the frontier, or equal to the bucket minimum, go into the
						// current bucket; the next bucket
						// starts at the first value at or above it. The loop also stops once the
						// bucket count is reached, leaving any rest unassigned.
						while ((usedRecordsCount < recordsCout) && (records[usedRecordsCount].Item2 < frontier || records[usedRecordsCount].Item2 == bucket.fMinValue))
						{

							var rec = records[usedRecordsCount];
							CubeLevel.fRecordToBucketArray[rec.Item1] = bucket;

							usedRecordsCount++;

						}



						// The maximum is the last value taken into the bucket, not the frontier.
						bucket.fMaxValue = records[usedRecordsCount - 1].Item2;
						steps++;
					}
					break;
			}


			//now we can setting the display format of the buckets
			buckets.SetBucketFormat(Hierarchy.DiscretizationBucketFormat, Hierarchy.FormatString);

			// and the names as well
			for (i = 0; i < buckets.Count; i++)
			{
				var b = buckets[i];
				b.fDisplayName = b.GetBucketName(Hierarchy.DiscretizationBucketFormat);
			}

			// Marks the level as discretized once its buckets and record map are in place.
			CubeLevel.fDiscreted = true;
		}

		/// <summary>
		/// Returns (position, value) pairs for the first level's fetched members, sorted by value.
		/// Any conversion failure is passed on to the caller.
		/// </summary>
		private IList<Tuple<int, double>> CollectionRecords(TCubeHierarchy hierarchy, Type destinationType)
		{
			// Converts the Data of each fetched member of the first level to double and pairs it
			// with its position in that sequence. The pairs are then sorted ascending by value.
			// OrderBy is stable, so equal values keep their fetch order.
			IList<Tuple<int, double>> res = new List<Tuple<int, double>>();
			var a = hierarchy.Levels[0].FetchedMembers.Select(x => Convert.ToDouble(x.Data));
			var index = 0;
			a.ForEach(x => res.Add(new Tuple<int, double>(index++, x)));
			res = res.OrderBy(x => x.Item2).ToList();
			return res;
		}

		internal void DefineHierarchyMeasureTables()
		{
			// Forgets the previous fact table so that MeasureTableDefine picks it again from
			// scratch. The cube must have at least one measure.
			this.fFactTable = null;

			if (this.Measures.Count == 0)
				throw new OlapCubeException(string.Format(OLAPRes.rsecNoMeasuresInCube));


			// Measure IDs follow list order. They index fMeasures in each internal fact record and
			// are used by GetMeasureData.
			for (int i = 0; i < Measures.Count; i++)
			{
				TCubeMeasure Measure = Measures[i];
				Measure.fMeasureID = i;
				MeasureTableDefine(Measure);
			}

			// Outside initialization, any measure, dimension or hierarchy without an owner is
			// attached to this cube or to its dimension. During initialization, these links are
			// left as they are.
			if (!this.IsInitBusy)
			{
				foreach (TCubeMeasure m in Measures)
				{
					if (m.Cube == null)
						m.Init(this);
				}

				foreach (TCubeDimension d in Dimensions)
				{
					if (d.Cube == null)
						d.Init(this);

					foreach (TCubeHierarchy h in d.Hierarchies)
					{
						if (h.Dimension == null)
							h.Init(d);
					}

				}
			}
			// User-defined hierarchies are skipped because their tables belong to their child
			// hierarchies.
			foreach (var dim in Dimensions)
			{
				foreach (TCubeHierarchy h in dim.Hierarchies)
				{
					if (h.FOrigin != THierarchyOrigin.hoUserDefined)
						HierarchyTableDefine(h);
				}
			}

		}

		private void MeasureTableDefine(TCubeMeasure Measure)
		{
			if (String.IsNullOrEmpty(Measure.FDataTable))
				throw new OlapCubeException(string.Format(OLAPRes.rsecNoMeasureTable, Measure.DisplayName));

			TDataTable t = fDataSet.fTables[Measure.FDataTable];

			// A table name that does not resolve falls back to the only table when the data set
			// has exactly one; otherwise an exception is thrown.
			if (t == null)
			{
				if (fDataSet.fTables.Count == 1)
					t = fDataSet.fTables[0];
				else
					throw new OlapCubeException(string.Format(OLAPRes.rsecMeasureTableOutOfSchema, Measure.DisplayName, Measure.FDataTable));
			}


			// The first measure fixes the fact table, and any later measure on another table
			// throws.
			if (fFactTable == null)
			{
				fFactTable = t;
			}
			else if (fFactTable != t)
			{
				throw new OlapCubeException(string.Format(OLAPRes.rsecSeveralMeasureTables));
			}

			fFactTable.fUsedInCube = true;

			// A measure calculated by rows needs a calculated column. An existing calculated
			// column named by SourceField is reused. Otherwise a new one is added, named after the
			// measure's display name and typed as SourceFieldType, or double when no type is set.
			if (Measure.CalculatedByRows)
			{

				TDataColumn factTableColumn = t.fColumns[Measure.SourceField];

				if ((factTableColumn == null) || !factTableColumn.fCalculated)
				{
					factTableColumn = t.fColumns.Add(Measure.DisplayName, Measure.SourceFieldType == null? typeof(double): Measure.SourceFieldType);
					factTableColumn.fCalculated = true;
					if (!String.IsNullOrEmpty(Measure.SourceField))
					{
						factTableColumn.fSourceColumnName = Measure.SourceField;
						factTableColumn.fSourceColumnFormat = Measure.DefaultFormat;
					}
					
				}
			}
		}

		/// <summary>
		/// Resolves the hierarchy's table the same way as for measures and marks it as used.
		/// Calculated and BI hierarchies also get their calculated column here.
		/// </summary>
		private void HierarchyTableDefine(TCubeHierarchy Hierarchy)
		{
			if (String.IsNullOrEmpty(Hierarchy.FDataTable))
				throw new OlapCubeException(string.Format(OLAPRes.rsecNoHierarchyTable, Hierarchy.DisplayName));

			TDataTable t = fDataSet.fTables[Hierarchy.FDataTable];
			if (t == null)
			{
				if (fDataSet.fTables.Count == 1)
					t = fDataSet.fTables[0];
				else
					throw new OlapCubeException(string.Format(OLAPRes.rsecHierarchyTableOutOfSchema,
												  Hierarchy.DisplayName, Hierarchy.FDataTable));
			}

			t.fUsedInCube = true;

			// A BI hierarchy is forced to be calculated by rows and turns its dimension into a
			// time dimension. Its string column carries the BI type, with the display field and
			// format string as the source it is computed from.
			if (Hierarchy.BIMembersType != TBIMembersType.ltNone)
			{
				Hierarchy.FCalculatedByRows = true;
				Hierarchy.Dimension.fDimensionType = TDimensionType.dtTime;

				TDataColumn factTableColumn = t.fColumns[Hierarchy.DisplayField];

				if ((factTableColumn == null) || !factTableColumn.fCalculated)
				{
					factTableColumn = t.fColumns.Add(Hierarchy.DisplayName, typeof(string));
					factTableColumn.fCalculated = true;
					factTableColumn.fBIType = Hierarchy.BIMembersType;
					factTableColumn.fSourceColumnName = Hierarchy.DisplayField;
					factTableColumn.fSourceColumnFormat = Hierarchy.FormatString;
				}

			}
			else if (Hierarchy.FCalculatedByRows)
			{
				// A plain calculated hierarchy reuses an existing calculated column named by its
				// display field, or adds one of its display field type. The source name and format
				// are stored only when a display field is set.
				TDataColumn factTableColumn = t.fColumns[Hierarchy.DisplayField];
				if ((factTableColumn == null) || !factTableColumn.fCalculated)
				{
					factTableColumn = t.fColumns.Add(Hierarchy.DisplayName, Hierarchy.DisplayFieldType);
					factTableColumn.fCalculated = true;

					if (!String.IsNullOrEmpty(Hierarchy.DisplayField))
					{
						factTableColumn.fSourceColumnName = Hierarchy.DisplayField;
						factTableColumn.fSourceColumnFormat = Hierarchy.FormatString;
					}
				}
			}
		}
		#endregion

		/// <summary>
		/// True only when every level of the hierarchy is flagged for reading; a hierarchy with no
		/// levels also counts as true.
		/// </summary>
		private bool HaveUsedLevelUsingOnReadFactTable(TCubeHierarchy hierarchy)
		{
			foreach (TCubeLevel level in hierarchy.Levels)
			{
				if (!level.fUseOnReadFactTable)
					return false;
			}
			return true;
		}

		#region Fact Table Read

		/// <summary>
		/// On the first pass a new internal record is appended for the row. On the second pass the
		/// record at the row's index is reused, so only the hierarchies flagged for reading are
		/// filled again.
		/// </summary>
		internal void DoOnReadFactTable(TDataRow factTableRow, bool SecondPass)
		{
			TInternalFactTableItem fInternalRow = null;
			if (SecondPass)
				fInternalRow = fInternalFactTable.fRecords[factTableRow.fRowIndex];
			else
			{

				fInternalRow = fInternalFactTable.Add();

			}
			int ALevelID = 0;
			int hierarchyLevels = 0;
			// Level IDs are walked hierarchy by hierarchy. A flagged hierarchy has its levels
			// filled in order, parents before children. Any other hierarchy is skipped by jumping
			// over its level count.
			while (ALevelID <= FLevelsList.Count - 1)
			{
				var hierarchy = FLevelsList[ALevelID].Hierarchy;
				if (HaveUsedLevelUsingOnReadFactTable(hierarchy) == true)
				{
					hierarchyLevels = hierarchy.Levels.Count;
					for (int i = 0; i < hierarchyLevels; i++)
					{

						// A true return means the row is to be ignored. The method returns before
						// the measures, so the record's measure values stay unset.
						if (fCompositeMembersFill(factTableRow, hierarchy, i, ALevelID, fInternalRow))
							return;
						++ALevelID;
					}
				}
				else
				{
					ALevelID += hierarchy.Levels.Count;
				}
			}

			// measures processing
			for (int i = 0; i < Measures.Count; i++)
			{
				string sourceField = Measures[i].SourceField;
				if (string.IsNullOrEmpty(sourceField))
					sourceField = Measures[i].FDisplayName;
				TDataColumn column = this.fFactTable.Columns[sourceField];
				fInternalRow.fMeasures[i] = factTableRow[column];
			}
		}

		/// <summary>
		/// Produces the member for one level of one fact row and stores it in the internal record
		/// and in fCompositeMembers. Returns true when the null-member or non-leaf rules say the
		/// whole row must be ignored.
		/// </summary>
		private bool fCompositeMembersFill(TDataRow factTableRow, TCubeHierarchy ACubeHierarchy, int ALevel, int ALevelID, TInternalFactTableItem fInternalRow)
		{
			bool HideSystemGeneratedMember = false;
			TCubeMember ACubeMember = null;
			TCubeMember ACubeMemberNonVirtual = null;

			TCubeLevel ACubeLevel = ACubeHierarchy.FLevels[ALevel];
			var levelHierarchy = ACubeLevel.SourceHierarchy;

			TDataRow row = null;

			// Levels on other tables read the master row reached by following the level's relation
			// path from the fact row.
			if (ACubeLevel.fDataTable == fFactTable)
				row = factTableRow;
			else
				row = factTableRow.GetMasterRow((List<TDataRelation>)ACubeLevel.fPathFromFactTable);


			TDataColumn.TBIItem BIItem = null;
			List<TDataColumn.TBIItem> BIItems = null;
			string displayName = null;
			Object data = null;
			string IDFieldValue = null;

			// A member is null when there is no row or its display value is null. A null ID on
			// another table throws, while a null ID on the fact table only makes the member null.
			bool nullMember = row == null || row[ACubeLevel.fDisplayField] == null;
			if (!nullMember && ACubeLevel.fIDField >= 0 && row[ACubeLevel.fIDField] == null)
			{
				if (row.Table != this.fFactTable)
					throw new OlapCubeException(string.Format(OLAPRes.rsecMemberIsNullError, ACubeHierarchy.Dimension.DisplayName, ACubeHierarchy.DisplayName, fFactTable.fTableName));
				nullMember = true;
			}


			if (!nullMember)
			{

				data = row[ACubeLevel.fDisplayField];
				// Dates with a format string are formatted and trimmed; every other value goes
				// through ToDisplayName.
				if ((data is DateTime) && (!string.IsNullOrEmpty(ACubeLevel.FormatString)))
					displayName = ((DateTime)data).ToString(ACubeLevel.FormatString).Trim();
				else
					displayName = row[ACubeLevel.fDisplayField].ToDisplayName();

				// The first assignment covers non-BI levels with an ID column. The second also
				// covers BI levels whenever the display value is not null.
				if (ACubeLevel.BIMembersType == TBIMembersType.ltNone && ACubeLevel.fIDField >= 0)
					IDFieldValue = (row[ACubeLevel.fIDField]).ToKeyName();


				if (data != null && ACubeLevel.fIDField >= 0)
					IDFieldValue = (row[ACubeLevel.fIDField]).ToKeyName();

				// BI columns keep one item per row, holding a rank and a date, found by the row's
				// index.
				BIItems = ((TDataTable)ACubeLevel.fDataTable).fColumns[ACubeLevel.fDisplayField].fBIItems;
				if (BIItems != null)
					BIItem = BIItems[row.fRowIndex];
			}
			else
			{
				// The hierarchy's null-member policy decides what happens: throw, drop the row by
				// flagging both the source row and the internal record, or fall back to the
				// unknown-member name.
				if (levelHierarchy.MemberIsNull == TMemberIsNull.nmRaiseException)
				{
					throw new OlapCubeException(string.Format(OLAPRes.rsecMemberIsNullError, ACubeHierarchy.Dimension.DisplayName, ACubeHierarchy.DisplayName, fFactTable.fTableName));
				}

				if (levelHierarchy.MemberIsNull == TMemberIsNull.nmIgnoreRecord)
				{
					factTableRow.fIgnore = true;
					fInternalRow.fIgnore = true;
					return true;
				}

				displayName = levelHierarchy.UnknownMemberName;
				// The unknown member is hidden only under the nmUnknownMemberHidden policy.
				HideSystemGeneratedMember = levelHierarchy.MemberIsNull == TMemberIsNull.nmUnknownMemberHidden;
			}

			// For discretized levels the display name becomes the bucket's name, as long as this
			// record was placed in a bucket.
			if (!nullMember && levelHierarchy.DiscretizationMethod != TDiscretizationMethod.dmNone)
			{
				var bucket = ACubeLevel.RecordToBucket(row.fRowIndex);

				if (bucket != null)
					displayName = bucket.fDisplayName;
			}
			
			// The short name is the display name wrapped in the bracket constants. Child levels of
			// this member later put it in front of their own names.
			StringBuilder fShortNameThis = new StringBuilder(100);
			fShortNameThis.Append(Info.rsLeftBracket).Append(displayName).Append(Info.rsRightBracket);
			var aShortName = fShortNameThis.ToString();

			
				StringBuilder SB = new StringBuilder();

			
			// For non-BI levels with a non-empty ID, the key inside the brackets is the ID, the
			// delimiter, then the display name. This way two members with the same caption but
			// different IDs get different names. BI levels and levels without an ID use the short
			// name.
			if (ACubeLevel.BIMembersType == TBIMembersType.ltNone && IDFieldValue.IsFill())
			{
				SB.Append(Info.rsLeftBracket);
				SB.Append(IDFieldValue);
				SB.Append(Info.rsMemberDelimiter);
				SB.Append(displayName);
				SB.Append(Info.rsRightBracket);
			}				
			else
				SB.Append(aShortName);

			
				// The short names of the parent members are inserted in front, nearest parent
				// first, each followed by the delimiter. For Year, Quarter and Month, the Month
				// key ends up as the Year short name, then the Quarter short name, then the Month
				// key.
				var CubeLevel = ACubeLevel;
				while (CubeLevel.fParentLevel != null)
				{
					var memberName = new StringBuilder(fCompositeMembers[CubeLevel.fParentLevel.ID].ShortName).Append(Info.rsMemberDelimiter);

					SB.Insert(0, memberName);
					CubeLevel = CubeLevel.fParentLevel;
					
				}
			
			StringBuilder sb = new StringBuilder();
			// The dimension and hierarchy names in front complete the unique name, which is the
			// lookup key in the level's UniqueNamesArray.
			if (ACubeLevel.Hierarchy.Dimension != null)
			{
				sb.Append(Info.rsLeftBracket).Append(ACubeLevel.Hierarchy.Dimension.DisplayName);
			}						
			sb.Append(Info.rsRightBracket).Append(Info.rsMemberDelimiter).Append(Info.rsLeftBracket);
			sb.Append(ACubeLevel.Hierarchy.DisplayName).Append(Info.rsRightBracket).Append(Info.rsMemberDelimiter);
			sb.Append(SB);
			var uniqueName = sb.ToString();


			// non-leaf record processing
			if (row != null && row.fNonLeafRow && !nullMember)
			{
				switch (levelHierarchy.MembersWithData)
				{
					case TMembersWithData.dmNonLeafDataException:
						throw new OlapCubeException(string.Format(OLAPRes.rsecNonLeafDataMember, ACubeHierarchy.Dimension.DisplayName, ACubeHierarchy.DisplayName,
							uniqueName));
						
					case TMembersWithData.dmLeafMembersOnly:
						factTableRow.fIgnore = true;
						fInternalRow.fIgnore = true;
						return true;
					
					// The virtual member stands for the parent's own data. It goes into the
					// internal record in place of the regular member, while fCompositeMembers
					// keeps the regular member so that child levels still link to it.
					default:
						ACubeMemberNonVirtual = fVirtualMemberFill(row, ACubeLevel);
						if (levelHierarchy.MembersWithData == TMembersWithData.dmNonLeafDataHidden)
							ACubeMemberNonVirtual.FHideSystemGeneratedMember = true;
						break;					
				}
			}


			if (!nullMember)
			{

				
					// Date levels and BI levels also store a DateTime for this level in the
					// internal record. Strings are parsed, and a failed parse or a value of any
					// other type leaves the default DateTime.
					if (ACubeLevel.FLevelType == THierarchyDataType.htDates ||
						ACubeLevel.BIMembersType != TBIMembersType.ltNone)
					{
						// Date type
						if (ACubeLevel.SourceHierarchy.CalculatedByRows)
						{
							// A calculated level's fDisplayField points at the calculated column,
							// so the source value is found by scanning for the column whose name
							// matches the display field.
							for (int i = 0; i < row.Columns.Count; i++)
							{
								if (ACubeLevel.SourceHierarchy.FDisplayField == row.Columns[i].fColumnName)
								{
									object val = row[i];
									DateTime ADate = new DateTime();
									if (val is DateTime)
									{
										ADate = (DateTime)val;
									}
									else
									{
										if ((val is string) && !DateTime.TryParse((string)val, out ADate))
											ADate = new DateTime();
									}
									fInternalRow.SetDate(ALevelID, ADate);
									break;
								}
							}
						}
						else
						{
							object val = row[ACubeLevel.fDisplayField];
							DateTime ADate = new DateTime();
							if (val is DateTime)
								ADate = (DateTime)val;
							else
							{
								if ((val is string) && !DateTime.TryParse((string)val, out ADate))
									ADate = new DateTime();
							}
							fInternalRow.SetDate(ALevelID, ADate);
						}
					}
				
			}

			// A member is created only the first time its unique name appears; later rows reuse
			// that member.
			if (!ACubeLevel.UniqueNamesArray.TryGetValue(uniqueName, out ACubeMember))
			{
				ACubeMember = new TCubeMember(ACubeLevel.Hierarchy, ACubeLevel, displayName, "", uniqueName, aShortName, false, "");
				// Whenever a display name exists, it becomes the member's data, so a discretized
				// member's data is its bucket name and not the raw number.
				if ((displayName != null) && (object)data != (object)displayName)
					data = displayName;
				ACubeMember._data = data; 
				if (BIItem != null)
				{
					ACubeMember.FRank = BIItem.fBIRank;
					ACubeMember.fBIDate = BIItem.fBIDate;
				}

					// In multi-level hierarchies the member is added to its level and linked under
					// the parent member taken from this row. Single-level hierarchies get their
					// member lists built in DoAfterReadFactTable from UniqueNamesArray.
					if (ACubeHierarchy.FLevels.Count > 1)
					{
						ACubeLevel.Members.Add(ACubeMember);
						if (ACubeLevel.fParentLevel != null)
						{
							TCubeMember ACubeMemberParent = fCompositeMembers[ACubeLevel.fParentLevel.ID];
							ACubeMember.SetParent(ACubeMemberParent);
							ACubeMemberParent.NextLevelChildren.Add(ACubeMember);
						}
					}
				


				// Write the member ID
				if ((row != null) && (ACubeLevel.fIDField >= 0) && row[ACubeLevel.fIDField] != null)
				{
					if (nullMember)
					{
						switch (levelHierarchy.MemberIsNull)
						{
							case TMemberIsNull.nmUnknownMemberVisible:
							case TMemberIsNull.nmUnknownMemberHidden:
								{
									var memberName = row[ACubeLevel.fIDField];
									ACubeMember.FStringID = memberName != null?memberName.ToKeyName( ):
										levelHierarchy.UnknownMemberName;
								}
								break;
							default:
								ACubeMember.FStringID =  row[ACubeLevel.fIDField].ToKeyName();
								break;
						}
					}
					else
					{
						ACubeMember.FStringID =  row[ACubeLevel.fIDField].ToKeyName();
					}
					// When two members share a string ID, the first one registered keeps the map
					// entry.
					if (ACubeLevel.FDatabaseIDs != null)
					{
						// No duplicates allowed
						if (!ACubeLevel.FDatabaseIDs.ContainsKey(ACubeMember.FStringID))
							ACubeLevel.FDatabaseIDs.Add(ACubeMember.FStringID, ACubeMember);
					}
					// The parent ID is stored as a key string, and ParentMemberFill creates the
					// members for ancestor rows, which may never show up in a fact row themselves.
					if (ACubeLevel.fProcessParentChild)
					{
						if (row[ACubeLevel.fParentField] != null)
						{
							ACubeMember.FStringParentID =  row[ACubeLevel.fParentField].ToKeyName();

							// Recurcive fill BDTreeLevel if it necessary
							ParentMemberFill(row, ACubeLevel);
						}
					}
				}
			}


			// fCompositeMembers always gets the regular member, while the internal record gets the
			// virtual member when one was made.
			ACubeMember.FHideSystemGeneratedMember = HideSystemGeneratedMember;
			fCompositeMembers[ALevelID] = ACubeMember;
			if (ACubeMemberNonVirtual != null)
				ACubeMember = ACubeMemberNonVirtual;
			fInternalRow.fMembers[ALevelID] = ACubeMember;
			return false;
		}

		/// <summary>
		/// required by non-leaf record (parent record) processing
		/// </summary>
		private TCubeMember fVirtualMemberFill(TDataRow ADataRow, TCubeLevel ACubeLevel)
		{
			string displayName = ADataRow[ACubeLevel.fDisplayField].ToDisplayName();
			
			string fMemberName = null;
			if ((ACubeLevel.BIMembersType == TBIMembersType.ltNone) && (ACubeLevel.fIDField >= 0))
			{
				object val = ADataRow[ACubeLevel.fIDField];
				if (val != null)
				{
					fMemberName = (val).ToKeyName();
				}
			}
			string shortName = Info.rsLeftBracket + displayName + Info.rsRightBracket;
		         
			StringBuilder sb = new StringBuilder();
			sb.Append(Info.rsLeftBracket).Append(ACubeLevel.Hierarchy.Dimension.DisplayName).Append(Info.rsRightBracket).Append(Info.rsMemberDelimiter);
			sb.Append(Info.rsLeftBracket).Append(ACubeLevel.Hierarchy.DisplayName).Append(Info.rsRightBracket).Append(Info.rsMemberDelimiter);
			sb.Append(Info.rsLeftBracket);
			if (string.IsNullOrEmpty(fMemberName))
				sb.Append(displayName);
			else
				sb.Append(fMemberName).Append(Info.rsMemberDelimiter).Append(displayName);
			sb.Append(Info.rsRightBracket).Append(Info.rsMemberDelimiter).Append("virtual");
			var uniqueName = sb.ToString();

			TCubeMember result;

			if (!ACubeLevel.UniqueNamesArray.TryGetValue(uniqueName, out result))
			{

				result = new TCubeMember(ACubeLevel.Hierarchy, ACubeLevel, displayName, "", uniqueName, shortName, false, "");

				// external visible id processing 
				string memberID = string.Empty;
				// The ID value read here is never null-checked against fIDField; when the value is
				// null, the ID part is empty.
				object idValue = ADataRow[ACubeLevel.fIDField];
				if (idValue != null)
					memberID = idValue.ToKeyName();
				result.FStringID = memberID + Info.rsMemberDelimiter + "virtual";
				
				if (ACubeLevel.FDatabaseIDs != null) ACubeLevel.FDatabaseIDs.Add(result.FStringID, result);

				// parent processing
				result.FStringParentID = memberID;
			}
			return result;
		}
		
		private void ParentMemberFill(TDataRow ADataRow, TCubeLevel ACubeLevel)
		{
		
			// Walks upward through the self relation one row at a time and ends at a row that has
			// no parent row.
			TDataRow ADataRowParent = ADataRow.GetSelfRelationRow();
			
			while (ADataRowParent != null)
			{
				string displayName = string.Empty;
				displayName = RadarUtils.ToDisplayName(ADataRowParent[ACubeLevel.fDisplayField]);
				string fMemberName = null;
				if ((ACubeLevel.BIMembersType == TBIMembersType.ltNone) && (ACubeLevel.fIDField >= 0))
					fMemberName = (ADataRowParent[ACubeLevel.fIDField]).ToKeyName();
				string shortName, uniqueName; TCubeMember result;

				shortName = Info.rsLeftBracket + displayName + Info.rsRightBracket;
				

				StringBuilder sb = new StringBuilder();
				sb.Append(Info.rsLeftBracket).Append(ACubeLevel.Hierarchy.Dimension.DisplayName).Append(Info.rsRightBracket).Append(Info.rsMemberDelimiter);
				sb.Append(Info.rsLeftBracket).Append(ACubeLevel.Hierarchy.DisplayName).Append(Info.rsRightBracket).Append(Info.rsMemberDelimiter);
				sb.Append(Info.rsLeftBracket);
				// Builds the same unique name pattern as fCompositeMembersFill for a parent-child
				// level, so an ancestor that also appears in fact rows resolves to one single
				// member.
				if (string.IsNullOrEmpty(fMemberName))
					sb.Append(displayName);
				else
					sb.Append(fMemberName).Append(Info.rsMemberDelimiter).Append(displayName);
				sb.Append(Info.rsRightBracket);
				uniqueName = sb.ToString();
				



				// Only ancestors not seen before get a member, with their ID registered and their
				// parent key stored for the linking step.
				if (!ACubeLevel.UniqueNamesArray.TryGetValue(uniqueName, out result))
				{


					result = new TCubeMember(ACubeLevel.Hierarchy, ACubeLevel, displayName, "", uniqueName, shortName, false, "");
					
					// external visible id processing 
                        result.FStringID = (ADataRowParent[ACubeLevel.fIDField]).ToKeyName();
				    if (ACubeLevel.FDatabaseIDs != null) ACubeLevel.FDatabaseIDs.Add(result.FStringID, result);

					// parent processing
					result.FStringParentID = ADataRowParent[ACubeLevel.fParentField] != null ?ADataRowParent[ACubeLevel.fParentField].ToString().Trim() : string.Empty;

				}

				// Continues with the next ancestor, even when the current one already existed.
				ADataRowParent = ADataRowParent.GetSelfRelationRow();

			}
		}
		#endregion Fact Table Read

		#region Post Read
		/// <summary>
		/// Discretizes the flagged levels, reruns the fact rows when any were discretized, then
		/// builds the member lists and counts hierarchy by hierarchy.
		/// </summary>
		internal void DoAfterReadFactTable()
		{
			// Discretization
			bool useInDiscretizationFactTable = false;

			for (int ALevelID = 0; ALevelID < FLevelsList.Count; )
			{
				var hierarchy = FLevelsList[ALevelID].Hierarchy;
				for (int i = 0; i < hierarchy.Levels.Count; i++)
				{
					var level = hierarchy.Levels[i];
					// Every level's read flag is reset and then set only for discretized levels,
					// so the second pass refills just the discretized hierarchies.
					level.fUseOnReadFactTable = false;

					if (level.NeedDiscretization)
					{
						InitDiscretizationLevel(level);
						level.fUseOnReadFactTable = true;
						useInDiscretizationFactTable = true;
					}
				}

				ALevelID += hierarchy.Levels.Count;
			}

			if (useInDiscretizationFactTable)
			{
				// The second pass rewinds the fact table and replays every row with SecondPass
				// true, reusing the existing internal records.
				fFactTable.First();
				TDataRow row;
				while ((row = fFactTable.ReadNext()) != null)
				{
					DoOnReadFactTable(row, true);

				}
			}

			for (int ALevelID = 0; ALevelID < FLevelsList.Count; )
			{
				var hierarchy = FLevelsList[ALevelID].Hierarchy;
				// Single-level hierarchies get their member lists built here from every member
				// registered under a unique name.
				if (hierarchy.Levels.Count == 1)
				{
					var level = hierarchy.Levels[0];
					var parents = level.FDatabaseIDs;

					foreach (TCubeMember ADataMember in level.UniqueNamesArray.Values)
					{
						if (level.fProcessParentChild)
						{
							TCubeMember parentMember;
							// A member whose parent ID is missing or not found among the database
							// IDs becomes a root of the level.
							if (ADataMember.FStringParentID != null &&
								parents.TryGetValue(ADataMember.FStringParentID, out parentMember))
							{
								ADataMember.SetParent(parentMember);
								parentMember.FChildren.Add(ADataMember);
							}
							else
								level.FMembers.Add(ADataMember);
						}
						else
						{
							level.FMembers.Add(ADataMember);
						}
					}

					// Rebuild the qualified names so that the members are not treated as belonging to different levels
					if (level.fProcessParentChild)
					{
						Dictionary<string, TCubeMember> dict = new Dictionary<string, TCubeMember>();
						foreach (TCubeMember m in level.UniqueNamesArray.Values)
						{
							dict.Add(m.MakeQualifiedName(), m);
						}
						level.FUniqueNamesArray = dict;
					}

					// The member count is taken from the unique-name map, so in parent-child
					// levels it counts members at every depth.
					level.FMembersCount = level.FUniqueNamesArray.Count;

					// Parent-child levels are sorted into tree order; flat levels get their BI
					// ranks updated instead.
					if (level.fProcessParentChild)
						level.SortFetchedMembersByHierarchy();
					else
						hierarchy.BIFlat_UpdateRanksFor();
				}
				else
				{
					// Multi-level hierarchies placed their members while the rows were read, so
					// only their counts are set here.
					foreach (TCubeLevel level in hierarchy.Levels)
						level.FMembersCount = level.FUniqueNamesArray.Count;
				}
				ALevelID += hierarchy.Levels.Count;
			}
		}
		#endregion Post Read

		/// <summary>
		/// Creates the engine for the given grid.
		/// </summary>
		protected override TCubeEngine CreateEngine(TCustomOLAPControl Grid)
		{
			return new TOLAPEngine(this, Grid);
		}


		/// <summary>
		/// Clears the cube.
		/// </summary>
		
		internal void Clear(bool save_metadata)
		{
			// Both modes clear the data and delete the data set's working directory. Without
			// metadata, the adapters, the internal fact table, every cached relation path, the
			// levels and the members are dropped too, the metadata GUID is reset and MapChanged
			// runs.
			fDataSet.Clear(save_metadata);
			fDataSet.fWorkingDirectory.DeleteDatasetDirectory();
			if (!save_metadata)
			{
				fTableAdapters.Clear();
				fInternalFactTable = null;
				fCompositeMembers = null;
				this.fFactTable = null;

				// Paths of the queries from the fact table
				foreach (var dim in Dimensions)
				{
					foreach (TCubeHierarchy h in dim.Hierarchies)
					{
						h.FPathFromFactTable = null;
					}
				}

				foreach (TCubeLevel level in FLevelsList)
				{
					level.fPathFromFactTable = null;
					level.fDataTable = null;
					if (level.FSourceHierarchy != null)
					{
						level.FSourceHierarchy.FPathFromFactTable = null;
					}
				}
				FLevelsList.Clear();
				frcDimensions.ClearMembers();

				FMetadataGuid = Guid.Empty;

				MapChanged();
			}
		}

		private void TransferDatabase()
		{
			try
			{
				// A source that is already a TDataSet is not read again. Exceptions are handed to
				// ErrorCatchHandler rather than leaving this method directly.
				if (!(fDataSource.DataSource is TDataSet))
					fDataSet.ReadDatabase(fDataSource);

				MapChanged();
			}
			catch (Exception theException)
			{
				ErrorCatchHandler(theException);
			}
		}

		/// <summary>
		/// Pairs a grid with the stream holding its saved state while the cube is reread.
		/// </summary>
		private struct EngineWithSave
		{
			public TCustomOLAPControl Grid;
			public Stream Stream;
		}

		/// <summary>
		/// Explicitly calls reread of the cube data
		/// </summary>
		public void RereadOLAPCubeData()
		{
			// An inactive cube is simply activated, which reads the data anyway.
			if (!this.Active)
			{
				this.Active = true;
				return;
			}
			Cursor.Current = Cursors.WaitCursor;
			try
			{
				// Saving layout
				var grids = new List<EngineWithSave>();

				foreach (TCubeEngine v in FEngineList)
				{
					var save = new EngineWithSave { Grid = v.FGrid, Stream = new MemoryStream() };
					try
					{
						// A grid whose state cannot be saved is left out of the restore list, and
						// the failure is swallowed.
						save.Grid.SaveCompressed(save.Stream, TStreamContent.GridState);
						save.Stream.Seek(0, SeekOrigin.Begin);
						grids.Add(save);
					}
					catch
					{
					}
				}

				// Calls the base InternalSetActive, not the override, so Clear(false) does not run
				// and the metadata survives the reread.
				fDataSet.Clear(true);
				this.f_OLAPCube_Active = false;
				base.InternalSetActive(false);
				fDataSet.ReadDatabase(fDataSource);
				this.f_OLAPCube_Active = true;
				base.Active = true;
				MapChanged();

				//restoring the data
				foreach (var grid in grids)
				{
					// States are loaded back in the order they were saved, and every stream is
					// closed afterwards.
					grid.Grid.Load(grid.Stream);
				}
				//close streams
				foreach (var grid in grids)
				{
					grid.Stream.Close();
				}

			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}
		#region Statistics
		/// <summary>
		/// Returns a value of the level amount sign.
		/// </summary>
		[Category("Data")]
		internal override Int32 RetrieveMembersCount(TCustomOLAPControl grid, object source)
		{

			// A level returns its root count; a member returns its parent-child children plus its
			// next-level children; anything else returns 0.
			if (source is TLevel)
			{
				var level = (TLevel)source;
				return level.FMembers.Count;
			}

			if (source is TMember)
			{
				var member = (TMember)source;
				return member.FChildren.Count + member.FNextLevelChildren.Count;

			}
			return 0;
		}
		/// <summary>
		/// Retrieves the values of the "level members" attribute.
		/// </summary>
		/// <param name="grid">Pivot OLAP Table.</param>
		/// <param name="source">"TMembers".</param>
		/// <param name="from">Fetched rows count from.</param>
		/// <param name="count">Fetched rows count.</param>
		/// <param name="list">List of the fetched "TMember"s.</param>
		/// <param name="hasNewMembers">Indicates that a new fetch is required.</param>
		internal override void RetrieveMembersPartial(TCustomOLAPControl grid, object source, Int32 from, Int32 count, List<string> list, out bool hasNewMembers)
		{
			// hasNewMembers is always false here, because every member is already in memory.
			hasNewMembers = false;

			if (list == null) return;

			list.Clear();

			if (source is TLevel)
			{
				var level = (TLevel)source;

				// Paging example: from = 20, count = 10 on 25 members adds the names at positions
				// 20 to 24.
				for (int i = from; i < from + count && i < level.FMembers.Count; i++)
				{
					list.Add(level.FMembers[i].UniqueName);
				}
			}

			if (source is TMember)
			{
				var member = (TMember)source;

				// Parent-child children are preferred; next-level children are used only when the
				// member has none.
				var m = member.FChildren;
				if (m.Count == 0)
					m = member.FNextLevelChildren;

				if (m.Count > 0)
				{
					for (int i = from; i < from + count && i < m.Count; i++)
					{
						list.Add(m[i].UniqueName);
					}
				}

			}
		}

		/// <summary>
		/// Depth-first search from the current table toward the destination, following only
		/// single-column relations where the current table is the child. On true, the relations
		/// list holds the path in order from the fact side. A dead end removes its relation again
		/// before the next one is tried.
		/// </summary>
		static bool TablesBetween(TDataSet dataSet, TDataTable currentTable, TDataTable destinationTable,
			List<TDataRelation> relations)
		{
			foreach (var rel in dataSet.Relations)
			{
				if ((rel.ChildTable == currentTable) && !relations.Contains(rel) &&
				    rel.ChildColumns.Count == 1 && rel.ParentColumns.Count == 1)
				// only formats with one parent and child column are supported
				{
					relations.Add(rel);
					if (rel.ParentTable == destinationTable)
						return true;
					if (TablesBetween(dataSet, rel.ParentTable, destinationTable, relations))
						return true;
					relations.Remove(rel);
				}
			}
			return false;
		}

		// Returns the DataRow which has the specifid value in the column.
		// The finding of the row is actually performed in the ARowColumn
		// so the AValue parameter can have a wider comparison result that just reference equivalence
		static bool FindRowInDataTable(TDataTable table, TDataColumn keyColumn, TDataColumn resultColumn, object value,
			out object result)
		{
			// The table's data is loaded and its cursor rewound before either lookup path.
			table.ReadDataAddress();
			table.First();
			TDataRow dataRow = null;
			TDataIndex primaryIndex = table.PrimaryIndex;
			// The primary index is used only when it has exactly one key column and that column is
			// keyColumn. A miss through the index returns false without falling back to a scan.
			if (primaryIndex != null
			    && primaryIndex.Table == table
			    && primaryIndex.KeyColumns.Count == 1
			    && primaryIndex.KeyFields == keyColumn.ColumnName
				)
			{
				dataRow = table.FindRow(primaryIndex, value);
				if (dataRow != null && Object.Equals(dataRow[keyColumn], value))
				{
					result = dataRow[resultColumn];
					return true;
				}
			}
			else
			{
				while ((dataRow = table.ReadNext()) != null)
				{
					if (Object.Equals(dataRow[keyColumn], value))
					{
						result = dataRow[resultColumn];
						return true;
					}

				}
			}
			result = null;
			return false;
		}

		internal override Object RetrieveInfoAttribute(TCubeMember m, String attributeName)
		{
            if(m.ParentLevel != null && m.ParentLevel.Hierarchy != null)
            {
                if(m.ParentLevel.Hierarchy.Origin == THierarchyOrigin.hoParentChild || m.ParentLevel.Hierarchy.Origin == THierarchyOrigin.hoUserDefined)
                {
                    if (m.Children != null && m.Children.Count > 0)
                    {
                        // For parent-child and user-defined members that have children, the member
                        // named by appending ".[" plus the display name and "]" to this unique
                        // name is used instead, when it exists.
                        var realMember = m.ParentLevel.Hierarchy.FindMemberByUniqueName(m.UniqueName + ".[" + m.DisplayName + "]");
                        if (realMember != null)
                            m = realMember;
                    }
                }
            }

                
			var factTable = InternalFactTable;
	
	
			var factDataTable = this.fFactTable;
	
			var hierarchy = m.Hierarchy ;
	
			var infoAttribute = m.Hierarchy.InfoAttributes.Find(attributeName);
			
	
			// When the hierarchy lacks the attribute, a total member returns "total". Otherwise
			// the member's level attributes are tried, which also switches to that level's source
			// hierarchy. If both fail, an exception is thrown.
			if (infoAttribute == null)
			{
                if (m.fIsTotal)
					return "total";
                else if(m.FParentLevel != null && m.FParentLevel.InfoAttributes != null)
                {
                    infoAttribute = m.FParentLevel.InfoAttributes.Find(attributeName);
                    if (infoAttribute != null)
                        hierarchy = m.FParentLevel.FSourceHierarchy;
                }
                if (infoAttribute == null)
                {
					throw new System.InvalidOperationException("Error Hierarchy:" + hierarchy.DisplayName + " Member:" + m.fDisplayName +  ":"+ m.UniqueName
											   + " Attribute:" + attributeName + " not found");
                }
                
				
			}
	
			if (hierarchy.DataTable == null)
			{
				throw new System.InvalidOperationException("Error Hierarchy:" + hierarchy.DisplayName + " Member:" + m.fDisplayName + " DataTable is null");
			}
			TDataTable dataTable = fDataSet.Tables[hierarchy.DataTable];
			TDataTable factAdapterTable = fDataSet.Tables[factDataTable.TableName];
			// The fact table's name must resolve to the very same table object in the internal
			// data set.
			if (factAdapterTable != factDataTable)
			{
				throw new System.InvalidOperationException();
			}
			bool hasMember = false;

			// Search for the fact row
			factDataTable.ReadDataAddress();
			factDataTable.First();
			TDataRow row;
			// Linear scan for the first fact row whose internal record holds this member at its
			// level's ID. If no row matches, the result is null. The cost grows with the number of
			// fact rows on each call.
			while ((row = factDataTable.ReadNext()) != null)
			{
				TCubeMember member = factTable.fRecords[row.RowIndex].fMembers[m.ParentLevel.ID];
				if (member != null && m == member)
				{
					hasMember = true;
					break;
				}
			}
			
			if (!hasMember) 
				return null;
		
			
			TDataColumn columnFactTable = null;
			// An attribute on the fact table itself is read straight from the matching row.
			if (dataTable == factAdapterTable)
			{
				columnFactTable = factDataTable.Columns[infoAttribute.SourceField];
				if (columnFactTable == null)
				{
					throw new System.InvalidOperationException("SourceFieldColumn of InfoAttribute in Fact table not found");
				}
				return row[columnFactTable];
			}
		
			List<TDataRelation> relations = new List<TDataRelation>();
			if (!TablesBetween(fDataSet, factAdapterTable, dataTable, relations) || (relations.Count == 0))
			{
				throw new System.InvalidOperationException("Valid relation between facct table and table of InfoAttribute not found");
			}
		
			// The first relation's child column gives the key value held in the fact row.
			columnFactTable = relations[0].ChildColumns[0];
			if (columnFactTable == null)
			{
				throw new System.InvalidOperationException("Column of InfoAttribute not found in the fact table");
			}
		
			object val = row[columnFactTable];
			if (val == null)
				return val;
			// Each hop looks up the key in the parent table and reads either the next relation's
			// child column or, on the last hop, the attribute column. For example, Fact.ProductID
			// leads to a Product row, whose CategoryID leads to a Category row that holds the
			// attribute. A null key on the way returns null.
			for (int i = 0; i < relations.Count; i++)
			{
				TDataColumn resultColumn;
				if (i + 1 < relations.Count)
					resultColumn = relations[i + 1].ChildColumns[0];
				else
					resultColumn = dataTable.Columns[infoAttribute.SourceField];
				if (!FindRowInDataTable(relations[i].ParentTable, relations[i].ParentColumns[0], resultColumn, val, out val))
				{
					throw new System.InvalidOperationException("DataRow of InfoAttributes not found");
				}
				if (val == null)
					return val;
			}
		
			return val;
		}

		/// <summary>
		/// A member is tagged when its upper-cased caption contains any term. The tag is OR-ed with
		/// its descendants' results, so every ancestor of a match is tagged too. Returns whether
		/// anything in this list was tagged.
		/// </summary>
		private static bool MemberSearch(TMembers m, string[] V)
		{
			bool result = false;
			foreach (TMember mi in m)
			{
				bool tag = false;
				string st = mi.DisplayName.ToUpper();
				for (int i = 0; (i < V.Length) && !tag; i++)
				{
					tag = st.Contains(V[i]);
				}
				mi.FTag = tag;
				if (mi.FChildren.Count > 0)
					mi.FTag |= MemberSearch(mi.FChildren, V);
				if (mi.FNextLevelChildren.Count > 0)
					mi.FTag |= MemberSearch(mi.FNextLevelChildren, V);
				result |= mi.FTag;
			}
			return result;
		}

		private static bool PreparedMemberSearch(TMembers m, string[] V)
		{
			for (var i = 0; i < V.Length; i++)
			{
				// Terms are upper-cased in place, so the caller's array is changed.
				V[i] = V[i].ToUpper();
			}
			return MemberSearch(m, V);
		}

		private static bool PreparedMemberExactSearch(TMembers m, string[] V)
		{
			bool result = false;
			foreach (TMember mi in m)
			{
				bool tag = false;
				for (int i = 0; (i < V.Length) && !tag; i++)
				{
					// Case-sensitive equality against each term, with no upper-casing.
					tag = mi.DisplayName == V[i];
				}
				mi.FTag = tag;
				if (mi.FChildren.Count > 0)
					mi.FTag |= PreparedMemberExactSearch(mi.FChildren, V);
				if (mi.FNextLevelChildren.Count > 0)
					mi.FTag |= PreparedMemberExactSearch(mi.FNextLevelChildren, V);
				result |= mi.FTag;
			}
			return result;
		}

		private void MemberQueryCompliance(TMembers m, List<string> list, bool VisibleOnly)
		{
			foreach (TMember mi in m)
			{
				// Only tagged members are collected, and with VisibleOnly only visible ones. The
				// recursion goes only through collected members, so a hidden ancestor hides its
				// whole subtree.
				if (mi.FTag)
				{
					if ((!VisibleOnly) || (mi.Visible))
					{
						list.Add(mi.UniqueName);
						if (mi.FChildren.Count > 0)
							MemberQueryCompliance(mi.FChildren, list, VisibleOnly);
						if (mi.FNextLevelChildren.Count > 0)
							MemberQueryCompliance(mi.FNextLevelChildren, list, VisibleOnly);
					}
				}
			}
		}

		/// <summary>
		/// Gets the addresses of the hierarchy members, compliant to a query.
		/// </summary>
		/// <param name="grid">The table to be generated.</param>
		/// <param name="hierarchy">The hierarchy the members of which are addressed.</param>
		/// <param name="filter">The query for the hierarchy under consideration.</param>
		/// <param name="list">The list of member addresses.</param>
		internal override void RetrieveMembersFiltered(TCustomOLAPControl grid, THierarchy hierarchy, string filter, List<string> list, out bool hasNewMembers, bool exactMatching, bool VisibleOnly)
		{
			hasNewMembers = false;
			
			if (list == null) return ;

			list.Clear();
            // The filter is split into lines, with carriage returns removed so both line-ending
            // styles work and empty lines dropped. An empty filter gives no terms, so nothing is
            // tagged and the list stays empty. The search starts from the first level's root
            // members.
            var filters = filter.Replace("\r","").Split(new string[]{"\n"}, StringSplitOptions.RemoveEmptyEntries);
			if (exactMatching)
				PreparedMemberExactSearch(hierarchy.FLevels[0].FMembers, filters);
			else
				PreparedMemberSearch(hierarchy.FLevels[0].FMembers, filters);

			MemberQueryCompliance(hierarchy.FLevels[0].FMembers, list, VisibleOnly);
		}
		#region Other functions for Measure
		internal List<TSortedColumnDataItem> GetMeasureData(TCubeMeasure CubeMeasure)
		{
			if (CubeMeasure == null) return null;
			// Built once per measure and cached in FDataSortedArray. Each item holds a non-null
			// measure value and its internal record index; null values are skipped.
			var res = (List<TSortedColumnDataItem>)CubeMeasure.FDataSortedArray;
			if (res == null)
			{
				res = new List<TSortedColumnDataItem>();
				int MeasureID = CubeMeasure.fMeasureID;
				for (int i = 0; i < fInternalFactTable.fRecords.Count; i++)
				{
					var v = fInternalFactTable.fRecords[i].fMeasures[MeasureID];
					if (v != null)
					{
						res.Add(new TSortedColumnDataItem(v, i, 0));
					}

				};
				CubeMeasure.FDataSortedArray = res;
			}

			return res;


		}

		internal List<TSortedColumnDataItem> GetMeasureData(TMeasure Measure)
		{
			if (Measure == null) return null;
			return GetMeasureData(Measure.FCubeMeasure);
		}

		internal List<TSortedColumnDataItem> GetMeasureData(String MeasureName)
		{
			TCubeMeasure CubeMeasure = Measures.FindByDisplayName(MeasureName);
			return GetMeasureData(CubeMeasure);
		}
		#endregion
		#endregion
		#region IDrillThroughInterface

		void IArrayDrilltrough.Drillthrough(IList<ICubeAddress> addresses, IList<TMeasure> measures, System.Data.DataTable dataTable, int RowsToFetch, ICollection<string> columns, TDrillThroughMethod DrillThroughMethod)
		{
			// Delegates to the engine of the first measure's grid; an empty measure list does
			// nothing.
			if (measures.Count == 0)
				return;

			measures[0].Grid.Engine.Drillthrough(addresses, measures, dataTable, RowsToFetch, columns, DrillThroughMethod);
		}

		#endregion 

		#region DataSource, DataTable and MeasureDiminsDim
		#region DataSet properties

		/// <summary>
		/// Opens or closes the cube.
		/// </summary>
		public override bool Active
		{
			get
			{
				return f_OLAPCube_Active;
			}
			set
			{
				// Assigning the current value does nothing. At runtime during initialization, the
				// request is only remembered. Activation reads the data before the flag and the
				// base state change, and in design mode only the flag changes.
				if (value == f_OLAPCube_Active)
					return;

				if (!DesignMode)
				{
					if (IsInitBusy)
					{
						fActivateOnInit = true;
						return;
					}
					if (value)
						TransferDatabase();
				}
				f_OLAPCube_Active = value;
				if (!DesignMode)
					base.Active = value;
			}
		}

		internal override void InternalSetActive(bool value)
		{
			// Deactivation wipes data and structures through Clear(false) before the base is
			// notified.
			if (!value)
				Clear(false);
			base.InternalSetActive(value);
		}

		internal override void DoActivate()
		{
			// Applies an activation that was requested while initialization was busy.
			if (fActivateOnInit)
				Active = true;
		}

		/// <summary>
		/// The internal data set of the cube.
		/// </summary>
		[Browsable(false),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TDataSet InternalDataSet
		{
			get { return fDataSet; }
		}

		/// <summary>
		/// Defines a typed or untyped DataSet as data source for the cube.
		/// </summary>
		[Category("Data")]
		[TypeConverter(typeof(TDataSetTypeConverter))]
		[Description("Defines a typed or untyped DataSet as data source for the cube.")]
		[Editor(typeof(DataSetListEditor), typeof(UITypeEditor))]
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

		#region Auto fill TableAdapterInfo if DataSet assigned
		/// <inheritdoc/>
		internal void ApplyDataSet(Type dataSetType)
		{

			// Collects the assembly-qualified names of the nested DataTable subclasses of a typed
			// DataSet. Adapters are discovered only at design time, with a site present and
			// initialization finished.
			var nestedTypes = dataSetType.GetNestedTypes();
			List<string> fNestedTables = new List<string>();
			foreach (var n in nestedTypes)
			{
				if (n.IsSubclassOf(typeof(System.Data.DataTable)))
				{
					fNestedTables.Add(n.AssemblyQualifiedName);
				}
			}
			if ((DesignMode) && (this.Site != null) && (!IsInitBusy))
			{
				InitTableAdapterInfo(fNestedTables);
			}
		} 
		#endregion
		#endregion
		#region TableAdapters Properties
		/// <summary>
		/// Automatically initializes TableAdapters according to the typed DataSet structure
		/// </summary>
		[Category("Data"),
		DefaultValue(true),
		XmlAttribute]
		public bool AutoInitAdaptors
		{
			get { return fAutoInitAdaptors; }
			set { fAutoInitAdaptors = value; }
		}

		/// <summary>
		/// The list of the TableAdapters used to fill the DataSet.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		Browsable(false),
		NotifyParentProperty(true)]
		public List<TableAdapterInfo> TableAdapters
		{
			get { return fTableAdapters; }
		}

		#region Find TableAdapter and its associated DataTable

		private static readonly Func<MethodInfo, IEnumerable<string>, bool> IsSuitableMethod = (methodInfo, s) =>
																								{
																									// A method qualifies only when it carries a
																									// DataObjectMethod attribute of type Fill and takes
																									// exactly one parameter whose type is one of the
																									// nested table types.
																									var attrs = methodInfo.GetCustomAttributes(typeof(DataObjectMethodAttribute), true);
																									if (attrs.Length == 0)
																										return false;

																									if (attrs.OfType<DataObjectMethodAttribute>().FirstOrDefault().MethodType !=
																										DataObjectMethodType.Fill)
																										return false;

																									var parameters = methodInfo.GetParameters();
																									if (parameters.Length != 1)
																										return false;

																									var parameterType = parameters[0].ParameterType.AssemblyQualifiedName;
																									if (!s.Contains(parameterType))
																										return false;
																									return true;
																								};

		private MethodInfo FindMethodToFill(IEnumerable<string> s, Type x)
		{

			// Only classes marked with both DataObject and Designer attributes are searched, and
			// the first qualifying method is returned, or null if none qualifies.
			if (x.IsEnum || x.IsInterface)
				return null;

			var attrs = x.GetCustomAttributes(true);
			if (attrs.Length == 0)
				return null;

			if (!attrs.OfType<DataObjectAttribute>().Any())
				return null;

			if (!attrs.OfType<DesignerAttribute>().Any())
				return null;

			return x.GetMethods().FirstOrDefault(
																		   m => IsSuitableMethod(m, s));
		}
		#endregion

		/// <summary>
		/// Rebuilds the table adapter list by reflection: from the data set's assembly when one is
		/// set, else from every loaded assembly; with a Site (design time), from the types the
		/// designer's type discovery service gives.
		/// </summary>
		internal void InitTableAdapterInfo(List<string> NestedTables)
		{
			// Does nothing when AutoInitAdaptors is off.
			if (!AutoInitAdaptors)
				return;

			#region Discovery of component types
			List<MethodInfo> tableAdaptersMethods = new List<MethodInfo>();

			//Discovery of all types which could
			//contain TableAdapters

			if (this.Site == null)
			{
				// Without a site, a non-string DataSet limits the search to its own assembly;
				// otherwise every loaded assembly is scanned.
				if (DataSet != null && DataSet.GetType() != typeof(string))
				{
					var a = DataSet.GetType().Assembly.GetTypes().Where(x => x.IsClass && x.IsSubclassOf(typeof(Component)));
					var s = a.Select(x => FindMethodToFill(NestedTables, x)).Where(x => x != default(MethodInfo));
					tableAdaptersMethods.AddRange(s);
				}
				else
				{
					foreach (var item in AppDomain.CurrentDomain.GetAssemblies())
					{
						var t = item.GetTypes().Where(x => x.IsClass && x.IsSubclassOf(typeof(Component)));
						var s = t.Select(x => FindMethodToFill(NestedTables, x)).Where(x => x != default(MethodInfo));
						tableAdaptersMethods.AddRange(s);
					}
				}
			}
			else
			{
				// With a site, the designer's type discovery service supplies the Component types.
				var typeService = (System.ComponentModel.Design.ITypeDiscoveryService)Site.GetService(typeof(System.ComponentModel.Design.ITypeDiscoveryService));
				var s = typeService.GetTypes(typeof(Component), true).Cast<Type>().Select(x => FindMethodToFill(NestedTables, x)).Where(x => x != default(MethodInfo));
				tableAdaptersMethods.AddRange(s);
			}

			#endregion

			// The list is rebuilt from scratch. Each table type is instantiated only to read its
			// TableName, which is recorded with the adapter's full type name and its fill method's
			// name.
			TableAdapters.Clear();
			foreach (MethodInfo method in tableAdaptersMethods)
			{
				Type dataTableType = method.GetParameters()[0].ParameterType;
				DataTable table = (DataTable)Activator.CreateInstance(dataTableType);

				TableAdapterInfo taInfo = new TableAdapterInfo(
					table.TableName,
					method.DeclaringType.FullName,
					method.Name);

				TableAdapters.Add(taInfo);
			}
		} 
        #endregion

        /// <summary>
        /// After initialization, the adapter list is moved into fTableAdapters_Design and
        /// TableAdapters is left empty.
        /// </summary>
        protected override void EndInit_Inner()
        {
            base.EndInit_Inner();
            fTableAdapters_Design.Clear();
            fTableAdapters_Design.AddRange(TableAdapters);
            TableAdapters.Clear();
        }
        #endregion

		#region DataSet methods
		/// <summary>
		/// Adds the table to the "DataSourceInfo" collection which further will be used to create the table and assign it to a cube within the "DataSet".
		/// </summary>
		/// <param name="OriginalTable">The "DataTable" OLAP Cube object is created from.</param>
		/// <returns>The table added.</returns>
		public TDataTable AddDataTable(DataTable OriginalTable)
			{
				return fDataSet.AddDataTable(OriginalTable);
			}

		/// <summary>
		/// Creates a "TDataSourceInfo" object by the information from the "DataSource" and "DbCommand".
		/// </summary>
		/// <param name="DbCommand">An object for a data source query.</param>
		/// <returns>The new "TDataSourceInfo".</returns>
		public TDataTable AddDataTable(DataTable OriginalTable, IDbCommand DbCommand)
		{
			return fDataSet.AddDataTable(OriginalTable, DbCommand);
		}
		
		/// <summary>
		/// Creates a "TDataSourceInfo" object by the information from the "DataSource" and "IDataReader".
		/// </summary>
		/// <param name="DataReader">Source "DataReader".</param>
		/// <returns>The new "TDataSourceInfo".</returns>
		public TDataTable AddDataTable(DataTable OriginalTable, IDataReader DataReader)
		{
			return fDataSet.AddDataTable(OriginalTable, DataReader);
		}

		public TDataTable AddDataTable(DataTable OriginalTable, IEnumerable Collection)
		{
			return fDataSet.AddDataTable(OriginalTable, Collection);
		}



		#endregion

		#region Measure methods
		/// <summary>
		/// Adds a measure to the array of the last added table using the given fields.
		/// </summary>
		/// <param name="SourceColumn">The table field the measure is defined with.</param>
		/// <param name="DisplayName">The measure name the data will be represented with.</param>
		/// <returns>The measure added.</returns>
		private TCubeMeasure AddMeasure(TDataColumn SourceColumn, string DisplayName)
		{
			// The display name defaults to the column name. The first measure fixes the fact
			// table, a measure from another table throws, and so does a duplicate display name.
			string fieldname = !string.IsNullOrEmpty(DisplayName) ? DisplayName : SourceColumn.ColumnName;

			if (this.fFactTable == null)
				this.fFactTable = SourceColumn.Table;

			else if (fFactTable != SourceColumn.Table)
			{
				throw new OlapCubeException(string.Format(OLAPRes.rsecSeveralMeasureTables));
			}
			if (Measures.FindByDisplayName(fieldname) != null)
				throw new OlapCubeException(string.Format(OLAPRes.rsecMeasureAlreadyExists, fieldname));

			TCubeMeasure result = new TCubeMeasure();
			// The measure is linked to this cube before its properties are set and before it is
			// added to Measures.
			result.Init(this);
			result.DisplayName = fieldname;
			result.FUniqueName = Info.GenerateMeasureUniqueName(fieldname);
			result.SourceField = SourceColumn.ColumnName;
			result.SourceFieldType = SourceColumn.DataType;
			result.FDataTable = SourceColumn.fTable.TableName;
			Measures.Add(result);

			return result;
		}

		public TCubeMeasure AddMeasure(TDataTable SourceTable, string SourceField,
			string DisplayName)
		{
			var column = SourceTable.Columns[SourceField];
			if (column == null)
				throw new OlapCubeException(string.Format(OLAPRes.rsecFieldNotFound, SourceTable.TableName, SourceField));

			return AddMeasure(column, DisplayName);
		}

		public TCubeMeasure AddMeasure(TDataTable SourceTable, String SourceField)
		{
			return AddMeasure(SourceTable, SourceField, "");
		}

		public TCubeMeasure AddMeasure(System.Data.DataTable OriginalTable, string SourceField,
			string DisplayName)
		{
			return AddMeasure(AddDataTable(OriginalTable), SourceField, DisplayName);
		}

		public TCubeMeasure AddMeasure(System.Data.DataTable OriginalTable, String SourceField)
		{
			return AddMeasure(AddDataTable(OriginalTable), SourceField, "");
		}
		#endregion

		#region Calculated measure methods

		public TCubeMeasure AddCalculatedMeasure(TDataTable SourceTable,
			Type DataType, string DisplayName,
			string SourceColumnName
			,
			string SourceColumnFormat
			)
		{
			// Needs a display name. It follows the same single-fact-table and duplicate-name rules
			// as plain measures.
			if (string.IsNullOrEmpty(DisplayName))
				throw new OlapCubeException(string.Format(OLAPRes.rsecEmptyCalcColumnName));

			if (fFactTable == null)
				fFactTable = SourceTable;

			else if (fFactTable != SourceTable)
			{
				throw new OlapCubeException(string.Format(OLAPRes.rsecSeveralMeasureTables));
			}
			if (Measures.FindByDisplayName(DisplayName) != null)
				throw new OlapCubeException(string.Format(OLAPRes.rsecMeasureAlreadyExists, DisplayName));
			AddCalculatedColumn(SourceTable, DisplayName, DataType, SourceColumnName, SourceColumnFormat);
			TCubeMeasure result = new TCubeMeasure();
			result.Init(this);
			result.CalculatedByRows = true;
			result.DisplayName = DisplayName;
			result.FUniqueName = Info.GenerateMeasureUniqueName(DisplayName);
			// SourceField is the display name, which is the calculated column created just above,
			// so DoOnReadFactTable reads that column.
			result.SourceField = DisplayName;
			result.SourceFieldType = DataType;
			result.FDataTable = SourceTable.fTableName;

			Measures.Add(result);

			return result;
		}

		public TCubeMeasure AddCalculatedMeasure(TDataTable SourceTable,
			Type DataType,
		string DisplayName,
		string SourceColumnName)
		{
			return AddCalculatedMeasure(SourceTable, DataType, DisplayName, SourceColumnName, "");

		}

		public TCubeMeasure AddCalculatedMeasure(TDataTable SourceTable,
			Type DataType,
		string DisplayName)
		{
			return AddCalculatedMeasure(SourceTable, DataType,
				DisplayName, null, null);

		}
		public TCubeMeasure AddCalculatedMeasure(System.Data.DataTable OriginalTable,
					 Type DataType,			 string DisplayName,
			 string SourceColumnName,
			string SourceColumnFormat)
		{
			if (string.IsNullOrEmpty(DisplayName))
				throw new OlapCubeException(string.Format(OLAPRes.rsecEmptyCalcColumnName));
			// A null table throws before it is added to the data set.
			if (OriginalTable == null)
				throw new OlapCubeException(string.Format(OLAPRes.rsecNoMeasureTable, DisplayName));

			return AddCalculatedMeasure(AddDataTable(OriginalTable),
				DataType, DisplayName, SourceColumnName, SourceColumnFormat);
		}

		public TCubeMeasure AddCalculatedMeasure(System.Data.DataTable OriginalTable,
		Type DataType,			string DisplayName,
		string SourceColumnName)
		{
			return AddCalculatedMeasure(OriginalTable, DataType,
				DisplayName, SourceColumnName, "");

		}

		public TCubeMeasure AddCalculatedMeasure(System.Data.DataTable OriginalTable,
		Type DataType,
		string DisplayName)
		{
			return AddCalculatedMeasure(OriginalTable, DataType,
				DisplayName, null, null);

		}

		#endregion



		#region Calculated Column methods

		public TDataColumn AddCalculatedColumn(TDataTable DataTable, 
			string ColumnName,
			Type ColumnType,
			string SourceColumnName,
			string SourceColumnFormat)
		{
			TDataColumn dataColumn = DataTable.Columns[ColumnName];
			// An existing column is accepted only when it is calculated and has the same type; it
			// is then returned as it is. A non-calculated column or a type mismatch throws.
			if ((dataColumn != null) && ((!dataColumn.fCalculated) || (dataColumn.DataType != ColumnType)))
			{
				throw new OlapCubeException(string.Format(OLAPRes.rsecDupColumn, DataTable.TableName, ColumnName));
			}

			if (dataColumn == null)
			{
				dataColumn = DataTable.fColumns.Add(ColumnName, ColumnType);
				dataColumn.fCalculated = true;
				// The source name and format are stored only when the name is non-empty and the
				// format is not null. The overloads without a format pass null and store no
				// source; those with a source name pass an empty format and keep it.
				if (!string.IsNullOrEmpty(SourceColumnName) && SourceColumnFormat != null)
				{
					dataColumn.fSourceColumnName = SourceColumnName;
					dataColumn.fSourceColumnFormat = SourceColumnFormat;
				}

			}

			return dataColumn;
		}

		public TDataColumn AddCalculatedColumn(TDataTable DataTable, string ColumnName,
					Type ColumnType, 			string SourceColumnName)		{
			return AddCalculatedColumn(DataTable,ColumnName, ColumnType, SourceColumnName, "");
						}

		public TDataColumn AddCalculatedColumn(TDataTable DataTable, string ColumnName,
			Type ColumnType)		{
			return AddCalculatedColumn(DataTable,ColumnName,ColumnType,null, null);
						}

		public TDataColumn AddCalculatedColumn(System.Data.DataTable OriginalTable,
			string ColumnName,
			Type ColumnType, 			string SourceColumnName,
			string SourceColumnFormat)
		{
			return AddCalculatedColumn(AddDataTable(OriginalTable), ColumnName,
				ColumnType,
			SourceColumnName, SourceColumnFormat);
		}

		public TDataColumn AddCalculatedColumn(System.Data.DataTable OriginalTable,
			string ColumnName,
			Type ColumnType, string SourceColumnName)
		{
			return AddCalculatedColumn(AddDataTable(OriginalTable), ColumnName,
				ColumnType,
			SourceColumnName, "");
		}

		public TDataColumn AddCalculatedColumn(System.Data.DataTable OriginalTable,
			string ColumnName,
			Type ColumnType)
		{
			return AddCalculatedColumn(AddDataTable(OriginalTable), ColumnName,
				ColumnType,
			null, null);
		}
		#endregion

		#region Dimension methods
		/// <summary>
		/// Creates a dimension with the given name in the array of the last added tables.
		/// </summary>
		/// <param name="DimensionName">Name of the dimension being created.</param>
		/// <returns>The dimension added.</returns>
		public TCubeDimension AddDimension(string DimensionName)
		{
			// Find-or-create by display name, so repeated calls with the same name return the same
			// dimension.
			TCubeDimension result = frcDimensions.FindByDisplayName(DimensionName);
			if (result == null)
			{
				result = new TCubeDimension();

				result.Init(this);
				result.DisplayName = DimensionName;
				result.UniqueName = RadarUtils.MakeUniqueName(DimensionName, null);
				Dimensions.Add(result);
			}
			return result;
		}
		#endregion

		#region Hierarchy methods

		/// <summary>
		/// Adds the created hierarchy to the given dimension in the array of the last added tables.
		/// </summary>
		/// <param name="DimensionName">The dimension name the hierarchy is added to.</param>
		/// <param name="SourceTable">Table the hierarchy fields are defined in.</param>
		/// <param name="SourceField">
		/// The table field the hierarchy is defined with.
		/// For "joint table" type hierarchies it is the foreign key of the "joint" table.
		/// </param>
		/// <param name="ParentField">
		/// The field defining the line hierarchy.
		/// For "joint table" type hierarchies it is the linked field of the joint table.
		/// </param>
		/// <param name="DisplayName">The display name of the hierarchy.</param>
		/// 
		/// <returns>The hierarchy added.</returns>
		public TCubeHierarchy AddHierarchy(string DimensionName, TDataTable SourceTable, string SourceField, string ParentField, string DisplayName)
		{
			var dim = AddDimension(DimensionName);
			// The display name defaults to the field name. A duplicate name in the dimension, a
			// missing field or a missing parent field throws.
			var displayname = string.IsNullOrEmpty(DisplayName) ? SourceField : DisplayName;
			if (dim.Hierarchies.FindByDisplayName(displayname) != null)
				throw new OlapCubeException(string.Format(OLAPRes.rsecHierarchyAlreadyExists,
					DimensionName, displayname));

			TDataColumn Field = SourceTable.fColumns[SourceField];
			if (Field == null)
			{
				throw new OlapCubeException(string.Format(OLAPRes.rsecFieldNotFound, SourceTable.TableName, SourceField));
			}
			TDataColumn Parent = null;
			if (!string.IsNullOrEmpty(ParentField))
			{
				Parent = SourceTable.fColumns[ParentField];
				if (Parent == null)
				{
					throw new OlapCubeException(string.Format(OLAPRes.rsecFieldNotFound, SourceTable.TableName, ParentField));
				}
			}

			TCubeHierarchy result = new TCubeHierarchy();
			result.Init(dim);
			result.FDisplayName = displayname;
			result.UniqueName = RadarUtils.MakeUniqueName(result.FDisplayName, dim.UniqueName);
			result.FDataTable = SourceTable.TableName;
			result.FDisplayField = SourceField;
			result.FDisplayFieldType = Field.fDataType;
			result.FOrigin = THierarchyOrigin.hoAttribute;
			// A parent field turns the hierarchy into a parent-child hierarchy and records the
			// parent field's type for the check in LevelsInit.
			if (!string.IsNullOrEmpty(ParentField))
			{
				result.FOrigin = THierarchyOrigin.hoParentChild;
				result.FParentField = ParentField;
				result.FParentFieldType = Parent.DataType;
			}

			dim.Hierarchies.Add(result);

			return result;
		}

		public TCubeHierarchy AddHierarchy(string DimensionName, System.Data.DataTable OriginalTable,
			string SourceField, string ParentField, string DisplayName)
		{
			string displayname = string.IsNullOrEmpty(DisplayName) ? SourceField : DisplayName;

			// A null table throws with the display name that would have been used.
			if (OriginalTable == null)
				throw new OlapCubeException(string.Format(OLAPRes.rsecNoHierarchyTable, displayname));
			return AddHierarchy(DimensionName, AddDataTable(OriginalTable), SourceField,
				ParentField, DisplayName);
		}

		public TCubeHierarchy AddCalculatedHierarchy(string DimensionName, System.Data.DataTable OriginalTable,
		 Type DataType,			 string DisplayName,
		string SourceColumnName,
		string SourceColumnFormat)
		{


			if (OriginalTable == null)
				throw new OlapCubeException(string.Format(OLAPRes.rsecNoHierarchyTable, DisplayName));
			return AddCalculatedHierarchy(DimensionName, AddDataTable(OriginalTable),
				DataType, DisplayName, SourceColumnName, SourceColumnFormat);

		}

		public TCubeHierarchy AddCalculatedHierarchy(string DimensionName, System.Data.DataTable OriginalTable,
		Type DataType,			 string DisplayName,
		string SourceColumnName)
		{
			return AddCalculatedHierarchy(DimensionName, OriginalTable, DataType, DisplayName, SourceColumnName, "");

		}

		public TCubeHierarchy AddCalculatedHierarchy(string DimensionName, System.Data.DataTable OriginalTable,
		Type DataType,			 string DisplayName)
		{
			return AddCalculatedHierarchy(DimensionName, OriginalTable, DataType, DisplayName, null, null);

		}

		public TCubeHierarchy AddCalculatedHierarchy(string DimensionName, TDataTable SourceTable,
		Type DataType, string DisplayName,
		string SourceColumnName,
		string SourceColumnFormat)
		{
			// A calculated hierarchy needs a display name, gets its calculated column first, and
			// is then added as an attribute hierarchy reading that column.
			if (string.IsNullOrEmpty(DisplayName))
				throw new OlapCubeException(string.Format(OLAPRes.rsecEmptyCalcColumnName));
			var dim = AddDimension(DimensionName);

			if (dim.Hierarchies.FindByDisplayName(DisplayName) != null)
				throw new OlapCubeException(string.Format(OLAPRes.rsecHierarchyAlreadyExists,
					DimensionName, DisplayName));

			AddCalculatedColumn(SourceTable, DisplayName, DataType, SourceColumnName, SourceColumnFormat);
			TCubeHierarchy result = new TCubeHierarchy();
			result.Init(dim);
			result.FCalculatedByRows = true;
			result.FDisplayName = DisplayName;
			result.UniqueName = RadarUtils.MakeUniqueName(result.FDisplayName, dim.UniqueName);
			result.FDataTable = SourceTable.TableName;
			result.FDisplayField = DisplayName;
			result.FDisplayFieldType = DataType;
			result.FOrigin = THierarchyOrigin.hoAttribute;


			dim.Hierarchies.Add(result);

			return result;
		}

		public TCubeHierarchy AddCalculatedHierarchy(string DimensionName, TDataTable SourceTable,
		Type DataType, string DisplayName,
		string SourceColumnName)
		{
			return AddCalculatedHierarchy(DimensionName, SourceTable, DataType, DisplayName, SourceColumnName, "");

		}

		public TCubeHierarchy AddCalculatedHierarchy(string DimensionName, TDataTable SourceTable,
		Type DataType, string DisplayName)
		{
			return AddCalculatedHierarchy(DimensionName, SourceTable, DataType, DisplayName, null, null);

		}


		public TCubeHierarchy AddBIHierarchy(string DimensionName,
		TDataTable SourceTable,			 string DisplayName,
		string SourceColumnName,
		TBIMembersType BIType)
		{
			// BI hierarchies get a string calculated column tagged with the BI type;
			// HierarchyTableDefine later also turns their dimension into a time dimension.
			if (string.IsNullOrEmpty(DisplayName))
				throw new OlapCubeException(string.Format(OLAPRes.rsecEmptyCalcColumnName));
			var dim = AddDimension(DimensionName);

			if (dim.Hierarchies.FindByDisplayName(DisplayName) != null)
				throw new OlapCubeException(string.Format(OLAPRes.rsecHierarchyAlreadyExists,
					DimensionName, DisplayName));

			AddCalculatedColumn(SourceTable, DisplayName, typeof(string), SourceColumnName, "").fBIType = BIType;
			TCubeHierarchy result = new TCubeHierarchy();
			result.Init(dim);
			result.FCalculatedByRows = true;
			result.FDisplayName = DisplayName;
			result.UniqueName = RadarUtils.MakeUniqueName(result.FDisplayName, dim.UniqueName);
			result.FDataTable = SourceTable.TableName;
			result.FDisplayField = DisplayName;
			result.FDisplayFieldType = typeof(string);
			result.FOrigin = THierarchyOrigin.hoAttribute;

			result.BIMembersType = BIType;
			dim.Hierarchies.Add(result);

			return result;
		}

		public TCubeHierarchy AddBIHierarchy(string DimensionName,
		System.Data.DataTable OriginalTable,			 string DisplayName,
		string SourceColumnName,
		TBIMembersType BIType)
		{
			return AddBIHierarchy(DimensionName, AddDataTable(OriginalTable),
				DisplayName, SourceColumnName, BIType);

		}

		public TCubeHierarchy MakeUpCompositeHierarchy(string DimensionName,
			string CompositeHierarchyName, TCubeHierarchy Level)
		{
			// A null level returns null without creating anything.
			if (Level == null) return null;

			TCubeHierarchy res;

			var dim = AddDimension(DimensionName);


			// A level from another dimension is cloned and given a fresh GUID as its unique name
			// before joining the target dimension; a level from the same dimension is used as it
			// is.
			if (dim == Level.Dimension)
				res = Level;
			else
			{
				res = Level.Clone();
				res.FUniqueName = Guid.NewGuid().ToString();

				dim.Hierarchies.Add(res);
			}


			// The composite is looked up by name and created as a user-defined hierarchy if
			// missing. The level is then appended as its next child.
			var composite = dim.Hierarchies.FindComposite(CompositeHierarchyName);

			if (composite == null)
			{
				composite = new TCubeHierarchy();
				composite.Init(dim);
				composite.FDisplayName = CompositeHierarchyName;
				composite.UniqueName = RadarUtils.MakeUniqueName(composite.FDisplayName, dim.UniqueName);
				composite.FOrigin = THierarchyOrigin.hoUserDefined;

				dim.Hierarchies.Add(composite);
			}

			composite.FChildrenList.Add(res);
			return composite;

		}

		public TCubeHierarchy MakeUpCompositeHierarchy(string DimensionName,
			string CompositeHierarchyName, string LevelName)
		{
			var dim = AddDimension(DimensionName);
			// FindNonComposite may return null, in which case nothing is added and null is
			// returned.
			TCubeHierarchy hierarchy = dim.Hierarchies.FindNonComposite(LevelName);
			return MakeUpCompositeHierarchy(DimensionName, CompositeHierarchyName, hierarchy);
		}

		public TCubeHierarchy MakeUpCompositeHierarchy(string DimensionName, string CompositeHierarchyName, IList<TCubeHierarchy> Levels)
		{

			TCubeHierarchy result = null;
			// Each level is appended in list order, and the composite from the last call is
			// returned; an empty list returns null.
			foreach (TCubeHierarchy level in Levels)
			{
				result = MakeUpCompositeHierarchy(DimensionName,
					CompositeHierarchyName, level);
			}

			return result;
		}

		public TCubeHierarchy MakeUpCompositeHierarchy(string DimensionName, string CompositeHierarchyName, IList<string> Levels)
		{
			var dim = AddDimension(DimensionName);
			TCubeHierarchy result = null;
			foreach (string sourceLevel in Levels)
			{
				TCubeHierarchy level = dim.Hierarchies.FindNonComposite(sourceLevel);

				result = MakeUpCompositeHierarchy(DimensionName,
					CompositeHierarchyName, level);
			}

			return result;
		}


		#endregion

		#region Events

		/// <summary>
		/// Built-in context event to notify about data ready for appending to a cube field.
		/// </summary>
		public event TCalculateFieldEvent OnCalculateField;
		/// <summary>
		/// Checks assignment of <see cref="OnCalculateField"/> event.
		/// </summary>
		internal bool OnCalculateFieldAssigned()
		{
			return OnCalculateField != null;
		}

		internal void FireOnCalculateField(TCalculateFieldArgs e)
		{
			// The Fire methods call the handler without a null check, so callers must check the
			// matching Assigned method first.
			OnCalculateField(this, e);
		}

		/// <summary>
		/// Built-in context event to notify about data ready for using by index.
		/// </summary>
		public event TDefineIndexEvent OnDefineIndex;
		internal bool OnDefineIndexAssigned()
		{
			return OnDefineIndex != null;
		}
		internal void FireOnDefineIndex(TDefineIndexArgs e)
		{
			OnDefineIndex(this, e);
		}

		/// <summary>
		/// Built-in context event to notify about the completion of the cube data reading from the fact table.
		/// </summary>
		public event TAfterReadDatabaseEvent AfterReadDatabase;
		internal bool AfterReadDatabaseAssigned()
		{
			return AfterReadDatabase != null;
		}
		internal void FireAfterReadDatabase(TAfterReadDatabaseArgs e)
		{
			AfterReadDatabase(this, e);
		}

		/// <summary>
		/// Built-in context event which notifies that <see cref="TOLAPCube"/> returns cube data from the active fact table.
		/// </summary>
		public event TBeforeReadFactTableEvent BeforeReadFactTable;
		internal bool BeforeReadFactTableAssigned()
		{
			return BeforeReadFactTable != null;
		}
		internal void FireBeforeReadFactTable(TBeforeReadFactTableArgs e)
		{
			BeforeReadFactTable(this, e);
		}

		/// <summary>
		/// Built-in context event to notify about the progress of the cube data reading from the fact table.
		/// </summary>
		public event TOnReadFactTableEvent OnReadFactTable;
		internal bool OnReadFactTableAssigned()
		{
			return OnReadFactTable != null;
		}
		internal void FireOnReadFactTable(TOnReadFactTableArgs e)
		{
			OnReadFactTable(this, e);
		}

		/// <summary>
		/// Built-in context event to notify about the completion of the cube data reading from the fact table.
		/// </summary>
		public event TAfterReadFactTableEvent AfterReadFactTable;
		internal bool AfterReadFactTableAssigned()
		{
			return AfterReadFactTable != null;
		}
		internal void FireAfterReadFactTable(TAfterReadFactTableArgs e)
		{
			AfterReadFactTable(this, e);
		}

		/// <summary>
		/// Built-in context event to notify about the cube field cell aggregation.
		/// </summary>
		public event TAggregateEvent OnAggregate;
		internal bool OnAggregateAssigned()
		{
			return OnAggregate != null;
		}
		internal void FireOnAggregate(TAggregateArgs e)
		{
			OnAggregate(this, e);
		}

		/// <summary>
		/// Occurs when a data reader for the data set is to be initialized.
		/// </summary>
		public event InitDataSetHandler OnInitDataSet;

		protected internal virtual void InitDataReader(InitDataSetHandlerArgs e)
		{
			// Unlike the Fire methods, this one is safe to call with no subscriber.
			if (OnInitDataSet != null)
				OnInitDataSet(this, e);
		}

		#endregion
		#region Save/Load Methods
		internal override void _DoWriteStream(BinaryWriter writer, object options)
		{
			// Writes, in this order: the data set, the fact table name, the measures, the
			// dimensions, one tag per level, the internal fact table, and an end tag.
			// _DoReadStream needs the levels and measures before the internal fact table.
			TStreamUtils.WriteTag(writer, Tags.tgPermanentCubeData);
			TStreamUtils.WriteStreamedObject(writer, fDataSet, Tags.tgPermanentCubeData_Dataset, true);
			TStreamUtils.WriteTag(writer, Tags.tgPermanentCubeData_FactTableName);
			// Assumes a fact table is set, which it is for a cube defined through
			// DefineHierarchyMeasureTables or the Add* methods.
			TStreamUtils.WriteString(writer, fFactTable.fTableName);


			TStreamUtils.WriteStreamedObject(writer, Measures, Tags.tgVariableCubeData_Measures);
			TStreamUtils.WriteStreamedObject(writer, Dimensions, Tags.tgVariableCubeData_Dimensions);

			// One tag per level, in FLevelsList order; a null slot is written as an empty name.
			for (int i = 0; i < FLevelsList.Count; i++)
			{
				TCubeLevel cl = FLevelsList[i];
				TStreamUtils.WriteTag(writer, Tags.tgVariableCubeData_LevelsList);
				if (cl == null)
					TStreamUtils.WriteString(writer, "");
				else
					TStreamUtils.WriteString(writer, cl.UniqueName);
			}

			TStreamUtils.WriteStreamedObject(writer, fInternalFactTable,
				Tags.tgPermanentCubeData_InternalFactTable);

			TStreamUtils.WriteTag(writer, Tags.tgPermanentCubeData_EOT);
		}

		internal override void _DoReadStream(BinaryReader reader, object options)
		{
			// Dimensions, measures and levels are cleared before the stream repopulates them.
			TStreamUtils.CheckTag(reader, Tags.tgPermanentCubeData);
			frcDimensions.Clear();
			Measures.Clear();
			FLevelsList.Clear();
			bool eof = false;
			while (!eof)
			{
				Tags tag = TStreamUtils.ReadTag(reader);
				switch (tag)
				{
					case Tags.tgPermanentCubeData_Dataset:
						TStreamUtils.ReadStreamedObject(reader, fDataSet, true);
						// The source is rebound to the loaded data set, so a later reread uses it.
						fDataSource.SetSource(fDataSet, this);
						break;
					case Tags.tgPermanentCubeData_FactTableName:
						{
							String FactTableName = TStreamUtils.ReadString(reader);
							fFactTable = fDataSet.fTables[FactTableName];
						}
						break;
					case Tags.tgVariableCubeData_Measures:
						TStreamUtils.ReadStreamedObject(reader, Measures);
						break;
					case Tags.tgVariableCubeData_Dimensions:
						TStreamUtils.ReadStreamedObject(reader, frcDimensions);
						break;
					case Tags.tgVariableCubeData_LevelsList:
						{
							String uniqueName = TStreamUtils.ReadString(reader);
							// Levels are resolved by unique name in their written order, which
							// keeps level IDs aligned with the members in the internal records.
							FLevelsList.Add(frcDimensions.FindLevel(uniqueName));
						}
						break;
					case Tags.tgPermanentCubeData_InternalFactTable:
						{
							// Sized from the levels and measures read so far, which the writer
							// emits earlier.
							if (fInternalFactTable == null)
								fInternalFactTable = new TInternalFactTable(this, FLevelsList.Count, Measures.Count);
							else
								fInternalFactTable.Clear();
							TStreamUtils.ReadStreamedObject(reader, fInternalFactTable);
						}
						break;
					case Tags.tgPermanentCubeData_EOT:
						if (AfterReadDatabaseAssigned())
						{
							TAfterReadDatabaseArgs args = new TAfterReadDatabaseArgs();
							args.fDataSet = fDataSet;
							FireAfterReadDatabase(args);
						}
						eof = true;
						break;
					// Unknown tags are skipped, so streams carrying extra tags still load.
					default:
						{
							TStreamUtils.SkipValue(reader);
						}
						break;
				}
			}
		}

		private void WriteCubeData(BinaryWriter writer, byte[] UserData)
		{
			// Frames the cube's own stream data and the caller's user data between the
			// common-stream tags.
			TStreamUtils.WriteTag(writer, Tags.tgCommonStream);
			TStreamUtils.WriteStreamedObject(writer, this, Tags.tgCommonStream_OLAPCube);
			TStreamUtils.WriteBinary(writer, UserData, Tags.tgCommonStream_UserData);
			TStreamUtils.WriteTag(writer, Tags.tgCommonStream_EOT);
		}

		private void DoSaveUncompressed(BinaryWriter writer, byte[] UserData)
		{
			if (writer == null)
				return;

			if (!Active)
				throw new OlapCubeException(OLAPRes.rsecCantSaveInactiveCube);

			TStreamUtils.WriteURCFHeader(writer, GetProductID(), TCyriTia.VersionNumber, (byte)TStreamCompressionMethod.scmCustom);
			// An 8-byte placeholder is written after the header and patched afterwards. If the
			// placeholder sits at 40 and writing ends at 1048, the size stored is 1048 − 40 − 8 =
			// 1000.
			long sizePosition = writer.BaseStream.Position;
			long size = 0;
			writer.Write(size);
			WriteCubeData(writer, UserData);
			long endPosition = writer.BaseStream.Position;
			writer.BaseStream.Seek(sizePosition, SeekOrigin.Begin);
			size = endPosition - sizePosition - 8;
			writer.Write(size);
			writer.BaseStream.Seek(endPosition, SeekOrigin.Begin);
		}

		private void DoSaveCompressed(BinaryWriter writer, byte[] UserData)
		{
			if (writer == null)
				return;

			if (!Active)
				throw new OlapCubeException(OLAPRes.rsecCantSaveInactiveCube);

			TStreamUtils.WriteURCFHeader(writer, GetProductID(), TCyriTia.VersionNumber, (byte)TStreamCompressionMethod.scmBuiltIn);
			long sizePosition = writer.BaseStream.Position;
			long size = 0;
			writer.Write(size);

			MemoryStream uncompressedStream = new MemoryStream();
			BinaryWriter uncompressedWriter = new BinaryWriter(uncompressedStream);
			WriteCubeData(uncompressedWriter, UserData);
			// The uncompressed length must fit in an int; Convert.ToInt32 throws beyond that
			// range.
			int length = Convert.ToInt32(uncompressedStream.Length);
			byte[] data = uncompressedStream.ToArray();
			uncompressedWriter.Close();
			uncompressedStream.Close();

			MemoryStream compressedStream = new MemoryStream();
			// leaveOpen keeps compressedStream usable after the deflate stream is closed, and
			// Close flushes the final block before the length is read.
			DeflateStream deflate = new DeflateStream(compressedStream, CompressionMode.Compress, true);
			deflate.Write(data, 0, data.Length);
			deflate.Flush();
			deflate.Close();

			// After the 8-byte size come the uncompressed length as an int32, the compressed
			// length as an int32, and then the compressed bytes.
			writer.Write(length);
			length = Convert.ToInt32(compressedStream.Length);
			writer.Write(length);
			compressedStream.WriteTo(writer.BaseStream);
			compressedStream.Close();

			long endPosition = writer.BaseStream.Position;
			writer.BaseStream.Seek(sizePosition, SeekOrigin.Begin);
			size = endPosition - sizePosition - 8;
			writer.Write(size);
			writer.BaseStream.Seek(endPosition, SeekOrigin.Begin);
		}


		private void DoLoad(BinaryReader reader, out byte[] UserData)
		{
			TCommonStreamProperties properties =
				TStreamUtils.GetCommonStreamProperties(reader);
			if (!properties.Correct)
			{
				throw new OlapCubeException(RadarUtils.GetResStr("rsInvalidStreamFormat"));
			}
			// Streams written under any of the three desktop product IDs are accepted.
			if ((properties.ProductID != RadarUtils.rsWinFormsDesktop) &&
				(properties.ProductID != RadarUtils.rsAspNetDesktop)
			&& (properties.ProductID != RadarUtils.rsWpfDesktop)
			)
			{
				throw new OlapCubeException(RadarUtils.GetResStr("rsCantReadAnotherProductStream"));
			}

			if (!this.StreamVersionSupported(properties.Version))
			{
				throw new OlapCubeException(RadarUtils.GetResStr("rsecStreamVersionError", properties.Version));
			}

			UserData = null;

			if (properties.CompressionMethod == (byte)TStreamCompressionMethod.scmCustom)
				DoLoadDataSetCustom(reader, out UserData);
			else
				if (properties.CompressionMethod == (byte)TStreamCompressionMethod.scmBuiltIn)
				{
					Int32 UncompressedBinary = reader.ReadInt32();
					Int32 CompressedBinary = reader.ReadInt32();
					// A negative length is refused. The declared uncompressed size is capped so
					// that adding 4096 cannot overflow, and on seekable streams the compressed
					// size may not exceed the bytes left.
					if (UncompressedBinary < 0 || UncompressedBinary > Int32.MaxValue - 4096 || CompressedBinary < 0)
						throw new OlapCubeException(RadarUtils.GetResStr("rsInvalidStreamFormat"));
					Stream baseStream = reader.BaseStream;
					if (baseStream.CanSeek && CompressedBinary > baseStream.Length - baseStream.Position)
						throw new OlapCubeException(RadarUtils.GetResStr("rsInvalidStreamFormat"));
					byte[] data = new byte[CompressedBinary];
					reader.Read(data, 0, CompressedBinary);
					MemoryStream compressedStream = new MemoryStream(data);
					compressedStream.Position = 0;

					// Uncompress
					DeflateStream stream =
						new DeflateStream(compressedStream, CompressionMode.Decompress);

					// Inflation stops at the declared size plus 4096. A stream declaring 10000
					// bytes reads at most 14096, even if it would expand further.
					long limit = (long)UncompressedBinary + 4096;
					MemoryStream unpacked = new MemoryStream();
					byte[] buffer = new byte[4096];
					while (unpacked.Length < limit)
					{
						int read = stream.Read(buffer, 0, (int)Math.Min(buffer.Length, limit - unpacked.Length));
						if (read <= 0)
							break;
						unpacked.Write(buffer, 0, read);
					}
					// The buffer holds the inflated bytes followed by zeros, and is at least the
					// declared size plus 4096 long.
					data = new byte[Math.Max((int)unpacked.Length, UncompressedBinary) + 4096];
					Buffer.BlockCopy(unpacked.GetBuffer(), 0, data, 0, (int)unpacked.Length);
					unpacked.Close();
					DoLoadDataSetCustom(new BinaryReader(new MemoryStream(data) { Position = 0 }), out UserData);
				}
		}

		private void DoLoadDataSetCustom(BinaryReader reader, out byte[] UserData)
		{
			TStreamUtils.CheckTag(reader, Tags.tgCommonStream);
			bool cubeDataRead = false;
			UserData = null;
			List<Stream> savepoints = new List<Stream>();
			try
			{
				bool eof = false;
				while (!eof)
				{
					Tags tag = TStreamUtils.ReadTag(reader);
					switch (tag)
					{
						case Tags.tgCommonStream_OLAPCube:
							{
								cubeDataRead = true;
								// When the cube is active, each grid's layout is captured as XML
								// before the cube data replaces its structures.
								if (Active) // saving the layouts of the grids
								{
									for (int i = 0; i < FEngineList.Count; i++)
									{
										TCustomOLAPControl grid = FEngineList[i].Grid;
										MemoryStream stream = new MemoryStream();
										grid.Serializer.WriteXML(stream);
										stream.Position = 0;
										savepoints.Add(stream);
									}
								}
								TStreamUtils.ReadStreamedObject(reader, this);
							}
							break;
						case Tags.tgCommonStream_UserData:
							UserData = TStreamUtils.ReadBinary(reader);
							break;
						case Tags.tgCommonStream_EOT:
							eof = true;
							if (cubeDataRead)
							{
								if (Active)
								{
									// Layouts are matched to grids by position in FEngineList, so
									// the engine list must keep the same order while the stream is
									// read.
									if (noDataSteamed > 0)
										RereadOLAPCubeData();
									for (int i = 0; i < savepoints.Count; i++)
									{
										var grid = FEngineList[i].Grid;
										grid.DoReconnect();
										grid.Serializer.ReadXML(savepoints[i]);
									}
								}
								else
								{
									// An inactive cube is marked active without reading its
									// source, and the base is activated outside design mode. When
									// data was skipped, the cube is switched off again through
									// Active.
									MapChanged();
									f_OLAPCube_Active = true;

									if (!DesignMode)
									{
										base.Active = true;
									}

									if (noDataSteamed > 0)
										Active = false;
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
				// The layout streams are closed even when reading fails.
				for (int i = 0; i < savepoints.Count; i++)
				{
					savepoints[i].Close();
					savepoints[i] = null;
				}
			}
		}


		/// <summary>
		/// Saves the metadata and the result to the Stream of format rsURL.
		/// </summary>
		/// <param name="stream">
		/// Destination data Stream.
		/// </param>
		/// <param name="UserData">
		/// Additional data to persist.
		/// </param>
		public void SaveUncompressed(Stream stream, byte[] UserData)
		{
			if (stream == null) return;

			// The stream must be seekable because the size field is patched after the data is
			// written.
			if (!stream.CanWrite || !stream.CanSeek)
			{
				throw new OlapCubeException(OLAPRes.rsCantWriteToStream);
			}
			// The writer is never disposed, so the caller's stream stays open.
			BinaryWriter writer = new BinaryWriter(stream);
			try
			{
				DoSaveUncompressed(writer, UserData);
			}
			finally
			{
				writer = null;
			}
		}
		/// <inheritdoc cref="SaveUncompressed(Stream, byte[])"/>
		public void SaveUncompressed(Stream stream, byte[] UserData, bool skipData)
		{
			// The counter stays raised only for this call and is lowered even when saving throws.
			if (skipData)
				noDataSteamed++;
			try
			{
				SaveUncompressed(stream, UserData);
			}
			finally
			{
				if (skipData)
					noDataSteamed--;
			}
		}

		/// <summary>
		/// Saves the metadata and the result to a file in rsURLStreamData format.
		/// </summary>
		/// <param name="FileName">
		/// The file the data is saved in.
		/// </param>
		/// <param name="UserData">
		/// Additional data to persist.
		/// </param>
		public void SaveUncompressed(String FileName, byte[] UserData)
		{
			// FileMode.Create truncates an existing file, and FileShare.None locks it while it is
			// written.
			FileStream stream = new FileStream(FileName, FileMode.Create,
				FileAccess.ReadWrite, FileShare.None);
			try
			{
				SaveUncompressed(stream, UserData);
			}
			finally
			{
				stream.Close();
				stream = null;
			}
		}

		///<inheritdoc cref="SaveUncompressed(Stream, byte[])"/>
		public void SaveUncompressed(Stream stream)
		{
			SaveUncompressed(stream, null);
		}

		///<inheritdoc cref="SaveUncompressed(String, byte[])"/>
		public void SaveUncompressed(String FileName)
		{
			SaveUncompressed(FileName, null);
		}
		///<inheritdoc cref="SaveUncompressed(String, byte[])"/>
		public void SaveUncompressed(String FileName, bool skipData)
		{
			if (skipData)
				noDataSteamed++;
			try
			{
				SaveUncompressed(FileName);
			}
			finally
			{
				if (skipData)
					noDataSteamed--;
			}
		}

		/// <summary>
		/// Saves the metadata and the result to the Stream of format rsURLCompressed.
		/// </summary>
		/// <param name="stream">
		/// Destination data Stream.
		/// </param>
		/// <param name="UserData">
		/// Additional data to persist.
		/// </param>
		public void SaveCompressed(Stream stream, byte[] UserData)
		{
			// A null stream is ignored, and a stream that is read-only or cannot seek throws.
			if (stream == null)
				return;


			if (!stream.CanWrite || !stream.CanSeek)
			{
				throw new OlapCubeException(OLAPRes.rsCantWriteToStream);
			}
			BinaryWriter writer = new BinaryWriter(stream);
			try
			{
				DoSaveCompressed(writer, UserData);
			}
			finally
			{
				writer = null;
			}
		}
		/// <inheritdoc cref="SaveCompressed(Stream, byte[])"/>
		public void SaveCompressed(Stream stream, byte[] UserData, bool skipData)
		{
			if (skipData)
				noDataSteamed++;
			try
			{
				SaveCompressed(stream, UserData);
			}
			finally
			{
				if (skipData)
					noDataSteamed--;
			}
		}

		///<inheritdoc cref="SaveCompressed(Stream, byte[])"/>
		public void SaveCompressed(Stream stream)
		{
			SaveCompressed(stream, null);
		}

		/// <summary>
		/// Saves the metadata and the result to a file in rsURLCompressed format.
		/// </summary>
		/// <param name="FileName">
		/// The file the data is saved in.
		/// </param>
		/// <param name="UserData">
		/// Additional data to persist.
		/// </param>
		public void SaveCompressed(String FileName, byte[] UserData)
		{

			FileStream stream = new FileStream(FileName, FileMode.Create,
				FileAccess.ReadWrite, FileShare.None);
			try
			{
				SaveCompressed(stream, UserData);
			}
			finally
			{
				stream.Close();
				stream = null;
			}
		}


		///<inheritdoc cref="SaveCompressed(String, byte[])"/>
		public void SaveCompressed(String FileName)
		{
			SaveCompressed(FileName, null);
		}

		///<inheritdoc cref="SaveCompressed(String, byte[])"/>
		public void SaveCompressed(String FileName, bool skipData)
		{
			if (skipData)
				noDataSteamed++;
			try
			{
				SaveCompressed(FileName);
			}
			finally
			{
				if (skipData)
					noDataSteamed--;
			}
		}

		/// <summary>
		/// Loads the data from a stream into which the data was saved in rsCompressed format.
		/// </summary>
		/// <param name="stream">
		/// The stream saved in rsCompressed format.
		/// </param>
		/// <param name="UserData">
		/// Additional data loaded.
		/// </param>
		public void Load(Stream stream, out byte[] UserData)
		{
			// The reader is dropped without being disposed, so the caller's stream stays open.
			BinaryReader reader = new BinaryReader(stream);
			DoLoad(reader, out UserData);
			reader = null;
		}
		///<inheritdoc cref="Load(Stream,out byte[])"/>
		public void Load(Stream stream, out byte[] UserData, bool skipData)
		{
			if (skipData)
				noDataSteamed++;
			try
			{
				Load(stream, out UserData);
			}
			finally
			{
				if (skipData)
					noDataSteamed--;
			}
		}
		///<inheritdoc cref="Load(Stream,out byte[])"/>
		public void Load(Stream stream)
		{
			byte[] UserData;
			Load(stream, out UserData);
		}
		///<inheritdoc cref="Load(Stream)"/>
		public void Load(Stream stream, bool skipData)
		{
			if (skipData)
				noDataSteamed++;
			try
			{
				Load(stream);
			}
			finally
			{
				if (skipData)
					noDataSteamed--;
			}
		}

		/// <summary>
		/// Loads the result from a file into which the data was saved in rsLayout or rsCompressed format.
		/// </summary>
		/// <param name="FileName">
		/// The file containing the data is loaded.
		/// </param>
		/// <param name="UserData">
		/// Additional loaded data.
		/// </param>
		public void Load(String FileName, out byte[] UserData)
		{

			// The file is opened read-only and shared for reading, then closed whether or not
			// loading succeeds.
			FileStream stream = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read);
			try
			{
				Load(stream, out UserData);
			}
			finally
			{
				stream.Close();
				stream = null;
			}
		}
		///<inheritdoc cref="Load(String,out byte[])"/>
		public void Load(String FileName)
		{
			byte[] UserData;
			Load(FileName, out UserData);
		}

		/// <inheritdoc cref="Load(String,out byte[])"/>
		public void Load(String FileName, bool skipData)
		{
			if (skipData)
				noDataSteamed++;
			try
			{
				Load(FileName);
			}
			finally
			{
				if (skipData)
					noDataSteamed--;
			}
		}
		#endregion
	}
}
