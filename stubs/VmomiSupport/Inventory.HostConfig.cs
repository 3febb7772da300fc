// Stand-in for the outside client framework's inventory cache (see Inventory.cs): the host
// node's hyperthreading, which the node pushes to its listeners, and its summary. Written from
// the callers (the host configuration's processors and licensed features pages); called members
// only.
using Vmomi;

namespace VmomiSupport
{
   public partial class HostSystemNode
   {
      /// <summary>The host's summary as the server has it now.</summary>
      public Vmomi.Host.Summary Summary
      {
         get { return ((HostSystem)ManagedObject).GetSummary(); }
      }

      public delegate void HyperThreadChangeHandler(HostSystemNode node, Vmomi.Host.CpuSchedulerSystem.HyperThreadScheduleInfo info);

      private HyperThreadChangeHandler mHyperThreadChangeListeners;

      /// <summary>
      /// The host's hyperthreading: a new listener hears it at once, and again whenever the
      /// host's data changes.
      /// </summary>
      public event HyperThreadChangeHandler HyperThreadChangeListeners
      {
         add
         {
            if (mHyperThreadChangeListeners == null)
            {
               DataChangeListeners += RaiseHyperThreadChange;
            }
            mHyperThreadChangeListeners += value;
            value(this, HyperThreadInfo);
         }
         remove
         {
            mHyperThreadChangeListeners -= value;
            if (mHyperThreadChangeListeners == null)
            {
               DataChangeListeners -= RaiseHyperThreadChange;
            }
         }
      }

      private Vmomi.Host.CpuSchedulerSystem.HyperThreadScheduleInfo HyperThreadInfo
      {
         get
         {
            Vmomi.Host.ConfigManager cm = ((HostSystem)ManagedObject).GetConfigManager();
            return cm == null || cm.CpuScheduler == null ? null : cm.CpuScheduler.GetHyperthreadInfo();
         }
      }

      private void RaiseHyperThreadChange(InventoryTreeNode node)
      {
         HyperThreadChangeHandler listeners = mHyperThreadChangeListeners;
         if (listeners != null) listeners(this, HyperThreadInfo);
      }
   }
}
