/*
 * Runtime identity settings: unique ID and TCP port as numbers, managed IP as text.
 */
using VpxClient.Common.ControlBinding;

namespace VpxClient.VCConfig {
   public interface IRuntimeSettings {
      INumericalField VirtualCenterUniqueID { get; }
      INumericalField VirtualCenterTcpPort { get; }
      ITextField VirtualCenterManagedIp { get; }
   }
}
