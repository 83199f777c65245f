/*
 * Lets a property grid show a colour-scheme value as text, turn text back into a scheme through
 * TColorSchemes.Parse, and offer a drop-down of the schemes in TColorSchemes.Items.
 */
using System;
using System.Collections;
using System.ComponentModel;

namespace SydeMex.WinForms.Grid
{
    internal class TOIColorerChemsTypeConverter : TypeConverter
    {
        /// <summary>
        /// Built on the first request and reused afterwards, so Items is read only once per
        /// converter instance.
        /// </summary>
        private TypeConverter.StandardValuesCollection fStandardValues;
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            if (destType == typeof(string))
            {
                return true;
            }
            return false;
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(string))
            {
                return value.ToString();
            }
            return base.ConvertTo(context, culture, value, destType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            if (srcType == typeof(string))
            {
                return true;
            }
            return false;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Only string passes CanConvertFrom, and the value is cast to string here without a
            // check.
            return TColorSchemes.Parse((string)value);
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            if (fStandardValues == null)
            {
                ArrayList schemes = new ArrayList();
                foreach (TColorSchemes item in TColorSchemes.Items)
                {
                    schemes.Add(item);
                }

                fStandardValues = new TypeConverter.StandardValuesCollection(schemes.ToArray());
            }
            return fStandardValues;
        }

        /// <summary>
        /// Standard values are always offered, and exclusivity is left to the base class, which
        /// does not limit entries to the list.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }
    }
}
