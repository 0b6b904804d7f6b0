/*
 * Lets the designer write an NLWizardStyle value into generated code as a constructor call, and
 * shows it in the property grid as an expandable group with empty summary text.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib
{
    using System;
    using System.Reflection;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;

    internal class NLWizardStyleConverter : ExpandableObjectConverter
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

        /// <summary>
        /// isComplete is false, so after emitting the parameterless constructor the serializer
        /// still writes the individual properties; asking for a string yields an empty string
        /// rather than a type name.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(InstanceDescriptor))
            {
                ConstructorInfo cInfo = typeof(NLWizardStyle).GetConstructor(Type.EmptyTypes);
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
