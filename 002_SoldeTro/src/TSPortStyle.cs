/*
 * Names the port sides exchanged over COM; values 1 and 2 have no member here.
 */
namespace SoldeTro {
   [System.Runtime.InteropServices.GuidAttribute("6A2E39B0-6F2F-4125-BB07-2CB933278258")]
   public enum TSPortStyle {
      TS_PORTSTYLE_NONE = 0,
      TS_PORTSTYLE_RIGHT = 3,
      TS_PORTSTYLE_TOP = 4,
      TS_PORTSTYLE_LEFT = 5,
      TS_PORTSTYLE_BOTTOM = 6,
   }
}
