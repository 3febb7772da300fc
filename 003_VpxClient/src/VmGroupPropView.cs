/*
 * Builds the tab set for the property view of a virtual machine folder and defines two small data
 * holders. The view's tabs depend on whether the inventory is a single host: that case gets an
 * Events tab, while a larger inventory gets task, alarm and map tabs. HostInfo groups a name with
 * a duplicate-free list of virtual machines, and VMItemInfo carries CPU, memory and summary values
 * for a list item.
 */
namespace VpxClient
{
   using System;
   using System.Text;
   using System.Collections;
   using System.Collections.Generic;
   using System.Windows.Forms;

   using VpxClientCommon;
   using VpxClient.Common;
   using VpxClient.Common.Util;
   using VpxClient.Common.Localization;
   using Vmomi = global::Vmomi;

   using VpxClient.GettingStarted;

    /**
   * Property view for a virtual machine folder; sets up its tabs, which
   * depend on whether a single host or a whole inventory is managed.
   */
   public class VmGroupPropView : VpxClientCommon.PropViewBase
   {
      /// <summary>
      /// A single-host inventory gets four tabs (Getting Started, Virtual Machines, Events,
      /// Permissions); any other inventory gets six (Getting Started, Virtual Machines, Tasks and
      /// Events, Alarms, Permissions, Maps).
      /// </summary>
      public VmGroupPropView()
      {
         AddTabButton(VpxClient.Common.Localization.Resource.GetString("VmGroupPropView.AddTab.GettingStarted"), EvteTo.CustomControls.ViewID.GettingStarted, typeof(VpxClient.GettingStarted.VMFolderHtmlView));
         AddTabButton(VpxClient.Common.Localization.Resource.GetString("VmGroupPropView.AddTab.VirtualMachines"), EvteTo.CustomControls.ViewID.VirtualMachines, typeof(VMView));
         if (Globals.Vmomi.Service.Inventory.IsSingleHost)
         {
            AddTabButton(Resource.GetString("VmGroupPropView.AddTab.Events"), EvteTo.CustomControls.ViewID.Events, typeof(VpxClient.EventView));
         }
         else
         {
            // Tasks and Events, and Alarms, are registered with the result of a
            // constructor-argument helper rather than a bare view type.
            AddTabButton(Resource.GetString("VmGroupPropView.AddTab.TasksNEvents"), EvteTo.CustomControls.ViewID.TaskAndEvent, VpxClientCommon.Util.Helper.InitMultiViewConstructorArgs(typeof(VpxClient.TasksEventsView), 3));
            AddTabButton(Resource.GetString("VmGroupPropView.AddTab.Alarms"), EvteTo.CustomControls.ViewID.Alarms, VpxClientCommon.Util.Helper.InitMultiViewConstructorArgs(typeof(VpxClient.AlarmsView), 3));
         }
         AddTabButton(Resource.GetString("VmGroupPropView.AddTab.Permissions"), EvteTo.CustomControls.ViewID.Permissions, typeof(VpxClient.AclView));
         // Uses the same condition as the else branch above, so Maps appears only in the
         // inventories that also get the Tasks and Events and Alarms tabs.
         if (!Globals.Vmomi.Service.Inventory.IsSingleHost)
            AddTabButton(Resource.GetString("VmGroupPropView.AddTab.Maps"), EvteTo.CustomControls.ViewID.Map, typeof(VpxClient.Maps.GraphManagerView));
      }
   }

   public class HostInfo
   {
      private String mName = null;
      /// <summary>
      /// Created in the constructor, so Count, Contains, Add and Remove never see a null list.
      /// </summary>
      private List<Vmomi.VirtualMachine> mVMList = null;
      public HostInfo()
      {
         mVMList = new List<Vmomi.VirtualMachine>();
      }
      public String Name
      {
         set { mName = value;  }
         get { return mName; }
      }
      public Int32 VMCount
      {
         get { return mVMList.Count; }
      }
      public IList<Vmomi.VirtualMachine> VMList
      {
         // AsReadOnly wraps the list rather than copying it, so callers see later changes but can
         // only change the list through Add and Remove.
         get { return mVMList.AsReadOnly() ; }
      }
      public Boolean Contains(Vmomi.VirtualMachine vm)
      {
         return mVMList.Contains(vm);
      }

      /// <summary>
      /// Duplicates are skipped by List equality, so adding the same VM twice to an empty list
      /// returns 1 both times.
      /// </summary>
      public Int32 Add(Vmomi.VirtualMachine vm)
      {
         if (false == Contains(vm))
         {
            mVMList.Add(vm);
         }
         return VMCount;
      }

      /// <summary>
      /// Removing a VM that is not in the list leaves it unchanged and just returns the current
      /// count.
      /// </summary>
      public Int32 Remove(Vmomi.VirtualMachine vm)
      {
         if (true == Contains(vm))
         {
            mVMList.Remove(vm);
         }
         return VMCount;
      }
   }

   /// <summary>
   /// Holds per-VM CPU and memory figures and the VM summary; each setter stores its value
   /// unchanged.
   /// </summary>
   public class VMItemInfo : EvteTo.CustomControls.ItemInfo
   {
      private Int32 mOverallCpu;
      private Int32 mOverallMem;
      private Vmomi.Vm.Summary mSummary;
      public VMItemInfo()
      { }
      public Int32 OverallMem
      {
         set
         {
            mOverallMem = value;
            return;
         }
         get
         {
            return mOverallMem;
         }
      }
      public Int32 OverallCpu
      {
         set
         {
            mOverallCpu = value;
            return;
         }
         get
         {
            return mOverallCpu;
         }
      }
      public Vmomi.Vm.Summary Summary
      {
         set
         {
            mSummary = value;
            return;
         }
         get
         {
            return mSummary;
         }
      }
   }
}
