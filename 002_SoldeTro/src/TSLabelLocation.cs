/*
 * Enumerates label location values that are passed across COM.
 */
using System;
using System.Runtime.InteropServices;

namespace SoldeTro
{
    [TypeLibType(16), Guid("816984F1-FD82-4DC2-B06F-E026B73DF1E9")]
    public enum TSLabelLocation
    {
        TS_LABEL_LOCATION_TOP,
        TS_LABEL_LOCATION_CENTER,
        TS_LABEL_LOCATION_BOTTOM,
        TS_LABEL_LOCATION_DONT_CARE,
        TS_LABEL_LOCATION_LEFT,
        TS_LABEL_LOCATION_RIGHT,
        TS_LABEL_LOCATION_INVALID,
        /// <summary>
        /// These three names reuse the values 1, 2 and 3, which CENTER, BOTTOM and DONT_CARE also
        /// hold. A switch therefore cannot list both names of a pair, and ToString on those values
        /// may return either name.
        /// </summary>
        TS_ALREADY_UPTODATE_LAYOUT = 1,
        TS_EDGE_LABEL_EDGE_ORIENTATION = 2,
        TS_EDGE_LABEL_GLOBAL_ORIENTATION = 3
    }
}
