/*
 * Converts any value to an empty string when a string is requested and rejects every other target
 * type, while the base class still lets the object expand into its properties.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using System.Globalization;

namespace SydeMex.CyriTia.Web
{
    internal sealed class EmptyStringExpandableObjectConverter : ExpandableObjectConverter
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override object ConvertTo(ITypeDescriptorContext context, 
            CultureInfo culture, object value, Type destinationType)
        {
            // A non-string target throws the base class's standard conversion exception instead of
            // returning a value.
            if (destinationType != typeof(string))
            {
                throw base.GetConvertToException(value, destinationType);
            }
            return string.Empty;
        }

    }

}
