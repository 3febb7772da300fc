using System;

using VmomiSupport;
using VpxClient.Common;

namespace VpxClient.VMConfig
{
   /// <summary>
   /// Says whether a host can take a virtual machine now: it must be connected and not in
   /// maintenance mode, as the inventory knows it. The wizards that place a machine (new, clone,
   /// deploy, migrate) ask it about each host they offer; Validated is raised for a host that
   /// passes, Rejected for one that does not.
   /// </summary>
   public class HostValidator : IHostValidator
   {
      public event HostValidationEventHandler Validated;
      public event HostValidationEventHandler Rejected;

      public HostValidator()
      {
      }

      /// <summary>True when the host is connected and not in maintenance mode.</summary>
      public bool Validate(Vmomi.HostSystem hostSystem)
      {
         bool valid = false;
         if (hostSystem != null)
         {
            HostSystemNode node = Globals.Vmomi.Service.Inventory.GetNode(hostSystem) as HostSystemNode;
            if (node != null)
            {
               valid = node.ConnectionState == Vmomi.HostSystem.ConnectionState.connected
                       && !node.InMaintenanceMode;
            }
         }
         HostValidationEventHandler handler = valid ? Validated : Rejected;
         if (handler != null)
         {
            handler(this, hostSystem);
         }
         return valid;
      }

      bool IHostValidator.Validate(Vmomi.HostSystem hostSystem)
      {
         return Validate(hostSystem);
      }
   }

   /// <summary>
   /// The check the wizards that place a machine make of their whole host selection, with the
   /// validator of their page: the pinned host must pass it; with no pinned host, at least one
   /// host of the chosen host or cluster must.
   /// </summary>
   internal static class HostValidatorSelection
   {
      internal static bool ValidateHostSelection(this IHostValidator validator, VpxClientCommon.WizardFramework.TocWizard tocWizard)
      {
         NWz wizard = tocWizard as NWz;
         if (validator == null || wizard == null)
         {
            return false;
         }
         if (wizard.OutPinHost != null)
         {
            return validator.Validate(wizard.OutPinHost);
         }
         Vmomi.ComputeResource cr = wizard.OutCluster;
         if (cr == null)
         {
            return false;
         }
         foreach (Vmomi.HostSystem host in cr.GetHost())
         {
            if (validator.Validate(host))
            {
               return true;
            }
         }
         return false;
      }
   }
}
