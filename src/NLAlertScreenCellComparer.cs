using System.Collections.Generic;
using System.Drawing;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    internal class NLAlertScreenCellComparer : IComparer<NLAlertScreenCell>
    {

        #region IComparer<NLAlertScreenCell> Members

        public int Compare(NLAlertScreenCell x, NLAlertScreenCell y)
        {
            NLAlertScreenCell objCell1 = x;
            NLAlertScreenCell objCell2 = y;

            if ((objCell1 != null) && (objCell2 != null))
            {
                if (objCell1.Alerts.Count > objCell2.Alerts.Count)
                {
                    return -1;
                }
                else
                {
                    if (objCell1.Alerts.Count < objCell2.Alerts.Count)
                    {
                        return 1;
                    }
                    else
                    {
                        Point objPoint1 = objCell1.Location;
                        Point objPoint2 = objCell2.Location;

                        if (objPoint1.X > objPoint2.X) return 1;
                        if (objPoint1.X < objPoint2.X) return -1;

                        return objPoint1.Y.CompareTo(objPoint2.Y);
                    }
                }
            }
            return 0;
        }

        #endregion
    }
}
