/*
 * Edits a virtual machine's power behaviour: hard, soft or default handling for shutdown, restart
 * and suspend, plus guest script and tools options. The constructor fills the three combo boxes
 * with indexes 0 hard, 1 soft and 2 default. Soft suspend is listed only when the original
 * config's default suspend type is soft, and mHidingSoftSuspend records that choice. Activate
 * loads the controls from mCE.OutSpec; the combo handlers write power types back at once, while
 * Deactivate copies the checkbox values into OutSpec.Tools. ComboFromPowerOp, ComboToPowerOp and
 * their Hack variants translate between list indexes and power op types, and they must match the
 * item order the constructor builds.
 */
namespace VpxClient.VMConfig {
   using System;
   using System.ComponentModel;
   using System.Windows.Forms;
   using EvteTo.CustomControls;

   public class OPPower : VpxClient.VMConfig.GenericPage {
      private PictureBox staticStop;
      private PictureBox pictureBox1;
      private PictureBox pictureBox2;
      private Label label2;
      private PictureBox pictureBox3;
      private GroupBox grpPower;
      private ComboBox cmbRestart;
      private ComboBox cmbSuspend;
      private ComboBox cmbShutdown;
      private GroupBox grpScripts;
      private CheckBox chkScriptPowerOff;
      private CheckBox chkScriptSuspend;
      private CheckBox chkScriptResume;
      private CheckBox chkScriptPoweron;
      private GroupBox grpAdvanced;
      private CheckBox chkAutoUpgrade;
      private CheckBox chkSynchTime;

      // Container for all the components on this page,
      // and owns all data that needs to be disposed.
      private System.ComponentModel.IContainer components;

      /// <summary>
      /// Server enum names for the two tools upgrade policies; Activate and Deactivate compare and
      /// store these strings rather than the enum values.
      /// </summary>
      string mStringAutoUpgrade;
      string mStringManualUpgrade;
      string mSummaryHard;
      string mSummarySoft;
      string mSummaryPreset;
      /// <summary>
      /// True when the suspend list is [hard, default], which moves the default entry from index 2
      /// to 1; the Hack mapping functions depend on it.
      /// </summary>
      bool   mHidingSoftSuspend;

      public OPPower() : base() {
         InitializeComponent();
      }

      public OPPower(ConfigEditor ce) : base(ce) {
         InitializeComponent();
         
         mName   = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPPower.Title");
         mHelpID = 1098;

         mStringAutoUpgrade   = VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(Vmomi.Vm.ToolsConfigInfo.UpgradePolicy.upgradeAtPowerCycle);
         mStringManualUpgrade = VirtualInfrastructure.Utils.TypeOps.ServerGivenEnumName(Vmomi.Vm.ToolsConfigInfo.UpgradePolicy.manual);                  

         mSummaryHard   = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPPower.SummaryHard");
         mSummarySoft   = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPPower.SummarySoft");
         mSummaryPreset = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPPower.SummaryPreset");

         chkScriptPowerOff.Text = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPPower.ScriptPowerOff");

         string allDefault      = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPPower.AllDefault");
         string unknownDefault  = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPPower.UnknownDefault");

         // Replaces the items InitializeComponent loaded from resources; the order added here is
         // the index order the mapping functions assume.
         cmbShutdown.Items.Clear();
         string hard = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPPower.ShutdownHard");
         string soft = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPPower.ShutdownSoft");
         cmbShutdown.Items.Add(hard);
         cmbShutdown.Items.Add(soft);
         // The third entry names the default type. "hard" shows the hard text, any other non-null
         // value shows the soft text, and null shows the unknown-default text.
         if (mCE.OutSpec.PowerOpInfo.DefaultPowerOffType != null) {
            if (mCE.OutSpec.PowerOpInfo.DefaultPowerOffType == "hard") {
               cmbShutdown.Items.Add(string.Format(allDefault, hard));
            } else {
               cmbShutdown.Items.Add(string.Format(allDefault, soft));
            }
         } else {
            cmbShutdown.Items.Add(unknownDefault);
         }

         cmbRestart.Items.Clear();
         hard = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPPower.RestartHard");
         soft = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPPower.RestartSoft");
         cmbRestart.Items.Add(hard);
         cmbRestart.Items.Add(soft);
         if (mCE.OutSpec.PowerOpInfo.DefaultResetType != null) {
            if (mCE.OutSpec.PowerOpInfo.DefaultResetType == "hard") {
               cmbRestart.Items.Add(string.Format(allDefault, hard));
            } else {
               cmbRestart.Items.Add(string.Format(allDefault, soft));
            }
         } else {
            cmbRestart.Items.Add(unknownDefault);
         }

         cmbSuspend.Items.Clear();
         hard = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPPower.SuspendHard");
         soft = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPPower.SuspendSoft");
         cmbSuspend.Items.Add(hard);
         // Soft suspend is offered only when the original config's default suspend type is soft;
         // with no OrigConfig or DefaultPowerOps it is hidden.
         if ((mCE.OrigConfig != null) &&
             (mCE.OrigConfig.DefaultPowerOps != null) &&
             (mCE.OrigConfig.DefaultPowerOps.SuspendType == "soft")) {
            mHidingSoftSuspend = false;
            cmbSuspend.Items.Add(soft);
         } else {
            mHidingSoftSuspend = true;
         }
         if (mCE.OutSpec.PowerOpInfo.DefaultSuspendType != null) {
            if (mCE.OutSpec.PowerOpInfo.DefaultSuspendType == "hard") {
               cmbSuspend.Items.Add(string.Format(allDefault, hard));
            } else {
               cmbSuspend.Items.Add(string.Format(allDefault, soft));
            }
         } else {
            cmbSuspend.Items.Add(unknownDefault);
         }
      }

      /// <summary>
      /// Only the shutdown setting feeds the summary, which is why only OnShutdownChanged refreshes
      /// it.
      /// </summary>
      public override string GetSummary() {
         Vmomi.Vm.DefaultPowerOpInfo.PowerOpType o = ConfigHelpers.PowerOpFromString(mCE.OutSpec.PowerOpInfo.PowerOffType);
         
         switch (o) {
         case(Vmomi.Vm.DefaultPowerOpInfo.PowerOpType.hard):
            return mSummaryHard;
         case(Vmomi.Vm.DefaultPowerOpInfo.PowerOpType.soft):
            return mSummarySoft;
         case(Vmomi.Vm.DefaultPowerOpInfo.PowerOpType.preset):
            return mSummaryPreset;
         // After the assert, an unmapped value falls back to the preset text.
         default:
            VpxDebug.Assert(false, "Unrecognized Power Option");
            return mSummaryPreset;
         }
      }


      public override void Activate(ListViewEx list, ListViewItem item) {
         base.Activate(list, item);

         // The power, scripts and advanced groups are editable only while powered off and with the
         // Settings privilege.
         bool isPowerChangeEnabled = (mCE.VMPowerState == Vmomi.VirtualMachine.PowerState.poweredOff);

         // Setting SelectedIndex raises SelectedIndexChanged; the handlers write OutSpec only when
         // mIsActivated is true, which is set at the end of this method.
         cmbShutdown.SelectedIndex = ComboFromPowerOp(ConfigHelpers.PowerOpFromString(mCE.OutSpec.PowerOpInfo.PowerOffType));
         cmbRestart.SelectedIndex  = ComboFromPowerOp(ConfigHelpers.PowerOpFromString(mCE.OutSpec.PowerOpInfo.ResetType));
         cmbSuspend.SelectedIndex  = ComboFromPowerOpHack(ConfigHelpers.PowerOpFromString(mCE.OutSpec.PowerOpInfo.SuspendType));

         grpPower.Enabled = mCE.Privileges.Settings && isPowerChangeEnabled;
         if (mCE.OutSpec.Tools != null) {
            // These flags are nullable, so an unset flag shows as checked and only an explicit
            // false unchecks it. For example, AfterPowerOn null gives null == false as false, and
            // the negation makes it true.
            chkScriptPoweron.Checked  = !(mCE.OutSpec.Tools.AfterPowerOn == false);
            chkScriptSuspend.Checked  = !(mCE.OutSpec.Tools.BeforeGuestStandby == false);
            chkScriptResume.Checked   = !(mCE.OutSpec.Tools.AfterResume == false);
            chkScriptPowerOff.Checked = !(mCE.OutSpec.Tools.BeforeGuestShutdown == false);

            grpScripts.Enabled = mCE.Privileges.Settings && isPowerChangeEnabled;

         } else {
            // With no Tools section the scripts group is disabled, and Deactivate writes no script
            // flags.
            grpScripts.Enabled = false;
         }

         grpAdvanced.Enabled = mCE.Privileges.Settings && isPowerChangeEnabled;
         // The advanced group is shown only if Tools carries an upgrade policy or a time sync
         // flag; each checkbox is hidden on its own when its value is null.
         grpAdvanced.Visible = mCE.OutSpec.Tools != null &&
                               (mCE.OutSpec.Tools.ToolsUpgradePolicy != null ||
                                mCE.OutSpec.Tools.SyncTimeWithHost != null);
         if (mCE.OutSpec.Tools == null || mCE.OutSpec.Tools.ToolsUpgradePolicy == null) {
            chkAutoUpgrade.Hide();
         } else {
            chkAutoUpgrade.Show();
            // Case-insensitive match: manual unchecks the box, upgradeAtPowerCycle checks it, and
            // any other policy string shows an indeterminate three-state box.
            if (string.Compare(mCE.OutSpec.Tools.ToolsUpgradePolicy, mStringManualUpgrade, true) == 0) {
               chkAutoUpgrade.ThreeState = false;
               chkAutoUpgrade.Checked = false;
            } else if (string.Compare(mCE.OutSpec.Tools.ToolsUpgradePolicy, mStringAutoUpgrade, true) == 0) {
               chkAutoUpgrade.ThreeState = false;
               chkAutoUpgrade.Checked = true;
            } else {
               // unknown: gray
               chkAutoUpgrade.ThreeState = true;
               chkAutoUpgrade.CheckState = CheckState.Indeterminate;
            }
         }

         if (mCE.OutSpec.Tools == null || mCE.OutSpec.Tools.SyncTimeWithHost == null) {
            chkSynchTime.Hide();
         } else {
            chkSynchTime.Show();
            chkSynchTime.Checked = mCE.OutSpec.Tools.SyncTimeWithHost == true;
         }

         mIsActivated = true;
      }

      public override bool Deactivate() {
         // Script flags are written whenever Tools exists and the Settings privilege is held,
         // whether or not grpScripts was enabled.
         if (mCE.OutSpec.Tools != null && mCE.Privileges.Settings) {
            mCE.OutSpec.Tools.AfterPowerOn        = chkScriptPoweron.Checked;
            mCE.OutSpec.Tools.BeforeGuestStandby  = chkScriptSuspend.Checked;
            mCE.OutSpec.Tools.AfterResume         = chkScriptResume.Checked;
            mCE.OutSpec.Tools.BeforeGuestShutdown = chkScriptPowerOff.Checked;
         }
         if (grpAdvanced.Visible && grpAdvanced.Enabled) {
            if (chkAutoUpgrade.Visible) {
               // An indeterminate box means the policy matched neither known value, so the
               // original config's policy is copied back instead of being replaced.
               if (chkAutoUpgrade.CheckState != CheckState.Indeterminate) {
                  mCE.OutSpec.Tools.ToolsUpgradePolicy = chkAutoUpgrade.Checked ? mStringAutoUpgrade : mStringManualUpgrade;
               } else { // don't modify original setting
                  if (mCE.OrigConfig != null) {
                     mCE.OutSpec.Tools.ToolsUpgradePolicy = mCE.OrigConfig.Tools.ToolsUpgradePolicy;
                  }
               }
            }
            if (chkSynchTime.Visible) {
               mCE.OutSpec.Tools.SyncTimeWithHost = chkSynchTime.Checked;
            }
         }
         // Leaving the page is always accepted.
         return true;
      }

      // ------------------------------------------------------------------
      // Power Functions
      // ------------------------------------------------------------------
      protected int ComboFromPowerOp(Vmomi.Vm.DefaultPowerOpInfo.PowerOpType p) {
         // The index order matches the constructor's items: hard 0, soft 1, default 2. An unknown
         // type asserts and selects the default entry.
         switch (p) {
         case(Vmomi.Vm.DefaultPowerOpInfo.PowerOpType.hard):
            return 0;
         case(Vmomi.Vm.DefaultPowerOpInfo.PowerOpType.soft):
            return 1;
         case(Vmomi.Vm.DefaultPowerOpInfo.PowerOpType.preset):
            return 2;
         default:
            VpxDebug.Assert(false);
            return 2;
         }
      }
      /// <summary>
      /// Inverse of ComboFromPowerOp. An index outside 0 to 2, such as -1 when nothing is selected,
      /// asserts and yields preset.
      /// </summary>
      protected Vmomi.Vm.DefaultPowerOpInfo.PowerOpType ComboToPowerOp(int i) {
         switch (i) {
         case(0):
            return Vmomi.Vm.DefaultPowerOpInfo.PowerOpType.hard;
         case(1):
            return Vmomi.Vm.DefaultPowerOpInfo.PowerOpType.soft;
         case(2):
            return Vmomi.Vm.DefaultPowerOpInfo.PowerOpType.preset;
         default:
            VpxDebug.Assert(false);
            return Vmomi.Vm.DefaultPowerOpInfo.PowerOpType.preset;
         }
      }

      /// <summary>
      /// Suspend mapping that allows for the hidden soft entry. With soft hidden, hard is 0 and
      /// preset is 1, so a preset suspend type selects index 1 instead of 2; soft asserts and also
      /// maps to 1.
      /// </summary>
      protected int ComboFromPowerOpHack(Vmomi.Vm.DefaultPowerOpInfo.PowerOpType p) {
         if (mHidingSoftSuspend) {
            switch (p) {
            case(Vmomi.Vm.DefaultPowerOpInfo.PowerOpType.hard):
               return 0;
            case(Vmomi.Vm.DefaultPowerOpInfo.PowerOpType.preset):
               return 1;
            default:
               VpxDebug.Assert(false);
               return 1;
            }
         } else {
            return ComboFromPowerOp(p);
         }
      }
      /// <summary>
      /// Inverse of ComboFromPowerOpHack; with soft hidden, index 1 means preset and never soft.
      /// </summary>
      protected Vmomi.Vm.DefaultPowerOpInfo.PowerOpType ComboToPowerOpHack(int i) {
         if (mHidingSoftSuspend) {
            switch (i) {
            case(0):
               return Vmomi.Vm.DefaultPowerOpInfo.PowerOpType.hard;
            case(1):
               return Vmomi.Vm.DefaultPowerOpInfo.PowerOpType.preset;
            default:
               VpxDebug.Assert(false);
               return Vmomi.Vm.DefaultPowerOpInfo.PowerOpType.preset;
            }
         } else {
            return ComboToPowerOp(i);
         }
      }

      // ------------------------------------------------------------------
      // Release all data owned by this form.
      // ------------------------------------------------------------------
      protected override void Dispose( bool disposing ) {
         if( disposing ) {
            if (components != null) {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Builds the three groups from resources and wires each combo's SelectedIndexChanged. The
      /// constructor clears the two combo items loaded here and rebuilds them.
      /// </summary>
      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OPPower));
         this.grpPower = new System.Windows.Forms.GroupBox();
         this.cmbSuspend = new System.Windows.Forms.ComboBox();
         this.cmbRestart = new System.Windows.Forms.ComboBox();
         this.pictureBox3 = new System.Windows.Forms.PictureBox();
         this.label2 = new System.Windows.Forms.Label();
         this.pictureBox2 = new System.Windows.Forms.PictureBox();
         this.pictureBox1 = new System.Windows.Forms.PictureBox();
         this.cmbShutdown = new System.Windows.Forms.ComboBox();
         this.staticStop = new System.Windows.Forms.PictureBox();
         this.grpScripts = new System.Windows.Forms.GroupBox();
         this.chkScriptPowerOff = new System.Windows.Forms.CheckBox();
         this.chkScriptSuspend = new System.Windows.Forms.CheckBox();
         this.chkScriptResume = new System.Windows.Forms.CheckBox();
         this.chkScriptPoweron = new System.Windows.Forms.CheckBox();
         this.grpAdvanced = new System.Windows.Forms.GroupBox();
         this.chkSynchTime = new System.Windows.Forms.CheckBox();
         this.chkAutoUpgrade = new System.Windows.Forms.CheckBox();
         this.grpPower.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.staticStop)).BeginInit();
         this.grpScripts.SuspendLayout();
         this.grpAdvanced.SuspendLayout();
         this.SuspendLayout();
         // 
         // grpPower
         // 
         resources.ApplyResources(this.grpPower, "grpPower");
         this.grpPower.Controls.Add(this.cmbSuspend);
         this.grpPower.Controls.Add(this.cmbRestart);
         this.grpPower.Controls.Add(this.pictureBox3);
         this.grpPower.Controls.Add(this.label2);
         this.grpPower.Controls.Add(this.pictureBox2);
         this.grpPower.Controls.Add(this.pictureBox1);
         this.grpPower.Controls.Add(this.cmbShutdown);
         this.grpPower.Controls.Add(this.staticStop);
         this.grpPower.Name = "grpPower";
         this.grpPower.TabStop = false;
         // 
         // cmbSuspend
         // 
         resources.ApplyResources(this.cmbSuspend, "cmbSuspend");
         this.cmbSuspend.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cmbSuspend.Items.AddRange(new object[] {
            resources.GetString("cmbSuspend.Items"),
            resources.GetString("cmbSuspend.Items1")});
         this.cmbSuspend.Name = "cmbSuspend";
         this.cmbSuspend.SelectedIndexChanged += new System.EventHandler(this.OnSuspendChanged);
         // 
         // cmbRestart
         // 
         resources.ApplyResources(this.cmbRestart, "cmbRestart");
         this.cmbRestart.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cmbRestart.Items.AddRange(new object[] {
            resources.GetString("cmbRestart.Items"),
            resources.GetString("cmbRestart.Items1")});
         this.cmbRestart.Name = "cmbRestart";
         this.cmbRestart.SelectedIndexChanged += new System.EventHandler(this.OnRestartChanged);
         // 
         // pictureBox3
         // 
         resources.ApplyResources(this.pictureBox3, "pictureBox3");
         this.pictureBox3.Name = "pictureBox3";
         this.pictureBox3.TabStop = false;
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, "label2");
         this.label2.Name = "label2";
         // 
         // pictureBox2
         // 
         resources.ApplyResources(this.pictureBox2, "pictureBox2");
         this.pictureBox2.Name = "pictureBox2";
         this.pictureBox2.TabStop = false;
         // 
         // pictureBox1
         // 
         resources.ApplyResources(this.pictureBox1, "pictureBox1");
         this.pictureBox1.Name = "pictureBox1";
         this.pictureBox1.TabStop = false;
         // 
         // cmbShutdown
         // 
         resources.ApplyResources(this.cmbShutdown, "cmbShutdown");
         this.cmbShutdown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.cmbShutdown.Items.AddRange(new object[] {
            resources.GetString("cmbShutdown.Items"),
            resources.GetString("cmbShutdown.Items1")});
         this.cmbShutdown.Name = "cmbShutdown";
         this.cmbShutdown.SelectedIndexChanged += new System.EventHandler(this.OnShutdownChanged);
         // 
         // staticStop
         // 
         resources.ApplyResources(this.staticStop, "staticStop");
         this.staticStop.Name = "staticStop";
         this.staticStop.TabStop = false;
         // 
         // grpScripts
         // 
         resources.ApplyResources(this.grpScripts, "grpScripts");
         this.grpScripts.Controls.Add(this.chkScriptPowerOff);
         this.grpScripts.Controls.Add(this.chkScriptSuspend);
         this.grpScripts.Controls.Add(this.chkScriptResume);
         this.grpScripts.Controls.Add(this.chkScriptPoweron);
         this.grpScripts.Name = "grpScripts";
         this.grpScripts.TabStop = false;
         // 
         // chkScriptPowerOff
         // 
         resources.ApplyResources(this.chkScriptPowerOff, "chkScriptPowerOff");
         this.chkScriptPowerOff.Name = "chkScriptPowerOff";
         // 
         // chkScriptSuspend
         // 
         resources.ApplyResources(this.chkScriptSuspend, "chkScriptSuspend");
         this.chkScriptSuspend.Name = "chkScriptSuspend";
         // 
         // chkScriptResume
         // 
         resources.ApplyResources(this.chkScriptResume, "chkScriptResume");
         this.chkScriptResume.Name = "chkScriptResume";
         // 
         // chkScriptPoweron
         // 
         resources.ApplyResources(this.chkScriptPoweron, "chkScriptPoweron");
         this.chkScriptPoweron.Name = "chkScriptPoweron";
         // 
         // grpAdvanced
         // 
         resources.ApplyResources(this.grpAdvanced, "grpAdvanced");
         this.grpAdvanced.Controls.Add(this.chkSynchTime);
         this.grpAdvanced.Controls.Add(this.chkAutoUpgrade);
         this.grpAdvanced.Name = "grpAdvanced";
         this.grpAdvanced.TabStop = false;
         // 
         // chkSynchTime
         // 
         resources.ApplyResources(this.chkSynchTime, "chkSynchTime");
         this.chkSynchTime.Name = "chkSynchTime";
         this.chkSynchTime.UseVisualStyleBackColor = true;
         // 
         // chkAutoUpgrade
         // 
         resources.ApplyResources(this.chkAutoUpgrade, "chkAutoUpgrade");
         this.chkAutoUpgrade.Name = "chkAutoUpgrade";
         this.chkAutoUpgrade.UseVisualStyleBackColor = true;
         // 
         // OPPower
         // 
         this.Controls.Add(this.grpAdvanced);
         this.Controls.Add(this.grpScripts);
         this.Controls.Add(this.grpPower);
         resources.ApplyResources(this, "$this");
         this.Name = "OPPower";
         this.grpPower.ResumeLayout(false);
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.staticStop)).EndInit();
         this.grpScripts.ResumeLayout(false);
         this.grpAdvanced.ResumeLayout(false);
         this.ResumeLayout(false);

      }

      /// <summary>
      /// Stores the shutdown choice as a string in PowerOpInfo and refreshes the summary, because
      /// GetSummary reads PowerOffType.
      /// </summary>
      private void OnShutdownChanged(object sender, System.EventArgs e) {
         if (mIsActivated) {
            mCE.OutSpec.PowerOpInfo.PowerOffType = ConfigHelpers.PowerOpToString(ComboToPowerOp(cmbShutdown.SelectedIndex));
            mCE.UpdateSummary(mList, mListItem);
         }
      }
      /// <summary>
      /// Restart does not affect the summary, so there is no refresh here.
      /// </summary>
      private void OnRestartChanged(object sender, System.EventArgs e) {
         if (mIsActivated) {
            mCE.OutSpec.PowerOpInfo.ResetType = ConfigHelpers.PowerOpToString(ComboToPowerOp(cmbRestart.SelectedIndex));
         }
      }
      /// <summary>
      /// Uses the Hack mapping because the suspend list may lack the soft entry.
      /// </summary>
      private void OnSuspendChanged(object sender, System.EventArgs e) {
         if (mIsActivated) {
            mCE.OutSpec.PowerOpInfo.SuspendType = ConfigHelpers.PowerOpToString(ComboToPowerOpHack(cmbSuspend.SelectedIndex));
         }
      }
   }
}
