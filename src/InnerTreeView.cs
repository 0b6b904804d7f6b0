/*
 * InnerTreeView: the owner-drawn, self-scrolling tree inside an NLTreeView, which owns the root
 * NLTreeNodeCollection (its nodes reach it through NLTreeNode.TreeView).
 *
 * ReCalculateNodeBounds lays out the visible nodes (the children of collapsed nodes are skipped),
 * one row each, in unscrolled content coordinates whose origin is the control's top-left corner;
 * a control point is a content point less (HorizontalValue, VerticalValue). A node at level L
 * (0 for the top-level nodes) starts Margin + L * LevelIndent pixels from the left; when plus/minus
 * or lines are shown, its first LevelIndent pixels are the plus/minus column. Then come, each
 * followed by a Gap, the check box or radio button, the image, the sign image, and the text with
 * its description after it or below it (NodeStyle.DescriptionAlignment). Every part is aligned in
 * the row by its NodeStyle alignment. The parts' rectangles are stored in the node's layout fields
 * (PBoundsNode: the row from the plus/minus column to the end of the text; PSelectedBounds: the
 * highlighted area by HighlightType) and serve both painting and hit-testing. The content size
 * sets the scroll range. Layout waits while BeginUpdate is pending or LockDrawing is set.
 *
 * The Check* members raise the owning NLTreeView's cancellable events and return true to cancel;
 * the Raise* members raise its after-events. Without an owner nothing is cancelled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Draterio.Windows.Forms.v1.Common;
using BorderStyle = Draterio.Windows.Forms.v1.Common.BorderStyle;
using VerticalAlignment = Draterio.Windows.Forms.v1.Common.VerticalAlignment;
using ScrollOrientation = Draterio.Windows.Forms.v1.Common.ScrollOrientation;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// The node area of an NLTreeView: lays out, draws, scrolls and drives the nodes.
	/// </summary>
	[ToolboxItem(false)]
	[LicenseProvider(typeof(KWF1LicenseProvider))]
	public class InnerTreeView : KScrollControlBase
	{
		#region Types

		/// <summary>The part of a node a point falls on.</summary>
		internal enum HitParts { None, PlusMinus, Check, Image, SignImage, Label, Node }

		/// <summary>A laid-out visible node.</summary>
		internal struct Row
		{
			public NLTreeNode Node;
			public int Level;
		}

		#endregion

		#region Fields

		/// <summary>Free space around the content, in pixels.</summary>
		internal const int Margin = 2;
		/// <summary>Space after each part of a node, in pixels.</summary>
		internal const int Gap = 3;

		private static readonly Bitmap MeasureBitmap = new Bitmap(1, 1);

		internal NLTreeView POwner;
		protected NLTreeNodeCollection PNodes = new NLTreeNodeCollection();
		protected NLTreeViewNodeStyle PNodeStyle = new NLTreeViewNodeStyle();
		protected ImageList PImageList;
		protected ImageList PSignImageList;
		protected bool PShowChecks = false;
		protected bool PShowLines = true;
		protected bool PShowPlusMinus = true;
		protected bool PShowSignImages = true;
		protected bool PShowToolTips = true;
		protected bool PAllowEdit = false;
		protected bool PCheckParentChildRelation = false;
		protected bool PHotTrackNode = true;
		protected string PSeparator = @"\";
		protected NLTreeViewNodeHighlightTypes PHighlightType = NLTreeViewNodeHighlightTypes.Content;

		protected NLTreeNode PSelectedNode;
		protected NLTreeNode PEnterNode;
		/// <summary>The node whose label TextBox is open (set by CheckNodeEditing).</summary>
		protected NLTreeNode PEditNode;

		private int PUpdateCount;
		private bool PLockDrawing;
		private bool PLayoutPending;
		internal List<Row> PRows = new List<Row>();
		internal ToolTip PToolTip = new ToolTip();
		private StringFormat PTextFormat;

		// Mouse and drag state.
		private NLTreeNode PMouseDownNode;
		private Point PMouseDownPoint;
		internal NLTreeNode PDropTarget;
		internal NodeDragDropLocations PDropLocation;
		internal bool PDropShown;

		#endregion

		#region Constructor

		public InnerTreeView()
		{
			if (Assembly.GetCallingAssembly() != typeof(InnerTreeView).Assembly)
			{
				KWF1LicenseProvider.CheckLicense(typeof(InnerTreeView), this);
			}
			PNodes.PParentObject = this;
			PNodeStyle.Parent = this;
			PTextFormat = new StringFormat(StringFormat.GenericDefault);
			PTextFormat.FormatFlags |= StringFormatFlags.NoWrap;
			SetStyle(ControlStyles.Selectable, true);
			BackColor = SystemColors.Window;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				PToolTip.Dispose();
				PTextFormat.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Properties

		/// <summary>The top-level nodes.</summary>
		[Category("Data")]
		[Description("The top-level nodes of the tree.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLTreeNodeCollection Nodes
		{
			get { return PNodes; }
		}

		/// <summary>The style of the nodes' parts, selection and drag indicator.</summary>
		[Category("Appearance")]
		[Description("Indicates the style of the nodes.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLTreeViewNodeStyle NodeStyle
		{
			get { return PNodeStyle; }
			set
			{
				PNodeStyle = value;
				PNodeStyle.Parent = this;
				ReCalculateNodeBounds();
			}
		}

		[Category("Appearance"), DefaultValue(null), Description("Indicates the ImageList of the nodes' images.")]
		public ImageList ImageList
		{
			get { return PImageList; }
			set { PImageList = value; ReCalculateNodeBounds(); }
		}

		[Category("Appearance"), DefaultValue(null), Description("Indicates the ImageList of the nodes' sign images.")]
		public ImageList SignImageList
		{
			get { return PSignImageList; }
			set { PSignImageList = value; ReCalculateNodeBounds(); }
		}

		[Category("Appearance"), DefaultValue(false), Description("Indicates whether the nodes show check boxes or radio buttons.")]
		public bool ShowChecks
		{
			get { return PShowChecks; }
			set { PShowChecks = value; ReCalculateNodeBounds(); }
		}

		[Category("Appearance"), DefaultValue(true), Description("Indicates whether lines join the nodes.")]
		public bool ShowLines
		{
			get { return PShowLines; }
			set { PShowLines = value; ReCalculateNodeBounds(); }
		}

		[Category("Appearance"), DefaultValue(true), Description("Indicates whether nodes with children show a plus/minus.")]
		public bool ShowPlusMinus
		{
			get { return PShowPlusMinus; }
			set { PShowPlusMinus = value; ReCalculateNodeBounds(); }
		}

		[Category("Appearance"), DefaultValue(true), Description("Indicates whether the nodes show their sign images.")]
		public bool ShowSignImages
		{
			get { return PShowSignImages; }
			set { PShowSignImages = value; ReCalculateNodeBounds(); }
		}

		[Category("Behavior"), DefaultValue(true), Description("Indicates whether a node's ToolTipText shows when the mouse rests on it.")]
		public bool ShowToolTips
		{
			get { return PShowToolTips; }
			set
			{
				PShowToolTips = value;
				UpdateToolTip();
			}
		}

		/// <summary>Whether NLTreeNode.BeginEdit (or F2) opens the label for editing.</summary>
		[Category("Behavior"), DefaultValue(false), Description("Indicates whether node labels can be edited (BeginEdit, F2).")]
		public bool AllowEdit
		{
			get { return PAllowEdit; }
			set { PAllowEdit = value; }
		}

		/// <summary>
		/// Whether checking a check-box node checks its children, and each ancestor shows checked,
		/// unchecked or indeterminate from its own children.
		/// </summary>
		[Category("Behavior"), DefaultValue(false), Description("Indicates whether children follow their parent's check and parents show their children's state.")]
		public bool CheckParentChildRelation
		{
			get { return PCheckParentChildRelation; }
			set { PCheckParentChildRelation = value; }
		}

		/// <summary>Whether the node under the mouse is highlighted with the HotTrackStyle.</summary>
		[Category("Behavior"), DefaultValue(true), Description("Indicates whether the node under the mouse is highlighted.")]
		public bool HotTrackNode
		{
			get { return PHotTrackNode; }
			set { PHotTrackNode = value; ReCalculateNodeBounds(); }
		}

		/// <summary>The separator between the texts of NLTreeNode.FullPath.</summary>
		[Category("Behavior"), DefaultValue(@"\"), Description("Indicates the separator of the nodes' FullPath.")]
		public string Separator
		{
			get { return PSeparator; }
			set { PSeparator = value ?? string.Empty; }
		}

		/// <summary>Which part of a node the selection and hot-track styles highlight.</summary>
		[Category("Appearance"), DefaultValue(NLTreeViewNodeHighlightTypes.Content), Description("Indicates which part of a node the selection highlights.")]
		public NLTreeViewNodeHighlightTypes HighlightType
		{
			get { return PHighlightType; }
			set { PHighlightType = value; ReCalculateNodeBounds(); }
		}

		/// <summary>The node under the mouse (null when none).</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NLTreeNode EnterNode
		{
			get { return PEnterNode; }
			set
			{
				if (value == PEnterNode)
					return;
				NLTreeNode MyOld = PEnterNode;
				PEnterNode = value;
				if (MyOld != null && POwner != null)
					POwner.RaiseMouse(NLTreeView.EventNodeMouseLeave, MyOld, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
				if (value != null && POwner != null)
					POwner.RaiseMouse(NLTreeView.EventNodeMouseEnter, value, new MouseEventArgs(MouseButtons.None, 0, 0, 0, 0));
				UpdateToolTip();
				if (PHotTrackNode)
					ReCalculateNodeBounds();
			}
		}

		/// <summary>The selected node (null when none); setting it raises NodeSelectionChanged.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NLTreeNode SelectedNode
		{
			get { return PSelectedNode; }
			set
			{
				if (value == PSelectedNode)
					return;
				if (value != null && !Contains(value))
					throw new ArgumentException("The node is not in this tree.");
				PSelectedNode = value;
				ReCalculateNodeBounds();
				if (POwner != null)
					POwner.Raise(NLTreeView.EventNodeSelectionChanged, value);
			}
		}

		/// <summary>While true, layout and painting wait; setting it back to false catches up.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool LockDrawing
		{
			get { return PLockDrawing; }
			set
			{
				PLockDrawing = value;
				if (!value)
				{
					if (PLayoutPending)
						ReCalculateNodeBounds();
					else
						Invalidate();
				}
			}
		}

		/// <summary>The distance between two levels, the width of the plus/minus column.</summary>
		internal int LevelIndent
		{
			get { return Math.Max(PNodeStyle.Indent + PNodeStyle.PlusMinusSize.Width, PNodeStyle.PlusMinusSize.Width + 4); }
		}

		/// <summary>True when each level starts with a plus/minus column.</summary>
		internal bool HasPlusMinusColumn
		{
			get { return PShowPlusMinus || PShowLines; }
		}

		#endregion

		#region Update and refresh

		/// <summary>Holds back layout and painting until the matching EndUpdate.</summary>
		public void BeginUpdate()
		{
			PUpdateCount++;
		}

		/// <summary>Ends a BeginUpdate; the outermost one lays the nodes out again.</summary>
		public void EndUpdate()
		{
			if (PUpdateCount > 0)
				PUpdateCount--;
			if (PUpdateCount == 0)
				ReCalculateNodeBounds();
		}

		/// <summary>A style changed: lay the nodes out again.</summary>
		public override void DoRefresh()
		{
			ReCalculateNodeBounds();
		}

		public override void DoRefresh(Rectangle RefreshRectangle)
		{
			ReCalculateNodeBounds();
		}

		protected override void OnFontChanged(EventArgs e)
		{
			base.OnFontChanged(e);
			ReCalculateNodeBounds();
		}

		#endregion

		#region Layout

		/// <summary>
		/// Lays out the visible nodes, sets the scroll range, drops the selected, hot and edited
		/// nodes that left the tree, and repaints.
		/// </summary>
		public void ReCalculateNodeBounds()
		{
			if (PUpdateCount > 0 || PLockDrawing || IsDisposed)
			{
				PLayoutPending = true;
				return;
			}
			PLayoutPending = false;
			PRows.Clear();
			int MyY = Margin;
			int MyRight = 0;
			using (Graphics MyGraphics = Graphics.FromImage(MeasureBitmap))
			{
				LayoutNodes(MyGraphics, PNodes, 0, ref MyY, ref MyRight);
			}
			VerticalMaximum = MyY + Margin;
			HorizontalMaximum = MyRight + Margin;
			if (PHighlightType == NLTreeViewNodeHighlightTypes.FullRow)
			{
				// The whole row, as wide as the content or the visible area.
				int MyWidth = Math.Max(HorizontalMaximum, ContainerRectangle.Width);
				foreach (Row MyRow in PRows)
					MyRow.Node.PSelectedBounds = new Rectangle(0, MyRow.Node.PBoundsNode.Y, MyWidth, MyRow.Node.PBoundsNode.Height);
			}
			ForgetRemovedNodes();
			Invalidate();
		}

		private void LayoutNodes(Graphics MyGraphics, NLTreeNodeCollection MyNodes, int MyLevel, ref int MyY, ref int MyRight)
		{
			foreach (NLTreeNode MyNode in MyNodes)
			{
				LayoutNode(MyGraphics, MyNode, MyLevel, ref MyY, ref MyRight);
				if (MyNode.Expanded && MyNode.Nodes.Count > 0)
					LayoutNodes(MyGraphics, MyNode.Nodes, MyLevel + 1, ref MyY, ref MyRight);
			}
		}

		private static int Align(VerticalAlignment MyAlignment, int MyTop, int MyRowHeight, int MyHeight)
		{
			if (MyAlignment == VerticalAlignment.Top)
				return MyTop;
			if (MyAlignment == VerticalAlignment.Bottom)
				return MyTop + MyRowHeight - MyHeight;
			return MyTop + (MyRowHeight - MyHeight) / 2;
		}

		private void LayoutNode(Graphics MyGraphics, NLTreeNode MyNode, int MyLevel, ref int MyY, ref int MyRight)
		{
			NLTreeViewNodeStyle MyStyle = PNodeStyle;
			int MyX0 = Margin + MyLevel * LevelIndent;
			int MyX = MyX0 + (HasPlusMinusColumn ? LevelIndent : 0);

			Size MyPlusMinus = MyStyle.PlusMinusSize;
			bool MyHasPlusMinus = HasPlusMinusColumn && PShowPlusMinus && MyNode.ShowPlusMinus && (MyNode.Nodes.Count > 0 || MyNode.VirtualNode);
			Size MyCheck = (PShowChecks && MyNode.ShowCheck) ? MyStyle.CheckSize : Size.Empty;
			Size MyImage = GetImageSize(MyNode);
			Size MySign = GetSignImageIndex(MyNode) >= 0 ? PSignImageList.ImageSize : Size.Empty;

			MyNode.MyTextSize = Measure(MyGraphics, MyNode.Text, GetTextFont(MyNode, false));
			MyNode.MyDescriptionTextSize = string.IsNullOrEmpty(MyNode.DescriptionText) ? Size.Empty : Measure(MyGraphics, MyNode.DescriptionText, GetTextFont(MyNode, true));
			bool MyBelow = MyStyle.DescriptionAlignment == NLTreeNodeDescriptionTextAlignment.Below;
			Size MyText = MyNode.MyTextSize;
			Size MyDescription = MyNode.MyDescriptionTextSize;
			int MyTextBlock = MyBelow ? MyText.Height + MyDescription.Height : Math.Max(MyText.Height, MyDescription.Height);

			int MyHeight = Math.Max(MyStyle.MinimumHeight, Math.Max(MyTextBlock, Math.Max(MyCheck.Height, Math.Max(MyImage.Height, MySign.Height)))) + 2;
			if (MyHasPlusMinus)
				MyHeight = Math.Max(MyHeight, MyPlusMinus.Height + 2);

			MyNode.PBoundsPlusMinus = MyHasPlusMinus
				? new Rectangle(MyX0 + (LevelIndent - MyPlusMinus.Width) / 2, Align(MyStyle.PlusMinusAlignment, MyY, MyHeight, MyPlusMinus.Height), MyPlusMinus.Width, MyPlusMinus.Height)
				: Rectangle.Empty;
			int MyContentX = MyX;
			MyNode.PCheckBoxBounds = Place(ref MyX, MyCheck, MyStyle.CheckAlignment, MyY, MyHeight);
			MyNode.PImageBounds = Place(ref MyX, MyImage, MyStyle.ImageAlignment, MyY, MyHeight);
			MyNode.PBoundsSignImage = Place(ref MyX, MySign, MyStyle.ImageAlignment, MyY, MyHeight);

			int MyTextTop = Align(MyStyle.TextAlignment, MyY, MyHeight, MyBelow ? MyTextBlock : MyText.Height);
			MyNode.PLabelBounds = new Rectangle(MyX, MyTextTop, MyText.Width, MyText.Height);
			int MyEnd = MyNode.PLabelBounds.Right;
			if (MyDescription.Width > 0)
				MyEnd = MyBelow ? Math.Max(MyEnd, MyX + MyDescription.Width) : MyEnd + Gap + MyDescription.Width;

			MyNode.PBoundsNode = new Rectangle(MyX0, MyY, MyEnd - MyX0, MyHeight);
			int MySelectionX = PHighlightType == NLTreeViewNodeHighlightTypes.FullContent ? MyContentX : MyNode.PLabelBounds.X;
			MyNode.PSelectedBounds = Rectangle.FromLTRB(MySelectionX - 2, MyY, MyEnd + 2, MyY + MyHeight);

			PRows.Add(new Row { Node = MyNode, Level = MyLevel });
			MyRight = Math.Max(MyRight, MyNode.PSelectedBounds.Right);
			MyY += MyHeight;
		}

		/// <summary>Places a part of the given size at x (empty size: no part) and moves x past it.</summary>
		private static Rectangle Place(ref int MyX, Size MySize, VerticalAlignment MyAlignment, int MyTop, int MyRowHeight)
		{
			if (MySize.Width <= 0 || MySize.Height <= 0)
				return Rectangle.Empty;
			Rectangle MyBounds = new Rectangle(MyX, Align(MyAlignment, MyTop, MyRowHeight, MySize.Height), MySize.Width, MySize.Height);
			MyX += MySize.Width + Gap;
			return MyBounds;
		}

		/// <summary>Where the description text of a laid-out node goes.</summary>
		internal Rectangle GetDescriptionBounds(NLTreeNode MyNode)
		{
			Size MySize = MyNode.MyDescriptionTextSize;
			if (PNodeStyle.DescriptionAlignment == NLTreeNodeDescriptionTextAlignment.Below)
				return new Rectangle(MyNode.PLabelBounds.X, MyNode.PLabelBounds.Bottom, MySize.Width, MySize.Height);
			Rectangle MyRow = MyNode.PBoundsNode;
			return new Rectangle(MyNode.PLabelBounds.Right + Gap, Align(PNodeStyle.TextAlignment, MyRow.Y, MyRow.Height, MySize.Height), MySize.Width, MySize.Height);
		}

		private Size Measure(Graphics MyGraphics, string MyText, Font MyFont)
		{
			SizeF MySize = MyGraphics.MeasureString(string.IsNullOrEmpty(MyText) ? " " : MyText, MyFont, PointF.Empty, PTextFormat);
			return new Size((int)Math.Ceiling(MySize.Width), (int)Math.Ceiling(MySize.Height));
		}

		/// <summary>Hot when under the mouse and hot-tracking, else selected, else normal (the order NLTreeNode.BeginEdit uses).</summary>
		internal ControlStates GetNodeState(NLTreeNode MyNode)
		{
			if (MyNode == PEnterNode && PHotTrackNode)
				return ControlStates.Hot;
			if (MyNode == PSelectedNode)
				return ControlStates.Selected;
			return ControlStates.Normal;
		}

		private NLTreeViewNodeTextLocalStyle GetLocalTextStyle(NLTreeNode MyNode)
		{
			ControlStates MyState = GetNodeState(MyNode);
			if (MyState == ControlStates.Hot)
				return MyNode.TextStyle.HotTrackStyle;
			if (MyState == ControlStates.Selected)
				return MyNode.TextStyle.SelectedStyle;
			return MyNode.TextStyle.DefaultStyle;
		}

		/// <summary>The font of a node's text (or description) in its current state.</summary>
		internal Font GetTextFont(NLTreeNode MyNode, bool MyDescription)
		{
			NLTreeViewNodeTextLocalStyle MyLocal = GetLocalTextStyle(MyNode);
			NLTreeViewNodeTextLocalStyle MyDefault = MyNode.TextStyle.DefaultStyle;
			Font MyFont = MyDescription ? (MyLocal.DescriptionTextFont ?? MyDefault.DescriptionTextFont) : (MyLocal.TextFont ?? MyDefault.TextFont);
			return MyFont ?? Font;
		}

		/// <summary>The colour of a node's text (or description) in its current state.</summary>
		internal Color GetTextColor(NLTreeNode MyNode, bool MyDescription)
		{
			NLTreeViewNodeTextLocalStyle MyLocal = GetLocalTextStyle(MyNode);
			Color MyColor = MyDescription ? MyLocal.DescriptionTextColor : MyLocal.TextColor;
			if (!MyColor.IsEmpty)
				return MyColor;
			ControlStates MyState = GetNodeState(MyNode);
			if (MyState == ControlStates.Normal)
			{
				MyColor = MyDescription ? MyNode.TextStyle.DefaultStyle.DescriptionTextColor : MyNode.TextStyle.DefaultStyle.TextColor;
				return !MyColor.IsEmpty ? MyColor : (MyDescription ? SystemColors.GrayText : ForeColor);
			}
			NLTreeViewSelectionStyle MySelection = MyState == ControlStates.Hot ? PNodeStyle.SelectionStyle.HotTrackStyle : PNodeStyle.SelectionStyle.SelectedStyle;
			return MyDescription ? MySelection.DescriptionTextColor : MySelection.TextColor;
		}

		private Image GetNodeImage(NLTreeNode MyNode, out int MyListIndex)
		{
			MyListIndex = -1;
			if (MyNode.Expanded)
			{
				if (MyNode.ExpandedImage != null)
					return MyNode.ExpandedImage;
				MyListIndex = GetListIndex(PImageList, MyNode.ExpandedImageIndex, MyNode.ExpandedImageKey);
				if (MyListIndex >= 0)
					return null;
			}
			if (MyNode.Image != null)
				return MyNode.Image;
			MyListIndex = GetListIndex(PImageList, MyNode.ImageIndex, MyNode.ImageKey);
			return null;
		}

		private static int GetListIndex(ImageList MyList, int MyIndex, string MyKey)
		{
			if (MyList == null)
				return -1;
			if (!string.IsNullOrEmpty(MyKey))
				return MyList.Images.IndexOfKey(MyKey);
			return MyIndex < MyList.Images.Count ? MyIndex : -1;
		}

		/// <summary>The size of a node's image part: its own image, else the ImageList's size when there is a list.</summary>
		private Size GetImageSize(NLTreeNode MyNode)
		{
			int MyIndex;
			Image MyImage = GetNodeImage(MyNode, out MyIndex);
			if (MyImage != null)
				return MyImage.Size;
			return PImageList != null ? PImageList.ImageSize : Size.Empty;
		}

		private int GetSignImageIndex(NLTreeNode MyNode)
		{
			if (!PShowSignImages || !MyNode.ShowSignImage)
				return -1;
			return GetListIndex(PSignImageList, MyNode.SignImageIndex, MyNode.SignImageKey);
		}

		/// <summary>True when the node is in this tree (each collection up to the root holds it).</summary>
		internal bool Contains(NLTreeNode MyNode)
		{
			while (MyNode != null)
			{
				NLTreeNodeCollection MyCollection = MyNode.PCollection;
				if (MyCollection == null || !MyCollection.Contains(MyNode))
					return false;
				if (MyCollection.ParentObject == this)
					return true;
				MyNode = MyCollection.ParentObject as NLTreeNode;
			}
			return false;
		}

		private void ForgetRemovedNodes()
		{
			if (PEditNode != null && !Contains(PEditNode))
				CancelEdit(false);
			if (PEnterNode != null && !Contains(PEnterNode))
				EnterNode = null;
			if (PSelectedNode != null && !Contains(PSelectedNode))
			{
				PSelectedNode = null;
				if (POwner != null)
					POwner.Raise(NLTreeView.EventNodeSelectionChanged, null);
			}
		}

		#endregion

		#region Hit test

		/// <summary>The node at a point in control coordinates and the part of it the point is on.</summary>
		internal NLTreeNode HitTest(Point MyPoint, out HitParts MyPart)
		{
			MyPart = HitParts.None;
			Point MyContent = new Point(MyPoint.X + HorizontalValue, MyPoint.Y + VerticalValue);
			NLTreeNode MyNode = GetRowAt(MyContent.Y);
			if (MyNode == null)
				return null;
			if (MyNode.PBoundsPlusMinus.Contains(MyContent))
				MyPart = HitParts.PlusMinus;
			else if (MyNode.PCheckBoxBounds.Contains(MyContent))
				MyPart = HitParts.Check;
			else if (MyNode.PImageBounds.Contains(MyContent))
				MyPart = HitParts.Image;
			else if (MyNode.PBoundsSignImage.Contains(MyContent))
				MyPart = HitParts.SignImage;
			else if (MyNode.PLabelBounds.Contains(MyContent))
				MyPart = HitParts.Label;
			else if (MyNode.PSelectedBounds.Contains(MyContent) || MyNode.PBoundsNode.Contains(MyContent))
				MyPart = HitParts.Node;
			else
				return null;
			return MyNode;
		}

		/// <summary>The node whose row spans the content y (null below the last row).</summary>
		private NLTreeNode GetRowAt(int MyY)
		{
			foreach (Row MyRow in PRows)
			{
				Rectangle MyBounds = MyRow.Node.PBoundsNode;
				if (MyY >= MyBounds.Top && MyY < MyBounds.Bottom)
					return MyRow.Node;
			}
			return null;
		}

		/// <summary>The node at a point in control coordinates, or null.</summary>
		public NLTreeNode GetNodeAt(Point MyPoint)
		{
			HitParts MyPart;
			return HitTest(MyPoint, out MyPart);
		}

		#endregion

		#region Events of the owner

		public bool CheckNodeAdding(NLTreeNode MyNode)
		{
			return POwner != null && POwner.RaiseCancel(NLTreeView.EventNodeAdding, MyNode);
		}

		public bool CheckNodeRemoving(NLTreeNode MyNode)
		{
			return POwner != null && POwner.RaiseCancel(NLTreeView.EventNodeRemoving, MyNode);
		}

		public bool CheckNodeExpand(NLTreeNode MyNode)
		{
			return POwner != null && POwner.RaiseCancel(NLTreeView.EventNodeExpanding, MyNode);
		}

		public bool CheckNodeCollapse(NLTreeNode MyNode)
		{
			return POwner != null && POwner.RaiseCancel(NLTreeView.EventNodeCollapsing, MyNode);
		}

		public bool CheckNodeCheckStateChanging(NLTreeNode MyNode)
		{
			return POwner != null && POwner.RaiseCancel(NLTreeView.EventNodeCheckStateChanging, MyNode);
		}

		/// <summary>Asks whether the node may be edited; when it may, it becomes the edited node.</summary>
		public bool CheckNodeEditing(NLTreeNode MyNode)
		{
			if (POwner != null && POwner.RaiseCancel(NLTreeView.EventNodeEditing, MyNode))
				return true;
			CancelEdit(true);
			PEditNode = MyNode;
			return false;
		}

		public void RaiseNodeAdded(NLTreeNode MyNode)
		{
			if (POwner != null)
				POwner.Raise(NLTreeView.EventNodeAdded, MyNode);
		}

		public void RaiseNodeRemoved(NLTreeNode MyNode)
		{
			if (POwner != null)
				POwner.Raise(NLTreeView.EventNodeRemoved, MyNode);
		}

		public void RaiseNodeExpanded(NLTreeNode MyNode)
		{
			if (POwner != null)
				POwner.Raise(NLTreeView.EventNodeExpanded, MyNode);
		}

		public void RaiseNodeCollapsed(NLTreeNode MyNode)
		{
			if (POwner != null)
				POwner.Raise(NLTreeView.EventNodeCollapsed, MyNode);
		}

		public void RaiseNodeCheckStateChanged(NLTreeNode MyNode)
		{
			if (POwner != null)
				POwner.Raise(NLTreeView.EventNodeCheckStateChanged, MyNode);
		}

		#endregion

		#region Editing

		/// <summary>
		/// Closes the label TextBox that NLTreeNode.BeginEdit opened: with commit the edited text
		/// becomes the node's Text and NodeEdited is raised; without it the text is dropped.
		/// </summary>
		public void CancelEdit(bool commit)
		{
			TextBox MyTextBox = null;
			foreach (Control MyControl in Controls)
			{
				if (MyControl is TextBox)
				{
					MyTextBox = (TextBox)MyControl;
					break;
				}
			}
			NLTreeNode MyNode = PEditNode;
			PEditNode = null;
			if (MyTextBox == null)
				return;
			Controls.Remove(MyTextBox);
			if (commit && MyNode != null)
			{
				MyNode.Text = MyTextBox.Text.Replace("\r", string.Empty).Replace("\n", string.Empty);
				if (POwner != null)
					POwner.Raise(NLTreeView.EventNodeEdited, MyNode);
			}
			if (IsHandleCreated)
				BeginInvoke(new MethodInvoker(MyTextBox.Dispose));
			else
				MyTextBox.Dispose();
			if (Visible && CanFocus)
				Focus();
		}

		/// <summary>An edit box loses focus: the edit is committed, as in a standard tree.</summary>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			if (e.Control is TextBox)
				e.Control.Leave += new EventHandler(EditBox_Leave);
		}

		private void EditBox_Leave(object sender, EventArgs e)
		{
			if (Controls.Contains((Control)sender))
				CancelEdit(true);
		}

		#endregion

		#region Painting

		protected override void OnPaintBackground(PaintEventArgs e)
		{
			if (POwner == null)
			{
				base.OnPaintBackground(e);
				return;
			}
			// The owner's frame background, continued under the nodes.
			GraphicsState MyState = e.Graphics.Save();
			e.Graphics.TranslateTransform(-Left, -Top);
			POwner.PaintContainerBackground(e.Graphics);
			e.Graphics.Restore(MyState);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (PLockDrawing || PRows.Count == 0 && !PDropShown)
				return;
			Graphics MyGraphics = e.Graphics;
			GraphicsState MyState = MyGraphics.Save();
			MyGraphics.SetClip(ContainerRectangle, CombineMode.Intersect);
			MyGraphics.TranslateTransform(-HorizontalValue, -VerticalValue);
			Rectangle MyClip = Rectangle.Ceiling(MyGraphics.ClipBounds);
			foreach (Row MyRow in PRows)
			{
				Rectangle MyRowBounds = new Rectangle(MyClip.X, MyRow.Node.PBoundsNode.Y, MyClip.Width, MyRow.Node.PBoundsNode.Height);
				if (MyRowBounds.IntersectsWith(MyClip))
					PaintNode(MyGraphics, MyRow);
			}
			if (PDropShown)
				PaintDropIndicator(MyGraphics);
			MyGraphics.Restore(MyState);
		}

		private void PaintNode(Graphics MyGraphics, Row MyRow)
		{
			NLTreeNode MyNode = MyRow.Node;
			ControlStates MyState = GetNodeState(MyNode);
			if (MyState != ControlStates.Normal)
			{
				NLTreeViewSelectionStyle MySelection = MyState == ControlStates.Hot ? PNodeStyle.SelectionStyle.HotTrackStyle : PNodeStyle.SelectionStyle.SelectedStyle;
				PaintShape(MyGraphics, MyNode.PSelectedBounds, MySelection.BackgroundStyle, MySelection.BorderStyle, false);
			}
			if (PShowLines && HasPlusMinusColumn)
				PaintLines(MyGraphics, MyRow);
			if (!MyNode.PBoundsPlusMinus.IsEmpty)
				PaintPlusMinus(MyGraphics, MyNode);
			if (!MyNode.PCheckBoxBounds.IsEmpty)
				PaintCheck(MyGraphics, MyNode);

			int MyIndex;
			Image MyImage = GetNodeImage(MyNode, out MyIndex);
			if (MyImage != null)
				MyGraphics.DrawImage(MyImage, MyNode.PImageBounds);
			else if (MyIndex >= 0)
				PImageList.Draw(MyGraphics, MyNode.PImageBounds.X, MyNode.PImageBounds.Y, MyNode.PImageBounds.Width, MyNode.PImageBounds.Height, MyIndex);
			int MySign = GetSignImageIndex(MyNode);
			if (MySign >= 0)
				PSignImageList.Draw(MyGraphics, MyNode.PBoundsSignImage.X, MyNode.PBoundsSignImage.Y, MyNode.PBoundsSignImage.Width, MyNode.PBoundsSignImage.Height, MySign);

			if (MyNode != PEditNode)
				DrawText(MyGraphics, MyNode.Text, GetTextFont(MyNode, false), GetTextColor(MyNode, false), MyNode.PLabelBounds);
			if (!string.IsNullOrEmpty(MyNode.DescriptionText))
				DrawText(MyGraphics, MyNode.DescriptionText, GetTextFont(MyNode, true), GetTextColor(MyNode, true), GetDescriptionBounds(MyNode));
		}

		private void DrawText(Graphics MyGraphics, string MyText, Font MyFont, Color MyColor, Rectangle MyBounds)
		{
			if (string.IsNullOrEmpty(MyText))
				return;
			using (SolidBrush MyBrush = new SolidBrush(MyColor))
			{
				MyGraphics.DrawString(MyText, MyFont, MyBrush, new RectangleF(MyBounds.X, MyBounds.Y, MyBounds.Width + 1, MyBounds.Height), PTextFormat);
			}
		}

		/// <summary>Fills and frames a rectangle (or the ellipse in it) with a paint and a border style.</summary>
		private static void PaintShape(Graphics MyGraphics, Rectangle MyBounds, PaintStyle MyBackground, BorderStyle MyBorder, bool MyEllipse)
		{
			if (MyBounds.Width <= 0 || MyBounds.Height <= 0)
				return;
			SmoothingMode MyOld = MyGraphics.SmoothingMode;
			MyGraphics.SmoothingMode = SmoothingMode.AntiAlias;
			using (GraphicsPath MyPath = MyEllipse ? new GraphicsPath() : MyBorder.GetGraphicsPath(MyBounds))
			{
				if (MyEllipse)
					MyPath.AddEllipse(MyBounds.X, MyBounds.Y, MyBounds.Width - 1, MyBounds.Height - 1);
				MyBackground.PaintPath(MyGraphics, MyPath, MyBounds, false);
				MyBorder.PaintWithGraphicsPath(MyGraphics, MyPath, null, false, Office2003BorderColors.Default);
			}
			MyGraphics.SmoothingMode = MyOld;
		}

		/// <summary>The dotted lines of a row: its own branch and the lines of the ancestors that continue below it.</summary>
		private void PaintLines(Graphics MyGraphics, Row MyRow)
		{
			NLTreeNode MyNode = MyRow.Node;
			Rectangle MyBounds = MyNode.PBoundsNode;
			Color MyColor = PNodeStyle.ItemVisualStyle == TreeViewItemVisualStyles.Custom ? PNodeStyle.PlusMinusStyle.BorderStyle.SolidColor : SystemColors.GrayText;
			using (Pen MyPen = new Pen(MyColor))
			{
				MyPen.DashStyle = DashStyle.Dot;
				int MyMiddle = MyNode.PBoundsPlusMinus.IsEmpty
					? Align(PNodeStyle.PlusMinusAlignment, MyBounds.Y, MyBounds.Height, 1)
					: MyNode.PBoundsPlusMinus.Y + MyNode.PBoundsPlusMinus.Height / 2;
				if (MyNode.ShowLines)
				{
					int MyCenter = ColumnCenter(MyRow.Level);
					MyGraphics.DrawLine(MyPen, MyCenter, MyMiddle, MyBounds.X + LevelIndent - 1, MyMiddle);
					bool MyFirstRoot = MyRow.Level == 0 && MyNode.PrevNode == null;
					int MyTop = MyFirstRoot ? MyMiddle : MyBounds.Y;
					int MyBottom = MyNode.NextNode != null ? MyBounds.Bottom : MyMiddle;
					if (MyBottom > MyTop)
						MyGraphics.DrawLine(MyPen, MyCenter, MyTop, MyCenter, MyBottom);
				}
				NLTreeNode MyAncestor = MyNode.ParentNode;
				int MyLevel = MyRow.Level - 1;
				while (MyAncestor != null)
				{
					if (MyAncestor.ShowLines && MyAncestor.NextNode != null)
						MyGraphics.DrawLine(MyPen, ColumnCenter(MyLevel), MyBounds.Y, ColumnCenter(MyLevel), MyBounds.Bottom);
					MyAncestor = MyAncestor.ParentNode;
					MyLevel--;
				}
			}
		}

		private int ColumnCenter(int MyLevel)
		{
			return Margin + MyLevel * LevelIndent + LevelIndent / 2;
		}

		private void PaintPlusMinus(Graphics MyGraphics, NLTreeNode MyNode)
		{
			Rectangle MyBounds = MyNode.PBoundsPlusMinus;
			bool MyExpanded = MyNode.Expanded;
			if (PNodeStyle.ItemVisualStyle == TreeViewItemVisualStyles.System)
			{
				if (PNodeStyle.PlusMinusSystemVisualStyle == PlusMinusSystemVisualStyles.Vista)
				{
					PaintVistaArrow(MyGraphics, MyBounds, MyExpanded, MyNode == PEnterNode);
					return;
				}
				if (PNodeStyle.EnableThemes && VisualStyleRenderer.IsSupported)
				{
					VisualStyleElement MyElement = MyExpanded ? VisualStyleElement.TreeView.Glyph.Opened : VisualStyleElement.TreeView.Glyph.Closed;
					if (VisualStyleRenderer.IsElementDefined(MyElement))
					{
						new VisualStyleRenderer(MyElement).DrawBackground(MyGraphics, MyBounds);
						return;
					}
				}
				MyGraphics.FillRectangle(SystemBrushes.Window, MyBounds);
				MyGraphics.DrawRectangle(SystemPens.ControlDark, MyBounds.X, MyBounds.Y, MyBounds.Width - 1, MyBounds.Height - 1);
				PaintSign(MyGraphics, MyBounds, new Point(2, 2), SystemColors.ControlText, MyExpanded);
				return;
			}
			PaintStyle MyBackground;
			BorderStyle MyBorder;
			Color MyFore;
			MyNode.PlusMinusStyle.Resolve(PNodeStyle.PlusMinusStyle, out MyBackground, out MyBorder, out MyFore);
			PaintShape(MyGraphics, MyBounds, MyBackground, MyBorder, false);
			PaintSign(MyGraphics, MyBounds, PNodeStyle.PlusMinusStyle.ForeIndent, MyFore, MyExpanded);
			MyBackground.Dispose();
			MyBorder.Dispose();
		}

		/// <summary>The minus (expanded) or plus (collapsed) sign inside a box, inset by the indent.</summary>
		private static void PaintSign(Graphics MyGraphics, Rectangle MyBounds, Point MyIndent, Color MyColor, bool MyMinus)
		{
			int MyCenterX = MyBounds.X + (MyBounds.Width - 1) / 2;
			int MyCenterY = MyBounds.Y + (MyBounds.Height - 1) / 2;
			using (Pen MyPen = new Pen(MyColor))
			{
				MyGraphics.DrawLine(MyPen, MyBounds.X + MyIndent.X, MyCenterY, MyBounds.Right - 1 - MyIndent.X, MyCenterY);
				if (!MyMinus)
					MyGraphics.DrawLine(MyPen, MyCenterX, MyBounds.Y + MyIndent.Y, MyCenterX, MyBounds.Bottom - 1 - MyIndent.Y);
			}
		}

		/// <summary>Vista's glyph: a hollow triangle pointing right when collapsed, a filled one pointing down-right when expanded.</summary>
		private static void PaintVistaArrow(Graphics MyGraphics, Rectangle MyBounds, bool MyExpanded, bool MyHot)
		{
			SmoothingMode MyOld = MyGraphics.SmoothingMode;
			MyGraphics.SmoothingMode = SmoothingMode.AntiAlias;
			float MyX = MyBounds.X, MyY = MyBounds.Y, MyW = MyBounds.Width - 1, MyH = MyBounds.Height - 1;
			PointF[] MyPoints = MyExpanded
				? new PointF[] { new PointF(MyX + MyW, MyY + MyH * 0.25f), new PointF(MyX + MyW, MyY + MyH), new PointF(MyX + MyW * 0.25f, MyY + MyH) }
				: new PointF[] { new PointF(MyX + MyW * 0.25f, MyY), new PointF(MyX + MyW * 0.75f, MyY + MyH / 2f), new PointF(MyX + MyW * 0.25f, MyY + MyH) };
			Color MyColor = MyHot ? Color.FromArgb(28, 196, 247) : (MyExpanded ? Color.FromArgb(38, 38, 38) : Color.FromArgb(166, 166, 166));
			if (MyExpanded)
			{
				using (SolidBrush MyBrush = new SolidBrush(MyColor))
					MyGraphics.FillPolygon(MyBrush, MyPoints);
			}
			else
			{
				using (Pen MyPen = new Pen(MyColor))
					MyGraphics.DrawPolygon(MyPen, MyPoints);
			}
			MyGraphics.SmoothingMode = MyOld;
		}

		private void PaintCheck(Graphics MyGraphics, NLTreeNode MyNode)
		{
			Rectangle MyBounds = MyNode.PCheckBoxBounds;
			bool MyRadio = MyNode.CheckType == NLTreeNodeCheckTypes.RadioButton;
			CheckState MyCheckState = MyNode.CheckState;
			if (PNodeStyle.ItemVisualStyle == TreeViewItemVisualStyles.System)
			{
				if (MyRadio)
					ControlPaint.DrawRadioButton(MyGraphics, MyBounds, MyNode.Checked ? ButtonState.Checked : ButtonState.Normal);
				else if (MyCheckState == CheckState.Indeterminate)
					ControlPaint.DrawMixedCheckBox(MyGraphics, MyBounds, ButtonState.Checked);
				else
					ControlPaint.DrawCheckBox(MyGraphics, MyBounds, MyNode.Checked ? ButtonState.Checked : ButtonState.Normal);
				return;
			}
			NLTreeViewItemStyle MyTreeStyle = MyRadio ? PNodeStyle.RadioButtonStyle : PNodeStyle.CheckBoxStyle;
			PaintStyle MyBackground;
			BorderStyle MyBorder;
			Color MyFore;
			MyNode.CheckStyle.Resolve(MyTreeStyle, out MyBackground, out MyBorder, out MyFore);
			PaintShape(MyGraphics, MyBounds, MyBackground, MyBorder, MyRadio);
			Point MyIndent = MyTreeStyle.ForeIndent;
			RectangleF MyMark = new RectangleF(MyBounds.X + MyIndent.X, MyBounds.Y + MyIndent.Y, MyBounds.Width - 1 - 2 * MyIndent.X, MyBounds.Height - 1 - 2 * MyIndent.Y);
			SmoothingMode MyOld = MyGraphics.SmoothingMode;
			MyGraphics.SmoothingMode = SmoothingMode.AntiAlias;
			if (MyRadio && MyNode.Checked)
			{
				using (SolidBrush MyBrush = new SolidBrush(MyFore))
					MyGraphics.FillEllipse(MyBrush, MyMark.X, MyMark.Y, MyMark.Width + 1, MyMark.Height + 1);
			}
			else if (!MyRadio && MyCheckState == CheckState.Checked)
			{
				using (Pen MyPen = new Pen(MyFore, 2f))
				{
					MyGraphics.DrawLines(MyPen, new PointF[] {
						new PointF(MyMark.Left, MyMark.Top + MyMark.Height * 0.5f),
						new PointF(MyMark.Left + MyMark.Width * 0.4f, MyMark.Bottom),
						new PointF(MyMark.Right, MyMark.Top) });
				}
			}
			else if (!MyRadio && MyCheckState == CheckState.Indeterminate)
			{
				using (SolidBrush MyBrush = new SolidBrush(MyFore))
					MyGraphics.FillRectangle(MyBrush, MyMark.X + 1, MyMark.Y + 1, MyMark.Width - 1, MyMark.Height - 1);
			}
			MyGraphics.SmoothingMode = MyOld;
			MyBackground.Dispose();
			MyBorder.Dispose();
		}

		/// <summary>The drop place while a node is dragged: a line before or after the target row, a frame around a target that will take the node as a child.</summary>
		private void PaintDropIndicator(Graphics MyGraphics)
		{
			using (Pen MyPen = new Pen(PNodeStyle.DragDropIndicatorColor, 2f))
			{
				if (PDropTarget == null)
				{
					int MyY = Math.Max(Margin, VerticalMaximum - Margin - 1);
					MyGraphics.DrawLine(MyPen, Margin, MyY, Math.Max(HorizontalMaximum, ContainerRectangle.Width) - Margin, MyY);
					return;
				}
				Rectangle MyBounds = PDropTarget.PSelectedBounds;
				if (PDropLocation == NodeDragDropLocations.Under)
					MyGraphics.DrawRectangle(MyPen, MyBounds.X + 1, MyBounds.Y + 1, MyBounds.Width - 2, MyBounds.Height - 2);
				else
				{
					int MyY = PDropLocation == NodeDragDropLocations.Before ? MyBounds.Top + 1 : MyBounds.Bottom - 1;
					MyGraphics.DrawLine(MyPen, MyBounds.X, MyY, MyBounds.Right, MyY);
				}
			}
		}

		#endregion

		#region Scrolling

		protected override void OnValueChanged(ScrollOrientation orientation)
		{
			base.OnValueChanged(orientation);
			if (PEditNode != null)
				CancelEdit(true);
			Invalidate();
		}

		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			if (PHighlightType == NLTreeViewNodeHighlightTypes.FullRow)
				ReCalculateNodeBounds();
		}

		#endregion

		#region Mouse and keyboard

		private void UpdateToolTip()
		{
			string MyText = (PShowToolTips && PEnterNode != null) ? PEnterNode.ToolTipText : null;
			if (string.IsNullOrEmpty(MyText))
				PToolTip.SetToolTip(this, null);
			else if (PToolTip.GetToolTip(this) != MyText)
				PToolTip.SetToolTip(this, MyText);
		}

		private void RaiseNodeMouse(object MyKey, NLTreeNode MyNode, MouseEventArgs e)
		{
			if (MyNode != null && POwner != null)
				POwner.RaiseMouse(MyKey, MyNode, e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			HitParts MyPart;
			NLTreeNode MyNode = HitTest(e.Location, out MyPart);
			if (PMouseDownNode != null && e.Button == MouseButtons.Left)
			{
				Size MyDrag = SystemInformation.DragSize;
				if (Math.Abs(e.X - PMouseDownPoint.X) > MyDrag.Width / 2 || Math.Abs(e.Y - PMouseDownPoint.Y) > MyDrag.Height / 2)
				{
					NLTreeNode MyDragged = PMouseDownNode;
					PMouseDownNode = null;
					StartNodeDrag(MyDragged);
					return;
				}
			}
			EnterNode = MyNode;
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);
			EnterNode = null;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (CanFocus && !Focused)
				Focus();
			HitParts MyPart;
			NLTreeNode MyNode = HitTest(e.Location, out MyPart);
			RaiseNodeMouse(NLTreeView.EventNodeMouseDown, MyNode, e);
			if (MyNode == null)
				return;
			if (e.Button == MouseButtons.Left && MyPart == HitParts.PlusMinus)
				MyNode.Expanded = !MyNode.Expanded;
			else if (e.Button == MouseButtons.Left && MyPart == HitParts.Check)
				ToggleCheck(MyNode);
			else if (e.Button == MouseButtons.Left || e.Button == MouseButtons.Right)
			{
				SelectedNode = MyNode;
				if (e.Button == MouseButtons.Left && AllowDrop)
				{
					PMouseDownNode = MyNode;
					PMouseDownPoint = e.Location;
				}
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			PMouseDownNode = null;
			HitParts MyPart;
			NLTreeNode MyNode = HitTest(e.Location, out MyPart);
			RaiseNodeMouse(NLTreeView.EventNodeMouseUp, MyNode, e);
			if (MyNode != null && e.Button == MouseButtons.Right && MyNode.ContextMenuStrip != null)
				MyNode.ContextMenuStrip.Show(this, e.Location);
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);
			RaiseNodeMouse(NLTreeView.EventNodeMouseClick, GetNodeAt(e.Location), e);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			HitParts MyPart;
			NLTreeNode MyNode = HitTest(e.Location, out MyPart);
			RaiseNodeMouse(NLTreeView.EventNodeMouseDoubleClick, MyNode, e);
			if (MyNode != null && e.Button == MouseButtons.Left && MyPart != HitParts.PlusMinus && MyPart != HitParts.Check && (MyNode.Nodes.Count > 0 || MyNode.VirtualNode))
				MyNode.Expanded = !MyNode.Expanded;
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown(e);
			if (e.KeyCode == Keys.F2 && PSelectedNode != null)
				PSelectedNode.BeginEdit();
		}

		/// <summary>A click on a check: a check box toggles (indeterminate becomes checked), a radio button only checks.</summary>
		internal void ToggleCheck(NLTreeNode MyNode)
		{
			if (MyNode.CheckType == NLTreeNodeCheckTypes.RadioButton)
				MyNode.Checked = true;
			else
				MyNode.Checked = MyNode.CheckState != CheckState.Checked;
		}

		#endregion

		#region Drag and drop

		/// <summary>Starts dragging a node, unless NodeDragStarting cancels.</summary>
		internal void StartNodeDrag(NLTreeNode MyNode)
		{
			DataObject MyData = new DataObject();
			MyData.SetData(typeof(NLTreeNode), MyNode);
			NLTreeViewCancelDragEventArgs MyArgs = new NLTreeViewCancelDragEventArgs(MyNode, NodeDragDropLocations.Control, DragDropEffects.Move | DragDropEffects.Copy, MyData, 0, false);
			if (POwner != null)
				POwner.RaiseDrag(NLTreeView.EventNodeDragStarting, MyArgs);
			if (MyArgs.Cancel || MyArgs.Effect == DragDropEffects.None)
				return;
			DoDragDrop(MyData, MyArgs.Effect);
			HideDropIndicator();
		}

		/// <summary>
		/// Where a drop at a point in control coordinates goes: before the upper quarter of a row's
		/// node, after its lower quarter, under it in between; below the last row, at the end of
		/// the top-level nodes (Control, target null).
		/// </summary>
		internal NodeDragDropLocations GetDropLocation(Point MyPoint, out NLTreeNode MyTarget)
		{
			int MyY = MyPoint.Y + VerticalValue;
			MyTarget = GetRowAt(MyY);
			if (MyTarget == null)
				return NodeDragDropLocations.Control;
			Rectangle MyBounds = MyTarget.PBoundsNode;
			int MyQuarter = Math.Max(1, MyBounds.Height / 4);
			if (MyY < MyBounds.Top + MyQuarter)
				return NodeDragDropLocations.Before;
			if (MyY >= MyBounds.Bottom - MyQuarter)
				return NodeDragDropLocations.After;
			return NodeDragDropLocations.Under;
		}

		/// <summary>
		/// The drag's node, place and effect, with NodeDragOver or NodeDropping asked; null when the
		/// data holds no node, the place is inside the dragged node, or the handler cancels.
		/// </summary>
		private NLTreeViewCancelDragEventArgs GetDropArgs(DragEventArgs e, object MyKey)
		{
			NLTreeNode MyDragged = e.Data.GetData(typeof(NLTreeNode)) as NLTreeNode;
			if (MyDragged == null)
				return null;
			NLTreeNode MyTarget;
			NodeDragDropLocations MyLocation = GetDropLocation(PointToClient(new Point(e.X, e.Y)), out MyTarget);
			for (NLTreeNode MyNode = MyTarget; MyNode != null; MyNode = MyNode.ParentNode)
			{
				if (MyNode == MyDragged)
					return null;
			}
			DragDropEffects MyEffect = (e.KeyState & 8) != 0 && (e.AllowedEffect & DragDropEffects.Copy) != 0 ? DragDropEffects.Copy : e.AllowedEffect & DragDropEffects.Move;
			if (MyEffect == DragDropEffects.None)
				MyEffect = e.AllowedEffect & DragDropEffects.Copy;
			NLTreeViewCancelDragEventArgs MyArgs = new NLTreeViewCancelDragEventArgs(MyTarget, MyLocation, MyEffect, e.Data, e.KeyState, false);
			if (POwner != null)
				POwner.RaiseDrag(MyKey, MyArgs);
			return MyArgs.Cancel || MyArgs.Effect == DragDropEffects.None ? null : MyArgs;
		}

		protected override void OnDragEnter(DragEventArgs e)
		{
			base.OnDragEnter(e);
			DragOverTree(e);
		}

		protected override void OnDragOver(DragEventArgs e)
		{
			base.OnDragOver(e);
			DragOverTree(e);
		}

		private void DragOverTree(DragEventArgs e)
		{
			Point MyPoint = PointToClient(new Point(e.X, e.Y));
			if (MyPoint.Y < 8)
				VerticalValue -= 16;
			else if (MyPoint.Y > ContainerRectangle.Bottom - 8)
				VerticalValue += 16;
			NLTreeViewCancelDragEventArgs MyArgs = GetDropArgs(e, NLTreeView.EventNodeDragOver);
			e.Effect = MyArgs == null ? DragDropEffects.None : MyArgs.Effect;
			if (MyArgs == null)
				HideDropIndicator();
			else if (!PDropShown || PDropTarget != MyArgs.Node || PDropLocation != MyArgs.DragDropLocation)
			{
				PDropShown = true;
				PDropTarget = MyArgs.Node;
				PDropLocation = MyArgs.DragDropLocation;
				Invalidate();
			}
		}

		protected override void OnDragLeave(EventArgs e)
		{
			base.OnDragLeave(e);
			HideDropIndicator();
		}

		private void HideDropIndicator()
		{
			if (!PDropShown)
				return;
			PDropShown = false;
			PDropTarget = null;
			Invalidate();
		}

		/// <summary>
		/// Drops the dragged node (a copy with the Copy effect) at the place, unless NodeDropping
		/// cancels or the node cannot leave its collection; then selects it and raises NodeDropped.
		/// </summary>
		protected override void OnDragDrop(DragEventArgs e)
		{
			base.OnDragDrop(e);
			HideDropIndicator();
			NLTreeViewCancelDragEventArgs MyArgs = GetDropArgs(e, NLTreeView.EventNodeDropping);
			if (MyArgs == null)
			{
				e.Effect = DragDropEffects.None;
				return;
			}
			e.Effect = MyArgs.Effect;
			NLTreeNode MyDragged = (NLTreeNode)e.Data.GetData(typeof(NLTreeNode));
			NLTreeNode MyTarget = MyArgs.Node;
			NLTreeNode MyNode = MyDragged;
			BeginUpdate();
			try
			{
				if (MyArgs.Effect == DragDropEffects.Copy)
					MyNode = MyDragged.Copy();
				else if (MyDragged.PCollection != null && MyDragged.PCollection.Contains(MyDragged))
				{
					MyDragged.Remove();
					if (MyDragged.PCollection != null)
						return;
				}
				switch (MyArgs.DragDropLocation)
				{
					case NodeDragDropLocations.Before:
						MyTarget.PCollection.Insert(MyTarget.Index, MyNode);
						break;
					case NodeDragDropLocations.After:
						MyTarget.PCollection.Insert(MyTarget.Index + 1, MyNode);
						break;
					case NodeDragDropLocations.Under:
						MyTarget.Nodes.Add(MyNode);
						MyTarget.Expanded = true;
						break;
					default:
						PNodes.Add(MyNode);
						break;
				}
			}
			finally
			{
				EndUpdate();
			}
			if (!Contains(MyNode))
				return;
			SelectedNode = MyNode;
			if (POwner != null)
				POwner.RaiseDrag(NLTreeView.EventNodeDropped, new NLTreeViewDragEventArgs(MyNode, MyArgs.DragDropLocation, MyArgs.Effect, e.Data, e.KeyState));
		}

		#endregion
	}
}
