// The designer resources of NWzHostClusterPage (declared in NWzGOSAndHostClusterPages.cs) are read by its class name:
// this file names the class so that NWzHostClusterPage.resx is built as the class's resources.
namespace VpxClient.VMConfig
{
   partial class NWzHostClusterPage
   {
   }
}
