/*
 * Builds the clone or deploy wizard page where the user picks one of three options: no guest
 * customization, an existing customization spec from the server, or a new spec made in a nested
 * customization wizard. OnLoad runs Initialize, whose privilege and resource checks decide which
 * options are enabled. It then fills the list with specs whose type matches the source VM's guest
 * family and syncs the controls. Radio-button and list events go through EnableControls, which
 * shows or hides the list and sets the wizard's Next button. ValidateData writes the chosen spec,
 * or null, into the wizard's clone spec, may save changes back to the server, and passes a
 * readiness flag to the wizard.
 */
using System;
using System.Windows.Forms;
using VirtualInfrastructure;
using VmomiSupport;
using Vmomi;
using VpxClient.Common;
using VpxClient.Common.Util;
using VpxClientCommon.WizardFramework;
using VpxClientCommon.Util;
using VpxClient.ImageCustomization;
using VpxClient.Common.Localization;
using Helper = VpxClient.Common.Util.Helper;

namespace VpxClient.VMConfig
{
   /// <summary>
   /// Cloning customization options.
   /// </summary>
   public class NWzCustomizePage : TocWzPage
   {
      #region Member Variables
      /// <summary>
      /// Owning wizard, cast from the constructor argument; supplies the source VM, receives the
      /// chosen spec in OutCloneSpec and owns the Next button.
      /// </summary>
      private NWz mNWz;
      private RadioButton mNoCustBtn;
      private RadioButton mUseSpecBtn;
      private RadioButton mNewSpecBtn;
      private System.ComponentModel.Container components = null;
      private ListView mSpecList;
      private ColumnHeader mNameClm;
      private ColumnHeader mTypeClm;
      private ColumnHeader mDescriptionClm;
      private ColumnHeader mDateColm;
      private CheckBox mEditSpec;
      /// <summary>
      /// Set to "Windows" or "Linux" by CheckCustomizationResources; it filters the spec list and
      /// types new specs. It stays null when the customize privilege check fails, because that
      /// check gates the call that sets it.
      /// </summary>
      private string mSpecGuestType = null;
      private Label label1;
      private Label mLabelError;
      /// <summary>
      /// Set in Initialize; every server call on this page goes through it, so Initialize must run
      /// before FillSpecList or ValidateData.
      /// </summary>
      private CustomizationSpecManager mSpecMgr;
      /// <summary>
      /// Prefix joined with a key suffix for the error strings used in FillSpecList and the NIC
      /// count check.
      /// </summary>
      private string ResourcePrefix = "NWz.NWzCustomizePage.";
      #endregion

      #region Constructor and class initialization
      /// <summary>
      /// Constructor
      /// </summary>
      /// <param name="wizard">The wizard that this page belongs to.</param>
      public NWzCustomizePage(TocWizard wizard)
         : base(wizard)
      {
         InitializeComponent();

         // Throws InvalidCastException if the page is hosted by any wizard other than NWz.
         mNWz = (NWz)wizard;

         mTitle = Resource.GetString("NWz.NWzCustomizePage.Title");
         mSubtitle = Resource.GetString("NWz.NWzCustomizePage.SubTitle");
         mTocEntry = Resource.GetString("NWz.NWzCustomizePage.Toc");
         mPageContextID = 1143;
      }

      /// <summary>
      /// Resource Initialization based on the Vm to be cloned.
      /// </summary>
      private void Initialize()
      {
         // Get a reference to the CustomizationSpecManager from the ServiceInstance
         ServiceInstanceContent content = Globals.Vmomi.ServiceContent;
         mSpecMgr = content.CustomizationSpecManager;

         mLabelError.Visible = false;

         // Defaults to no customization, the one option that needs no server data, so the page
         // starts with Next enabled.
         mNoCustBtn.Checked = true;

         bool anEnable = CheckCustomizePrivilege();

         if (anEnable)
         {
            // Runs only when the customize privilege is held, so a user without it gets neither
            // the server check nor its error label.
            anEnable = CheckCustomizationResources();
         }
         // Enable or disable spec oriented controls based on there being Resources to check
         mUseSpecBtn.Enabled = mNewSpecBtn.Enabled = mEditSpec.Visible = anEnable;

         // Lacking the read privilege disables only the existing-spec option; creating a new spec
         // can still be enabled.
         if (!CheckReadCustSpecsPrivilege())
         {
            mUseSpecBtn.Enabled = false;
         }
      }

      /// <summary>
      /// Page load event. Attempts to fill the spec list with the trusted specs 
      /// if the user has the privilege to read specs. 
      /// </summary>
      /// <param name="e"></param>
      protected override void OnLoad(EventArgs e)
      {
         // Must precede FillSpecList, which needs mSpecMgr and mSpecGuestType set here.
         Initialize();
         if (CheckReadCustSpecsPrivilege())
         {
            FillSpecList();
         }

         EnableControls();

         base.OnLoad(e);
      }
      #endregion

      #region Public/Private Functions
      /// <summary>
      /// Determine if the spec candidate passes resource checks.
      /// </summary>
      /// <returns>true if the spec is valid</returns>
      private bool CheckCustomizationResources()
      {
         string guestOS;
         Vmomi.Vm.ConfigInfo cfg = mNWz.OriginalVM.GetConfig();
         guestOS = cfg.GuestId;
         // Two-way split on the guest id: one beginning "win" maps to "Windows", anything else,
         // for example "otherGuest", maps to "Linux". A null GuestId throws here, outside the try
         // below.
         mSpecGuestType = guestOS.StartsWith("win") ? "Windows" : "Linux";

         try
         {

            // Any exception from the check counts as failure; its message is shown over the list
            // area instead of being rethrown.
            mSpecMgr.CheckResources(guestOS);

            return true;
         }
         catch (Exception ex)
         {
            ShowCheckResourcesError(ex);
            return false;
         }
      }

      /// <summary>
      /// Check if the user has permission to Customize VM
      /// </summary>
      /// <returns></returns>
      private bool CheckCustomizePrivilege()
      {
         if (mNWz != null && mNWz.OriginalVM != null)
         {
            VmomiSupport.PrivilegeId sysprepPrivilege = VmomiSupport.PrivilegeIds.VirtualMachine.Provisioning.Customize;
            return Helper.CheckPrivilegeOnEntity(
                mNWz.OriginalVM, sysprepPrivilege);
         }
         // With no wizard or source VM there is nothing to check against, so the privilege is
         // treated as held.
         return true;
      }

      /// <summary>
      /// Check if the user has permission to read Customization Specs 
      /// </summary>
      /// <returns></returns>
      private bool CheckReadCustSpecsPrivilege()
      {
         // The privilege is checked on the inventory root entity rather than on the VM.
         if (Helper.CheckPrivilegeOnEntity(
            (ManagedEntity)((BaseService)Globals.Vmomi.Service).Inventory.Root.ManagedObject, VmomiSupport.PrivilegeIds.VirtualMachine.Provisioning.ReadCustSpecs))
         {
            return true;
         }

         return false;
      }

      /// <summary>
      /// Show an error message indicating that the currently 
      /// selected OS is not customizable. 
      /// </summary>
      /// <param name="ex"></param>
      private void ShowCheckResourcesError(Exception ex)
      {
         string info = String.Format(Resource.GetString("VMConfig.NWzCustomizePage.WarningEX"), ex.Message);
         mLabelError.Text = info;
         // Sizes and places the error label over the spec list's bounds so it covers the area
         // where the list would appear.
         mLabelError.Width = mSpecList.Width;
         mLabelError.Top = mSpecList.Top;
         mLabelError.Left = mSpecList.Left;
         mLabelError.Visible = true;
      }

      /// <summary>
      /// Display the summary item pertaining to customization
      /// </summary>
      /// <param name="list"></param>
      public override void AddSummaryItems(ListView list)
      {
         ListViewItem item = new ListViewItem(Resource.GetString("NWz.Summary.Customize"));
         if (mNewSpecBtn.Checked)
         {
            item.SubItems.Add(Resource.GetString("NWz.Summary.CustomizeCreateSpec"));
         }
         else if (mNoCustBtn.Checked)
         {
            item.SubItems.Add(Resource.GetString("NWz.Summary.CustomizeNone"));
         }
         else if (mUseSpecBtn.Checked)
         {
            // Assumes one selected item; in this mode Next is disabled until the list has a
            // selection.
            CustomizationSpecInfo spec = (CustomizationSpecInfo)mSpecList.SelectedItems[0].Tag;
            item.SubItems.Add(spec.Name);
         }

         list.Items.Add(item);
      }

      /// <summary>
      /// Populate the list of currently available customization specs
      /// </summary>
      public void FillSpecList()
      {
         try
         {
            // Cleared first so that calling this again does not duplicate entries.
            mSpecList.Items.Clear();
            CustomizationSpecInfoArray specInfos = mSpecMgr.GetInfo();
            foreach (CustomizationSpecInfo info in specInfos)
            {
               // Exact string match against the guest family, so specs for the other family never
               // appear.
               if (info.Type == mSpecGuestType)
               {
                  // Add Site to the list box.
                  ListViewItem item = mSpecList.Items.Add(info.Name);
                  item.SubItems.Add(info.Type);

                  // Remove the \n's from the Description as this can be an field in the VI Web Client
                  // and break some of the functionality
                  string desc = info.Description.Replace("\n", " ");
                  item.SubItems.Add(desc);
                  item.SubItems.Add(info.LastUpdateTime.ToString());
                  // The spec info is kept on the item so AddSummaryItems and ValidateDataHelper
                  // can read it back from the selection.
                  item.Tag = info;
               }
            }
         }
         catch (Exception ex)
         {
            // On failure the list keeps any items added before the exception, and the user sees a
            // generic read error.
            Helper.ConsumeException(ex);
            Dialogs.ShowError(Resource.GetString(ResourcePrefix + "ErrorReadingSpec"), mTitle);
         }
      }

      /// <summary>
      /// Process the data on the page
      /// </summary>
      /// <returns></returns>
      public override PageValidationResult ValidateData()
      {
         // Starts as invalid so that an exception from the helper keeps the user on this page.
         PageValidationResult result = PageValidationResult.OneOrMoreInvalidFields;
         try
         {
            result = ValidateDataHelper();
         }
         catch (Exception ex)
         {
            Dialogs.ShowException(ex, mTitle);
         }

         return result;
      }

      public PageValidationResult ValidateDataHelper()
      {
         int nicCount = 0;
         VpxDebug.Assert(mNWz.Mode == NWzModes.Clone || mNWz.Mode == NWzModes.Deploy);
         // The VM's NIC count sizes new specs and is compared with the spec's NIC map below.
         nicCount = Utilities.CountNics(mNWz.OriginalVM);
         if (mUseSpecBtn.Checked)
         {
            CustomizationSpecInfo info = (CustomizationSpecInfo)mSpecList.SelectedItems[0].Tag;
            // The list holds only summary info, so the full spec is fetched by name.
            CustomizationSpecItem item = mSpecMgr.Get(info.Name);//current spec item

            bool keyOk = Utilities.CheckPublicKey(mSpecMgr, item);

            bool displayPublicKeyErrorMessage = false;
            if (!keyOk)
            {
               // Returning false keeps the user on the page; true means the keys are re-entered
               // through the customization wizard and the spec is saved afterwards.
               if (!Utilities.DisplayPublicKeyError())
               {
                  return PageValidationResult.OneOrMoreInvalidFields;  // user want to cancel pressing yes asked to reenter
               }
               else
               {                  
                  displayPublicKeyErrorMessage = true;    // user want to reenter keys - show custimization wizard to reenter keys
               }
            }

            bool saveModifiedSpec = false;
            Vmomi.Vm.Customization.Options options = item.Spec.Options;
            // Exact type comparison, so only WinOptions itself triggers the prompt. Answering Yes
            // clears DeleteAccounts and marks the spec for saving; No keeps the user on the page.
            if (options.GetType() == typeof(Vmomi.Vm.Customization.WinOptions) && ((Vmomi.Vm.Customization.WinOptions)options).DeleteAccounts)
            {
               if (DialogResult.Yes == Dialogs.ShowWarning(Resource.GetString("ImageCustomization.CustomizationSpecificationManager.SpecWithDelAccnt"),
                  Resource.GetString("ImageCustomization.CustomizationSpecificationManager.ErrorCaption"), MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2))
               {
                  ((Vmomi.Vm.Customization.WinOptions)options).DeleteAccounts = false;
                  saveModifiedSpec = true;
               }
               else
               {
                  return PageValidationResult.OneOrMoreInvalidFields;
               }
            }

            // The nested wizard opens for an explicit edit or a key re-entry. The server copy is
            // overwritten only for a key re-entry or the cleared DeleteAccounts flag, so edits
            // made through the check box alone apply to this clone only.
            if (mEditSpec.Checked || displayPublicKeyErrorMessage || saveModifiedSpec)
            {
               if (mEditSpec.Checked || displayPublicKeyErrorMessage)
               {
                  using (WzCustomize cust = new WzCustomize(item))
                  {
                     // set the owner of the created wizard to be the
                     // wizard as this will exclude it from the taskbar, so
                     // it will only be shown inside of the wizard.
                     cust.Owner = mNWz;
                     // Saving is decided by this page, so the nested wizard does not ask.
                     cust.AskToSave = false;
                     // Cancelling the nested wizard leaves the user on this page.
                     if (!cust.Run(mNWz))
                     {
                        return PageValidationResult.OneOrMoreInvalidFields;
                     }
                  }
               }

               if (displayPublicKeyErrorMessage || saveModifiedSpec)
               {
                  try
                  {
                     // If another session changed the spec, the user may overwrite anyway.
                     // Answering No skips the save, but the spec is still used for the clone.
                     mSpecMgr.Overwrite(item);
                  }
                  catch (Vmomi.Fault.ConcurrentAccess ca)
                  {                        
                     Helper.ConsumeException(ca);
                     if (DialogResult.Yes == Dialogs.ShowWarning(Resource.GetString("ImageCustomization.CustomizationSpecificationManager.OverwriteWarning"),
                     Resource.GetString("ImageCustomization.CustomizationSpecificationManager.ErrorCaption"), MessageBoxButtons.YesNo, MessageBoxDefaultButton.Button2))
                     {
                        // A null change version makes the second Overwrite ignore the concurrent
                        // change.
                        item.Info.ChangeVersion = null; //overwrite unconditionally by setting to null
                        mSpecMgr.Overwrite(item);
                     }
                  }
               }

            }

            // The edited item's spec becomes the clone customization, whether or not it was saved.
            mNWz.OutCloneSpec.Customization = item.Spec;
         }
         else if (mNewSpecBtn.Checked)
         {
            Vmomi.Vm.Customization.Specification spec = new Vmomi.Vm.Customization.Specification();
            Utilities.InitializeSpecification(spec, mSpecGuestType, false, nicCount);
            CustomizationSpecInfo info = new CustomizationSpecInfo();
            CustomizationSpecItem item = new CustomizationSpecItem();
            item.Info = info;
            // Name and description start empty for the nested wizard to fill in.
            info.Name = "";
            info.Description = "";
            info.Type = mSpecGuestType;
            item.Spec = spec;

            WzCustomize cust = new WzCustomize(item);
            try
            {
               cust.Owner = mNWz;
               cust.AskToSave = true;
               cust.SetGuestOS(mSpecGuestType);
               // NIC add and delete are blocked so the new spec keeps nicCount NICs and passes the
               // count check below.
               cust.CanAddDeleteNIC = false;
               if (cust.Run(mNWz))
               {
                  mNWz.OutCloneSpec.Customization = spec;
               }
               else
               {
                  return PageValidationResult.OneOrMoreInvalidFields;
               }
               // Read only after a successful Run; the spec is created on the server only when the
               // user chose to save it.
               if (cust.Save)
               {
                  mSpecMgr.Create(item);
               }
            }
            finally
            {
               // The finally block disposes the nested wizard on every exit path, including the
               // early invalid return.
               if (cust != null)
               {
                  cust.Dispose();
               }
            }
         }
         else
         {
            // Null means the clone gets no customization; the readiness checks below are skipped
            // and ready stays true.
            mNWz.OutCloneSpec.Customization = null;
         }

         // Cleared when any host name or NIC IP is left to an Unknown generator; the flag is
         // passed to SkipCustomizationInputPage.
         bool ready = true;

         if (mNWz.OutCloneSpec.Customization != null)
         {
            Vmomi.Vm.Customization.Specification spec = mNWz.OutCloneSpec.Customization;
            if (spec != null)
            {
               Vmomi.Vm.Customization.NameGenerator hostName = null;

               // Exact type checks; any other identity type leaves hostName null and does not
               // affect readiness.
               if (spec.Identity.GetType() == typeof(Vmomi.Vm.Customization.LinuxPrep))
               {
                  Vmomi.Vm.Customization.LinuxPrep linuxPrep = (Vmomi.Vm.Customization.LinuxPrep)spec.Identity;
                  hostName = linuxPrep.HostName;
               }
               else if (spec.Identity.GetType() == typeof(Vmomi.Vm.Customization.Sysprep))
               {
                  Vmomi.Vm.Customization.Sysprep sysprep = (Vmomi.Vm.Customization.Sysprep)spec.Identity;
                  hostName = sysprep.UserData.ComputerName;
               }

               if (hostName != null && hostName.GetType() == typeof(Vmomi.Vm.Customization.UnknownNameGenerator))
               {
                  ready = false;
               }

               // Example: a spec with 1 NIC setting for a VM with 2 NICs shows an error built from
               // 1 and 2, and the page stays invalid.
               if (spec.NicSettingMap.Count != nicCount)
               {
                  string warnStr = Resource.GetString(ResourcePrefix + "IncompatibleNicSetting");
                  Dialogs.ShowError(string.Format(warnStr, spec.NicSettingMap.Count, nicCount), mTitle);
                  return PageValidationResult.OneOrMoreInvalidFields;
               }
               for (int i = 0; i < spec.NicSettingMap.Count; i++)
               {
                  // Null entries in the NIC map are skipped, not treated as unready.
                  if (spec.NicSettingMap[i] != null && spec.NicSettingMap[i].Adapter.Ip.GetType() == typeof(Vmomi.Vm.Customization.UnknownIpGenerator))
                  {
                     ready = false;
                  }
               }
            }
         }

         mNWz.SkipCustomizationInputPage(ready);
         return PageValidationResult.NoInvalidFields;
      }

      #endregion


      #region Component Designer generated code
      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      protected override void Dispose(bool disposing)
      {
         // Only managed designer components are disposed here; the base class handles the rest.
         if (disposing)
         {
            if (components != null)
            {
               components.Dispose();
            }
         }

         base.Dispose(disposing);
      }

      #region Windows Form Designer generated code
      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent()
      {
         System.ComponentModel.ComponentResourceManager resources;
         resources = new System.ComponentModel.ComponentResourceManager(typeof(NWzCustomizePage));
         this.mNoCustBtn = new System.Windows.Forms.RadioButton();
         this.mUseSpecBtn = new System.Windows.Forms.RadioButton();
         this.mNewSpecBtn = new System.Windows.Forms.RadioButton();
         this.mSpecList = new System.Windows.Forms.ListView();
         this.mNameClm = new System.Windows.Forms.ColumnHeader();
         this.mTypeClm = new System.Windows.Forms.ColumnHeader();
         this.mDescriptionClm = new System.Windows.Forms.ColumnHeader();
         this.mDateColm = new System.Windows.Forms.ColumnHeader();
         this.mEditSpec = new System.Windows.Forms.CheckBox();
         this.label1 = new System.Windows.Forms.Label();
         this.mLabelError = new System.Windows.Forms.Label();
         this.SuspendLayout();
         // 
         // mNoCustBtn
         // 
         this.mNoCustBtn.Checked = true;
         resources.ApplyResources(this.mNoCustBtn, "mNoCustBtn");
         this.mNoCustBtn.Name = "mNoCustBtn";
         this.mNoCustBtn.TabStop = true;
         this.mNoCustBtn.CheckedChanged += new System.EventHandler(this.CheckedChanged);
         // 
         // mUseSpecBtn
         // 
         resources.ApplyResources(this.mUseSpecBtn, "mUseSpecBtn");
         this.mUseSpecBtn.Name = "mUseSpecBtn";
         this.mUseSpecBtn.CheckedChanged += new System.EventHandler(this.CheckedChanged);
         // 
         // mNewSpecBtn
         // 
         resources.ApplyResources(this.mNewSpecBtn, "mNewSpecBtn");
         this.mNewSpecBtn.Name = "mNewSpecBtn";
         this.mNewSpecBtn.CheckedChanged += new System.EventHandler(this.CheckedChanged);
         // 
         // mSpecList
         // 
         resources.ApplyResources(this.mSpecList, "mSpecList");
         this.mSpecList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.mNameClm,
            this.mTypeClm,
            this.mDescriptionClm,
            this.mDateColm});
         this.mSpecList.FullRowSelect = true;
         this.mSpecList.HideSelection = false;
         this.mSpecList.MultiSelect = false;
         this.mSpecList.Name = "mSpecList";
         this.mSpecList.ShowItemToolTips = true;
         this.mSpecList.Sorting = System.Windows.Forms.SortOrder.Ascending;
         this.mSpecList.UseCompatibleStateImageBehavior = false;
         this.mSpecList.View = System.Windows.Forms.View.Details;
         this.mSpecList.SelectedIndexChanged += new System.EventHandler(this.mSpecList_SelectedIndexChanged);
         // 
         // mNameClm
         // 
         resources.ApplyResources(this.mNameClm, "mNameClm");
         // 
         // mTypeClm
         // 
         resources.ApplyResources(this.mTypeClm, "mTypeClm");
         // 
         // mDescriptionClm
         // 
         resources.ApplyResources(this.mDescriptionClm, "mDescriptionClm");
         // 
         // mDateColm
         // 
         resources.ApplyResources(this.mDateColm, "mDateColm");
         // 
         // mEditSpec
         // 
         resources.ApplyResources(this.mEditSpec, "mEditSpec");
         this.mEditSpec.Name = "mEditSpec";
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // mLabelError
         // 
         resources.ApplyResources(this.mLabelError, "mLabelError");
         this.mLabelError.Name = "mLabelError";
         // 
         // NWzCustomizePage
         // 
         this.Controls.Add(this.mLabelError);
         this.Controls.Add(this.label1);
         this.Controls.Add(this.mEditSpec);
         this.Controls.Add(this.mNewSpecBtn);
         this.Controls.Add(this.mUseSpecBtn);
         this.Controls.Add(this.mNoCustBtn);
         this.Controls.Add(this.mSpecList);
         resources.ApplyResources(this, "$this");
         this.Name = "NWzCustomizePage";
         this.ResumeLayout(false);

      }
      #endregion
      #endregion
      #region Event Handlers
      /// <summary>
      /// Enable controls on the page, based on if an existing customization spec is to be used
      /// </summary>
      public void EnableControls()
      {
         // If use existing was not checked, hide the list view
         if (mUseSpecBtn.Checked)
         {
            // The check box is shown together with the list, since editing applies only to an
            // existing spec.
            mSpecList.Visible = true;
            mEditSpec.Visible = true;

            // Call this to determine if the next button should be enabled/disabled
            mSpecList_SelectedIndexChanged(null, null);
         }
         else
         {
            mSpecList.Visible = false;
            mEditSpec.Visible = false;
            // The other two options need no selection, so Next is always enabled for them.
            mNWz.NextEnabled = true;
         }
      }

      /// <summary>
      /// Enable controls based on state of controls
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void CheckedChanged(object sender, EventArgs e)
      {
         EnableControls();
      }

      /// <summary>
      /// If an item is currently selected, allow the user to finish
      /// the wizard, else prevent the wizard from finishing (unless they
      /// are in customization spec mode)
      /// </summary>
      /// <param name="sender"></param>
      /// <param name="e"></param>
      private void mSpecList_SelectedIndexChanged(object sender, EventArgs e)
      {
         // MultiSelect is off, so this means exactly one spec is selected.
         if (mSpecList.SelectedIndices.Count > 0)
         {
            mNWz.NextEnabled = true;
         }
         else
         {
            mNWz.NextEnabled = false;
         }
      }
      #endregion

	  /// <summary>
	  /// Re-syncs the controls and the Next button each time the page becomes active, since the
	  /// wizard may have changed NextEnabled on other pages.
	  /// </summary>
	  public override void OnActivate()
		{
			EnableControls();
			mWizard.FocusNext();
		}
   }
}
