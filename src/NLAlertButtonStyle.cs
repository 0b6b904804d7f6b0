/*
 * The style of the buttons in an alert's title (NLAlertStyle.TitleButtonStyle): the buttons
 * themselves, their size, the gap between them and the side of the title they line up on. It has
 * the shape of NLMessageBarButtonStyle. Changes (also inside the button collection) are passed on
 * to the Parent, the NLAlertStyle, which passes them on to the NLAlert that repaints its alerts.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// Defines the Style for the Buttons of an Alert's title.
	/// </summary>
	[TypeConverter(typeof(NLAlertButtonStyleConverter))]
	[Serializable]
	public class NLAlertButtonStyle : IRefreshable, IDefault
	{
		#region Data Members And Constructor

		internal IRefreshable Parent;

		protected Size PButtonSize = Size.Empty;
		protected int PButtonGap = 1;
		protected NLAlertButtonCollection PButtons = new NLAlertButtonCollection();
		protected LeftRightAlignment PButtonAlignment = LeftRightAlignment.Right;

		/// <summary>
		/// Initializes a new instance of the NLAlertButtonStyle class.
		/// </summary>
		public NLAlertButtonStyle()
		{
			this.PButtons.Parent = this;
		}

		#endregion

		#region Refresh

		/// <summary>
		/// Asks the Parent to repaint.
		/// </summary>
		public void DoRefresh()
		{
			if (this.Parent != null)
			{
				this.Parent.DoRefresh();
			}
		}

		/// <summary>
		/// Asks the Parent to repaint an area.
		/// </summary>
		/// <param name="RefreshRectangle">The Area which should be refreshed</param>
		public void DoRefresh(Rectangle RefreshRectangle)
		{
			if (this.Parent != null)
			{
				this.Parent.DoRefresh(RefreshRectangle);
			}
		}

		#endregion

		#region IDefault

		/// <summary>
		/// Returns whether all properties are Default.
		/// </summary>
		[Browsable(false)]
		public bool IsDefault
		{
			get
			{
				return (this.PButtonSize == Size.Empty &&
					this.PButtonGap == 1 &&
					this.PButtons.Count == 0 &&
					this.PButtonAlignment == LeftRightAlignment.Right);
			}
		}

		#endregion

		#region Public Properties

		/// <summary>
		/// Indicates the desired size of the NLAlertButtons; an empty width or height takes the height of the title.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the desired size of the NLAlertButtons.")]
		public Size ButtonSize
		{
			get
			{
				return this.PButtonSize;
			}
			set
			{
				this.PButtonSize = value;
				this.DoRefresh();
			}
		}

		public bool ShouldSerializeButtonSize()
		{
			return !this.PButtonSize.Equals(Size.Empty);
		}

		public void ResetButtonSize()
		{
			this.ButtonSize = Size.Empty;
		}

		/// <summary>
		/// Indicates the Gap between NLAlertButtons.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the Gap between NLAlertButtons.")]
		[DefaultValue(1)]
		public int ButtonGap
		{
			get
			{
				return this.PButtonGap;
			}
			set
			{
				this.PButtonGap = value;
				this.DoRefresh();
			}
		}

		/// <summary>
		/// Indicates a Collection of NLAlertButtons.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates a Collection of NLAlertButtons.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLAlertButtonCollection Buttons
		{
			get
			{
				return this.PButtons;
			}
			set
			{
				this.PButtons = value;
				this.PButtons.Parent = this;
				this.DoRefresh();
			}
		}

		public bool ShouldSerializeButtons()
		{
			return !(this.PButtons.Count == 0);
		}

		public void ResetButtons()
		{
			this.PButtons.Clear();
			this.DoRefresh();
		}

		/// <summary>
		/// Indicates the side of the title the Buttons line up on.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the alignment of the Buttons.")]
		[DefaultValue(LeftRightAlignment.Right)]
		public LeftRightAlignment ButtonAlignment
		{
			get
			{
				return this.PButtonAlignment;
			}
			set
			{
				this.PButtonAlignment = value;
				this.DoRefresh();
			}
		}

		#endregion
	}
}
