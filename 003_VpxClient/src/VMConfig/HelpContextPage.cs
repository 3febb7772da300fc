namespace VpxClient.VMConfig
{
   /// <summary>
   /// Help topics of the new virtual machine wizard's pages that are named rather than numbered;
   /// the numbers follow the neighbouring pages' topics (CPUs 1006, network 1008).
   /// </summary>
   internal static class HelpContextPage
   {
      public const int VirtualMachinePortions_MemoryPage = 1007;
   }
}
