/*
 * Sorts auto-start power entries in descending start order for non-generic sorting calls.
 */
using System;
using System.Collections.Generic;

namespace VpxClient.HostConfig
{
    public class AutoPowerInfoComparer : System.Collections.IComparer
    {
         public int Compare(Object x, Object y)
        {
            Vmomi.Host.AutoStartManager.AutoPowerInfo AutoPowerX = x as Vmomi.Host.AutoStartManager.AutoPowerInfo;
            Vmomi.Host.AutoStartManager.AutoPowerInfo AutoPowerY = y as Vmomi.Host.AutoStartManager.AutoPowerInfo;
            // A null argument, or one that is not an AutoPowerInfo, makes the pair compare as
            // equal.
            if ((AutoPowerX != null)&&(AutoPowerY != null))
            {
                // Subtracting X from Y reverses the order: X=1 and Y=3 return 2, so X sorts after
                // Y.
                return (int)(AutoPowerY.StartOrder - AutoPowerX.StartOrder);
            }
            return 0;
        }
    }
}
