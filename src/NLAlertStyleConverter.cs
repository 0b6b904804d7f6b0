/*
 * Type converter for NLAlertStyle: it serializes a style as a parameterless-constructor call and
 * returns an empty string for text. All other conversions go to ExpandableObjectConverter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
  internal class NLAlertStyleConverter : ExpandableObjectConverter
  {
    public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
    {
      if (destType == typeof(InstanceDescriptor))
      {
        return true;
      }
      return base.CanConvertTo(context, destType);
    }

    public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
    {
      if (destType == typeof(InstanceDescriptor))
      {
        ConstructorInfo constructor = typeof(NLAlertStyle).GetConstructor(Type.EmptyTypes);

        // isComplete false tells the serializer that the constructor alone does not restore the
        // object, so property values are written after it.
        return new InstanceDescriptor(constructor, null, false);
      }
      else if (destType == typeof(string))
      {
        return "";
      }
      return base.ConvertTo(context, culture, value, destType);
    }
  }
}
