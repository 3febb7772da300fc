/*
 * Provides the configuration-editor hardware page for the virtual machine's CPU count. It matches
 * no device and cannot be removed. Its summary and combo box read and write the editor's
 * OutSpec.NumCPUs directly. Activate fills the combo from the allowed NumCPU values, drops counts
 * above the target's current count or the guest OS maximum, and selects the configured count. If
 * that count was filtered out, it warns and appends the count. Changing the selection writes the
 * count back, marks the page dirty and refreshes its summary.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using VirtualInfrastructure;
using Vmomi.Vm;
using Vmomi.Vm.Device;
using VpxClient.Common.Localization;
using VpxClientCommon.Util;

namespace VpxClient.VMConfig
{
   public class HPVirtualCPU : HardwarePage
   {
      public HPVirtualCPU()
      {
         InitializeComponent();
      }

      public HPVirtualCPU(ConfigEditor ce) : base(ce)
      {
         InitializeComponent();

         mHelpID = 1087;
      }


     /// <summary>
     /// Clean up any resources being used.
     /// </summary>
     protected override void Dispose(bool disposing)
     {
        if (disposing)
        {
           if (components != null)
           {
              components.Dispose();
           }
        }
        base.Dispose(disposing);
     }

     #region Component Designer generated code
     /// <summary>
     /// Required method for Designer support - do not modify
     /// the contents of this method with the code editor.
     /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HPVirtualCPU));
         this.mVirtProcLbl = new System.Windows.Forms.Label();
         this.mCmbCPUs = new System.Windows.Forms.ComboBox();
         this.mWarning = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // mVirtProcLbl
         // 
         resources.ApplyResources(this.mVirtProcLbl, "mVirtProcLbl");
         this.mVirtProcLbl.Name = "mVirtProcLbl";
         // 
         // mCmbCPUs
         // 
         this.mCmbCPUs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         resources.ApplyResources(this.mCmbCPUs, "mCmbCPUs");
         this.mCmbCPUs.Items.AddRange(new object[] {
            resources.GetString("mCmbCPUs.Items"),
            resources.GetString("mCmbCPUs.Items1"),
            resources.GetString("mCmbCPUs.Items2")});
         this.mCmbCPUs.Name = "mCmbCPUs";
         this.mCmbCPUs.SelectedIndexChanged += new System.EventHandler(this.mCmbCPUs_SelectedIndexChanged);
         // 
         // mWarning
         // 
         resources.ApplyResources(this.mWarning, "mWarning");
         this.mWarning.Name = "mWarning";
         // 
         // HPVirtualCPU
         // 
         this.Controls.Add(this.mWarning);
         this.Controls.Add(this.mCmbCPUs);
         this.Controls.Add(this.mVirtProcLbl);
         resources.ApplyResources(this, "$this");
         this.Name = "HPVirtualCPU";
         this.ResumeLayout(false);

      }
     #endregion


      public override bool HandlesDevice(VirtualDevice dev)
      {
         // Returning false means this page is never chosen for a VirtualDevice; it stands for a
         // VM-level setting.
         return false;
      }


      public override HardwareRemoveType RemoveType
      {
         get
         {
            // None prevents the CPU page from being removed like a device.
            return HardwareRemoveType.None;
         }
      }


      public override string NewDeviceName(VirtualDevice device)
      {
         return Resource.GetString("CfgEdit.HPVirtualCPU.Label");
      }


      public override string SummarizeDevice(VirtualDevice device)
      {
         // The summary is built from OutSpec, so the device argument is expected to be null.
         VpxDebug.Assert(device == null, "HPVirtualCPU should never be called on a VirtualDevice");

         string summaryFmt = Resource.GetString("CfgEdit.HPVirtualCPU.SummaryFormat");
         return String.Format(summaryFmt, mCE.OutSpec.NumCPUs);
      }


      protected override void CheckPrivileges()
      {
         // Only an OK status is downgraded, so an earlier error status keeps priority over
         // Underprivileged.
         if (mStatus != DeviceStatus.OK)
            return;

         // Either a read-only CPU count in the hardware options or a missing CPUCount privilege
         // makes the page Underprivileged.
         if (mCE.Options.HardwareOptions.NumCpuReadonly || !mCE.Privileges.CPUCount)
            mStatus = DeviceStatus.Underprivileged;
      }


      public override void Activate(Object token, VirtualDevice device)
      {
         base.Activate(token, device);

         GuestOsDescriptor gos = ConfigHelpers.FindGOS(mCE.OutSpec.GuestId, mCE.Options, true);
         VpxDebug.Assert(gos != null, "No guest os with key '" + mCE.OutSpec.GuestId + "' is listed. Assuming GOS does not limit #cpus.");
         // Set to -1 when the guest OS is not found; the check gosMax > 0 below treats -1, and
         // also 0, as no limit.
         int gosMax;
         if (gos != null)
            gosMax = gos.SupportedMaxCPUs;
         else
            gosMax = -1;

         // A value of 0 or less disables the running-machine cap in the loop below.
         int startCPUs = mCE.Target.NumCpus;

         mCmbCPUs.Items.Clear();
         // Example: with NumCPU values 1, 2 and 4, target NumCpus 2 and a guest maximum of 4, the
         // list becomes 1 and 2. A configured count of 4 then leaves nothing selected.
         foreach (int count in ((ArrayObject) mCE.Options.HardwareOptions.NumCPU))
         {
            if (startCPUs > 0 && count > startCPUs)     // for running machine cannot remove CPUs
               continue;

            if (gosMax > 0 && count > gosMax)              // this cpu count is too much for this gos
               continue;

            mCmbCPUs.Items.Add(count.ToString());
            // Setting SelectedIndex raises SelectedIndexChanged, but the handler sees an unchanged
            // count and does nothing.
            if (count == mCE.OutSpec.NumCPUs)
               mCmbCPUs.SelectedIndex = mCmbCPUs.Items.Count - 1;
         }
         // At this point there are no settings available for this VirtualCPU that we can adjust
         // Show a message (and set it in the combobox so it stays behind the dialog).
         if (mCmbCPUs.SelectedIndex < 0)
         {
            Dialogs.ShowWarning(Resource.GetString("VMConfig.HPVirtualCPU.VMConfiguredCPU"),
                                Resource.GetString("VMConfig.HPVirtualCPU.VMProperties"),
                                MessageBoxButtons.OK, MessageBoxDefaultButton.Button1);
         // PR 549519 .  Just add the configured item to the list and select it.
         // Otherwise leaving the old one selected may display the num of cpus
         // incorrectly.
            mCmbCPUs.Items.Add(mCE.OutSpec.NumCPUs.ToString());
            // Selecting the appended item keeps the combo showing the configured count rather than
            // an earlier selection.
            mCmbCPUs.SelectedIndex = mCmbCPUs.Items.Count - 1;
         }

         mCE.SetPageInfo(Resource.GetString("VMConfig.HPVirtualCPU.VirtualCPUs"), "");
      }

      private void mCmbCPUs_SelectedIndexChanged(object sender, EventArgs e)
      {
         // Text is always a count string added by Activate. The comparison keeps programmatic
         // selections of the current value from marking the page dirty.
         Int32 cpus = Convert.ToInt32(mCmbCPUs.Text);
         if (cpus != mCE.OutSpec.NumCPUs)
         {
            mCE.OutSpec.NumCPUs = cpus;
            mCE.MarkDirty(mToken);
            mCE.UpdateSummary(mToken);
         }
      }


      private System.Windows.Forms.Label mWarning;
      private System.Windows.Forms.Label mVirtProcLbl;
      private System.Windows.Forms.ComboBox mCmbCPUs;
      private System.ComponentModel.IContainer components = null;
   }
}
