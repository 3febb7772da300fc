// Stand-in for the outside client framework's provisioning calls of a virtual machine (namespace
// Vmomi): customizing the guest, cloning (to a machine or a template, with a guest
// customization), and marking a machine as a template and back; and the clone and relocate specs
// they take (CloneSpec.NewInstance, RelocateSpec.NewInstance and the disk transformation). Each
// call is a task the server stand-in records and runs on its state (StandInServer.Customization.cs,
// StandInServer.Provisioning.cs). Written from the callers (the customization wizard, the clone,
// deploy and template commands); called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class VirtualMachine
   {
      #region Customization

      /// <summary>Customizes the guest of a powered-off machine with the spec, as a task.</summary>
      public Task Customize(Vm.Customization.Specification spec)
      {
         return Server.RunTask(this, "Customize", delegate { Server.Customize(this, spec); return null; });
      }

      public void Customize(Vm.Customization.Specification spec, MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.VirtualMachine.Customize, delegate { return Customize(spec); }, handler);
      }

      #endregion

      #region Cloning and templates

      /// <summary>
      /// Clones the machine into the folder under the name, as a task: where to, as a template or
      /// not, powered on or not, and with which guest customization, as the spec says. The task's
      /// result is the new machine.
      /// </summary>
      public Task Clone(Folder folder, string name, Vm.CloneSpec spec)
      {
         return Server.RunTask(this, "Clone", delegate { return Server.CloneVm(this, folder, name, spec); });
      }

      public void Clone(Folder folder, string name, Vm.CloneSpec spec, MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.VirtualMachine.Clone, delegate { return Clone(folder, name, spec); }, handler);
      }

      /// <summary>Makes a powered-off machine a template.</summary>
      public void MarkAsTemplate(MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.VirtualMachine.MarkAsTemplate,
                delegate { Server.MarkAsTemplate(this); return null; }, handler);
      }

      /// <summary>Makes a template a machine again, in the pool and on the host given.</summary>
      public void MarkAsVirtualMachine(ResourcePool pool, HostSystem host, MethodInvocationReturnHandler handler)
      {
         Invoke(VmomiSupport.MetaTypes.Vmomi.VirtualMachine.MarkAsVirtualMachine,
                delegate { Server.MarkAsVirtualMachine(this, pool, host); return null; }, handler);
      }

      #endregion
   }
}

namespace Vmomi.Vm
{
   public partial class CloneSpec
   {
      public static CloneSpec NewInstance() { return new CloneSpec(); }
   }

   public partial class RelocateSpec
   {
      /// <summary>How the disks are stored at their new place: fully allocated, or growing as used.</summary>
      public enum Transformation { flat, sparse }

      public Transformation? Transform { get; set; }

      public static RelocateSpec NewInstance() { return new RelocateSpec(); }
   }
}
