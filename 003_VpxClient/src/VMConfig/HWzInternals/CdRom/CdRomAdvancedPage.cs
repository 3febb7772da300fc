// The designer resources of CdRomAdvancedPage (declared in CDRomControls.cs) are read by its class name:
// this file names the class so that CdRomAdvancedPage.resx is built as the class's resources.
namespace VpxClient.VMConfig.HWzInternals.CdRom
{
   partial class CdRomAdvancedPage
   {
   }
}
