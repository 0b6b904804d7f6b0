/*
 * Provides a design-time dialog that edits copies of a tree view's nodes, so the real nodes stay
 * untouched until the caller takes the result. The constructor reads the real tree view from the
 * type descriptor context. It gives the property grid that view's Site, copies a few display
 * settings, and fills the dialog's own tree with node copies. Selecting a node routes through
 * CheckButtonStates, which keeps the grid and the action buttons in step with the current node.
 * After OK, the caller reads the edited nodes through GetNodes.
 */
#region Using directives

using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel.Design.Serialization;
using Draterio.Windows.Forms.v1.Common;
using Draterio.Windows.Forms.v1.Common.Design;
using System.Drawing.Drawing2D;
using Draterio.Windows.Forms.v1.NavigationLib;

#endregion
namespace Draterio.Windows.Forms.v1.NavigationLib.Design
{
	#region FrmNLTreeNodeCollectionEditor Class
	/// <summary>
	/// This class provides design time support for editing a collection of nodes that belong to a NLTreeView 
	/// </summary>
	internal class FrmNLTreeNodeCollectionEditor : System.Windows.Forms.Form
	{
		#region Variables Decleration
		/// <summary>
		/// Source of the real NLTreeView (through Instance) and of every service this form asks
		/// for, because GetService forwards here.
		/// </summary>
		private ITypeDescriptorContext MyContext;
		private System.ComponentModel.IContainer components;
		private KFormManager KFManager;
		/// <summary>
		/// Holds only the copied nodes; every add, remove and move acts on this tree, and GetNodes
		/// hands back its collection.
		/// </summary>
		private NLTreeView MyNLTreeView;
		protected KSimplePanel PnlMain;
		private Label LblTop;
		protected KPropertyGrid PGrid;
		protected Label LblClasses;
		protected Button BtnMoveLeft;
		protected Label LblProperties;
		protected Button BtnRemoveNode;
		protected Button BtnAddRootNode;
		protected Button BtnAddChildNode;
		protected Button BtnCancel;
		protected Button BtnOk;
		protected Button BtnMoveRight;
		protected Button BtnMovePrevious;
		protected Button BtnMoveNext;
		private KRichToolTip KRToolTip;
		#endregion

		//----------------------------------------------------------------------------------------------------------------
		#region Constructor
		/// <summary>
		/// Constructor method for this class
		/// </summary>
		/// <param name="MyNodes">Collection of nodes to be edited</param>
		/// <param name="context">Conext from where this collection has been generated</param>
		public FrmNLTreeNodeCollectionEditor(NLTreeNodeCollection MyNodes, ITypeDescriptorContext context)
		{
			// The context must be stored and InitializeComponent must run first, because the
			// following lines use PGrid and MyNLTreeView and cast context.Instance to NLTreeView,
			// which throws if the instance is any other type.
			this.MyContext = context;
			this.InitializeComponent();
			
			//we need to update the main Property GRid's Site (Controller of Control Designers) to generate Descriptions..
			this.PGrid.Site = ((NLTreeView)MyContext.Instance).Site;
			
			//update the new tree view with some settings of the old nlTreeView1
			UpdateTreeView((NLTreeView)context.Instance);

			//make a clone of nodes (we don't want to affect the real nodes until the user hits OK at the end)
			this.CloneNodes(MyNodes);

			//select the first node
			if (this.MyNLTreeView.Nodes.Count > 0)
				this.MyNLTreeView.SelectedNode = MyNLTreeView.Nodes[0];
		}
		#endregion

		//----------------------------------------------------------------------------------------------------------------
		#region Methods

		//Clone nodes
		private void CloneNodes(NLTreeNodeCollection MyNodes)
		{
			// Suspends redrawing while the copies are added one by one, so the tree repaints once
			// at EndUpdate.
			this.MyNLTreeView.BeginUpdate();
			foreach (NLTreeNode Node in MyNodes)
			{
				// Adds the result of Copy() rather than the incoming node, so grid edits and moves
				// change only the dialog's tree.
				MyNLTreeView.Nodes.Add(Node.Copy());
			}
			this.MyNLTreeView.EndUpdate();
		}

		//Update the editor's tree view with the behaviour and style of the real tree view
		private void UpdateTreeView(NLTreeView MyRealTreeView)
		{
			//first the general behaviours
			this.MyNLTreeView.ShowChecks = MyRealTreeView.ShowChecks;
			this.MyNLTreeView.ShowLines = MyRealTreeView.ShowLines;
			this.MyNLTreeView.ShowPlusMinus = MyRealTreeView.ShowPlusMinus;
			this.MyNLTreeView.ShowSignImages = MyRealTreeView.ShowSignImages;
			this.MyNLTreeView.ShowToolTips = MyRealTreeView.ShowToolTips;

			//now the general style properties
			this.MyNLTreeView.ImageList = MyRealTreeView.ImageList;
			this.MyNLTreeView.SignImageList = MyRealTreeView.SignImageList;
			// Only these two NodeStyle settings come from the real view; every other node style
			// keeps the values set in InitializeComponent.
			this.MyNLTreeView.NodeStyle.EnableThemes = MyRealTreeView.NodeStyle.EnableThemes;
			this.MyNLTreeView.NodeStyle.ItemVisualStyle = MyRealTreeView.NodeStyle.ItemVisualStyle;
		}

		//Returns the collection of Nodes (It is used by NLTreeNodeCollectionEditor class)
		public NLTreeNodeCollection GetNodes()
		{
			//Before Returning the collection , collapse all nodes
			MyNLTreeView.CollapseAll();
			// Returns the dialog tree's live collection after collapsing every node, so the caller
			// receives the edited copies in a collapsed state.
			return MyNLTreeView.Nodes;
		}

		//Cehck the button states , NODE IS SELECTED IN TREE OR NOT ?
		private void CheckButtonStates(NLTreeNode MyNode)
		{
			//Let's update the Property grid to SelectedNode
			this.PGrid.SelectedObject = MyNode;
			// A null node disables every node-dependent button and clears the grid, leaving only
			// Add Root Node usable. For example, a root node with one sibling above it has Left
			// disabled because it has no parent, while Right and Up are enabled.
			if (MyNode != null)
			{
				this.BtnAddChildNode.Enabled = true;
				this.BtnRemoveNode.Enabled = true;
				if (MyNode.ParentNode != null)
					this.BtnMoveLeft.Enabled = true;
				else
					this.BtnMoveLeft.Enabled = false;

				// Right and Up share one rule: both need a previous sibling.
				if (MyNode.PrevNode != null)
				{
					this.BtnMoveRight.Enabled = true;
					this.BtnMovePrevious.Enabled = true;
				}
				else
				{
					this.BtnMoveRight.Enabled = false;
					this.BtnMovePrevious.Enabled = false;
				}

				if (MyNode.NextNode != null)
					this.BtnMoveNext.Enabled = true;
				else
					this.BtnMoveNext.Enabled = false;
			}
			else
			{
				this.BtnAddChildNode.Enabled = false;
				this.BtnRemoveNode.Enabled = false;
				this.BtnMoveLeft.Enabled = false;
				this.BtnMoveRight.Enabled = false;
				this.BtnMovePrevious.Enabled = false;
				this.BtnMoveNext.Enabled = false;
			}		
		}

		//Returns objet of specified in the service tType
		//We use a context to get this Service provider
		protected override object GetService(Type serviceType)
		{
			// With no context this returns null instead of falling back to the base form's
			// services.
			if (MyContext != null)
			{
				return MyContext.GetService(serviceType);
			}			
			return null;
		}

		#endregion Methods		
		
		//----------------------------------------------------------------------------------------------------------------
		#region Controls Event Handling Methods

		//When a node is selected this method will take the control....
		private void MyNLTreeView_NodeSelectionChanged(object sender, NLTreeViewEventArgs e)
		{
			// e.Node may be null, which disables the node buttons.
			CheckButtonStates(e.Node);
		}

		//Add root node
		private void btnAddRootNode_Click(object sender, System.EventArgs e)
		{
			MyNLTreeView.Nodes.Add(new NLTreeNode());
			// Add appends the new node at the end, so index Count - 1 is the node that was just
			// added.
			MyNLTreeView.SelectedNode = MyNLTreeView.Nodes[MyNLTreeView.Nodes.Count - 1];
			CheckButtonStates(MyNLTreeView.SelectedNode);
			MyNLTreeView.SelectedNode.EnsureVisible();
		}

		//Add child node
		private void btnAddChildNode_Click(object sender, System.EventArgs e)
		{
			// SelectedNode is non-null here only because CheckButtonStates enables this button
			// when a node is selected.
			MyNLTreeView.SelectedNode.Nodes.Add(new NLTreeNode());
			MyNLTreeView.SelectedNode = MyNLTreeView.SelectedNode.Nodes[MyNLTreeView.SelectedNode.Nodes.Count - 1];
			CheckButtonStates(MyNLTreeView.SelectedNode);
			MyNLTreeView.SelectedNode.EnsureVisible();

		}

		//Remove node
		private void btnRemoveNode_Click(object sender, System.EventArgs e)
		{
			if (MessageBox.Show(this,"Are you sure you want to remove this node?","Node removal!",MessageBoxButtons.YesNo,MessageBoxIcon.Question) == DialogResult.Yes)
			{
				// After removal the code treats nothing as selected, so the grid is cleared and
				// the node-dependent buttons are disabled.
				MyNLTreeView.SelectedNode.Remove();
				CheckButtonStates(null);
			}
		}

		//Move node to the left
		private void btnMoveLeft_Click(object sender, System.EventArgs e)
		{
			// The same node stays selected after the move, but its parent and siblings changed, so
			// the button states are recomputed.
			MyNLTreeView.SelectedNode.MoveLeft();
			CheckButtonStates(MyNLTreeView.SelectedNode);
		}

		//Move next node
		private void btnMoveNext_Click(object sender, System.EventArgs e)
		{
			MyNLTreeView.SelectedNode.MoveDown();
			CheckButtonStates(MyNLTreeView.SelectedNode);
		}

		//Move previous node
		private void btnMovePrevious_Click(object sender, System.EventArgs e)
		{
			MyNLTreeView.SelectedNode.MoveUp();
			CheckButtonStates(MyNLTreeView.SelectedNode);
		}

		//Move node to the right
		private void btnMoveRight_Click(object sender, System.EventArgs e)
		{
			MyNLTreeView.SelectedNode.MoveRight();
			CheckButtonStates(MyNLTreeView.SelectedNode);
		}
		#endregion Controls Event Handling Methods

		#region Auto-generate Code
		protected override void Dispose(bool disposing)
		{
			// The components container is released only on an explicit dispose, not from the
			// finalizer path.
			if (disposing && (this.components != null))
			{
				// The grid lets go of the tree's Site first: disposed with it, the designer would remove the tree.
				this.PGrid.Site = null;
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		/// <summary>
		/// Every node action button except Add Root Node starts disabled. OK and Cancel carry
		/// DialogResult values and are the accept and cancel buttons, so Enter or Escape closes the
		/// dialog with that result.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			KRichToolTipItem nrtpMoveRight = new KRichToolTipItem();
			KRichToolTipItem nrtpMoveUp = new KRichToolTipItem();
			KRichToolTipItem nrtpMoveDown = new KRichToolTipItem();
			KRichToolTipItem nrtpAddChildNode = new KRichToolTipItem();
			KRichToolTipItem nrtpMoveLeft = new KRichToolTipItem();
			KRichToolTipItem nrtpRemoveNode = new KRichToolTipItem();
			KRichToolTipItem nrtpAddRootNode = new KRichToolTipItem();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmNLTreeNodeCollectionEditor));
			this.KFManager = new Draterio.Windows.Forms.v1.Common.KFormManager(this.components);
			this.MyNLTreeView = new Draterio.Windows.Forms.v1.NavigationLib.NLTreeView();
			this.PnlMain = new Draterio.Windows.Forms.v1.Common.Design.KSimplePanel();
			this.BtnMoveRight = new System.Windows.Forms.Button();
			this.BtnMovePrevious = new System.Windows.Forms.Button();
			this.BtnMoveNext = new System.Windows.Forms.Button();
			this.LblTop = new System.Windows.Forms.Label();
			this.PGrid = new Draterio.Windows.Forms.v1.Common.Design.KPropertyGrid();
			this.LblClasses = new System.Windows.Forms.Label();
			this.BtnMoveLeft = new System.Windows.Forms.Button();
			this.LblProperties = new System.Windows.Forms.Label();
			this.BtnRemoveNode = new System.Windows.Forms.Button();
			this.BtnAddRootNode = new System.Windows.Forms.Button();
			this.BtnAddChildNode = new System.Windows.Forms.Button();
			this.BtnCancel = new System.Windows.Forms.Button();
			this.BtnOk = new System.Windows.Forms.Button();
			this.KRToolTip = new Draterio.Windows.Forms.v1.Common.KRichToolTip(this.components);
			((System.ComponentModel.ISupportInitialize)(this.KFManager)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.MyNLTreeView)).BeginInit();
			this.PnlMain.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.KRToolTip)).BeginInit();
			this.SuspendLayout();
			// 
			// KFManager
			// 
			this.KFManager.BackgroundImageStyle.Alpha = 100;
			this.KFManager.BackgroundImageStyle.Image = global::Draterio.Windows.Forms.v1.NavigationLib.Properties.Resources.Edit128;
			this.KFManager.BackgroundImageStyle.ImageEffect = Draterio.Windows.Forms.v1.Common.ImageEffect.None;
			this.KFManager.BorderShape.BottomLeft = Draterio.Windows.Forms.v1.Common.BorderShapes.Square;
			this.KFManager.BorderShape.BottomRight = Draterio.Windows.Forms.v1.Common.BorderShapes.Square;
			this.KFManager.MainContainer = this;
			// 
			// MyNLTreeView
			// 
			this.MyNLTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.MyNLTreeView.ContainerStyle.BackgroundStyle.GradientAngle = 45F;
			this.MyNLTreeView.ContainerStyle.BackgroundStyle.PaintType = Draterio.Windows.Forms.v1.Common.PaintTypes.Solid;
			this.MyNLTreeView.ContainerStyle.BackgroundStyle.SolidColor = System.Drawing.SystemColors.Window;
			this.MyNLTreeView.ContainerStyle.BorderStyle.BorderShape.BottomLeft = Draterio.Windows.Forms.v1.Common.BorderShapes.Square;
			this.MyNLTreeView.ContainerStyle.BorderStyle.BorderShape.BottomRight = Draterio.Windows.Forms.v1.Common.BorderShapes.Square;
			this.MyNLTreeView.ContainerStyle.BorderStyle.BorderShape.TopLeft = Draterio.Windows.Forms.v1.Common.BorderShapes.Square;
			this.MyNLTreeView.ContainerStyle.BorderStyle.BorderShape.TopRight = Draterio.Windows.Forms.v1.Common.BorderShapes.Square;
			this.MyNLTreeView.ContainerStyle.VisualStyle = Draterio.Windows.Forms.v1.Common.ControlVisualStyles.Blue;
			this.MyNLTreeView.Expanded = true;
			this.MyNLTreeView.FooterStyle.BackgroundStyle.GradientAngle = 45F;
			this.MyNLTreeView.FooterStyle.FlashStyle.GradientAngle = 0F;
			this.MyNLTreeView.FooterStyle.FlashStyle.PaintType = Draterio.Windows.Forms.v1.Common.PaintTypes.Solid;
			this.MyNLTreeView.FooterStyle.FlashStyle.SolidColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(240)))), ((int)(((byte)(191)))));
			this.MyNLTreeView.FooterStyle.TextStyle.Text = "Footer of nlTreeView1";
			this.MyNLTreeView.FooterStyle.Visible = false;
			this.MyNLTreeView.HeaderStyle.FlashStyle.PaintType = Draterio.Windows.Forms.v1.Common.PaintTypes.Solid;
			this.MyNLTreeView.HeaderStyle.FlashStyle.SolidColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(240)))), ((int)(((byte)(191)))));
			this.MyNLTreeView.HeaderStyle.Height = 24;
			this.MyNLTreeView.HeaderStyle.TextStyle.Text = "nlTreeView1";
			this.MyNLTreeView.HeaderStyle.Visible = false;
			this.MyNLTreeView.Location = new System.Drawing.Point(15, 51);
			this.MyNLTreeView.Name = "MyNLTreeView";
			this.MyNLTreeView.NodeStyle.CheckBoxStyle.BackgroundStyle.GradientAngle = 45F;
			this.MyNLTreeView.NodeStyle.CheckBoxStyle.BackgroundStyle.GradientEndColor = System.Drawing.Color.LightSteelBlue;
			this.MyNLTreeView.NodeStyle.CheckBoxStyle.BackgroundStyle.GradientStartColor = System.Drawing.Color.White;
			this.MyNLTreeView.NodeStyle.CheckBoxStyle.BorderStyle.BorderShape.BottomLeft = Draterio.Windows.Forms.v1.Common.BorderShapes.Square;
			this.MyNLTreeView.NodeStyle.CheckBoxStyle.BorderStyle.BorderShape.BottomRight = Draterio.Windows.Forms.v1.Common.BorderShapes.Square;
			this.MyNLTreeView.NodeStyle.CheckBoxStyle.BorderStyle.BorderShape.TopLeft = Draterio.Windows.Forms.v1.Common.BorderShapes.Square;
			this.MyNLTreeView.NodeStyle.CheckBoxStyle.BorderStyle.BorderShape.TopRight = Draterio.Windows.Forms.v1.Common.BorderShapes.Square;
			this.MyNLTreeView.NodeStyle.CheckBoxStyle.BorderStyle.SolidColor = System.Drawing.Color.SteelBlue;
			this.MyNLTreeView.NodeStyle.CheckBoxStyle.ForeColor = System.Drawing.Color.SteelBlue;
			this.MyNLTreeView.NodeStyle.PlusMinusStyle.BackgroundStyle.GradientAngle = 45F;
			this.MyNLTreeView.NodeStyle.PlusMinusStyle.BackgroundStyle.GradientEndColor = System.Drawing.Color.LightSteelBlue;
			this.MyNLTreeView.NodeStyle.PlusMinusStyle.BackgroundStyle.GradientStartColor = System.Drawing.Color.White;
			this.MyNLTreeView.NodeStyle.PlusMinusStyle.BorderStyle.EdgeRadius = 2;
			this.MyNLTreeView.NodeStyle.PlusMinusStyle.BorderStyle.SolidColor = System.Drawing.Color.SteelBlue;
			this.MyNLTreeView.NodeStyle.PlusMinusStyle.ForeColor = System.Drawing.Color.SteelBlue;
			this.MyNLTreeView.NodeStyle.RadioButtonStyle.BackgroundStyle.GradientAngle = 45F;
			this.MyNLTreeView.NodeStyle.RadioButtonStyle.BackgroundStyle.GradientEndColor = System.Drawing.Color.LightSteelBlue;
			this.MyNLTreeView.NodeStyle.RadioButtonStyle.BackgroundStyle.GradientStartColor = System.Drawing.Color.White;
			this.MyNLTreeView.NodeStyle.RadioButtonStyle.BorderStyle.BorderShape.BottomLeft = Draterio.Windows.Forms.v1.Common.BorderShapes.Rounded;
			this.MyNLTreeView.NodeStyle.RadioButtonStyle.BorderStyle.BorderShape.BottomRight = Draterio.Windows.Forms.v1.Common.BorderShapes.Rounded;
			this.MyNLTreeView.NodeStyle.RadioButtonStyle.BorderStyle.BorderShape.TopLeft = Draterio.Windows.Forms.v1.Common.BorderShapes.Rounded;
			this.MyNLTreeView.NodeStyle.RadioButtonStyle.BorderStyle.BorderShape.TopRight = Draterio.Windows.Forms.v1.Common.BorderShapes.Rounded;
			this.MyNLTreeView.NodeStyle.RadioButtonStyle.BorderStyle.SmoothingMode = Draterio.Windows.Forms.v1.Common.SmoothingModes.HighQuality;
			this.MyNLTreeView.NodeStyle.RadioButtonStyle.BorderStyle.SolidColor = System.Drawing.Color.SteelBlue;
			this.MyNLTreeView.NodeStyle.RadioButtonStyle.ForeColor = System.Drawing.Color.SteelBlue;
			this.MyNLTreeView.NodeStyle.RadioButtonStyle.ForeIndent = new System.Drawing.Point(3, 3);
			this.MyNLTreeView.NodeStyle.SelectionStyle.HotTrackStyle.BorderStyle.EdgeRadius = 4;
			this.MyNLTreeView.NodeStyle.SelectionStyle.SelectedStyle.BorderStyle.EdgeRadius = 4;
			this.MyNLTreeView.Size = new System.Drawing.Size(187, 209);
			this.MyNLTreeView.TabIndex = 0;
			this.MyNLTreeView.NodeSelectionChanged += new Draterio.Windows.Forms.v1.NavigationLib.NLTreeViewEventHandler(this.MyNLTreeView_NodeSelectionChanged);
			// 
			// PnlMain
			// 
			this.PnlMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.PnlMain.BackColor = System.Drawing.Color.Transparent;
			this.PnlMain.Controls.Add(this.BtnMoveRight);
			this.PnlMain.Controls.Add(this.BtnMovePrevious);
			this.PnlMain.Controls.Add(this.BtnMoveNext);
			this.PnlMain.Controls.Add(this.LblTop);
			this.PnlMain.Controls.Add(this.MyNLTreeView);
			this.PnlMain.Controls.Add(this.PGrid);
			this.PnlMain.Controls.Add(this.LblClasses);
			this.PnlMain.Controls.Add(this.BtnMoveLeft);
			this.PnlMain.Controls.Add(this.LblProperties);
			this.PnlMain.Controls.Add(this.BtnRemoveNode);
			this.PnlMain.Controls.Add(this.BtnAddRootNode);
			this.PnlMain.Controls.Add(this.BtnAddChildNode);
			this.PnlMain.Location = new System.Drawing.Point(12, 12);
			this.PnlMain.Name = "PnlMain";
			this.PnlMain.Size = new System.Drawing.Size(446, 305);
			this.PnlMain.TabIndex = 10;
			// 
			// BtnMoveRight
			// 
			this.BtnMoveRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.BtnMoveRight.Enabled = false;
			this.BtnMoveRight.Image = global::Draterio.Windows.Forms.v1.NavigationLib.Properties.Resources.RightArrow;
			this.BtnMoveRight.Location = new System.Drawing.Point(177, 266);
			this.BtnMoveRight.Name = "BtnMoveRight";
			nrtpMoveRight.MiddleText = "Move To Right";
			this.KRToolTip.SetRichToolTip(this.BtnMoveRight, nrtpMoveRight);
			this.BtnMoveRight.Size = new System.Drawing.Size(25, 25);
			this.BtnMoveRight.TabIndex = 21;
			this.BtnMoveRight.UseVisualStyleBackColor = true;
			this.BtnMoveRight.Click += new System.EventHandler(this.btnMoveRight_Click);
			// 
			// BtnMovePrevious
			// 
			this.BtnMovePrevious.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.BtnMovePrevious.Enabled = false;
			this.BtnMovePrevious.Image = global::Draterio.Windows.Forms.v1.NavigationLib.Properties.Resources.TopArrow;
			this.BtnMovePrevious.Location = new System.Drawing.Point(152, 266);
			this.BtnMovePrevious.Name = "BtnMovePrevious";
			nrtpMoveUp.MiddleText = "Move Up";
			this.KRToolTip.SetRichToolTip(this.BtnMovePrevious, nrtpMoveUp);
			this.BtnMovePrevious.Size = new System.Drawing.Size(25, 25);
			this.BtnMovePrevious.TabIndex = 20;
			this.BtnMovePrevious.UseVisualStyleBackColor = true;
			this.BtnMovePrevious.Click += new System.EventHandler(this.btnMovePrevious_Click);
			// 
			// BtnMoveNext
			// 
			this.BtnMoveNext.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.BtnMoveNext.Enabled = false;
			this.BtnMoveNext.Image = global::Draterio.Windows.Forms.v1.NavigationLib.Properties.Resources.BottomArrow;
			this.BtnMoveNext.Location = new System.Drawing.Point(127, 266);
			this.BtnMoveNext.Name = "BtnMoveNext";
			nrtpMoveDown.MiddleText = "Move Down";
			this.KRToolTip.SetRichToolTip(this.BtnMoveNext, nrtpMoveDown);
			this.BtnMoveNext.Size = new System.Drawing.Size(25, 25);
			this.BtnMoveNext.TabIndex = 19;
			this.BtnMoveNext.UseVisualStyleBackColor = true;
			this.BtnMoveNext.Click += new System.EventHandler(this.btnMoveNext_Click);
			// 
			// LblTop
			// 
			this.LblTop.AutoSize = true;
			this.LblTop.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
			this.LblTop.ForeColor = System.Drawing.Color.Navy;
			this.LblTop.Location = new System.Drawing.Point(10, 6);
			this.LblTop.Name = "LblTop";
			this.LblTop.Size = new System.Drawing.Size(116, 13);
			this.LblTop.TabIndex = 17;
			this.LblTop.Text = "NLTreeView Nodes";
			// 
			// PGrid
			// 
			this.PGrid.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
						| System.Windows.Forms.AnchorStyles.Right)));
			this.PGrid.CommandsVisibleIfAvailable = false;
			this.PGrid.Location = new System.Drawing.Point(208, 51);
			this.PGrid.Name = "PGrid";
			this.PGrid.Size = new System.Drawing.Size(228, 240);
			this.PGrid.TabIndex = 5;
			// 
			// LblClasses
			// 
			this.LblClasses.AutoSize = true;
			this.LblClasses.BackColor = System.Drawing.Color.Transparent;
			this.LblClasses.ForeColor = System.Drawing.Color.Navy;
			this.LblClasses.Location = new System.Drawing.Point(12, 35);
			this.LblClasses.Name = "LblClasses";
			this.LblClasses.Size = new System.Drawing.Size(72, 13);
			this.LblClasses.TabIndex = 4;
			this.LblClasses.Text = "NLTreeView :";
			// 
			// BtnMoveLeft
			// 
			this.BtnMoveLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.BtnMoveLeft.Enabled = false;
			this.BtnMoveLeft.Image = global::Draterio.Windows.Forms.v1.NavigationLib.Properties.Resources.LeftArrow;
			this.BtnMoveLeft.Location = new System.Drawing.Point(102, 266);
			this.BtnMoveLeft.Name = "BtnMoveLeft";
			nrtpMoveLeft.MiddleText = "Move To Left";
			this.KRToolTip.SetRichToolTip(this.BtnMoveLeft, nrtpMoveLeft);
			this.BtnMoveLeft.Size = new System.Drawing.Size(25, 25);
			this.BtnMoveLeft.TabIndex = 4;
			this.BtnMoveLeft.UseVisualStyleBackColor = true;
			this.BtnMoveLeft.Click += new System.EventHandler(this.btnMoveLeft_Click);
			// 
			// LblProperties
			// 
			this.LblProperties.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.LblProperties.AutoSize = true;
			this.LblProperties.BackColor = System.Drawing.Color.Transparent;
			this.LblProperties.ForeColor = System.Drawing.Color.Navy;
			this.LblProperties.Location = new System.Drawing.Point(208, 35);
			this.LblProperties.Name = "LblProperties";
			this.LblProperties.Size = new System.Drawing.Size(125, 13);
			this.LblProperties.TabIndex = 8;
			this.LblProperties.Text = "NLTreeNode Properties :";
			// 
			// BtnRemoveNode
			// 
			this.BtnRemoveNode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.BtnRemoveNode.Enabled = false;
			this.BtnRemoveNode.Image = global::Draterio.Windows.Forms.v1.NavigationLib.Properties.Resources.Remove16;
			this.BtnRemoveNode.Location = new System.Drawing.Point(60, 266);
			this.BtnRemoveNode.Name = "BtnRemoveNode";
			nrtpRemoveNode.MiddleText = "Remove Node";
			this.KRToolTip.SetRichToolTip(this.BtnRemoveNode, nrtpRemoveNode);
			this.BtnRemoveNode.Size = new System.Drawing.Size(25, 25);
			this.BtnRemoveNode.TabIndex = 3;
			this.BtnRemoveNode.UseVisualStyleBackColor = true;
			this.BtnRemoveNode.Click += new System.EventHandler(this.btnRemoveNode_Click);
			// 
			// BtnAddRootNode
			// 
			this.BtnAddRootNode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.BtnAddRootNode.Image = global::Draterio.Windows.Forms.v1.NavigationLib.Properties.Resources.Add16;
			this.BtnAddRootNode.Location = new System.Drawing.Point(12, 266);
			this.BtnAddRootNode.Name = "BtnAddRootNode";
			nrtpAddRootNode.MiddleText = "Add Root Node";
			this.KRToolTip.SetRichToolTip(this.BtnAddRootNode, nrtpAddRootNode);
			this.BtnAddRootNode.Size = new System.Drawing.Size(25, 25);
			this.BtnAddRootNode.TabIndex = 1;
			this.BtnAddRootNode.UseVisualStyleBackColor = true;
			this.BtnAddRootNode.Click += new System.EventHandler(this.btnAddRootNode_Click);
			// 
			// BtnAddChildNode
			// 
			this.BtnAddChildNode.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.BtnAddChildNode.Enabled = false;
			this.BtnAddChildNode.Image = global::Draterio.Windows.Forms.v1.NavigationLib.Properties.Resources.AddChild;
			this.BtnAddChildNode.Location = new System.Drawing.Point(36, 266);
			this.BtnAddChildNode.Name = "BtnAddChildNode";
			nrtpAddChildNode.MiddleText = "Add Child Node";
			this.KRToolTip.SetRichToolTip(this.BtnAddChildNode, nrtpAddChildNode);
			this.BtnAddChildNode.Size = new System.Drawing.Size(25, 25);
			this.BtnAddChildNode.TabIndex = 2;
			this.BtnAddChildNode.UseVisualStyleBackColor = true;
			this.BtnAddChildNode.Click += new System.EventHandler(this.btnAddChildNode_Click);
			// 
			// BtnCancel
			// 
			this.BtnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BtnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.BtnCancel.Location = new System.Drawing.Point(383, 323);
			this.BtnCancel.Name = "BtnCancel";
			this.BtnCancel.Size = new System.Drawing.Size(75, 23);
			this.BtnCancel.TabIndex = 19;
			this.BtnCancel.Text = "Cancel";
			this.BtnCancel.UseVisualStyleBackColor = true;
			// 
			// BtnOk
			// 
			this.BtnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BtnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.BtnOk.Location = new System.Drawing.Point(302, 323);
			this.BtnOk.Name = "BtnOk";
			this.BtnOk.Size = new System.Drawing.Size(75, 23);
			this.BtnOk.TabIndex = 18;
			this.BtnOk.Text = "Ok";
			this.BtnOk.UseVisualStyleBackColor = true;
			// 
			// KRToolTip
			// 
			this.KRToolTip.ToolTipStyle.BorderStyle.EdgeRadius = 5;
			this.KRToolTip.ToolTipStyle.FooterImageStyle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.KRToolTip.ToolTipStyle.FooterTextStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.KRToolTip.ToolTipStyle.HeaderImageStyle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.KRToolTip.ToolTipStyle.HeaderTextStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
			this.KRToolTip.ToolTipStyle.MiddleImageStyle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FrmNLTreeNodeCollectionEditor
			// 
			this.AcceptButton = this.BtnOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.BtnCancel;
			this.ClientSize = new System.Drawing.Size(596, 354);
			this.Controls.Add(this.BtnCancel);
			this.Controls.Add(this.PnlMain);
			this.Controls.Add(this.BtnOk);
			this.DoubleBuffered = true;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MinimumSize = new System.Drawing.Size(612, 390);
			this.Name = "FrmNLTreeNodeCollectionEditor";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "NLTreeView Nodes Editor";
			((System.ComponentModel.ISupportInitialize)(this.KFManager)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.MyNLTreeView)).EndInit();
			this.PnlMain.ResumeLayout(false);
			this.PnlMain.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.KRToolTip)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
	#endregion	
}
