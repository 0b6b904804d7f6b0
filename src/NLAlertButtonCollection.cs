/*
 * Keeps a typed list of NLAlertButton objects and passes every insert, removal and replacement on
 * as a refresh to an owning IRefreshable. Inserted or replacing buttons get this collection as
 * their Parent, and the collection is itself IRefreshable, so a button's refresh requests travel
 * upward through it.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib {
    using System;
    using System.Collections;
    using System.Drawing;
    using Draterio.Windows.Forms.v1.Common;

    [Serializable()]
    public class NLAlertButtonCollection : CollectionBase, IRefreshable {

        /// <summary>
        /// The owner sets this; while it is null, both DoRefresh overloads do nothing.
        /// </summary>
        internal IRefreshable Parent;

        public void DoRefresh() {
            if(Parent != null){
                Parent.DoRefresh();
            }
        }

        public void DoRefresh(Rectangle RefreshRectangle) {
            if (Parent != null) {
                Parent.DoRefresh(RefreshRectangle);
            }
        }

        public void Add(NLAlertButton NLAlertButton) {

            List.Add(NLAlertButton);

        }

        public void Remove(NLAlertButton NLAlertButton) {

            List.Remove(NLAlertButton);

        }

        public NLAlertButton this[int index] {

            get {

                return ((NLAlertButton)List[index]);

            }

        }

        /// <summary>
        /// A linear search that returns the first button whose Name equals name exactly
        /// (case-sensitive). It returns null when nothing matches or the list is empty.
        /// </summary>
        public NLAlertButton this[string name] {

            get {
                foreach (NLAlertButton MyButton in List) { 
                    if(MyButton.Name== name){
                        return MyButton;
                    }
                }
                  return null;
            }
        }
            public bool Contains(NLAlertButton NLAlertButton) {

                return List.Contains(NLAlertButton);

            }

            /// <summary>
            /// CollectionBase runs this after the item is stored, including on Add. Setting Parent
            /// lets the button's own refreshes reach the owner.
            /// </summary>
            protected override void OnInsertComplete(int index, Object value) {

                ((NLAlertButton)value).Parent = this;
                DoRefresh();
            }

            protected override void OnRemoveComplete(int index, Object value) {
                DoRefresh();
            }

            protected override void OnSetComplete(int index, Object oldValue, Object newValue) {
                ((NLAlertButton)newValue).Parent = this;
                DoRefresh();
            }
    }
}
