/*
 * Lists handle positions as implicit values 0 to 8, ending with TS_ANY_HANDLE. These numbers cross
 * COM, so inserting or reordering members changes them.
 */
using System;
using System.Runtime.InteropServices;

namespace SoldeTro
{
    [Guid("CA596279-311D-4B53-8F3E-93B10E733BD6")]
    public enum TSHandleLocation
    {
        TS_TOP_LEFT_HANDLE,
        TS_TOP_CENTER_HANDLE,
        TS_TOP_RIGHT_HANDLE,
        TS_MID_LEFT_HANDLE,
        TS_MID_RIGHT_HANDLE,
        TS_BOTTOM_LEFT_HANDLE,
        TS_BOTTOM_CENTER_HANDLE,
        TS_BOTTOM_RIGHT_HANDLE,
        TS_ANY_HANDLE
    }
}
