using System;
using System.Text;
using Vim = Vmomi;
using System.Windows.Forms;
using VpxClient.Common.Localization;

namespace VpxClient.Cluster.ClusterProperties.General
{
   /// <summary>
   /// Implementation of the cluster editor interface
   /// The cluster editor object is designed to standardize the
   /// display of cluster information whether that display is in
   /// a dialog form, the wizard, or a property page.
   /// </summary>
   internal class IClusterEditorImpl : IClusterEditor
   {

      // Combine the cluster initialization and cluster
      // transmistion into one call when applying changes. The only scenario
      // could cause problem will be if the edit dialog/wizard is closed
      // abnormally (e.g. alt-tab). Then the edit dialog/wizard will go into
      // incremental mode, and cluster won't get RECONFIGURED.
      // In that case, you will have DRS off, but DRS option in the host
      // still grayed out, and the remember user's change.
      const bool mIncrementalUpdate = true;

      /// <summary>
      /// Set by the hosting page before Reconfigure runs; BuildClusterReconfigSpec reads it without
      /// a null check.
      /// </summary>
      private DRS.ClusterDrsPowerManagementControl mClusterDPMHostEditor = null;
      public DRS.ClusterDrsPowerManagementControl ClusterDPMHostEditor
      {

         get
         {
            return mClusterDPMHostEditor;
         }
         set { mClusterDPMHostEditor = value; }
      }
      /// <summary>
      /// The cluster being edited; assigned in Initialize, which must run before Reconfigure,
      /// BuildClusterReconfigSpec or GetClusterVMs.
      /// </summary>
      Vim.ClusterComputeResource mCluster;
      /// <summary>
      /// Settings as read from the server in Initialize; the DPM part is sent back unchanged in
      /// every reconfigure spec.
      /// </summary>
      Vim.Cluster.ConfigInfoEx mClusterConfigInfo;
      Vim.Cluster.ConfigSpecEx mClusterConfigSpec;

      public IClusterEditorImpl()
      {
      }

      /*
       * Saved states to compare changes
       */
      bool mDPMEnabledInitially;

      DRS.IClusterDrsEditorImpl mClusterDrsEditor = new DRS.IClusterDrsEditorImpl();
      DAS.IClusterDasEditorImpl mClusterDasEditor = new DAS.IClusterDasEditorImpl();
      ClusterProperties.DRS.Rules.IClusterRulesEditorImpl mClusterRulesEditor = new ClusterProperties.DRS.Rules.IClusterRulesEditorImpl();
      Common.ControlBinding.TextField mClusterName = new VpxClient.Common.ControlBinding.TextField();
      DAS.IVmAutomationEditorImpl mVmAutomationEditor = new DAS.IVmAutomationEditorImpl();
      DAS.IVmAvailabilityEditorImpl mVmAvailabilityEditor = new DAS.IVmAvailabilityEditorImpl();

      Vim.Vm.ConfigInfo.SwapPlacementType mSwapPlacementType = Vim.Vm.ConfigInfo.SwapPlacementType.inherit;
      EVC.IClusterEVCEditorImplTrans mClusterEVCEditor = new EVC.IClusterEVCEditorImplTrans();

      /// <summary>
      /// Loads the cluster configuration from the Vi server and generates defaults
      /// for VM settings expected by that cluster.
      /// </summary>
      /// <param name="cluster">The cluster of interest</param>
      public void Initialize(Vim.ClusterComputeResource cluster)
      {
         mCluster = cluster;
         // The "as" cast gives null for any other result type; the assert below is the only check,
         // and the next lines dereference it.
         mClusterConfigInfo = mCluster.GetConfigurationEx() as Vim.Cluster.ConfigInfoEx;
         
         VpxDebug.Assert(null != mClusterConfigInfo);
         mClusterConfigSpec = Vim.Cluster.ConfigSpecEx.NewInstance();

         mClusterName.Text = VpxClient.Common.Globals.Vmomi.Service.Inventory.GetName(mCluster);
         // Setting Text marks the field modified, so the flag is cleared to keep Reconfigure from
         // renaming a cluster whose name is unchanged.
         mClusterName.Modified = false;
         
         // The cast throws if the server leaves Enabled unset.
         mDPMEnabledInitially = (bool)mClusterConfigInfo.DpmConfigInfo.Enabled;

         mClusterDrsEditor.Initialize(mClusterConfigInfo.DrsConfig);
         mClusterDasEditor.Initialize(mClusterConfigInfo.DasConfig);

         mClusterRulesEditor.Initialize(mClusterConfigInfo.Rule, mCluster);

         // Setup Cluster EVC editor (transitional.)
         // EVCCapable is set explicitly in both cases, even if the editor is never initialized.
         if (VpxClient.Common.Globals.Vmomi.IsPlutoVcServer)
         {
            EVCClusterCapable.EVCCapable = true;
            try
            {
               // A failure here is only logged, so the dialog still opens while EVCCapable stays
               // true and Reconfigure still reads this editor.
               mClusterEVCEditor.Initialize(mCluster.TransitionalEVCManager());
            }
            catch (Exception e)
            {
               VirtualInfrastructure.Utils.Log.Trace(e);
            }
         }
         else
         {
            EVCClusterCapable.EVCCapable = false;
         }


         // Default VM settings
         // We need all VMs incl templates in clusters for DPM/DAS/... so no Filter String is used
         Vim.VirtualMachineArray clusterVms = GetClusterVirtualMachineArray();

         // The automation editor is handed the DRS editor, so it has to be initialized before this
         // call.
         mVmAutomationEditor.Attach(clusterVms, mClusterConfigInfo.DrsVmConfig, mClusterDrsEditor);
         mVmAvailabilityEditor.Initialize(clusterVms, mClusterConfigInfo.DasVmConfig);

         // A missing or empty value means inherit; a non-empty value not in the enum makes
         // Enum.Parse throw, and the match ignores case.
         if (mClusterConfigInfo.VmSwapPlacement != null && mClusterConfigInfo.VmSwapPlacement != String.Empty)
         {
            mSwapPlacementType = (Vim.Vm.ConfigInfo.SwapPlacementType)Enum.Parse(typeof(Vim.Vm.ConfigInfo.SwapPlacementType), mClusterConfigInfo.VmSwapPlacement, true);
         }
         else
         {
             mSwapPlacementType = Vim.Vm.ConfigInfo.SwapPlacementType.inherit;
         }
      }

      /// <summary>
      /// Gathers VMs host by host; a VM is listed once per host that reports it, and a cluster with
      /// no hosts gives an empty array.
      /// </summary>
      private Vim.VirtualMachineArray GetClusterVirtualMachineArray()
      {
         Vim.HostSystemArray hostArray = mCluster.GetHost();
         Vim.VirtualMachineArray result = new Vim.VirtualMachineArray();
         foreach (Vim.HostSystem host in hostArray)
         {
            Vim.VirtualMachineArray vmArray = host.GetVm();
            foreach(Vim.VirtualMachine vm in vmArray)
            {
              result.Append(vm);
            }
         }
         return result;
      }

      /// <summary>
      /// Re-configure the cluster
      /// </summary>
      /// <returns>true if reconfigure go well, else false</returns>
      public bool Reconfigure()
      {
         // The spec is built before any prompt, so cancelling below leaves the server untouched
         // and the editors keep their state.
         Vim.Cluster.ConfigSpecEx spec = BuildClusterReconfigSpec();

         // double check if the user really want to turn on DPM
         // before turing DRS on, user has to confirm again on this.
         // This message is not shown on incremental mode since "Turn on DRS" and 
         // "Turn On DPM" are done in 2 reconfigure calls.
         if (!mDPMEnabledInitially && spec.DpmConfig.Enabled == true
            && spec.DrsConfig.Enabled == true)
         {
             DialogResult res = VpxClient.Common.Controls.DialogBox.ShowWarning(MessageBoxButtons.OKCancel,
                 MessageBoxDefaultButton.Button2,
                "General.IClusterEditorImpl.EnableDPM",
                null, true, "Common.Controls.DialogBox.HintText.ShowMessage");

             if (res == DialogResult.Cancel)
             {
                 // user choose no
                 return false;
             }
         }

         // check if DRS transition from on to off
         bool drsOptionConfirmed = true;
         // Any state other than true, including unset, counts as DRS being switched off.
         if (spec.DrsConfig.Enabled != true)
         {
            VmomiSupport.ClusterNode cNode = (VmomiSupport.ClusterNode)VpxClient.Common.Globals.Vmomi.Service.Inventory.GetNode(mCluster);

            VmomiSupport.ResourcePoolNode rootPool = cNode.RootResourcePool;
            if (rootPool != null)
            {
               foreach (VmomiSupport.InventoryTreeNode node in rootPool.childNodes)
               {
                  // Only the first child that is a resource pool triggers the warning; other child
                  // nodes are skipped.
                  if (node.ManagedObject is Vim.ResourcePool)
                  {
                     string msg = Resource.GetString("General.IClusterEditorImpl.DisableDRS");
                     if (VpxClientCommon.Util.Dialogs.ShowWarning(msg, Resource.GetString("Common.Util.Warning"),
                        MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2) == DialogResult.No)
                     {
                        // user choose no
                        drsOptionConfirmed = false;
                     }
                     // step down from first found resource pool node to validate only
                     // direct descendants of the root resource pool.
                     break;
                  }
               }
            }
         }

         if( drsOptionConfirmed )
         {
            // The cluster settings are sent before the rename and the EVC change, so a failure
            // here stops both.
            mCluster.ReconfigureEx(spec, true);
            // Trimming goes through the binding and may set Modified, which is why the check comes
            // after it.
            ClusterName.Text = ClusterName.Text.Trim();

            if (mClusterName.Modified)
            {
               mCluster.Rename(ClusterName.Text);
               mClusterName.Modified = false;
            }

            // Transition EVC configuration
            if (EVCClusterCapable.EVCCapable)
            {
               VpxClient.Cluster.ClusterProperties.EVC.EVCMode.Mode newEvcMode = 
                  (VpxClient.Cluster.ClusterProperties.EVC.EVCMode.Mode)mClusterEVCEditor.ConfigToEVCMode.GetChoice();
               // The EVC change is made only when the chosen mode differs from the configured one.
               if (mClusterEVCEditor.ConfiguredEVCMode != newEvcMode)
               {
                  mClusterEVCEditor.SetEVCEnabled(newEvcMode);
               }
            }
         }
         // False means the user backed out of a prompt and nothing was sent.
         return drsOptionConfirmed;
      }

      /// <summary>
      /// Construct the configuration specification for the cluster configuration
      /// </summary>
      /// <returns>Cluster configuration specification for the cluster.</returns>
      private Vim.Cluster.ConfigSpecEx BuildClusterReconfigSpec()
      {
         // Each call returns a fresh spec and leaves the field mClusterConfigSpec as Initialize
         // set it.
         Vim.Cluster.ConfigSpecEx spec = new Vim.Cluster.ConfigSpecEx();
         spec.DasVmConfigSpec = mVmAvailabilityEditor.BuildReconfigureSpec(mIncrementalUpdate);
         spec.DrsVmConfigSpec = mVmAutomationEditor.BuildReconfigureSpec(mIncrementalUpdate);
         spec.DasConfig = mClusterDasEditor.BuildReconfigureSpec();
         spec.DrsConfig = mClusterDrsEditor.BuildReconfigureSpec();
         spec.RulesSpec = mClusterRulesEditor.BuildReconfigureSpec(mIncrementalUpdate);
         // The DPM settings are copied from what was loaded and not from any editor.
         spec.DpmConfig = mClusterConfigInfo.DpmConfigInfo;
         // Throws NullReferenceException if ClusterDPMHostEditor was never assigned.
         spec.DpmHostConfigSpec = mClusterDPMHostEditor.BuildReconfigureSpec();
         // The enum goes out under its server-side name; inherit is sent when no placement was
         // loaded.
         spec.VmSwapPlacement = VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(mSwapPlacementType);
         return spec;
      }

      public DRS.IClusterDrsEditor ClusterDrsEditor
      {
         get { return mClusterDrsEditor; }
      }

      public DAS.IClusterDasEditor ClusterDasEditor
      {
         get { return mClusterDasEditor; }
      }

      public ClusterProperties.DRS.Rules.IClusterRulesEditor ClusterRulesEditor
      {
         get { return mClusterRulesEditor; }
      }

      public Common.ControlBinding.ITextField ClusterName
      {
         get
         {
            VpxDebug.Assert(null != mClusterName);
            return mClusterName;
         }
      }

      public Vim.Vm.ConfigInfo.SwapPlacementType SwapPlacement
      {
         get { return mSwapPlacementType; }
         set { mSwapPlacementType = value; }
      }

      public DAS.IVmAutomationEditor VmAutomationEditor
      {
         get { return mVmAutomationEditor; }
      }

      public DAS.IVmAvailabilityEditor VmAvailabilityEditor
      {
         get { return mVmAvailabilityEditor; }
      }

      public Vim.Cluster.ConfigInfoEx ClusterConfigInfo
      {
         get { return mClusterConfigInfo; }
      }
      /// <summary>
      /// Same host-by-host collection as GetClusterVirtualMachineArray, with the same duplicate and
      /// empty-cluster behaviour.
      /// </summary>
      public Vim.VirtualMachineArray GetClusterVMs()
      {
         Vim.VirtualMachineArray vmArr = new Vim.VirtualMachineArray();
         Vim.HostSystemArray hosts = mCluster.GetHost();
         foreach (Vim.HostSystem host in hosts)
         {
            Vim.VirtualMachineArray vms = host.GetVm();
            foreach (Vim.VirtualMachine vm in vms)
            {
               vmArr.Append(vm);
            }
         }
         return vmArr;
      }

      public VpxClient.Cluster.ClusterProperties.EVC.IClusterEVCEditor ClusterEVCEditor
      {
         get { return mClusterEVCEditor; }
      }
   }

}
