/*
 * Lets the designer write an NLWizardFooterStyle value into generated code as a constructor call
 * followed by its properties, and shows it in the property grid as an expandable group.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib
{
	using System;
	using System.ComponentModel;
	using System.ComponentModel.Design.Serialization;
	using System.Reflection;

	internal class NLWizardFooterStyleConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
		{
			if (destType == typeof(InstanceDescriptor))
			{ return true; }
			return base.CanConvertTo(context, destType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
		{
			if (destType == typeof(InstanceDescriptor))
			{
				ConstructorInfo cInfo = typeof(NLWizardFooterStyle).GetConstructor(Type.EmptyTypes);
				return new InstanceDescriptor(cInfo, null, false);
			}
			if (destType == typeof(string))
			{ return ""; }
			return base.ConvertTo(context, culture, value, destType);
		}
	}
}
