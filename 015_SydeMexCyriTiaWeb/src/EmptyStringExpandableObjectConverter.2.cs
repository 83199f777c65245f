/*
 * Type converter that still lets a property grid expand the object, but rejects conversion to
 * every destination type, reports every value invalid, and turns any input into an empty string.
 */
using System;
using System.ComponentModel;

namespace SydeMex.CyriTia.Web
{ 
  class EmptyStringExpandableObjectConverter : ExpandableObjectConverter
  {
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
    {
      return false;
    }
    public override bool IsValid(ITypeDescriptorContext context, object value)
    {
      return false;
    }
    public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
    {
      return "";
    }
  }
}
