/*
 * The two highlight styles of the nodes of an NLTreeView (NLTreeViewNodeStyle.SelectionStyle):
 * SelectedStyle paints the selected node, HotTrackStyle the node under the mouse while the tree
 * hot-tracks. Each is re-parented to this object when it is replaced, so a change in either one
 * reaches the tree through DoRefresh.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// The styles of the selected node and of the hot-tracked node.
	/// </summary>
	[Serializable]
	[TypeConverter(typeof(ExpandableObjectConverter))]
	public class NLTreeViewSelectionStyles : IRefreshable, IDefault, IDisposable
	{
		#region Fields

		internal IRefreshable Parent;
		protected NLTreeViewSelectionStyle PHotTrackStyle = new NLTreeViewSelectionStyle();
		protected NLTreeViewSelectionStyle PSelectedStyle = new NLTreeViewSelectionStyle();

		#endregion

		#region Constructor

		public NLTreeViewSelectionStyles()
		{
			PHotTrackStyle.Parent = this;
			PSelectedStyle.Parent = this;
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
			PHotTrackStyle.Dispose();
			PSelectedStyle.Dispose();
		}

		#endregion

		#region Properties

		/// <summary>
		/// Indicates whether both styles have their default values.
		/// </summary>
		[Browsable(false)]
		public bool IsDefault
		{
			get { return PHotTrackStyle.IsDefault && PSelectedStyle.IsDefault; }
		}

		/// <summary>
		/// Indicates the style of the node under the mouse.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the style of the node under the mouse.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLTreeViewSelectionStyle HotTrackStyle
		{
			get { return PHotTrackStyle; }
			set
			{
				PHotTrackStyle = value;
				PHotTrackStyle.Parent = this;
				DoRefresh();
			}
		}
		public bool ShouldSerializeHotTrackStyle()
		{
			return !PHotTrackStyle.IsDefault;
		}

		/// <summary>
		/// Indicates the style of the selected node.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the style of the selected node.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLTreeViewSelectionStyle SelectedStyle
		{
			get { return PSelectedStyle; }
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

		#endregion
	}
}
