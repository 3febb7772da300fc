/*
 * Writes the Ethernet adapter's summary rows: adapter type, then selected network, then the
 * connectable rows that AppendConnectableSummary adds. Nothing is written when CheckValid fails.
 */
using System.Windows.Forms;

using VpxClientCommon.WizardFramework;

using VpxClient.Common;
using VpxClient.Common.Localization;

namespace VpxClient.VMConfig.HWzInternals.Ethernet 
{
   using Resource = VpxClient.Common.Localization.Resource;

   /// <summary>
   /// builds the device summary for ethernet page.
   /// </summary>
   internal class EthernetSummaryBuilder : DeviceSummaryBuilder
   {

      #region Construction
      public EthernetSummaryBuilder() {}
      #endregion // Construction

      #region Overrides
      public override void BuildDeviceSummary()
      {
         if (CheckValid()) {
            VirtualEthernetBuilder ethbuilder = DeviceBuilder as VirtualEthernetBuilder;
            string sAdapterType = string.Empty;
            // Vlance has two labels: the morphing label when the builder reports morphing support,
            // otherwise the PCNet32 label.
            if ( VirtualEthernetBuilder.AdapterTypeEnum.Vlance == ethbuilder.AdapterType ) {
               if (ethbuilder.HasMorphingSupport())
               {
                   sAdapterType = Resource.GetString("HWz.EthernetConnectionPage.TypeMorphing");
               }
               else
               {
                   sAdapterType = Resource.GetString("HWz.EthernetConnectionPage.TypePCNet32");
               }
            }
            else if( VirtualEthernetBuilder.AdapterTypeEnum.Vmxnet == ethbuilder.AdapterType )
            {
               sAdapterType = Resource.GetString("HWz.EthernetConnectionPage.TypeVmxnet");
            }
            else if( VirtualEthernetBuilder.AdapterTypeEnum.E1000 == ethbuilder.AdapterType )
            {
               sAdapterType = Resource.GetString("HWz.EthernetConnectionPage.TypeE1000");
            }
            else if ( VirtualEthernetBuilder.AdapterTypeEnum.Vmxnet2 == ethbuilder.AdapterType )
            {
               sAdapterType = Resource.GetString("HWz.EthernetConnectionPage.TypeVmxnet2");
            }
            else 
            {
               // For an unrecognised adapter type the assert fires and the row is still written,
               // with an empty value.
               VpxDebug.Assert(false, "Unknown adapter type");
            }
            SummaryWriter.AddSummaryItem(Resource.GetString("Ethernet.EthernetSummaryBuilder.AdapterType"), sAdapterType);

            // The network shown is the ToString of the selected item in the list for the current
            // network type. It stays empty when nothing is selected or the type is unrecognised.
            string sNetwork = string.Empty;
            if (VirtualEthernetBuilder.NetworkTypeEnum.Named == ethbuilder.NetworkType) {
                object sel = ethbuilder.GetNetworkConnections().SelectedItem;
                
                if (sel != null) {
                    sNetwork = sel.ToString();
                }
            } else if (VirtualEthernetBuilder.NetworkTypeEnum.Legacy == ethbuilder.NetworkType) {
                object sel = ethbuilder.GetLegacyNetworkConnections().SelectedItem;
                if (sel != null) {
                    sNetwork = sel.ToString();
                }
            } else {
               VpxDebug.Assert(false);
            }
            SummaryWriter.AddLocalizedItem("HWz.Ethernet.SummaryNetwork", sNetwork);
            AppendConnectableSummary();
         }
      }
      #endregion // Overrides
   }
}
