/*
 * A type converter for NLWizardExteriorPageStyle. It lets the designer serializer write the style
 * as a parameterless constructor call, shows no text for it in the property grid, and leaves
 * sub-property expansion to ExpandableObjectConverter.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Design;
using Draterio.Windows.Forms.v1.Common;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    internal class NLWizardExteriorPageStyleConverter : ExpandableObjectConverter
    {
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            if (destType == typeof(InstanceDescriptor))
            {
                return true;
            }
            return base.CanConvertTo(context, destType);
        }

        public override object ConvertTo(
            ITypeDescriptorContext context, System.Globalization.CultureInfo culture, 
            object value, Type destType)
        {
            // First, check if we're being asked to convert 
            // to an InstanceDescriptor
            if (destType == typeof(InstanceDescriptor))
            {
                // The value is ignored. Passing false as isComplete tells the serializer that
                // construction alone does not capture the state, so it goes on to write the
                // individual properties.
                ConstructorInfo ci = typeof(NLWizardExteriorPageStyle).GetConstructor(Type.EmptyTypes);
                return new InstanceDescriptor(ci, null, false);
            }

            if (destType == typeof(string))
            {
                // Returns an empty string for every value, so the grid row shows no summary and
                // only its expandable sub-properties.
                return "";
            }

            // Otherwise, let the base class handle it.
            return base.ConvertTo(context, culture, value, destType);
        }
    }

}
