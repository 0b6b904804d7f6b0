/*
 * Event data for node mouse events: the inherited node field plus the WinForms mouse arguments,
 * both set by the constructor.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib
{
    using System.Windows.Forms;

    public class NLTreeViewMouseEventArgs : NLTreeViewEventArgs
    {
        protected MouseEventArgs PMouseArgs;

        public NLTreeViewMouseEventArgs(NLTreeNode node, MouseEventArgs mouseArgs)
        {
            PNode = node;
            PMouseArgs = mouseArgs;
        }

        /// <summary>
        /// Can be replaced after construction.
        /// </summary>
        public MouseEventArgs MouseArgs
        {
            set
            {
                PMouseArgs = value;
            }
            get
            {
                return PMouseArgs;
            }
        }
    }
}
