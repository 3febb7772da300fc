// The designer resources of NWzResGrpPage (declared in NWzNetworkMappingNewTypeAndResGrpPages.cs) are read by its class name:
// this file names the class so that NWzResGrpPage.resx is built as the class's resources.
namespace VpxClient.VMConfig
{
   partial class NWzResGrpPage
   {
   }
}
