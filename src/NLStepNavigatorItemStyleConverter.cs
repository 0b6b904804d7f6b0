/*
 * Type converter of NLStepNavigatorItemStyle: the property grid shows the style expanded, without a
 * summary text, and the code serializer creates it with its parameterless constructor and then
 * writes its properties one by one.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	internal class NLStepNavigatorItemStyleConverter : ExpandableObjectConverter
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
				ConstructorInfo MyConstructor = typeof(NLStepNavigatorItemStyle).GetConstructor(Type.EmptyTypes);
				return new InstanceDescriptor(MyConstructor, null, false);
			}
			if (destType == typeof(string))
			{
				return "";
			}
			return base.ConvertTo(context, culture, value, destType);
		}
	}
}
