using System;
using System.Collections;

using VirtualInfrastructure;
using VpxClient.Cluster.ClusterProperties.DRS;

namespace VpxClient.Cluster.ClusterProperties.DAS
{
   /// <summary>
   /// The DRS automation level of each machine of the cluster: Default (the cluster's level), a
   /// level of its own, or Disabled. The cluster's level comes from the DRS editor, whose changes
   /// are passed on as ClusterLevelChanged. BuildReconfigureSpec turns the changes into the
   /// per-machine overrides of the cluster's configuration.
   /// </summary>
   internal class IVmAutomationEditorImpl : IVmAutomationEditor
   {
      #region Option of one machine

      /// <summary>One machine's level, and the level it had when loaded.</summary>
      private class VmAutomationOption : IVmAutomationOption
      {
         private Vmomi.VirtualMachine mVm;
         private string mVmName;
         private DrsAutomation.Level mInitialLevel;
         private DrsAutomation.Level mLevel;

         public VmAutomationOption(Vmomi.VirtualMachine vm, string vmName, DrsAutomation.Level level)
         {
            mVm = vm;
            mVmName = vmName;
            mInitialLevel = level;
            mLevel = level;
         }

         public Vmomi.VirtualMachine Vm
         {
            get { return mVm; }
         }

         public DrsAutomation.Level InitialLevel
         {
            get { return mInitialLevel; }
         }

         public string VmName
         {
            get { return mVmName; }
         }

         public DrsAutomation.Level DrsLevel
         {
            get { return mLevel; }
            set { mLevel = value; }
         }
      }

      #endregion

      #region Fields

      private IClusterDrsEditor mDrsEditor;
      private ArrayList mOptions = new ArrayList();

      #endregion

      public event EventHandler ClusterLevelChanged;

      /// <summary>
      /// Loads the machines and their overrides; a machine without one has the Default level. The
      /// DRS editor must be initialized, as its automation is the cluster's level.
      /// </summary>
      public void Attach(Vmomi.VirtualMachineArray vms, Vmomi.Cluster.DrsVmConfigInfoArray configs,
                         IClusterDrsEditor drsEditor)
      {
         if (mDrsEditor != null)
         {
            mDrsEditor.Automation.ChoiceChanged -= new EventHandler(OnClusterAutomationChanged);
         }
         mDrsEditor = drsEditor;
         mDrsEditor.Automation.ChoiceChanged += new EventHandler(OnClusterAutomationChanged);

         mOptions.Clear();
         Hashtable seen = new Hashtable();
         foreach (Vmomi.VirtualMachine vm in vms)
         {
            // A machine is listed once, even when more than one host reports it.
            if (vm == null || seen.ContainsKey(vm))
            {
               continue;
            }
            seen.Add(vm, null);
            DrsAutomation.Level level = DrsAutomation.Level.Default;
            if (configs != null)
            {
               foreach (Vmomi.Cluster.DrsVmConfigInfo config in configs)
               {
                  if (config.Key == vm)
                  {
                     level = DrsAutomation.EnumFromDrsBehavior(config.Behavior, config.Enabled);
                     break;
                  }
               }
            }
            string name = Common.Globals.Vmomi.Service.Inventory.GetName(vm);
            mOptions.Add(new VmAutomationOption(vm, name, level));
         }
      }

      #region IVmAutomationEditor Members

      /// <summary>The cluster's level, which a machine at Default has.</summary>
      public DrsAutomation.Level ClusterVmDefaultLevel
      {
         get
         {
            return mDrsEditor == null ? DrsAutomation.Level.Automated
                                      : (DrsAutomation.Level)mDrsEditor.Automation.GetChoice();
         }
      }

      public ICollection GetAutomationOptions()
      {
         return mOptions;
      }

      #endregion

      /// <summary>
      /// The changes of the machines' levels: a machine put back to Default loses its override,
      /// one that had none gets one, and a changed override is edited.
      /// </summary>
      public Vmomi.Cluster.DrsVmConfigSpecArray BuildReconfigureSpec(bool incremental)
      {
         Vmomi.Cluster.DrsVmConfigSpecArray specs = new Vmomi.Cluster.DrsVmConfigSpecArray();
         foreach (VmAutomationOption option in mOptions)
         {
            if (incremental && option.DrsLevel == option.InitialLevel)
            {
               continue;
            }
            Vmomi.Cluster.DrsVmConfigSpec spec = new Vmomi.Cluster.DrsVmConfigSpec();
            if (option.DrsLevel == DrsAutomation.Level.Default)
            {
               if (option.InitialLevel == DrsAutomation.Level.Default)
               {
                  continue;
               }
               spec.Operation_ = Vmomi.Option.ArrayUpdateSpec.Operation.remove;
               spec.RemoveKey = option.Vm;
            }
            else
            {
               spec.Operation_ = option.InitialLevel == DrsAutomation.Level.Default
                  ? Vmomi.Option.ArrayUpdateSpec.Operation.add : Vmomi.Option.ArrayUpdateSpec.Operation.edit;
               spec.Info = new Vmomi.Cluster.DrsVmConfigInfo();
               spec.Info.Key = option.Vm;
               BoolOptional enabled = null;
               spec.Info.Behavior = DrsAutomation.EnumToDrsBehavior(option.DrsLevel, ref enabled);
               spec.Info.Enabled = (bool?)enabled;
            }
            specs.Append(spec);
         }
         return specs;
      }

      private void OnClusterAutomationChanged(object sender, EventArgs e)
      {
         EventHandler handler = ClusterLevelChanged;
         if (handler != null)
         {
            handler(this, EventArgs.Empty);
         }
      }
   }
}
