/*
 * Represents one step of a step navigator, holding text, an image and a free tag. Change
 * notifications travel upward: the owned image source reports to this item, and the item forwards
 * each DoRefresh call to its Parent, so a Text or Image change repaints whatever sits above it.
 * Until Parent is set, refreshes are dropped without effect.
 */
#region Using directives.

using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms;

using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.NavigationLib;
#endregion


namespace Draterio.Windows.Forms.v1.NavigationLib
{
	#region NLStepNavigatorItem class.

	public class NLStepNavigatorItem : IRefreshable
	{
		protected object PTag;

		/// <summary>
		/// Receiver of forwarded refresh calls; while it is null, both DoRefresh overloads do
		/// nothing.
		/// </summary>
		internal IRefreshable Parent;

		internal NLStepNavigator MyOwner;

		internal ControlStates MyControlState;
		protected ImageSource PImage = new ImageSource();
		protected string PText = string.Empty;

		internal Rectangle MyLastBounds = Rectangle.Empty;
		//
		public NLStepNavigatorItem()
		{
			//
			PImage.Parent = this;
		}

		#region IRefreshable interface.

		public void DoRefresh()
		{
			// Ok, we are associated with a control.
			//
			if(Parent != null)
			{
				// We just want to re-draw this.
				Parent.DoRefresh();
			}
		}
		public void DoRefresh(Rectangle RefreshRectangle)
		{
			// Ok, we are associated with a control.
			//
			if(Parent != null)
			{
				// We just want to re-draw this.
				Parent.DoRefresh(RefreshRectangle);
			}
		}

		#endregion

		//
		#region Image.

		[Description("The image assigned to the Item.")]
		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public ImageSource Image
		{
			get
			{
				return PImage;
			}
			set
			{
				// The new source reports its changes to this item, and the navigator repaints.
				PImage = value;
				// The value must not be null, because its Parent is set here before the refresh.
				PImage.Parent = this;
				DoRefresh();
			}
		}
		/// <summary>
		/// The designer writes Image to code only when the source holds an image.
		/// </summary>
		public bool ShouldSerializeImage()
		{
			//
			return PImage.HasImage;
		}

		#endregion

		#region Text.
	
		[DefaultValue("")]
		[Localizable(true)]
		[Category("Appearance")]
		[Description("Indicates the Text of the item.")]
		[Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(UITypeEditor))]
		public string Text
		{
			get
			{
				return PText;
			}
			set
			{
				// Every Text change repaints, even when the new value equals the old one.
				PText = value;
				DoRefresh();
			}
		}

		#endregion

		#region Tag.

		[DefaultValue(null)]
		[Editor(typeof(ObjectTypeUITypeEditor), typeof(UITypeEditor))]
		[Description("Indicates an extra data field to store a value.")]
		[Category("Data")]
		public object Tag
		{
			get
			{
				return PTag;
			}
			// Unlike Text and Image, changing Tag triggers no refresh.
			set
			{
				//
				PTag = value;
			}
		}

		#endregion

		/// <summary>
		/// For example, Text "Finish" gives "NLStepNavigatorItem : Finish".
		/// </summary>
		public override string ToString ()
		{
			return "NLStepNavigatorItem : " + PText;
		}
	}

	#endregion
}
