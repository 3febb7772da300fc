/*
 * Enumerates horizontal justifications with implicit values LEFT 0, CENTER 1 and RIGHT 2, which
 * are the numbers passed across COM.
 */
using System;
using System.Runtime.InteropServices;

namespace SoldeTro
{
    // Summary:
    //     Contains the valid label alignments.
    [Guid("1B8084A8-F9B3-45B5-82BE-5B2C3C498A10")]
    public enum TSHorizontalJustification
    {
        TS_HORIZONTAL_JUSTIFICATION_LEFT,
        TS_HORIZONTAL_JUSTIFICATION_CENTER,
        TS_HORIZONTAL_JUSTIFICATION_RIGHT
    }
}
