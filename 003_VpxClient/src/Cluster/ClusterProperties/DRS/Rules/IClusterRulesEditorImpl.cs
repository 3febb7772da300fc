using System;
using System.Collections;

namespace VpxClient.Cluster.ClusterProperties.DRS.Rules
{
   /// <summary>
   /// The DRS rules of a cluster for the rules page: the rules the cluster has, and those the
   /// user adds, changes or removes, over the machines of the cluster's hosts. BuildReconfigureSpec
   /// makes the changes to send.
   /// </summary>
   internal class IClusterRulesEditorImpl : IClusterRulesEditor
   {
      #region Fields

      private Vmomi.ClusterComputeResource mCluster;
      private ArrayList mRules = new ArrayList();
      private Hashtable mMachines = new Hashtable();
      private ArrayList mMachineOrder = new ArrayList();

      #endregion

      /// <summary>Loads the cluster's machines and its rules.</summary>
      public void Initialize(Vmomi.Cluster.RuleInfoArray rules, Vmomi.ClusterComputeResource cluster)
      {
         mCluster = cluster;
         mRules.Clear();
         mMachines.Clear();
         mMachineOrder.Clear();
         foreach (Vmomi.HostSystem host in cluster.GetHost())
         {
            foreach (Vmomi.VirtualMachine vm in host.GetVm())
            {
               GetDrsMachine(vm);
            }
         }
         if (rules == null)
         {
            return;
         }
         foreach (Vmomi.Cluster.RuleInfo info in rules)
         {
            Vmomi.VirtualMachineArray vms = info is Vmomi.Cluster.AffinityRuleSpec
               ? ((Vmomi.Cluster.AffinityRuleSpec)info).Vm
               : info is Vmomi.Cluster.AntiAffinityRuleSpec ? ((Vmomi.Cluster.AntiAffinityRuleSpec)info).Vm : null;
            DrsRule rule = new DrsRule(info.Key, info.Name, info.Enabled != false, info is Vmomi.Cluster.AffinityRuleSpec);
            if (vms != null)
            {
               foreach (Vmomi.VirtualMachine vm in vms)
               {
                  rule.AttachDrsMachine(GetDrsMachine(vm));
               }
            }
            // Its changes count from the rule as loaded.
            rule.AcceptChanges();
            mRules.Add(rule);
         }
      }

      #region IClusterRulesEditor Members

      public DrsRule AddRule(ICollection drsMachines, bool enable, string name, bool affinity)
      {
         DrsRule rule = new DrsRule(name, enable, affinity);
         foreach (DrsMachine machine in drsMachines)
         {
            rule.AttachDrsMachine(machine);
         }
         mRules.Add(rule);
         return rule;
      }

      public Vmomi.ClusterComputeResource ParentCluster
      {
         get { return mCluster; }
      }

      /// <summary>The rules shown: those not removed.</summary>
      public ICollection DrsRulesCollection
      {
         get
         {
            ArrayList rules = new ArrayList();
            foreach (DrsRule rule in mRules)
            {
               if (!rule.Removed)
               {
                  rules.Add(rule);
               }
            }
            return rules;
         }
      }

      /// <summary>The machine's entry; a machine met the first time gets one.</summary>
      public DrsMachine GetDrsMachine(Vmomi.VirtualMachine virtualMachine)
      {
         DrsMachine machine = (DrsMachine)mMachines[virtualMachine.Suid];
         if (machine == null)
         {
            machine = new DrsMachine(virtualMachine,
                                     Common.Globals.Vmomi.Service.Inventory.GetName(virtualMachine));
            mMachines.Add(virtualMachine.Suid, machine);
            mMachineOrder.Add(machine);
         }
         return machine;
      }

      public ICollection GetDrsMachinesCollection()
      {
         return ArrayList.ReadOnly(mMachineOrder);
      }

      #endregion

      /// <summary>
      /// The changes of the rules: a removed rule the cluster has is removed by its key, a new one
      /// added (a new rule removed again is not sent), and a changed one edited.
      /// </summary>
      public Vmomi.Cluster.RuleSpecArray BuildReconfigureSpec(bool incremental)
      {
         Vmomi.Cluster.RuleSpecArray specs = new Vmomi.Cluster.RuleSpecArray();
         foreach (DrsRule rule in mRules)
         {
            Vmomi.Cluster.RuleSpec spec = new Vmomi.Cluster.RuleSpec();
            if (rule.Removed)
            {
               if (rule.IsNew)
               {
                  continue;
               }
               spec.Operation_ = Vmomi.Option.ArrayUpdateSpec.Operation.remove;
               spec.RemoveKey = rule.Key;
            }
            else if (rule.IsNew)
            {
               spec.Operation_ = Vmomi.Option.ArrayUpdateSpec.Operation.add;
               spec.Info = rule.ToRuleInfo();
            }
            else if (rule.Modified || !incremental)
            {
               spec.Operation_ = Vmomi.Option.ArrayUpdateSpec.Operation.edit;
               spec.Info = rule.ToRuleInfo();
            }
            else
            {
               continue;
            }
            specs.Append(spec);
         }
         return specs;
      }
   }
}
