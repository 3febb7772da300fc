/*
 * Declares the device operation kinds and the internal summary contracts. IDeviceSummaryBuilder is
 * given a summary writer and a device builder, and BuildDeviceSummary produces the summary.
 * ISummaryWriter accepts caption and text pairs; its Localized variants take names instead of
 * literal text, for the caption or for both. IVirtualDeviceBuilder produces a device spec.
 */
using Vmomi;
using Vm = Vmomi.Vm;
using Vmomi.Vm.Device;
using Host = Vmomi.Host;
using VpxClient.Common.ControlBinding;
using VpxClientCommon.DatastoreBrowserClient;

namespace VpxClient.VMConfig
{
   public enum DeviceOp { Nop, Edited, Added, Removed, Replaced, Replacement }
}

namespace VpxClient.VMConfig.HWzInternals
{
   internal interface ISummaryWriter
   {
      void AddSummaryItem(string caption, string text);
      void AddLocalizedItem(string caption_name, string text);
      void AddLocalizedItem2(string caption_name, string text_name);
   }
   internal interface IDeviceSummaryBuilder
   {
      void AttachSummaryWriter(ISummaryWriter builder);
      void AttachDeviceBuilder(VirtualDeviceBuilder builder);
      void BuildDeviceSummary();
   }

   internal interface IVirtualDeviceBuilder
   {
      VirtualDeviceSpec BuildDeviceSpec();
      IDatastoreBrowserUI DatastoreBrowserUI { get; }
   }
}
