/*
 * The frame of an NLTreeView (NLTreeView.ContainerStyle): the background behind the header, the
 * nodes and the footer, and the border around them. VisualStyle picks the painter: the control's
 * own BackgroundStyle and BorderStyle (Default and the other non-Office values), or the Office 2003
 * / Office 2007 colours of Office2003Scheme / Office2007Scheme.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Draterio.Windows.Forms.v1.Common;
using BorderStyle = Draterio.Windows.Forms.v1.Common.BorderStyle;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// The background, border and visual style of an NLTreeView's frame.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NLTreeViewContainerStyle : IRefreshable, IDefault, IDisposable
	{
		#region Fields

		internal IRefreshable Parent;
		protected PaintStyle PBackgroundStyle = new PaintStyle();
		protected BorderStyle PBorderStyle = new BorderStyle();
		protected ControlVisualStyles PVisualStyle = ControlVisualStyles.Default;
		protected Office2003Schemes POffice2003Scheme = Office2003Schemes.Office2003;
		protected Office2007Schemes POffice2007Scheme = Office2007Schemes.Blue;

		#endregion

		#region Constructor

		public NLTreeViewContainerStyle()
		{
			PBackgroundStyle.Parent = this;
			PBorderStyle.Parent = this;
		}

		#endregion

		#region Methods

		public void DoRefresh()
		{
			if (Parent != null)
				Parent.DoRefresh();
		}

		public void DoRefresh(Rectangle RefreshRectangle)
		{
			if (Parent != null)
				Parent.DoRefresh(RefreshRectangle);
		}

		public void Dispose()
		{
			PBackgroundStyle.Dispose();
			PBorderStyle.Dispose();
		}

		#endregion

		#region Properties

		[Browsable(false)]
		public bool IsDefault
		{
			get
			{
				return PBackgroundStyle.IsDefault && PBorderStyle.IsDefault && PVisualStyle == ControlVisualStyles.Default
					&& POffice2003Scheme == Office2003Schemes.Office2003 && POffice2007Scheme == Office2007Schemes.Blue;
			}
		}

		/// <summary>
		/// Indicates the background of the control.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the background of the control.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaintStyle BackgroundStyle
		{
			get { return PBackgroundStyle; }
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

		/// <summary>
		/// Indicates the border of the control.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the border of the control.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public BorderStyle BorderStyle
		{
			get { return PBorderStyle; }
			set
			{
				PBorderStyle = value;
				PBorderStyle.Parent = this;
				DoRefresh();
			}
		}
		public bool ShouldSerializeBorderStyle()
		{
			return !PBorderStyle.IsDefault;
		}

		/// <summary>
		/// Indicates whether the control paints with its own styles or with Office colours.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(ControlVisualStyles.Default)]
		[Description("Indicates whether the control paints with its own styles or with Office colours.")]
		public ControlVisualStyles VisualStyle
		{
			get { return PVisualStyle; }
			set
			{
				PVisualStyle = value;
				DoRefresh();
			}
		}

		/// <summary>
		/// Indicates the Office 2003 colour scheme used when VisualStyle is Office2003.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(Office2003Schemes.Office2003)]
		[Description("Indicates the Office 2003 colour scheme used when VisualStyle is Office2003.")]
		public Office2003Schemes Office2003Scheme
		{
			get { return POffice2003Scheme; }
			set
			{
				POffice2003Scheme = value;
				DoRefresh();
			}
		}

		/// <summary>
		/// Indicates the Office 2007 colour scheme used when VisualStyle is Office2007.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(Office2007Schemes.Blue)]
		[Description("Indicates the Office 2007 colour scheme used when VisualStyle is Office2007.")]
		public Office2007Schemes Office2007Scheme
		{
			get { return POffice2007Scheme; }
			set
			{
				POffice2007Scheme = value;
				DoRefresh();
			}
		}

		#endregion
	}
}
