/*
 * Supplies an abstract panel base for content hosted by an NLNavigationList, and a designer type
 * converter for NLMessageBarButtonStyle.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Runtime.InteropServices;
using Draterio.Windows.Forms.v1.Common;



namespace Draterio.Windows.Forms.v1.NavigationLib
{
	#region ContentItemHost object
	/// <summary>
	/// Hidden from COM, the toolbox and the designer surface. Derived hosts keep a back-reference
	/// to their owning list in PListBar, which library code sets through ListBar.
	/// </summary>
	[ComVisible(false)]
	[DesignTimeVisible(false)]
	[ToolboxItem(false)]
	public abstract class ContentItemHost: Panel
	{

		#region Protected Variables

		protected NLNavigationList PListBar=null;

		#endregion


		public ContentItemHost()
		{
			base.Visible=true;
		}



	internal NLNavigationList ListBar
	{
		get
		{
			return this.PListBar;
		}
		set
		{
			this.PListBar=value;
		}
	}

	}
	#endregion


	#region NLMessageBarButtonStyleConverter

	/// <summary>
	/// Provides a TypeConverter for NLMessageBarButtonStyle
	/// </summary>
	internal class NLMessageBarButtonStyleConverter: ExpandableObjectConverter 
	{
		public override bool  CanConvertTo( ITypeDescriptorContext context, Type destType )
		{
			if ( destType == typeof(InstanceDescriptor) )
				return true;
			return base.CanConvertTo (context, destType);
		}

		/// <summary>
		/// For code serialization, the designer is told to emit the parameterless constructor with
		/// no arguments. The descriptor is marked incomplete, so the serializer still writes the
		/// object's properties after that call. The string form is always empty, so the property
		/// grid shows nothing beside the expandable node.
		/// </summary>
		public override object  ConvertTo(ITypeDescriptorContext context, 
			System.Globalization.CultureInfo culture, object value, 
			Type destType)
		{
			if ( destType == typeof(InstanceDescriptor) ) 
			{
				System.Reflection.ConstructorInfo ctor = typeof(NLMessageBarButtonStyle).GetConstructor ( Type.EmptyTypes );
				return new InstanceDescriptor (ctor, null, false);
			}
			else if ( destType == typeof(string) ) 
			{
				return "";			
			}

			return base.ConvertTo(context, culture, value, destType);
		}
	}



	#endregion


}
