/*
 * Lists six caption positions for printing: 0 to 2 run left, center and right along the top, and 3
 * to 5 do the same along the bottom.
 */
namespace SoldeTro {
   [System.Runtime.InteropServices.GuidAttribute("E1721FA1-881B-4EB5-A797-3F702A739BCF")]
   public enum TSPrintCaptionPosition {
      TS_CAPTION_POSITION_TOPLEFT = 0,
      TS_CAPTION_POSITION_TOPCENTER = 1,
      TS_CAPTION_POSITION_TOPRIGHT = 2,
      TS_CAPTION_POSITION_BOTTOMLEFT = 3,
      TS_CAPTION_POSITION_BOTTOMCENTER = 4,
      TS_CAPTION_POSITION_BOTTOMRIGHT = 5,
   }
}
