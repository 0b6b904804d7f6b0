using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms.ComponentModel;
using Draterio.Windows.Forms.v1.Common;
namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// Represents the footer style on a wizard.
	/// </summary>
	[TypeConverter(typeof(NLWizardFooterStyleConverter))]
    [Serializable]
	public class NLWizardFooterStyle : IRefreshable, IDefault
	{
		// Fields
		internal IRefreshable			Parent;
		protected PaintStyle			PBackgroundStyle = new PaintStyle();
		protected BackgroundImageStyle	PBackgroundImageStyle = new BackgroundImageStyle();
		protected int					PHeight = 50;
		protected Office2007Schemes		POffice2007Scheme = Office2007Schemes.Blue; 
		protected Office2003Schemes		POffice2003Scheme = Office2003Schemes.Office2003;
		protected ControlVisualStyles 	PVisualStyle = ControlVisualStyles.Office2007;


		/// <summary>
		/// Initializes a new instance of the <see cref="NLWizardFooterStyle"/> class.
		/// </summary>
		public NLWizardFooterStyle()
		{
			this.PBackgroundStyle.Parent = this;
			this.PBackgroundImageStyle.Parent = this;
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
				return ((this.PBackgroundStyle.IsDefault) && (this.PBackgroundImageStyle.IsDefault) && (this.PHeight == 50) && (this.POffice2007Scheme == Office2007Schemes.Blue) && (this.POffice2003Scheme == Office2003Schemes.Office2003) && (this.PVisualStyle == ControlVisualStyles.Office2007));
			}
		}

		/// <summary>
		/// Indicates the <see cref="NavigationLib.PaintStyle">PaintStyle</see> of the Footer part.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Appearance")]
		[Description("Indicates the BackgroundStyle of the Footer part.")]
		public PaintStyle BackgroundStyle
		{
			get{
				return this.PBackgroundStyle;
			}
			set{
				this.PBackgroundStyle = value;
				this.PBackgroundStyle.Parent = this;
				this.DoRefresh();
			}
		}

		public bool ShouldSerializeBackgroundStyle()
		{
			return !this.PBackgroundStyle.IsDefault;
		}

		/// <summary>
		/// Indicates the <see cref="NavigationLib.BackgroundImageStyle">BackgroundImageStyle</see> of the Footer part.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Appearance")]
		[Description("Indicates the BackgroundImageStyle of the Footer part.")]
		public BackgroundImageStyle BackgroundImageStyle
		{
			get{
				return this.PBackgroundImageStyle;
			}
			set{
				this.PBackgroundImageStyle = value;
				this.PBackgroundImageStyle.Parent = this;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializeBackgroundImageStyle()
		{
			return !this.PBackgroundImageStyle.IsDefault;
		}

		/// <summary>
		/// Indicates the height of the Footer part.
		/// </summary>
		[DefaultValue(50)]
		[Category("Appearance")]
		[Description("Indicates the height of the Footer part.")]
		public int Height
		{
			get{
				return this.PHeight;
			}
			set{
				this.PHeight = value;
				this.DoRefresh();
			}
		}

		/// <summary>
		/// Indicates the Office2003 Color Scheme to be used by the control if VisualStyle is <see cref="ControlVisualStyles.Office2003">ControlVisualStyles.Office2003</see>.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(Office2003Schemes.Office2003)]
		[Description("Indicates the Office2003 Color Scheme to be used by the control if VisualStyle is Office2003.")]
		public Office2003Schemes Office2003Scheme
		{
			get{
				return this.POffice2003Scheme;
			}
			set{
				this.POffice2003Scheme = value;
				this.DoRefresh();
			}
		}

		/// <summary>
		/// Indicates the Office2007 Color Scheme to be used by the control if VisualStyle is <see cref="ControlVisualStyles.Office2007">ControlVisualStyles.Office2007</see>.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(Office2007Schemes.Blue)]
		[Description("Indicates the Office2007 Color Scheme to be used by the control if VisualStyle is Office2007.")]
		public Office2007Schemes Office2007Scheme
		{
			get{
				return this.POffice2007Scheme;
			}
			set{
				this.POffice2007Scheme = value;
				this.DoRefresh();
			}
		}

		/// <summary>
		/// Indicates the <see cref="ControlVisualStyles">VisualStyle</see> of the Control.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(ControlVisualStyles.Office2007)]
		[Description("Indicates the VisualStyle of the Control.")]
		public ControlVisualStyles VisualStyle
		{
			get{
				return this.PVisualStyle;
			}
			set{
				this.PVisualStyle = value;
				this.DoRefresh();
			}
		}

	}
}
