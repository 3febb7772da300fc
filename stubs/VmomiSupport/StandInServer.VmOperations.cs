// The server stand-in's virtual machine operations (see StandInServer.cs), written from the calls
// of the snapshot manager, the question view, the migration wizard and the legacy template
// upgrade wizard: removing and renaming snapshots; answering a machine's question; checking a
// planned move of machines (the source, the destination host's compatibility, the reach of the
// machines' datastores, the destination pool's resources) and doing it (a migration to another
// host or pool, a relocation of the files); upgrading and removing legacy templates. Each works on
// the stand-in's objects and sets the properties it changes, so the change is raised like any
// other. The data file gives the machines' questions (<questions>) and the legacy templates
// (<legacyTemplates>); a datastore's capability follows its file system (type, vmfsVersion).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using VirtualInfrastructure;
using Vmomi;
using Vmomi.Event;
using Vmomi.Vm.Device;

namespace VmomiSupport
{
   internal partial class StandInServer
   {
      #region Constants

      /// <summary>The test types a migration check runs, as the client names them.</summary>
      private const string SourceTests = "sourceTests";
      private const string CompatibilityTests = "compatibilityTests";
      private const string DiskAccessibilityTests = "diskAccessibilityTests";
      private const string ResourceTests = "resourceTests";

      /// <summary>The keys of the controller and the disk a machine of the data file has.</summary>
      private const int DiskControllerKey = 1000;
      private const int FirstDiskKey = 2000;

      #endregion

      #region Loading

      /// <summary>
      /// Gives every datastore its capability, every machine of the data file a disk on its
      /// datastore (disk attribute, in MB) where it has none, the machines their questions and
      /// the legacy template manager its templates.
      /// </summary>
      private void LoadVmOperations(XElement data)
      {
         List<ManagedObject> all;
         lock (mObjects) all = mObjects.Values.ToList();
         foreach (Datastore ds in all.OfType<Datastore>())
         {
            XElement e = EntityElement(data, ds);
            Datastore.Capability capability = new Datastore.Capability();
            capability.DirectoryHierarchySupported = (string)e.Attribute("type") != "VMFS" || ((int?)e.Attribute("vmfsVersion") ?? 3) >= 3;
            ds.SetProperty("capability", capability);
         }
         foreach (VirtualMachine vm in all.OfType<VirtualMachine>())
         {
            AddVmDisk(vm, (long?)EntityElement(data, vm).Attribute("disk") ?? 0);
         }

         XElement questions = data.Element("questions");
         if (questions != null)
         {
            foreach (XElement q in questions.Elements("question"))
            {
               VirtualMachine vm = Ref<VirtualMachine>("VirtualMachine", (string)q.Attribute("vm"));
               if (vm == null)
               {
                  continue;
               }
               Vmomi.Vm.QuestionInfo question = new Vmomi.Vm.QuestionInfo();
               question.Id = (string)q.Attribute("id");
               question.Text = ((string)q.Attribute("text") ?? "").Replace("\\n", "\n");
               question.Choice = new Vmomi.Option.ChoiceOption();
               question.Choice.ChoiceInfo = new ElementDescriptionArray();
               foreach (XElement c in q.Elements("choice"))
               {
                  string label = (string)c.Attribute("label");
                  question.Choice.ChoiceInfo.Append(new ElementDescription { Key = (string)c.Attribute("key"), Label = label, Summary = label });
               }
               question.Choice.DefaultIndex = (int?)q.Attribute("default") ?? 0;
               Vmomi.Vm.RuntimeInfo runtime = ChangedCopy(vm.GetRuntime());
               runtime.Question = question;
               vm.SetProperty("runtime", runtime);
            }
         }

         LegacyTemplateArray templates = new LegacyTemplateArray();
         XElement legacy = data.Element("legacyTemplates");
         if (legacy != null)
         {
            foreach (XElement t in legacy.Elements("template"))
            {
               mLegacyTemplateData[(string)t.Attribute("id")] = t;
               templates.Append(LegacyTemplateOf(t));
            }
         }
         InternalContent.LegacyTemplateManager.SetProperty("template", templates);
      }

      /// <summary>
      /// The files of a machine: its configuration file on its first datastore, in a folder of its
      /// own (its name, or name_1, name_2 ... where the datastore holds that folder already), and
      /// the datastores its files are on. Called as the machine is loaded or made.
      /// </summary>
      private void SetVmFiles(VirtualMachine vm)
      {
         Vmomi.Vm.ConfigInfo config = vm.GetConfig();
         DatastoreArray datastores = vm.GetDatastore();
         if (config == null || datastores.Count == 0)
         {
            return;
         }
         string folder = vm.GetName();
         for (int i = 1; FolderTaken(datastores[0], folder, vm); i++)
         {
            folder = vm.GetName() + "_" + i;
         }
         config.Files = new Vmomi.Vm.FileInfo();
         config.Files.VmPathName = string.Format("[{0}] {1}/{2}.vmx", datastores[0].GetName(), folder, vm.GetName());
         config.DatastoreUrl = DatastoreUrls(datastores);
      }

      private static Vmomi.Vm.DatastoreUrlPairArray DatastoreUrls(IEnumerable<Datastore> datastores)
      {
         Vmomi.Vm.DatastoreUrlPairArray urls = new Vmomi.Vm.DatastoreUrlPairArray();
         foreach (Datastore ds in datastores)
         {
            Datastore.Summary summary = ds.GetSummary();
            urls.Append(new Vmomi.Vm.DatastoreUrlPair { Name = ds.GetName(), Url = summary == null ? "" : summary.Url });
         }
         return urls;
      }

      /// <summary>A SCSI controller and a disk of the size given (MB) in the machine's folder, unless it has a disk.</summary>
      private static void AddVmDisk(VirtualMachine vm, long sizeMb)
      {
         Vmomi.Vm.ConfigInfo config = vm.GetConfig();
         DatastoreArray datastores = vm.GetDatastore();
         if (sizeMb <= 0 || config == null || config.Hardware == null || config.Hardware.Device == null
             || datastores.Count == 0 || config.Hardware.Device.OfType<VirtualDisk>().Any())
         {
            return;
         }
         VirtualLsiLogicController controller = new VirtualLsiLogicController();
         controller.Key = DiskControllerKey;
         controller.BusNumber = 0;
         controller.ScsiCtlrUnitNumber = 7;
         controller.DeviceInfo = new Description { Label = "SCSI Controller 0", Summary = "LSI Logic" };
         controller.Device = new int[] { FirstDiskKey };
         config.Hardware.Device.Append(controller);

         VirtualDisk disk = new VirtualDisk();
         disk.Key = FirstDiskKey;
         disk.ControllerKey = DiskControllerKey;
         disk.UnitNumber = 0;
         disk.CapacityInKB = sizeMb * 1024;
         disk.DeviceInfo = new Description { Label = "Hard Disk 1", Summary = (sizeMb * 1024).ToString("N0") + " KB" };
         VirtualDisk.FlatVer2BackingInfo backing = new VirtualDisk.FlatVer2BackingInfo();
         backing.FileName = string.Format("[{0}] {1}/{1}.vmdk", datastores[0].GetName(), vm.GetName());
         backing.Datastore = datastores[0];
         backing.DiskMode = "persistent";
         disk.Backing = backing;
         config.Hardware.Device.Append(disk);
      }

      #endregion

      #region Snapshots

      /// <summary>
      /// A copy of snapshot trees, without the snapshot given (and, with removeChildren, the
      /// snapshots below it; else they take its place).
      /// </summary>
      private static Vmomi.Vm.SnapshotTreeArray CopyTrees(Vmomi.Vm.SnapshotTreeArray trees, Vmomi.Vm.Snapshot removed, bool removeChildren)
      {
         Vmomi.Vm.SnapshotTreeArray result = new Vmomi.Vm.SnapshotTreeArray();
         foreach (Vmomi.Vm.SnapshotTree tree in trees)
         {
            Vmomi.Vm.SnapshotTreeArray children = CopyTrees(tree.ChildSnapshotList, removed, removeChildren);
            if (tree.Snapshot == removed)
            {
               if (!removeChildren)
               {
                  foreach (Vmomi.Vm.SnapshotTree child in children) result.Append(child);
               }
               continue;
            }
            Vmomi.Vm.SnapshotTree copy = ChangedCopy(tree);
            copy.ChildSnapshotList = children;
            result.Append(copy);
         }
         return result;
      }

      /// <summary>The machine whose tree holds the snapshot, with the snapshot's node and its parent's.</summary>
      private VirtualMachine OwnerOfSnapshot(Vmomi.Vm.Snapshot snapshot, out Vmomi.Vm.SnapshotTree node, out Vmomi.Vm.SnapshotTree parent)
      {
         List<ManagedObject> all;
         lock (mObjects) all = mObjects.Values.ToList();
         foreach (VirtualMachine vm in all.OfType<VirtualMachine>())
         {
            Vmomi.Vm.SnapshotInfo info = vm.GetSnapshot();
            if (info != null && FindSnapshot(info.RootSnapshotList, null, snapshot, out node, out parent))
            {
               return vm;
            }
         }
         throw new Vmomi.Fault.ManagedObjectNotFound("The snapshot no longer exists.");
      }

      private static bool FindSnapshot(Vmomi.Vm.SnapshotTreeArray trees, Vmomi.Vm.SnapshotTree above, Vmomi.Vm.Snapshot snapshot,
                                       out Vmomi.Vm.SnapshotTree node, out Vmomi.Vm.SnapshotTree parent)
      {
         foreach (Vmomi.Vm.SnapshotTree tree in trees)
         {
            if (tree.Snapshot == snapshot)
            {
               node = tree;
               parent = above;
               return true;
            }
            if (FindSnapshot(tree.ChildSnapshotList, tree, snapshot, out node, out parent))
            {
               return true;
            }
         }
         node = parent = null;
         return false;
      }

      private static bool Holds(Vmomi.Vm.SnapshotTree tree, Vmomi.Vm.Snapshot snapshot)
      {
         return tree.Snapshot == snapshot || tree.ChildSnapshotList.Any(c => Holds(c, snapshot));
      }

      private void Forget(IEnumerable<Vmomi.Vm.Snapshot> snapshots)
      {
         lock (mObjects)
         {
            foreach (Vmomi.Vm.Snapshot s in snapshots) mObjects.Remove(s.Suid);
         }
      }

      /// <summary>
      /// Removes a snapshot, as a task on its machine. When the machine runs from it (or, with
      /// removeChildren, from one below it), it then runs from the snapshot's parent. The machine
      /// with no snapshot left has none (null).
      /// </summary>
      public Task RemoveSnapshot(Vmomi.Vm.Snapshot snapshot, bool removeChildren)
      {
         Vmomi.Vm.SnapshotTree node, parent;
         VirtualMachine vm = OwnerOfSnapshot(snapshot, out node, out parent);
         return RunTask(vm, "RemoveSnapshot", delegate
         {
            Vmomi.Vm.SnapshotInfo info = vm.GetSnapshot();
            Vmomi.Vm.SnapshotInfo changed = new Vmomi.Vm.SnapshotInfo();
            changed.RootSnapshotList = CopyTrees(info.RootSnapshotList, snapshot, removeChildren);
            changed.CurrentSnapshot = info.CurrentSnapshot;
            bool currentGone = info.CurrentSnapshot == snapshot
               || (removeChildren && info.CurrentSnapshot != null && Holds(node, info.CurrentSnapshot));
            if (currentGone)
            {
               changed.CurrentSnapshot = parent == null ? null : parent.Snapshot;
            }
            Forget(removeChildren ? new[] { node }.Concat(SnapshotTrees(node.ChildSnapshotList)).Select(t => t.Snapshot).ToList()
                                  : new List<Vmomi.Vm.Snapshot> { snapshot });
            vm.SetProperty("snapshot", changed.RootSnapshotList.Count == 0 ? null : changed);
            return null;
         });
      }

      /// <summary>Removes every snapshot of a machine.</summary>
      public void RemoveAllSnapshots(VirtualMachine vm)
      {
         Vmomi.Vm.SnapshotInfo info = vm.GetSnapshot();
         if (info == null)
         {
            return;
         }
         Forget(SnapshotTrees(info.RootSnapshotList).Select(t => t.Snapshot).ToList());
         vm.SetProperty("snapshot", null);
      }

      /// <summary>Gives a snapshot a new name and description; a null or empty one is left as it is.</summary>
      public void RenameSnapshot(Vmomi.Vm.Snapshot snapshot, string name, string description)
      {
         Vmomi.Vm.SnapshotTree node, parent;
         VirtualMachine vm = OwnerOfSnapshot(snapshot, out node, out parent);
         Vmomi.Vm.SnapshotInfo info = vm.GetSnapshot();
         Vmomi.Vm.SnapshotInfo changed = new Vmomi.Vm.SnapshotInfo();
         changed.RootSnapshotList = CopyTrees(info.RootSnapshotList, null, false);
         changed.CurrentSnapshot = info.CurrentSnapshot;
         Vmomi.Vm.SnapshotTree renamed;
         FindSnapshot(changed.RootSnapshotList, null, snapshot, out renamed, out parent);
         if (!string.IsNullOrEmpty(name))
         {
            renamed.Name = name;
         }
         if (description != null)
         {
            renamed.Description = description;
         }
         vm.SetProperty("snapshot", changed);
      }

      #endregion

      #region Questions

      /// <summary>Answers the question a machine waits on with one of its choices: the question is then gone.</summary>
      public void AnswerQuestion(VirtualMachine vm, string questionId, string choice)
      {
         Vmomi.Vm.QuestionInfo question = vm.GetRuntime().Question;
         if (question == null || question.Id != questionId)
         {
            throw new Vmomi.Fault.InvalidArgument("The virtual machine is not waiting on this question.", "questionId");
         }
         if (question.Choice == null || !question.Choice.ChoiceInfo.Any(c => c.Key == choice))
         {
            throw new Vmomi.Fault.InvalidArgument(string.Format("'{0}' is not an answer to the question.", choice), "answerChoice");
         }
         Vmomi.Vm.RuntimeInfo runtime = ChangedCopy(vm.GetRuntime());
         runtime.Question = null;
         vm.SetProperty("runtime", runtime);
      }

      #endregion

      #region Migration checks

      /// <summary>A problem a check found: an error stops the move, a warning does not.</summary>
      private sealed class MigrationProblem
      {
         public MigrationProblem(bool error, string message) { Error = error; Message = message; }
         public bool Error { get; private set; }
         public string Message { get; private set; }
      }

      private static bool IsRunning(VirtualMachine vm, VirtualMachine.PowerStateOptional state)
      {
         return (state != null ? state.Value : vm.GetRuntime().PowerState) == VirtualMachine.PowerState.poweredOn;
      }

      private static bool VmotionEnabled(HostSystem host)
      {
         Vmomi.Host.Capability capability = host == null ? null : host.GetCapability();
         return capability != null && capability.VmotionSupported;
      }

      /// <summary>What keeps the machine itself from moving: a live move needs VMotion on its host and no drive of the client connected.</summary>
      private static IEnumerable<MigrationProblem> SourceProblems(VirtualMachine vm, bool running)
      {
         if (!running)
         {
            yield break;
         }
         HostSystem source = vm.GetRuntime().Host;
         if (source != null && !VmotionEnabled(source))
         {
            yield return new MigrationProblem(true, string.Format("VMotion is not enabled on the source host '{0}'.", source.GetName()));
         }
         Vmomi.Vm.ConfigInfo config = vm.GetConfig();
         if (config != null && config.Hardware != null && config.Hardware.Device != null)
         {
            foreach (VirtualDevice device in config.Hardware.Device)
            {
               if (device.Connectable != null && device.Connectable.Connected
                   && device.Backing is VirtualDevice.RemoteDeviceBackingInfo)
               {
                  string label = device.DeviceInfo == null ? device.GetType().Name : device.DeviceInfo.Label;
                  yield return new MigrationProblem(true, string.Format(
                     "'{0}' is connected to a device of the client; disconnect it before the migration.", label));
               }
            }
         }
      }

      /// <summary>What keeps the host from taking the machine: it must be up, out of maintenance, have VMotion for a live move and the machine's networks.</summary>
      private static IEnumerable<MigrationProblem> CompatibilityProblems(VirtualMachine vm, HostSystem host, bool running)
      {
         Vmomi.Host.RuntimeInfo runtime = host.GetRuntime();
         if (!HostIsUp(host))
         {
            yield return new MigrationProblem(true, string.Format("The host '{0}' is not connected.", host.GetName()));
            yield break;
         }
         if (runtime.InMaintenanceMode)
         {
            yield return new MigrationProblem(true, string.Format("The host '{0}' is in maintenance mode.", host.GetName()));
         }
         if (running && !VmotionEnabled(host))
         {
            yield return new MigrationProblem(true, string.Format("VMotion is not enabled on the host '{0}'.", host.GetName()));
         }
         NetworkArray networks = host.GetNetwork();
         foreach (Network net in vm.GetNetwork())
         {
            if (!networks.Contains(net))
            {
               // A running machine would lose its network; a powered-off one can be given another.
               yield return new MigrationProblem(running, string.Format(
                  "The network '{0}' of the virtual machine is not available on the host '{1}'.", net.GetName(), host.GetName()));
            }
         }
      }

      /// <summary>The datastores the machine's files are on that the host can't reach.</summary>
      private static IEnumerable<MigrationProblem> DiskProblems(VirtualMachine vm, HostSystem host, IEnumerable<Datastore> datastores)
      {
         DatastoreArray reachable = host.GetDatastore();
         foreach (Datastore ds in datastores.Distinct())
         {
            if (!reachable.Contains(ds))
            {
               yield return new MigrationProblem(true, string.Format(
                  "The datastore '{0}' is not accessible from the host '{1}'.", ds.GetName(), host.GetName()));
            }
         }
      }

      /// <summary>
      /// What keeps the pool from taking the machine: it must be of the host's compute resource,
      /// and a pool that can't borrow from its parent must have the machine's CPU and memory
      /// reservations free, beside those of its running machines and its child pools.
      /// </summary>
      private IEnumerable<MigrationProblem> ResourceProblems(VirtualMachine vm, ResourcePool pool, HostSystem host, bool running)
      {
         if (host != null && pool.GetOwner() != ComputeResourceOfHost(host))
         {
            yield return new MigrationProblem(true, string.Format(
               "The resource pool '{0}' is not in the compute resource of the host '{1}'.", pool.GetName(), host.GetName()));
         }
         if (!running || pool.GetVm().Contains(vm))
         {
            yield break;
         }
         ResourceConfigSpec poolConfig = pool.GetConfig();
         ResourceConfigSpec vmConfig = vm.GetResourceConfig();
         if (poolConfig == null || vmConfig == null)
         {
            yield break;
         }
         Func<ResourceConfigSpec, ResourceAllocationInfo> cpu = c => c == null ? null : c.CpuAllocation;
         Func<ResourceConfigSpec, ResourceAllocationInfo> memory = c => c == null ? null : c.MemoryAllocation;
         foreach (var resource in new[] { new { Name = "CPU", Unit = "MHz", Of = cpu }, new { Name = "memory", Unit = "MB", Of = memory } })
         {
            ResourceAllocationInfo alloc = resource.Of(poolConfig);
            if (alloc == null || alloc.ExpandableReservation == true)
            {
               continue;
            }
            long needed = Reservation(resource.Of(vmConfig));
            long used = pool.GetVm().Where(v => v != vm && v.GetRuntime().PowerState == VirtualMachine.PowerState.poweredOn)
                           .Sum(v => Reservation(resource.Of(v.GetResourceConfig())))
                        + pool.GetResourcePool().Sum(p => Reservation(resource.Of(p.GetConfig())));
            long free = Reservation(alloc) - used;
            if (needed > free)
            {
               yield return new MigrationProblem(true, string.Format(
                  "Insufficient {0} resources in the resource pool '{1}': the virtual machine reserves {2} {4}, {3} {4} are free.",
                  resource.Name, pool.GetName(), needed, Math.Max(free, 0), resource.Unit));
            }
         }
      }

      private static long Reservation(ResourceAllocationInfo alloc)
      {
         return alloc == null ? 0 : alloc.Reservation ?? 0;
      }

      /// <summary>The hosts a move goes to: the host given, else those of the pool's compute resource.</summary>
      private static List<HostSystem> TargetHosts(ResourcePool pool, HostSystem host)
      {
         if (host != null)
         {
            return new List<HostSystem> { host };
         }
         return pool == null || pool.GetOwner() == null ? new List<HostSystem>() : pool.GetOwner().GetHost().ToList();
      }

      private static T NewMigrationEvent<T>(VirtualMachine vm, HostSystem dstHost, string message) where T : MigrationEvent, new()
      {
         T e = new T();
         FillEntityArguments(e, vm);
         e.CreatedTime = DateTime.Now;
         e.Fault = new Vmomi.Fault.MigrationFault(message);
         e.FullFormattedMessage = message;
         HostEventArgument dst = dstHost == null ? null : new HostEventArgument { Host = dstHost, Name = dstHost.GetName() };
         if (e is MigrationHostErrorEvent) ((MigrationHostErrorEvent)(object)e).DstHost = dst;
         if (e is MigrationHostWarningEvent) ((MigrationHostWarningEvent)(object)e).DstHost = dst;
         return e;
      }

      /// <summary>
      /// Checks a planned move of machines and answers the problems found, as migration events:
      /// those of the machines themselves, then, for the host given (or each host of the pool's
      /// compute resource, as host events, when none is given), those of the host and of the
      /// reach of the machines' datastores, then those of the pool.
      /// </summary>
      public EventArray ValidateMigration(VirtualMachineArray vms, VirtualMachine.PowerStateOptional state,
                                          StringArray testTypes, ResourcePool pool, HostSystem host)
      {
         HashSet<string> tests = new HashSet<string>(testTypes == null ? new string[0] : testTypes.Cast<string>());
         EventArray events = new EventArray();
         foreach (VirtualMachine vm in vms)
         {
            bool running = IsRunning(vm, state);
            if (tests.Contains(SourceTests))
            {
               foreach (MigrationProblem p in SourceProblems(vm, running))
               {
                  events.Append(p.Error ? NewMigrationEvent<MigrationErrorEvent>(vm, null, p.Message)
                                        : (Event)NewMigrationEvent<MigrationWarningEvent>(vm, null, p.Message));
               }
            }
            foreach (HostSystem target in TargetHosts(pool, host))
            {
               List<MigrationProblem> problems = new List<MigrationProblem>();
               if (tests.Contains(CompatibilityTests))
               {
                  problems.AddRange(CompatibilityProblems(vm, target, running));
               }
               if (tests.Contains(DiskAccessibilityTests))
               {
                  problems.AddRange(DiskProblems(vm, target, vm.GetDatastore()));
               }
               foreach (MigrationProblem p in problems)
               {
                  if (host == null)
                  {
                     events.Append(p.Error ? NewMigrationEvent<MigrationHostErrorEvent>(vm, target, p.Message)
                                           : (Event)NewMigrationEvent<MigrationHostWarningEvent>(vm, target, p.Message));
                  }
                  else
                  {
                     events.Append(p.Error ? NewMigrationEvent<MigrationErrorEvent>(vm, target, p.Message)
                                           : (Event)NewMigrationEvent<MigrationWarningEvent>(vm, target, p.Message));
                  }
               }
            }
            if (tests.Contains(ResourceTests) && pool != null)
            {
               foreach (MigrationProblem p in ResourceProblems(vm, pool, host, running))
               {
                  events.Append(NewMigrationEvent<MigrationErrorEvent>(vm, host, p.Message));
               }
            }
         }
         return events;
      }

      #endregion

      #region Migration

      /// <summary>
      /// Where a machine goes: the host and pool given; a missing pool is the machine's own when
      /// the host is in its compute resource, else the root pool of the host's; a missing host is
      /// the machine's own when it is in the pool's compute resource, else the first host of it
      /// that can take the machine.
      /// </summary>
      private void Placement(VirtualMachine vm, bool running, IEnumerable<Datastore> datastores, ref ResourcePool pool, ref HostSystem host)
      {
         HostSystem current = vm.GetRuntime().Host;
         if (pool == null && host == null)
         {
            pool = vm.GetResourcePool();
            host = current;
         }
         if (pool == null)
         {
            ComputeResource cr = ComputeResourceOfHost(host);
            pool = vm.GetResourcePool() != null && vm.GetResourcePool().GetOwner() == cr ? vm.GetResourcePool()
               : cr == null ? null : cr.GetResourcePool();
         }
         if (host == null && pool != null)
         {
            List<HostSystem> hosts = pool.GetOwner().GetHost().ToList();
            HostSystem candidate = hosts.Contains(current) ? current : null;
            host = candidate ?? hosts.FirstOrDefault(h => !CompatibilityProblems(vm, h, running)
               .Concat(DiskProblems(vm, h, datastores)).Any(p => p.Error));
            if (host == null)
            {
               throw new Vmomi.Fault.MigrationFault(string.Format(
                  "No host of '{0}' can take the virtual machine '{1}'.", pool.GetOwner().GetName(), vm.GetName()));
            }
         }
         if (pool == null || host == null)
         {
            throw new Vmomi.Fault.InvalidArgument("The virtual machine needs a host and a resource pool.", "pool");
         }
      }

      /// <summary>Refuses a move the checks find an error in, with the first error's message.</summary>
      private void CheckMove(VirtualMachine vm, bool running, ResourcePool pool, HostSystem host, IEnumerable<Datastore> datastores)
      {
         if (vm.GetConfig() != null && vm.GetConfig().Template && running)
         {
            throw new Vmomi.Fault.InvalidPowerState("A template can't be running.");
         }
         MigrationProblem error = SourceProblems(vm, running)
            .Concat(CompatibilityProblems(vm, host, running))
            .Concat(DiskProblems(vm, host, datastores))
            .Concat(ResourceProblems(vm, pool, host, running))
            .FirstOrDefault(p => p.Error);
         if (error != null)
         {
            throw new Vmomi.Fault.MigrationFault(error.Message);
         }
      }

      /// <summary>Puts the machine on the host and in the pool.</summary>
      private void PlaceVm(VirtualMachine vm, ResourcePool pool, HostSystem host)
      {
         if (vm.GetRuntime().Host != host)
         {
            MoveVmToHost(vm, host);
         }
         MoveVmToPool(vm, pool);
         XElement e = Data(vm);
         if (e.Name != "none")
         {
            e.SetAttributeValue("host", host.Id);
            e.SetAttributeValue("pool", pool.Id);
         }
      }

      /// <summary>
      /// Moves a machine to another host or pool, keeping its files where they are: the host must
      /// reach them. With a power state, only a machine in that state is moved.
      /// </summary>
      public void MigrateVm(VirtualMachine vm, ResourcePool pool, HostSystem host, VirtualMachine.PowerStateOptional state)
      {
         if (state != null && vm.GetRuntime().PowerState != state.Value)
         {
            throw new Vmomi.Fault.InvalidPowerState(string.Format(
               "The virtual machine is not {0}.", state.Value));
         }
         bool running = IsRunning(vm, null);
         DatastoreArray datastores = vm.GetDatastore();
         Placement(vm, running, datastores, ref pool, ref host);
         CheckMove(vm, running, pool, host, datastores);
         PlaceVm(vm, pool, host);
      }

      /// <summary>
      /// Powers a machine on, on the host given: one that is not running there is moved to it
      /// first, as a migration is (the host must reach its files).
      /// </summary>
      public void PowerOnVm(VirtualMachine vm, HostSystem host)
      {
         if (host != null && host != vm.GetRuntime().Host && !IsRunning(vm, null))
         {
            MigrateVm(vm, null, host, null);
         }
         SetPowerState(vm, VirtualMachine.PowerState.poweredOff, VirtualMachine.PowerState.poweredOn);
      }

      /// <summary>
      /// Moves a machine's placement and files where the spec says: the configuration file to the
      /// spec's datastore, each disk to its locator's datastore or, without one, with the
      /// configuration file. An empty spec keeps everything where it is.
      /// </summary>
      public void RelocateVm(VirtualMachine vm, Vmomi.Vm.RelocateSpec spec)
      {
         spec = spec ?? new Vmomi.Vm.RelocateSpec();
         bool running = IsRunning(vm, null);
         Vmomi.Vm.ConfigInfo config = vm.GetConfig();
         DatastoreArray current = vm.GetDatastore();
         Datastore configDs = spec.Datastore ?? (current.Count > 0 ? current[0] : null);

         // The datastore each disk goes to.
         Dictionary<VirtualDisk, Datastore> diskTargets = new Dictionary<VirtualDisk, Datastore>();
         IEnumerable<VirtualDisk> disks = config != null && config.Hardware != null && config.Hardware.Device != null
            ? config.Hardware.Device.OfType<VirtualDisk>() : Enumerable.Empty<VirtualDisk>();
         foreach (VirtualDisk disk in disks)
         {
            Vmomi.Vm.RelocateSpec.DiskLocator locator = spec.Disk == null ? null
               : spec.Disk.FirstOrDefault(d => d.DiskId == disk.Key && d.Datastore != null);
            VirtualDevice.FileBackingInfo backing = disk.Backing as VirtualDevice.FileBackingInfo;
            diskTargets[disk] = locator != null ? locator.Datastore
               : spec.Datastore ?? (backing != null && backing.Datastore != null ? backing.Datastore : configDs);
         }
         List<Datastore> targets = new List<Datastore>();
         if (configDs != null) targets.Add(configDs);
         targets.AddRange(diskTargets.Values.Where(d => d != null && !targets.Contains(d)));

         ResourcePool pool = spec.Pool;
         HostSystem host = spec.Host;
         Placement(vm, running, targets, ref pool, ref host);
         CheckMove(vm, running, pool, host, targets);

         PlaceVm(vm, pool, host);
         if (config == null || targets.SequenceEqual(current))
         {
            return;
         }
         Vmomi.Vm.ConfigInfo changed = ChangedCopy(config);
         if (changed.Hardware != null && changed.Hardware.Device != null)
         {
            changed.Hardware = ChangedCopy(changed.Hardware);
            changed.Hardware.Device = Fill(new VirtualDeviceArray(), changed.Hardware.Device.Select(d =>
            {
               VirtualDisk disk = d as VirtualDisk;
               VirtualDevice.FileBackingInfo backing = disk == null ? null : disk.Backing as VirtualDevice.FileBackingInfo;
               if (backing == null || diskTargets[disk] == null)
               {
                  return d;
               }
               VirtualDisk moved = (VirtualDisk)disk.Clone();
               VirtualDevice.FileBackingInfo movedBacking = (VirtualDevice.FileBackingInfo)backing.Clone();
               movedBacking.Datastore = diskTargets[disk];
               movedBacking.FileName = MovedPath(backing.FileName, diskTargets[disk]);
               moved.Backing = movedBacking;
               return (VirtualDevice)moved;
            }));
         }
         changed.Files = new Vmomi.Vm.FileInfo();
         changed.Files.VmPathName = config.Files != null ? MovedPath(config.Files.VmPathName, configDs)
            : string.Format("[{0}] {1}/{1}.vmx", configDs.GetName(), vm.GetName());
         changed.DatastoreUrl = DatastoreUrls(targets);
         vm.SetProperty("config", changed);
         vm.SetProperty("datastore", Fill(new DatastoreArray(), targets));
         XElement e = Data(vm);
         if (e.Name != "none")
         {
            e.SetAttributeValue("datastore", string.Join(" ", targets.Select(d => d.Id)));
         }
         RefreshStorageAndNetworkLists();
      }

      /// <summary>A datastore path "[name] dir/file" on another datastore.</summary>
      private static string MovedPath(string path, Datastore ds)
      {
         string rest = path == null ? "" : path.Substring(path.IndexOf(']') + 1).TrimStart();
         return string.Format("[{0}] {1}", ds.GetName(), rest);
      }

      #endregion

      #region Legacy templates

      /// <summary>The data file's legacy templates, by id.</summary>
      private readonly Dictionary<string, XElement> mLegacyTemplateData = new Dictionary<string, XElement>();

      /// <summary>
      /// A legacy template of the data file: one kept on a datastore (datastore and file
      /// attributes) has its configuration file there, one of the server's repository has its
      /// configPath; disks are sizes in KB.
      /// </summary>
      private LegacyTemplate LegacyTemplateOf(XElement t)
      {
         LegacyTemplate template = new LegacyTemplate();
         template.Id = (string)t.Attribute("id");
         template.Name = (string)t.Attribute("name");
         Datastore ds = Ref<Datastore>("Datastore", (string)t.Attribute("datastore"));
         template.HostBased = ds != null;
         template.ConfigPath = ds != null ? ds.GetSummary().Url + (string)t.Attribute("file") : (string)t.Attribute("configPath");
         template.IdeDiskUsed = (bool?)t.Attribute("ide") ?? false;
         template.DiskInfo_ = new LegacyTemplate.DiskInfoArray();
         foreach (string size in ((string)t.Attribute("disks") ?? "").Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
         {
            template.DiskInfo_.Append(new LegacyTemplate.DiskInfo { CapacityKb = long.Parse(size) });
         }
         return template;
      }

      private LegacyTemplate FindLegacyTemplate(LegacyTemplateManager manager, string id)
      {
         LegacyTemplate template = manager.GetLegacyTemplates().FirstOrDefault(t => t.Id == id);
         if (template == null)
         {
            throw new Vmomi.Fault.NotFound(string.Format("There is no legacy template '{0}'.", id));
         }
         return template;
      }

      private static void DropLegacyTemplate(LegacyTemplateManager manager, LegacyTemplate template)
      {
         manager.SetProperty("template", Fill(new LegacyTemplateArray(), manager.GetLegacyTemplates().Where(t => t != template)));
      }

      /// <summary>
      /// Upgrades a legacy template to a template of the inventory, as a task on the folder: the
      /// host must be up and reach the datastore, and one kept on a datastore must be reachable
      /// from the host. The new template has the old one's name, guest, CPUs, memory and disks; the
      /// old one leaves the list.
      /// </summary>
      public Task UpgradeLegacyTemplate(LegacyTemplateManager manager, string id, Folder folder, HostSystem host, Datastore ds)
      {
         LegacyTemplate template = FindLegacyTemplate(manager, id);
         if (folder == null || host == null || ds == null)
         {
            throw new Vmomi.Fault.InvalidArgument("The upgrade needs a folder, a host and a datastore.", "folder");
         }
         return RunTask(folder, "UpgradeTemplate", delegate
         {
            CheckHostIsUp(host);
            if (!host.GetDatastore().Contains(ds))
            {
               throw new Vmomi.Fault.InvalidArgument(string.Format(
                  "The datastore '{0}' is not accessible from the host '{1}'.", ds.GetName(), host.GetName()), "datastore");
            }
            if (template.HostBased && !host.GetDatastore().Any(d => template.ConfigPath.StartsWith(d.GetSummary().Url)))
            {
               throw new Vmomi.Fault.InvalidArgument(string.Format(
                  "The files of '{0}' are not accessible from the host '{1}'.", template.Name, host.GetName()), "host");
            }
            XElement t;
            mLegacyTemplateData.TryGetValue(id, out t);
            t = t ?? new XElement("template");
            Vmomi.Vm.ConfigSpec spec = new Vmomi.Vm.ConfigSpec();
            spec.Name = template.Name;
            spec.GuestId = (string)t.Attribute("guestId");
            spec.NumCPUs = (int?)t.Attribute("cpu") ?? 1;
            spec.MemoryMB = (long?)t.Attribute("memory") ?? 256;
            spec.Annotation = (string)t.Attribute("annotation");
            spec.Files = new Vmomi.Vm.FileInfo();
            spec.Files.VmPathName = "[" + ds.GetName() + "]";
            VirtualMachine vm = CreateVm(folder, spec, null, host);
            XElement e = Data(vm);
            long diskKb = template.DiskInfo_.Sum(d => d.CapacityKb);
            if (e.Name != "none")
            {
               e.SetAttributeValue("guest", (string)t.Attribute("guest"));
               e.SetAttributeValue("disk", diskKb / 1024);
            }
            Vmomi.Vm.ConfigInfo config = ChangedCopy(vm.GetConfig());
            config.GuestFullName = (string)t.Attribute("guest");
            config.Hardware = ChangedCopy(config.Hardware);
            config.Hardware.Device = (VirtualDeviceArray)config.Hardware.Device.ValueClone();
            vm.SetProperty("config", config);
            AddVmDisk(vm, diskKb / 1024);
            MarkAsTemplate(vm);
            DropLegacyTemplate(manager, template);
            return vm;
         });
      }

      /// <summary>Takes a legacy template out of the list.</summary>
      public void RemoveLegacyTemplate(LegacyTemplateManager manager, string id)
      {
         DropLegacyTemplate(manager, FindLegacyTemplate(manager, id));
      }

      #endregion
   }
}
