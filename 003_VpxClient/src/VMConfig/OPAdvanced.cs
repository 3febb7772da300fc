/*
 * Presents a virtual machine's advanced options page with two checkboxes for disabling
 * acceleration and enabling logging, a radio group for the monitor type, and a button that opens
 * an extra-configuration dialog. Activate reads the pending spec held by the shared ConfigEditor
 * (mCE.OutSpec) and the host's reported options, then sets which controls are enabled and checked.
 * The checkbox handlers write their flags back immediately, while the monitor type is written only
 * in Deactivate. The page branches on whether the host reported a list of supported monitor types,
 * and falls back to the RunWithDebugInfo flag when it did not. The handlers depend on mIsActivated
 * and Deactivate depends on mUseOldMethod, and Activate sets both.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Text;

using Vmomi.Vm;
using static Vmomi.VirtualMachine;
using PowerState = Vmomi.VirtualMachine.PowerState;

using EvteTo.CustomControls;
using VirtualInfrastructure.Utils;
using VpxClient.VMConfig;

namespace VpxClient.VMConfig
{
   /// <summary>
   /// Shows and Sets Disable Acceleration and Virtual Machine Logging Enable.
   /// </summary>
   public class OPAdvanced : GenericPage
   {
      private System.ComponentModel.IContainer components;
      private System.Windows.Forms.CheckBox chkDisableAcc;
      private System.Windows.Forms.CheckBox chkLogging;
      private System.Windows.Forms.GroupBox grpSettings;
      private System.Windows.Forms.GroupBox grpDebugStats;
      private System.Windows.Forms.RadioButton radBoth;
      private System.Windows.Forms.RadioButton radDebug;
      private System.Windows.Forms.RadioButton radStatistics;
      private System.Windows.Forms.RadioButton radNormal;
      private System.Windows.Forms.GroupBox grpExtraConfig;
      private System.Windows.Forms.Label staticExtraConfig;
      private System.Windows.Forms.Button butExtraConfig;

      /// <summary>
      /// Localized summary strings that GetSummary chooses between by looking at the
      /// DisableAcceleration flag.
      /// </summary>
      protected string mSummaryAcc;
      protected string mSummaryNormal;

      /// <summary>
      /// Monitor type names as the server spells them; they are compared case-insensitively against
      /// SupportedMonitorType entries and the MonitorType_ flag, and Deactivate writes them back
      /// into MonitorType_.
      /// </summary>
      protected string mEnumNormal;
      protected string mEnumDebug;
      protected string mEnumStats;
      protected string mEnumBoth;

      /// <summary>
      /// Set by Activate when the host reports no supported monitor types; then only Normal and
      /// Debug are offered, and Deactivate also writes RunWithDebugInfo.
      /// </summary>
      protected bool  mUseOldMethod;


      /// <summary>
      /// Builds only the controls, leaving mName, the summary strings and the enum names unset.
      /// </summary>
      public OPAdvanced() 
      {
         InitializeComponent();
      }

      /// <summary>
      /// Loads the page title, the summary strings and the server enum names once, so that Activate
      /// and Deactivate can compare against them.
      /// </summary>
      public OPAdvanced(ConfigEditor ce) : base(ce) 
      {
         InitializeComponent();

         mName = VpxClient.Common.Localization.Resource.GetString("VMConfig.OPAdvanced.Title");
         mSummaryAcc = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPAdvanced.SummaryAcc");
         mSummaryNormal = VpxClient.Common.Localization.Resource.GetString("CfgEdit.OPAdvanced.SummaryNormal");

         mEnumNormal =  TypeOps.ServerGivenEnumName(FlagInfo.MonitorType.normal);
         mEnumDebug  =  TypeOps.ServerGivenEnumName(FlagInfo.MonitorType.debugOnly);
         mEnumStats  =  TypeOps.ServerGivenEnumName(FlagInfo.MonitorType.statisticsOnly);
         // No server enum name is fetched for the combined option; this literal serves as its
         // name, so radBoth is enabled or checked only when a host string equals it, ignoring
         // case.
         mEnumBoth   =  "zzzNeverMatchThisStringzzz";

         mHelpID = 1100; 
      }


      /// <summary>
      /// Returns the acceleration summary only when DisableAcceleration is explicitly true; false
      /// and null (the flag is nullable, as the null checks in Activate show) both give the normal
      /// summary.
      /// </summary>
      public override string GetSummary()
      {
         if (mCE.OutSpec.Flags.DisableAcceleration == true)
         {
            return mSummaryAcc;
         }
         return mSummaryNormal;
      }



      /////////////////////////////////////////////////////////////////////////////
      ///  
      /// Activate
      ///  
      /////////////////////////////////////////////////////////////////////////////

      public override void Activate(ListViewEx list, ListViewItem item)
      {
         base.Activate(list, item);

         // Both checkboxes follow the Settings privilege, while the Extra Config button follows
         // AdvancedConfig separately below.
         chkDisableAcc.Enabled = mCE.Privileges.Settings;
         chkLogging.Enabled    = mCE.Privileges.Settings;

         // Setup the radio buttons
         // Old hostds don't report available monitor types. In that case we fall back
         // to using Debug and Noraml
         bool hasNormal      = false;
         bool hasDebug       = false;
         bool hasStatistics  = false;
         bool hasBoth        = false;
         // A null or empty list takes this branch; for example, a host that sends an empty
         // collection gets only Normal and Debug enabled.
         if (mCE.Options.SupportedMonitorType == null || mCE.Options.SupportedMonitorType.Count < 1)
         {
            mUseOldMethod = true;
            hasNormal = true;
            hasDebug = true;
         }
         else
         {
            // Modern hostds send us a list of monitor types. We assume that all of the monitor types listed is 
            // disjoint - there is no overlap of concepts between them. This makes checking now trivial.
            foreach (String type in mCE.Options.SupportedMonitorType)
            {
               if(String.Compare(type, mEnumNormal, true) == 0)
               {
                  hasNormal = true;
               }
               else if(String.Compare(type, mEnumDebug, true) == 0)
               {
                  hasDebug = true;
               }
               else if(String.Compare(type, mEnumStats, true) == 0)
               {
                  hasStatistics = true;
               }
               else if(String.Compare(type, mEnumBoth, true) == 0)
               {
                  hasBoth = true;
               }
               else
               {
                  // An unknown name enables nothing; it only raises a debug assertion, and the
                  // loop goes on to the next entry.
                  VpxDebug.Assert(false, "Unrecognized SupportedMonitorType '" + type + "'");
               }
            }
         }

         radNormal.Enabled = hasNormal;
         radDebug.Enabled = hasDebug;
         radStatistics.Enabled = hasStatistics;
         radBoth.Enabled = hasBoth;


         butExtraConfig.Enabled = mCE.Privileges.AdvancedConfig;

         // The flags are nullable, so an unset value shows as unchecked instead of throwing on the
         // cast.
         chkDisableAcc.Checked = (mCE.OutSpec.Flags.DisableAcceleration != null) && (bool) mCE.OutSpec.Flags.DisableAcceleration;
         chkLogging.Checked    = (mCE.OutSpec.Flags.EnableLogging != null) && (bool) mCE.OutSpec.Flags.EnableLogging;

         // Set the status of the radio buttons
         radNormal.Checked    = false;
         radDebug.Checked     = false;
         radStatistics.Checked   = false;
         radBoth.Checked      = false;
         // Old hostds don't report an enum value for monitor type. In that case we assume normal unless Debug flag was set
         if (mUseOldMethod)
         {
            // A null RunWithDebugInfo counts as false, so a VM with no flag set selects Normal.
            if (mCE.OutSpec.Flags.RunWithDebugInfo == null || mCE.OutSpec.Flags.RunWithDebugInfo == false)
            {
               radNormal.Checked = true;
            }
            else
            {
               radDebug.Checked = true;
            }
         }
         else
         {
            bool fPageDataInvalid = false;
            // Null, empty or 'normal' all select Normal, so a VM that never stored a monitor type
            // still shows a checked button. The match ignores letter case.
            if (mCE.OutSpec.Flags.MonitorType_ == null || mCE.OutSpec.Flags.MonitorType_ == string.Empty || String.Compare(mCE.OutSpec.Flags.MonitorType_, mEnumNormal, true) == 0)
            {
               if(!hasNormal) {
                  fPageDataInvalid = true;
               }
               radNormal.Checked = true;
            }
            else if(String.Compare(mCE.OutSpec.Flags.MonitorType_, mEnumDebug, true) == 0)
            {
               // A stored type that the host does not list still gets its button checked, even
               // though that button was disabled above; the mismatch is only reported.
               if(!hasDebug) {
                  fPageDataInvalid = true;
               }
               radDebug.Checked = true;
            }
            else if(String.Compare(mCE.OutSpec.Flags.MonitorType_, mEnumStats, true) == 0)
            {
               if(!hasStatistics) {
                  fPageDataInvalid = true;
               }
               radStatistics.Checked = true;
            }
            else if(String.Compare(mCE.OutSpec.Flags.MonitorType_, mEnumBoth, true) == 0)
            {
               if(!hasBoth) {
                  fPageDataInvalid = true;
               }
               radBoth.Checked = true;
            }
            else
            {
               // Not expected, not supported or VM specifies a monitor that
               // VC is not aware of.
               fPageDataInvalid = true;
            }

            // This block only reports: the assertion and trace lines show the stored value ('null'
            // when absent) and each supported type, and no radio button is changed. In the
            // unrecognized case none of the four buttons is left checked.
            if(fPageDataInvalid)
            {
               string ctxInfo = "null";
               if(mCE.OutSpec.Flags.MonitorType_ != null) {
                  ctxInfo = mCE.OutSpec.Flags.MonitorType_;
               }
               VpxDebug.Assert(false, "hostagent problem: selected MonitorType (" + ctxInfo + ") is unrecognized or not supported. See client log for more details.");
               Log.Trace("Unrecognized or unsupported MonitorType!.");
               Log.Trace("  MonitorType='" + ctxInfo + "'");
               Log.Trace("  SupportedMonitorTypes=");
               foreach (String type in mCE.Options.SupportedMonitorType)
               {
                  Log.Trace("    '" + type + "'");
               }
            }
         }

         // The monitor type and extra configuration are editable only while the VM is powered off.
         // This overrides the privilege-based enabling above, so it has to stay after it.
         if( mCE.VMPowerState != PowerState.poweredOff )
         {
            butExtraConfig.Enabled = false;
            grpDebugStats.Enabled = false;
         }

         // The handlers act only once this is set, so on a first activation the Checked
         // assignments above do not write back into OutSpec.
         mIsActivated = true;
      }


      /////////////////////////////////////////////////////////////////////////////
      ///  
      /// Deactivate
      ///  
      /////////////////////////////////////////////////////////////////////////////


      public override bool Deactivate()
      {
         //
         // NOTE:  The "RunWithDebugInfo" and "MonitorType" flags are sent sepparately because:
         //        - The two HAVE to be sent to hostd together, because no combination specifies both "normal" and "debugOnly".
         //        - The HostD checks the MonitorType flag BEFORE it does simple toggles, and would believe the VM is in debug mode, even though the "unchecked" flag would signal a return to normal.
         //
         if (mUseOldMethod)
         {
            // Old hosts also get the legacy boolean, which is true only when Debug is selected;
            // MonitorType_ is still written below.
            mCE.OutSpec.Flags.RunWithDebugInfo = radDebug.Checked;
         }
         // At most one branch runs; if no button is checked, MonitorType_ keeps whatever value it
         // already had.
         if (radNormal.Checked)
         {
            mCE.OutSpec.Flags.MonitorType_ = mEnumNormal;
         }
         else if (radDebug.Checked)
         {
            mCE.OutSpec.Flags.MonitorType_ = mEnumDebug;
         }
         else if (radStatistics.Checked)
         {
            mCE.OutSpec.Flags.MonitorType_ = mEnumStats;
         }
         else if (radBoth.Checked)
         {
            mCE.OutSpec.Flags.MonitorType_ = mEnumStats;
         }

         // Always returns true, so this page never blocks leaving it.
         return true; 
      }



      /////////////////////////////////////////////////////////////////////////////
      ///  
      /// Dispose
      ///  
      /////////////////////////////////////////////////////////////////////////////

      protected override void Dispose( bool disposing )
      {
         // Managed cleanup happens only when disposing is true, and the designer container may be
         // null.
         if( disposing )
         {
            if(components != null)
            {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }


      /////////////////////////////////////////////////////////////////////////////
      ///  
      /// InitializeComponent
      ///  
      /////////////////////////////////////////////////////////////////////////////

      #region Windows Form Designer generated code

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OPAdvanced));
         this.grpSettings = new System.Windows.Forms.GroupBox();
         this.chkDisableAcc = new System.Windows.Forms.CheckBox();
         this.chkLogging = new System.Windows.Forms.CheckBox();
         this.butExtraConfig = new System.Windows.Forms.Button();
         this.grpExtraConfig = new System.Windows.Forms.GroupBox();
         this.staticExtraConfig = new System.Windows.Forms.Label();
         this.grpDebugStats = new System.Windows.Forms.GroupBox();
         this.radBoth = new System.Windows.Forms.RadioButton();
         this.radDebug = new System.Windows.Forms.RadioButton();
         this.radStatistics = new System.Windows.Forms.RadioButton();
         this.radNormal = new System.Windows.Forms.RadioButton();
         this.grpSettings.SuspendLayout();
         this.grpExtraConfig.SuspendLayout();
         this.grpDebugStats.SuspendLayout();
         this.SuspendLayout();
         // 
         // grpSettings
         // 
         this.grpSettings.Controls.Add(this.chkDisableAcc);
         this.grpSettings.Controls.Add(this.chkLogging);
         resources.ApplyResources(this.grpSettings, "grpSettings");
         this.grpSettings.Name = "grpSettings";
         this.grpSettings.TabStop = false;
         // 
         // chkDisableAcc
         // 
         resources.ApplyResources(this.chkDisableAcc, "chkDisableAcc");
         this.chkDisableAcc.Name = "chkDisableAcc";
         this.chkDisableAcc.CheckedChanged += new System.EventHandler(this.OnDisableAccChanged);
         // 
         // chkLogging
         // 
         resources.ApplyResources(this.chkLogging, "chkLogging");
         this.chkLogging.Name = "chkLogging";
         this.chkLogging.CheckedChanged += new System.EventHandler(this.OnLoggingChanged);
         // 
         // butExtraConfig
         // 
         resources.ApplyResources(this.butExtraConfig, "butExtraConfig");
         this.butExtraConfig.Name = "butExtraConfig";
         this.butExtraConfig.Click += new System.EventHandler(this.OnParametersButton);
         // 
         // grpExtraConfig
         // 
         this.grpExtraConfig.Controls.Add(this.staticExtraConfig);
         this.grpExtraConfig.Controls.Add(this.butExtraConfig);
         resources.ApplyResources(this.grpExtraConfig, "grpExtraConfig");
         this.grpExtraConfig.Name = "grpExtraConfig";
         this.grpExtraConfig.TabStop = false;
         // 
         // staticExtraConfig
         // 
         resources.ApplyResources(this.staticExtraConfig, "staticExtraConfig");
         this.staticExtraConfig.Name = "staticExtraConfig";
         // 
         // grpDebugStats
         // 
         this.grpDebugStats.Controls.Add(this.radBoth);
         this.grpDebugStats.Controls.Add(this.radDebug);
         this.grpDebugStats.Controls.Add(this.radStatistics);
         this.grpDebugStats.Controls.Add(this.radNormal);
         resources.ApplyResources(this.grpDebugStats, "grpDebugStats");
         this.grpDebugStats.Name = "grpDebugStats";
         this.grpDebugStats.TabStop = false;
         // 
         // radBoth
         // 
         resources.ApplyResources(this.radBoth, "radBoth");
         this.radBoth.Name = "radBoth";
         this.radBoth.TabStop = true;
         this.radBoth.UseVisualStyleBackColor = true;
         // 
         // radDebug
         // 
         resources.ApplyResources(this.radDebug, "radDebug");
         this.radDebug.Name = "radDebug";
         this.radDebug.TabStop = true;
         this.radDebug.UseVisualStyleBackColor = true;
         // 
         // radStatistics
         // 
         resources.ApplyResources(this.radStatistics, "radStatistics");
         this.radStatistics.Name = "radStatistics";
         this.radStatistics.TabStop = true;
         this.radStatistics.UseVisualStyleBackColor = true;
         // 
         // radNormal
         // 
         resources.ApplyResources(this.radNormal, "radNormal");
         this.radNormal.Name = "radNormal";
         this.radNormal.TabStop = true;
         this.radNormal.UseVisualStyleBackColor = true;
         // 
         // OPAdvanced
         // 
         this.Controls.Add(this.grpDebugStats);
         this.Controls.Add(this.grpExtraConfig);
         this.Controls.Add(this.grpSettings);
         this.Name = "OPAdvanced";
         this.grpSettings.ResumeLayout(false);
         this.grpExtraConfig.ResumeLayout(false);
         this.grpDebugStats.ResumeLayout(false);
         this.ResumeLayout(false);

      }
      #endregion


      /////////////////////////////////////////////////////////////////////////////
      ///  
      /// EventHandlers
      ///  
      /////////////////////////////////////////////////////////////////////////////

      private void OnDisableAccChanged(object sender, System.EventArgs e)
      {
         // Writes straight into the shared spec and refreshes this page's list entry, so the text
         // from GetSummary follows the checkbox.
         if (mIsActivated)
         {
            mCE.OutSpec.Flags.DisableAcceleration = chkDisableAcc.Checked;
            mCE.UpdateSummary(mList, mListItem);
         }
      }


      private void OnLoggingChanged(object sender, System.EventArgs e)
      {
         if (mIsActivated)
         {
            // Logging does not change the text GetSummary returns, but the list entry is refreshed
            // the same way.
            mCE.OutSpec.Flags.EnableLogging = chkLogging.Checked;
            mCE.UpdateSummary(mList, mListItem);
         }
      }


      /////////////////////////////////////////////////////////////////////////////
      private void OnParametersButton(object sender, System.EventArgs e)
      {
         // The dialog receives the current ExtraConfig; OutSpec is replaced only when the user
         // confirms with OK, and the dialog is disposed either way.
         using( AdvancedConfig dialog = new AdvancedConfig() )
         {
            if (DialogResult.OK == dialog.Run(mCE, mCE.OutSpec.ExtraConfig))
            {
               mCE.OutSpec.ExtraConfig = dialog.Results;
            }
         }
      }

   } // class OPAdvanced
}
