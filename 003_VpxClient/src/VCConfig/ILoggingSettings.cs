/*
 * Logging options exposed as a single bindable selection.
 */
using VpxClient.Common.ControlBinding;

namespace VpxClient.VCConfig {
   public interface ILoggingSettings {
      ISingleSelection LoggingOptions { get; }
   }
}
