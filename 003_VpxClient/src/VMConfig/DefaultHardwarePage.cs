// The designer resources of DefaultHardwarePage (declared in HardwarePage.cs) are read by its class name:
// this file names the class so that DefaultHardwarePage.resx is built as the class's resources.
namespace VpxClient.VMConfig
{
   partial class DefaultHardwarePage
   {
   }
}
