/*
 * Enumerates label regions with implicit values 0 to 6. CENTER is 5 and comes after DONT_CARE, so
 * reordering the members would change the numbers sent over COM.
 */
using System;
using System.Runtime.InteropServices;

namespace SoldeTro
{
    [Guid("1D565F30-C811-432D-AE43-4D1BB404305C")]
    public enum TSLabelRegion
    {
        TS_LABEL_REGION_ABOVE,
        TS_LABEL_REGION_BELOW,
        TS_LABEL_REGION_LEFT,
        TS_LABEL_REGION_RIGHT,
        TS_LABEL_REGION_DONT_CARE,
        TS_LABEL_REGION_CENTER,
        TS_LABEL_REGION_INVALID
    }
}
