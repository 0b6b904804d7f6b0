/*
 * NLTreeView: an owner-drawn tree in a panel frame. The frame (ContainerStyle) is the background
 * and the border; inside the border come the header band (HeaderStyle, when Visible; its text is
 * the control's Text), the node area and the footer band (FooterStyle, when Visible). The node
 * area is an InnerTreeView child, which owns the nodes, lays them out, draws them, scrolls and
 * handles the mouse; NLTreeView forwards its tree properties to it and raises the events the
 * InnerTreeView's Check and Raise members ask for (the Check* ones are cancellable: a handler that
 * sets Cancel stops the change). A click on the header collapses the control to its header
 * (Expanded false) and back.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// A tree of nodes with checks, radio buttons, images, editing and drag and drop, in a panel frame.
	/// </summary>
	[ToolboxItem(true)]
	[Designer(typeof(Draterio.Windows.Forms.v1.NavigationLib.Design.NLTreeViewDesigner))]
	[LicenseProvider(typeof(KWF1LicenseProvider))]
	[DefaultEvent("NodeSelectionChanged")]
	[DefaultProperty("Nodes")]
	public class NLTreeView : KControlBase
	{
		#region Event keys

		/// <summary>
		/// Each key is a distinct object and is matched by reference in the Events list. The keys
		/// are internal, so code in this assembly can pass them to Raise, RaiseCancel, RaiseDrag
		/// and RaiseMouse.
		/// </summary>
		internal static readonly object EventNodeAdding = new object();
		internal static readonly object EventNodeAdded = new object();
		internal static readonly object EventNodeRemoving = new object();
		internal static readonly object EventNodeRemoved = new object();
		internal static readonly object EventNodeExpanding = new object();
		internal static readonly object EventNodeExpanded = new object();
		internal static readonly object EventNodeCollapsing = new object();
		internal static readonly object EventNodeCollapsed = new object();
		internal static readonly object EventNodeCheckStateChanging = new object();
		internal static readonly object EventNodeCheckStateChanged = new object();
		internal static readonly object EventNodeEditing = new object();
		internal static readonly object EventNodeEdited = new object();
		internal static readonly object EventNodeSelectionChanged = new object();
		internal static readonly object EventNodeDragStarting = new object();
		internal static readonly object EventNodeDragOver = new object();
		internal static readonly object EventNodeDropping = new object();
		internal static readonly object EventNodeDropped = new object();
		internal static readonly object EventNodeMouseDown = new object();
		internal static readonly object EventNodeMouseUp = new object();
		internal static readonly object EventNodeMouseClick = new object();
		internal static readonly object EventNodeMouseDoubleClick = new object();
		internal static readonly object EventNodeMouseEnter = new object();
		internal static readonly object EventNodeMouseLeave = new object();

		#endregion

		#region Fields

		/// <summary>
		/// PInner is the node area child. LayoutFrame returns early while this is still null.
		/// </summary>
		protected InnerTreeView PInner;
		/// <summary>
		/// The control owns the three style objects: it sets their Parent in the constructor and
		/// disposes them in Dispose.
		/// </summary>
		protected NLTreeViewContainerStyle PContainerStyle = new NLTreeViewContainerStyle();
		protected NLTreeViewBarStyle PHeaderStyle = new NLTreeViewBarStyle();
		protected NLTreeViewBarStyle PFooterStyle = new NLTreeViewBarStyle();
		/// <summary>
		/// The control starts expanded. PExpanded also hides the footer, through FooterBounds,
		/// while it is false.
		/// </summary>
		protected bool PExpanded = true;
		/// <summary>The height to return to when the control expands again.</summary>
		private int PExpandedHeight;
		/// <summary>The band under the mouse, painted with its FlashStyle (null when none).</summary>
		private NLTreeViewBarStyle PHotBar;

		#endregion

		#region Constructor

		/// <summary>
		/// The license check runs only when the calling assembly is not this one, so code inside
		/// this assembly can create the control without it. PInner is created and given its owner
		/// before it is added to Controls and before Size is set, so the layout those steps can
		/// cause finds it ready.
		/// </summary>
		public NLTreeView()
		{
			if (Assembly.GetCallingAssembly() != typeof(NLTreeView).Assembly)
			{
				KWF1LicenseProvider.CheckLicense(typeof(NLTreeView), this);
			}
			PInner = new InnerTreeView();
			// The inner tree keeps this control as its owner, which is how it can reach the
			// internal Raise methods and the event keys.
			PInner.POwner = this;
			// With Parent set, a change to any of the three styles calls their DoRefresh, which
			// relays to this control's DoRefresh: layout again and repaint.
			PContainerStyle.Parent = this;
			PHeaderStyle.Parent = this;
			PFooterStyle.Parent = this;
			// PaintContainerBackground fills only the border's path. The corners of
			// ClientRectangle outside that path are left unpainted by this control.
			BackColor = Color.Transparent;
			Controls.Add(PInner);
			// The default size is 180 by 220. Setting it after Controls.Add lets the resulting
			// layout place PInner through OnLayout and LayoutFrame.
			Size = new Size(180, 220);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// PInner is not disposed here. It is in Controls, and Control's own Dispose
				// disposes child controls.
				PContainerStyle.Dispose();
				PHeaderStyle.Dispose();
				PFooterStyle.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Events

		/// <summary>
		/// Handlers are kept in the Control's Events list under the keys above rather than in
		/// delegate fields. Adding and removing a handler only touches that list.
		/// </summary>
		[Category("Behavior"), Description("Occurs before a node is added; set Cancel to keep it out.")]
		public event NLTreeViewCancelEventHandler NodeAdding { add { Events.AddHandler(EventNodeAdding, value); } remove { Events.RemoveHandler(EventNodeAdding, value); } }
		[Category("Behavior"), Description("Occurs after a node is added.")]
		public event NLTreeViewEventHandler NodeAdded { add { Events.AddHandler(EventNodeAdded, value); } remove { Events.RemoveHandler(EventNodeAdded, value); } }
		[Category("Behavior"), Description("Occurs before a node is removed; set Cancel to keep it.")]
		public event NLTreeViewCancelEventHandler NodeRemoving { add { Events.AddHandler(EventNodeRemoving, value); } remove { Events.RemoveHandler(EventNodeRemoving, value); } }
		[Category("Behavior"), Description("Occurs after a node is removed.")]
		public event NLTreeViewEventHandler NodeRemoved { add { Events.AddHandler(EventNodeRemoved, value); } remove { Events.RemoveHandler(EventNodeRemoved, value); } }
		[Category("Behavior"), Description("Occurs before a node expands; set Cancel to keep it collapsed.")]
		public event NLTreeViewCancelEventHandler NodeExpanding { add { Events.AddHandler(EventNodeExpanding, value); } remove { Events.RemoveHandler(EventNodeExpanding, value); } }
		[Category("Behavior"), Description("Occurs after a node expands.")]
		public event NLTreeViewEventHandler NodeExpanded { add { Events.AddHandler(EventNodeExpanded, value); } remove { Events.RemoveHandler(EventNodeExpanded, value); } }
		[Category("Behavior"), Description("Occurs before a node collapses; set Cancel to keep it expanded.")]
		public event NLTreeViewCancelEventHandler NodeCollapsing { add { Events.AddHandler(EventNodeCollapsing, value); } remove { Events.RemoveHandler(EventNodeCollapsing, value); } }
		[Category("Behavior"), Description("Occurs after a node collapses.")]
		public event NLTreeViewEventHandler NodeCollapsed { add { Events.AddHandler(EventNodeCollapsed, value); } remove { Events.RemoveHandler(EventNodeCollapsed, value); } }
		[Category("Behavior"), Description("Occurs before the check state of a node changes; set Cancel to keep it.")]
		public event NLTreeViewCancelEventHandler NodeCheckStateChanging { add { Events.AddHandler(EventNodeCheckStateChanging, value); } remove { Events.RemoveHandler(EventNodeCheckStateChanging, value); } }
		[Category("Behavior"), Description("Occurs after the check state of a node changed.")]
		public event NLTreeViewEventHandler NodeCheckStateChanged { add { Events.AddHandler(EventNodeCheckStateChanged, value); } remove { Events.RemoveHandler(EventNodeCheckStateChanged, value); } }
		[Category("Behavior"), Description("Occurs before the label of a node opens for editing; set Cancel to keep it closed.")]
		public event NLTreeViewCancelEventHandler NodeEditing { add { Events.AddHandler(EventNodeEditing, value); } remove { Events.RemoveHandler(EventNodeEditing, value); } }
		[Category("Behavior"), Description("Occurs after an edited label is committed to the node's Text.")]
		public event NLTreeViewEventHandler NodeEdited { add { Events.AddHandler(EventNodeEdited, value); } remove { Events.RemoveHandler(EventNodeEdited, value); } }
		[Category("Behavior"), Description("Occurs after SelectedNode changed.")]
		public event NLTreeViewEventHandler NodeSelectionChanged { add { Events.AddHandler(EventNodeSelectionChanged, value); } remove { Events.RemoveHandler(EventNodeSelectionChanged, value); } }
		[Category("Drag Drop"), Description("Occurs when the user starts dragging a node (Node); set Cancel to stop the drag, or change Effect.")]
		public event NLTreeViewCancelDragEventHandler NodeDragStarting { add { Events.AddHandler(EventNodeDragStarting, value); } remove { Events.RemoveHandler(EventNodeDragStarting, value); } }
		[Category("Drag Drop"), Description("Occurs while a node is dragged over the place DragDropLocation of Node (null: the end of the top-level nodes); set Cancel to refuse the place.")]
		public event NLTreeViewCancelDragEventHandler NodeDragOver { add { Events.AddHandler(EventNodeDragOver, value); } remove { Events.RemoveHandler(EventNodeDragOver, value); } }
		[Category("Drag Drop"), Description("Occurs before a dragged node is dropped at the place DragDropLocation of Node; set Cancel to refuse the drop.")]
		public event NLTreeViewCancelDragEventHandler NodeDropping { add { Events.AddHandler(EventNodeDropping, value); } remove { Events.RemoveHandler(EventNodeDropping, value); } }
		[Category("Drag Drop"), Description("Occurs after a node was dropped; Node is the node at its new place.")]
		public event NLTreeViewDragEventHandler NodeDropped { add { Events.AddHandler(EventNodeDropped, value); } remove { Events.RemoveHandler(EventNodeDropped, value); } }
		[Category("Mouse"), Description("Occurs when a mouse button is pressed over a node.")]
		public event NLTreeViewMouseEventHandler NodeMouseDown { add { Events.AddHandler(EventNodeMouseDown, value); } remove { Events.RemoveHandler(EventNodeMouseDown, value); } }
		[Category("Mouse"), Description("Occurs when a mouse button is released over a node.")]
		public event NLTreeViewMouseEventHandler NodeMouseUp { add { Events.AddHandler(EventNodeMouseUp, value); } remove { Events.RemoveHandler(EventNodeMouseUp, value); } }
		[Category("Mouse"), Description("Occurs when a node is clicked.")]
		public event NLTreeViewMouseEventHandler NodeMouseClick { add { Events.AddHandler(EventNodeMouseClick, value); } remove { Events.RemoveHandler(EventNodeMouseClick, value); } }
		[Category("Mouse"), Description("Occurs when a node is double-clicked.")]
		public event NLTreeViewMouseEventHandler NodeMouseDoubleClick { add { Events.AddHandler(EventNodeMouseDoubleClick, value); } remove { Events.RemoveHandler(EventNodeMouseDoubleClick, value); } }
		[Category("Mouse"), Description("Occurs when the mouse comes over a node.")]
		public event NLTreeViewMouseEventHandler NodeMouseEnter { add { Events.AddHandler(EventNodeMouseEnter, value); } remove { Events.RemoveHandler(EventNodeMouseEnter, value); } }
		[Category("Mouse"), Description("Occurs when the mouse leaves a node.")]
		public event NLTreeViewMouseEventHandler NodeMouseLeave { add { Events.AddHandler(EventNodeMouseLeave, value); } remove { Events.RemoveHandler(EventNodeMouseLeave, value); } }

		/// <summary>Raises a cancellable node event; true when a handler cancelled.</summary>
		internal bool RaiseCancel(object MyKey, NLTreeNode MyNode)
		{
			// With no handler the method returns false, so the change goes ahead.
			NLTreeViewCancelEventHandler MyHandler = (NLTreeViewCancelEventHandler)Events[MyKey];
			if (MyHandler == null)
				return false;
			// Cancel starts false. Every handler of a multicast delegate gets this same args
			// object, so any of them can set Cancel or clear it again, and the value left after
			// the last handler is returned.
			NLTreeViewCancelEventArgs MyArgs = new NLTreeViewCancelEventArgs(MyNode, false);
			MyHandler(this, MyArgs);
			return MyArgs.Cancel;
		}

		internal void Raise(object MyKey, NLTreeNode MyNode)
		{
			// With no handler nothing is raised and no args object is made.
			NLTreeViewEventHandler MyHandler = (NLTreeViewEventHandler)Events[MyKey];
			if (MyHandler != null)
				MyHandler(this, new NLTreeViewEventArgs(MyNode));
		}

		internal void RaiseDrag(object MyKey, NLTreeViewDragEventArgs MyArgs)
		{
			// One method serves both delegate types, and the type stored under the key picks the
			// branch. For the keys of NodeDragStarting, NodeDragOver and NodeDropping the stored
			// handler is a cancel handler, so MyArgs must really be an
			// NLTreeViewCancelDragEventArgs; otherwise the cast throws InvalidCastException. With
			// no handler neither branch runs.
			Delegate MyHandler = Events[MyKey];
			if (MyHandler is NLTreeViewCancelDragEventHandler)
				((NLTreeViewCancelDragEventHandler)MyHandler)(this, (NLTreeViewCancelDragEventArgs)MyArgs);
			else if (MyHandler is NLTreeViewDragEventHandler)
				((NLTreeViewDragEventHandler)MyHandler)(this, MyArgs);
		}

		internal void RaiseMouse(object MyKey, NLTreeNode MyNode, MouseEventArgs MyMouse)
		{
			// The node and the original mouse arguments are put together in one
			// NLTreeViewMouseEventArgs for the handlers.
			NLTreeViewMouseEventHandler MyHandler = (NLTreeViewMouseEventHandler)Events[MyKey];
			if (MyHandler != null)
				MyHandler(this, new NLTreeViewMouseEventArgs(MyNode, MyMouse));
		}

		#endregion

		#region Tree properties and methods

		/// <summary>The top-level nodes.</summary>
		[Category("Data")]
		[Description("The top-level nodes of the tree.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLTreeNodeCollection Nodes
		{
			// The collection belongs to PInner and has only a getter. Content visibility makes the
			// designer write the collection's items instead of assigning the property.
			get { return PInner.Nodes; }
		}

		/// <summary>The selected node; setting it raises NodeSelectionChanged.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NLTreeNode SelectedNode
		{
			get { return PInner.SelectedNode; }
			// Only the forwarding is done here. The selection change itself and its event come
			// from PInner.
			set { PInner.SelectedNode = value; }
		}

		/// <summary>The style of the nodes' checks, plus/minus, selection, sizes and alignments.</summary>
		[Category("Appearance")]
		[Description("Indicates the style of the nodes.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLTreeViewNodeStyle NodeStyle
		{
			get { return PInner.NodeStyle; }
			set { PInner.NodeStyle = value; }
		}
		public bool ShouldSerializeNodeStyle()
		{
			// The designer writes NodeStyle only when it differs from its defaults.
			return !PInner.NodeStyle.IsDefault;
		}

		/// <summary>
		/// The tree properties from here on hold no state of their own and read and write PInner.
		/// The designer leaves out a value equal to the DefaultValue attribute, so these attributes
		/// decide what is written.
		/// </summary>
		[Category("Appearance"), DefaultValue(null), Description("Indicates the ImageList of the nodes' images.")]
		public ImageList ImageList
		{
			get { return PInner.ImageList; }
			set { PInner.ImageList = value; }
		}

		[Category("Appearance"), DefaultValue(null), Description("Indicates the ImageList of the nodes' sign images.")]
		public ImageList SignImageList
		{
			get { return PInner.SignImageList; }
			set { PInner.SignImageList = value; }
		}

		[Category("Appearance"), DefaultValue(false), Description("Indicates whether the nodes show check boxes or radio buttons.")]
		public bool ShowChecks
		{
			get { return PInner.ShowChecks; }
			set { PInner.ShowChecks = value; }
		}

		[Category("Appearance"), DefaultValue(true), Description("Indicates whether lines join the nodes.")]
		public bool ShowLines
		{
			get { return PInner.ShowLines; }
			set { PInner.ShowLines = value; }
		}

		[Category("Appearance"), DefaultValue(true), Description("Indicates whether nodes with children show a plus/minus.")]
		public bool ShowPlusMinus
		{
			get { return PInner.ShowPlusMinus; }
			set { PInner.ShowPlusMinus = value; }
		}

		[Category("Appearance"), DefaultValue(true), Description("Indicates whether the nodes show their sign images.")]
		public bool ShowSignImages
		{
			get { return PInner.ShowSignImages; }
			set { PInner.ShowSignImages = value; }
		}

		[Category("Behavior"), DefaultValue(true), Description("Indicates whether a node's ToolTipText shows when the mouse rests on it.")]
		public bool ShowToolTips
		{
			get { return PInner.ShowToolTips; }
			set { PInner.ShowToolTips = value; }
		}

		[Category("Behavior"), DefaultValue(false), Description("Indicates whether node labels can be edited (BeginEdit, F2).")]
		public bool AllowEdit
		{
			get { return PInner.AllowEdit; }
			set { PInner.AllowEdit = value; }
		}

		[Category("Behavior"), DefaultValue(false), Description("Indicates whether children follow their parent's check and parents show their children's state.")]
		public bool CheckParentChildRelation
		{
			get { return PInner.CheckParentChildRelation; }
			set { PInner.CheckParentChildRelation = value; }
		}

		[Category("Behavior"), DefaultValue(true), Description("Indicates whether the node under the mouse is highlighted.")]
		public bool HotTrackNode
		{
			get { return PInner.HotTrackNode; }
			set { PInner.HotTrackNode = value; }
		}

		[Category("Appearance"), DefaultValue(NLTreeViewNodeHighlightTypes.Content), Description("Indicates which part of a node the selection highlights.")]
		public NLTreeViewNodeHighlightTypes HighlightType
		{
			get { return PInner.HighlightType; }
			set { PInner.HighlightType = value; }
		}

		[Category("Behavior"), DefaultValue(@"\"), Description("Indicates the separator of the nodes' FullPath.")]
		public string PathSeparator
		{
			// The public name is PathSeparator, but the value lives in PInner.Separator.
			get { return PInner.Separator; }
			set { PInner.Separator = value; }
		}

		/// <summary>Whether nodes can be dragged and dropped in the tree (its Category comes from Control's).</summary>
		[DefaultValue(false), Description("Indicates whether nodes can be dragged and dropped.")]
		public override bool AllowDrop
		{
			// Only the node area takes part in drag and drop. The frame's own base AllowDrop is
			// never set by this override.
			get { return PInner.AllowDrop; }
			set { PInner.AllowDrop = value; }
		}

		/// <summary>Holds back layout and painting of the nodes until EndUpdate.</summary>
		public void BeginUpdate()
		{
			PInner.BeginUpdate();
		}

		public void EndUpdate()
		{
			PInner.EndUpdate();
		}

		/// <summary>Collapses every node.</summary>
		public void CollapseAll()
		{
			// Holding updates around the loop lets the nodes be laid out once after all of them
			// have collapsed, not after each one. Each top-level node collapses its own subtree.
			PInner.BeginUpdate();
			foreach (NLTreeNode MyNode in PInner.Nodes)
				MyNode.CollapseAll();
			PInner.EndUpdate();
		}

		public override void BeginInit()
		{
			base.BeginInit();
			// Node layout stays held while the designer's initialization code sets properties.
			// EndInit releases it.
			PInner.BeginUpdate();
		}

		public override void EndInit()
		{
			// Initializing is read before base.EndInit runs, and EndUpdate is called only when it
			// is true. So an EndInit without a BeginInit does not call PInner.EndUpdate.
			if (Initializing)
				PInner.EndUpdate();
			base.EndInit();
		}

		#endregion

		#region Frame properties

		/// <summary>The header's text.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override string Text
		{
			// The control's Text and the header's text are one value, read from the header's
			// TextStyle.
			get { return PHeaderStyle.TextStyle.Text; }
			set
			{
				PHeaderStyle.TextStyle.Text = value;
				// base.Text is also set, so Control keeps its own copy and its TextChanged
				// handling. The property is hidden from the designer because the text is written
				// through HeaderStyle.TextStyle.
				base.Text = value;
			}
		}

		[Category("Appearance")]
		[Description("Indicates the background, border and visual style of the control.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLTreeViewContainerStyle ContainerStyle
		{
			// Getter only: the frame style object is never replaced, and the designer writes its
			// contents.
			get { return PContainerStyle; }
		}
		public bool ShouldSerializeContainerStyle()
		{
			// The frame is written only when something in it differs from its defaults. The same
			// holds for the header and footer below.
			return !PContainerStyle.IsDefault;
		}

		[Category("Appearance")]
		[Description("Indicates the header band above the nodes.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLTreeViewBarStyle HeaderStyle
		{
			get { return PHeaderStyle; }
		}
		public bool ShouldSerializeHeaderStyle()
		{
			return !PHeaderStyle.IsDefault;
		}

		[Category("Appearance")]
		[Description("Indicates the footer band below the nodes.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLTreeViewBarStyle FooterStyle
		{
			get { return PFooterStyle; }
		}
		public bool ShouldSerializeFooterStyle()
		{
			return !PFooterStyle.IsDefault;
		}

		/// <summary>
		/// Whether the nodes and the footer show; when false the control shrinks to its header and
		/// gets its height back when expanded again. A click on the header toggles it.
		/// </summary>
		[Category("Appearance"), DefaultValue(true), Description("Indicates whether the control shows its nodes or only its header.")]
		public bool Expanded
		{
			get { return PExpanded; }
			set
			{
				// Setting the current value does nothing, so a second collapse cannot overwrite
				// the height saved by the first.
				if (value == PExpanded)
					return;
				// PExpanded changes before the height is worked out. FooterBounds is therefore
				// already empty, and GetNodeArea stretches down to the inner bottom, taking in the
				// footer's space.
				PExpanded = value;
				if (!value)
				{
					PExpandedHeight = Height;
					// What is left is the header plus the border. For example, at Height 220 with
					// a 1-pixel border each side and a 24-pixel header, the node area is 218 - 24
					// = 194 high, so the new Height is 220 - 194 - 0 = 26.
					Height = Height - GetNodeArea().Height - FooterBounds.Height;
				}
				else if (PExpandedHeight > 0)
					Height = PExpandedHeight;
				// LayoutFrame hides or shows PInner. Invalidate(true) repaints the children too.
				LayoutFrame();
				Invalidate(true);
			}
		}

		#endregion

		#region Layout

		/// <summary>The area inside the border.</summary>
		private Rectangle GetFrameInside()
		{
			// The border style decides how far the inside is inset from ClientRectangle.
			return PContainerStyle.BorderStyle.GetInnerRectangle(ClientRectangle);
		}

		internal Rectangle HeaderBounds
		{
			get
			{
				Rectangle MyInside = GetFrameInside();
				// A hidden header takes no space. Its height is cut to the inside height so it
				// never reaches past the frame, and it stays in place while the control is
				// collapsed.
				return PHeaderStyle.Visible ? new Rectangle(MyInside.X, MyInside.Y, MyInside.Width, Math.Min(PHeaderStyle.Height, MyInside.Height)) : Rectangle.Empty;
			}
		}

		internal Rectangle FooterBounds
		{
			get
			{
				Rectangle MyInside = GetFrameInside();
				// The footer takes no space when it is hidden or the control is collapsed.
				if (!PFooterStyle.Visible || !PExpanded)
					return Rectangle.Empty;
				// The footer starts no higher than the header's bottom, so in a short control it
				// shrinks rather than covering the header. For example, with inside Y 1, bottom
				// 51, a 24-pixel header and a 40-pixel footer, top = max(25, 11) = 25, and the
				// footer is 26 high.
				int MyTop = Math.Max(MyInside.Y + HeaderBounds.Height, MyInside.Bottom - PFooterStyle.Height);
				return Rectangle.FromLTRB(MyInside.X, MyTop, MyInside.Right, MyInside.Bottom);
			}
		}

		/// <summary>The area of the nodes: inside the border, between the header and the footer.</summary>
		private Rectangle GetNodeArea()
		{
			Rectangle MyInside = GetFrameInside();
			int MyTop = MyInside.Y + HeaderBounds.Height;
			// The bottom never goes above the top, so the node area is at worst zero high, never
			// negative. With the header and footer from the last example, top = 25 and bottom =
			// max(25, 25) = 25.
			int MyBottom = Math.Max(MyTop, MyInside.Bottom - FooterBounds.Height);
			return Rectangle.FromLTRB(MyInside.X, MyTop, MyInside.Right, MyBottom);
		}

		private void LayoutFrame()
		{
			if (PInner == null)
				return;
			// Both the bounds and the visibility of the node area come only from here. Resizing,
			// style refreshes, Expanded and the end of initialization all pass through this
			// method.
			PInner.Bounds = GetNodeArea();
			PInner.Visible = PExpanded;
		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			LayoutFrame();
		}

		/// <summary>A style changed: place the node area again and repaint everything.</summary>
		public override void DoRefresh()
		{
			// A style's Visible or Height change moves the node area, so layout runs before the
			// repaint.
			LayoutFrame();
			Invalidate(true);
		}

		public override void DoRefresh(Rectangle RefreshRectangle)
		{
			// The given rectangle is ignored and the whole control is refreshed.
			DoRefresh();
		}

		protected override void OnFinishingInitialization()
		{
			LayoutFrame();
			base.OnFinishingInitialization();
		}

		#endregion

		#region Painting

		/// <summary>Fills the frame's background (the whole control, inside the border's outline).</summary>
		internal void PaintContainerBackground(Graphics MyGraphics)
		{
			Rectangle MyBounds = ClientRectangle;
			// A control with no width or height paints no background.
			if (MyBounds.Width <= 0 || MyBounds.Height <= 0)
				return;
			using (GraphicsPath MyPath = PContainerStyle.BorderStyle.GetGraphicsPath(MyBounds))
			{
				// VisualStyle picks the painter. Office2003 and Office2007 use the frame's colour
				// scheme, and every other value uses BackgroundStyle's own PaintPath.
				switch (PContainerStyle.VisualStyle)
				{
					case ControlVisualStyles.Office2003:
						PContainerStyle.BackgroundStyle.PaintOffice2003Path(MyGraphics, MyBounds, MyPath, PContainerStyle.Office2003Scheme, ControlStates.Normal, false);
						break;
					case ControlVisualStyles.Office2007:
						PContainerStyle.BackgroundStyle.PaintOffice2007BackgroundPath(MyGraphics, MyBounds, MyPath, PContainerStyle.Office2007Scheme, Office2007BackgroundItem.Window, ControlStates.Normal, false);
						break;
					default:
						PContainerStyle.BackgroundStyle.PaintPath(MyGraphics, MyPath, MyBounds, false);
						break;
				}
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics MyGraphics = e.Graphics;
			Rectangle MyBounds = ClientRectangle;
			SmoothingMode MyOldMode = MyGraphics.SmoothingMode;
			// Anti-aliasing is used only when the border asks for it; otherwise HighQuality. The
			// old mode is put back at the end of OnPaint.
			MyGraphics.SmoothingMode = PContainerStyle.BorderStyle.SmoothingMode == SmoothingModes.AntiAlias ? SmoothingMode.AntiAlias : SmoothingMode.HighQuality;
			// The background is painted first, then the bands, then the border, so the border
			// stays on top of both.
			PaintContainerBackground(MyGraphics);
			using (GraphicsPath MyPath = PContainerStyle.BorderStyle.GetGraphicsPath(MyBounds))
			{
				GraphicsState MyState = MyGraphics.Save();
				// The bands are clipped to the border's path, so square bands cannot spill out
				// past rounded corners.
				MyGraphics.SetClip(MyPath, CombineMode.Intersect);
				PaintBar(MyGraphics, PHeaderStyle, HeaderBounds);
				PaintBar(MyGraphics, PFooterStyle, FooterBounds);
				// The clip is restored before the border is drawn, so the border's stroke is not
				// cut off by its own path.
				MyGraphics.Restore(MyState);
				switch (PContainerStyle.VisualStyle)
				{
					case ControlVisualStyles.Office2003:
						PContainerStyle.BorderStyle.PaintWithGraphicsPath(MyGraphics, MyPath, null, true, Office2003BorderColors.Office);
						break;
					case ControlVisualStyles.Office2007:
						PContainerStyle.BorderStyle.PaintOffice2007WithGraphicsPath(MyGraphics, MyPath, PContainerStyle.Office2007Scheme, ControlStates.Normal);
						break;
					default:
						PContainerStyle.BorderStyle.PaintWithGraphicsPath(MyGraphics, MyPath, null, false, Office2003BorderColors.Default);
						break;
				}
			}
			MyGraphics.SmoothingMode = MyOldMode;
		}

		private void PaintBar(Graphics MyGraphics, NLTreeViewBarStyle MyStyle, Rectangle MyBounds)
		{
			// Empty bounds, from a hidden band or a collapsed footer, paint nothing.
			if (MyBounds.Width <= 0 || MyBounds.Height <= 0)
				return;
			// A band paints as hot only while it is the one under the mouse, as tracked by
			// OnMouseMove.
			ControlStates MyState = MyStyle == PHotBar ? ControlStates.Hot : ControlStates.Normal;
			switch (PContainerStyle.VisualStyle)
			{
				case ControlVisualStyles.Office2003:
					MyStyle.BackgroundStyle.PaintOffice2003(MyGraphics, MyBounds, PContainerStyle.Office2003Scheme, MyState);
					break;
				case ControlVisualStyles.Office2007:
					MyStyle.BackgroundStyle.PaintOffice2007Background(MyGraphics, MyBounds, PContainerStyle.Office2007Scheme, Office2007BackgroundItem.CaptionArea, MyState);
					break;
				default:
					(MyState == ControlStates.Hot ? MyStyle.FlashStyle : MyStyle.BackgroundStyle).Paint(MyGraphics, MyBounds);
					break;
			}
			// The text is drawn last, over the background. For the header this is the control's
			// Text.
			MyStyle.TextStyle.PaintWithText(MyGraphics, MyBounds, RightToLeft, MyStyle.TextStyle.Text);
		}

		#endregion

		#region Mouse

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			// The header is tested first, then the footer, and null means neither. Empty bounds
			// never contain the point, so a hidden band never becomes hot.
			NLTreeViewBarStyle MyBar = HeaderBounds.Contains(e.Location) ? PHeaderStyle : (FooterBounds.Contains(e.Location) ? PFooterStyle : null);
			// The control is repainted only when the hot band changes, not on every mouse move.
			if (MyBar != PHotBar)
			{
				PHotBar = MyBar;
				Invalidate();
			}
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			if (PHotBar != null)
			{
				// Leaving the control clears the highlight, which OnMouseMove alone would not do.
				PHotBar = null;
				Invalidate();
			}
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			// Only a left click inside the header toggles Expanded. The header still shows while
			// the control is collapsed, so the same click expands it again. With a hidden header,
			// HeaderBounds is empty and clicks never toggle.
			if (e.Button == MouseButtons.Left && HeaderBounds.Contains(e.Location))
				Expanded = !Expanded;
		}

		#endregion
	}
}
