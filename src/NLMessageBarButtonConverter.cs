/*
 * NLMessageBarButtonConverter: the TypeConverter of NLMessageBarButton. For code generation it
 * gives the parameterless constructor, marked incomplete so that the designer still writes the
 * button's properties after it; the property grid shows the button as an expandable node with an
 * empty text.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// Provides a TypeConverter for NLMessageBarButton.
	/// </summary>
	internal class NLMessageBarButtonConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
		{
			if (destType == typeof(InstanceDescriptor))
				return true;
			return base.CanConvertTo(context, destType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
		{
			if (destType == typeof(InstanceDescriptor))
			{
				System.Reflection.ConstructorInfo MyConstructor = typeof(NLMessageBarButton).GetConstructor(Type.EmptyTypes);
				return new InstanceDescriptor(MyConstructor, null, false);
			}
			else if (destType == typeof(string))
			{
				return "";
			}
			return base.ConvertTo(context, culture, value, destType);
		}
	}
}
