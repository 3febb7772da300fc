/*
 * Enumerates label orientations with implicit values INSIDE 0, OUTSIDE 1 and INVALID 2.
 */
using System;
using System.Runtime.InteropServices;

namespace SoldeTro
{
    [Guid("BE1FDF64-897B-4492-A8D2-4993FC256891")]
    public enum TSLabelOrientation
    {
        TS_LABEL_ORIENTATION_INSIDE,
        TS_LABEL_ORIENTATION_OUTSIDE,
        TS_LABEL_ORIENTATION_INVALID
    }
}
