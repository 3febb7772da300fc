namespace VpxClient.Common.Util
{
   public partial class Help
   {
      /// <summary>
      /// Help topics named rather than numbered; the numbers follow the neighbouring resource
      /// pages' topics (CPU 1104, memory 1105, disk 1106, advanced CPU 1107).
      /// </summary>
      public enum Topics
      {
         VM_Props_Network_Shaping = 1108,
      }
   }
}
