using System.Collections.Generic;
using System.Drawing;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    /// <summary>
    /// Represents a cell of the screen that is used by NLAlert component.
    /// </summary>
    internal class NLAlertScreenCell
    {
        #region "Constructors"

        /// <summary>
        /// Constructor of class NLAlertScreenCell
        /// </summary>
        public NLAlertScreenCell()
        {
            PLocation = Point.Empty;
            PAlerts = new List<NLAlertItem>();
        }
        /// <summary>
        /// Constructor of class NLAlertScreenCell
        /// </summary>
        /// <param name="location"></param>
        public NLAlertScreenCell(Point location)
        {
            PLocation = location;
            PAlerts = new List<NLAlertItem>();
        }

        #endregion

        #region "Fields"

        protected Point PLocation;

        /// <summary>
        /// Indicates the top-left location of the cell.
        /// </summary>
        public Point Location
        {
            get
            {
                return PLocation;
            }
            set
            {
                PLocation = value;
            }
        }
        protected List<NLAlertItem> PAlerts;

        /// <summary>
        /// Indicates the NLAlertItems that are located in this cell
        /// </summary>
        public List<NLAlertItem> Alerts
        {
            get
            {
                return PAlerts;
            }
        }

        #endregion
    }
}
