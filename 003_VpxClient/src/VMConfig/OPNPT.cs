/*
 * Edits the VM's virtual MMU usage flag with three radio buttons for automatic, on and off. The
 * constructor caches localized summary texts and the server-given names of the three enum values.
 * Activate and GetSummary match OutSpec.Flags.VirtualMmuUsage_ against those names, ignoring case,
 * and treat a null or empty value as automatic. Deactivate writes the checked button's name back.
 * The static ShouldShow lets a caller add the page only when the configuration options support the
 * setting, which Activate and GetSummary then assert.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VirtualInfrastructure.Utils;
using Vmomi;
using VpxClient.Common.Localization;

namespace VpxClient.VMConfig
{
   public class OPNPT : GenericPage
   {
      protected String mSummaryAutomatic;
      protected String mSummaryEnabled;
      protected String mSummaryDisabled;
      protected String mEnumAutomatic;
      protected String mEnumEnabled;
      protected String mEnumDisabled;
      private System.ComponentModel.IContainer components;

      #region Constructor

      /// <summary>
      /// Reads only the capability flag. It builds nothing, so it can be called before any page
      /// exists.
      /// </summary>
      public static bool ShouldShow(Vmomi.Vm.ConfigOption co)
      {
         return co.Capabilities.VirtualMmuUsageSupported;
      }

      public OPNPT()
      {
         InitializeComponent();
      }

      public OPNPT(ConfigEditor ce)
         : base(ce)
      {
         InitializeComponent();

         mName = Resource.GetString("VMConfig.OPNPT.Title");

         mSummaryAutomatic = Resource.GetString("CfgEdit.OPNPT.SummaryAutomatic");
         mSummaryEnabled = Resource.GetString("CfgEdit.OPNPT.SummaryEnabled");
         mSummaryDisabled = Resource.GetString("CfgEdit.OPNPT.SummaryDisabled");

         // Server-given names are cached so that stored flag strings are compared against the same
         // spelling the server uses.
         mEnumAutomatic = TypeOps.ServerGivenEnumName(Vmomi.Vm.FlagInfo.VirtualMmuUsage.automatic);
         mEnumEnabled = TypeOps.ServerGivenEnumName(Vmomi.Vm.FlagInfo.VirtualMmuUsage.on);
         mEnumDisabled = TypeOps.ServerGivenEnumName(Vmomi.Vm.FlagInfo.VirtualMmuUsage.off);

         mHelpID = 1226;
      }

      #endregion

      public override string GetSummary()
      {
         VpxDebug.Assert(mCE.Options.Capabilities.VirtualMmuUsageSupported,
                  "Hey, OPNPT asked for summary when it shouldn't be shown!");

         // A missing value is reported as automatic, matching how Activate selects a button.
         if (String.IsNullOrEmpty(mCE.OutSpec.Flags.VirtualMmuUsage_) ||
            String.Compare(mCE.OutSpec.Flags.VirtualMmuUsage_, mEnumAutomatic, true) == 0)
         {
            return mSummaryAutomatic;
         }

         if (String.Compare(mCE.OutSpec.Flags.VirtualMmuUsage_,
            mEnumEnabled, true) == 0)
         {
            return mSummaryEnabled;
         }

         if (String.Compare(mCE.OutSpec.Flags.VirtualMmuUsage_,
            mEnumDisabled, true) == 0)
         {
            return mSummaryDisabled;
         }


         Log.Trace("OPNPT: Unexpected mmuusage value '" + mCE.OutSpec.Flags.VirtualMmuUsage_ + "'");
         VpxDebug.Assert(false, "Unrecognized VirtualMmuUsage");
         // An unrecognized value is shown as its raw string rather than a localized text.
         return mCE.OutSpec.Flags.VirtualMmuUsage_;
      }

      public override void Activate(EvteTo.CustomControls.ListViewEx list, ListViewItem item)
      {
         base.Activate(list, item);

         VpxDebug.Assert(mCE.Options.Capabilities.VirtualMmuUsageSupported,
            "Hey, OPNPT shown when not supported!");

         // A stored value that matches none of the three names leaves every button unchecked here.
         // Deactivate then takes its fallback branches.
         if (String.IsNullOrEmpty(mCE.OutSpec.Flags.VirtualMmuUsage_) ||
            String.Compare(mCE.OutSpec.Flags.VirtualMmuUsage_, mEnumAutomatic, true) == 0)
         {
            mRadAuto.Checked = true;
         }
         else if (String.Compare(mCE.OutSpec.Flags.VirtualMmuUsage_, mEnumEnabled, true) == 0)
         {
            mRadEnable.Checked = true;
         }
         else if (String.Compare(mCE.OutSpec.Flags.VirtualMmuUsage_, mEnumDisabled, true) == 0)
         {
            mRadDisable.Checked = true;
         }

         mIsActivated = true;
      }

      public override bool Deactivate()
      {
         if (mRadAuto.Checked)
         {
            mCE.OutSpec.Flags.VirtualMmuUsage_ = mEnumAutomatic;
         }
         else if (mRadEnable.Checked)
         {
            mCE.OutSpec.Flags.VirtualMmuUsage_ = mEnumEnabled;
         }
         else if (mRadDisable.Checked)
         {
            mCE.OutSpec.Flags.VirtualMmuUsage_ = mEnumDisabled;
         }
         else if (mCE.OrigConfig != null)
         {
            // Whatever we got out...  
            mCE.OutSpec.Flags.VirtualMmuUsage_ = mCE.OrigConfig.Flags.VirtualMmuUsage_;
         }
         else
         {
            mCE.OutSpec.Flags.VirtualMmuUsage_ = mEnumAutomatic;
         }


         return true;
      }

      /// <summary>
      /// CheckedChanged fires for both the button being cleared and the one being set. The Checked
      /// test makes the summary refresh once per switch, and only after Activate has finished.
      /// </summary>
      private void OnChange(object sender, EventArgs e)
      {
         if (mIsActivated && sender is RadioButton && ((RadioButton)sender).Checked)
         {
            mCE.UpdateSummary(mList, mListItem);
         }
      }

      #region WinForms Code
      
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose(bool disposing)
      {
         if (disposing && (components != null))
         {
            components.Dispose();
         }
         base.Dispose(disposing);
      }

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         ComponentResourceManager resources = new ComponentResourceManager(typeof(OPNPT));
         this.mGrpNPT = new System.Windows.Forms.GroupBox();
         this.mRadDisable = new System.Windows.Forms.RadioButton();
         this.mRadAuto = new System.Windows.Forms.RadioButton();
         this.mRadEnable = new System.Windows.Forms.RadioButton();
         this.staticInfo = new System.Windows.Forms.Label();
         this.mGrpNPT.SuspendLayout();
         this.SuspendLayout();
         // 
         // mGrpNPT
         // 
         this.mGrpNPT.Controls.Add(this.mRadDisable);
         this.mGrpNPT.Controls.Add(this.mRadAuto);
         this.mGrpNPT.Controls.Add(this.mRadEnable);
         this.mGrpNPT.Controls.Add(this.staticInfo);
         resources.ApplyResources(this.mGrpNPT, "mGrpNPT");
         this.mGrpNPT.Name = "mGrpNPT";
         this.mGrpNPT.TabStop = false;
         // 
         // mRadDisable
         // 
         resources.ApplyResources(this.mRadDisable, "mRadDisable");
         this.mRadDisable.Name = "mRadDisable";
         this.mRadDisable.TabStop = true;
         this.mRadDisable.UseVisualStyleBackColor = true;
         this.mRadDisable.CheckedChanged += new System.EventHandler(this.OnChange);
         // 
         // mRadAuto
         // 
         resources.ApplyResources(this.mRadAuto, "mRadAuto");
         this.mRadAuto.Name = "mRadAuto";
         this.mRadAuto.TabStop = true;
         this.mRadAuto.UseVisualStyleBackColor = true;
         this.mRadAuto.CheckedChanged += new System.EventHandler(this.OnChange);
         // 
         // mRadEnable
         // 
         resources.ApplyResources(this.mRadEnable, "mRadEnable");
         this.mRadEnable.Name = "mRadEnable";
         this.mRadEnable.TabStop = true;
         this.mRadEnable.UseVisualStyleBackColor = true;
         this.mRadEnable.CheckedChanged += new System.EventHandler(this.OnChange);
         // 
         // staticInfo
         // 
         resources.ApplyResources(this.staticInfo, "staticInfo");
         this.staticInfo.Name = "staticInfo";
         // 
         // OPNPT
         // 
         this.Controls.Add(this.mGrpNPT);
         this.Name = "OPNPT";
         this.mGrpNPT.ResumeLayout(false);
         this.ResumeLayout(false);

      }

      #endregion

      /// <summary>
      /// Controls created in InitializeComponent. The radio buttons are read by Activate and
      /// Deactivate.
      /// </summary>
      private GroupBox mGrpNPT;
      private RadioButton mRadDisable;
      private RadioButton mRadEnable;
      private RadioButton mRadAuto;
      private Label staticInfo;
   }
}
