/*
 * Lets a designer expand a step navigator style object into its sub-properties, have it written
 * out as a call to its parameterless constructor, and show no summary text for it in the property
 * grid.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	internal class NLStepNavigatorItemStateStylesConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
		{
			if (destType == typeof(InstanceDescriptor))
				return true;
			else
				return base.CanConvertTo(context, destType);
		}
		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
		{
			if (destType == typeof(InstanceDescriptor))
			{
				ConstructorInfo ctor = typeof(NLStepNavigatorItemStateStyles).GetConstructor(Type.EmptyTypes);
				// With no arguments and isComplete false, the serializer treats construction as
				// unfinished, so it also writes each property value separately after creating the
				// object.
				return new InstanceDescriptor(ctor, null, false);
			}
			else if (destType == typeof(string))
			{
				// An empty string keeps the collapsed property row blank.
				return "";
			}
			else
				return base.ConvertTo(context, culture, value, destType);
		}
	}
}
