/*
 * Converts TPredefinedPageSize values for the property grid and designer serialization. A value
 * appears as its ToString text, text typed in is read back through TPredefinedPageSize.Parse, and
 * generated code recreates a value by calling Parse with that same text. The drop-down list is
 * made by reading every public static property of TPredefinedPageSize once and caching the
 * results. A value round-trips only if Parse accepts what ToString produces.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.ComponentModel.Design.Serialization;
using System.Runtime.CompilerServices;

namespace SydeMex.CyriTia.Web.Design
{
    //****************************************************************
    // TPredefinedPageSizeTypeConverter class
    //****************************************************************
    internal class TPredefinedPageSizeTypeConverter : TypeConverter
    {
        /// <summary>
        /// Cache for the standard values; it stays null until GetStandardValues is first called.
        /// </summary>
        private TypeConverter.StandardValuesCollection values;

        // Allow conversion from object to string
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            if (destType == typeof(InstanceDescriptor) || destType == typeof(string))
            {
                return true;
            }

            return base.CanConvertTo(context, destType);
        }

        // Allow conversion from object to string
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(InstanceDescriptor))
            {
                // Looks up a public method by name, so a second public Parse overload would make
                // GetMethod throw AmbiguousMatchException.
                MethodInfo ci = typeof(TPredefinedPageSize).GetMethod("Parse");

                // The descriptor makes code generation write a call to Parse with the value's
                // text; a null value throws NullReferenceException here.
                return new InstanceDescriptor(ci, new object[] { value.ToString() });
            }

            if (destType == typeof(string))
            {
                return value.ToString();
            }

            // Other destination types go to the base converter, which throws NotSupportedException
            // when it cannot handle them.
            return base.ConvertTo(context, culture, value, destType);
        }

        // Indicate support for converting from string
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            if (srcType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, srcType);
        }

        // Implement conversion from string
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is string)
            {
                return TPredefinedPageSize.Parse((string)value);
            }

            // Anything that is not a string falls to the base converter, which throws
            // NotSupportedException.
            return base.ConvertFrom(context, culture, value);
        }

        // Indicate that we support a list of standard values
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            // GetStandardValuesExclusive is not overridden, so the list is offered but text
            // outside it can still be entered.
            return true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private PropertyInfo[] GetProperties()
        {
            // Every public static property is returned, whatever its type, and reflection does not
            // promise any order.
            return typeof(TPredefinedPageSize).GetProperties(BindingFlags.Static | BindingFlags.Public);
        }

        // Provide the list of standard values.

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Built once for each converter instance; later calls return the same collection.
            if (values == null)
            {
                ArrayList sizesArray = new ArrayList();

                foreach (PropertyInfo element in GetProperties())
                {
                    object[] sizeTemp = null;
                    // The null target reads a static property, and the null index array is used
                    // because these properties take no index.
                    sizesArray.Add(element.GetValue(null, sizeTemp));
                }

                values = new TypeConverter.StandardValuesCollection(sizesArray.ToArray());
            }

            return values;
        }
    }
}
