/*
 * The look of the crumbs of an NLBreadCrumb: BackgroundStyle fills the bar and (in the Classic item
 * visual style) each crumb, TextStyle draws the crumb texts and gives the font the crumb widths are
 * measured with, BorderColor draws the lines between crumbs and ArrowColor the arrows. StateStyles
 * hold what changes while a crumb or the hidden-crumbs button is hovered, pressed or highlighted.
 * Every change repaints the bar through Parent.
 */
using System;
using System.ComponentModel;
using System.Drawing;

using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// Holds the style of the items of an NLBreadCrumb.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(NLBreadCrumbItemStyleConverter))]
	public class NLBreadCrumbItemStyle : IRefreshable, IDefault
	{
		#region Fields

		private static readonly Color DefaultBorderColor = Color.Gray;
		private static readonly Color DefaultArrowColor = Color.Black;

		internal IRefreshable Parent;
		protected PaintStyle PBackgroundStyle = new PaintStyle();
		protected TextStyle PTextStyle = new TextStyle();
		protected Color PBorderColor = DefaultBorderColor;
		protected Color PArrowColor = DefaultArrowColor;
		protected NLBreadCrumbItemStateStyles PStateStyles = new NLBreadCrumbItemStateStyles();

		#endregion

		#region Constructor

		public NLBreadCrumbItemStyle()
		{
			PBackgroundStyle.Parent = this;
			PTextStyle.Parent = this;
			PStateStyles.Parent = this;
		}

		#endregion

		#region Methods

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
		/// Indicates if every value is the default value. This value is not persisted.
		/// </summary>
		[Browsable(false)]
		public bool IsDefault
		{
			get
			{
				return PBackgroundStyle.IsDefault &&
					PTextStyle.IsDefault &&
					(PBorderColor == DefaultBorderColor) &&
					(PArrowColor == DefaultArrowColor) &&
					PStateStyles.IsDefault;
			}
		}

		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Indicates the BackgroundStyle of the bar and of its items.")]
		public PaintStyle BackgroundStyle
		{
			get
			{
				return PBackgroundStyle;
			}
			set
			{
				PBackgroundStyle = value;
				PBackgroundStyle.Parent = this;
				DoRefresh();
			}
		}
		public bool ShouldSerializeBackgroundStyle()
		{
			return !PBackgroundStyle.IsDefault;
		}

		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Indicates the TextStyle of the items; its Font also sets the width of each item.")]
		public TextStyle TextStyle
		{
			get
			{
				return PTextStyle;
			}
			set
			{
				PTextStyle = value;
				PTextStyle.Parent = this;
				DoRefresh();
			}
		}
		public bool ShouldSerializeTextStyle()
		{
			return !PTextStyle.IsDefault;
		}

		[Category("Appearance")]
		[Description("Indicates the Color of the lines between the items.")]
		public Color BorderColor
		{
			get
			{
				return PBorderColor;
			}
			set
			{
				PBorderColor = value;
				DoRefresh();
			}
		}
		public bool ShouldSerializeBorderColor()
		{
			return PBorderColor != DefaultBorderColor;
		}
		public void ResetBorderColor()
		{
			BorderColor = DefaultBorderColor;
		}

		[Category("Appearance")]
		[Description("Indicates the Color of the arrows of the items and of the hidden items button.")]
		public Color ArrowColor
		{
			get
			{
				return PArrowColor;
			}
			set
			{
				PArrowColor = value;
				DoRefresh();
			}
		}
		public bool ShouldSerializeArrowColor()
		{
			return PArrowColor != DefaultArrowColor;
		}
		public void ResetArrowColor()
		{
			ArrowColor = DefaultArrowColor;
		}

		[Category("Appearance")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Indicates the Styles applied to an item when it is hovered, pressed or highlighted.")]
		public NLBreadCrumbItemStateStyles StateStyles
		{
			get
			{
				return PStateStyles;
			}
			set
			{
				PStateStyles = value;
				PStateStyles.Parent = this;
				DoRefresh();
			}
		}
		public bool ShouldSerializeStateStyles()
		{
			return !PStateStyles.IsDefault;
		}

		#endregion
	}
}
