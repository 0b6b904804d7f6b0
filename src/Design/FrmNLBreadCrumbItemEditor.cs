using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.NavigationLib.Design
{
    internal partial class FrmNLBreadCrumbItemEditor : Form
    {
        #region " Declarations "

        private System.ComponentModel.ITypeDescriptorContext MyContext;

        #endregion

        #region " Constructors "

        public FrmNLBreadCrumbItemEditor(NLBreadCrumbItem MyRootItem, System.ComponentModel.ITypeDescriptorContext context)
        {
            this.MyContext = context;
            InitializeComponent();

            this.PGrid.Site = ((NLBreadCrumb)MyContext.Instance).Site;

            MyNLTreeView.BeginUpdate();

            NLBreadCrumbItem miItem = new NLBreadCrumbItem(MyRootItem.Text);
            miItem.Image.Image = MyRootItem.Image.Image;
            miItem.Image.ImageIndex = MyRootItem.Image.ImageIndex;
            miItem.Image.ImageKey = MyRootItem.Image.ImageKey;
            miItem.Image.ImageList = MyRootItem.Image.ImageList;
            miItem.Tag = MyRootItem.Tag;
            NLTreeNode miTreeNode = new NLTreeNode();
            miTreeNode.Tag = miItem;
            miTreeNode.Text = miItem.Text;
            miTreeNode.Image = miItem.Image.GetImage();
            MyNLTreeView.Nodes.Add(miTreeNode);

            CloneItems(MyRootItem.Items, miTreeNode);

            if (MyNLTreeView.Nodes.Count > 0)
            {
                MyNLTreeView.SelectedNode = MyNLTreeView.Nodes[0];
            }

            MyNLTreeView.EndUpdate();
        }

        #endregion

        #region " Public Methods "

        public NLBreadCrumbItem RootItem
        {
            get
            {
                return (NLBreadCrumbItem)MyNLTreeView.Nodes[0].Tag;
            }
        }

        public NLBreadCrumbItem[] GetItems()
        {
            List<NLBreadCrumbItem> miItems = new List<NLBreadCrumbItem>();
            NLBreadCrumbItem miNLBreadCrumbItem;
            foreach (NLTreeNode miNode in MyNLTreeView.Nodes[0].Nodes)
            {
                miNLBreadCrumbItem = (NLBreadCrumbItem)miNode.Tag;
                miNLBreadCrumbItem.Items.Clear();
                miItems.Add(miNLBreadCrumbItem);
                if (miNode.Nodes.Count > 0)
                {
                    GetSubItems(miNLBreadCrumbItem, miNode);
                }
            }
            return miItems.ToArray();
        }

        #endregion

        #region " Private Methods "

        private void CloneItems(NLBreadCrumbItemCollection MyItems, NLTreeNode MyParentNode)
        {
            NLTreeNode miTreeNode;
            foreach (NLBreadCrumbItem miItem in MyItems)
            {
                miTreeNode = new NLTreeNode(miItem.Text, miItem.Image.GetImage());
                // A copy, so that the property grid edits reach the bar only on OK.
                NLBreadCrumbItem miCopy = new NLBreadCrumbItem(miItem.Text);
                miCopy.Image.Image = miItem.Image.Image;
                miCopy.Image.ImageIndex = miItem.Image.ImageIndex;
                miCopy.Image.ImageKey = miItem.Image.ImageKey;
                miCopy.Image.ImageList = miItem.Image.ImageList;
                miCopy.Tag = miItem.Tag;
                miTreeNode.Tag = miCopy;
                MyParentNode.Nodes.Add(miTreeNode);
                if (miItem.Items.Count > 0)
                {
                    CloneItems(miItem.Items, miTreeNode);
                }
            }
        }

        private void GetSubItems(NLBreadCrumbItem MyParentItem, NLTreeNode MyParentNode)
        {
            NLBreadCrumbItem miNLBreadCrumbItem;
            foreach (NLTreeNode miNode in MyParentNode.Nodes)
            {
                miNLBreadCrumbItem = (NLBreadCrumbItem)miNode.Tag;
                miNLBreadCrumbItem.Items.Clear();
                MyParentItem.Items.Add(miNLBreadCrumbItem);
                if (MyParentNode.Nodes.Count > 0)
                {
                    GetSubItems(miNLBreadCrumbItem, miNode);
                }
            }
        }

        private void CheckButtonStates(NLTreeNode MyNode)
        {
            if (MyNode == null)
            {
                PGrid.SelectedObject = null;
            }
            else
            {
                PGrid.SelectedObject = MyNode.Tag;
            }

            if (MyNode != null)
            {
                if (MyNLTreeView.Nodes.Contains(MyNode))
                {
                    BtnRemoveItem.Enabled = false;
                }
                else
                {
                    BtnRemoveItem.Enabled = true;
                }

                BtnAddChildItem.Enabled = true;

                if (MyNode.ParentNode != null)
                {
                    if (!MyNLTreeView.Nodes.Contains(MyNode.ParentNode))
                    {
                        BtnMoveLeft.Enabled = true;
                    }
                    else
                    {
                        BtnMoveLeft.Enabled = false;
                    }
                }
                else
                {
                    BtnMoveLeft.Enabled = false;
                }

                if (MyNode.PrevNode != null)
                {
                    BtnMoveRight.Enabled = true;
                    BtnMovePrevious.Enabled = true;
                }
                else
                {
                    BtnMoveRight.Enabled = false;
                    BtnMovePrevious.Enabled = false;
                }

                if (MyNode.NextNode != null)
                {
                    BtnMoveNext.Enabled = true;
                }
                else
                {
                    BtnMoveNext.Enabled = false;
                }
            }
            else
            {
                BtnAddChildItem.Enabled = false;
                BtnRemoveItem.Enabled = false;
                BtnMoveLeft.Enabled = false;
                BtnMoveRight.Enabled = false;
                BtnMovePrevious.Enabled = false;
                BtnMoveNext.Enabled = false;
            }
        }

        private void PGrid_PropertyValueChanged(object s, PropertyValueChangedEventArgs e)
        {
            if (MyNLTreeView.SelectedNode != null)
            {
                NLBreadCrumbItem miNLBreadCrumbItem = (NLBreadCrumbItem)MyNLTreeView.SelectedNode.Tag;
                MyNLTreeView.BeginUpdate();
                MyNLTreeView.SelectedNode.Text = miNLBreadCrumbItem.Text;
                MyNLTreeView.SelectedNode.Image = miNLBreadCrumbItem.Image.GetImage();
                MyNLTreeView.EndUpdate();
            }
        }

        protected override object GetService(Type serviceType)
        {
            if (MyContext != null)
                return MyContext.GetService(serviceType);
            return null;
        }

        #endregion

        #region " Events "

        private void MyNLTreeView_NodeSelectionChanged(object sender, NLTreeViewEventArgs e)
        {
            CheckButtonStates(e.Node);
        }

        private void BtnAddChildItem_Click(object sender, EventArgs e)
        {
            NLTreeNode miTreeNode = new NLTreeNode();
            miTreeNode.Tag = new NLBreadCrumbItem("Item");
            miTreeNode.Text = "Item";
            MyNLTreeView.SelectedNode.Nodes.Add(miTreeNode);
            MyNLTreeView.SelectedNode = MyNLTreeView.SelectedNode.Nodes[MyNLTreeView.SelectedNode.Nodes.Count - 1];
            CheckButtonStates(MyNLTreeView.SelectedNode);
            MyNLTreeView.SelectedNode.EnsureVisible();
        }

        private void BtnRemoveItem_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, "Are you sure you want to remove this item?", "Item removal!", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                MyNLTreeView.SelectedNode.Remove();
                CheckButtonStates(null);
            }
        }

        private void BtnMoveLeft_Click(object sender, EventArgs e)
        {
            MyNLTreeView.SelectedNode.MoveLeft();
            CheckButtonStates(MyNLTreeView.SelectedNode);
        }

        private void BtnMoveNext_Click(object sender, EventArgs e)
        {
            MyNLTreeView.SelectedNode.MoveDown();
            CheckButtonStates(MyNLTreeView.SelectedNode);
        }

        private void BtnMovePrevious_Click(object sender, EventArgs e)
        {
            MyNLTreeView.SelectedNode.MoveUp();
            CheckButtonStates(MyNLTreeView.SelectedNode);
        }

        private void BtnMoveRight_Click(object sender, EventArgs e)
        {
            MyNLTreeView.SelectedNode.MoveRight();
            CheckButtonStates(MyNLTreeView.SelectedNode);
        }

        #endregion
    }
}
