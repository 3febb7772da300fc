using System;
using System.Collections;

namespace VpxClient.Cluster.ClusterProperties.DRS.Rules
{
   /// <summary>
   /// A DRS rule as the rules page edits it: its name, whether it is on, whether it keeps its
   /// machines together (affinity) or apart, and its machines. A rule the server has keeps its
   /// key; a new one has none until the cluster is reconfigured. Changes and removal are
   /// remembered so that only they are sent.
   /// </summary>
   internal class DrsRule
   {
      #region Fields

      private int? mKey;
      private string mName;
      private bool mEnabled;
      private bool mAffinity;
      private ArrayList mMachines = new ArrayList();
      private bool mModified;
      private bool mRemoved;

      #endregion

      /// <summary>A new rule.</summary>
      public DrsRule(string name, bool enabled, bool affinity)
      {
         mName = name;
         mEnabled = enabled;
         mAffinity = affinity;
      }

      /// <summary>A rule the server has, with its key.</summary>
      public DrsRule(int? key, string name, bool enabled, bool affinity)
         : this(name, enabled, affinity)
      {
         mKey = key;
      }

      #region Properties

      public int? Key
      {
         get { return mKey; }
      }

      /// <summary>True for a rule the server doesn't have yet.</summary>
      public bool IsNew
      {
         get { return mKey == null; }
      }

      public string Name
      {
         get { return mName; }
         set
         {
            if (value != mName)
            {
               mName = value;
               mModified = true;
            }
         }
      }

      public bool Enabled
      {
         get { return mEnabled; }
         set
         {
            if (value != mEnabled)
            {
               mEnabled = value;
               mModified = true;
            }
         }
      }

      /// <summary>True when the rule keeps its machines together, false when it keeps them apart.</summary>
      public bool Affinity
      {
         get { return mAffinity; }
         set
         {
            if (value != mAffinity)
            {
               mAffinity = value;
               mModified = true;
            }
         }
      }

      public bool Modified
      {
         get { return mModified; }
      }

      public bool Removed
      {
         get { return mRemoved; }
      }

      #endregion

      #region Machines

      public ICollection GetAttachedMachines()
      {
         return ArrayList.ReadOnly(mMachines);
      }

      public void AttachDrsMachine(DrsMachine machine)
      {
         if (!mMachines.Contains(machine))
         {
            mMachines.Add(machine);
            mModified = true;
         }
      }

      public void DetachDrsMachine(DrsMachine machine)
      {
         if (mMachines.Contains(machine))
         {
            mMachines.Remove(machine);
            mModified = true;
         }
      }

      #endregion

      /// <summary>Takes the rule as it is now as unchanged.</summary>
      public void AcceptChanges()
      {
         mModified = false;
      }

      /// <summary>Marks the rule removed; it is sent as a removal, or not at all when new.</summary>
      public void Remove()
      {
         mRemoved = true;
      }

      /// <summary>The rule as the server takes it.</summary>
      public Vmomi.Cluster.RuleInfo ToRuleInfo()
      {
         Vmomi.VirtualMachineArray vms = new Vmomi.VirtualMachineArray();
         foreach (DrsMachine machine in mMachines)
         {
            vms.Append(machine.VirtualMachine);
         }
         Vmomi.Cluster.RuleInfo info;
         if (mAffinity)
         {
            Vmomi.Cluster.AffinityRuleSpec together = new Vmomi.Cluster.AffinityRuleSpec();
            together.Vm = vms;
            info = together;
         }
         else
         {
            Vmomi.Cluster.AntiAffinityRuleSpec apart = new Vmomi.Cluster.AntiAffinityRuleSpec();
            apart.Vm = vms;
            info = apart;
         }
         info.Key = mKey;
         info.Name = mName;
         info.Enabled = mEnabled;
         return info;
      }
   }
}
