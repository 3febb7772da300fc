// The designer resources of SerialPortPhysicalPortPage (declared in SerialPortConfigurationPages.cs) are read by its class name:
// this file names the class so that SerialPortPhysicalPortPage.resx is built as the class's resources.
namespace VpxClient.VMConfig.HWzInternals.SerialPort
{
   partial class SerialPortPhysicalPortPage
   {
   }
}
