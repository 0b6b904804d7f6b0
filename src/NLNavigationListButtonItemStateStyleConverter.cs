/*
 * Lets the Windows Forms designer show a button-item state style as an expandable row in the
 * property grid, and write it into generated code as a call to that style type's parameterless
 * constructor.
 */
using System;
using System.ComponentModel;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    class NLNavigationListButtonItemStateStyleConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {     
            if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
                return true;
            return base.CanConvertTo(context, destType);
        }
        public override object ConvertTo(ITypeDescriptorContext context, 
        System.Globalization.CultureInfo culture, object value, Type destType)
        {
            // The descriptor ignores value and takes no arguments. Passing false marks it
            // incomplete, so the serializer also writes the instance's property values after
            // constructing it.
            if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))     
            {
                System.Reflection.ConstructorInfo ci = typeof(NLNavigationListButtonItemStateStyle)
                    .GetConstructor(System.Type.EmptyTypes);
                return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ci, null, false);
            }
            
            // An empty string leaves the collapsed row blank in the property grid.
            if (destType == typeof(string))
                return "";
            
            return base.ConvertTo(context, culture, value, destType); 
        }
    }
}
