/*
 * The type converter of NLNavigationListGroupStateStyle: it shows the state style as an expandable
 * node in the property grid and tells the code serializer to create it with its parameterless
 * constructor before it writes the style's properties.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Reflection;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// Type converter for NLNavigationListGroupStateStyle objects.
	/// </summary>
	internal class NLNavigationListGroupStateStyleConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
		{
			if (destType == typeof(InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertTo(context, destType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
		{
			if (destType == typeof(InstanceDescriptor))
			{
				ConstructorInfo ci = typeof(NLNavigationListGroupStateStyle).GetConstructor(Type.EmptyTypes);
				return new InstanceDescriptor(ci, null, false);
			}
			if (destType == typeof(string))
			{
				return "";
			}
			return base.ConvertTo(context, culture, value, destType);
		}
	}
}
