namespace VpxClient.VirtualizationManagement.Analysis
{
   /// <summary>
   /// The usage a performance sample value is of, so each keeps the bounds its sparklines are
   /// plotted between.
   /// </summary>
   internal enum USAGE
   {
      CPU_USAGE,
      MEMORY_USAGE
   }
}
