/*
 * A wizard page that chooses Windows or Linux for a customization specification, whether a Windows
 * spec uses a custom sysprep file, and the spec's name and description. OnActivate loads name,
 * description and the sysprep flag from the wizard, and the radio buttons and name box call
 * UpdateControls to keep the checkbox and the Next button in step. ValidateData trims and checks
 * the name, rebuilds the wizard's SpecData through Utilities.InitializeSpecification when it does
 * not fit the chosen guest (unless SuppressInitialization is set), writes type, name and
 * description to SpecInfo, and then calls SetGuestOS and Rethread on the wizard. AddSummaryItems
 * adds the guest and, when shown, the name to the wizard's summary list.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VpxClientCommon.WizardFramework;
using Vmomi.Vm.Customization;
using Resource = VpxClient.Common.Localization.Resource;

namespace VpxClient.ImageCustomization
{
   /// <summary>
   /// Windows/Linux - the guest operating system the specification customizes and, for a new
   /// specification, its name and description. Choosing another guest family (or switching a
   /// Windows specification to or from a custom sysprep file) starts the specification afresh
   /// for that guest and rethreads the wizard's pages.
   /// </summary>
   public class WzCustomizeSelectOS : TocWzPage
   {
      /// <summary>
      /// Every page-specific resource key starts with this prefix; the Windows and Linux captions
      /// come from another page's keys.
      /// </summary>
      private const string ResourcePrefix = "ImageCustomization.WzCustomizeSelectOS.";

      private Label mLabelOS;
      private RadioButton mRadioWindows;
      private RadioButton mRadioLinux;
      private CheckBox mUseCustomSysprep;
      private GroupBox mSpecGroup;
      private Label mLabelName;
      private TextBox mTxtName;
      private Label mLabelDescription;
      private TextBox mTxtDescription;
      private Container components = null;

      /// <summary>
      /// Set when the wizard was filled from an existing spec (a scheduled task): the next
      /// validation then keeps that spec as it is instead of starting one afresh.
      /// </summary>
      private bool mSuppressInitialization;

      /// <summary>
      /// Backing field of HideCustomizationSpec; it also turns off the name check and the name row
      /// of the summary.
      /// </summary>
      private bool mHideCustomizationSpec;

      public WzCustomizeSelectOS(TocWizard wizard) : base(wizard)
      {
         InitializeComponent();
         mTitle = Resource.GetString(ResourcePrefix + "Title");
         mSubtitle = Resource.GetString(ResourcePrefix + "SubTitle");
         mTocEntry = Resource.GetString(ResourcePrefix + "Toc");
         // The page's help context id, given as a number rather than a WizardHelpID member.
         mPageContextID = 1109;

         mRadioWindows.Text = Resource.GetString("ImageCustomization.WzCustomizeGuestOS.Windows");
         mRadioLinux.Text = Resource.GetString("ImageCustomization.WzCustomizeGuestOS.Linux");
         mLabelOS.Text = Resource.GetString(ResourcePrefix + "TargetOS");
         mUseCustomSysprep.Text = Resource.GetString(ResourcePrefix + "UseCustomSysprep");
         mSpecGroup.Text = Resource.GetString(ResourcePrefix + "SpecGroup");
         mLabelName.Text = Resource.GetString(ResourcePrefix + "Name");
         mLabelDescription.Text = Resource.GetString(ResourcePrefix + "Description");
         // Windows is chosen by default, so GuestOS reads Windows until something else is chosen.
         mRadioWindows.Checked = true;
      }

      #region Properties

      /// <summary>The chosen guest, as the Windows or Linux text the page shows.</summary>
      public string GuestOS
      {
         // Returns the localized radio caption, not the fixed "Linux"/"Windows" strings that
         // ValidateData writes into the spec.
         get { return mRadioLinux.Checked ? mRadioLinux.Text : mRadioWindows.Text; }
         set
         {
            // Any value other than the exact Linux caption, null included, selects Windows.
            if (value == mRadioLinux.Text)
            {
               mRadioLinux.Checked = true;
            }
            else
            {
               mRadioWindows.Checked = true;
            }
         }
      }

      public bool SuppressInitialization
      {
         get { return mSuppressInitialization; }
         set { mSuppressInitialization = value; }
      }

      /// <summary>Hides the name and description: the spec is not saved under a name of its own.</summary>
      public bool HideCustomizationSpec
      {
         get { return mHideCustomizationSpec; }
         set
         {
            mHideCustomizationSpec = value;
            // Only the group is hidden; ValidateData then skips the name check and leaves
            // SpecInfo's name and description as they are.
            mSpecGroup.Visible = !value;
         }
      }

      #endregion

      public override void OnActivate()
      {
         WzCustomize wz = (WzCustomize)mWizard;
         if (wz.SpecInfo != null)
         {
            // A null name or description is shown as an empty box.
            mTxtName.Text = wz.SpecInfo.Name ?? "";
            mTxtDescription.Text = wz.SpecInfo.Description ?? "";
         }
         // The checkbox keeps this value even when Linux is chosen; UpdateControls only disables
         // it.
         mUseCustomSysprep.Checked = wz.UseCustomSysprep;
         UpdateControls();
         mTxtName.Focus();
      }

      public override PageValidationResult ValidateData()
      {
         WzCustomize wz = (WzCustomize)mWizard;
         // The trimmed text is written back, so the spec is saved without surrounding blanks and a
         // name of only spaces fails the check.
         mTxtName.Text = mTxtName.Text.Trim();
         mTxtDescription.Text = mTxtDescription.Text.Trim();
         if (!mHideCustomizationSpec && mTxtName.Text.Length == 0)
         {
            VpxClientCommon.Util.Dialogs.ShowError(
               Resource.GetString("ImageCustomization.CustomizationSpecificationManager.NameRequired"), mTitle);
            mTxtName.Focus();
            return PageValidationResult.Failure;
         }

         // The fixed strings, not the localized captions, go to the spec, SpecInfo.Type and
         // SetGuestOS.
         string os = mRadioLinux.Checked ? "Linux" : "Windows";
         // The checkbox counts only for Windows, so a box left checked before switching to Linux
         // has no effect.
         bool customSysprep = mRadioWindows.Checked && mUseCustomSysprep.Checked;
         if (!mSuppressInitialization)
         {
            // A spec that is not one for the chosen guest (a new spec has no options yet) is
            // started afresh for it, keeping the number of network cards it had.
            Specification spec = wz.SpecData;
            if (spec == null)
            {
               spec = new Specification();
               wz.SpecData = spec;
            }
            if (!IsSpecFor(spec, os, customSysprep))
            {
               // The number of network cards is kept: a map with 3 entries gives 3, and a missing
               // or empty map gives 1.
               int nics = spec.NicSettingMap == null || spec.NicSettingMap.Count == 0 ? 1 : spec.NicSettingMap.Count;
               Utilities.InitializeSpecification(spec, os, customSysprep, nics);
            }
         }
         // The flag holds for one validation only, so later validations check the spec against the
         // choice again.
         mSuppressInitialization = false;

         wz.SpecInfo.Type = os;
         if (!mHideCustomizationSpec)
         {
            wz.SpecInfo.Name = mTxtName.Text;
            wz.SpecInfo.Description = mTxtDescription.Text;
         }
         wz.SetGuestOS(os);
         // Rethread runs after SetGuestOS, so the wizard already has the new guest when it is
         // called.
         wz.Rethread(this);
         return PageValidationResult.Success;
      }

      /// <summary>Whether the spec already customizes the guest chosen, in the way chosen.</summary>
      private static bool IsSpecFor(Specification spec, string os, bool customSysprep)
      {
         // A spec without options or identity, such as a newly created one, never matches and is
         // always initialized.
         if (spec.Options == null || spec.Identity == null)
         {
            return false;
         }
         if (os == "Linux")
         {
            // Linux is tested with is, so LinuxPrep subtypes match; Windows uses exact type
            // equality, so a SysprepText identity never counts as plain Sysprep, and a Sysprep
            // never counts as SysprepText.
            return spec.Identity is LinuxPrep;
         }
         return customSysprep ? spec.Identity.GetType() == typeof(SysprepText)
                              : spec.Identity.GetType() == typeof(Sysprep);
      }

      public override void AddSummaryItems(ListView list)
      {
         // The guest row is always added; the name row only while the spec group is shown.
         ListViewItem item = new ListViewItem(Resource.GetString(ResourcePrefix + "Summary1"));
         item.SubItems.Add(GuestOS);
         list.Items.Add(item);
         if (!mHideCustomizationSpec)
         {
            item = new ListViewItem(Resource.GetString(ResourcePrefix + "Summary2"));
            item.SubItems.Add(mTxtName.Text);
            list.Items.Add(item);
         }
      }

      private void UpdateControls()
      {
         mUseCustomSysprep.Enabled = mRadioWindows.Checked;
         // Next is enabled when the name is hidden or has text other than blanks.
         mWizard.NextEnabled = mHideCustomizationSpec || mTxtName.Text.Trim().Length > 0;
      }

      private void OnGuestChanged(object sender, EventArgs e)
      {
         UpdateControls();
      }

      private void OnNameChanged(object sender, EventArgs e)
      {
         UpdateControls();
      }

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
      private void InitializeComponent()
      {
         this.mLabelOS = new System.Windows.Forms.Label();
         this.mRadioWindows = new System.Windows.Forms.RadioButton();
         this.mRadioLinux = new System.Windows.Forms.RadioButton();
         this.mUseCustomSysprep = new System.Windows.Forms.CheckBox();
         this.mSpecGroup = new System.Windows.Forms.GroupBox();
         this.mLabelName = new System.Windows.Forms.Label();
         this.mTxtName = new System.Windows.Forms.TextBox();
         this.mLabelDescription = new System.Windows.Forms.Label();
         this.mTxtDescription = new System.Windows.Forms.TextBox();
         this.mSpecGroup.SuspendLayout();
         this.SuspendLayout();
         //
         // mLabelOS
         //
         this.mLabelOS.Location = new System.Drawing.Point(8, 8);
         this.mLabelOS.Name = "mLabelOS";
         this.mLabelOS.Size = new System.Drawing.Size(400, 16);
         this.mLabelOS.TabIndex = 0;
         //
         // mRadioWindows
         //
         this.mRadioWindows.Location = new System.Drawing.Point(24, 30);
         this.mRadioWindows.Name = "mRadioWindows";
         this.mRadioWindows.Size = new System.Drawing.Size(200, 20);
         this.mRadioWindows.TabIndex = 1;
         this.mRadioWindows.CheckedChanged += new System.EventHandler(this.OnGuestChanged);
         //
         // mUseCustomSysprep
         //
         this.mUseCustomSysprep.Location = new System.Drawing.Point(44, 52);
         this.mUseCustomSysprep.Name = "mUseCustomSysprep";
         this.mUseCustomSysprep.Size = new System.Drawing.Size(360, 20);
         this.mUseCustomSysprep.TabIndex = 2;
         //
         // mRadioLinux
         //
         this.mRadioLinux.Location = new System.Drawing.Point(24, 76);
         this.mRadioLinux.Name = "mRadioLinux";
         this.mRadioLinux.Size = new System.Drawing.Size(200, 20);
         this.mRadioLinux.TabIndex = 3;
         this.mRadioLinux.CheckedChanged += new System.EventHandler(this.OnGuestChanged);
         //
         // mLabelName
         //
         this.mLabelName.Location = new System.Drawing.Point(12, 24);
         this.mLabelName.Name = "mLabelName";
         this.mLabelName.Size = new System.Drawing.Size(90, 16);
         this.mLabelName.TabIndex = 0;
         //
         // mTxtName
         //
         this.mTxtName.Location = new System.Drawing.Point(104, 21);
         this.mTxtName.Name = "mTxtName";
         this.mTxtName.Size = new System.Drawing.Size(300, 20);
         this.mTxtName.TabIndex = 1;
         this.mTxtName.TextChanged += new System.EventHandler(this.OnNameChanged);
         //
         // mLabelDescription
         //
         this.mLabelDescription.Location = new System.Drawing.Point(12, 52);
         this.mLabelDescription.Name = "mLabelDescription";
         this.mLabelDescription.Size = new System.Drawing.Size(90, 16);
         this.mLabelDescription.TabIndex = 2;
         //
         // mTxtDescription
         //
         this.mTxtDescription.AcceptsReturn = true;
         this.mTxtDescription.Location = new System.Drawing.Point(104, 49);
         this.mTxtDescription.Multiline = true;
         this.mTxtDescription.Name = "mTxtDescription";
         this.mTxtDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
         this.mTxtDescription.Size = new System.Drawing.Size(300, 80);
         this.mTxtDescription.TabIndex = 3;
         //
         // mSpecGroup
         //
         this.mSpecGroup.Controls.Add(this.mLabelName);
         this.mSpecGroup.Controls.Add(this.mTxtName);
         this.mSpecGroup.Controls.Add(this.mLabelDescription);
         this.mSpecGroup.Controls.Add(this.mTxtDescription);
         this.mSpecGroup.Location = new System.Drawing.Point(8, 110);
         this.mSpecGroup.Name = "mSpecGroup";
         this.mSpecGroup.Size = new System.Drawing.Size(420, 142);
         this.mSpecGroup.TabIndex = 4;
         this.mSpecGroup.TabStop = false;
         //
         // WzCustomizeSelectOS
         //
         this.Controls.Add(this.mLabelOS);
         this.Controls.Add(this.mRadioWindows);
         this.Controls.Add(this.mUseCustomSysprep);
         this.Controls.Add(this.mRadioLinux);
         this.Controls.Add(this.mSpecGroup);
         this.Name = "WzCustomizeSelectOS";
         this.Size = new System.Drawing.Size(440, 270);
         this.mSpecGroup.ResumeLayout(false);
         this.mSpecGroup.PerformLayout();
         this.ResumeLayout(false);
      }
      #endregion
   }
}
