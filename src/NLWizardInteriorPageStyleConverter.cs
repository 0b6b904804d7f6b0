/*
 * Converts NLWizardInteriorPageStyle for the property grid and code serialization. The style shows
 * as an expandable row with an empty caption, and code serialization is told to rebuild it through
 * the parameterless constructor with isComplete false, so its properties are written separately.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib {
using System;
using System.ComponentModel.Design.Serialization;
    using System.ComponentModel;



	internal class NLWizardInteriorPageStyleConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destType) 
		{

			if (destType == typeof(InstanceDescriptor))
			{
				return true;
			}
			return base.CanConvertTo(context, destType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture,object value,Type destType) 
		{
		
			if (destType == typeof(InstanceDescriptor))
			{
				System.Reflection.ConstructorInfo myConstructorInfo = typeof(NLWizardInteriorPageStyle).GetConstructor(Type.EmptyTypes);
				return new InstanceDescriptor(myConstructorInfo,null,false);
			}
			else if (destType == typeof(string))
			{
				// An empty string leaves the collapsed grid row blank; the sub-properties are
				// still reached by expanding the row.
				return "";
			}
		
			return base.ConvertTo(context, culture, value, destType);
		}
	}

}
