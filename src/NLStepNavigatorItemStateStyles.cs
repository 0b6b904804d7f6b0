/*
 * The three state looks of an NLStepNavigator step: HoverStyle while the pointer is over it,
 * PressedStyle while a mouse button went down on it, SelectedStyle while it is the selected step.
 * NLStepNavigator.OnPaint lays each one over clones of the item style; a change in any of them
 * repaints the navigator through Parent.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	#region NLStepNavigatorItemStateStyles class.

	/// <summary>
	/// Holds the Hover, Selected and Pressed styles of the NLStepNavigator items.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(NLStepNavigatorItemStateStylesConverter))]
	public class NLStepNavigatorItemStateStyles : IRefreshable, IDefault
	{
		#region Fields

		internal IRefreshable Parent;
		protected NLStepNavigatorItemStateStyle PHoverStyle = new NLStepNavigatorItemStateStyle();
		protected NLStepNavigatorItemStateStyle PSelectedStyle = new NLStepNavigatorItemStateStyle();
		protected NLStepNavigatorItemStateStyle PPressedStyle = new NLStepNavigatorItemStateStyle();

		#endregion

		#region Constructor

		public NLStepNavigatorItemStateStyles()
		{
			PHoverStyle.Parent = this;
			PSelectedStyle.Parent = this;
			PPressedStyle.Parent = this;
		}

		#endregion

		#region IRefreshable interface.

		public void DoRefresh()
		{
			if (Parent != null)
			{
				Parent.DoRefresh();
			}
		}

		public void DoRefresh(Rectangle RefreshRectangle)
		{
			if (Parent != null)
			{
				Parent.DoRefresh(RefreshRectangle);
			}
		}

		#endregion

		#region Properties

		/// <summary>
		/// Indicates if all three styles still hold their defaults. This value is not persisted.
		/// </summary>
		[Browsable(false)]
		public bool IsDefault
		{
			get
			{
				return (PHoverStyle.IsDefault && PSelectedStyle.IsDefault && PPressedStyle.IsDefault);
			}
		}

		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Indicates the Style that will be applied when Hover.")]
		public NLStepNavigatorItemStateStyle HoverStyle
		{
			get
			{
				return PHoverStyle;
			}
			set
			{
				PHoverStyle = value;
				PHoverStyle.Parent = this;
				DoRefresh();
			}
		}
		public bool ShouldSerializeHoverStyle()
		{
			return !PHoverStyle.IsDefault;
		}

		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Indicates the Style that will be applied when Selected.")]
		public NLStepNavigatorItemStateStyle SelectedStyle
		{
			get
			{
				return PSelectedStyle;
			}
			set
			{
				PSelectedStyle = value;
				PSelectedStyle.Parent = this;
				DoRefresh();
			}
		}
		public bool ShouldSerializeSelectedStyle()
		{
			return !PSelectedStyle.IsDefault;
		}

		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Indicates the Style that will be applied when Pressed.")]
		public NLStepNavigatorItemStateStyle PressedStyle
		{
			get
			{
				return PPressedStyle;
			}
			set
			{
				PPressedStyle = value;
				PPressedStyle.Parent = this;
				DoRefresh();
			}
		}
		public bool ShouldSerializePressedStyle()
		{
			return !PPressedStyle.IsDefault;
		}

		#endregion
	}

	#endregion
}
