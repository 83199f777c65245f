using System;
using System.ComponentModel.Design;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms.Desktop.Design
{
    /// <summary>
    /// Редактор свойства DataSource
    /// </summary>
    internal class DataSetListEditor : UITypeEditor
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            return UITypeEditorEditStyle.DropDown;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // Without the Windows Forms editor service no drop-down can be shown, so the current
            // value is returned unchanged.
            IWindowsFormsEditorService edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            if (edSvc == null)
                return value;

            ListBox list = new ListBox();
            list.Items.Add("<none>");
            ITypeDiscoveryService typedscvry = (ITypeDiscoveryService)provider.GetService(typeof(ITypeDiscoveryService));
            // Passing true excludes types from the global assembly cache, so only types from the
            // project and its non-GAC references appear.
            foreach (Object type in typedscvry.GetTypes(typeof(DataSet), true))
                list.Items.Add(type);
            // Instances already sited in the same designer container follow the types, so either a
            // type or a live component can be chosen.
            foreach (Object item in context.Container.Components)
                if (item is DataSet)
                    list.Items.Add(item);

            foreach (Object type in typedscvry.GetTypes(typeof(DataContext), true))
                list.Items.Add(type);
            foreach (Object item in context.Container.Components)
                if (item is DataContext)
                    list.Items.Add(item);
            
            foreach (Object type in typedscvry.GetTypes(typeof(System.Data.Objects.ObjectContext), true))
                list.Items.Add(type);
            foreach (Object item in context.Container.Components)
                if (item is System.Data.Objects.ObjectContext)
                    list.Items.Add(item);


            // Preselects the current value when an equal entry is in the list; otherwise nothing
            // starts selected.
            list.SelectedItem = value;
            list.BorderStyle = BorderStyle.None;
            // Any change of selection closes the drop-down at once, so a single click commits the
            // choice.
            list.SelectedValueChanged += (o, e) => edSvc.CloseDropDown();

            // DropDownControl returns only once the drop-down has closed, so the selection is read
            // afterwards.
            edSvc.DropDownControl(list);
            // The placeholder entry maps to null, which clears the property.
            if (list.Text == "<none>")
                return null;

            // A chosen type is returned as its assembly-qualified name and a DataSet, DataContext
            // or ObjectContext instance as itself; no selection gives null.
            if (list.SelectedItem == null)
                return null;
            else
                if (list.SelectedItem is System.Type)
                    return ((Type)(list.SelectedItem)).AssemblyQualifiedName;
                else
                    if (list.SelectedItem is DataSet || list.SelectedItem is DataContext || list.SelectedItem is System.Data.Objects.ObjectContext)
                        return list.SelectedItem;
                    else
                        return null;
        }
    }


    internal class TDataSetTypeConverter : TypeConverter
    {
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            // Conversion to string is claimed only when the context's instance has exactly the
            // runtime type Type; in every other case the base converter decides.
            if ((destType == typeof(string)) && (context != null) && (context.Instance != null) && (context.Instance.GetType() == typeof(Type)))
            {
                return true;
            }
            return base.CanConvertTo(context, destType);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            string stringValue = value as string;
            if ((destType == typeof(string)) && (stringValue != null) && stringValue.IsFill() && (value.GetType() == typeof(Type)))
            {
                return ((Type)value).AssemblyQualifiedName;
            }
            return base.ConvertTo(context, culture, value, destType);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            if (srcType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, srcType);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value is string)
            {
                // Type.GetType with only a name returns null when the type cannot be found, e.g. a
                // name without its assembly for a type outside the calling assembly and mscorlib.
                return Type.GetType((string)value);
            }
            return base.ConvertFrom(context, culture, value);
        }

    }

}
