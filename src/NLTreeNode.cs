/*
 * Represents one item of a custom tree view. It stores the node's text, images, check and
 * expansion state, per-node styles and its child collection, and it finds its tree view and parent
 * by walking up through the ParentObject of the collection that holds it. Most appearance setters
 * call Update, which asks the attached tree view to recalculate node bounds, so a detached node
 * just stores values. Expansion, check-state and edit changes first ask the tree view whether to
 * proceed and then raise its events. Check changes spread to siblings for radio buttons, or down
 * to subnodes and up to ancestors for checkboxes, and each collection's SuspendCheckState flag
 * stops the nested setter calls from spreading again.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections;
using System.Drawing;
using System.Drawing.Design;
using System.Runtime.Remoting;
namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// The NLTreeNode class.
	/// </summary>
	[Serializable()]
	[DefaultPropertyAttribute("Text")]
	[TypeConverter(typeof(NLTreeNodeConverter))]
	public class NLTreeNode : Draterio.Windows.Forms.v1.Common.IRefreshable
	{
		//variables for properties
		protected string PText=String.Empty;
		protected string PToolTipText=String.Empty;
		protected bool PShowPlusMinus=true;
		protected bool PShowLines=true;
		protected bool PShowCheck=true;
		protected bool PShowSignImage=true;
		/// <summary>
		/// Child collection. Initialize points its PParentObject back at this node, which is how
		/// subnodes resolve ParentNode and TreeView.
		/// </summary>
		protected NLTreeNodeCollection PNodes=new NLTreeNodeCollection();
		protected string PDescriptionText=String.Empty;
		/// <summary>
		/// Image indexes start at -1 and image keys start empty, matching the DefaultValue
		/// attributes on their properties.
		/// </summary>
		protected int PImageIndex=-1;
		protected string PImageKey=String.Empty;
		protected int PSignImageIndex=-1;
		protected string PSignImageKey=String.Empty;
		protected NLTreeViewItemLocalStyle PCheckStyle=new NLTreeViewItemLocalStyle();
		protected NLTreeViewItemLocalStyle PPlusMinusStyle=new NLTreeViewItemLocalStyle();
		protected NLTreeViewNodeTextLocalStyles PTextStyle=new NLTreeViewNodeTextLocalStyles();
		protected object PKey;
		protected bool PExpanded=false;
		/// <summary>
		/// PChecked mirrors PCheckState: it is true only when the state is Checked, and the setters
		/// and the check-state constructors keep the two in step.
		/// </summary>
		protected bool PChecked=false;
		protected CheckState PCheckState=CheckState.Unchecked;
		protected NLTreeNodeCheckTypes PCheckType=NLTreeNodeCheckTypes.CheckBox;
		protected Image PImage=null;
		protected Image PExpandedImage=null;
		/// <summary>
		/// The collection that currently holds this node; this class never assigns it. TreeView,
		/// ParentNode, Index, the sibling navigation properties and the Move methods all start from
		/// it, and it is null for a detached node.
		/// </summary>
		internal NLTreeNodeCollection PCollection=null;
		protected int PExpandedImageIndex=-1;
		protected string PExpandedImageKey=String.Empty;
		protected ContextMenuStrip PContextMenuStrip=null;
		protected bool PVirtualNode=false;
		/// <summary>
		/// Layout rectangles in scroll-content coordinates. EnsureVisible compares BoundsNode
		/// directly with the scroll values, and BeginEdit subtracts the scroll values from the
		/// label bounds to place its text box.
		/// </summary>
		internal Rectangle PBoundsNode=new Rectangle(0,0,0,0);
		internal Rectangle PBoundsSignImage=new Rectangle(0,0,0,0);
		internal Rectangle PBoundsPlusMinus=new Rectangle(0,0,0,0);
		internal Rectangle PLabelBounds=new Rectangle(0,0,0,0);
		internal Rectangle PCheckBoxBounds=new Rectangle(0,0,0,0);
		internal Rectangle PSelectedBounds=new Rectangle(0,0,0,0);
		internal Rectangle PImageBounds=new Rectangle(0,0,0,0);
		internal Size MyTextSize=Size.Empty;
		internal Size MyDescriptionTextSize=Size.Empty;
		protected object PTag;
		protected object PParentKey=null;
		protected object PDataItem=null;

		/// <summary>
		/// Standard Refresh Method
		/// </summary>
		public void DoRefresh()
		{
			// A detached node has no tree view, so the refresh is skipped without error.
			if(TreeView!=null)
			{
				TreeView.ReCalculateNodeBounds();
			}
		}

		/// <summary>
		/// Overloaded Refresh Method
		/// </summary>
		public void DoRefresh(Rectangle RefreshRectangle)
		{
			// Behaves the same as the parameterless overload: the attached tree view recalculates
			// its node bounds.
			if(TreeView!=null)
			{
				TreeView.ReCalculateNodeBounds();
			}
		}
		/// <summary>
		/// The default Constructor.
		/// </summary>
		public NLTreeNode():this("NLTreeNode"){}

		/// <summary>
		/// Constructor with "Text" argument.
		/// </summary>
		public NLTreeNode(string text)
		{
			// Initialize runs first so that the child collection and the three style objects point
			// back at this node before any value is set.
			Initialize();
			PText=text;
		}

		/// <summary>
		/// Constructor with "Text" and"CheckState" as arguments.
		/// </summary>
		public NLTreeNode(string text,CheckState checkState)
		{		
			Initialize();
			PText=text;
			// The fields are set directly rather than through CheckState, so construction runs no
			// tree-view check, event or radio/parent propagation; Checked is derived so that only
			// CheckState.Checked yields true.
			PCheckState=checkState;
			PChecked=checkState==CheckState.Checked;
		}

		/// <summary>
		/// Constructor with "Text" and"Image" as arguments.
		/// </summary>
		public NLTreeNode(string text,Image image)
		{		
			Initialize();
			PText=text;
			PImage=image;
		}

		/// <summary>
		/// Constructor with "Text" and"Key" as arguments.
		/// </summary>
		public NLTreeNode(string text,object key)
		{		
			Initialize();
			PText=text;
			PKey=key;
		}

		/// <summary>
		/// Constructor with "Text","Key" and"Image" as arguments.
		/// </summary>
		public NLTreeNode(string text,object key,Image image)
		{			
			Initialize();
			PText=text;
			PKey=key;
			PImage=image;
		}

		/// <summary>
		/// Constructor with "Text" ,CheckState and "Image" as arguments.
		/// </summary>
		public NLTreeNode(string text,CheckState checkState,Image image)
		{			
			Initialize();
			PText=text;
			PCheckState=checkState;
			PChecked=checkState==CheckState.Checked;
			PImage=image;
		}

		/// <summary>
		/// Wires back references: the child collection records this node as its owner so children
		/// can find their parent and tree view, and each style object records this node as its
		/// Parent.
		/// </summary>
		private void Initialize()
		{
			PNodes.PParentObject=this;
			
			PCheckStyle.Parent=this;
			PPlusMinusStyle.Parent=this;
			PTextStyle.Parent=this;
		}
		/// <summary>
		/// Creates exact copy of the node.
		/// </summary>
		/// <returns>Exact copy of the node.</returns>
		public NLTreeNode Copy()
		{
			return this.CopyNode(this);
		}

		/// <summary>
		/// Builds a fresh detached node, copies settings through the public setters, then recurses
		/// into each subnode. Because the copy has no collection, its TreeView is null while the
		/// setters run, so Expanded and CheckState take their plain-storage branches and raise no
		/// tree-view events. Images, the ContextMenuStrip, Tag, Key and the data item are assigned
		/// as the same object references, while style settings are copied member by member into the
		/// copy's own style objects.
		/// </summary>
		private NLTreeNode CopyNode(NLTreeNode MyNode)
		{
			// The default constructor gives the text NLTreeNode, which the later Text assignment
			// overwrites.
			NLTreeNode MyCopiedNode=new NLTreeNode();
			MyCopiedNode.Checked=MyNode.Checked;
			MyCopiedNode.CheckState=MyNode.CheckState;
			MyCopiedNode.CheckStyle.BackgroundGradientAngle=MyNode.CheckStyle.BackgroundGradientAngle;
			MyCopiedNode.CheckStyle.BackgroundGradientBlend=MyNode.CheckStyle.BackgroundGradientBlend;
			MyCopiedNode.CheckStyle.BackgroundGradientEndColor=MyNode.CheckStyle.BackgroundGradientEndColor;
			MyCopiedNode.CheckStyle.BackgroundGradientStartColor=MyNode.CheckStyle.BackgroundGradientStartColor;
			MyCopiedNode.CheckStyle.BackgroundPaintType=MyNode.CheckStyle.BackgroundPaintType;
			MyCopiedNode.CheckStyle.BackgroundSolidColor=MyNode.CheckStyle.BackgroundSolidColor;
			MyCopiedNode.CheckStyle.BorderBorderType=MyNode.CheckStyle.BorderBorderType;
			MyCopiedNode.CheckStyle.BorderGradientAngle=MyNode.CheckStyle.BorderGradientAngle;
			MyCopiedNode.CheckStyle.BorderGradientBlend=MyNode.CheckStyle.BorderGradientBlend;
			MyCopiedNode.CheckStyle.BorderGradientEndColor=MyNode.CheckStyle.BorderGradientEndColor;
			MyCopiedNode.CheckStyle.BorderGradientStartColor=MyNode.CheckStyle.BorderGradientStartColor;
			MyCopiedNode.CheckStyle.BorderPaintType=MyNode.CheckStyle.BorderPaintType;
			MyCopiedNode.CheckStyle.BorderSolidColor=MyNode.CheckStyle.BorderSolidColor;
			MyCopiedNode.CheckStyle.ForeColor=MyNode.CheckStyle.ForeColor;
			MyCopiedNode.CheckType=MyNode.CheckType;
			MyCopiedNode.ContextMenuStrip=MyNode.ContextMenuStrip;
			// DataItem has no public setter, so the internal SetDataItem is used.
			MyCopiedNode.SetDataItem(MyNode.DataItem);
			MyCopiedNode.DescriptionText=MyNode.DescriptionText;
			MyCopiedNode.Expanded=MyNode.Expanded;
			MyCopiedNode.ExpandedImage=MyNode.ExpandedImage;
			MyCopiedNode.ExpandedImageIndex=MyNode.ExpandedImageIndex;
			MyCopiedNode.ExpandedImageKey=MyNode.ExpandedImageKey;
			MyCopiedNode.Image=MyNode.Image;
			MyCopiedNode.ImageIndex=MyNode.ImageIndex;
			MyCopiedNode.ImageKey=MyNode.ImageKey;
			MyCopiedNode.Key=MyNode.Key;
			MyCopiedNode.PlusMinusStyle.BackgroundGradientAngle=MyNode.PlusMinusStyle.BackgroundGradientAngle;
			MyCopiedNode.PlusMinusStyle.BackgroundGradientBlend=MyNode.PlusMinusStyle.BackgroundGradientBlend;
			MyCopiedNode.PlusMinusStyle.BackgroundGradientEndColor=MyNode.PlusMinusStyle.BackgroundGradientEndColor;
			MyCopiedNode.PlusMinusStyle.BackgroundGradientStartColor=MyNode.PlusMinusStyle.BackgroundGradientStartColor;
			MyCopiedNode.PlusMinusStyle.BackgroundPaintType=MyNode.PlusMinusStyle.BackgroundPaintType;
			MyCopiedNode.PlusMinusStyle.BackgroundSolidColor=MyNode.PlusMinusStyle.BackgroundSolidColor;
			MyCopiedNode.PlusMinusStyle.BorderBorderType=MyNode.PlusMinusStyle.BorderBorderType;
			MyCopiedNode.PlusMinusStyle.BorderGradientAngle=MyNode.PlusMinusStyle.BorderGradientAngle;
			MyCopiedNode.PlusMinusStyle.BorderGradientBlend=MyNode.PlusMinusStyle.BorderGradientBlend;
			MyCopiedNode.PlusMinusStyle.BorderGradientEndColor=MyNode.PlusMinusStyle.BorderGradientEndColor;
			MyCopiedNode.PlusMinusStyle.BorderGradientStartColor=MyNode.PlusMinusStyle.BorderGradientStartColor;
			MyCopiedNode.PlusMinusStyle.BorderPaintType=MyNode.PlusMinusStyle.BorderPaintType;
			MyCopiedNode.PlusMinusStyle.BorderSolidColor=MyNode.PlusMinusStyle.BorderSolidColor;
			MyCopiedNode.PlusMinusStyle.ForeColor=MyNode.PlusMinusStyle.ForeColor;
			MyCopiedNode.ShowCheck=MyNode.ShowCheck;
			MyCopiedNode.ShowLines=MyNode.ShowLines;
			MyCopiedNode.ShowPlusMinus=MyNode.ShowPlusMinus;
			MyCopiedNode.ShowSignImage=MyNode.ShowSignImage;
			MyCopiedNode.SignImageIndex=MyNode.SignImageIndex;
			MyCopiedNode.SignImageKey=MyNode.SignImageKey;
			MyCopiedNode.Tag=MyNode.Tag;
			MyCopiedNode.Text=MyNode.Text;
			MyCopiedNode.TextStyle.DefaultStyle.DescriptionTextColor=MyNode.TextStyle.DefaultStyle.DescriptionTextColor;
			MyCopiedNode.TextStyle.DefaultStyle.DescriptionTextFont=MyNode.TextStyle.DefaultStyle.DescriptionTextFont;
			MyCopiedNode.TextStyle.DefaultStyle.TextColor=MyNode.TextStyle.DefaultStyle.TextColor;
			MyCopiedNode.TextStyle.DefaultStyle.TextFont=MyNode.TextStyle.DefaultStyle.TextFont;
			MyCopiedNode.TextStyle.HotTrackStyle.DescriptionTextColor=MyNode.TextStyle.HotTrackStyle.DescriptionTextColor;
			MyCopiedNode.TextStyle.HotTrackStyle.DescriptionTextFont=MyNode.TextStyle.HotTrackStyle.DescriptionTextFont;
			MyCopiedNode.TextStyle.HotTrackStyle.TextColor=MyNode.TextStyle.HotTrackStyle.TextColor;
			MyCopiedNode.TextStyle.HotTrackStyle.TextFont=MyNode.TextStyle.HotTrackStyle.TextFont;
			MyCopiedNode.TextStyle.SelectedStyle.DescriptionTextColor=MyNode.TextStyle.SelectedStyle.DescriptionTextColor;
			MyCopiedNode.TextStyle.SelectedStyle.DescriptionTextFont=MyNode.TextStyle.SelectedStyle.DescriptionTextFont;
			MyCopiedNode.TextStyle.SelectedStyle.TextColor=MyNode.TextStyle.SelectedStyle.TextColor;
			MyCopiedNode.TextStyle.SelectedStyle.TextFont=MyNode.TextStyle.SelectedStyle.TextFont;
			MyCopiedNode.ToolTipText=MyNode.ToolTipText;
			MyCopiedNode.VirtualNode=MyNode.VirtualNode;

			// Each child is copied recursively before being added, so whole subtrees are
			// duplicated and the copies land in the new node's collection, leaving the original's
			// untouched.
			foreach(NLTreeNode childNode in MyNode.Nodes)
			{
				MyCopiedNode.Nodes.Add(this.CopyNode(childNode));
			}

			return MyCopiedNode;
		}

		/// <summary>
		/// The only way to assign DataItem, which is read-only outside the assembly.
		/// </summary>
		internal void SetDataItem(object MyDataItem)
		{
			PDataItem=MyDataItem;
		}

		/// <summary>
		/// Ensures the node is visible and is brought into the Control's Viewport.
		/// </summary>
		public void EnsureVisible()
		{
			// Expanding the ancestors is wrapped in BeginUpdate/EndUpdate so the tree view
			// receives the batch of Expanded changes as one update.
			if(TreeView!=null)
			{
				TreeView.BeginUpdate();
			}
			// Walks from this node up to the root, expanding each ancestor; the node itself is not
			// expanded.
			NLTreeNode MyNode=this;
			while(MyNode.ParentNode!=null)
			{
				MyNode.ParentNode.Expand();
				MyNode=MyNode.ParentNode;
			}
			if(TreeView!=null)
			{
				TreeView.EndUpdate();
			}
			if(TreeView!=null)
			{
				// The scroll values give the top-left corner of the visible area within the
				// content, in the same coordinates as BoundsNode.
				Point ScrollPoint=new Point(TreeView.HorizontalValue,TreeView.VerticalValue);
				Rectangle ContainerRectangle=TreeView.ContainerRectangle;
				// Node above the visible area: scroll up so its top meets the viewport top. For
				// example, with VerticalValue 100 and a node top of 60, the new value is
				// 100+60-100=60.
				if(ScrollPoint.Y>BoundsNode.Top)
				{
					TreeView.VerticalValue=TreeView.VerticalValue+BoundsNode.Top-ScrollPoint.Y;
				}
				else if((ScrollPoint.Y+ContainerRectangle.Height)<BoundsNode.Bottom)
				{
					// Node below the visible area: scroll down just enough for its bottom to meet
					// the viewport bottom. With VerticalValue 100, a viewport height of 200 and a
					// node bottom of 350, 300<350, so the new value is 100-(300-350)=150 and the
					// view then ends at 350.
					TreeView.VerticalValue=TreeView.VerticalValue-(ScrollPoint.Y+ContainerRectangle.Height-BoundsNode.Bottom);
				}
				// Horizontal scrolling follows the same pattern, bringing the node's left edge
				// into view when it lies left of the visible area.
				if(ScrollPoint.X>BoundsNode.X)
				{
					TreeView.HorizontalValue=TreeView.HorizontalValue+BoundsNode.X-ScrollPoint.X;
				}
				else if((ScrollPoint.X+ContainerRectangle.Width)<BoundsNode.X)
				{
					TreeView.HorizontalValue=TreeView.HorizontalValue-(ScrollPoint.X+ContainerRectangle.Width-BoundsNode.Right);
				}
			}
		}

		/// <summary>
		/// Expands the node.
		/// </summary>
		public void Expand()
		{
			// Goes through the Expanded setter, so the tree view may veto the change, and the
			// expanded event is raised only when the change applies.
			this.Expanded=true;
		}

		/// <summary>
		/// Collapses the node.
		/// </summary>
		public void Collapse()
		{
			this.Expanded=false;
		}

		/// <summary>
		/// Collapses the node and all the subnodes.
		/// </summary>
		public void CollapseAll()
		{
			// The node and every descendant are collapsed inside one BeginUpdate/EndUpdate pair;
			// each individual change still goes through the Expanded setter and its veto check.
			if(TreeView!=null)
			{
				TreeView.BeginUpdate();
			}
            this.Expanded = false;
			ExpandCollapseNodesRecursive(this.PNodes,false);
			if(TreeView!=null)
			{
				TreeView.EndUpdate();
			}
		}

		/// <summary>
		/// Expands the node and all the subnodes.
		/// </summary>
		public void ExpandAll()
		{
			if(TreeView!=null)
			{
				TreeView.BeginUpdate();
			}
            // Mirrors CollapseAll, setting the node and its whole subtree to expanded.
            this.Expanded = true;
           ExpandCollapseNodesRecursive(this.PNodes, true);
			  if(TreeView!=null)
			{
				TreeView.EndUpdate();
			}
		}

		/// <summary>
		/// Visits the whole subtree depth first and sets Expanded on every node, even when the
		/// change on that node's parent was vetoed.
		/// </summary>
		private void ExpandCollapseNodesRecursive(NLTreeNodeCollection MyNodes,bool MyExpand)
		{
			foreach(NLTreeNode InnerNode in MyNodes)
			{
				InnerNode.Expanded=MyExpand;
				if(InnerNode.Nodes.Count>0)
				{
					ExpandCollapseNodesRecursive(InnerNode.Nodes,MyExpand);
				}
			}
		}

		/// <summary>
		/// Removes the node.
		/// </summary>
		public void Remove()
		{
			// A detached node is left as it is.
			if(this.Collection!=null)
			{
				this.Collection.Remove(this);
			}
		}

		/// <summary>
		/// Moves the node to the top of the collection(same 
		/// hierarchy level whether with in the root or a subnode).
		/// </summary>
		public void MoveToTop()
		{
			// Reorders within the same collection; a node already first is left alone.
			if(Collection!=null)
			{
				int index=Collection.IndexOf(this);
				if(index!=0)
				{
					if(TreeView!=null)
					{
						TreeView.BeginUpdate();
					}
					// TempNode is this node. The collection is kept in a local so the insert
					// targets the original collection whatever the removal does to this node's
					// Collection.
					NLTreeNode TempNode=Collection[index];
					NLTreeNodeCollection MyCollection=Collection;
					Collection.RemoveAt(index);
					// Reinserts only if the removal actually took the node out of the collection.
					if(!MyCollection.Contains(this))
					{
						MyCollection.Insert(0,TempNode);
					}
					if(TreeView!=null)
					{
						TreeView.EndUpdate();
					}		
				}
			}
		}

		/// <summary>
		/// Moves the node to the bottom the collection(same 
		/// hierarchy level whether with in the root or a subnode).
		/// </summary>
		public void MoveToBottom()
		{
			if(Collection!=null)
			{
				int index=Collection.IndexOf(this);
				// A node already last is left alone.
				if(index!=Collection.Count-1)
				{
					if(TreeView!=null)
					{
						TreeView.BeginUpdate();
					}
					NLTreeNode TempNode=Collection[index];
					NLTreeNodeCollection MyCollection=Collection;
					Collection.RemoveAt(index);
					if(!MyCollection.Contains(this))
					{
						// Inserting at Count after the removal appends it: [A,B,C] moving A gives
						// [B,C,A].
						MyCollection.Insert(MyCollection.Count,TempNode);
					}
					if(TreeView!=null)
					{
						TreeView.EndUpdate();
					}
				}
			}
		}

		/// <summary>
		/// Moves the node down inside the collection(same 
		/// hierarchy level whether with in the root or a subnode).
		/// </summary>
		public void MoveDown()
		{
			if(Collection!=null)
			{

				int index=Collection.IndexOf(this);
				if(index!=Collection.Count-1)
				{
					if(TreeView!=null)
					{
						TreeView.BeginUpdate();
					}
					NLTreeNode TempNode=Collection[index];
					NLTreeNodeCollection MyCollection=Collection;
					Collection.RemoveAt(index);
					if(!MyCollection.Contains(this))
					{
						// After the removal the former next sibling sits at index, so inserting at
						// index+1 puts the node just after it: [A,B,C] moving A gives [B,A,C].
						MyCollection.Insert(index+1,TempNode);
					}
					if(TreeView!=null)
					{
				            TreeView.EndUpdate();
					}
				}
			}
		}

		/// <summary>
		/// Moves the node up inside the collection(same 
		/// hierarchy level whether with in the root or a subnode).
		/// </summary>
		public void MoveUp()
		{
			if(Collection!=null)
			{
				int index=Collection.IndexOf(this);
				if(index!=0)
				{
					if(TreeView!=null)
					{
						TreeView.BeginUpdate();
					}
					NLTreeNode TempNode=Collection[index];
					NLTreeNodeCollection MyCollection=Collection;
					Collection.RemoveAt(index);
					if(!MyCollection.Contains(this))
					{
						// Inserting at index-1 places the node before its former previous sibling:
						// [A,B,C] moving C gives [A,C,B].
						MyCollection.Insert(index-1,TempNode);
					}
					if(TreeView!=null)
					{
						TreeView.EndUpdate();
					}      
				}
			}
		}

		/// <summary>
		/// Moves the node into the subnodes of its previous node(applicable if there is a previous node).
		/// </summary>
		public void MoveRight()
		{
			if(Collection!=null)
			{
				int index=Collection.IndexOf(this);
				// The first node has no previous sibling to move under, so it stays.
				if(index!=0)
				{
					if(TreeView!=null)
					{
						TreeView.BeginUpdate();
					}
					NLTreeNode TempNode=Collection[index];
					NLTreeNodeCollection MyCollection=Collection;
					Collection.Remove(this);
					if(!MyCollection.Contains(this))
					{
						// Removing the node does not shift earlier items, so index-1 still
						// addresses the former previous sibling, and the node is appended as its
						// last child: [A,B,C] moving B makes B the last subnode of A.
						MyCollection[index-1].Nodes.Add(TempNode);
					}
					if(TreeView!=null)
					{
						TreeView.EndUpdate();
					}
				}
			}
		}

		/// <summary>
		/// Moves the node to a higher Collection(applicable if the node has a parent node). 
		/// </summary>
		public void MoveLeft()
		{
			if(Collection!=null)
			{
				// Only a node whose collection belongs to another node can move; top-level nodes,
				// whose collection belongs to the tree view, stay put.
				if(Collection.ParentObject!=null)
				{
					if(Collection.ParentObject is NLTreeNode)
					{
						// Position of the parent among its own siblings, read before the removal;
						// the node is later inserted right after it.
						int index=(Collection.ParentObject as NLTreeNode).Collection.IndexOf(Collection.ParentObject as NLTreeNode);

						if(TreeView!=null)
						{
							TreeView.BeginUpdate();
						}
						NLTreeNode TempNode=Collection[Collection.IndexOf(this)];
						NLTreeNodeCollection MyCollection=Collection;
						Collection.Remove(this);
						// The node becomes its former parent's next sibling: with top-level nodes
						// [P,Q] and P holding X, moving X left gives [P,X,Q].
						if(!MyCollection.Contains(this))
						{
							(MyCollection.ParentObject as NLTreeNode).Collection.Insert(index+1,TempNode);
						}
						if(TreeView!=null)
						{
							TreeView.EndUpdate();
						}
					}
				}
			}
		}

		/// <summary>
		/// Makes the node to enter edit mode.
		/// </summary>
		public void BeginEdit()
		{
			// Editing starts only when the node is in a tree view that allows edits and
			// CheckNodeEditing returns false; otherwise nothing happens.
			if(TreeView!=null && TreeView.AllowEdit && !TreeView.CheckNodeEditing(this))
			{
				// A borderless multiline TextBox is laid over the label. Label bounds are in
				// content coordinates, so the scroll values are subtracted to place the box within
				// the control.
				TextBox MyTextBox=new TextBox();
				MyTextBox.Text=Text;
				MyTextBox.Bounds=PLabelBounds;
				MyTextBox.Left=MyTextBox.Left-TreeView.HorizontalValue;
				MyTextBox.Top=MyTextBox.Top-TreeView.VerticalValue;
				MyTextBox.BorderStyle=BorderStyle.None;
				MyTextBox.Multiline=true;
				// Font precedence: the tree's font, replaced by the node's default text font if
				// one is set, then by the hot-track font when the node is the EnterNode with
				// HotTrackNode on, or else by the selected font when the node is selected.
				Font MyFont=TreeView.Font;
				if(this.TextStyle.DefaultStyle.TextFont!=null)
				{
					MyFont=this.TextStyle.DefaultStyle.TextFont;
				}
				if(TreeView.EnterNode==this && TreeView.HotTrackNode)
				{
					if(this.TextStyle.HotTrackStyle.TextFont!=null)
					{
						MyFont=this.TextStyle.HotTrackStyle.TextFont;
					}
				}
				else if(TreeView.SelectedNode==this)
				{
					if(this.TextStyle.SelectedStyle.TextFont!=null)
					{
						MyFont=this.TextStyle.SelectedStyle.TextFont;
					}
				}
				MyTextBox.Font=MyFont;
				// Return commits and Escape cancels through txtBox_KeyDown; the text box then
				// becomes a child control of the tree view and takes focus.
				MyTextBox.KeyDown+=new KeyEventHandler(txtBox_KeyDown);
				TreeView.Controls.Add(MyTextBox);
				MyTextBox.Select();
			}
		}

		/// <summary>
		/// Ends the edit mode.
		/// </summary>
		public void EndEdit()
		{
			// Calls CancelEdit with true, the same call Return triggers from the edit box; Escape
			// passes false instead.
			if(TreeView!=null)
			{
				TreeView.CancelEdit(true);
			}
		}

		/// <summary>
		/// Hook run by most appearance setters, which derived nodes can override to react to
		/// changes; it recalculates bounds only when the node is attached.
		/// </summary>
		protected virtual void Update()
		{
			if(TreeView!=null)
			{
				TreeView.ReCalculateNodeBounds();
			}
		}

		/// <summary>
		///  Indicates an extra data field to store a value.
		/// </summary>
		[Editor(typeof(Draterio.Windows.Forms.v1.Common.ObjectTypeUITypeEditor), typeof(UITypeEditor))]
		[DefaultValue(null)]
		[Category("Data")]
		[Description("Indicates an extra data field to store a value.")]
		public object Tag
		{
			get
			{
				return PTag;
			}
			set
			{
				PTag=value;
			}
		}

		/// <summary>
		///  Indicates the ContextMenuStrip associated with the node.
		/// </summary>
		[DefaultValue(null)]
		[Category("Behavior")]
		[Description("Indicates the ContextMenuStrip associated with the node.")]
		public ContextMenuStrip ContextMenuStrip
		{
			get
			{
				return this.PContextMenuStrip;
			}
			set
			{
				this.PContextMenuStrip=value;
			}
		}


		/// <summary>
		///  Indicates the Local Text Style of Node.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the Local Text Style of Node.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLTreeViewNodeTextLocalStyles TextStyle
		{
			get
			{
				return PTextStyle;
			}
			set
			{
				// The replacement style object is re-parented to this node before the refresh, as
				// Initialize does for the original one.
				PTextStyle=value;
				this.PTextStyle.Parent=this;
				this.DoRefresh();
			}
		}
		/// <summary>
		/// Specifies whether to serialize TextStyle or not
		/// </summary>
		public bool ShouldSerializeTextStyle()
		{
           // Following the component model's ShouldSerialize naming convention, the designer
           // writes TextStyle only when it differs from its defaults.
           return !this.PTextStyle.IsDefault;
		}

		/// <summary>
		///  Indicates the Style of the CheckBox/RadioButton.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the Style of the CheckBox/RadioButton.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLTreeViewItemLocalStyle CheckStyle
		{
			get
			{
				return this.PCheckStyle;
			}
			set
			{
				this.PCheckStyle=value;
				this.PCheckStyle.Parent=this;
				this.DoRefresh();
			}
		}

		/// <summary>
		/// Specifies whether to serialize CheckStyle or not
		/// </summary>
		public bool ShouldSerializeCheckStyle()
		{
			return !this.PCheckStyle.IsDefault;
		}

		/// <summary>
		///  Indicates the Style of the PlusMinus.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the Style of the PlusMinus.")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLTreeViewItemLocalStyle PlusMinusStyle
		{
			get
			{
				return this.PPlusMinusStyle;
			}
			set
			{
				this.PPlusMinusStyle=value;
				this.PPlusMinusStyle.Parent=this;
				this.DoRefresh();
			}
		}

		/// <summary>
		/// Specifies whether to serialize PlusMinusStyle or not
		/// </summary>
		public bool ShouldSerializePlusMinusStyle()
		{
			return !this.PPlusMinusStyle.IsDefault;
		}

		/// <summary>
		///  Indicates the the Image.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the the Image.")]
		[DefaultValue(null)]
		public Image Image
		{
			get
			{
				return this.PImage;
			}
			set
			{
				// Images are compared by reference, so assigning the same Image object again
				// triggers no relayout.
				if(value!=PImage)
				{
					PImage=value;
					Update();
				}
			}
		}

		/// <summary>
		///  Indicates the Index of the Image to be picked up from the ImageList.
		/// </summary>
		[Editor(typeof(Draterio.Windows.Forms.v1.Common.ImageIndexUITypeEditor), typeof(UITypeEditor))]
		[Category("Appearance")]
		[Description("Indicates the Index of the Image to be picked up from the ImageList.")]
		[TypeConverter(typeof(ImageIndexConverter))]
		[DefaultValue(-1)]
		public int ImageIndex
		{
			get
			{
				return PImageIndex;
			}
			set
			{
				// Unlike Image, the index setter recalculates even when the value is unchanged.
				PImageIndex=value;
				this.Update();
			}
		}

		/// <summary>
		///  Indicates the Key of the Image to be picked up from the ImageList.
		/// </summary>
		[Editor(typeof(Draterio.Windows.Forms.v1.Common.ImageKeyUITypeEditor), typeof(UITypeEditor))]
		[Category("Appearance")]
		[Description("Indicates the Key of the Image to be picked up from the ImageList.")]
		[TypeConverter(typeof(ImageKeyConverter))]
		[DefaultValue("")]
		public string ImageKey
		{
			get
			{
				return this.PImageKey;
			}
			set
			{
				PImageKey=value;
				this.Update();
			}
		}

		/// <summary>
		///  Indicates the ExpandedImage.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the ExpandedImage.")]
		[DefaultValue(null)]
		public Image ExpandedImage
		{
			get
			{
				return PExpandedImage;
			}
			set
			{
				if(value!=PExpandedImage)
				{
					this.PExpandedImage=value;
					this.Update();
				}
			}
		}

		/// <summary>
		///  Indicates the Index of the ExpandedImage to be picked up from the ImageList.
		/// </summary>
		[Editor(typeof(Draterio.Windows.Forms.v1.Common.ImageIndexUITypeEditor), typeof(UITypeEditor))]
		[Category("Appearance")]
		[Description("Indicates the Index of the ExpandedImage to be picked up from the ImageList.")]
		[TypeConverter(typeof(ImageIndexConverter))]
		[DefaultValue(-1)]
		public int ExpandedImageIndex
		{
			get
			{
				return PExpandedImageIndex;
			}
			set
			{
				this.PExpandedImageIndex=value;
				this.Update();
			}
		}

		/// <summary>
		///  Indicates the Key of the ExpandedImage to be picked up from the ImageList.
		/// </summary>
		[Editor(typeof(Draterio.Windows.Forms.v1.Common.ImageKeyUITypeEditor), typeof(UITypeEditor))]
		[Category("Appearance")]
		[Description("Indicates the Key of the ExpandedImage to be picked up from the ImageList.")]
		[TypeConverter(typeof(ImageKeyConverter))]
		[DefaultValue("")]
		public string ExpandedImageKey
		{
			get
			{
				return this.PExpandedImageKey;
			}
			set
			{
				this.PExpandedImageKey=value;
				this.Update();
			}
		}

		/// <summary>
		///  Indicates the Index of the SignImage to be picked up from the SignImageList.
		/// </summary>
		[Editor(typeof(Draterio.Windows.Forms.v1.Common.ImageIndexUITypeEditor), typeof(UITypeEditor))]
		[Category("Appearance")]
		[Description("Indicates the Index of the SignImage to be picked up from the SignImageList.")]
		[TypeConverter(typeof(ImageIndexConverter))]
		[DefaultValue(-1)]
		public int SignImageIndex
		{
			get
			{
				return this.PSignImageIndex;
			}
			set
			{
				this.PSignImageIndex=value;
				this.Update();
			}
		}

		/// <summary>
		///  Indicates the Key of the SignImage to be picked up from the SignImageList.
		/// </summary>
		[Editor(typeof(Draterio.Windows.Forms.v1.Common.ImageKeyUITypeEditor), typeof(UITypeEditor))]
		[Category("Appearance")]
		[Description("Indicates the Key of the SignImage to be picked up from the SignImageList.")]
		[TypeConverter(typeof(ImageKeyConverter))]
		[DefaultValue("")]
		public string SignImageKey
		{
			get
			{
				return this.PSignImageKey;
			}
			set
			{
				this.PSignImageKey=value;
				this.Update();
			}
		}

		/// <summary>
		///  Indicates Text of the Node.
		/// </summary>
		[Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(UITypeEditor))]
		[Category("Appearance")]
		[Description("Indicates Text of the Node.")]
		[DefaultValue("")]
		public string Text
		{
			get 
			{
				return this.PText;
			}
			set 
			{
				// Strings compare by value here, so assigning equal text does nothing.
				if(value!=PText)
				{
				    PText=value;
				    this.Update();
				}
			}
		}

		/// <summary>
		///  Indicates Description Text of the Node.
		/// </summary>
		[Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(UITypeEditor))]
		[Category("Appearance")]
		[Description("Indicates Description Text of the Node.")]
		[DefaultValue("")]
		public string DescriptionText
		{
			get 
			{
				return this.PDescriptionText;
			}
			set 
			{
				if(value!=PDescriptionText)
				{
					PDescriptionText=value;
					this.Update();
				}
			}
		}

		/// <summary>
		///  Indicates whether the node is in expanded state.
		/// </summary>
		[Browsable(false)]
		[DefaultValue(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public bool Expanded
		{
			get
			{
				return this.PExpanded;
			}
			set
			{
				if(value!=PExpanded)
				{

					// An attached node asks the tree view first: the change applies only when
					// CheckNodeCollapse or CheckNodeExpand returns false, after which bounds are
					// recalculated and the collapsed or expanded event is raised. A vetoed change
					// leaves the node as it was.
					if(TreeView!=null)
					{
						if(value==false)
						{
							if(!TreeView.CheckNodeCollapse(this))
							{
								PExpanded=value;
								this.Update();
								TreeView.RaiseNodeCollapsed(this);
							}
						}
						else
						{
							if(!TreeView.CheckNodeExpand(this))
							{
								PExpanded=value;
								this.Update();
								TreeView.RaiseNodeExpanded(this);
							}
						}
					}
					else
					{
						// A detached node just stores the value, with no check, layout or event.
						PExpanded=value;
					}
				}
			}
		}

		/// <summary>
		///  Indicates subnodes associated with this node.
		/// </summary>
		[Category("Data")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public NLTreeNodeCollection Nodes
		{
			get 
			{
				return this.PNodes;
			}
		}
		/// <summary>
		/// Specifies whether to serialize Nodes or not
		/// </summary>
		public bool ShouldSerializeNodes()
		{
			// Empty child collections are not written by the designer.
			return this.PNodes.Count!=0;
		}

		/// <summary>
		/// Indicates the InnerTreeView object.
		/// </summary>
		[Browsable(false)]
		public InnerTreeView TreeView
		{
			get
			{
				// Climbs owner by owner: a collection owned by the tree view ends the search, and
				// one owned by a node delegates to that node's TreeView. A detached node, or a
				// chain ending in any other owner, yields null.
				if(Collection!=null)
				{
					if(Collection.ParentObject!=null)
					{
						if(Collection.ParentObject is InnerTreeView)
						{
							return (InnerTreeView)Collection.ParentObject;
						}
						else if(Collection.ParentObject is NLTreeNode)
						{
							return (Collection.ParentObject as NLTreeNode).TreeView;
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Indicates the Parent node.
		/// </summary>
		[Browsable(false)]
		public NLTreeNode ParentNode
		{
			get
			{
				// Null for detached nodes and for top-level nodes, whose collection is owned by
				// the tree view rather than by a node.
				if(Collection!=null)
				{
					if(Collection.ParentObject!=null)
					{
						if(Collection.ParentObject is NLTreeNode)
						{
							return (NLTreeNode)Collection.ParentObject;
						}
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Returns the root node of the node.
		/// </summary>
		[Browsable(false)]
		public NLTreeNode RootNode
		{
			get
			{
				// Returns the topmost ancestor, or this node itself when it has no parent node.
				NLTreeNode MyNode=this;
				if(MyNode!=null)
				{
					while(MyNode.ParentNode!=null)
					{
						MyNode=MyNode.ParentNode;
					}
				}
				return MyNode;
			}
		}

		/// <summary>
		/// Indicates whether the CheckBox/RadioButton should be shown.
		/// </summary>
		[Category("Behavior")]
		[Description("Indicates whether the CheckBox/RadioButton is should be shown.")]
		[DefaultValue(true)]
		public bool ShowCheck
		{
			get
			{
				return this.PShowCheck;
			}
			set
			{
				if(value!=PShowCheck)
				{
					this.PShowCheck=value;
					this.Update();
				}
			}
		}

		/// <summary>
		/// Indicates whether the CheckBox/RadioButton of the node is checked.
		/// </summary>
		[DefaultValue(false)]
		[Description("Indicates whether the CheckBox/RadioButton of the node is checked.")]
		[Category("Behavior")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public bool Checked
		{
			get 
			{
				return this.PChecked;
			}
			set 
			{
				// The extra Indeterminate test lets Checked=false turn an indeterminate node
				// Unchecked even though PChecked is already false. Both paths go through
				// CheckState, so vetoes, events and propagation apply.
				if(value!=PChecked || PCheckState==CheckState.Indeterminate)
				{
					if(value)
					{
						CheckState=CheckState.Checked;
					}
					else
					{
						CheckState=CheckState.Unchecked;
					}
				}
			}
		}

		/// <summary>
		/// Indicates CheckState of CheckBox/RadioButton of the node.
		/// </summary>
		[DefaultValue(CheckState.Unchecked)]
		[Description("Indicates CheckState of CheckBox/RadioButton of the node.")]
		[Category("Behavior")]
		[RefreshProperties(RefreshProperties.Repaint)]
		public CheckState CheckState
		{
			get 
			{
				return this.PCheckState;
			}
			set 
			{
				if(value!=PCheckState)
				{
					if(TreeView!=null)
					{
						// The change applies only when CheckNodeCheckStateChanging returns false;
						// a vetoed change leaves both fields untouched and raises nothing.
						if(!TreeView.CheckNodeCheckStateChanging(this))
						{
							PCheckState=value;
							// Keeps PChecked in step: only Checked maps to true, and Indeterminate
							// counts as unchecked.
							if(PCheckState==CheckState.Unchecked || PCheckState==CheckState.Indeterminate)
							{
								PChecked=false;
							}
							else if(PCheckState==CheckState.Checked)
							{
								PChecked=true;
							}

							// Radio buttons clear their checked radio siblings, and this loop runs
							// whenever a radio node's state changes. The collection is suspended
							// during the loop, so each sibling's own CheckState setter skips this
							// branch instead of looping over the siblings again; checkbox siblings
							// are left alone.
							if(this.PCheckType==NLTreeNodeCheckTypes.RadioButton && this.PCollection!=null)
							{
								if(!this.PCollection.SuspendCheckState)
								{
									this.PCollection.SuspendCheckState=true;
									foreach(NLTreeNode TreeNode in this.PCollection)
									{
										if(TreeNode!=this)
										{
											if(TreeNode.CheckType==NLTreeNodeCheckTypes.RadioButton)
											{
												if(TreeNode.Checked)
												{
													TreeNode.Checked=false;
												}
											}
										}
									}
									this.PCollection.SuspendCheckState=false;
								}
							}
							else if(TreeView.CheckParentChildRelation)
							{
								// When the tree enables CheckParentChildRelation, checkbox nodes
								// push their state down to checkbox descendants and then recompute
								// their ancestors. A suspended collection means this change is
								// itself part of such a propagation, so it does not spread again.
								if(this.PCollection!=null)
								{
									if(!this.PCollection.SuspendCheckState)
									{
										// LockDrawing is held true for the whole propagation and
										// cleared afterwards.
										TreeView.LockDrawing=true;
										this.ChangeNodeChecks(this.Nodes,this.PCheckState);
										// The value for the parent is derived from this node and
										// its siblings by GetParentCheckState.
										CheckState MyCheckState=GetParentCheckState();
										if(this.ParentNode!=null)
										{
											ChangeParentCheckState(this.ParentNode,MyCheckState);
										}
										TreeView.LockDrawing=false;
									}
								}
							}
							// The event and invalidation happen for every applied change,
							// including each nested change made during propagation.
							TreeView.RaiseNodeCheckStateChanged(this);
							TreeView.Invalidate();
						}
					}
					else
					{
						// A detached node just stores the state, with no checks, propagation or
						// events.
						PCheckState=value;
						if(PCheckState==CheckState.Unchecked || PCheckState==CheckState.Indeterminate)
						{
							PChecked=false;
						}
						else if(PCheckState==CheckState.Checked)
						{
							PChecked=true;
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets every checkbox node in the collection, and recursively their subnodes, to the given
		/// state. The collection is suspended first so that each child's CheckState setter skips
		/// its own parent/child propagation, leaving the recursion to do the work. Radio-button
		/// children are skipped together with their subtrees.
		/// </summary>
		private void ChangeNodeChecks(NLTreeNodeCollection MyNodes,CheckState MyCheckState)
		{
			MyNodes.SuspendCheckState=true;
			foreach(NLTreeNode MyNode in MyNodes)
			{
				if(MyNode.CheckType==NLTreeNodeCheckTypes.CheckBox)
				{
					MyNode.CheckState=MyCheckState;
					if(MyNode.Nodes.Count>0)
					{
						ChangeNodeChecks(MyNode.Nodes,MyCheckState);
					}
				}
			}
			MyNodes.SuspendCheckState=false;
		}

		/// <summary>
		/// Starts from this node's state and scans the collection that holds it, itself included;
		/// if any checkbox sibling differs, the result is Indeterminate. Example: siblings Checked,
		/// Checked, Unchecked give Indeterminate, while all Checked give Checked. Radio siblings
		/// are ignored.
		/// </summary>
		private CheckState GetParentCheckState()
		{
			CheckState MyCheckState=PCheckState;
			foreach(NLTreeNode MyNode in PCollection)
			{
				if(MyNode.CheckState!=MyCheckState && MyNode.CheckType==NLTreeNodeCheckTypes.CheckBox)
				{
					MyCheckState=CheckState.Indeterminate;
					break;
				}
			}
			return MyCheckState;
		}

		private void ChangeParentCheckState(NLTreeNode MyNode,CheckState MyCheckState)
		{
			// Climbing stops once an ancestor already has the wanted state or is not a checkbox.
			if(MyNode.CheckState!=MyCheckState && MyNode.CheckType==NLTreeNodeCheckTypes.CheckBox)
			{
				if(MyNode.PCollection!=null)
				{
					// Suspending the ancestor's own collection makes its setter skip propagation,
					// so it neither pushes the state back down to its children nor climbs by
					// itself; the recursion below does the climbing.
					MyNode.PCollection.SuspendCheckState=true;
				}
				MyNode.CheckState=MyCheckState;
				if(MyNode.PCollection!=null)
				{
					MyNode.PCollection.SuspendCheckState=false;
				}
				if(MyNode.ParentNode!=null)
				{
					// The next ancestor gets a state computed from this ancestor and its siblings.
					ChangeParentCheckState(MyNode.ParentNode,MyNode.GetParentCheckState());
				}
			}
		}

		/// <summary>
		/// Indicates whether the SignImage should be shown for this node.
		/// </summary>
		[Category("Behavior")]
		[Description("Indicates whether the SignImage should be shown for this Node.")]
		[DefaultValue(true)]
		public bool ShowSignImage
		{
			get
			{
				return this.PShowSignImage;
			}
			set
			{
				if(value!=PShowSignImage)
				{
					this.PShowSignImage=value;
					this.Update();
				}
			}
		}


		/// <summary>
		/// Indicates whether the PlusMinus should be shown for this node.
		/// </summary>
		[Category("Behavior")]
		[Description("Indicates whether the PlusMinus should be shown for this node.")]
		[DefaultValue(true)]
		public bool ShowPlusMinus
		{
			get
			{
				return this.PShowPlusMinus;
			}
			set
			{
				if(value!=this.PShowPlusMinus)
				{
					this.PShowPlusMinus=value;
					this.Update();
				}
			}
		}

		/// <summary>
		/// Indicates whether Lines should be shown for this node.
		/// </summary>
		[Category("Behavior")]
		[Description("Indicates whether Lines should be shown for this node.")]
		[DefaultValue(true)]
		public bool ShowLines
		{
			get
			{
				return this.PShowLines;
			}
			set
			{
				if(value!=this.PShowLines)
				{
					this.PShowLines=value;
					this.Update();
				}
			}
		}

		/// <summary>
		/// Indicates whether the node is a VirtualNode meaning the PlusMinus 
		/// will be drawn/act as if there are subnodes.
		/// </summary>
		[Category("Behavior")]
		[Description("Indicates whether the node is a VirtualNode meaning the PlusMinus will be drawn/act as if there are subnodes.")]
		[DefaultValue(false)]
		public bool VirtualNode
		{
			get
			{
				return PVirtualNode;
			}
			set
			{
				if(value!=PVirtualNode)
				{
					PVirtualNode=value;
					this.Update();
				}
			}
		}

		/// <summary>
		/// Read-only view of PCollection used throughout the class.
		/// </summary>
		internal NLTreeNodeCollection Collection
		{
			get
			{
				return PCollection;
			}
		}

		/// <summary>
		/// Returns the Next Node(same 
		/// hierarchy level whether with in the root or a subnode).
		/// </summary>
		[Browsable(false)]
		public NLTreeNode NextNode
		{
			get
			{
				// Null for the last node of the collection and for a detached node.
				if(Collection!=null)
				{
					int index=Collection.IndexOf(this);
					if(index!=Collection.Count-1)
					{
						return Collection[index+1];
					}
					else
					{
						return null;
					}
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Returns the Previous Node(same 
		/// hierarchy level whether with in the root or a subnode).
		/// </summary>
		[Browsable(false)]
		public NLTreeNode PrevNode
		{
			get
			{
				if(Collection!=null)
				{
					int index=Collection.IndexOf(this);
					if(index!=0)
					{
						return Collection[index-1];
					}
					else
					{
						return null;
					}
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Returns the First Node(same 
		/// hierarchy level whether with in the root or a subnode).
		/// </summary>
		[Browsable(false)]
		public NLTreeNode FirstNode
		{
			get
			{
				// First node of the collection holding this node, possibly this node itself; null
				// when detached or empty.
				if(this.Collection!=null)
				{
					if(this.Collection.Count>0)
					{
						return this.Collection[0];
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Returns the Last Node(same 
		/// hierarchy level whether with in the root or a subnode).
		/// </summary>
		[Browsable(false)]
		public NLTreeNode LastNode
		{
			get
			{
				if(this.Collection!=null)
				{
					if(this.Collection.Count>0)
					{
						return this.Collection[this.Collection.Count-1];
					}
				}
				return null;
			}
		}

		/// <summary>
		/// Returns the Hierarchy Level of the Node.
		/// </summary>
		[Browsable(false)]
		public int Level
		{
			get
			{
				// Counts levels from 1: a top-level node is 1, its child 2 and a grandchild 3.
				int level=1;
				NLTreeNode MyNode=this;
				do
				{
					if(MyNode.ParentNode!=null)
					{
						level++;
					}
					MyNode=MyNode.ParentNode;
				}while(MyNode!=null);
				return level;
			}
		}

		/// <summary>
		/// Returns the Full path, the levels joined by the Separator of the TreeView.
		/// </summary>
		[Browsable(false)]
		public string FullPath
		{
			get
			{
				// Collects the texts from this node up to the root, then joins them in reverse
				// with the tree view's Separator, or a backslash when detached. Root A, child B
				// and grandchild C give A\B\C.
				string FullPath="";
				NLTreeNode MyNode=this;
				ArrayList MyArrayList=new ArrayList();
				do
				{
					MyArrayList.Add(MyNode.Text);
					MyNode=MyNode.ParentNode;
				}while(MyNode!=null);
				string Separator;
				if(TreeView!=null)
				{
				    Separator=TreeView.Separator;
				}
				else
				{
					Separator=@"\";
				}
				for(int i=MyArrayList.Count-1;i>=0;i--)
				{
					// The separator is skipped before the first item written, which is the root's
					// text at the end of the list.
					FullPath=FullPath+(i<MyArrayList.Count-1?Separator:"")+(string)MyArrayList[i];
				}
				return FullPath;
			}
		}

		/// <summary>
		/// Returns the Index of the node.
		/// </summary>
		[Browsable(false)]
		public int Index
		{
			get
			{
				if(Collection!=null)
				{
				     // Position within the holding collection; -1 when detached.
				     return Collection.IndexOf(this);
				}
				return -1;
			}
		}

		/// <summary>
		///  Indicates a user defined Key for a unique identification of the node.
		/// </summary>
		[Editor(typeof(Draterio.Windows.Forms.v1.Common.ObjectTypeUITypeEditor), typeof(UITypeEditor))]
		[Category("Data")]
		[DefaultValue(null)]
		public object Key
		{
			get
			{
				return this.PKey;
			}
			set
			{
				this.PKey=value;
			}
		}

		internal object ParentKey
		{
			get
			{
				return PParentKey;
			}
			set
			{
				PParentKey=value;
			}
		}

		/// <summary>
		///  Indicates the DataItem associated with the node.
		/// </summary>
		[Category("Data")]
		[Browsable(false)]
		[DefaultValue(null)]
		public object DataItem
		{
			get
			{
				return PDataItem;
			}
		}
		
		/// <summary>
		///  Indicates the ToolTip text.
		/// </summary>
		[Editor(typeof(System.ComponentModel.Design.MultilineStringEditor), typeof(UITypeEditor))]
		[Category("Appearance")]
		[Description("Indicates the ToolTip text.")]
		[DefaultValue("")]
		public string ToolTipText
		{
			get
			{
				return this.PToolTipText;
			}
			set 
			{
				this.PToolTipText=value;
			}
		}

		/// <summary>
		///  Indicates the type of Check to be shown.
		/// </summary>
		[Category("Appearance")]
		[Description("Indicates the type of Check to be shown.")]
		[DefaultValue(NLTreeNodeCheckTypes.CheckBox)]
		public NLTreeNodeCheckTypes CheckType
		{
			get
			{
				return PCheckType;
			}
			// Changing CheckType leaves the current check state of the node and its siblings as
			// they are; only a relayout follows.
			set
			{
				if(value!=PCheckType)
				{
					PCheckType=value;
					this.Update();
				}
			}
		}

		/// <summary>
		/// Read-only access to the layout rectangles described at their fields.
		/// </summary>
		internal Rectangle BoundsNode
		{
			get
			{
				return this.PBoundsNode;
			}
		}
		internal Rectangle BoundsSignImage
		{
			get
			{
				return this.PBoundsSignImage;
			}
		}
		internal Rectangle BoundsPlusMinus
		{
			get
			{
				return this.PBoundsPlusMinus;
			}
		}
		internal Rectangle LabelBounds
		{
			get
			{
				return this.PLabelBounds;
			}
		}
		internal Rectangle CheckBoxBounds
		{
			get
			{
				return this.PCheckBoxBounds;
			}
		}
		internal Rectangle SelectedBounds
		{
			get
			{
				return this.PSelectedBounds;
			}
		}
		internal Rectangle ImageBounds
		{
			get
			{
				return this.PImageBounds;
			}
		}
		/// <summary>
		/// Only the immediate parent is checked, not further ancestors; a top-level or detached
		/// node counts as having an expanded parent.
		/// </summary>
		internal bool IsParentNodeExpanded
		{
			get
			{
				if(this.ParentNode!=null)
				{
					if(this.ParentNode.Expanded)
					{
						return true;
					}
					return false; 
				}
				return true;
			}
		}
		/// <summary>
		/// Compares the full KeyData, so Return or Escape pressed with a modifier held does not end
		/// editing.
		/// </summary>
		private void txtBox_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData==Keys.Return)
			{
				this.EndEdit();
			}
			else if (e.KeyData==Keys.Escape)
			{
				this.TreeView.CancelEdit(false);
			}
		}
		private void PNodeStyle_MemberChanged()
		{
			this.Update();
		}
		private void InitializeComponent()
		{
		}
	}
}
