// The server stand-in's container views and VMotion compatibility answers (used by the maps).
// A container view lists, when made, the entities of the asked types whose parents lead to the
// container. A host is CPU compatible with a machine when its processor model is the one of the
// machine's host, and software compatible when it is up, out of maintenance mode and has VMotion,
// as the machine's host does.
using System;
using System.Collections.Generic;
using System.Linq;
using VirtualInfrastructure;
using Vmomi;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      public Vmomi.View.ContainerView CreateContainerView(ManagedEntity container, TypeArray types, bool recursive)
      {
         if (container == null || Find(container.TypeName, container.Id) == null)
         {
            throw new Vmomi.Fault.InvalidArgument("The container is not known to the server.");
         }
         List<ManagedObject> all;
         lock (mObjects) all = mObjects.Values.ToList();
         ManagedObjectArray view = new ManagedObjectArray();
         foreach (ManagedEntity entity in all.OfType<ManagedEntity>())
         {
            if (types != null && types.Count > 0 && !types.Any(t => t.IsInstanceOfType(entity)))
            {
               continue;
            }
            for (ManagedEntity parent = entity.GetParent(); parent != null; parent = recursive ? parent.GetParent() : null)
            {
               if (parent == container)
               {
                  view.Append(entity);
                  break;
               }
            }
         }
         Vmomi.View.ContainerView cview = Add(new Vmomi.View.ContainerView(mService, NewId("session[view]")));
         cview.SetProperty("view", view);
         return cview;
      }

      public void DestroyView(Vmomi.View.ManagedObjectView view)
      {
         lock (mObjects)
         {
            mObjects.Remove(view.Suid);
         }
      }

      public ServiceInstance.HostVMotionCompatibilityArray QueryVMotionCompatibility(VirtualMachine vm, HostSystemArray hosts,
                                                                                     StringArray compatibility)
      {
         if (vm == null || hosts == null)
         {
            throw new Vmomi.Fault.InvalidArgument("A virtual machine and hosts are needed.");
         }
         HostSystem source = vm.GetRuntime().Host;
         string sourceCpu = source == null || source.GetSummary() == null || source.GetSummary().Hardware == null
            ? null : source.GetSummary().Hardware.CpuModel;
         ServiceInstance.HostVMotionCompatibilityArray result = new ServiceInstance.HostVMotionCompatibilityArray();
         foreach (HostSystem host in hosts)
         {
            ServiceInstance.HostVMotionCompatibility c = new ServiceInstance.HostVMotionCompatibility();
            c.Host = host;
            c.Compatibility = new StringArray();
            Vmomi.Host.Summary summary = host.GetSummary();
            if (compatibility == null || compatibility.Contains("cpu"))
            {
               if (summary != null && summary.Hardware != null && summary.Hardware.CpuModel == sourceCpu)
               {
                  c.Compatibility.Append("cpu");
               }
            }
            if (compatibility == null || compatibility.Contains("software"))
            {
               if (HostIsUp(host) && !host.GetRuntime().InMaintenanceMode && VmotionEnabled(host)
                   && (source == null || VmotionEnabled(source)))
               {
                  c.Compatibility.Append("software");
               }
            }
            result.Append(c);
         }
         return result;
      }
   }
}
