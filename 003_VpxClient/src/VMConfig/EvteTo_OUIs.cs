/*
 * Reads a MAC address's bits above the low 24 as its OUI and checks them against constants.
 */
namespace VpxClient.VMConfig
{
   public class EvteTo_OUIs
   {
      public const ulong DontUse = 1385;
      public const ulong Static = 20566;
      public const ulong Generated = 3113;
      
      public static ulong OUIOf(ulong MACAddress)
      {
         return(MACAddress >> 24);
      }
      
      public static bool IsVCManualMAC (ulong MACAddress)
      {
         // True only when the OUI equals Static and bits 22 and 23 are both zero.
         return ((OUIOf(MACAddress) == Static) && ((MACAddress & 0xC00000) == 0));
      }
   }
}
