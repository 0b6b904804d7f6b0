/*
 * Lets the designer save an NLBreadCrumbItemStateStyle value into generated code, and shows it in
 * the property grid as an expandable node with blank summary text.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Globalization;
    using System.Reflection;

    internal class NLBreadCrumbItemStateStyleConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            if (destType == typeof(InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destType);
        }

        /// <summary>
        /// The descriptor names the parameterless constructor with no arguments and isComplete
        /// false, so the code serializer emits a new instance and then writes each changed property
        /// separately.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(InstanceDescriptor))
            {
                ConstructorInfo constructorInfo = typeof(NLBreadCrumbItemStateStyle).GetConstructor(Type.EmptyTypes);
                return new InstanceDescriptor(constructorInfo, null, false);
            }
            if (destType == typeof(string))
            {
                return "";
            }
            return base.ConvertTo(context, culture, value, destType);
        }
    }
}
