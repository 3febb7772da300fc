// Stand-in for the outside client framework's snapshot calls of the server API (Vmomi.VirtualMachine
// and Vmomi.Vm.Snapshot): removing one snapshot or all of them, renaming one, and the
// configuration a snapshot keeps. Taking and reverting to a snapshot are in
// VirtualMachine.Commands.cs. Each call does its work on the server stand-in's snapshot tree
// (StandInServer.VmOperations.cs), as a recorded task where the server runs one. Written from the
// callers (the snapshot manager and the take snapshot dialog); called members only.
using System;
using VirtualInfrastructure;

namespace Vmomi
{
   public partial class VirtualMachine
   {
      #region Snapshots

      /// <summary>Removes every snapshot of the machine, as a task; the machine keeps its current state.</summary>
      public Task RemoveAllSnapshots()
      {
         return Server.RunTask(this, "RemoveAllSnapshots", delegate { Server.RemoveAllSnapshots(this); return null; });
      }

      #endregion
   }
}

namespace Vmomi.Vm
{
   public partial class Snapshot
   {
      /// <summary>The machine's configuration as it was when the snapshot was taken.</summary>
      public ConfigInfo GetConfig() { return (ConfigInfo)GetProperty("config"); }

      /// <summary>
      /// Removes the snapshot, as a task: with removeChildren its snapshots below go too, else
      /// they take its place in the tree.
      /// </summary>
      public Task Remove(bool removeChildren)
      {
         return Server.RemoveSnapshot(this, removeChildren);
      }

      /// <summary>Gives the snapshot a new name and description; a null or empty one is left as it is.</summary>
      public void Rename(string name, string description)
      {
         Server.RenameSnapshot(this, name, description);
      }
   }
}
