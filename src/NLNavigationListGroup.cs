using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.NavigationLib;

namespace Draterio.Windows.Forms.v1.NavigationLib {
	// Summary:
	// The ListBarGroup's class
	[
		ToolboxItem(false)
		,DesignTimeVisible(false)
	]
	public class NLNavigationListGroup : Component , IRefreshable {
		// Summary:
		// Constructor
		public NLNavigationListGroup() {
			// Items' collection
			PItems = new NLNavigationListItemCollection (this);
			// By default the type is Items container
			PContainerType = NavigationListContainerTypes.ItemList;
			// Attach the ScrollValue changed event
			PScrollValueChanged += new EventHandler (OnScrollValueChanged);
		}

		// Summary:
		// Constructor
		public NLNavigationListGroup (string caption, NLNavigationListGroupTagInfo gTagInfo) : this() {
			PCaption	= caption;
			PGroupTagInfo	= gTagInfo;
		}

		// Summary:
		// Indicates whether the group was selected by a mouse's click
		internal bool SelectedByClick {
			get { return this.PSelectedByClick ; }
			set { this.PSelectedByClick = value ; }
		}

		// Summary:
		// Indicates if the Group need to anable the scrolling feature
		internal bool NeedScrollingFeature {
			get {
				if (OwnerListBar != null && Items != null && Items.Count > 0) {
					int topArea = 0;
					if (OwnerListBar.NavigationListType == NavigationListTypes.ListBar || OwnerListBar.NavigationListType == NavigationListTypes.Navigator) {
						topArea = CaptionRectangle.Bottom;
					}
					else if (OwnerListBar.NavigationListType == NavigationListTypes.NavigationBar) {
						topArea = NavigationCaption.DEF_CAPTION_HEIGHT;
					}
					if (PItemsHeight <= OwnerListBar.SelectedGroupHeight && Items[Items.Count-1].Bounds.Bottom <= topArea + OwnerListBar.SelectedGroupHeight) {
						return (Items[0].Bounds.Y < topArea);
					}
					return true;
				}
				return false;
			}
		}

		// Summary:
		// Indicates if the Group need to anable down scrolling
		internal bool NeedDownScrolling {
			get {
				if (this.NeedScrollingFeature) {
					return Items[Items.Count-1].Bounds.Bottom > this.PClientRectangle.Bottom;
				}
				return false;
			}
		}

		// Summary:
		// Indicates if the Group need to anable up scrolling
		internal bool NeedUpScrolling {
			get {
                int topArea = 0;
				if (NeedScrollingFeature) {
					if (OwnerListBar.NavigationListType == NavigationListTypes.ListBar || OwnerListBar.NavigationListType == NavigationListTypes.Navigator) {
						topArea = CaptionRectangle.Bottom;
					}
					else if (OwnerListBar.NavigationListType == NavigationListTypes.NavigationBar) {
						topArea = NavigationCaption.DEF_CAPTION_HEIGHT;
					}
					return Items[0].Bounds.Y < topArea;
				}
				return false;
			}
		}

		// Summary:
		// Indicates if the Group's items can be shown or hidden
		internal bool CanBeShown {
			get { return this.PCanBeShown ; }
			set { this.PCanBeShown = value ; }
		}

		// Summary:
		// Indicates whether the Group is expanded, in ExplorerBar view
		[
			DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)
			,DefaultValue (true)
			,Category ("Behavior")
			,Description ("Indicates whether the Group is expanded, in ExplorerBar view.")
		]
		public bool Expanded {
			get { return this.PExpanded; }
			set {
				if (this.PExpanded != value) {
					this.PExpanded = value;
					if (this.OwnerListBar != null && this.OwnerListBar.NavigationListType == NavigationListTypes.ExplorerBar) {
						this.OwnerListBar.UpdateGroupsBounds();
}}}}

		// Summary:
		// Returns the displayed items' rectangle
		internal Rectangle ItemsRectangle {
			get {
				Rectangle captionRect = this.CaptionRectangle;
				Rectangle itemRect = Rectangle.Empty;
				if (OwnerListBar != null) {
					if (OwnerListBar.NavigationListType != NavigationListTypes.Navigator) {
						itemRect = new Rectangle (new Point (captionRect.Left,captionRect.Bottom) , this.PItemsRectSize);
					}
					else {
						itemRect = new Rectangle (new Point (captionRect.Left + OwnerListBar.GroupStyle.NavigatorGripWidth, captionRect.Bottom) , this.PItemsRectSize);
					}
				}
				return itemRect;
			}
		}
		// Summary:
		// Returns the group's rectangle on which the items are displayed
		internal Rectangle DisplayRectangle {
			get { return this.PDisplayRectangle; }
			set { this.PDisplayRectangle = value; }
		}
		// Summary:
		// Indicates ScrollBar's Maxi value
		internal int Maximum {
			get { return this.PMaximum; }
			set { this.PMaximum = value; }
		}
		// Summary:
		// Indicates ScrollBar's current Value
		internal int ScrollValue {
			get { return this.PScrollValue; }
			set {
				this.PScrollValue = value;
			}
		}
		internal Rectangle Bounds {
			get { return this.PBounds; }
			set { this.PBounds = value; }
		}
		internal Rectangle CaptionRectangle {
			get { return this.PCaptionRectangle; }
			set { this.PCaptionRectangle = value; }
		}
		internal Rectangle ClientRectangle {
			get { return this.PClientRectangle; }
			set {
				this.PClientRectangle = value;
				if (this.PContainerType == NavigationListContainerTypes.Container && this.PItemHost != null) {
					this.PItemHost.Bounds = this.PClientRectangle;
					// A closed group's panel is hidden, not only flattened
					this.PItemHost.Visible = this.PVisible && this.PClientRectangle.Height > 0;
				}
			}
		}
		internal Size ItemsSize {
			get {
				return this.PItemsRectSize;
			}
			set {
				this.PItemsRectSize = value;
			}
		}
		[Browsable (false)
		,DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)]
		public ListBarItemHost ItemsContainer {
			get { return this.PItemHost;}
			set {
				this.PItemHost = value;
				if (this.PItemHost != null) {
					this.PItemHost.OwnerGroup = this;
					if (this.PContainerType == NavigationListContainerTypes.Container && OwnerListBar != null && this.PItemHost != null) {
						if (!this.OwnerListBar.Controls.Contains(this.PItemHost)) {
							this.OwnerListBar.Controls.Add (this.PItemHost);
						}
						this.PItemHost.Location = new Point (this.PBounds.X, this.PBounds.Top + this.OwnerListBar.GroupStyle.CaptionHeight);
						this.OwnerListBar.IsRecalcBlocked = true;
						this.OwnerListBar.UpdateGroupsBounds();
						this.OwnerListBar.IsRecalcBlocked = false;
						this.OwnerListBar.Invalidate();
			}}}}

		internal Rectangle ImageRectangle {
			get {
				int captionHeight = 20;
				if (OwnerListBar != null) {
					captionHeight = OwnerListBar.GroupStyle.CaptionHeight;
				}
				return new Rectangle (this.PBounds.Left + 5 , this.PBounds.Top + 4, captionHeight - 10, captionHeight - 8);
			}
		}

		internal Rectangle ExpandedArrowRectangle {
			get {
				Rectangle captionRect = this.CaptionRectangle;
				int arrowWidth = captionRect.Height - 8;
				return new Rectangle (captionRect.Right - (arrowWidth + 4), captionRect.Top + 4, arrowWidth , arrowWidth);
			}
		}

		internal Rectangle UpArrowRectangle {
			get {
				Rectangle rect = Rectangle.Empty;
				if (NeedUpScrolling) {
					int left = this.OwnerListBar.Width - 17;
					int areaTop = 0;
					if (OwnerListBar.NavigationListType == NavigationListTypes.ListBar || OwnerListBar.NavigationListType == NavigationListTypes.Navigator) {
						if (this.ContainerType == NavigationListContainerTypes.ItemList) {
							areaTop = CaptionRectangle.Bottom;
						}
					}
					else if (OwnerListBar.NavigationListType == NavigationListTypes.NavigationBar) {
						areaTop = NavigationCaption.DEF_CAPTION_HEIGHT;
					}
					int rectWidth = 15;
					int rectHeight = Math.Min(15, OwnerListBar.SelectedGroupHeight/2);
					rect = new Rectangle (left, areaTop, rectWidth, rectHeight);
				}
				return rect;
			}
		}

		internal Rectangle DownArrowRectangle {
			get {
				Rectangle rect = Rectangle.Empty;
				if (NeedDownScrolling) {
					int rectHeight = Math.Min(15, OwnerListBar.SelectedGroupHeight/2);
					int left = this.OwnerListBar.Width - 17;
					int areaTop = 0;
					if (OwnerListBar.NavigationListType == NavigationListTypes.ListBar || OwnerListBar.NavigationListType == NavigationListTypes.Navigator) {
						if (this.ContainerType == NavigationListContainerTypes.ItemList) {
							areaTop = CaptionRectangle.Bottom;
						}
					}
					else if (OwnerListBar.NavigationListType == NavigationListTypes.NavigationBar) {
						if (this.ContainerType == NavigationListContainerTypes.ItemList) {
							areaTop = NavigationCaption.DEF_CAPTION_HEIGHT;
						}
					}
					int top = areaTop + OwnerListBar.SelectedGroupHeight - (rectHeight + 2);
					int rectWidth = 15;
					rect = new Rectangle (left, top, rectWidth, rectHeight);
				}
				return rect;
			}
		}

		// Summary:
		// Indicates whether this grousp is visible or not
		[
			Category ("Behavior")
			,DefaultValue (true)
			,Description ("Indicates whether this group is visible or not.")
		]
		public virtual bool Visible {
			[System.Diagnostics.DebuggerStepThrough]
			get { return this.PVisible; }
			set {
				if (this.PVisible != value) {
					this.PVisible = value;
					if (this.OwnerListBar != null && ! this.OwnerListBar.DesignMode) {
						if (this.PItemHost != null) {
							this.PItemHost.Visible = this.PVisible;
						}
						this.OwnerListBar.DoRefresh();
			}}}}

		// Summary:
		// Indicates if group's items are displayed normally
		internal bool IsDisplayedNormally {
			get {
				bool isDisplayedNormally = true;
				if (this.OwnerListBar != null && this.OwnerListBar.NavigationListType == NavigationListTypes.NavigationBar) {
					isDisplayedNormally = this.GroupTagInfo.Index <= OwnerListBar.NavigationModeLastDisplayedGroupIndex;
				}
				return isDisplayedNormally;
			}
		}

		// Summary:
		// indicates whether this group is enabled or not
		[
			Category ("Behavior")
			,DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)
			,Description ("Indicates wether the group is enabled")
		]
		public bool Enabled {
			get { return this.PEnabled ; }
			set {
				this.PEnabled = value;
				}}

		// Summary:
		// Retrieves the items' collection for this group
		[
			Editor (
				typeof(NLNavigationListItemCollectionEditor),
				typeof(UITypeEditor)
			)
			,DesignerSerializationVisibility (DesignerSerializationVisibility.Content)
		]
		public NLNavigationListItemCollection Items {
			[System.Diagnostics.DebuggerStepThrough]
			get { return this.PItems ; }
		}

		// Summary:
		// Image that will be used to paint the Group's caption
		[
			Category ("Data")
			,Description ("The image that will be displayed on the group's caption region")
			,DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)
		]
		public Image Image {
			get { return this.PImage; }
			set {
				this.PImage = value;
				if (this.OwnerListBar != null) {
					this.OwnerListBar.Invalidate();
			}}}

		// Summary:
		// Returns the Collection that owns this group
		internal NLNavigationListGroupCollection OwnerCollection {
			get { return this.POwnerCollection; }
			set { this.POwnerCollection = value;}
		}

		// Summary:
		// Returns his parent listbar
		internal NLNavigationList OwnerListBar {
			get {
				if (this.OwnerCollection == null) { return null; }
				return OwnerCollection.OwnerListBar;
			}
		}
		//Styles
		// Summary:
		// Indicates wether this group is a Container or a ItemList
		public NavigationListContainerTypes ContainerType {
			get {
				return this.PContainerType;
			}
			set {
				if (this.PContainerType != value) {
					this.PContainerType = value;
					if (this.PContainerType == NavigationListContainerTypes.Container) {
						if (this.OwnerListBar != null && this.PItemHost != null) {
							if (!this.OwnerListBar.Controls.Contains(this.PItemHost)) {
								this.OwnerListBar.Controls.Add (this.PItemHost);
							}
							if (this.OwnerListBar.NavigationListType == NavigationListTypes.Navigator) {
								this.PItemHost.Location = new Point (this.OwnerListBar.GroupStyle.NavigatorGripWidth , this.OwnerListBar.GroupStyle.CaptionHeight);
							}
							else if (this.OwnerListBar.NavigationListType == NavigationListTypes.NavigationBar) {
								this.PItemHost.Location = new Point (0, this.OwnerListBar.GroupStyle.CaptionHeight);
							}
							else {
								this.PItemHost.Location = new Point (this.PBounds.X, this.PBounds.Top + this.OwnerListBar.GroupStyle.TitleHeight);
							}
							// The panel takes the place of the items: lay the list out again
							this.OwnerListBar.DoRefresh();
						}
					}
					else {
						if (this.OwnerListBar != null) {
							if (this.OwnerListBar.Controls.Contains(this.PItemHost)) {
								this.OwnerListBar.Controls.Remove (this.PItemHost);
							}
							this.OwnerListBar.DoRefresh();
		}}}}}

		// Summary:
		// Caption that will be displayed on the Group
		[
			Category ("Appearance")
			,DefaultValue ("")
			,Description ("The caption that will be displayed on the group")
			,DesignerSerializationVisibility (DesignerSerializationVisibility.Visible)
		]
		public string Caption {
			get {return this.PCaption;}
			set {
				this.PCaption = value;
				if (this.OwnerListBar != null) {
					this.OwnerListBar.Invalidate();
		}}}

		// Summary:
		// Retrieves the tag's collection
		internal NLNavigationListGroupTagInfo GroupTagInfo {
			get { return this.PGroupTagInfo ; }
			set { this.PGroupTagInfo = value ; }
		}

		// Summary:
		// Indicates the control.IsInDesignMode
		internal new bool DesignMode {
			[System.Diagnostics.DebuggerStepThrough]
			get { return base.DesignMode; }
		}

		// Summary:
		// Indicates the previous mouse down item rectangle
		internal NLNavigationListBaseItem MouseDownItem {
			get { return this.PMouseDownItem; }
			set {
				this.PMouseDownItem = value;
				if (this.ContainerType == NavigationListContainerTypes.Container) {
					if (this.PItemHost != null) {
						this.PItemHost.Invalidate();
					}
				}
				else {
					if (this.OwnerListBar != null) {
						this.OwnerListBar.Invalidate();
		}}}}

		// Summary:
		// Indicates the previous mouse move item rectangle
		internal NLNavigationListBaseItem MouseMoveItem {
			get { return this.PMouseMoveItem; }
			set {
				this.PMouseMoveItem = value;
				if (this.ContainerType == NavigationListContainerTypes.Container) {
					if (this.PItemHost != null) {
						this.PItemHost.Invalidate();
					}
				}
				else {
					if (this.OwnerListBar != null) {
						this.OwnerListBar.Invalidate();
		}}}}

		// Summary:
		// Indicates the selected item
		internal NLNavigationListBaseItem SelectedItem {
			get { return this.PSelectedItem; }
			set {
				this.PSelectedItem = value;
				if (this.ContainerType == NavigationListContainerTypes.Container) {
					if (this.PItemHost != null) {
						this.PItemHost.Invalidate();
					}
				}
				else {
					if (this.OwnerListBar != null) {
						this.OwnerListBar.Invalidate();
		}}}}

		// Summary:
		// Indicates the items' height
		internal int ItemsHeight {
			get { return this.PItemsHeight; }
			set { this.PItemsHeight = value; }
		}

		// Summary:
		// Called when the Group is getting removed from the Collection
		internal void DeleteItems (IDesignerHost designerHost) {
			NLNavigationListBaseItem delItem = null;
			for (int i=this.PItems.Count-1; i>=0; i--) {
				delItem = this.PItems[i];
				this.PItems.Remove (delItem);
				designerHost.DestroyComponent (delItem);
		}}

		// Summary:
		// Called when the control is being resized
		internal void UpdateWhenResizing () {
			double ratio = 0d;
			if (this.Maximum > 0) {
				ratio = (double)this.PScrollValue / this.Maximum;
			}
			UpdateScrollInformation();
			this.ScrollValue = (int) Math.Round(ratio*this.Maximum);
			if (this.PScrollValueChanged != null) {
				PScrollValueChanged (this,null);
		}}

		// Summary:
		// Resets the ScrollBar Values
		internal void ResetScrollingInformation () {
			this.PLargeChange = 0;
			this.Maximum = 0;
		}

		// Summary:
		// Updates the ScrollBar Information
		internal void UpdateScrollInformation () {
			if (this.NeedScrollingFeature) {
			this.PLargeChange = this.OwnerListBar==null ? 0 : this.OwnerListBar.SelectedGroupHeight;
				Maximum = GetMaxHeight ();
				return;
			}
			if (this.OwnerListBar != null && this.OwnerListBar.SelectedIndexGroup == this.GroupTagInfo.Index) {
				ResetScrollingInformation ();
		}}

		// Summary:
		// Returns the height of the Group's items, from the top of its client area to the bottom of the last item
		internal int GetMaxHeight () {
			int maxHeight = 0;
			foreach (NLNavigationListBaseItem item in this.Items) {
				maxHeight = Math.Max(maxHeight, (item.Bounds.Bottom));
			}
			maxHeight += this.PDisplayRectangle.Y - this.PClientRectangle.Top;
			return maxHeight;
		}

		// Summary:
		// Called when the ScrollDown Button is being clicked
		internal void ScrollIncrement () {
			if (this.OwnerListBar != null) {
				this.PLargeChange = OwnerListBar.SelectedGroupHeight;
			}

			int newValue = this.PScrollValue + this.PLargeChange;
			if ( newValue > this.Maximum) {
				newValue = this.Maximum;
			}
			this.ScrollValue = newValue;

			if (PScrollValueChanged != null) {
				PScrollValueChanged (this,null);
		}}

		// Summary:
		// Called when the ScrollUp Button is being clicked
		internal void ScrollDecrement () {
			if (this.OwnerListBar != null) {
				this.PLargeChange = OwnerListBar.SelectedGroupHeight;
			}

			int newValue = this.PScrollValue - this.PLargeChange;
			if (newValue < 0) {
				newValue = 0;
			}
			this.ScrollValue = newValue;

			if (PScrollValueChanged != null) {
				PScrollValueChanged (this,null);
		}}
		// Summary:
		// Called when the Items' list is Changed
		internal void ItemsListChanged () {
			if (this.OwnerListBar != null) {
				// The layout places the items and updates the scroll information
				this.OwnerListBar.DoRefresh();
		}}

		// Summary:
		// Called when adding a new Group to the Collection
		internal virtual void OnAdd () {
			if (this.OwnerListBar != null) {
				OwnerListBar.AddGroup (this);
		}}


        /// <summary>
        /// Gets the implementation of the specified service.
        /// </summary>
        /// <param name="type">An object that specifies the type of service object to get.</param>
        /// <returns>
        /// A <see cref="T:System.Object"></see> that contains the service, or null if the service is not supported.
        /// </returns>
		internal new object GetService (Type type) {
			return base.GetService (type);
		}


		// Summary:
		// Returns the {Visible} Group Item at the location Point
		internal NLNavigationListBaseItem GetItemAt (Point point) {
			return GetItemAt (point.X, point.Y);
		}
		// Summary:
		// Returns the {Visible} Group Item at the location X and Y
		internal NLNavigationListBaseItem GetItemAt (int x, int y) {
			NLNavigationListBaseItem item = null;
			for (int i=0, c=this.PItems.Count; i<c; i++) {
				item = this.PItems[i];
				if (item.Bounds.Contains (x,y) && item.CanBePainted && this.PClientRectangle.Contains (x,y)) {
					return item;
			}}
			return null;
		}

		// Summary:
		// Called when the Group is getting painted
		internal virtual void OnPaint (Graphics graphic) {
			if (this.OwnerListBar != null && this.OwnerListBar.Renderer != null) {
				this.OwnerListBar.Renderer.DrawGroup (graphic,this);
		}}

		// Summary:
		// Called by Renderer to draw the groups' arraw button(s)
		internal void DrawArrowButtons (Graphics graphic) {
			if (this.OwnerListBar != null && this.OwnerListBar.Renderer != null) {
				this.OwnerListBar.Renderer.DrawArrowButtons(graphic, this);
		}}

		// Summary:
		// Called when ScrollValue is changed
		protected void OnScrollValueChanged (object sender, EventArgs e) {
			int displayY = 0;
			int maximum = 0;
			if ( this.Maximum != 0) {
				maximum = this.Maximum;
				displayY = (int) Math.Round(((double)this.PScrollValue / maximum) * (maximum - this.PLargeChange));
			}
			int change = displayY - this.PDisplayRectangle.Y;
			if (change != 0) {
				foreach (NLNavigationListBaseItem item in this.Items) {
					item.Bounds = new Rectangle (item.Bounds.X, item.Bounds.Y - change, item.Bounds.Width, item.Bounds.Height);
				}
				if (this.OwnerListBar != null) {
					this.OwnerListBar.Invalidate();
				}
				this.PDisplayRectangle.Y = displayY;
		}}

		// Summary:
		// Members
		protected NLNavigationListGroupCollection POwnerCollection;
		protected NLNavigationListItemCollection PItems;
		protected NavigationListContainerTypes PContainerType;
		protected bool PEnabled 			= true;
		protected string PCaption;
		protected Rectangle PBounds 		= Rectangle.Empty;
		protected Rectangle PCaptionRectangle 	= Rectangle.Empty;
		protected Rectangle PClientRectangle 	= Rectangle.Empty;
		protected Size PItemsSize 		= Size.Empty;
		protected bool PVisible			= true;
		protected NLNavigationListGroupTagInfo PGroupTagInfo;
		protected Image PImage;
		protected NLNavigationListBaseItem PMouseDownItem;
		protected NLNavigationListBaseItem PMouseMoveItem;
		protected NLNavigationListBaseItem PSelectedItem;
		protected ListBarItemHost PItemHost;
		protected Rectangle PDisplayRectangle	= Rectangle.Empty;
		protected Size PItemsRectSize		= Size.Empty;
		protected int PScrollValue;
		protected int PMaximum;
		protected int PLargeChange;
		protected EventHandler PScrollValueChanged;
		protected bool PExpanded		= true;
		protected int PItemsHeight;
		protected bool PSelectedByClick;
		protected bool PCanBeShown		= true;


		// Summary:
		// Call this method to notify the control that it have to refresh itself
		public virtual void DoRefresh () {
			if (this.PGroupTagInfo != null) {
				this.PGroupTagInfo.ListBar.Invalidate (true);
		}}
		// Summary:
		// Call this method to notify the control that it have to refresh some of its region
		public void DoRefresh (Rectangle RefreshRectangle) {
			if (this.PGroupTagInfo != null) {
				this.PGroupTagInfo.ListBar.Invalidate (RefreshRectangle,true);
		}}
	}

	// Summary:
	// The scroll change event's data
	internal class ScrollChangedEventArgs : EventArgs {
		// Summary:
		// Constructor
		internal ScrollChangedEventArgs (int change) {
			this.PChange = change;
		}
		// Summary:
		// Returns the scroll change value
		internal int Change {
			get { return this.PChange;}
		}
		// Summary:
		// The member
		protected int PChange;
	}
}
