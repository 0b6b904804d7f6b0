/*
 * A scrollable control that lists groups, each with a caption and either a list of items or a
 * hosted panel, drawn by one of four renderers chosen through NavigationListType. Property setters
 * and events funnel into DoRefresh or UpdateGroupsBounds. These correct the open group index,
 * update bar info and ask the renderer to lay the list out, usually with PRecalcBlocked set for
 * the pass. Mouse handlers hit-test group captions, the NavigationBar caption, collapsed screen,
 * splitter and bottom panel, and the open group's items: a left press records a group or item, and
 * the release opens that group or raises ItemClick. In design mode, clicks select groups and items
 * through designer services, and a context menu adds button items inside a designer transaction.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.NavigationLib.Design;
using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	[LicenseProvider(typeof(KWF1LicenseProvider))]
	[ToolboxItem(true)]
	[Designer(typeof(NLNavigationListDesigner))]
	public class NLNavigationList : KScrollControlBase
	{

		#region Protected dispatching code
		/// <summary>
		/// Raised by the NavigationModeDisplayedGroupCount setter after the count has changed and
		/// the list was refreshed. The constructor hooks it to a handler that invalidates the
		/// control and its children.
		/// </summary>
		internal event System.EventHandler OnDisplayedGroupCountChanged;
		/// <summary>
		/// Occurs when the user clicks an enabled button item: the mouse is released over the item it was pressed on.
		/// </summary>
		[Category("Action")]
		[Description("Occurs when the user clicks an enabled button item.")]
		public event NLNavigationListItemClickEventHandler ItemClick;
		/// <summary>
		/// Raises ItemClick with this control as sender. ClickItem reaches it, and
		/// ClickItemUnderMouse calls ClickItem on mouse release.
		/// </summary>
		protected virtual void OnItemClick(NLNavigationListItemClickEventArgs e)
		{
			if(this.ItemClick != null)
				this.ItemClick(this, e);
		}
		#endregion
		#region Private members

		/// <summary>
		/// Group collection created once in the constructor with this control as owner. It is not
		/// replaced later, since Groups has no setter.
		/// </summary>
		protected NLNavigationListGroupCollection PGroups;
		/// <summary>
		/// The BorderType setter ignores None, so after construction this holds one of the other
		/// border types.
		/// </summary>
		protected BorderTypes PBorderType = BorderTypes.Line;
		protected Color PBorderColor = SystemColors.ActiveCaption;
		protected PaintStyle PBackgroundStyle = new PaintStyle();
		protected ControlVisualStyles PVisualStyle = ControlVisualStyles.Office2007;
		protected Office2003Schemes POffice2003Scheme = Office2003Schemes.Blue;
		protected Office2007Schemes POffice2007Scheme = Office2007Schemes.Black;
		protected NLNavigationListGroupStyle PGroupStyle = new NLNavigationListGroupStyle();
		protected NLNavigationListItemStyle PItemStyle = new NLNavigationListItemStyle();
		protected int PGroupCaptionHeight = 20;
		protected int PSelectedGroupHeight;
		/// <summary>
		/// Index of the open group, -1 for none. Any value may be stored, so each read checks it
		/// against 0 and Groups.Count before indexing. CheckForSelectedGroupVisibility moves it
		/// back onto a visible group.
		/// </summary>
		protected int PSelectedIndexGroup = -1;
		/// <summary>
		/// Group whose caption received the last left press; OnMouseUp turns it into a SelectGroup
		/// call and clears it.
		/// </summary>
		protected NLNavigationListGroup PMouseDownGroup;
		/// <summary>
		/// Group whose caption is under the pointer while no mouse button is held; it drives hover
		/// state.
		/// </summary>
		protected NLNavigationListGroup PMouseMoveGroup;
		/// <summary>
		/// Group picked in the designer by clicking its caption. cm_Click adds button items to this
		/// group, not to the one at PSelectedIndexGroup.
		/// </summary>
		protected NLNavigationListGroup PSelectedGroup;
		protected ContextMenuStrip PContextMenuStrip;
		/// <summary>
		/// One handler shared by every context menu entry; cm_Click tells the entries apart by
		/// their Text.
		/// </summary>
		protected EventHandler PClickHandler;
		protected NavigationListTypes PNavigationListType = NavigationListTypes.ListBar;
		
		/// <summary>
		/// Active renderer, one of the four below, switched by the NavigationListType setter. It
		/// becomes null only if that setter receives a value outside the four known types.
		/// </summary>
		protected NLNavigationListBaseRenderer PRenderer;
		protected NLListBarRenderer PSideBarRenderer;
		protected NLNavigationBarRenderer PNavigationPaneRenderer;
		protected NLExplorerBarRenderer PExplorerBarRenderer;
		protected NLNavigatorRenderer PNavigatorSideRenderer;
		/// <summary>
		/// Scroll position seen at the previous OnValueChanged call, used to compute how far the
		/// content moved.
		/// </summary>
		protected Point PprevASPosition = Point.Empty;		

		/// <summary>
		/// One-shot cursor request. A hover pass sets PCursorChange and PCustomCursor, and
		/// OnMouseMove applies the cursor once and resets both. A pass with no request falls back
		/// to the default cursor.
		/// </summary>
		protected bool PCursorChange = false;
		protected Cursor PCustomCursor = Cursors.Default;

		// NavigationBar Memebers
		protected NavigationCaption PNavigationCaption;
		protected NavigationSplitter PNavigationSplitter;
		protected NavigationBottomPanel PNavigationBottomPanel;
		protected NavigationCollapsedScreen PNavigationCollapsedScreen;
		/// <summary>
		/// True from a press on the NavigationBar splitter until the next mouse release. While it
		/// is true, dragging with the left button stores the pointer's Y in PSplitterMouseY and
		/// lays the list out again.
		/// </summary>
		protected bool PIsSplittering;
		protected int PSplitterMouseY;
		protected int PNavigationModeOldWidth;
		protected int PDisplayedGroupCount = -1;
		protected int PLastDisplayedGroupIndex = -1;
		protected int PCollapsibleWidth = 35; //collapsible group width
		protected bool PIsCollapsed;

		/// <summary>
		/// Set to true for the duration of the layout passes started by DoRefresh, resizing, type
		/// changes, group moves and selection, then back to false; it is exposed through
		/// IsRecalcBlocked.
		/// </summary>
		protected bool PRecalcBlocked = false;

		#endregion
		#region Contsructor

		public NLNavigationList():base()
		{
			// The license check runs only when the constructor is called from another assembly, so
			// this library can create the control itself without one.
			if (System.Reflection.Assembly.GetCallingAssembly() != typeof(NLNavigationList).Assembly)
			{
				//Do licence check
				KWF1LicenseProvider.CheckLicense(typeof(NLNavigationList), this);
			}

			//We have to use custom list here because Groups should have reference to the
			//Control they are located in (to be able to fire events, etc).
			this.PGroups = new NLNavigationListGroupCollection(this);

			// AllPaintingInWmPaint with DoubleBuffer makes all drawing happen in OnPaint on an
			// off-screen buffer, and ResizeRedraw repaints the whole control on every resize.
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.Selectable | ControlStyles.UserMouse 
				| ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);

			this.AllowDrop = true;
			base.Size = new Size(200, 60);
			this.PContextMenuStrip = new ContextMenuStrip();
			this.PContextMenuStrip.DropShadowEnabled = false;

			PClickHandler += new EventHandler(this.cm_Click);

			this.PSideBarRenderer = new NLListBarRenderer(this);
			this.PNavigationPaneRenderer = new NLNavigationBarRenderer(this);
			this.PExplorerBarRenderer = new NLExplorerBarRenderer(this);
			this.PNavigatorSideRenderer = new NLNavigatorRenderer(this);
			// ListBar rendering is the starting state, matching the PNavigationListType default.
			this.PRenderer = this.PSideBarRenderer;

			//initialize navigation pane mode members
			this.PNavigationCaption = new NavigationCaption(this);
			this.PNavigationSplitter = new NavigationSplitter(this);
			this.PNavigationBottomPanel = new NavigationBottomPanel(this);
			this.PNavigationCollapsedScreen = new NavigationCollapsedScreen(this);
			this.OnDisplayedGroupCountChanged += new EventHandler(this.ListBar_OnDisplayedGroupCountChanged);

			//Cross reference
			this.PGroupStyle.Parent = this;
			this.PItemStyle.Parent = this;
			this.PBackgroundStyle.Parent = this;
			//the background is the one colour BackColor gives
			this.PBackgroundStyle.PaintType = PaintTypes.OneColor;
		}
		#endregion
		#region Private methods

		private void ListBar_OnDisplayedGroupCountChanged(object sender, EventArgs args)
		{
			this.Invalidate(true);
		}
		
		/// <summary>
		/// Changes the displayed group count as a designer edit. OnComponentChanging and
		/// OnComponentChanged bracket the assignment so the designer records it for undo and
		/// serialization. The value passed in is stored as the count, and the control needs a site
		/// that offers IComponentChangeService.
		/// </summary>
		internal void UpdateLatestDisplayedGroupIndex(int newIndex)
		{
			IComponentChangeService cCS = 
				(IComponentChangeService)this.GetService(typeof(IComponentChangeService));
            MemberDescriptor mD = TypeDescriptor.GetProperties(this)["NavigationModeDisplayedGroupCount"];
            cCS.OnComponentChanging(this, mD);
            
			this.NavigationModeDisplayedGroupCount = newIndex;
			
			cCS.OnComponentChanged(this, mD, null, null);
		}

		/// <summary>
		/// MoveDown shows one group fewer and MoveUp one more, so 4 becomes 3 on MoveDown; any
		/// other MoveType keeps the count. The count setter already refreshes on a change, and the
		/// pass here also runs when the count is unchanged.
		/// </summary>
		internal void MoveGroups(MoveType moveType)
		{
			//we need to ajust the number of the displayed groups
			if(moveType == MoveType.MoveDown)
				this.NavigationModeDisplayedGroupCount--;
			else if(moveType == MoveType.MoveUp)
				this.NavigationModeDisplayedGroupCount++;

            PRecalcBlocked = true;
            UpdateGroupsBounds();
            PRecalcBlocked = false;

            this.Invalidate();
		}

		/// <summary>
		/// DoRefresh does nothing while Initializing is true, so the first layout pass happens here
		/// once initialization has finished.
		/// </summary>
		protected override void OnFinishingInitialization()
		{
            base.OnFinishingInitialization();

            PRecalcBlocked = true;
            UpdateGroupsBounds();
            PRecalcBlocked = false;
		}

		/// <summary>
		/// Acts only in design mode, and only when a group was picked in the designer. For Add
		/// ButtonItem, the designer host creates the item inside a transaction so it is sited in
		/// the design container; the item is then added to the group's Items. The change
		/// notifications around this tell the designer that Items changed. Any other entry text,
		/// such as the runtime view entries, reaches the default case and changes nothing.
		/// </summary>
		protected virtual void cm_Click(object sender, EventArgs args)
		{
			NLNavigationListGroup group;
			if(this.DesignMode)
			{
				group = this.SelectedGroup;	
				if(group != null)
				{
					IComponentChangeService cCS = 
						(IComponentChangeService)group.GetService(typeof(IComponentChangeService));					
					MemberDescriptor mD = TypeDescriptor.GetProperties(group)["Items"];
					cCS.OnComponentChanging(group, mD);
					
					IDesignerHost designerHost = 
						(IDesignerHost)group.GetService(typeof(IDesignerHost));
					DesignerTransaction t = null;

					ToolStripItem item = sender as ToolStripItem;
					switch(item.Text)
					{
						case "Add ButtonItem":
							t = designerHost.CreateTransaction("Add ButtonItem");
							NLNavigationListButtonItem buttonItem =
								(NLNavigationListButtonItem)designerHost.CreateComponent(
								typeof(NLNavigationListButtonItem));
							group.Items.Add(buttonItem);
							t.Commit();		
							cCS.OnComponentChanged(group, mD, null, null);
							break;
						default:
							break;
					}
				}
			}
		}

		/// <summary>
		/// Rebuilds the menu before every show so its entries follow the current mode: one Add
		/// ButtonItem entry in design mode, two view entries at runtime. All entries are routed to
		/// PClickHandler.
		/// </summary>
		internal virtual void BuildContextMenu()
		{
			this.PContextMenuStrip.Items.Clear();
			if(this.DesignMode)
			{				
				this.PContextMenuStrip.Items.Add("Add ButtonItem",null,this.PClickHandler);
				
			}
			else
			{				
				this.PContextMenuStrip.Items.Add("Large Icons View", null, this.PClickHandler);	
				this.PContextMenuStrip.Items.Add("Small Icons View", null, this.PClickHandler);			
			}
		}

		#endregion
		#region Properties
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override ImageLayout BackgroundImageLayout
		{
			get
			{
				return base.BackgroundImageLayout;
			}
			set
			{
				base.BackgroundImageLayout = value;
			}
		}
		/// <summary>
		/// The color set here is kept in the background style, which OnPaint fills the client area
		/// with, while the base color stays transparent. Reading the property always gives
		/// Transparent, so after setting Red it still reads Transparent while the background paints
		/// red.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public override Color BackColor
		{
			get
			{
				return Color.Transparent;
			}
			set
			{
				this.PBackgroundStyle.SolidColor = value;
				base.BackColor = Color.Transparent;
			}
		}
		/// <summary>
		/// Redeclared without override only to hide the property from the property grid and from
		/// serialization; get and set pass straight to base. Font and ForeColor below do the same.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
			}
		}
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[Browsable(false)]
		public Font Font
		{
			get
			{
				return base.Font;
			}
			set
			{
				base.Font = value;
			}
		}
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Color ForeColor
		{
			get
			{
				return base.ForeColor;
			}
			set
			{
				base.ForeColor = value;
			}
		}
		/// <summary>
		/// The setter reparents the new style to this control and repaints at once with Refresh.
		/// ShouldSerializeGroupStyle lets the designer write the style only when it differs from
		/// its defaults; ItemStyle below follows the same pattern.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the GroupStyle of the control.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLNavigationListGroupStyle GroupStyle
		{
			get
			{
				return this.PGroupStyle;
			}
			set
			{
				this.PGroupStyle = value;
				this.PGroupStyle.Parent = this;
				this.Refresh();
			}
		}
		public bool ShouldSerializeGroupStyle()
		{
			return !this.PGroupStyle.IsDefault;
		}
		[Category("Appearance")]
		[Description("Indicates the ItemStyle of the control.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLNavigationListItemStyle ItemStyle
		{
			get
			{
				return this.PItemStyle;
			}
			set
			{
				this.PItemStyle = value;
				this.PItemStyle.Parent = this;
				this.Refresh();
			}
		}
		public bool ShouldSerializeItemStyle()
		{
			return !this.PItemStyle.IsDefault;
		}
		/// <summary>
		/// Setting None is ignored without error and keeps the previous border type. Any other
		/// value is stored and the list is refreshed.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the type of the Border to be drawn around the control.")]
		[DefaultValue(BorderTypes.Line)]
		public BorderTypes BorderType
		{ 
			get
			{
				return this.PBorderType;
			}
			set
			{
				if(value == BorderTypes.None)
					return;
				
				this.PBorderType = value;
				DoRefresh();
			}
		}
		[Category("Appearance")]
		[Description("Indicates the Color of the Border to be drawn.")]
		public Color BorderColor 
		{
			get
			{
				return this.PBorderColor; 
			}
			set
			{
				this.PBorderColor = value;
				DoRefresh();
			}
		}
		/// <summary>
		/// Together with ResetBorderColor, this follows the designer's ShouldSerialize and Reset
		/// naming pattern. The color is written only when it differs from
		/// SystemColors.ActiveCaption, and a reset goes through the property so the list refreshes.
		/// </summary>
		public bool ShouldSerializeBorderColor()
		{
			return !this.PBorderColor.Equals(SystemColors.ActiveCaption);
		}
		public void ResetBorderColor()
		{
			this.BorderColor = SystemColors.ActiveCaption;
		}
		[Category("Appearance")]
		[Description("Indicates the VisualStyle of the Control.")]
		[DefaultValue(ControlVisualStyles.Office2007)]
		public ControlVisualStyles VisualStyle
		{
			get
			{
				return this.PVisualStyle;
			}
			set
			{
				this.PVisualStyle = value;
				DoRefresh();
			}
		}
		[Category("Appearance")]
		[Description("Indicates the Office2003 Color Scheme to be used by the control if VisualStyle is Office2003.")]
		[DefaultValue(Office2003Schemes.Blue)]
		public Office2003Schemes Office2003Scheme
		{
			get
			{
				return this.POffice2003Scheme;
			}
			set
			{
				this.POffice2003Scheme = value;
				DoRefresh();
			}
		}
		[Category("Appearance")]
		[Description("Indicates the Office2007 Color Scheme to be used by the control if VisualStyle is Office2007.")]
		[DefaultValue(Office2007Schemes.Black)]
		public Office2007Schemes Office2007Scheme
		{
			get
			{
				return this.POffice2007Scheme;
			}
			set
			{
				this.POffice2007Scheme = value;
				DoRefresh();
			}
		}
		
		/// <summary>
		/// Exposes the protected base DesignMode to other classes in this assembly.
		/// </summary>
		internal bool DesignMode
		{
			get
			{
				return base.DesignMode;
			}
		}
		/// <summary>
		/// Null when the control has no site or its site offers no designer host.
		/// </summary>
		internal IDesignerHost DesignerHost
		{
			get
			{
				return (IDesignerHost)this.GetService(typeof(IDesignerHost));
			}
		}
		internal bool IsRecalcBlocked
		{
			get
			{
				return this.PRecalcBlocked;
			} 
			set
			{
				this.PRecalcBlocked = value;
			}
		}
		internal bool CursorChange
		{
			get
			{
				return this.PCursorChange;
			}
			set
			{
				this.PCursorChange = value;
			}
		}
		internal Cursor CustomCursor
		{
			get
			{
				return this.PCustomCursor;
			}
			set
			{
				this.PCustomCursor = value;
			}
		}

		/// <summary>
		/// Mirrors Control.AutoScrollPosition by negating the scroll values: a vertical value of 40
		/// and a horizontal value of 0 give (0, -40).
		/// </summary>
		internal Point AutoScrollPosition
		{
			get
			{
				return new Point(-this.HorizontalValue, -this.VerticalValue);
			}
		}
		/// <summary>
		/// A vertical bar is needed when the content height set through AutoScrollMinSize exceeds
		/// the control's height, for example 500 against 300.
		/// </summary>
		private bool NeedVerticalScrollBar
		{
			get
			{
				return this.VerticalMaximum > this.Height; 
			}
		}		
		/// <summary>
		/// Only the height of the assigned size is used, as the vertical maximum. The bars are
		/// reset to none and the vertical bar is added back when needed, so this never turns on a
		/// horizontal bar. Reading the property always gives Size.Empty.
		/// </summary>
		internal Size AutoScrollMinSize 
		{
			get
			{
				return Size.Empty;
			}
			set
			{		
				this.VerticalMaximum = value.Height;
				this.ScrollBars = ScrollBars.None;
				if(NeedVerticalScrollBar)
					this.ScrollBars |= ScrollBars.Vertical;
				ShowScrollBars();
			}
		}
		internal NavigationCaption NavigationModeCaption
		{
			get
			{
				return this.PNavigationCaption;
			}
		}
		internal NavigationSplitter NavigationModeSplitter
		{
			get
			{
				return this.PNavigationSplitter;
			}
		}
		internal NavigationBottomPanel NavigationModeBottomPanel
		{
			get
			{
				return this.PNavigationBottomPanel;
			}
		}

		
		internal NavigationCollapsedScreen NavigationModeCollapsedScreen
		{
			get
			{
				return this.PNavigationCollapsedScreen;
			}
		}
		internal bool NavigationModeIsSplittering
		{
			get
			{
				return this.PIsSplittering;
			}
		}
		internal int NavigationModeSplitterMouseY
		{
			get
			{
				return this.PSplitterMouseY;
			}
		}
		/// <summary>
		/// Hidden from the property grid but still serialized. Setting the current value does
		/// nothing. A new value is stored, the list is laid out and invalidated, and then
		/// OnDisplayedGroupCountChanged is raised.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Browsable(false)]
		public int NavigationModeDisplayedGroupCount
		{
			get
			{
				return this.PDisplayedGroupCount;
			}
			set
			{
				if(this.PDisplayedGroupCount == value)
					return;
				this.PDisplayedGroupCount = value;
				DoRefresh();
				if(this.OnDisplayedGroupCountChanged != null)
					this.OnDisplayedGroupCountChanged(this, EventArgs.Empty);
			}
		}
		internal int NavigationModeLastDisplayedGroupIndex
		{
			get
			{
				return this.PLastDisplayedGroupIndex;
			}
			set
			{
				this.PLastDisplayedGroupIndex = value;
			}
		}
		/// <summary>
		/// Counts how many group captions fit in the height left after a fixed 108 pixels, for
		/// NavigationBar only; other types give 0. With Height 300 and a caption height of 24, (300
		/// - 108) / 24 = 8. A control shorter than 108 pixels gives a negative quotient, which
		/// Math.Max raises to 0.
		/// </summary>
		internal int NavigationPaneModeMaxGroupsAllowed
		{
			get
			{
				int maxGroups = 0;
				//if we did not take the caption into consideration we will get the wrong MaxNumberOfGroups
				if(this.NavigationListType == NavigationListTypes.NavigationBar)
					maxGroups = (this.Height - (108)) / 
						((NLNavigationBarRenderer)this.Renderer).OwnerListBar.GroupStyle.CaptionHeight;
				return Math.Max(0, maxGroups);
			}
		}
		internal int NavigationModeOldWidth
		{
			get
			{
				return this.PNavigationModeOldWidth;
			}
			set
			{
				this.PNavigationModeOldWidth = value;
			}
		}
		internal int NavigationModeCollapsedWidth
		{
			get
			{
				return this.PCollapsibleWidth;
			}
		}
		/// <summary>
		/// Acts only when the value changes. Collapsing saves the current width and shrinks the
		/// control to NavigationModeCollapsedWidth, 35 by default; expanding restores the saved
		/// width, so 200 becomes 35 and then 200 again. Each width change raises OnSizeChanged,
		/// which lays the list out again.
		/// </summary>
		internal bool Collapsed
		{
			get
			{
				return this.PIsCollapsed;
			}
			set
			{
				if(value != this.PIsCollapsed)
				{
					this.PIsCollapsed = value;
                    PRecalcBlocked = true;
					if(this.PIsCollapsed)
					{
						this.PNavigationModeOldWidth = base.Width;
						base.Width = this.NavigationModeCollapsedWidth;
					}
					else
					{
						base.Width = this.PNavigationModeOldWidth;
					}
                    PRecalcBlocked = false;
				}
			}
		}
		/// <summary>
		/// Does nothing when the type is unchanged. Otherwise every group is made showable again,
		/// the renderer matching the type is chosen, and the list is laid out and repainted with
		/// its child controls. Switching to ExplorerBar also drops any pending caption press. A
		/// type outside the four cases leaves no renderer and skips the layout pass.
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(NavigationListTypes.ListBar)]
		[Description("Indicates the Type of the NavigationList to be rendered.")]
		public NavigationListTypes NavigationListType
		{
			get
			{
				return this.PNavigationListType;
			}
			set
			{
				if(this.PNavigationListType != value)
				{
					//the collapsed strip and the bottom-panel overflow belong to the NavigationBar only
					if(this.PIsCollapsed)
						this.Collapsed = false;
					foreach(NLNavigationListGroup group in this.Groups)
						group.CanBeShown = true;
					this.PNavigationListType = value;
					switch(this.PNavigationListType)
					{
						case NavigationListTypes.ListBar:
							this.PRenderer = this.PSideBarRenderer;
							break;
						case NavigationListTypes.NavigationBar:
							this.PRenderer = this.PNavigationPaneRenderer;
							break;
						case NavigationListTypes.Navigator:
							this.PRenderer = this.PNavigatorSideRenderer;
							break;
						case NavigationListTypes.ExplorerBar:
							if(this.MouseDownGroup != null)
								this.MouseDownGroup = null;
							this.PRenderer = this.PExplorerBarRenderer;
							break;
						default:
							this.PRenderer = null;
							break;
					}
					if(this.PRenderer != null)
					{
						this.PRecalcBlocked = true;
						this.UpdateGroupsBounds();
						this.PRecalcBlocked = false;
						this.Invalidate(true);
					}
				}
			}
		}
		internal NLNavigationListBaseRenderer Renderer
		{
			get
			{
				return this.PRenderer;
			}
			set
			{
				this.PRenderer = value;
			}
		}

		/// <summary>
		/// Content visibility makes the designer serialize the groups inside the collection rather
		/// than the collection object itself.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLNavigationListGroupCollection Groups 
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.PGroups;
			}
		}
		/// <summary>
		/// Refreshes only when the value changes. The value is not range-checked here; out-of-range
		/// or hidden selections are corrected by CheckForSelectedGroupVisibility during the
		/// refresh.
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public int SelectedIndexGroup
		{
			get
			{
				return this.PSelectedIndexGroup;			
			}
			set
			{
				if(this.PSelectedIndexGroup != value)
				{
					this.PSelectedIndexGroup = value;
					DoRefresh();
				}
			}
		}
		internal int SelectedGroupHeight
		{
			get
			{
				return this.PSelectedGroupHeight;
			}
			set
			{
				this.PSelectedGroupHeight = value;
			}
		}
		/// <summary>
		/// This setter and the two below invalidate the control, so press, hover and designer
		/// selection states repaint.
		/// </summary>
		internal NLNavigationListGroup MouseDownGroup
		{
			get
			{
				return this.PMouseDownGroup;
			}
			set
			{
				this.PMouseDownGroup = value;
				this.Invalidate();
			}
		}
		
		internal NLNavigationListGroup MouseMoveGroup
		{
			get
			{
				return this.PMouseMoveGroup;
			}
			set
			{
				this.PMouseMoveGroup = value;
				this.Invalidate();
			}
		}
		
		internal NLNavigationListGroup SelectedGroup
		{
			get
			{
				return this.PSelectedGroup;
			}
			set
			{
				this.PSelectedGroup = value;
				this.Invalidate();
			}
		}
		#endregion
		#region Public methods
		/// <summary>
		/// Skipped while Initializing, which leaves the first layout to OnFinishingInitialization.
		/// Invalidate(true) also repaints child controls, such as the panels of container groups.
		/// </summary>
		public override void DoRefresh()
		{
            if(!Initializing)
		    {
                PRecalcBlocked = true;
                UpdateGroupsBounds();
                PRecalcBlocked = false;
                Invalidate(true);
            }
		}
		public override void DoRefresh(Rectangle RefreshRectangle)
		{
            if(!Initializing)
		    {
                PRecalcBlocked = true;
                UpdateGroupsBounds();
                PRecalcBlocked = false;
                Invalidate(RefreshRectangle, true);
            }
		}
		#endregion		
		#region Protected methods
		/// <summary>
		/// Repaints the control and its children when the bars shown are exactly the vertical one.
		/// </summary>
		protected override void ShowScrollBars()
		{
			base.ShowScrollBars();
			if(this.ScrollBars == ScrollBars.Vertical)
			{
				this.Invalidate(true);
			}
		}
		/// <summary>
		/// Only vertical scrolling moves the content. AutoScrollPosition.Y is the negated scroll
		/// value, so the offset is the new value minus the old one: scrolling from 20 to 50 gives
		/// -(-50) + (-20) = 30. ExplorerBar groups are shifted by that offset through the renderer.
		/// The stored position is updated on every call, including horizontal changes, so the next
		/// offset starts from the current value.
		/// </summary>
		protected override void OnValueChanged(Draterio.Windows.Forms.v1.Common.ScrollOrientation orientation)
		{
			base.OnValueChanged(orientation);
			if(this.ScrollBars == ScrollBars.Vertical)
			{			
				int yOffset = ((-this.AutoScrollPosition.Y) + this.PprevASPosition.Y);
				if(yOffset != 0)
				{
					if(this.NavigationListType == NavigationListTypes.ExplorerBar)
					{
						((NLExplorerBarRenderer)this.PRenderer).UpdateTopOfGroups(
							this.Groups, yOffset);
					}
					this.Invalidate();
				}
			}
			this.PprevASPosition = this.AutoScrollPosition;
		}
		/// <summary>
		/// One page of the vertical bar equals the control height. The total content height, passed
		/// on through AutoScrollMinSize, decides whether the bar appears.
		/// </summary>
		internal void UpdateScrollInformation(int totalHeight)
		{
			this.VerticalLargeChange = this.Height;
			AutoScrollMinSize = new Size(0, totalHeight);
		}

		/// <summary>
		/// In design mode every group counts as visible. With no visible group, including an empty
		/// collection, the index is cleared to -1 and the designer group to null. Otherwise an
		/// index that is out of range or points at a hidden group moves to the first visible
		/// group's index, so 5 with three groups, the first hidden, becomes 1. The field is written
		/// directly, so no refresh or designer change is raised.
		/// </summary>
		internal void CheckForSelectedGroupVisibility()
		{
			bool hasVisibleGroup = false;
			foreach(NLNavigationListGroup group in this.Groups)
			{
				if(group.Visible || this.DesignMode)
				{
					hasVisibleGroup = true;
					break;
				}
			}

			NLNavigationListGroup selectedGroup = null;
			if(this.PSelectedIndexGroup >= 0 && this.PSelectedIndexGroup < this.Groups.Count)
				selectedGroup = this.Groups[this.PSelectedIndexGroup];

			if(hasVisibleGroup)
			{
				//the selected group is hidden, so we select the first shown group
				if(selectedGroup == null || (!selectedGroup.Visible && !this.DesignMode))
				{
					foreach(NLNavigationListGroup group in this.Groups)
					{
						if(group.Visible || this.DesignMode)
						{
							this.PSelectedIndexGroup = group.GroupTagInfo.Index;
							break;
						}
					}
				}
			}
			else
			{
				this.PSelectedIndexGroup = -1;
				this.PSelectedGroup = null;
			}
		}

		/// <summary>
		/// Called by the group collection after it removed a group: takes the group's panel off the list,
		/// keeps the open group open (or opens its neighbour) and lays the list out again.
		/// </summary>
		internal void OnGroupRemoved(NLNavigationListGroup group, int index)
		{
			if(group.ItemsContainer != null && base.Controls.Contains(group.ItemsContainer))
				base.Controls.Remove(group.ItemsContainer);
			// Keeps the index on the same group or a neighbour. With the open group at 3, removing
			// index 1 gives 2. Removing the open group itself keeps its index, so the next group
			// opens, unless it was the last: 2 of three becomes 1 because the count is now 2, and
			// removing the only group gives -1.
			if(this.PSelectedIndexGroup > index || this.PSelectedIndexGroup >= this.PGroups.Count)
				this.PSelectedIndexGroup--;
			// Drops hover, press and designer selection references to the removed group so later
			// events and painting no longer reach it.
			if(this.PMouseDownGroup == group)
				this.PMouseDownGroup = null;
			if(this.PMouseMoveGroup == group)
				this.PMouseMoveGroup = null;
			if(this.PSelectedGroup == group)
				this.PSelectedGroup = null;
			DoRefresh();
		}

		/// <summary>
		/// Tells the caller that the user clicked a button item, and closes the collapsed pane's drop-down it was clicked in.
		/// </summary>
		internal void ClickItem(NLNavigationListButtonItem item)
		{
			// The drop-down is closed before ItemClick is raised, so handlers run with it already
			// closed.
			if(this.PIsCollapsed && this.PNavigationCollapsedScreen != null)
				this.PNavigationCollapsedScreen.CloseDropDown();
			OnItemClick(new NLNavigationListItemClickEventArgs(item));
		}

		/// <summary>
		/// Raises ItemClick when the mouse is released over the enabled button item of the group it was pressed on.
		/// </summary>
		private void ClickItemUnderMouse(NLNavigationListGroup group, Point location)
		{
			// Items that are not button items give null here and never click. The item under the
			// release point must be the pressed one, so pressing an item and releasing over
			// another item, or over no item, cancels the click.
			NLNavigationListButtonItem item = group.MouseDownItem as NLNavigationListButtonItem;
			if(item != null && item.Enabled && group.GetItemAt(location) == item)
				ClickItem(item);
		}

		/// <summary>
		/// Works from the last group back, so each removal leaves the indexes still to be visited
		/// unchanged. Each group is taken out of the collection, its items and panel are destroyed,
		/// and then the designer host destroys the group itself.
		/// </summary>
		internal void DeleteGroups(IDesignerHost designerHost)
		{
			NLNavigationListGroup group = null;
			for(int i = this.PGroups.Count - 1; i >= 0; i--)
			{
				group = this.PGroups[i];
				this.PGroups.Remove(group);
				DeleteGroup(group, designerHost);
				designerHost.DestroyComponent(group);
			}
		}

		/// <summary>
		/// Panels that are already disposing are left alone; any other panel is detached from this
		/// control before the host destroys it.
		/// </summary>
		internal void DeleteGroup(NLNavigationListGroup group, IDesignerHost designerHost)
		{
			group.DeleteItems(designerHost);
			if(group.ItemsContainer != null && !group.ItemsContainer.Disposing)
			{
				if(base.Controls.Contains(group.ItemsContainer))
					base.Controls.Remove(group.ItemsContainer);
				designerHost.DestroyComponent(group.ItemsContainer);
			}
		}
		
		internal void UpdateNavigationListLayout()
		{
			if(this.PRenderer != null)
				this.PRenderer.RecalculateLayout();
		}
		private void UpdateBarInfo()
		{
			if(this.PNavigationListType != NavigationListTypes.ExplorerBar)
				if(this.PRenderer != null)
					this.PRenderer.UpdateBarInfo();
		}
		/// <summary>
		/// Corrects the selection first, so the bar info and layout steps that follow read a valid
		/// open group index; bar info is skipped for ExplorerBar.
		/// </summary>
		internal void UpdateGroupsBounds()
		{
			CheckForSelectedGroupVisibility();
			UpdateBarInfo();			
			UpdateNavigationListLayout();
		}
		#region AddGroup
		public void AddGroup(NLNavigationListGroup group)
		{				
			// A group already in the collection takes its position as count; a new one takes the
			// number of groups. A null caption becomes Group plus the 1-based position, so a group
			// at index 2 is named Group3.
			int count = this.Groups.IndexOf(group) >= 0 ? 
				this.Groups.IndexOf(group) : this.Groups.Count;
			NLNavigationListGroupTagInfo tagInfo = new NLNavigationListGroupTagInfo(this, group);
			if(group.Caption == null)
				group.Caption = "Group" + (++count).ToString();
			group.GroupTagInfo = tagInfo;
			
			// A container group shows its ItemsContainer as a child control, added only once.
			if(group.ContainerType == NavigationListContainerTypes.Container &&
				!base.Controls.Contains(group.ItemsContainer))
				base.Controls.Add(group.ItemsContainer);

			// count is 0 here only for a captioned group at position 0 or one added to an empty
			// collection, because a null caption has already incremented it. Other first groups
			// are selected by CheckForSelectedGroupVisibility in the layout pass below.
			if(count == 0)
				this.SelectedIndexGroup = count;

			// For NavigationBar the flag is set for this pass only once initialization has
			// finished.
			if(this.NavigationListType == NavigationListTypes.NavigationBar)
				this.PRecalcBlocked = !this.Initializing;
			this.UpdateGroupsBounds();
			if(this.NavigationListType == NavigationListTypes.NavigationBar)
				this.PRecalcBlocked = false;
		}
		#endregion

		#region SelectGroup
		/// <summary>
		/// For types other than ExplorerBar, the index becomes the open group; in design mode
		/// change notifications bracket the assignment so the designer records SelectedIndexGroup.
		/// An ExplorerBar at runtime toggles Expanded on the group at that index and ignores
		/// indexes past the end; in design mode it leaves the groups alone. Every path ends with a
		/// layout pass.
		/// </summary>
		internal void SelectGroup(int index)
		{
			if(this.NavigationListType != NavigationListTypes.ExplorerBar)
			{	
				if(this.DesignMode)
				{
					IComponentChangeService cCS = 
						(IComponentChangeService)this.GetService(typeof(IComponentChangeService));
					MemberDescriptor mD = TypeDescriptor.GetProperties(this)["SelectedIndexGroup"];
					cCS.OnComponentChanging(this, mD);
					this.SelectedIndexGroup = index;
					cCS.OnComponentChanged(this, mD, null, null);
				}
				else
					this.SelectedIndexGroup = index;
			}
			else if(!this.DesignMode && this.Groups != null
				&& this.Groups.Count > index)
			{
				this.Groups[index].Expanded = !this.Groups[index].Expanded;
			}
            PRecalcBlocked = true;
			this.UpdateNavigationListLayout();
            PRecalcBlocked = false;
		}
		#endregion

		#region NavigationListGroup related methods
		#region GetGroup methods
		internal NLNavigationListGroup GetGroupAt(Point point)
		{
			return this.GetGroupAt(point.X, point.Y);
		}
		/// <summary>
		/// Returns the first group, in collection order, whose caption rectangle contains the
		/// point. Groups that cannot be shown are skipped, and so are hidden groups outside design
		/// mode; the result is null when no caption is hit.
		/// </summary>
		internal NLNavigationListGroup GetGroupAt(int x, int y)
		{
			NLNavigationListGroup groupAtThisPoint = null;
			for(int i = 0, count = this.PGroups.Count; i < count; i++)
			{
				groupAtThisPoint = this.PGroups[i];
				if(!groupAtThisPoint.CanBeShown)
					continue;					
				if(groupAtThisPoint.CaptionRectangle.Contains(x, y))
					if(groupAtThisPoint.Visible || this.DesignMode)
						return groupAtThisPoint;						
			}
			return null;
		}
		#endregion

		#endregion
		#region ContextMenu
		internal void ShowContextMenu(Point screenLocation)
		{
			this.PContextMenuStrip.Show(screenLocation);
		}
		#endregion
		#region Event handlers
		/// <summary>
		/// Every resize, including the width changes made by Collapsed, lays the groups out again.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
            PRecalcBlocked = true;
			UpdateGroupsBounds();
            PRecalcBlocked = false;
		}
		/// <summary>
		/// Draws in layers, each later one on top: background, group captions and ExplorerBar
		/// items, the NavigationBar bottom panel, then the open group's items and scroll arrows.
		/// The collapsed screen, splitter and caption follow, and the border comes last.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			NLNavigationListGroup selectedGroup = null;
			//Paint the background (BackColor)
			this.PBackgroundStyle.Paint(g, this.ClientRectangle);
			//Paint groups
			foreach(NLNavigationListGroup group in this.Groups)
			{
			    if(group.Visible || this.DesignMode)
				    if(group.CanBeShown && group.IsDisplayedNormally)
					    group.OnPaint(e.Graphics);

				//Paint Items on expanded Groups only when NavigationListType is ExplorerBar
				if(this.NavigationListType == NavigationListTypes.ExplorerBar
					&& group.Expanded && group.ContainerType == NavigationListContainerTypes.ItemList
					&& group.Items != null && (group.Visible || this.DesignMode))
				{
					for(int m = 0; m < group.Items.Count; m ++)
					{
						group.Items[m].OnPaintBackground(e);
						group.Items[m].OnPaint(e);
					}
				}
			}

			//The bottom panel first: an open group shown there as an icon paints its client area, under its items
			if(this.NavigationListType == NavigationListTypes.NavigationBar && this.PNavigationBottomPanel != null)
				this.PNavigationBottomPanel.OnPaint(g);
            // The open group comes from the bounds-checked index, not from SelectedGroup.
            if (PSelectedIndexGroup >= 0 && PGroups.Count > PSelectedIndexGroup)
                selectedGroup = PGroups[PSelectedIndexGroup];
			//Paint selected group items
			if(selectedGroup != null && selectedGroup.ContainerType == NavigationListContainerTypes.ItemList && 
				this.NavigationListType != NavigationListTypes.ExplorerBar)
			{
				// A collapsed NavigationBar paints none of the open group's items; its collapsed
				// screen is painted afterwards instead.
				if(this.NavigationListType != NavigationListTypes.NavigationBar || !this.Collapsed)
				{
					//the items show only inside the open group's client area
					Region clip = g.Clip;
					g.SetClip(selectedGroup.ClientRectangle, System.Drawing.Drawing2D.CombineMode.Intersect);
					for(int m = 0; m < selectedGroup.Items.Count; m ++)
					{
						selectedGroup.Items[m].OnPaintBackground(e);
						selectedGroup.Items[m].OnPaint(e);
					}
					g.Clip = clip;
					
					if(selectedGroup.NeedScrollingFeature)
						selectedGroup.DrawArrowButtons(g);
				}
			}
			if(this.NavigationListType == NavigationListTypes.NavigationBar && this.Collapsed
				&& this.PNavigationCollapsedScreen != null)
				this.PNavigationCollapsedScreen.OnPaint(g);
			if(this.NavigationListType == NavigationListTypes.NavigationBar)
			{
				if(this.PNavigationSplitter != null)
					this.PNavigationSplitter.OnPaint(g);
				
				if(this.PNavigationCaption != null)
					this.PNavigationCaption.OnPaint(g);
			}
			DrawBorder(g);
		}
		private void DrawBorder(Graphics g)
		{
			// A new border style is built and disposed on every paint, from the current border
			// type and color, with Rectangle for all four shape values.
			Draterio.Windows.Forms.v1.Common.BorderStyle MyBorderStyle = new Draterio.Windows.Forms.v1.Common.BorderStyle();
			MyBorderStyle.BorderType = this.PBorderType;
			MyBorderStyle.SolidColor = this.PBorderColor;
			MyBorderStyle.BorderShape = new BorderShape(BorderShapes.Rectangle, BorderShapes.Rectangle, BorderShapes.Rectangle, BorderShapes.Rectangle);
			MyBorderStyle.Paint(g, this.ClientRectangle, false, Office2003BorderColors.Default);
			MyBorderStyle.Dispose();
		}
		/// <summary>
		/// Hover handling runs only while no button is held. A left-button drag during a splitter
		/// drag moves the splitter instead.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if(e.Button == MouseButtons.None) 
			{
				if(!this.DesignMode)
				{
					// Group hover is tracked only at runtime, and over an ExplorerBar caption the
					// hand cursor is requested.
					NLNavigationListGroup groupAtThisPoint = GetGroupAt(e.Location);
					if(this.MouseMoveGroup != groupAtThisPoint)
						this.MouseMoveGroup = groupAtThisPoint;
					if(groupAtThisPoint != null && this.NavigationListType == NavigationListTypes.ExplorerBar)
					{
						this.PCursorChange = true;
						this.PCustomCursor = Cursors.Hand;
					}
				}
				
				NLNavigationListGroup selectedGroup = null;
				NLNavigationListBaseItem itemAtThisPoint = null;
				bool overCaption = false, overSplitter = false, overButton = false, overPanel = false;
				if(this.NavigationListType != NavigationListTypes.ExplorerBar)
				{					
					// The NavigationBar parts are hit-tested in the order caption, collapsed
					// screen, splitter, bottom panel, and only the first match counts. The
					// splitter's resize cursor is also requested in design mode.
					if(this.NavigationListType == NavigationListTypes.NavigationBar &&
						this.PNavigationCaption != null) //if the group caption
					{
						if(this.PNavigationCaption.Bounds.Contains(e.Location))
						{
							overCaption = true;
							if(!this.DesignMode)
								this.PNavigationCaption.OnMouseMove(e.Location);
						}
						else if(this.PNavigationCollapsedScreen.Bounds.Contains(e.Location))
						{
							overButton = true;
							if(!this.DesignMode)
								this.PNavigationCollapsedScreen.OnMouseMove(e.Location);
						}
						else if(this.PNavigationSplitter.Bounds.Contains(e.Location))
						{
							overSplitter = true;
							this.PCursorChange = true;
							this.PCustomCursor = Cursors.SizeNS;							
						}
						else if(this.PNavigationBottomPanel.Bounds.Contains(e.Location))
						{
							overPanel = true;
							if(!this.DesignMode)
								this.PNavigationBottomPanel.OnMouseMove(e.Location);
						}
					}
					// At runtime the bottom panel gets a leave call on every move outside its
					// bounds, whatever the list type.
					if(!this.PNavigationBottomPanel.Bounds.Contains(e.Location) && !this.DesignMode)
						this.PNavigationBottomPanel.OnMouseLeave(e);

					if(!this.DesignMode)
					{
						if(this.PSelectedIndexGroup >= 0 && this.PGroups.Count > this.PSelectedIndexGroup)
							selectedGroup = this.PGroups[this.PSelectedIndexGroup];
						if(selectedGroup != null)
						{
							// Items of the open group get hover only when the pointer is over none
							// of the NavigationBar parts and over no group caption; otherwise the
							// item hover is cleared.
							if(!overCaption && !overButton && !overSplitter && !overPanel)
							{
								if(this.MouseMoveGroup == null) //Nothing is Moving except in the selected group
								{
									if(selectedGroup.ContainerType == NavigationListContainerTypes.ItemList)
										itemAtThisPoint = selectedGroup.GetItemAt(e.Location);
									if(selectedGroup.MouseMoveItem != itemAtThisPoint)
										selectedGroup.MouseMoveItem = itemAtThisPoint;
								}
								else
									selectedGroup.MouseMoveItem = null;
							}
							else
								selectedGroup.MouseMoveItem = null;
						}
					}
				}
				else
				{
					if(!this.DesignMode)
					{
						// An ExplorerBar updates item hover for every expanded group and requests
						// the hand cursor over any item.
						foreach(NLNavigationListGroup group in this.Groups)
							if(group.Expanded)
							{
								if(group.ContainerType == NavigationListContainerTypes.ItemList)
									itemAtThisPoint = group.GetItemAt(e.Location);
								if(group.MouseMoveItem != itemAtThisPoint)
									group.MouseMoveItem = itemAtThisPoint;

								if(itemAtThisPoint != null)
								{
									this.PCursorChange = true;
									this.PCustomCursor = Cursors.Hand;
								}
							}
					}
				}

				// Applies a requested cursor once and resets the request; without a request the
				// cursor returns to the default on each move.
				if(this.PCursorChange)
				{
					this.Cursor = this.PCustomCursor;
					this.PCursorChange = false;
					this.PCustomCursor = Cursors.Default;
				}
				else
				{
					this.Cursor = Cursors.Default;
				}
			}

			else if(e.Button == MouseButtons.Left && 
				this.NavigationListType == NavigationListTypes.NavigationBar && this.PIsSplittering)
			{
				// PSplitterMouseY follows the pointer, and the list is laid out again;
				// PRecalcBlocked is not set for this pass.
				this.PSplitterMouseY = e.Y;
				UpdateGroupsBounds();
			}
		}
		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Only left and right presses are handled, and a press on a disabled group's caption
			// does nothing.
			if(!(e.Button == MouseButtons.Left || e.Button == MouseButtons.Right))
				return;
			NLNavigationListGroup groupAtThisPoint = GetGroupAt(e.Location);
			if(groupAtThisPoint != null) //the click is on a group
			{
				if(!groupAtThisPoint.Enabled)return;
				// In design mode a caption press selects the group in the designer, with
				// SelectedByClick set only during SetSelectedComponents, and a right press opens
				// the context menu at the cursor. At runtime a left press clears that group's
				// hover highlight.
				if(this.DesignMode)
				{
					ISelectionService selSrv = (ISelectionService)this.GetService(typeof(ISelectionService));
					groupAtThisPoint.SelectedByClick = true;
					selSrv.SetSelectedComponents(new Component[] {groupAtThisPoint});
					groupAtThisPoint.SelectedByClick = false;
					this.SelectedGroup = groupAtThisPoint;
					if(e.Button == MouseButtons.Right)
					{
						this.BuildContextMenu();
						this.ShowContextMenu(Cursor.Position);
					}
				}
				else
				{
					if(e.Button == MouseButtons.Left)													
						if(this.MouseMoveGroup == groupAtThisPoint)
							this.MouseMoveGroup = null;
				}
				// A left press records the group in both modes, and OnMouseUp then selects it.
				if(e.Button == MouseButtons.Left)
					this.MouseDownGroup = groupAtThisPoint;
			}
			else //if not group caption rectangle
			{
				NLNavigationListBaseItem item = null; 
				NLNavigationListGroup selGroup = null;
				bool captionMouseDown = false, splitterMouseDown = false, buttonMouseDown = false, panelMouseDown = false;
				//The user might hover a button Image which is actually one rectangle over the
				//caption, so we check first the size. 
				if(this.NavigationListType != NavigationListTypes.ExplorerBar)
				{					
					// A press on the splitter starts a splitter drag, even in design mode; the
					// other NavigationBar parts get the press only at runtime.
					if(this.NavigationListType == NavigationListTypes.NavigationBar
						&& this.PNavigationCaption != null) //if the group caption
					{
						if(this.PNavigationCaption.Bounds.Contains(e.Location))
						{
							captionMouseDown = true;
							if(!this.DesignMode)
								this.PNavigationCaption.OnMouseDown(e.Location);
						}
						else if(this.PNavigationCollapsedScreen.Bounds.Contains(e.Location))
						{
							buttonMouseDown = true;
							if(!this.DesignMode)
								this.PNavigationCollapsedScreen.OnMouseDown(e.Location);
						}
						else if(this.PNavigationSplitter.Bounds.Contains(e.Location))
						{
							splitterMouseDown = true;
							this.PIsSplittering = true;
						}
						else if(this.PNavigationBottomPanel.Bounds.Contains(e.Location))
						{
							panelMouseDown = true;
							if(!this.DesignMode)
								this.PNavigationBottomPanel.OnMouseDown(e.Location);
						}					
					}
					//the user might have clicked some items over those captions, so we do the default
					if(!captionMouseDown && !buttonMouseDown && !splitterMouseDown && !panelMouseDown)
					{
						if(this.PSelectedIndexGroup >= 0 && this.PGroups.Count > this.PSelectedIndexGroup)
							selGroup = this.PGroups[this.PSelectedIndexGroup];
						
						// Within an open item-list group, the scroll arrows take the press first,
						// scrolling and clearing item hover. Otherwise the item under the pointer,
						// if any, is pressed.
						if(selGroup != null && selGroup.ContainerType == NavigationListContainerTypes.ItemList)
						{
							//the user might have clicked the buttons, so we treat it separately
							if(selGroup.UpArrowRectangle.Contains(e.Location) == true)
							{
								selGroup.ScrollDecrement();
								if(selGroup.MouseMoveItem != null)
									selGroup.MouseMoveItem = null;
							}
							else if(selGroup.DownArrowRectangle.Contains(e.Location) == true)
							{
								selGroup.ScrollIncrement();
								if(selGroup.MouseMoveItem != null)
									selGroup.MouseMoveItem = null;
							}
							else
								item = selGroup.GetItemAt(e.Location);
						}
					}
				}
				else
				{							
					// In an ExplorerBar, the first expanded group with an item under the pointer
					// owns the press.
					foreach(NLNavigationListGroup group in this.Groups)
						if(group.Expanded)
						{
							if(group.ContainerType == NavigationListContainerTypes.ItemList)
								item = group.GetItemAt(e.Location);
							if(item != null)
							{
								selGroup = group; 
								break;
							}
						}
				}

				// A disabled button item ignores the press. In design mode the item is selected in
				// the designer and as the group's SelectedItem, and a right press opens the
				// context menu. At runtime a left press records the item for OnMouseUp.
				if(item != null)
				{
					if(item is NLNavigationListButtonItem)
						if(!((NLNavigationListButtonItem)item).Enabled) return;
					if(this.DesignMode)
					{
						ISelectionService selSrv = (ISelectionService)this.GetService(typeof(ISelectionService));
						if(selSrv != null)
						{
							item.SelectedByClick = true;
							selSrv.SetSelectedComponents(new Component[] {item});
							item.SelectedByClick = false;
						}
						selGroup.SelectedItem = item;
						if(e.Button == MouseButtons.Right)
						{
							this.BuildContextMenu();
							this.ShowContextMenu(Cursor.Position);
						}
					}
					else
					{
						if(e.Button == MouseButtons.Left)
							selGroup.MouseDownItem = item;
					}
				}
				else
				{
					// A design-mode press on empty space selects the control itself in the
					// designer.
					if(this.DesignMode)
					{
						ISelectionService selSrv = (ISelectionService)this.GetService(typeof(ISelectionService));
						if(selSrv != null)
							selSrv.SetSelectedComponents(new Component[] {this});
					}
				}
			}
		}
		/// <summary>
		/// For types other than ExplorerBar, any release ends a splitter drag and, at runtime, goes
		/// to the NavigationBar parts under the pointer. With an open group, a pending caption
		/// press opens the pressed group; otherwise a pending item press becomes a click if the
		/// release is over the same item. Without an open group, pending presses are left as they
		/// are.
		/// </summary>
		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if(this.NavigationListType != NavigationListTypes.ExplorerBar)
			{				
				this.PIsSplittering = false;				
				NLNavigationListGroup selectedGroup = null;
				if(this.NavigationListType == NavigationListTypes.NavigationBar && !this.DesignMode)
				{
					if(this.PNavigationCaption != null)
					{
						if(this.PNavigationCaption.Bounds.Contains(e.Location))
							this.PNavigationCaption.OnMouseUp(e.Location);
					}
					if(this.PNavigationCollapsedScreen != null)
					{
						if(this.PNavigationCollapsedScreen.Bounds.Contains(e.Location))
							this.PNavigationCollapsedScreen.OnMouseUp(e.Location);
					}
					if(this.PNavigationBottomPanel != null)
					{
						if(this.PNavigationBottomPanel.Bounds.Contains(e.Location))
							this.PNavigationBottomPanel.OnMouseUp(e.Location);
					}
				}
				if(this.PSelectedIndexGroup >= 0 && this.PGroups.Count > this.PSelectedIndexGroup)
					selectedGroup = this.PGroups[this.PSelectedIndexGroup];
				
				if(selectedGroup != null)
				{
					if(this.MouseDownGroup != null)
					{
						this.SelectGroup(this.MouseDownGroup.GroupTagInfo.Index);
						this.MouseDownGroup = null;
						this.Invalidate();
					}
					else
					{
						if(!this.DesignMode)
						{
							if(selectedGroup.MouseDownItem != null)
							{
								ClickItemUnderMouse(selectedGroup, e.Location);
								selectedGroup.MouseDownItem = null;
							}
						}
					}
				}
			}
			else
			{
				// For an ExplorerBar at runtime, a pending caption press toggles that group's
				// expansion through SelectGroup. Then every item-list group with a pending item
				// press checks for a click and clears the press.
				if(!this.DesignMode)
				{
					if(this.MouseDownGroup != null)
					{
						this.SelectGroup(this.MouseDownGroup.GroupTagInfo.Index);
						this.MouseDownGroup = null;
					}					
					foreach(NLNavigationListGroup group in this.Groups)
						if(group.ContainerType == NavigationListContainerTypes.ItemList)
							if(group.MouseDownItem != null)
							{
								ClickItemUnderMouse(group, e.Location);
								group.MouseDownItem = null;
							}
				}
			}
		}
		/// <summary>
		/// Clears group hover and, at runtime, sends leave to the NavigationBar parts. It also
		/// clears the item hover of the open group, or in an ExplorerBar at runtime, of every
		/// item-list group.
		/// </summary>
		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if(this.MouseMoveGroup != null)
				this.MouseMoveGroup = null;
			if(this.NavigationListType != NavigationListTypes.ExplorerBar)
			{
				if(this.NavigationListType == NavigationListTypes.NavigationBar 
					&& !this.DesignMode)
				{
					if(this.PNavigationCaption != null)
					{
						this.PNavigationCaption.OnMouseLeave(e);
					}
					if(this.PNavigationCollapsedScreen != null)
					{
						this.PNavigationCollapsedScreen.OnMouseLeave(e);
					}
					if(this.PNavigationBottomPanel != null)
					{
						this.PNavigationBottomPanel.OnMouseLeave(e);
					}
				}
				NLNavigationListGroup selectedGroup = null;
				if(this.PSelectedIndexGroup >= 0 && this.PGroups.Count > this.PSelectedIndexGroup)
					selectedGroup = this.PGroups[this.PSelectedIndexGroup];
				if(selectedGroup != null && selectedGroup.MouseMoveItem != null)
					selectedGroup.MouseMoveItem = null;
			}
			else
			{
				if(!this.DesignMode)
				{
					foreach(NLNavigationListGroup group in this.Groups)
						if(group.ContainerType == NavigationListContainerTypes.ItemList)
							if(group.MouseMoveItem != null)
								group.MouseMoveItem = null;
				}
			}
		}
		#endregion
		#endregion
	}
}
