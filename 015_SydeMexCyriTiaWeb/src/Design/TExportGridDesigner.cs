/*
 * Supplies design-time support for the export control and the OLAP grid. The designer draws a
 * placeholder box and hands the smart-tag panel an action list. Each action list exposes one ID
 * property and menu commands that open an external page. ID edits go through the property
 * descriptor rather than a direct assignment. The enum converter shows an enum's
 * DescriptionAttribute text in the property grid and maps that text back to the enum.
 */
using System;
using System.Web.UI; 
using System.Security.Permissions; 
using System.ComponentModel; 
using System.Web.UI.WebControls; 
using System.Web.UI.Design; 
using System.ComponentModel.Design; 
using System.Web;

namespace SydeMex.CyriTia.Web.Design
{
  /// <summary>
  /// Initialize must run first, because GetDesignTimeHtml reads the control it stores.
  /// </summary>
  internal class TExportGridDesigner : ControlDesigner
  {
    TOLAPExport _ExportGrid;

    private DesignerActionListCollection actionLists;

    public override string GetDesignTimeHtml()
    { 
      // With no GridID set, the placeholder shows a sample binding expression as a hint; once one
      // is set, the box carries no extra text.
      string placeHolder = (String.IsNullOrEmpty(_ExportGrid.GridID))?"<%# DataBinder.Eval(Container.DataItem, \"mycolumnname\")%> \n\n" : string.Empty;

      return CreatePlaceHolderDesignTimeHtml(placeHolder);
    }
    public override void Initialize(IComponent component)
    {
      // The cast throws InvalidCastException for any component that isn't a TOLAPExport, so the
      // designer works only on that type.
      _ExportGrid = (TOLAPExport)component;

      base.Initialize(component);
    }
   
    public override DesignerActionListCollection ActionLists
    {
      get 
      {
        // Builds the list once and reuses it; Dispose clears it.
        if (null == actionLists)
        {
          actionLists = new DesignerActionListCollection();
          actionLists.Add(new TExportGridActionList(this.Component));
        }
        return actionLists;
      }
    }

    protected override void Dispose(bool disposing)
    {
      // Drops the references so the designed control and its action list aren't held after the
      // designer goes away.
      _ExportGrid = null;
      actionLists = null;
      base.Dispose(disposing);
    }
  }

  
   
  internal class TExportGridActionList : DesignerActionList 
  { 

      internal TOLAPExport _ExportGrid;

      /// <summary>
      /// The 'as' cast leaves _ExportGrid null for other components, and GridID would then throw
      /// NullReferenceException.
      /// </summary>
      public TExportGridActionList(IComponent component) : base(component)
      {
          _ExportGrid = component as TOLAPExport;
      }
      
      public override DesignerActionItemCollection GetSortedActionItems() 
      { 
          DesignerActionItemCollection items = new DesignerActionItemCollection();

        // Items bind by name: the property item finds this class's GridID property, and the method
        // items find the public methods by reflection, so renaming either breaks the panel.
        items.Add(new DesignerActionPropertyItem("GridID", "Grid ID"));
          items.Add(new DesignerActionMethodItem(this, "Localization", "Localization"));
          items.Add(new DesignerActionMethodItem(this, "GettingStarted", "Getting Started"));

          return items; 
      }

      public void Localization()
      {
          System.Diagnostics.Process.Start("http://www.vendor.example/rcwebxm/demos/csharp/localization/");
      }

      public void GettingStarted()
      {
                            System.Diagnostics.Process.Start("http://www.vendor.example/rcwebxm/support/Demos/docs4/CSharp_demos/getting_started.htm");
      }
      private PropertyDescriptor GetPropertyByName(String propName) 
      { 
          PropertyDescriptor prop; 

          prop = TypeDescriptor.GetProperties(_ExportGrid)[propName]; 

          // An unknown name throws here instead of returning null, so the setter never calls
          // SetValue on a missing descriptor.
          if (null == prop) throw new ArgumentException("Error getting property named \"" + propName + "\"", propName); 

          return prop; 
      }
      [TypeConverter(typeof(TOLAPExport.GridIDConverter))] 
      public string GridID
      {
          get { return _ExportGrid.GridID; }
          set
          {
              // Skips an unchanged value so no needless change is recorded.
              if (value == _ExportGrid.GridID) return; 
              // Setting through the descriptor raises the designer's component-change
              // notifications, so the edit is persisted, which a plain assignment wouldn't do.
              GetPropertyByName("GridID").SetValue(_ExportGrid, value); 
          }
      }
  } 
   


  internal  class TEnumTypeConverter : EnumConverter
  { 
      private Type _enumType;

      public TEnumTypeConverter(Type type) :  
          base(type) 
      {
          _enumType = type;
      }


      public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
      {
          // Allowing InstanceDescriptor lets the value be written out as a call to
          // Enum.Parse(type, name).
          if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
          {
              return true;
          }
          return destType == typeof(string);
      }

      public override object ConvertTo(ITypeDescriptorContext context,
          System.Globalization.CultureInfo culture, object value, Type destType)
      {
          
          if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
          {
              System.Reflection.MethodInfo mi = typeof(Enum).GetMethod("Parse",
                    new Type[] { typeof(Type), typeof(string) });
              return new System.ComponentModel.Design.Serialization.InstanceDescriptor(
                  mi, new object[] { _enumType, value.ToString() });
          }

          // The value must be a defined member: for an undefined value Enum.GetName gives null and
          // GetField throws. For example, a member marked [Description("Sum of values")] displays
          // as "Sum of values", and one without the attribute displays as its name.
          System.Reflection.FieldInfo fi = _enumType.GetField(Enum.GetName(_enumType, value));
          DescriptionAttribute att = (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));

          if (att != null)
          {
              return att.Description;
          }
          return value.ToString();
      }

      public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
      {
          return (srcType == typeof(string));
      }


      public override object ConvertFrom(ITypeDescriptorContext context,
          System.Globalization.CultureInfo culture, object value)
      {
          // The description is matched first, then the member name. An unmatched string makes
          // Enum.Parse throw ArgumentException, since the match is case-sensitive. A non-string
          // value fails the cast.
          System.Reflection.FieldInfo[] fields = _enumType.GetFields();
          foreach (System.Reflection.FieldInfo fi in fields)
          {
              DescriptionAttribute att = (DescriptionAttribute)Attribute.GetCustomAttribute(fi, typeof(DescriptionAttribute));
              // if the attribute equal to the current value, return corresponding enum
              if (att != null && (string)value == att.Description)
                  return Enum.Parse(_enumType, fi.Name);
          }
          // else use default converter.
          return Enum.Parse(_enumType, (string)value);
      }
  }

   /// <summary>
   /// Mirrors TExportGridActionList but edits CubeID on the grid; fGrid is null for other component
   /// types.
   /// </summary>
   internal class TOLAPGridActionList : DesignerActionList
  {
        internal TOLAPGridGeneric fGrid;

        public TOLAPGridActionList(IComponent component): base(component) 
      {
        fGrid = component as TOLAPGridGeneric;
      }


      public override DesignerActionItemCollection GetSortedActionItems()
      {
          DesignerActionItemCollection items = new DesignerActionItemCollection();

          items.Add(new DesignerActionPropertyItem("CubeID", "CubeID:"));

          items.Add(new DesignerActionMethodItem(this, "Localization", "Localization"));

          return items;
      }
      public void Localization()
      {
          System.Diagnostics.Process.Start("http://www.vendor.example/rcwebxm/demos/csharp/localization/");
      }

      private PropertyDescriptor GetPropertyByName(String propName)
      {
          PropertyDescriptor prop;
          prop = TypeDescriptor.GetProperties(fGrid)[propName];
          if (null == prop)
              throw new ArgumentException(
                 "Error: Property not found for " + propName, propName);
          else
              return prop;
      }

       [TypeConverter(typeof(SydeMex.CyriTia.Web.CubeIDConverter))] 
      public string CubeID
      {
          get { return fGrid.CubeID; }
          set
          {
              if (value == fGrid.CubeID) return; 
              // The descriptor lookup throws ArgumentException if CubeID is missing; otherwise the
              // edit raises change notifications like GridID does.
              GetPropertyByName("CubeID").SetValue(fGrid, value);
          }
      }

      
      
     
  }

   
}
