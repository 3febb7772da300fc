// The designer resources of NWzNewTypePage (declared in NWzNetworkMappingNewTypeAndResGrpPages.cs) are read by its class name:
// this file names the class so that NWzNewTypePage.resx is built as the class's resources.
namespace VpxClient.VMConfig
{
   partial class NWzNewTypePage
   {
   }
}
