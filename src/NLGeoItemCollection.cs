using System;
using System.Drawing;
using System.Collections;




using Draterio.Windows.Forms.v1.Common;


namespace Draterio.Windows.Forms.v1.NavigationLib {
	/// <summary>
	/// Represents a collection of NLGeoItems.
	/// </summary>
    [Serializable]
    public class NLGeoItemCollection : CollectionBase, IRefreshable {
        /// <summary>
        /// Represents the parent of NLGeoItemCollection.
        /// </summary>
        internal IRefreshable Parent;
        /// <summary>
        /// Performs a redraw on the control.
        /// </summary>
        public void DoRefresh() {
            if (Parent != null)
                Parent.DoRefresh();
        }

        /// <summary>
        /// Performs a redraw on specified rectangle of the control.
        /// </summary>
        /// <param name="RefreshRectangle">The rectangle specifying the area of the control to be redrawn.</param>
        public void DoRefresh(Rectangle RefreshRectangle) {
            if (Parent != null)
                Parent.DoRefresh(RefreshRectangle);
        }

		/// <summary>
		/// Adds the specified NLGeoItem to the NLGeoItemCollection.
		/// </summary>
		/// <param name="nLGeoItem">Specifies the NLGeoItem to add.</param>
		public void Add(NLGeoItem nLGeoItem) {
			List.Add(nLGeoItem);
		}
		/// <summary>
		/// Removes the specified NLGeoItem from the NLGeoItemCollection.
		/// </summary>
		/// <param name="nLGeoItem">Specifies the NLGeoItem to remove from the NLGeoItemCollection.</param>
		public void Remove(NLGeoItem nLGeoItem) {
			List.Remove(nLGeoItem);
		}
		/// <summary>
		/// Retrieves the NLGeoItem at the specified index.
		/// </summary>
		public NLGeoItem this[int index] {
			get { return (NLGeoItem)List[index]; }
		}
		/// <summary>
		/// Indicates whether the NLGeoItemCollection contains the specified NLGeoItem.
		/// </summary>
		/// <param name="nLGeoItem">Specifies the NLGeoItem to locate in the NLGeoItemCollection.</param>
		public bool Contains(NLGeoItem nLGeoItem) {
			return List.Contains(nLGeoItem);
		}



        protected override void OnInsertComplete(Int32 index, Object value) {
            ((NLGeoItem)value).Parent = this;
            DoRefresh();
        }

        protected override void OnRemoveComplete(Int32 index, Object value) {
            DoRefresh();
        }

        protected override void OnSetComplete(Int32 index, Object oldValue, Object newValue) {
            ((NLGeoItem)newValue).Parent = this;
            DoRefresh();
        }

        // Clear removes no item one by one, so without this the cleared shapes stay painted.
        protected override void OnClearComplete() {
            DoRefresh();
        }
	}
}
