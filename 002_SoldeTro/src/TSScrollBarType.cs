/*
 * Scroll bar choice. No member has the value 2, because TS_SCROLLBAR_BOTH is 3.
 */
#pragma warning disable 108

namespace SoldeTro {

    [System.Runtime.InteropServices.GuidAttribute("F36E9BC9-10B1-4B16-8BFE-36A31B032031")]
    public enum TSScrollBarType {

        TS_SCROLLBAR_HORIZONTAL = 0,

        TS_SCROLLBAR_VERTICAL = 1,

        TS_SCROLLBAR_BOTH = 3,
    }
}
