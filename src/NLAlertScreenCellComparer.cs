/*
 * Orders screen cells by alert count, most first, then by ascending X and ascending Y. After
 * NLAlert sorts with it, the last cell is one with the fewest alerts: the rightmost of those, and
 * the lowest at that X, which GetAvailableCell takes.
 */
using System.Collections.Generic;
using System.Drawing;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    internal class NLAlertScreenCellComparer : IComparer<NLAlertScreenCell>
    {

        #region IComparer<NLAlertScreenCell> Members

        public int Compare(NLAlertScreenCell x, NLAlertScreenCell y)
        {
            if ((x != null) && (y != null))
            {
                if (x.Alerts.Count > y.Alerts.Count)
                {
                    return -1;
                }
                else
                {
                    if (x.Alerts.Count < y.Alerts.Count)
                    {
                        return 1;
                    }
                    else
                    {
                        Point objPoint1 = x.Location;
                        Point objPoint2 = y.Location;

                        if (objPoint1.X > objPoint2.X) return 1;
                        if (objPoint1.X < objPoint2.X) return -1;

                        return objPoint1.Y.CompareTo(objPoint2.Y);
                    }
                }
            }
            // If either side is null, the two cells compare as equal.
            return 0;
        }

        #endregion
    }
}
