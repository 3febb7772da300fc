/*
 * Two bindable timeout fields, one for normal and one for long operations.
 */
using VpxClient.Common.ControlBinding;

namespace VpxClient.VCConfig {
   public interface IConnectionSettings {
      INumericalField NormOpTimeoutSeconds { get; }
      INumericalField LongOpTimeoutMinutes { get; }
   }
}
