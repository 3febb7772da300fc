/*
 * Validator contract returning whether a virtual machine passes.
 */
using Vmomi;

namespace VpxClient.VMMigration {
   internal interface IVirtualMachineValidator {
      bool Validate(VirtualMachine virtualMachine);
   }
}
