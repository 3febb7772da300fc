/*
 * Gathers the cluster property editors behind one internal contract, so one caller can reach the
 * Drs, Das, rules, per-VM automation, availability and EVC editors, plus the bindable name field.
 */
using VpxClient.Cluster.ClusterProperties.DAS;
using VpxClient.Cluster.ClusterProperties.DRS;
using VpxClient.Common.ControlBinding;
using VpxClient.Cluster.ClusterProperties.DRS.Rules;
using VpxClient.Cluster.ClusterProperties.EVC;

using Vmomi;
using Vm = Vmomi.Vm;

namespace VpxClient.Cluster.ClusterProperties.General
{
    internal interface IClusterEditor
    {
       IClusterDrsEditor ClusterDrsEditor { get; }
       IClusterDasEditor ClusterDasEditor { get; }
       IClusterRulesEditor ClusterRulesEditor { get; }
       IVmAutomationEditor VmAutomationEditor { get; }
       IVmAvailabilityEditor VmAvailabilityEditor { get; }
       ITextField ClusterName { get; }
       /// <summary>
       /// SwapPlacement is the only member here with a setter, and the only plain value rather than
       /// an editor or bindable field.
       /// </summary>
       Vm.ConfigInfo.SwapPlacementType SwapPlacement { get; set; }
       IClusterEVCEditor ClusterEVCEditor { get; }
    }
}
