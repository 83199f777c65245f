/*
 * Design-time support for the web controls. A plain left/top/right/bottom rectangle struct handles
 * geometry. Type converters feed the property grid: one turns a Type into its name and back, and
 * two offer drop-down lists of table and field names taken from an IPropertyGridLinker instance. A
 * modal editor produces a new GUID string on each edit. Two designer classes with the same logic
 * add assembly references and register the tag prefix when they initialize. A designer built on
 * one of them serves smart-tag action lists that combine a CubeID picker with common links.
 */
namespace SydeMex.CyriTia.Web.Design
{
    #region Using

    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Diagnostics;
    using System.Drawing;
    using System.Drawing.Design;
    using System.Linq;
    using System.Globalization;

    using System.Web;
    using System.Web.Compilation;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Web.UI.Design;
    using System.Web.UI.Design.WebControls;

    using System.Collections.Generic;
    using System.Reflection;

    using SydeMex.CyriTia.Common;
    #endregion

    #region TRectUsial

    /// <summary>
    /// Stores the four edges rather than location and size, so Width, Height and Size are derived
    /// by subtracting; nothing keeps Right &gt;= Left, so these can come out negative.
    /// </summary>
    internal struct TRectUsial
    {
        public int
          Left,
          Top,
          Right,
          Bottom;

        public TRectUsial(int l, int t, int r, int b)
        {
            this.Left = l; this.Top = t; this.Right = r; this.Bottom = b;
        }

        /// <summary>
        /// Copies Rectangle.Right and Bottom, which are exclusive edges (X + Width, Y + Height), so
        /// Width and Height match the source rectangle.
        /// </summary>
        public TRectUsial(Rectangle r)
        {
            this.Left = r.Left; this.Top = r.Top; this.Right = r.Right; this.Bottom = r.Bottom;
        }

        public Size Size { get { return new Size(this.Right - this.Left, this.Bottom - this.Top); } }

        public int Width { get { return Right - Left; } }

        public int Height { get { return Bottom - Top; } }

        public Point Location { get { return new Point(this.Left, this.Top); } }

        /// <summary>
        /// Rebuilds a System.Drawing rectangle from the four edges through the common helper.
        /// </summary>
        public Rectangle RectSharp { get { return TCommon.RectangleLTRB(Left, Top, Right, Bottom); } }

        /// <summary>
        /// Integer midpoint, truncated toward zero: Left = 3, Right = 8 gives 11 / 2 = 5. The sum
        /// can overflow for edges near int.MaxValue.
        /// </summary>
        public int CenterHorz
        {
            get
            {
                return (Right + Left) / 2;
            }
        }

        public int CenterVert
        {
            get
            {
                return (Top + Bottom) / 2;
            }
        }
    }

    #endregion

    /// <summary>
    /// Smart-tag list of three link actions, attached next to the control-specific list by the OLAP
    /// control designer.
    /// </summary>
    internal class CommonActionList : DesignerActionList
    {
        public CommonActionList(IComponent component)
            : base(component)
        {
        }

        /// <summary>
        /// DesignerActionMethodItem finds its method by name through reflection, so each string
        /// here must match a public method name below exactly.
        /// </summary>
        public override DesignerActionItemCollection GetSortedActionItems()
        {
            return new DesignerActionItemCollection () 
            {
                new DesignerActionMethodItem(this, "Localization", "CyriTia localization..."),
                new DesignerActionMethodItem(this, "DoSubmit", "Found a bug? Submit a ticket..."),
                new DesignerActionMethodItem(this, "DoSuggest", "Need a new feature? Suggest it...")
            };
        }

        /// <summary>
        /// Process.Start with a web address opens it with the system's default handler.
        /// </summary>
        public void Localization()
        {
            Process.Start("http://www.vendor.example/localization/CyriTiaNet.aspx?platform=asp");
        }

        public void DoSubmit()
        {
            Process.Start("http://support.vendor.example/index.php?_m=tickets&_a=submit");
        }

        public void DoSuggest()
        {
            Process.Start("http://feedback.vendor.example/");
        }
    
    }

    /// <summary>
    /// Convert type to string and vice versa
    /// </summary>
    internal class TTypeTypeConverter : TypeConverter
    {
        /// <summary>
        /// Only string is accepted as a target, which limits the property grid to displaying and
        /// editing text.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            return (destType == typeof(string));
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (destType != typeof(string))
                throw new ArgumentException("Wrong type for conversion");

            // For a Type, ToString gives the namespace-qualified name without the assembly, so
            // this is the text that ConvertFrom later parses.
            return value.ToString();
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            return (srcType == typeof(string));
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            // The one-argument Type.GetType returns null rather than throwing when nothing
            // matches. A name that is not assembly-qualified is looked up only in the calling
            // assembly and mscorlib.
            return Type.GetType(value.ToString());
        }
    }
 
    /// <summary>
    /// ComboBox for dataTable properties
    /// </summary>
    internal class TDisplayFieldTypeConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            return (destType == typeof(string));
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string))
            {
                if (value == null)
                    return null;
                else
                    return value.ToString();
            }
            else
                return base.ConvertTo(context, culture, value, destType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            return (srcType == typeof(string));
        }

        /// <summary>
        /// Stores the selected text as is, with no check against the standard values list.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return (string)value;
        }

        /// <summary>
        /// Builds the drop-down from the field list stored under the linker's current DataTable in
        /// TableToIDFields. If the instance is not a linker or the lookup yields null, the list is
        /// empty.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            var cube = context.Instance as IPropertyGridLinker;
            IEnumerable<string> fields = null;

            if (cube != null)
            {
                fields = cube.TableToIDFields[cube.DataTable];
            }

            ArrayList tables = new ArrayList();

            if (fields != null)
                foreach (string tbl in fields)
                    tables.Add(tbl);

            return new StandardValuesCollection(tables.ToArray());
        }

        /// <summary>
        /// Hierarchies that come from a named set or are user-defined get no drop-down. Any other
        /// instance, including one that is not a hierarchy, does. A null context gives false.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            if (context == null)
                return false;

            if (context.Instance is TCubeHierarchy)
            {
                var h = context.Instance as TCubeHierarchy;
                return h.Origin != THierarchyOrigin.hoNamedSet && h.Origin != THierarchyOrigin.hoUserDefined;
            }

            return true;
        }
    }

    /// <summary>
    /// ComboBox for dataTable properties
    /// </summary>
    internal class TDataTableTypeConverter : TypeConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            return (destType == typeof(string));
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string))
            {
                if (value == null)
                    return null;
                else
                    return value.ToString();
            }
            else
                return base.ConvertTo(context, culture, value, destType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            return (srcType == typeof(string));
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            return (string)value;
        }

        /// <summary>
        /// Lists every key of TableToIDFields as a table name. These are the same keys that
        /// TDisplayFieldTypeConverter uses to look up the fields of the chosen table.
        /// </summary>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            var cube = context.Instance as IPropertyGridLinker;
            ArrayList tables = new ArrayList();

            if (cube != null)
                foreach (string tbl in cube.TableToIDFields.Keys)
                    tables.Add(tbl);

            return new StandardValuesCollection(tables.ToArray());
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            if (context == null)
                return false;

            if (context.Instance is TCubeHierarchy)
            {
                var h = context.Instance as TCubeHierarchy;
                return h.Origin != THierarchyOrigin.hoNamedSet && h.Origin != THierarchyOrigin.hoUserDefined;
            }

            return true;
        }
    }

    /// <summary>
    /// TGuid editor
    /// </summary>
    internal class CommunicationGuidEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.Modal;
        }

        /// <summary>
        /// Ignores the incoming value and returns a fresh lowercase GUID string each time. The loop
        /// draws again until the first character is one of a to f. With 6 of the 16 hex digits
        /// qualifying, it takes about 2.7 draws on average, and the result never starts with a
        /// digit.
        /// </summary>
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            string s;
            char[] chars = { 'a', 'b', 'c', 'd', 'e', 'f' };
            do s = Guid.NewGuid().ToString().ToLower();
            while (chars.All(item => item != s[0]));

            return s;
        }
    }

    /// <summary>
    /// Designer for data-bound controls. Its reference and tag-prefix logic is the same as
    /// RSCompositeControlDesigner's.
    /// </summary>
    internal class TCyriTiaCubeDesigner : DataBoundControlDesigner
    {
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            // Deserialize does not seem to get called after "Add to toolbox"
            EnsureControlReferences();

            // Additionally, register TagPrefix as early as possible
            // (would register again on deserialize)
            this.RegisterTagPrefix(typeof(TCyriTia));
        }
        /// <summary>
        /// Looked up again on each access, so it is null whenever the design surface offers no
        /// IDesignerHost service.
        /// </summary>
        internal IDesignerHost DesignerHost
        {
            get { return GetService(typeof(IDesignerHost)) as IDesignerHost; }
        }

        /// <summary>
        /// Adds to the name of each assembly that starts with the product prefix the component
        /// assembly's full-name tail, the part from its first comma with version, culture and key
        /// token. The referenced assemblies then bind to the same build as the control, and other
        /// names pass through unchanged. Nothing happens without a designer host.
        /// </summary>
        internal void EnsureReferences(string[] assemblies)
        {
            if (DesignerHost != null)
            {
                string qualifier = Component.GetType().Assembly.FullName;
                qualifier = qualifier.Substring(qualifier.IndexOf(','));

                var assms = assemblies.Select(item => item.StartsWith("SydeMex.CyriTia.Web")
                                         ? item + qualifier : item);
                ReferencesHelper.EnsureReferences(DesignerHost, assms.ToArray());
            }
        }
        /// <summary>
        /// Virtual so that subclasses can add more assembly names to the list.
        /// </summary>
        internal virtual void EnsureControlReferences()
        {
            EnsureReferences(new[] { "SydeMex.CyriTia.Web" });
        }

        /// <summary>
        /// Skipped when there is no root designer or only a placeholder one, detected by its
        /// runtime type name.
        /// </summary>
        private void RegisterTagPrefix(Type type)
        {
            if ((this.RootDesigner != null) && !this.IsRootDesignerDummy())
                this.RootDesigner.ReferenceManager.RegisterTagPrefix(type);
        }

        private bool IsRootDesignerDummy()
        {
            return ((this.RootDesigner != null) && (this.RootDesigner.GetType().Name == "DummyRootDesigner"));
        }
    }

    /// <summary>
    /// Composite-control counterpart of TCyriTiaCubeDesigner. Initialization adds references first
    /// and then registers the tag prefix.
    /// </summary>
    internal class RSCompositeControlDesigner : CompositeControlDesigner
    {
        public override void Initialize(IComponent component)
        {
            base.Initialize(component);

            // Deserialize does not seem to get called after "Add to toolbox"
            EnsureControlReferences();

            // Additionally, register TagPrefix as early as possible
            // (would register again on deserialize)
            this.RegisterTagPrefix(typeof(TCyriTia));
        }
        internal IDesignerHost DesignerHost
        {
            get { return GetService(typeof(IDesignerHost)) as IDesignerHost; }
        }

        internal void EnsureReferences(string[] assemblies)
        {
            if (DesignerHost != null)
            {
                string qualifier = Component.GetType().Assembly.FullName;
                qualifier = qualifier.Substring(qualifier.IndexOf(','));

                var assms = assemblies.Select(item => item.StartsWith("SydeMex.CyriTia.Web")
                                         ? item + qualifier : item);
                ReferencesHelper.EnsureReferences(DesignerHost, assms.ToArray());
            }
        }
        internal virtual void EnsureControlReferences()
        {
            EnsureReferences(new[] { "SydeMex.CyriTia.Web" });
        }

        private void RegisterTagPrefix(Type type)
        {
            if ((this.RootDesigner != null) && !this.IsRootDesignerDummy())
                this.RootDesigner.ReferenceManager.RegisterTagPrefix(type);
        }

        private bool IsRootDesignerDummy()
        {
            return ((this.RootDesigner != null) && (this.RootDesigner.GetType().Name == "DummyRootDesigner"));
        }
    }

    /// <summary>
    /// Custom ControlDesigner serves as a clone of the standard designer,
    /// but extends Smart tags functionality adding the ability to show
    /// SilverlightOLAPControlDesigner - an enhanced smart tags.
    /// </summary>
    internal class SilverlightOLAPControlDesigner : RSCompositeControlDesigner
    {
        /// <summary>
        /// Holds the designed component as a TOLAPGridGeneric, set in Initialize and cleared on
        /// Dispose.
        /// </summary>
        private TOLAPGridGeneric fGrid;
        private DesignerActionListCollection actionLists;
      
        public override string GetDesignTimeHtml()
        {
            // Renders a placeholder box at design time instead of running the control's own
            // rendering.
            return this.CreatePlaceHolderDesignTimeHtml();
        }

        public override void Initialize(IComponent component)
        {
            // The cast throws InvalidCastException when the designer is attached to any other
            // component type. It runs before base.Initialize, so the field is set before
            // references and the tag prefix are handled.
            fGrid = (TOLAPGridGeneric)component;
            base.Initialize(component);
        }

        /// <summary>
        /// Built on first access and cached until Dispose. The control-specific list comes first,
        /// so its CubeID item appears above the common links.
        /// </summary>
        public override DesignerActionListCollection ActionLists
        {
            get
            {
                if (actionLists == null)
                {
                    actionLists = new DesignerActionListCollection();
                    actionLists.Add(new TOLAPControlActionList(base.Component));
                    actionLists.Add(new CommonActionList(this.Component));
                }

                return actionLists;
            }
        }

        protected override void Dispose(bool disposing)
        {
            fGrid = null;
            actionLists = null;

            base.Dispose(disposing);
        }
    }

    /// <summary>
    /// Custom DesignerActionList serves as a list of available Smart tag actions.
    /// </summary>
    internal class TOLAPControlActionList : DesignerActionList
    {
        /// <summary>
        /// Null when the component is not a TOLAPGridGeneric, because the constructor uses an 'as'
        /// cast.
        /// </summary>
        internal TOLAPGridGeneric fGrid;

        public TOLAPControlActionList(IComponent component)
            : base(component)
        {
            fGrid = component as TOLAPGridGeneric;
        }

        /// <summary>
        /// Returns a list of actions declared in Smart tags specific to this control.
        /// </summary>
        public override DesignerActionItemCollection GetSortedActionItems()
        {
            // The item name must equal the CubeID property below, because the smart-tag panel
            // binds to it by reflection and uses its TypeConverter for the drop-down.
            return
                new DesignerActionItemCollection()
                    {
                        new DesignerActionPropertyItem("CubeID", "Choose Cube source"),
                    };
        }

        // Helper method to locate a property by name.
        internal PropertyDescriptor GetPropertyByName(string propName)
        {
            // Looks the property up on the grid itself, not on this list, so the returned
            // descriptor sets the real component property.
            PropertyDescriptor prop = TypeDescriptor.GetProperties(fGrid)[propName];
            if (prop == null)
                throw new ArgumentException("Matching TOLAPControl property not found!", propName);
            else
                return prop;
        }

        /// <summary>
        /// The converter attribute is placed on this proxy property because the smart-tag panel
        /// reads attributes from the action list, not from the grid.
        /// </summary>
        [TypeConverter(typeof(CubeIDConverter))]
        public string CubeID
        {
            get
            {
                return fGrid.CubeID;
            }
            set
            {
                // Leaves the component alone when the value is unchanged.
                if (value == fGrid.CubeID)
                    return;
                
                // Writes through the property descriptor rather than assigning fGrid.CubeID
                // directly, so the change takes the same path the property grid uses.
                GetPropertyByName("CubeID").SetValue(fGrid, value);
            }
        }
    }
}
