/*
 * Lets the designer write NLAlertItemStateStyle values to code as a parameterless constructor
 * call, shown expandable with blank text in the property grid.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.ComponentModel.Design.Serialization;


namespace Draterio.Windows.Forms.v1.NavigationLib {
    internal class NLAlertItemStateStyleConverter : ExpandableObjectConverter {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType) {
            if (destType == typeof(InstanceDescriptor))
                return true;
            return base.CanConvertTo(context, destType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType) {
            if (destType == typeof(InstanceDescriptor)) {
                System.Reflection.ConstructorInfo ci = typeof(NLAlertItemStateStyle).GetConstructor(Type.EmptyTypes);
                // Passing false marks the description incomplete, so the serializer also writes
                // the style's property values.
                return new InstanceDescriptor(ci, null, false);
            }
            // An empty string leaves the expandable row blank in the property grid.
            if (destType == typeof(string))
                return "";
            return base.ConvertTo(context, culture, value, destType);
        }
    }

}
