/*
 * Result codes for saving an image. Zero means success, and each nonzero value names one failure
 * category.
 */
#pragma warning disable 108

namespace SoldeTro {

    [System.Runtime.InteropServices.GuidAttribute("D58C462A-BDD3-4D54-AD92-04E8AF0D927D")]
    public enum TSSaveImageErrorCode {

        TS_SAVEIMAGE_SUCCESS = 0,

        TS_SAVEIMAGE_BITMAPERROR = 1,

        TS_SAVEIMAGE_FILEERROR = 2,

        TS_SAVEIMAGE_SELECTIONERROR = 3,

        TS_SAVEIMAGE_LICENSEERROR = 4,
    }
}
