/*
 * Holds event data for a cancellable tree view event: the constructor stores the node in the
 * inherited PNode field and seeds a Cancel flag that handlers may change.
 */
using System.Windows.Forms;
namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// Represents event data for the NLTreeViewCancelEvent.
	/// </summary>
	public class NLTreeViewCancelEventArgs : NLTreeViewEventArgs 
	{
        protected bool PCancel;
        public NLTreeViewCancelEventArgs(NLTreeNode node,bool cancel):base()
        {
            PNode = node;
            PCancel=cancel;
        }
        public bool Cancel
        {
            get
            {
                return(PCancel);
            }
            set
            {
                PCancel=value;
            }
        }
	}
}
