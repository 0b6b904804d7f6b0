/*
 * Holds the child nodes of either a tree node or the inner tree view, and keeps each node's
 * PCollection back-reference and the owning view in step with the list. Add and Insert first
 * resolve the owning InnerTreeView through ParentObject; when one exists, CheckNodeAdding can
 * reject the node, and an accepted node triggers Update and then RaiseNodeAdded. Remove follows
 * the same pattern with CheckNodeRemoving and RaiseNodeRemoved. When there is no owning view, the
 * list is changed directly with no checks, refresh or events. Recursive helpers walk each child's
 * Nodes depth-first to count nodes and gather keys.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    /// <summary>
    /// Makes the designer edit this collection with NLTreeNodeCollectionEditor through the
    /// UITypeEditor mechanism.
    /// </summary>
    [System.ComponentModel.Editor(
      typeof(Draterio.Windows.Forms.v1.NavigationLib.Design.NLTreeNodeCollectionEditor),
      typeof(System.Drawing.Design.UITypeEditor))]
    public class NLTreeNodeCollection : CollectionBase, ICloneable
    {
        #region CLONE
        /// <summary>
        /// Creates a shallow copy of this NLTreeNodeCollection
        /// </summary>
        /// <returns>A shallow copy of this NLTreeNodeCollection</returns>
        public object Clone()
        {
            // The copy shares the parent and the same node instances, and InnerList.AddRange runs
            // no hooks, so each node's PCollection still points at this collection, not at the
            // copy.
            NLTreeNodeCollection tNewNLTreeNodeCollection = new NLTreeNodeCollection();
            tNewNLTreeNodeCollection.PParentObject = PParentObject;
            tNewNLTreeNodeCollection.InnerList.AddRange(InnerList);

            return tNewNLTreeNodeCollection;
        }
        #endregion CLONE

        #region ADD
        public int Add(NLTreeNode Node)
        {
            if (Node == null)
                return -1;

            int tIndex = -1;
            // PCollection is set before the view check runs and is reset to null if the node is
            // rejected, so a rejected node is left unlinked.
            Node.PCollection = this;
            
            InnerTreeView InnerTree = GetTreeView();
            if (InnerTree != null)
            {
                // A true result from CheckNodeAdding blocks the add: the list is not touched and
                // no event is raised.
                if (!InnerTree.CheckNodeAdding(Node))
                {
                    // Writing through InnerList skips CollectionBase's OnInsertComplete, so Update
                    // has to be called explicitly here.
                    tIndex = InnerList.Add(Node);
                    Update();
                    InnerTree.RaiseNodeAdded(Node);
                }
                else
                    Node.PCollection = null;
            }
            else
                tIndex = InnerList.Add(Node);
            // Stays -1 when the view rejected the node; a null node returns -1 earlier.
            return tIndex;
        }

        public NLTreeNode Add(string text)
        {
            int i = Add(new NLTreeNode(text));
            // A rejected node gives -1, so null is returned instead of indexing with a negative
            // value.
            return i < 0 ? null : this[i];
        }

        public void AddRange(NLTreeNode[] Nodes)
        {
            // Null elements are skipped by Add, and a rejected node does not stop the remaining
            // ones from being added.
            foreach (NLTreeNode node in Nodes)
                this.Add(node);
        }

        public void AddRange(string[] Nodes)
        {
            foreach (string node in Nodes)
                this.Add(node);
        }
        #endregion ADD

        #region CLEAR
        /// <summary>
        /// Clears the InnerList
        /// </summary>
        public void Clear()
        {
            // InnerList.Clear runs no per-item hooks, so each node's back-reference is reset by
            // hand first; the view is not consulted and no removal events are raised.
            foreach (NLTreeNode Node in InnerList)
                Node.PCollection = null;
            InnerList.Clear();
            Update();
        }
        #endregion

        #region CONTAINS
        /// <summary>
        /// Returns true if item occurs in the list; false if not.
        /// </summary>
        public bool Contains(NLTreeNode Node)
        {
            return InnerList.Contains(Node);
        }
        #endregion CONTAINS

        #region GETENUMERATOR
        /// <summary>
        /// Returns an enumerator that can iterate through the NLTreeNodeCollection
        /// </summary>
        public new IEnumerator GetEnumerator()
        {
            // Enumerates InnerList directly, so changing the collection during a foreach throws
            // InvalidOperationException.
            return InnerList.GetEnumerator();
        }
        #endregion GETENUMERATOR

        #region INDEXOF
        /// <summary>
        /// Returns the index where Node occurs in the list.
        /// </summary>
        public int IndexOf(NLTreeNode Node)
        {
            return InnerList.IndexOf(Node);
        }
        #endregion INDEXOF

        #region INSERT
        /// <summary>
        /// Inserts new Node at index.
        /// </summary>
        public void Insert(int index, NLTreeNode Node)
        {
            if (Node == null)
                return;

            // Same ordering as Add: linked first, unlinked again if the view rejects the node.
            Node.PCollection = this; 
            
            InnerTreeView InnerTree = GetTreeView();
            if (InnerTree != null)
            {
                if (!InnerTree.CheckNodeAdding(Node))
                {
                    // An index outside 0..Count makes ArrayList.Insert throw
                    // ArgumentOutOfRangeException.
                    InnerList.Insert(index, Node);
                    Update();
                    InnerTree.RaiseNodeAdded(Node);
                }
                else
                    Node.PCollection = null;
            }
            else
                InnerList.Insert(index, Node);
        }
        #endregion INSERT

        #region REMOVE
        /// <summary>
        /// Removes Item.
        /// </summary>
        public void Remove(NLTreeNode Node)
        {
            // Unlike Add and Insert, which ignore null, a null node throws NullReferenceException
            // here.
            if (Node != null)
            {
                InnerTreeView InnerTree = GetTreeView();
                if (InnerTree != null)
                {
                    // A true result from CheckNodeRemoving leaves the node in the list and still
                    // linked to this collection.
                    if (!InnerTree.CheckNodeRemoving(Node))
                    {
                        InnerList.Remove(Node);
                        Node.PCollection = null;
                        Update();
                        InnerTree.RaiseNodeRemoved(Node);
                    }
                }
                else
                {
                    // A node that is not in the list is ignored by ArrayList.Remove, but its
                    // PCollection is still cleared.
                    InnerList.Remove(Node);
                    Node.PCollection = null;
                }
            }
            else
                throw new NullReferenceException();
        }
        /// <summary>
        /// Removes item at specified index.
        /// </summary>
        public void RemoveAt(int index)
        {
            // An invalid index throws ArgumentOutOfRangeException from the indexer before the
            // node's own Remove is reached.
            this[index].Remove ();
            Update();
        }
        #endregion REMOVE

        #region INDEXER
        /// <summary>
        /// Returns the NLTreeNode at index.
        /// </summary>
        public NLTreeNode this[int index]
        {
            get
            {
                // The index is checked before the cast, so an invalid index fails with
                // ArgumentOutOfRangeException, not an ArrayList error.
                if (index < 0 || index >= InnerList.Count)
                    throw new ArgumentOutOfRangeException();
                return (NLTreeNode)InnerList[index];
            }
        }
        #endregion INDEXER

        #region ONINSERTCOMPLETE,ONREMOVECOMPLETE,ONSETCOMPLETE
        /// <summary>
        /// For a node parent attached to a tree, the node bounds are recalculated; for a view
        /// parent, the view is refreshed; a null or detached parent gets nothing.
        /// </summary>
        protected virtual void Update()
        {
            if (ParentObject != null && ParentObject is NLTreeNode)
            {
                if ((ParentObject as NLTreeNode).TreeView != null)
                {
                    (ParentObject as NLTreeNode).TreeView.ReCalculateNodeBounds();
                }
            }
            else if (ParentObject != null && ParentObject is InnerTreeView)
            {
                (ParentObject as InnerTreeView).DoRefresh();
            }
        }

        /// <summary>
        /// Returns null when the parent is null, is a node not attached to a tree, or is neither a
        /// node nor a view; callers then skip all checks and events.
        /// </summary>
        private InnerTreeView GetTreeView()
        {
            if (ParentObject != null && ParentObject is NLTreeNode)
            {
                if ((ParentObject as NLTreeNode).TreeView != null)
                {
                    return (ParentObject as NLTreeNode).TreeView;
                }
            }
            else if (ParentObject != null && ParentObject is InnerTreeView)
            {
                return (ParentObject as InnerTreeView);
            }
            return null;
        }

        /// <summary>
        /// These hooks fire only for changes made through CollectionBase's List or the IList
        /// interface, not for the InnerList calls above; they relink the node and refresh.
        /// </summary>
        protected override void OnInsertComplete(int index, Object value)
        {
            ((NLTreeNode)value).PCollection = this;
            base.OnInsertComplete(index, value);
            Update();
        }

        /// <summary>
        /// Clears the removed node's back-reference and then refreshes through Update.
        /// </summary>
        protected override void OnRemoveComplete(int index, Object value)
        {
            ((NLTreeNode)value).PCollection = null;
            base.OnRemoveComplete(index, value);
            Update();
        }

        /// <summary>
        /// Links the new node; the replaced oldValue keeps its PCollection unchanged.
        /// </summary>
        protected override void OnSetComplete(int index, Object oldValue, Object newValue)
        {
            ((NLTreeNode)newValue).PCollection = this;
            base.OnSetComplete(index, oldValue, newValue);
            Update();
        }
        #endregion ONINSERT,ONREMOVE,ONSET

        #region PARENTOBJECT
        //The ParentObject can be either a NLTreeNode or an InnerTreeView
        internal object ParentObject
        {
            get
            {
                return PParentObject;
            }
        }
        #endregion PARENTOBJECT

        #region RECURSIVECOUNT
        /// <summary>
        /// Returns the number of items that are in this collection and its children.
        /// </summary>
        public int RecursiveCount
        {
            get
            {
                return GetRecursiveCount(this);
            }
        }

        /// <summary>
        /// Adds each level's Count and then recurses into children; for example, two top nodes
        /// where the first has three leaf children give 2 + 3 = 5.
        /// </summary>
        private int GetRecursiveCount(NLTreeNodeCollection MyNodes)
        {
            int tNumberOfNodes = MyNodes.Count;

            foreach (NLTreeNode tCurrentNode in MyNodes)
            {
                if (tCurrentNode.Nodes.Count > 0)
                {
                    tNumberOfNodes += GetRecursiveCount(tCurrentNode.Nodes);
                }
            }

            return tNumberOfNodes;
        }
        #endregion RECURSIVECOUNT

        #region RECURSIVEKEYS
        /// <summary>
        /// Returns an array containing all keys that are in this collection and its children.
        /// </summary>
        public object[] RecursiveKeys
        {
            get
            {
                return GetRecursiveKeys(this).ToArray() ;
            }
        }

        /// <summary>
        /// Collects keys in pre-order, each parent before its children; for example, A with
        /// children B and C, followed by D, yields A, B, C, D.
        /// </summary>
        private List<object> GetRecursiveKeys(NLTreeNodeCollection MyNodes)
        {
            List<object> tKeys = new List<object >();

            foreach (NLTreeNode tCurrentNode in MyNodes)
            {
                // Keys are added as they are, so null or duplicate keys appear in the result as
                // many times as they occur.
                tKeys.Add(tCurrentNode.Key);
                if (tCurrentNode.Nodes.Count > 0)
                {
                    tKeys.AddRange(GetRecursiveKeys (tCurrentNode.Nodes));
                }
            }

            return tKeys;
        }
        #endregion RECURSIVEKEYS

        #region MISC
        /// <summary>
        /// This is the object to which this collection belongs.<br />It can either be a NLTreeNode or an InnerTreeView.
        /// </summary>
        internal object PParentObject;

        internal bool SuspendCheckState;
        #endregion MISC

    }
}
