/*
 * The header or the footer of an NLTreeView (NLTreeView.HeaderStyle / FooterStyle): a band of
 * Height pixels across the top or the bottom of the frame, shown when Visible, filled with
 * BackgroundStyle, or with FlashStyle while the mouse is over it, and showing TextStyle.Text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// The style of the header or footer band of an NLTreeView.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NLTreeViewBarStyle : IRefreshable, IDefault, IDisposable
	{
		#region Fields

		internal IRefreshable Parent;
		protected PaintStyle PBackgroundStyle = new PaintStyle();
		protected PaintStyle PFlashStyle = new PaintStyle();
		protected TextStyle PTextStyle = new TextStyle();
		protected bool PVisible = false;
		protected int PHeight = 24;

		#endregion

		#region Constructor

		public NLTreeViewBarStyle()
		{
			PBackgroundStyle.Parent = this;
			PFlashStyle.Parent = this;
			PTextStyle.Parent = this;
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
			PFlashStyle.Dispose();
			PTextStyle.Dispose();
		}

		#endregion

		#region Properties

		[Browsable(false)]
		public bool IsDefault
		{
			get { return PBackgroundStyle.IsDefault && PFlashStyle.IsDefault && PTextStyle.IsDefault && !PVisible && PHeight == 24; }
		}

		/// <summary>
		/// Indicates the background of the band.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the background of the band.")]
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
		/// Indicates the background of the band while the mouse is over it.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the background of the band while the mouse is over it.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public PaintStyle FlashStyle
		{
			get { return PFlashStyle; }
			set
			{
				PFlashStyle = value;
				PFlashStyle.Parent = this;
				DoRefresh();
			}
		}
		public bool ShouldSerializeFlashStyle()
		{
			return !PFlashStyle.IsDefault;
		}

		/// <summary>
		/// Indicates the text of the band and how it is painted.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the text of the band and how it is painted.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TextStyle TextStyle
		{
			get { return PTextStyle; }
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

		/// <summary>
		/// Indicates whether the band is shown.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(false)]
		[Description("Indicates whether the band is shown.")]
		public bool Visible
		{
			get { return PVisible; }
			set
			{
				PVisible = value;
				DoRefresh();
			}
		}

		/// <summary>
		/// Indicates the height of the band in pixels.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(24)]
		[Description("Indicates the height of the band in pixels.")]
		public int Height
		{
			get { return PHeight; }
			set
			{
				PHeight = Math.Max(0, value);
				DoRefresh();
			}
		}

		#endregion
	}
}
