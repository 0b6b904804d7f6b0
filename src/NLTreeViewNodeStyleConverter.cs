/*
 * Lets the designer serialize NLTreeViewNodeStyle as a parameterless constructor call followed by
 * its properties, which isComplete false requires. The property grid shows the style with an empty
 * text value and expandable sub-properties.
 */
using System;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	#region NLTreeViewNodeStyleConverter

	#region Converter Class

	class NLTreeViewNodeStyleConverter : ExpandableObjectConverter 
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
				// An empty type array looks up only the parameterless public constructor. It
				// returns null when the type has none.
				System.Reflection.ConstructorInfo ci = typeof(NLTreeViewNodeStyle).GetConstructor(new Type[]{});

				return new InstanceDescriptor(ci, null, false);
			}
			if (destType == typeof(string)) 
			{
				return "";
			}
			return base.ConvertTo(context, culture, value, destType);
		}
	}

	#endregion

	#endregion
}
