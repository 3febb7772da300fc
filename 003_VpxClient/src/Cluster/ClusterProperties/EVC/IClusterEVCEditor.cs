/*
 * Read-only view of a cluster's EVC editing state: the mode choice as an IEnum and the configured
 * mode, the hosts and conditions that block enabling it, the guaranteed CPU features, and the full
 * and legal mode lists.
 */
using Vmomi;
using VpxClient.Common.ControlBinding;

namespace VpxClient.Cluster.ClusterProperties.EVC
{
   /// <summary>
   /// Cluster EVC Editor
   /// </summary>
   public interface IClusterEVCEditor
   {
      IEnum ConfigToEVCMode { get; }
      EVCMode.Mode ConfiguredEVCMode { get; }
      HostSystemArray BadHardwareHosts { get; }
      HostSystemArray BadSoftwareHosts { get; }
      bool HetroHostsBlockingEVC { get; }
      bool ActiveVMsBlockingEVC { get; }
      string ClusterCPUVendor { get; }
      bool DisconnectedHostsBlockingEVC { get; }
      bool CanEnableService { get; }
      Vmomi.Host.CpuIdInfoArray GuaranteedCPUFeatures { get; }
      EVCMode.Mode[] AllEVCModes { get; }
      EVCMode.Mode[] LegalEVCModes { get; }
      bool ClusterIsEmpty { get; }
   }
}
