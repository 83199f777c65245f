using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Web.UI.WebControls;
using System.Web.UI.Design.WebControls;
using System.Web.UI.Design;
using System.Windows.Forms;
using System.Linq.Expressions;

namespace SydeMex.CyriTia.Web.Design
{
  /// <summary>
  /// Provides a design-time user interface (UI) for the web custom control by using the designer architecture.
  /// </summary>
  internal class TOLAPCubeDesigner : TCyriTiaCubeDesigner
  {
    /// <summary>
    /// Built lazily by the ActionLists getter and cleared on Dispose, so the same collection is
    /// reused while the designer lives.
    /// </summary>
    private DesignerActionListCollection actionLists;
    /// <summary>
    /// Set from the component in Initialize; every editor entry point checks it for null, because
    /// Dispose clears it.
    /// </summary>
    private TOLAPCube _Cube = null;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void EnsureControlReferences()
    {
      base.EnsureControlReferences();
      // The cube lives in the Direct assembly, so the page needs that reference in addition to the
      // ones the base class ensures.
      base.EnsureReferences(new string[] { "SydeMex.CyriTia.Web.Direct" });
    }

    /// <summary>
    /// Called immediately after the designer instance is associated with a control
    /// instance to enable designer initialization for its associated component.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Initialize(IComponent component)
    {
      // The cast runs before base initialization, so a component that is not a TOLAPCube throws
      // before the base designer is set up.
      _Cube = (TOLAPCube)component;
      // Let the base class perform any required initialization
      base.Initialize(component);
    }

    /// <summary>
    /// Marks the tag clean and then raises a component change, so the designer repaints and the
    /// edit can be saved.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Update()
    {
      // Update the tag in the component to trigger repaint
      //
      Tag.SetDirty(false);

      // change component
      RaiseComponentChanged();
    }

    /// <summary>
    /// Passing nulls reports a change to the whole component rather than to one member.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void RaiseComponentChanged()
    {
      // Notify base class about component change
      //
      RaiseComponentChanged(null, null, null);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override string GetErrorDesignTimeHtml(Exception e)
    {
      return base.GetErrorDesignTimeHtml(e);
    }

    // You need to make sure to preserve the state
    // of any components that you add to your control.
    //
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void PreFilterProperties(IDictionary properties)
    {
      base.PreFilterProperties(properties);
      // DataSourceID is replaced with a copy that carries OLAPDataSourceConverter, so the property
      // grid offers typed datasets and contexts along with data source controls.
      PropertyDescriptor propOne =
                (PropertyDescriptor)properties["DataSourceID"];

      // Create a replacement property with the data source converter attribute
      //
      propOne = TypeDescriptor.CreateProperty(
                GetType(), propOne,
                new Attribute[]{new TypeConverterAttribute(typeof(OLAPDataSourceConverter))});
      // Because the property already exists in the
      // properties collection, use array syntax to
      // overwrite the property instead of using the Add method.
      //
      properties["DataSourceID"] = propOne;
    }

    public override DesignerActionListCollection ActionLists
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (actionLists == null)
        {
          actionLists = new DesignerActionListCollection();
          actionLists.Add(new TOLAPCubeActionList(this, Component));
          actionLists.Add(new CommonActionList(Component));
        }
        return actionLists;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing)
    {
      _Cube = null;
      actionLists = null;
      if (disposing)
      {
        System.GC.Collect();
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void DoDefaultAction()
    {
      if (_Cube != null)
      {
        // The schema is read before the editor opens, so the editor always sees the current fields
        // of the data source.
        FillSchema();
        if (TCubeEditor.Editor(_Cube))
        {
          Update();
        }


      }
    }

    public override DesignerVerbCollection Verbs
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        DesignerVerbCollection dv = new DesignerVerbCollection();
        // Does the same thing as DoDefaultAction.
        DesignerVerb dvItem = new DesignerVerb("Edit Cube...", new EventHandler(ShowComponentName));
        dv.Add(dvItem);
        return dv;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void ShowComponentName(object sender, EventArgs e)
    {
      if (_Cube != null)
      {
        FillSchema();
        if (TCubeEditor.Editor(_Cube))
        {
          Update();
        }
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void FillSchema()
    {
      // Values such as "DataSet: Name" come from OLAPDataSourceConverter. Only the type name after
      // ": " is stored, and no schema is read at design time. For example, "Entities: App.Db"
      // stores "App.Db".
      if (DataSourceID.Contains(": "))
      {
        string dataObjName = DataSourceID.Substring(DataSourceID.IndexOf(": ") + 2);
        _Cube.DataSet = dataObjName;
        return;
      }

      // A schema refresh is always forced here, so a data source edited since the last read is
      // picked up.
      IDataSourceViewSchema dbSchema = GetDBSchema(true);

      if (dbSchema != null)
      {
        IDataSourceFieldSchema[] fieldsschema = dbSchema.GetFields();
        // Only the first view is used, which matches the view GetDBSchema reads.
        DesignerDataSourceView dsView = DataSourceDesigner.GetView(DataSourceDesigner.GetViewNames()[0]);

        DataTable dtSchema = new DataTable(dsView.Name);
        List<DataColumn> columnsPK = new List<DataColumn>();
        foreach (IDataSourceFieldSchema field in fieldsschema)
        {
          DataColumn column = new DataColumn(field.Name, field.DataType);
          column.AllowDBNull = field.Nullable;
          if (field.PrimaryKey)
          {
            columnsPK.Add(column);
          }
          dtSchema.Columns.Add(column);
        }

        // A primary key is set only when some field reports one. An empty key array is never
        // assigned.
        if (columnsPK.Count > 0)
        {
          dtSchema.PrimaryKey = columnsPK.ToArray();
        }
        var set = new DataSet();
        set.Tables.Add(dtSchema);
        _Cube.fDataSource.SetSource(set, _Cube);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private IDataSourceViewSchema GetDBSchema(bool needRefresh)
    {
      // This returns null when there is no data source designer or it has no views, and FillSchema
      // then leaves the cube unchanged.
      if (DataSourceDesigner == null || DataSourceDesigner.GetViewNames().Length < 1)
      {
        // There is no datasource found, so don't provide any IDataSourceViewSchema instance.
        return null;
      }
      // Retrieve a datasource view, which is used to fetch schema.
      DesignerDataSourceView dsView = DataSourceDesigner.GetView(DataSourceDesigner.GetViewNames()[0]);

      // Get the schema that will be used for drawing the control.
      if (dsView.Schema == null || needRefresh == true)
      {
        // If the schema for the current datasource view has already been refreshed,
        // refreshing it again will cause performance problems, specifically on high-latency connections
        if (DataSourceDesigner.CanRefreshSchema)
        {
          // When the source cannot refresh, the existing schema is returned, even if it is null.
          DataSourceDesigner.RefreshSchema(true);
          // Retrieve the new datasource view, which is used to fetch schema.
          dsView = DataSourceDesigner.GetView(DataSourceDesigner.GetViewNames()[0]);
        }
      }
      return dsView.Schema;
    }


  }

  internal class OLAPDataSourceConverter : DataSourceIDConverter
  {
    /// <summary>
    /// List of standard values to populate
    /// the PropertyGrid dynamically based on the cubes in theproject.
    /// </summary>
    /// <param name="context"></param>
    /// <returns></returns>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
    {
      // The base list holds the IDs of the data source controls on the page.
      var values = base.GetStandardValues(context);

      if (context == null) { return values; }
      List<string> data = new List<string>();
      List<string> cubeNames = new List<string>();

      foreach (var item in context.Container.Components)
      {
        // The grid IDs collected here are removed from the base list, so no grid appears as a data
        // source.
        if (item is TCustomOLAPGrid) { cubeNames.Add(((TCustomOLAPGrid)item).ID); }
      }

      foreach (var name in values)
      {
        if (!cubeNames.Contains(name.ToString()))
        {
          data.Add(name.ToString());
        }
      }
      // This needs the instance to be a WebControl with a site. Otherwise the service lookup
      // throws.
      WebControl webControl = context.Instance as WebControl;
      //Get the available services in the designer
      ITypeDiscoveryService service = (ITypeDiscoveryService)webControl.Site.GetService(
          typeof(ITypeDiscoveryService));
      {
        // Get all the types that inherit from DataSet
        ICollection types = service.GetTypes(typeof(object), true);
        foreach (Type t in types)
        {
          // Only direct subclasses match, so a class derived from a typed dataset is not listed.
          if (t.BaseType == typeof(DataSet))
          {
            // The insert goes one place before the last entry, so the last item of the base list
            // stays at the end. If no base values remain, Count - 1 is -1 and Insert throws.
            data.Insert(data.Count - 1, "DataSet: " + t.FullName);
          }
        }

        foreach (Type t in types)
        {
          if (t.BaseType == typeof(System.Data.Linq.DataContext))
          {
            data.Insert(data.Count - 1, "DataContext: " + t.FullName);
          }
        }

        foreach (Type t in types)
        {
          if (t.BaseType == typeof(System.Data.Objects.ObjectContext))
          {
            data.Insert(data.Count - 1, "Entities: " + t.FullName);
          }
        }

        return new StandardValuesCollection(data);
      }
    }
  }

  internal class TDataSetTypeConverter : TypeConverter
  {
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool CanConvertTo(ITypeDescriptorContext context,
        Type destType)
    {
      //If destination type is InstanceDescriptor, return true
      if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)) { return true; }
      // Type values are written as strings, using their full name.
      if (destType == typeof(string) && context != null && context.Instance != null && context.Instance.GetType() == typeof(System.Type)) { return true; }
      return base.CanConvertTo(context, destType);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override object ConvertTo(ITypeDescriptorContext context,
        System.Globalization.CultureInfo culture,
        object value, Type destType)
    {
      if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
      {
        // The value is serialized as a call to string.Copy with its text, so generated code
        // rebuilds it as a plain string.
        MethodInfo mi = typeof(string).GetMethod("Copy");
        return new System.ComponentModel.Design.Serialization.InstanceDescriptor(mi, new object[] { value.ToString() });
      }

      if (destType == typeof(string) && value != null && value.GetType() == typeof(System.Type)) { return ((Type)value).FullName; }
      return base.ConvertTo(context, culture, value, destType);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
    {
      // Any source type is accepted. ConvertFrom passes the value through unchanged.
      return true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override object ConvertFrom(ITypeDescriptorContext context,
        System.Globalization.CultureInfo culture, object value)
    {
      return value;
    }
  }
}
