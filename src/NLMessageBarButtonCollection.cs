/*
 * Typed list of message-bar buttons that makes itself the Parent of each button it inserts or
 * stores by replacement. Every insert, remove, clear or replace is passed on as a refresh request
 * to its own Parent, and refresh calls do nothing while that Parent is null.
 */
using System;
using System.Collections.Generic;
using Draterio.Windows.Forms.v1.Common;
using System.Drawing.Design;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    /// <summary>
    /// NLMessageBarButtonCollection
    /// </summary>
    [Serializable()]
    public class NLMessageBarButtonCollection : System.Collections.CollectionBase, IRefreshable
    {
        internal IRefreshable Parent;

        #region IRefreshable Member

        public void DoRefresh()
        {
            if (Parent != null)
                Parent.DoRefresh();
        }

        public void DoRefresh(Rectangle RefreshRectangle)
        {
            if (Parent != null)
                Parent.DoRefresh(RefreshRectangle);
        }

        #endregion

        public void Add(NLMessageBarButton NLMessageBarButton)
        {
            this.List.Add(NLMessageBarButton);
        }

        public void Remove(NLMessageBarButton NLMessageBarButton)
        {
            this.List.Remove(NLMessageBarButton);
        }

        public NLMessageBarButton this[int index]
        {
            get
            {
                return (NLMessageBarButton)List[index];
            }
        }

        /// <summary>
        /// Linear scan in list order with a case-sensitive comparison; the first button with a
        /// matching Name wins, and null means there was no match.
        /// </summary>
        public NLMessageBarButton this[string name]
        {
            get
            {
                foreach (NLMessageBarButton MyButton in this.List)
                {
                    if (MyButton.Name == name)
                        return MyButton;
                }
                return null;
            }
        }

        public bool Contains(NLMessageBarButton NLMessageBarButton)
        {
            return this.List.Contains(NLMessageBarButton);
        }

        /// <summary>
        /// The cast expects every stored value to be an NLMessageBarButton.
        /// </summary>
        protected override void OnInsertComplete(int index, object value)
        {
            ((NLMessageBarButton)value).Parent = this;
            DoRefresh();
        }

        /// <summary>
        /// A removed button keeps its Parent reference; only a refresh is requested.
        /// </summary>
        protected override void OnRemoveComplete(int index, object value)
        {
            this.DoRefresh();
        }

        protected override void OnClearComplete()
        {
            this.DoRefresh();
        }

        /// <summary>
        /// Reached through the IList indexer of CollectionBase, since the typed indexer here has no
        /// setter; only the incoming button gets its Parent set.
        /// </summary>
        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            ((NLMessageBarButton)newValue).Parent = this;
            this.DoRefresh();
        }
    }
}
