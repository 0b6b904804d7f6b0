using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.ComponentModel;
namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// Represents the button style of a NLBreadCrumb control.
	/// </summary>
	[TypeConverter(typeof(NLBreadCrumbItemStateStylesConverter))]
    [Serializable]
	public class NLBreadCrumbItemStateStyles : Draterio.Windows.Forms.v1.Common.IRefreshable, Draterio.Windows.Forms.v1.Common.IDefault
	{
        
		// Fields
		internal Draterio.Windows.Forms.v1.Common.IRefreshable Parent;
		private NLBreadCrumbItemStateStyle	PHoverStyle = new NLBreadCrumbItemStateStyle();
		private NLBreadCrumbItemStateStyle	PPressedStyle = new NLBreadCrumbItemStateStyle();
		private NLBreadCrumbItemStateStyle	PHighlightStyle = new NLBreadCrumbItemStateStyle();


		/// <summary>
		/// Initializes a new instance of the <see cref="NLBreadCrumbItemStateStyles"/> class.
		/// </summary>
		public NLBreadCrumbItemStateStyles()
		{
			this.PHoverStyle.Parent = this;
			this.PPressedStyle.Parent = this;
			this.PHighlightStyle.Parent = this;
		}


		/// <summary>
		/// Forces the associated control to redraw itself.
		/// </summary>
		public void DoRefresh()
		{
			if (this.Parent != null)
				this.Parent.DoRefresh();
		}
		
		/// <summary>
		/// Forces a repaint of the specified rectangle on the associated control.
		/// </summary>
		/// <param name="RefreshRectangle">The rectangle to repaint.</param>
		public void DoRefresh(Rectangle RefreshRectangle)
		{
			if (this.Parent != null)
				this.Parent.DoRefresh(RefreshRectangle);
		}

		/// <summary>
		/// Indicates if the value is the default value. This value is not persisted.
		/// </summary>
		[Browsable(false)]
		public bool IsDefault
		{
			get{
				return ((this.PHoverStyle.IsDefault) && (this.PPressedStyle.IsDefault) && (this.PHighlightStyle.IsDefault));
			}
		}

		/// <summary>
		/// Indicates the style that will be applied when Hover.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Indicates the Style that will be applied when Hover.")]
		public NLBreadCrumbItemStateStyle HoverStyle
		{
			get{
				return this.PHoverStyle;
			}
			set{
				this.PHoverStyle = value;
				this.PHoverStyle.Parent = this;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializeHoverStyle()
		{
			return !this.PHoverStyle.IsDefault;
		}

		/// <summary>
		/// Indicates the style that will be applied when Pressed.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Indicates the Style that will be applied when Pressed.")]
		public NLBreadCrumbItemStateStyle PressedStyle
		{
			get{
				return this.PPressedStyle;
			}
			set{
				this.PPressedStyle = value;
				this.PPressedStyle.Parent = this;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializePressedStyle()
		{
			return !this.PPressedStyle.IsDefault;
		}

		/// <summary>
		/// Indicates the style that will be applied when Highlighted.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Indicates the Style that will be applied when Highlighted.")]
		public NLBreadCrumbItemStateStyle HighlightStyle
		{
			get{
				return this.PHighlightStyle;
			}
			set{
				this.PHighlightStyle = value;
				this.PHighlightStyle.Parent = this;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializeHighlightStyle()
		{
			return !this.PHighlightStyle.IsDefault;
		}
	}
}
