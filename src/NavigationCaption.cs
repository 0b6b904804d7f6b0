using System;
using System.Drawing;
using System.Windows.Forms;






using Draterio.Windows.Forms.v1.Common;


namespace Draterio.Windows.Forms.v1.NavigationLib {
	/// <summary>
	/// Represents the caption of a NLNavigationList with its collapse button.
	/// </summary>
	public class NavigationCaption {
		#region Fields
		/// <summary>
		/// Represents the default height of Caption.
		/// </summary>
		public const int DEF_CAPTION_HEIGHT = 30;
		/// <summary>
		/// Represents the size of collapse button.
		/// </summary>
		public const int DEF_COLLAPSE_BUTTON_SIZE = 15;
		/// <summary>
		/// Represents the OwnerListBar of Caption.
		/// </summary>
		protected NLNavigationList POwnerListBar;
		/// <summary>
		/// Represents the CollapseButPaintType of Caption.
		/// </summary>
		private CollapseButtonPaintType PCBPType;
		/// <summary>
		/// Represents the Caption of Caption.
		/// </summary>
		protected string PCaption = string.Empty;
		#endregion


		#region Constructors
		/// <summary>
		/// Initializes a new instance of the NavigationCaption class with specified owner NLNavigationList.
		/// </summary>
		/// <param name="Owner">Specifies the owner NLNavigationList for NavigationCaption.</param>
		public NavigationCaption(NLNavigationList Owner) {
			POwnerListBar = Owner;
		}
		#endregion


		#region Properties
		/// <summary>
		/// Returns the caption of NavigationCaption.
		/// </summary>
		public string Caption {
			get {
				if (POwnerListBar != null) {
					int selectedIndex = POwnerListBar.SelectedIndexGroup;
					if (selectedIndex >= 0 && POwnerListBar.Groups.Count > selectedIndex) {
						NLNavigationListGroup group = POwnerListBar.Groups[selectedIndex];
						if (group != null) {
							return group.Caption;
						}
					}
				}
				return PCaption;
			}
			set { PCaption = value; }
		}
		/// <summary>
		/// Gets or sets the OwnerListBar of NavigationCaption.
		/// </summary>
		public NLNavigationList OwnerListBar {
			get { return POwnerListBar; }
			set { POwnerListBar = value; }
		}
		/// <summary>
		/// Returns the bounds of NavigationCaption.
		/// </summary>
		public Rectangle Bounds {
			get {
				Rectangle r = Rectangle.Empty;
				if (POwnerListBar != null) {
					r.Size = new Size(POwnerListBar.Width, DEF_CAPTION_HEIGHT);
				}
				return r;
			}
		}
		/// <summary>
		/// Returns CollapseButtonRect of NavigationCaption.
		/// </summary>
		public Rectangle CollapseButtonRect {
			get {
				Rectangle r = Rectangle.Empty;
				Rectangle rCaption = Bounds;
				int iButtonY = rCaption.Top + 7;
				int iButtonX = rCaption.Width - 22;
				r = new Rectangle(iButtonX, iButtonY, DEF_COLLAPSE_BUTTON_SIZE, DEF_COLLAPSE_BUTTON_SIZE);
				return r;
			}
		}
		/// <summary>
		/// Gets or sets the paint type of the collapse button.
		/// </summary>
		internal CollapseButtonPaintType CollapButtPaintType {
			get { return PCBPType; }
			set { PCBPType = value;}
		}
		#endregion


		#region Methods
		/// <summary>
		/// Paints the title of NLNavigationListBaseRenderer.
		/// </summary>
		/// <param name="graphic">Specify graphic context.</param>
		public virtual void OnPaint(Graphics graphic) {
			if (OwnerListBar != null) {
				if (OwnerListBar.Renderer is NLNavigationBarRenderer)
					(OwnerListBar.Renderer as NLNavigationBarRenderer).DrawTitleBar(graphic, this);
			}
		}

		/// <summary>
		/// Processes a mouse down event.
		/// </summary>
		/// <param name="location">Specifies the location to be mouse down.</param>
		public virtual void OnMouseDown(Point location) {
			if (this.CollapseButtonRect.Contains(location))
				this.CollapButtPaintType = CollapseButtonPaintType.Selected;
			if (POwnerListBar != null)
				POwnerListBar.Invalidate();
		}

		/// <summary>
		/// Processes a mouse move event.
		/// </summary>
		/// <param name="location">Specifies the location where normous move occurs.</param>
		public virtual void OnMouseMove(Point location) {
			if (POwnerListBar != null) {
				CollapseButtonPaintType OldCBPType = this.CollapButtPaintType;
				if (this.CollapseButtonRect.Contains(location)) {
					this.CollapButtPaintType = CollapseButtonPaintType.MouseOver;

					POwnerListBar.CursorChange = true;
					POwnerListBar.CustomCursor = Cursors.Hand;
				} else {
					this.CollapButtPaintType = CollapseButtonPaintType.Normal;
				}
				if (OldCBPType != this.CollapButtPaintType && POwnerListBar != null)
					POwnerListBar.Invalidate();
			}
		}

		/// <summary>
		/// Processes a mouse up event.
		/// </summary>
		/// <param name="location">Specifies the location where mouse up occurs.</param>
		public void OnMouseUp(Point location) {
			CollapseButtonPaintType OldCBPType = this.CollapButtPaintType;

			this.CollapButtPaintType = CollapseButtonPaintType.Normal;
			if (this.CollapseButtonRect.Contains(location)) {
				if (POwnerListBar != null)
					POwnerListBar.Collapsed = !POwnerListBar.Collapsed;
			}
			if (OldCBPType != this.CollapButtPaintType && POwnerListBar != null)
				POwnerListBar.Invalidate();
		}

		/// <summary>
		/// Processes a mouse leave event.
		/// </summary>
		/// <param name="e">Specifies the EventArgs.</param>
		public void OnMouseLeave(EventArgs e) {
			if (POwnerListBar != null) {
				CollapseButtonPaintType OldCBPType = this.CollapButtPaintType;

				this.CollapButtPaintType = CollapseButtonPaintType.Normal;
				POwnerListBar.Cursor = Cursors.Default;
				if (OldCBPType != this.CollapButtPaintType && POwnerListBar != null)
					POwnerListBar.Invalidate();
			}
		}
		#endregion
	}
}
