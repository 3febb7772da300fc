/*
 * Lets the user choose how a customized guest gets its computer or host name and, for Linux
 * guests, its domain, and stores that choice in the wizard's customization spec. SetGuestOS sets
 * mIsLinux, which decides whether OnActivate and ValidateData treat the identity as LinuxPrep or
 * Sysprep. OnActivate reads the stored name generator and checks the matching option, and
 * ValidateData builds a new generator from the checked option and writes it back into that
 * identity. The text-change and CheckedChanged handlers recompute whether Next is allowed while
 * the user edits, and AddSummaryItems describes the current choice.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using VpxClientCommon.Localization;
using VpxClientCommon.Util;
using VpxClientCommon.WizardFramework;
using EvteTo.CustomControls;
using System.Text.RegularExpressions;
using VpxClient.Common.Localization;
using VpxClient.Common.Util;
using Helper = VpxClient.Common.Util.Helper;

namespace VpxClient.ImageCustomization
{
   public class WzCustomizeCpuName : TocWzPage
   {
      /// <summary>
      /// Prepended to every page-specific resource key, so "Title" is looked up as
      /// "ImageCustomization.WzCustomizeCpuName.Title".
      /// </summary>
      private string ResourcePrefix = "ImageCustomization.WzCustomizeCpuName.";
      private TextBox mTxtDomain;
      private System.ComponentModel.Container components = null;
      /// <summary>
      /// Set only by SetGuestOS; it picks the identity type to cast to and whether the domain is
      /// shown, required and summarized.
      /// </summary>
      private bool mIsLinux;

      public WzCustomizeCpuName(TocWizard wizard) : base(wizard) {
         InitializeComponent();

         mTitle   = Resource.GetString(ResourcePrefix + "Title");
         mSubtitle = Resource.GetString(ResourcePrefix + "SubTitle");
         mTocEntry = mTitle;
         mPageContextID = 1112;
      }

      private System.Windows.Forms.Label label1;
      private EvteTo.CustomControls.ValidatingTextBox mTxtName;
      private System.Windows.Forms.GroupBox groupBox1;
      private RadioButton mPromptUser;
      private RadioButton mUseVmName;
      private CheckBox mSuffixName;
      private RadioButton mEnterName;
      private RadioButton mUseCustomGenerator;
      private TextBox mCustomArg;
      private Label lblArgument;
      private GroupBox mLabelDomain;
      private Vmomi.Option.OptionManager mOptionManager;

      /// <summary>
      /// Write-only; OnActivate passes it to Utilities.IsNameIPGeneratorTagPresent to decide
      /// whether the custom-generator controls are enabled.
      /// </summary>
      public Vmomi.Option.OptionManager OptionManager {
         set{ mOptionManager = value; }
      }

      public override void OnActivate() {
         // Next starts disabled; the branches below, and the CheckedChanged handlers that checking
         // a radio button fires, turn it back on.
         mWizard.NextEnabled = false;
         WzCustomize wz = (WzCustomize)mWizard;

         // Prompting for a name is not offered while the wizard is scheduling.
         mPromptUser.Enabled = !wz.IsScheduling;

         try {
            Vmomi.Vm.Customization.NameGenerator nameGenerator = null;
            // A guest type that does not match the stored identity makes the cast throw, which the
            // catch below reports as a read error.
            if (mIsLinux) {
               Vmomi.Vm.Customization.LinuxPrep id = (Vmomi.Vm.Customization.LinuxPrep)wz.SpecData.Identity;
               mTxtDomain.Text = id.Domain;
               nameGenerator = id.HostName;
            } else {
               Vmomi.Vm.Customization.Sysprep id = (Vmomi.Vm.Customization.Sysprep)wz.SpecData.Identity;
               nameGenerator = id.UserData.ComputerName;
            }
            // Every option is cleared first so only the one matching the stored generator ends up
            // checked, and setting Checked to true below is a real change that raises
            // CheckedChanged.
            mEnterName.Checked = false;
            mUseVmName.Checked = false;
            mPromptUser.Checked = false;
            mSuffixName.Checked = false;
            mUseCustomGenerator.Checked = false;
            if (!Utilities.IsNameIPGeneratorTagPresent(mOptionManager)) {
               UpdateCustomNameControls(false);
            } else {
               UpdateCustomNameControls(true);
            }
            // Exact type comparison, so a generator of any other type, subclasses included, checks
            // no option and leaves Next as the handlers set it.
            if (nameGenerator.GetType() == typeof(Vmomi.Vm.Customization.FixedName)) {
               mEnterName.Checked = true;
               mTxtName.Text = ((Vmomi.Vm.Customization.FixedName)nameGenerator).Name;
               mWizard.NextEnabled = mTxtName.Text.Trim().Length == 0 ? false : true;
               mTxtName.Focus();
            } else if (nameGenerator.GetType() == typeof(Vmomi.Vm.Customization.UnknownNameGenerator)) {
               // While scheduling, a stored UnknownNameGenerator leaves no option checked and Next
               // disabled, so the user must pick another way to name the guest.
               mPromptUser.Checked = !wz.IsScheduling;
               mWizard.NextEnabled = !wz.IsScheduling;
            } else if (nameGenerator.GetType() == typeof(Vmomi.Vm.Customization.PrefixNameGenerator)) {
               mEnterName.Checked = true;
               mSuffixName.Checked = true;
               mTxtName.Text = ((Vmomi.Vm.Customization.PrefixNameGenerator)nameGenerator).Base;
               mWizard.NextEnabled = true;
            } else if (nameGenerator.GetType() == typeof(Vmomi.Vm.Customization.VirtualMachineNameGenerator)) {
               mUseVmName.Checked = true;
            } else if (nameGenerator.GetType() == typeof(Vmomi.Vm.Customization.CustomNameGenerator)) {
               mUseCustomGenerator.Checked = true;
               mCustomArg.Text = ((Vmomi.Vm.Customization.CustomNameGenerator)nameGenerator).Argument;
               mWizard.NextEnabled = true;
            }

            // Inputs that belong to one option are enabled only while that option is checked;
            // CheckedChanged applies the same rule after user clicks.
            mTxtName.Enabled = mEnterName.Checked;
            mSuffixName.Enabled = mEnterName.Checked;
            mCustomArg.Enabled = mUseCustomGenerator.Checked;
         } catch(Exception e) {
            Helper.ConsumeException(e);
            Dialogs.ShowError(Resource.GetString("ImageCustomization.WzCustomize.ErrorReadingSpec"), mTitle);
         }

         mWizard.FocusNext();
      }

      private void UpdateCustomNameControls(bool enable) {
         mUseCustomGenerator.Enabled = enable;
         mCustomArg.Enabled = enable;
         lblArgument.Enabled = enable;
      }

      /// <summary>
      /// Must run before OnActivate and ValidateData, since both read mIsLinux; the domain box and
      /// its group are hidden for other guest types.
      /// </summary>
      public void SetGuestOS(GuestOSType type) {
         mIsLinux = (type == GuestOSType.Linux);
         mTxtDomain.Visible = mLabelDomain.Visible = mIsLinux;
      }

      public override PageValidationResult ValidateData() {
         string title, msg;

         if (mEnterName.Checked) {
            // The trimmed name is written back, so the stored generator and the summary both see
            // it without surrounding spaces.
            mTxtName.Text = mTxtName.Text.Trim();
            if (mTxtName.Text.Length == 0) {
               msg = Resource.GetString(ResourcePrefix + "BlankNameError");
               Dialogs.ShowError(msg, mTitle);
               mTxtName.Select();
               return PageValidationResult.Failed;
            }

            // The name may contain only letters, digits and hyphens, in any case, and the
            // lookahead rejects an all-digit name: "web-01" passes, "12345" and "web_01" fail. A
            // lone "*" is let through unchecked.
            if (mTxtName.Text != "*" && ! Regex.IsMatch(mTxtName.Text, "^(?![0-9]*$)([a-z0-9-]+$)", RegexOptions.IgnoreCase))
            {
               msg = Resource.GetString(ResourcePrefix + "InvalidNameError");
               Dialogs.ShowError(msg, mTitle);
               mTxtName.Select();
               return PageValidationResult.Failed;
            }
         }
         if (mIsLinux) {
            // The domain is normalized with Helper.TrimSpaces and written back before the blank
            // check.
            mTxtDomain.Text = Helper.TrimSpaces(mTxtDomain.Text);

            if (mTxtDomain.Text.Length == 0) {
               msg = Resource.GetString(ResourcePrefix + "BlankDomainError");
               Dialogs.ShowError(msg, mTitle);
               mTxtDomain.Select();
               return PageValidationResult.Failed;
            }
         }

		 // The domain box text must pass I18N.IsEnglishText; on failure focus moves to the domain
		 // box.
		 if (!I18N.IsEnglishText(mTxtDomain.Text))
		 {
			Dialogs.ShowError(Resource.GetString("Common.Message.NameInEnglish"), Resource.GetString("Common.Util.Error"));
			mTxtDomain.Focus();
			return PageValidationResult.Failed;
		 }

		 WzCustomize wz = (WzCustomize)mWizard;
         // A new generator is built from the checked option and replaces the previous one in the
         // identity rather than editing it.
         Vmomi.Vm.Customization.NameGenerator nameGenerator = null;

         if (mEnterName.Checked) {
            // With the suffix box checked, the typed name becomes the base of a
            // PrefixNameGenerator; otherwise it is used as a FixedName.
            if (mSuffixName.Checked) {
               nameGenerator = new Vmomi.Vm.Customization.PrefixNameGenerator();
               ((Vmomi.Vm.Customization.PrefixNameGenerator)nameGenerator).Base = mTxtName.Text;
            } else {
               nameGenerator = new Vmomi.Vm.Customization.FixedName();
               ((Vmomi.Vm.Customization.FixedName)nameGenerator).Name = mTxtName.Text;
            }
         } else if (mPromptUser.Checked) {
            nameGenerator = new Vmomi.Vm.Customization.UnknownNameGenerator();
         } else if (mUseVmName.Checked) {
            nameGenerator = new Vmomi.Vm.Customization.VirtualMachineNameGenerator();
         } else if (mUseCustomGenerator.Checked)
         {
            nameGenerator = new Vmomi.Vm.Customization.CustomNameGenerator()
            {
               Argument = mCustomArg.Text.Trim()
            }; 
         }

         // Writes into the same identity object that OnActivate read, so the result lives in
         // wz.SpecData; only Linux identities store a domain.
         if (mIsLinux) {
            Vmomi.Vm.Customization.LinuxPrep id = (Vmomi.Vm.Customization.LinuxPrep)wz.SpecData.Identity;
            id.HostName = nameGenerator;
            id.Domain = mTxtDomain.Text;
         } else {
            Vmomi.Vm.Customization.Sysprep id = (Vmomi.Vm.Customization.Sysprep)wz.SpecData.Identity;
            id.UserData.ComputerName = nameGenerator;
         }

         return PageValidationResult.OK;
      }

      /// <summary>
      /// Built from the control state, not from the spec, so it shows the on-screen choice; a
      /// second row for the domain is added only for Linux.
      /// </summary>
      public override void AddSummaryItems(ListView list) {
         ListViewItem item = new ListViewItem(Resource.GetString(ResourcePrefix + "Summary1"));
         if (mEnterName.Checked) {
            if (mSuffixName.Checked) {
               // The Summary3 text is put in front of the base name to mark it as a prefix.
               item.SubItems.Add(Resource.GetString(ResourcePrefix + "Summary3") + mTxtName.Text);
            } else {
               item.SubItems.Add(mTxtName.Text);
            }
         } else if (mPromptUser.Checked) {
            item.SubItems.Add(Resource.GetString(ResourcePrefix + "Summary2"));
         } else if (mUseVmName.Checked) {
            item.SubItems.Add(Resource.GetString(ResourcePrefix + "Summary4"));
         }
         else if (mUseCustomGenerator.Checked)
         {
            item.SubItems.Add(Resource.GetString(ResourcePrefix + "Custom"));                              
         }

         list.Items.Add(item);
         if (mIsLinux) {
            item = new ListViewItem(Resource.GetString(ResourcePrefix + "Summary5"));
            item.SubItems.Add(mTxtDomain.Text);
            list.Items.Add(item);
         }
      }

      protected override void Dispose( bool disposing ) {
         if( disposing ) {
            if(components != null) {
               components.Dispose();
            }
         }
         base.Dispose( disposing );
      }

      /// <summary>
      /// Requires a non-blank name and, on Linux, a non-blank domain; it does not look at which
      /// option is checked.
      /// </summary>
      private void mTxtName_TextChanged(object sender, System.EventArgs e) {
         mWizard.NextEnabled = (mTxtName.Text.Trim().Length != 0 && (mIsLinux ? mTxtDomain.Text.Trim().Length != 0 : true));
      }

      /// <summary>
      /// The custom argument may be blank; only the Linux domain decides Next here.
      /// </summary>
      private void mCustomArg_TextChanged(object sender, System.EventArgs e)
      {         
         mWizard.NextEnabled = mIsLinux ? (mTxtDomain.Text.Trim().Length != 0) : true;
      }

      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WzCustomizeCpuName));
         this.label1 = new System.Windows.Forms.Label();
         this.mTxtDomain = new System.Windows.Forms.TextBox();
         this.mTxtName = new EvteTo.CustomControls.ValidatingTextBox();
         this.groupBox1 = new System.Windows.Forms.GroupBox();
         this.lblArgument = new System.Windows.Forms.Label();
         this.mCustomArg = new System.Windows.Forms.TextBox();
         this.mUseCustomGenerator = new System.Windows.Forms.RadioButton();
         this.mPromptUser = new System.Windows.Forms.RadioButton();
         this.mUseVmName = new System.Windows.Forms.RadioButton();
         this.mSuffixName = new System.Windows.Forms.CheckBox();
         this.mEnterName = new System.Windows.Forms.RadioButton();
         this.mLabelDomain = new System.Windows.Forms.GroupBox();
         this.groupBox1.SuspendLayout();
         this.mLabelDomain.SuspendLayout();
         this.SuspendLayout();
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // mTxtDomain
         // 
         resources.ApplyResources(this.mTxtDomain, "mTxtDomain");
         this.mTxtDomain.Name = "mTxtDomain";
         this.mTxtDomain.TextChanged += new System.EventHandler(this.mTxtDomain_TextChanged);
         // 
         // mTxtName
         // 
         resources.ApplyResources(this.mTxtName, "mTxtName");
         this.mTxtName.FinalFormat = "";
         this.mTxtName.InputFormat = "";
         this.mTxtName.Name = "mTxtName";
         this.mTxtName.TextChanged += new System.EventHandler(this.mTxtName_TextChanged);
         // 
         // groupBox1
         // 
         resources.ApplyResources(this.groupBox1, "groupBox1");
         this.groupBox1.Controls.Add(this.lblArgument);
         this.groupBox1.Controls.Add(this.mTxtName);
         this.groupBox1.Controls.Add(this.mCustomArg);
         this.groupBox1.Controls.Add(this.mUseCustomGenerator);
         this.groupBox1.Controls.Add(this.mPromptUser);
         this.groupBox1.Controls.Add(this.mUseVmName);
         this.groupBox1.Controls.Add(this.mSuffixName);
         this.groupBox1.Controls.Add(this.mEnterName);
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.TabStop = false;
         // 
         // lblArgument
         // 
         resources.ApplyResources(this.lblArgument, "lblArgument");
         this.lblArgument.Name = "lblArgument";
         // 
         // mCustomArg
         // 
         resources.ApplyResources(this.mCustomArg, "mCustomArg");
         this.mCustomArg.Name = "mCustomArg";
         this.mCustomArg.TextChanged += new System.EventHandler(this.mCustomArg_TextChanged);
         // 
         // mUseCustomGenerator
         // 
         resources.ApplyResources(this.mUseCustomGenerator, "mUseCustomGenerator");
         this.mUseCustomGenerator.Name = "mUseCustomGenerator";
         // 
         // mPromptUser
         // 
         resources.ApplyResources(this.mPromptUser, "mPromptUser");
         this.mPromptUser.Name = "mPromptUser";
         this.mPromptUser.CheckedChanged += new System.EventHandler(this.CheckedChanged);
         // 
         // mUseVmName
         // 
         resources.ApplyResources(this.mUseVmName, "mUseVmName");
         this.mUseVmName.Name = "mUseVmName";
         this.mUseVmName.CheckedChanged += new System.EventHandler(this.CheckedChanged);
         // 
         // mSuffixName
         // 
         resources.ApplyResources(this.mSuffixName, "mSuffixName");
         this.mSuffixName.Name = "mSuffixName";
         // 
         // mEnterName
         // 
         resources.ApplyResources(this.mEnterName, "mEnterName");
         this.mEnterName.Name = "mEnterName";
         this.mEnterName.CheckedChanged += new System.EventHandler(this.CheckedChanged);
         // 
         // mLabelDomain
         // 
         resources.ApplyResources(this.mLabelDomain, "mLabelDomain");
         this.mLabelDomain.Controls.Add(this.mTxtDomain);
         this.mLabelDomain.Name = "mLabelDomain";
         this.mLabelDomain.TabStop = false;
         // 
         // WzCustomizeCpuName
         // 
         this.Controls.Add(this.label1);
         this.Controls.Add(this.groupBox1);
         this.Controls.Add(this.mLabelDomain);
         resources.ApplyResources(this, "$this");
         this.Name = "WzCustomizeCpuName";
         this.groupBox1.ResumeLayout(false);
         this.groupBox1.PerformLayout();
         this.mLabelDomain.ResumeLayout(false);
         this.mLabelDomain.PerformLayout();
         this.ResumeLayout(false);

      }

      /// <summary>
      /// Shared by the three radio buttons that have this handler wired up; it syncs the dependent
      /// inputs and then recomputes Next.
      /// </summary>
      private void CheckedChanged(object sender, System.EventArgs e)
      {
         mTxtName.Enabled = mEnterName.Checked;
         mSuffixName.Enabled = mEnterName.Checked;
         mCustomArg.Enabled = mUseCustomGenerator.Checked;
         EnableNextButton();
      }

      private void mTxtDomain_TextChanged(object sender, System.EventArgs e)
      {
         EnableNextButton();
      }

      /// <summary>
      /// Next needs a usable name choice (a non-blank entered name, or any of the other three
      /// options) and, on Linux, a non-blank domain. For example, a Linux guest with the VM name
      /// chosen and a domain of "  " keeps Next disabled.
      /// </summary>
      private void EnableNextButton()
      {
         if ((mEnterName.Checked && mTxtName.Text.Trim().Length != 0) || 
            mUseVmName.Checked || mPromptUser.Checked || mUseCustomGenerator.Checked)
         {
            mWizard.NextEnabled = (mIsLinux ? mTxtDomain.Text.Trim().Length != 0 : true);
         }
         else
         {
            mWizard.NextEnabled = false;
         }
      }
   }
}
