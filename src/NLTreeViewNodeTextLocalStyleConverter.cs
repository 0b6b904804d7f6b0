/*
 * Lets the designer persist an NLTreeViewNodeTextLocalStyle value in generated code, and shows it
 * in the property grid as an expandable group whose own text is empty.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib
{
    using System;
    using System.Reflection;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;

    internal class NLTreeViewNodeTextLocalStyleConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            // DesignerSerialization needs the sourcecode to generate
            // We use descriptor objects
            if (destType == typeof(InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            // The instance descriptor is built from the parameterless constructor with no
            // arguments; because it is marked incomplete, the serializer follows the constructor
            // call with a statement for each property to set.
            if (destType == typeof(InstanceDescriptor))
            {
                ConstructorInfo cInfo = typeof(NLTreeViewNodeTextLocalStyle).GetConstructor(Type.EmptyTypes);
                return new InstanceDescriptor(cInfo, null, false);
            }
            if (destType == typeof(string))
            {
                return "";
            }
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
