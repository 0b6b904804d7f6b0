/*
 * Groups the hover, pressed and selected styles of a navigation list button item into one object
 * that the designer can serialize. Each child style is parented to this object, and this object
 * forwards refresh requests to its own Parent, so an edit to any state style reaches the owning
 * control. IsDefault is true only when all three styles are default, and the ShouldSerialize
 * methods use each style's IsDefault, so only changed styles are persisted.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Drawing.Design;

	using Draterio.Windows.Forms.v1.Common;

	[Serializable]
	[TypeConverter(typeof(NLNavigationListButtonItemStateStylesConverter))]
	public class NLNavigationListButtonItemStateStyles : IRefreshable, IDefault
	{
		#region Fields

		/// <summary>
		/// Set by the owner; while it is null, refresh requests are dropped.
		/// </summary>
		internal IRefreshable Parent;

		private NLNavigationListButtonItemStateStyle PHoverStyle = new NLNavigationListButtonItemStateStyle();
		private NLNavigationListButtonItemStateStyle PPressedStyle = new NLNavigationListButtonItemStateStyle();
		private NLNavigationListButtonItemStateStyle PSelectedStyle = new NLNavigationListButtonItemStateStyle();

		#endregion

		#region Constructor

		public NLNavigationListButtonItemStateStyles()
		{
			PHoverStyle.Parent = this;
			PPressedStyle.Parent = this;
			PSelectedStyle.Parent = this;
		}

		#endregion

		#region Methods

		#region Refresh Methods

		/// <summary>
		/// Both overloads pass the request up unchanged, the second with the rectangle to repaint.
		/// </summary>
		public void DoRefresh()
		{
			if (Parent != null)
			{ Parent.DoRefresh(); }
		}

		public void DoRefresh(Rectangle RefreshRectangle)
		{
			if (Parent != null)
			{ Parent.DoRefresh(RefreshRectangle); }
		}

		#endregion

		#region IDefault

		[Browsable(false)]
		public bool IsDefault
		{
			get
			{ return PHoverStyle.IsDefault && PPressedStyle.IsDefault && PSelectedStyle.IsDefault; }
		}

		#endregion

		#region Properties

		[Description("Indicates the Style that will be applied when Hover.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLNavigationListButtonItemStateStyle HoverStyle
		{
			get { return PHoverStyle; }
			set
			{
				// The replacement is parented to this object before the refresh, so later edits to
				// it still propagate.
				PHoverStyle = value;
				PHoverStyle.Parent = this;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializeHoverStyle()
		{ return !PHoverStyle.IsDefault; }

		[Description("Indicates the Style that will be applied when Pressed.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLNavigationListButtonItemStateStyle PressedStyle
		{
			get { return PPressedStyle; }
			set
			{
				PPressedStyle = value;
				PPressedStyle.Parent = this;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializePressedStyle()
		{ return !PPressedStyle.IsDefault; }

		[Description("Indicates the Style that will be applied when Disabled.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLNavigationListButtonItemStateStyle SelectedStyle
		{
			get { return PSelectedStyle; }
			set
			{
				PSelectedStyle = value;
				PSelectedStyle.Parent = this;
				this.DoRefresh();
			}
		}
		public bool ShouldSerializeSelectedStyle()
		{ return !PSelectedStyle.IsDefault; }

		#endregion

		#endregion
	}
}
