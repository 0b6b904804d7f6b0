/*
 * Adds no members to the base item; the container constructor registers the new separator with
 * that container, as the base item does.
 */
using System.ComponentModel;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    public class NLNavigationListSeparatorItem : NLNavigationListBaseItem
    {

        #region Constructor - Destructor


        public NLNavigationListSeparatorItem()
            : base() { }


        public NLNavigationListSeparatorItem(IContainer container)
        {
            container.Add(this);
        }


        #endregion

    }
}
