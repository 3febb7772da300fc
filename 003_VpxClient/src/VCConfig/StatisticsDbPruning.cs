/*
 * Two statistics pruning modes; DbSizeLimit is 0, so it is the default.
 */
namespace VpxClient.VCConfig {
   internal enum StatisticsDbPruning { 
      DbSizeLimit, 
      DbAgeOut 
   }
}
