/*
 * Internal contracts for the hardware wizard's device pages. IDevicePageGroupInit supplies a page
 * group with its page manager and device builder. IDevicePageGroup exposes that builder, its
 * display name, image and device option type. Its OnBeforeActivate returns a bool, and its
 * Rethread takes a PageList and two neighbouring TocWzPage values. IVirtualContext is the VM state
 * the pages share: SCSI and IDE bus nodes, device keys and counts, networks, datastores, the
 * browser UI, the guest OS descriptor and the accumulated OutputDeviceSpecs.
 */
using System;
using VpxClientCommon.WizardFramework;
using Vmomi;
using Vm = Vmomi.Vm;
using Vmomi.Vm.Device;
using VpxClient.Common.ControlBinding;
using VpxClientCommon.DatastoreBrowserClient;

namespace VpxClient.VMConfig.HWzInternals
{
   using Host = Vmomi.Host;

   /// <summary>
   /// Device page group's manager
   /// </summary>
   internal interface IDevicePageGroupInit
   {
      void AttachPageManager(HWzPageManager manager);
      void AttachDeviceBuilder(VirtualDeviceBuilder builder);
   }

   /// <summary>
   /// Device page grouop (category)
   /// </summary>
   internal interface IDevicePageGroup
   {
      VirtualDeviceBuilder DeviceBuilder { get; }
      string DisplayName { get; set; }
      Type DeviceOptionType { get; set; }
      System.Drawing.Image Bitmap { get; set; }
      bool OnBeforeActivate();
      void Rethread(PageList pageList, TocWzPage pageAfter, TocWzPage pageBefore);
   }

   /// <summary>
   /// Virtual Context interface
   /// </summary>
   internal interface IVirtualContext
   {
      Vm.ConfigSpec OutputDeviceSpecs { get; }

      ISingleSelection GetScsiVirtualNodes();
      /// <summary>
      /// This overload narrows the SCSI node query by a unit number.
      /// </summary>
      ISingleSelection GetScsiVirtualNodes(int unit);
      ISingleSelection GetIdeVirtualNodes();
      /// <summary>
      /// The SCSI and IDE assignment methods both return a bool, so a caller should check it before
      /// relying on the node.
      /// </summary>
      bool AssignScsiNode(BusNodeManager.BusNodeBoxTag tag, VirtualDevice device);
      bool AssignIdeNode (BusNodeManager.BusNodeBoxTag tag, VirtualDevice device);
      System.Collections.ICollection GetDeviceOptions(Type deviceOptionType);

      PrivilegeHelper Privileges { get; }
      bool IsHotAdd { get; }

      void AssignDeviceKey(VirtualDevice device);
      int GetDeviceCount(Type deviceType);
      System.Collections.ICollection GetDeviceInfos(Type type);
      System.Collections.ICollection GetNetworks();
      System.Collections.ICollection GetLegacyNetworks();

      Vm.DatastoreInfo LookupDatastoreInfo(Datastore datastore);
      Datastore.Summary LookupDatastoreSummary(Datastore datastore);
      Vm.DatastoreInfoArray GetDatastoreInfoArray();
      Datastore.SummaryArray GetDatastoreSummaryArray();

      Host.DatastoreBrowser GetDatastoreBrowser();
      void SetVmxDatastore(Datastore datastore);
      Datastore GetVmxDatastore();
      IDatastoreBrowserUI DatastoreBrowserUI
      {
         get;
      }
      Vm.GuestOsDescriptor GetGuestOsDescriptor();
   }
}
