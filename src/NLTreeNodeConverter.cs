/*
 * The type converter of NLTreeNode. For the designer's code it describes a node as
 * "new NLTreeNode(text)" that is not complete, so the code generator then writes the node's other
 * changed properties and its child nodes; in the property grid a node expands into its properties.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// Converts an NLTreeNode to an InstanceDescriptor for designer code.
	/// </summary>
	public class NLTreeNodeConverter : ExpandableObjectConverter
	{
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
		{
			if (destType == typeof(InstanceDescriptor))
				return true;
			return base.CanConvertTo(context, destType);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
		{
			NLTreeNode MyNode = value as NLTreeNode;
			if (destType == typeof(InstanceDescriptor) && MyNode != null)
			{
				ConstructorInfo MyConstructor = typeof(NLTreeNode).GetConstructor(new Type[] { typeof(string) });
				return new InstanceDescriptor(MyConstructor, new object[] { MyNode.Text }, false);
			}
			if (destType == typeof(string) && MyNode != null)
				return MyNode.Text;
			return base.ConvertTo(context, culture, value, destType);
		}
	}
}
