// The designer resources of HPNicConfirmChange (declared in HPNic.cs) are read by its class name:
// this file names the class so that HPNicConfirmChange.resx is built as the class's resources.
namespace VpxClient.VMConfig
{
   partial class HPNicConfirmChange
   {
   }
}
