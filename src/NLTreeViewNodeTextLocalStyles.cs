/*
 * Groups three text styles for tree view nodes, one each for the default, hot-tracked and selected
 * states. Each style gets this object as its Parent, so a change in any style calls DoRefresh
 * here, which passes it on to this object's own Parent when one is set. IsDefault and the
 * ShouldSerialize methods let the designer skip writing styles left unchanged.
 */
#region Using directives.

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms;

using Draterio.Windows.Forms.v1.Common;
#endregion


namespace Draterio.Windows.Forms.v1.NavigationLib
{
	#region NLTreeViewNodeTextLocalStyles class.

	[Serializable]
	[TypeConverter(typeof(NLTreeViewNodeTextLocalStylesConverter))]
	public class NLTreeViewNodeTextLocalStyles : IRefreshable, IDefault
	{
		/// <summary>
		/// While this is null, refresh calls stop here and nothing repaints.
		/// </summary>
		internal IRefreshable Parent;
        
		/// <summary>
		/// Each state starts with its own instance, so editing one style does not touch the others.
		/// </summary>
		private NLTreeViewNodeTextLocalStyle PDefaultStyle = new NLTreeViewNodeTextLocalStyle();
		private NLTreeViewNodeTextLocalStyle PHotTrackStyle = new NLTreeViewNodeTextLocalStyle();
		private NLTreeViewNodeTextLocalStyle PSelectedStyle = new NLTreeViewNodeTextLocalStyle();
		//
		public NLTreeViewNodeTextLocalStyles()
		{
			//
			PDefaultStyle.Parent = this;
			PHotTrackStyle.Parent = this;
			PSelectedStyle.Parent = this;
		}
		//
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

		#region IDefault interface.

		[Browsable(false)]
		public bool IsDefault
		{
			// True only when all three styles report default, so a single changed style makes the
			// whole group non-default.
			get
			{
				return
					PDefaultStyle.IsDefault
					&&
					PHotTrackStyle.IsDefault
					&&
					PSelectedStyle.IsDefault;
			}
		}

		#endregion

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Indicates the Style that will be applied when Default.")]
		public NLTreeViewNodeTextLocalStyle DefaultStyle
		{
			get
			{
				return PDefaultStyle;
			}
			// The incoming style is reparented to this group so its later changes refresh through
			// here; the value must not be null.
			set
			{
				PDefaultStyle = value;
				PDefaultStyle.Parent = this;
				DoRefresh();
			}
		}
		/// <summary>
		/// Writes DefaultStyle only when it differs from default; the hot-track and selected pairs
		/// below follow the same rule.
		/// </summary>
		public bool ShouldSerializeDefaultStyle()
		{
			return !PDefaultStyle.IsDefault;
		}

		[Description("Indicates the Style that will be applied when HotTrack.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLTreeViewNodeTextLocalStyle HotTrackStyle
		{
			get
			{
				return PHotTrackStyle;
			}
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

		[Description("Indicates the Style that will be applied when Selected.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLTreeViewNodeTextLocalStyle SelectedStyle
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
	}

	#endregion
}
