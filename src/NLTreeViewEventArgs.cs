/*
 * Holds event data for tree-view node events. The base class carries only the node, the drag
 * variant adds drop location, effect, data object and key state, and the cancelable variant adds a
 * Cancel flag. The fields are protected, so derived constructors assign them directly instead of
 * chaining to a base constructor.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib {
    using System.Windows.Forms;

    public class NLTreeViewEventArgs : System.EventArgs {
        protected NLTreeNode PNode;

        /// <summary>
        /// Leaves Node null.
        /// </summary>
        public NLTreeViewEventArgs() {
        }

        public NLTreeViewEventArgs(NLTreeNode node) {
            PNode = node;
        }

        public NLTreeNode Node {
            get {
                return PNode;
            }
        }
    }

    public class NLTreeViewDragEventArgs : NLTreeViewEventArgs {
        protected NodeDragDropLocations PDragDropLocation;
        protected DragDropEffects PEffect;
        protected IDataObject PData;
        protected int PKeyState;

        public NLTreeViewDragEventArgs() {
        }

        public NLTreeViewDragEventArgs(NLTreeNode node, NodeDragDropLocations dragDropLocation, DragDropEffects allowedEffect, IDataObject data, int keyState) {
            PNode = node;
            PDragDropLocation = dragDropLocation;
            PEffect = allowedEffect;
            PData = data;
            PKeyState = keyState;
        }

        public NodeDragDropLocations DragDropLocation {
            get {
                return PDragDropLocation;
            }
        }

        /// <summary>
        /// Starts as the allowed effect passed to the constructor; the setter lets a handler
        /// replace it.
        /// </summary>
        public DragDropEffects Effect {
            get {
                return PEffect;
            }
            set {
                PEffect = value;
            }
        }

        public IDataObject Data {
            get {
                return PData;
            }
        }

        /// <summary>
        /// Returns the keyState value passed to the constructor, unchanged.
        /// </summary>
        public int KeyState {
            get {
                return PKeyState;
            }
        }
    }

    public class NLTreeViewCancelDragEventArgs : NLTreeViewDragEventArgs {
        protected bool PCancel;

        public NLTreeViewCancelDragEventArgs(NLTreeNode node, NodeDragDropLocations dragDropLocation, DragDropEffects allowedEffect, IDataObject data, int keyState, bool cancel) {
            PNode = node;
            PDragDropLocation = dragDropLocation;
            PEffect = allowedEffect;
            PData = data;
            PKeyState = keyState;
            PCancel = cancel;
        }

        /// <summary>
        /// Starts from the constructor's cancel argument and is writable, so a handler can set it.
        /// </summary>
        public bool Cancel {
            get {
                return PCancel;
            }
            set {
                PCancel = value;
            }
        }
    }

}
