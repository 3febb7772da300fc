/*
 * Lists the print areas as fixed integers 0 to 2 exchanged over COM.
 */
namespace SoldeTro {
   [System.Runtime.InteropServices.GuidAttribute("1B5B2446-23F7-4193-85B2-545F1666511E")]
   public enum TSPrintArea {
      TS_PRINT_ENTIRE_GRAPH = 0,
      TS_PRINT_CURRENT_WINDOW = 1,
      TS_PRINT_CURRENT_SELECTION = 2,
   }
}
