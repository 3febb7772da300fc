/*
 * Two pages of a new-VM wizard that read from and write to the shared NWz object. The guest OS
 * page counts the wizard's guest descriptors by family and enables one radio button per non-empty
 * family. It fills a version list with the checked family's descriptors and, on validation, hands
 * the chosen descriptor to the wizard; later pages are reset when the choice differs from the one
 * last committed. The host/cluster page shows a tree rooted at the wizard's datacenter and checks
 * each selected compute resource for pool privilege, an environment browser or host, and the host
 * validator. In clone or deploy modes it then runs compatibility tests through the wizard's
 * migration validator, and Next is enabled only when every check passes.
 */
using System;
using System.Text;
using System.Diagnostics;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using VpxClient.Common;
using VpxClient.Common.Util;
using VirtualInfrastructure;
using VpxClientCommon.WizardFramework;
using VpxClientCommon;
using EvteTo.CustomControls;
using VpxClient.VMMigration;
using Log = VirtualInfrastructure.Utils.Log;

namespace VpxClient.VMConfig
{
using VM = Vmomi.Vm;

///<summary>
/// VM Wizard GOS page
///</summary>
public class NWzGOSPage : TocWzPage
   {
   private System.Windows.Forms.Label lblGOSFamily;
   private System.Windows.Forms.RadioButton radioWindows;
   private System.Windows.Forms.RadioButton radioLinux;
   private System.Windows.Forms.RadioButton radioNetware;
   private System.Windows.Forms.RadioButton radioOther;
   private System.Windows.Forms.Label lblVersion;
   private System.Windows.Forms.ComboBox cmbVersion;
   private System.Windows.Forms.RadioButton radioSolaris;

   /// <summary>
   /// Shown only while Other is checked; its trimmed text becomes OutConfig.AlternateGuestName in
   /// ValidateData.
   /// </summary>
   private TextBox mTxtOtherName;
   private Label mLblWarning;
   private System.ComponentModel.Container components;

   /// <summary>
   /// Owning wizard, assigned only by the wizard constructor; it holds the options, OutConfig and
   /// the page-reset calls used below.
   /// </summary>
   protected NWz mNWz;
   /// <summary>
   /// Reloaded from mNWz.Options by each SummarizeGOSList, so both the list and the default follow
   /// the wizard's current options.
   /// </summary>
   protected VM.GuestOsDescriptorArray mGOSArray;
   protected VM.GuestOsDescriptor mDefaultGOS;
   /// <summary>
   /// Per-family descriptor counts, used only to enable or disable the family radios.
   /// </summary>
   protected int mNumWindows;
   protected int mNumLinux;
   protected int mNumNetware;
   protected int mNumOther;
   protected int mNumSolaris;
   /// <summary>
   /// Descriptor currently selected on the page; cleared on activation and replaced whenever the
   /// family or version changes.
   /// </summary>
   VM.GuestOsDescriptor mSelGOS;
   /// <summary>
   /// Descriptor committed by the last ValidateData; RefreshListView compares against it to decide
   /// whether later pages must be rebuilt.
   /// </summary>
   VM.GuestOsDescriptor mPrevSelGOS;
   /// <summary>
   /// Written by RefreshListView and read by RefreshNextPages; false until the first refresh.
   /// </summary>
   bool mReInit;

   /// <summary>
   /// Designer-only constructor: mNWz stays unassigned, while every page method below depends on
   /// it.
   /// </summary>
   public NWzGOSPage()
      {
      // Required designer support
      InitializeComponent();
      }

   public NWzGOSPage(TocWizard myBoss)
      : base(myBoss)
      {
      // Required designer support
      InitializeComponent();
      // The cast throws InvalidCastException if the boss is not an NWz.
      mNWz = (NWz)myBoss;
      mGroupDepth = 0;
      mTitle = Common.Localization.Resource.GetString("NWz.GOSpage.Title");
      mSubtitle = Common.Localization.Resource.GetString("NWz.GOSpage.Subtitle");
      mTocEntry = Common.Localization.Resource.GetString("NWz.GOSpage.TOCentry");
      mSummaryOption = Common.Localization.Resource.GetString("NWz.Summary.GOS");
      mPageContextID = 1005;
      }

   public override void OnActivate()
      {
      // Clearing forces FindCurrentGOS to look the selection up again from OutConfig.GuestId
      // rather than keep the last pick.
      mSelGOS = null;

      SummarizeGOSList();

      radioWindows.Enabled = mNumWindows > 0;
      radioLinux.Enabled = mNumLinux > 0;
      radioNetware.Enabled = mNumNetware > 0;
      radioSolaris.Enabled = mNumSolaris > 0;
      radioOther.Enabled = mNumOther > 0;

      // With no guest id yet, the default descriptor's id is used; the default comes from the same
      // array, so the lookup below finds it.
      if (mNWz.OutConfig.GuestId == null || mNWz.OutConfig.GuestId == String.Empty)
         {
         mNWz.OutConfig.GuestId = mDefaultGOS.Id;
         }

      FindCurrentGOS();
      VpxDebug.Assert(mSelGOS != null, "Can't happen", "Default GOS entry should always exist");

      VM.GuestOsDescriptor.GuestOsFamily selectedFamily = ConfigHelpers.FamilyFromString(mSelGOS.Family);
      // Setting Checked raises CheckedChanged when the value changes, which runs FamilySelected
      // and so PopulateVersions and RefreshListView. That is why mSelGOS is found before these
      // assignments.
      radioWindows.Checked = (selectedFamily == VM.GuestOsDescriptor.GuestOsFamily.windowsGuest);
      radioLinux.Checked = (selectedFamily == VM.GuestOsDescriptor.GuestOsFamily.linuxGuest);
      radioNetware.Checked = (selectedFamily == VM.GuestOsDescriptor.GuestOsFamily.netwareGuest);
      radioSolaris.Checked = (selectedFamily == VM.GuestOsDescriptor.GuestOsFamily.solarisGuest);
      radioOther.Checked = (selectedFamily == VM.GuestOsDescriptor.GuestOsFamily.otherGuest);
     
      // Handle "Other" editable text:
      if (radioOther.Checked)
         {
         mTxtOtherName.Show();
         // Fills the box only when it is empty, so text already there is kept across activations.
         if (mTxtOtherName.Text == string.Empty && mNWz.OutConfig.AlternateGuestName != null)
            {
            mTxtOtherName.Text = mNWz.OutConfig.AlternateGuestName;
            }
         }
      else
         {
         mTxtOtherName.Hide();
         mTxtOtherName.Text = string.Empty;
         }

      PopulateVersions();
      cmbVersion.Focus();
      }

   /// <summary>
   /// Reads the descriptor array and the default index from the wizard options, then tallies
   /// descriptors per family. Example: three Windows and one Other descriptor give mNumWindows 3
   /// and mNumOther 1, and OnActivate then enables only those two radios.
   /// </summary>
   protected void SummarizeGOSList()
      {
      mGOSArray = mNWz.Options.GuestOSDescriptor;
      mDefaultGOS = mGOSArray[mNWz.Options.GuestOSDefaultIndex];

      mNumWindows = 0;
      mNumLinux = 0;
      mNumNetware = 0;
      mNumOther = 0;
      mNumSolaris = 0;
      foreach (VM.GuestOsDescriptor gos in mGOSArray)
         {
         VM.GuestOsDescriptor.GuestOsFamily family = ConfigHelpers.FamilyFromString(gos.Family);
         switch (family)
            {
            case VM.GuestOsDescriptor.GuestOsFamily.windowsGuest:
               mNumWindows += 1;
               break;
            case VM.GuestOsDescriptor.GuestOsFamily.linuxGuest:
               mNumLinux += 1;
               break;
            case VM.GuestOsDescriptor.GuestOsFamily.netwareGuest:
               mNumNetware += 1;
               break;
            case VM.GuestOsDescriptor.GuestOsFamily.solarisGuest:
               mNumSolaris += 1;
               break;
            case VM.GuestOsDescriptor.GuestOsFamily.otherGuest:
               mNumOther += 1;
               break;
            default:
               VpxDebug.Assert(false, "Can't happen", "switch mismatched to enum");
               break;
            }
         }
      }

   /// <summary>
   /// Does nothing while a selection exists. Otherwise it takes the first descriptor whose Id
   /// equals OutConfig.GuestId (an ordinal, case-sensitive string compare) and leaves mSelGOS null
   /// when none matches.
   /// </summary>
   protected void FindCurrentGOS()
      {
      if (mSelGOS == null)
         {
         foreach (VM.GuestOsDescriptor gos in mGOSArray)
            {
            if (gos.Id == mNWz.OutConfig.GuestId)
               {
               mSelGOS = gos;
               return;
               }
            }
         VpxDebug.Assert(false, "Current GOS not listed");
         }
      }

   /// <summary>
   /// Maps the checked radio to a family, with Other as the fallback, then picks the selection. The
   /// order is: keep the current descriptor if it is in that family, else the one named by GuestId,
   /// else the default, else the first listed version.
   /// </summary>
   void PopulateVersions()
      {
      cmbVersion.BeginUpdate();
      cmbVersion.Items.Clear();
      VM.GuestOsDescriptor.GuestOsFamily familySelGOSto;
      if (radioWindows.Checked)
         {
         familySelGOSto = VM.GuestOsDescriptor.GuestOsFamily.windowsGuest;
         }
      else if (radioLinux.Checked)
         {
         familySelGOSto = VM.GuestOsDescriptor.GuestOsFamily.linuxGuest;
         }
      else if (radioNetware.Checked)
         {
         familySelGOSto = VM.GuestOsDescriptor.GuestOsFamily.netwareGuest;
         }
      else if (radioSolaris.Checked)
         {
         familySelGOSto = VM.GuestOsDescriptor.GuestOsFamily.solarisGuest;
         }
      else
         {
         VpxDebug.Assert(radioOther.Checked);
         familySelGOSto = VM.GuestOsDescriptor.GuestOsFamily.otherGuest;
         }

      // In case the previously selected GOS is not in the selected family, forget about
      // which was last selected, (calling FindCurrentGOS will find nothing),
      // then after that check if it found something (mSelGos = null) test that, if 
      // default is same family, use that:

      if (mSelGOS != null && ConfigHelpers.FamilyFromString(mSelGOS.Family) != familySelGOSto)
         {
         mSelGOS = null;
         }
      FindCurrentGOS();

      if (mSelGOS != null && ConfigHelpers.FamilyFromString(mSelGOS.Family) != familySelGOSto)
         {
         mSelGOS = null;
         }
      // The default is used only when it belongs to the chosen family; otherwise the first list
      // item is picked below.
      if (mSelGOS == null && familySelGOSto == ConfigHelpers.FamilyFromString(mDefaultGOS.Family))
         {
         mSelGOS = mDefaultGOS;
         }

      foreach (VM.GuestOsDescriptor gos in mGOSArray)
         {
         if (ConfigHelpers.FamilyFromString(gos.Family) == familySelGOSto)
            {
            GosItem gp = new GosItem(gos);
            cmbVersion.Items.Add(gp);
            // Reference comparison: both sides come from mGOSArray, so the combo entry for the
            // selected descriptor becomes the selected item.
            if (gos == mSelGOS)
               {
               cmbVersion.SelectedItem = gp;
               }
            }
         }

      // Still up in the air?
      if (cmbVersion.SelectedItem == null)
         {
         // Items[0] needs at least one descriptor in the family; radios for families with zero
         // descriptors are disabled in OnActivate.
         cmbVersion.SelectedItem = cmbVersion.Items[0];
         }
      if (mSelGOS == null)
         {
         // Reached when neither the current selection, GuestId nor the default fit the family, so
         // the first version becomes the selection.
         mSelGOS = ((GosItem)cmbVersion.SelectedItem).mGOS;
         }

      // Pairs with BeginUpdate so the list redraws once after the rebuild.
      cmbVersion.EndUpdate();
      }

   /// <summary>
   /// Writes the alternate guest name and summary, passes the descriptor to EstablishGOS, then lets
   /// RefreshNextPages record it and reset later pages if needed. The result is always Valid.
   /// </summary>
   public override PageValidationResult ValidateData()
      {
      VpxDebug.Assert(cmbVersion.SelectedItem != null);
      VpxDebug.Assert(((GosItem)cmbVersion.SelectedItem).mGOS == mSelGOS);

      // The box's visibility follows the Other radio: a typed name is used for Other, and the
      // descriptor's full name otherwise.
      if (mTxtOtherName.Visible)
         {
         mNWz.OutConfig.AlternateGuestName = mTxtOtherName.Text.Trim();
         }
      else
         {
         mNWz.OutConfig.AlternateGuestName = mSelGOS.FullName;
         }

      mSummaryValue = mSelGOS.FullName;
      mNWz.EstablishGOS(mSelGOS);
      RefreshNextPages();
      return PageValidationResult.Valid;
      }

   /// <summary>
   /// OnActivate clears mSelGOS and re-finds it through GuestId. Writing the current id here makes
   /// a later return to this page restore the choice.
   /// </summary>
   public override void OnBack()
      {
      // undo last pre-commitment, if any:
      if (mSelGOS != null)
         {
         mNWz.OutConfig.GuestId = mSelGOS.Id;
         }
      base.OnBack();
      }

   /// <summary>
   /// Bound to SelectionChangeCommitted, which WinForms raises for user picks and not when code
   /// sets SelectedItem, so PopulateVersions does not loop back here.
   /// </summary>
   void VersionSelected()
      {
      mSelGOS = ((GosItem)cmbVersion.SelectedItem).mGOS;
      RefreshListView();
      }

   /// <summary>
   /// CheckedChanged fires for a radio losing its check as well as the one gaining it, so this can
   /// run twice per click. Each run rebuilds from whichever radio is checked at that moment.
   /// </summary>
   void FamilySelected()
      {
      // Handle "Other" editable text:
      if (radioOther.Checked)
         {
         mTxtOtherName.Show();
         }
      else
         {
         mTxtOtherName.Hide();
         mTxtOtherName.Text = string.Empty;
         }

      PopulateVersions();
      RefreshListView();
      }

   /// <summary>
   /// Wraps a descriptor so the combo shows FullName through ToString, and the selected item leads
   /// straight back to its descriptor.
   /// </summary>
   class GosItem
      {
      public VM.GuestOsDescriptor mGOS;
      public override string ToString()
         {
         return mGOS.FullName;
         }
      public GosItem(VM.GuestOsDescriptor gos)
         {
         mGOS = gos;
         }
      }

   #region Component Designer generated code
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

   private void InitializeComponent()
      {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NWzGOSPage));
      this.lblGOSFamily = new System.Windows.Forms.Label();
      this.radioWindows = new System.Windows.Forms.RadioButton();
      this.radioLinux = new System.Windows.Forms.RadioButton();
      this.radioNetware = new System.Windows.Forms.RadioButton();
      this.radioOther = new System.Windows.Forms.RadioButton();
      this.lblVersion = new System.Windows.Forms.Label();
      this.cmbVersion = new System.Windows.Forms.ComboBox();
      this.radioSolaris = new System.Windows.Forms.RadioButton();
      this.mTxtOtherName = new System.Windows.Forms.TextBox();
      this.mLblWarning = new System.Windows.Forms.Label();
      this.SuspendLayout();
      // 
      // lblGOSFamily
      // 
      resources.ApplyResources(this.lblGOSFamily, "lblGOSFamily");
      this.lblGOSFamily.Name = "lblGOSFamily";
      // 
      // radioWindows
      // 
      resources.ApplyResources(this.radioWindows, "radioWindows");
      this.radioWindows.Name = "radioWindows";
      this.radioWindows.CheckedChanged += new System.EventHandler(this.OnRadioChecked);
      // 
      // radioLinux
      // 
      resources.ApplyResources(this.radioLinux, "radioLinux");
      this.radioLinux.Name = "radioLinux";
      this.radioLinux.CheckedChanged += new System.EventHandler(this.OnRadioChecked);
      // 
      // radioNetware
      // 
      resources.ApplyResources(this.radioNetware, "radioNetware");
      this.radioNetware.Name = "radioNetware";
      this.radioNetware.CheckedChanged += new System.EventHandler(this.OnRadioChecked);
      // 
      // radioOther
      // 
      resources.ApplyResources(this.radioOther, "radioOther");
      this.radioOther.Name = "radioOther";
      this.radioOther.CheckedChanged += new System.EventHandler(this.OnRadioChecked);
      // 
      // lblVersion
      // 
      resources.ApplyResources(this.lblVersion, "lblVersion");
      this.lblVersion.Name = "lblVersion";
      // 
      // cmbVersion
      // 
      this.cmbVersion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      resources.ApplyResources(this.cmbVersion, "cmbVersion");
      this.cmbVersion.Name = "cmbVersion";
      this.cmbVersion.SelectionChangeCommitted += new System.EventHandler(this.OnVersionSelectionChanged);
      // 
      // radioSolaris
      // 
      resources.ApplyResources(this.radioSolaris, "radioSolaris");
      this.radioSolaris.Name = "radioSolaris";
      this.radioSolaris.CheckedChanged += new System.EventHandler(this.OnRadioChecked);
      // 
      // mTxtOtherName
      // 
      resources.ApplyResources(this.mTxtOtherName, "mTxtOtherName");
      this.mTxtOtherName.Name = "mTxtOtherName";
      // 
      // mLblWarning
      // 
      resources.ApplyResources(this.mLblWarning, "mLblWarning");
      this.mLblWarning.Name = "mLblWarning";
      // 
      // NWzGOSPage
      // 
      this.Controls.Add(this.mLblWarning);
      this.Controls.Add(this.mTxtOtherName);
      this.Controls.Add(this.radioSolaris);
      this.Controls.Add(this.cmbVersion);
      this.Controls.Add(this.lblVersion);
      this.Controls.Add(this.radioOther);
      this.Controls.Add(this.radioNetware);
      this.Controls.Add(this.radioLinux);
      this.Controls.Add(this.radioWindows);
      this.Controls.Add(this.lblGOSFamily);
      resources.ApplyResources(this, "$this");
      this.Name = "NWzGOSPage";
      this.Load += new System.EventHandler(this.NWzGOSPage_Load);
      this.ResumeLayout(false);
      this.PerformLayout();

      }
   #endregion

   void OnVersionSelectionChanged(object sender, EventArgs e)
      {
      VersionSelected();
      }

   void OnRadioChecked(object sender, EventArgs e)
      {
      FamilySelected();
      }

   void NWzGOSPage_Load(object sender, EventArgs e)
      {
      }

   /// <summary>
   /// Flags a rebuild when nothing has been committed yet or the selection differs by Equals from
   /// the committed one. Example: on the first visit mPrevSelGOS is null, so mReInit becomes true.
   /// The flag and descriptor then go to UpdatePages.
   /// </summary>
   void RefreshListView()
      {
      VpxDebug.Assert(((GosItem)cmbVersion.SelectedItem).mGOS == mSelGOS);
      if ((mPrevSelGOS == null) || (!mSelGOS.Equals(mPrevSelGOS)))
         {
         // Family/version changed, settings should be thrown away and redone
         this.mReInit = true;
         }
      else if (mSelGOS.Equals(mPrevSelGOS))
         {
         this.mReInit = false;
         }

      mNWz.UpdatePages(mSelGOS, mReInit);
      }

   /// <summary>
   /// Records the committed descriptor for the next comparison, and calls ResetPages only when the
   /// latest RefreshListView flagged a change.
   /// </summary>
   void RefreshNextPages()
      {
      mPrevSelGOS = mSelGOS;
      if (mReInit)
         {
         mNWz.ResetPages();
         }
      }
   }

///<summary>
/// VM Wizard Host/Cluster page
///</summary>
public partial class NWzHostClusterPage : TocWzPage
   {
   private NWz mNWz;
   
   /// <summary>
   /// Defaults to a HostValidator and can be replaced through the internal property; when set to
   /// null, the host validation check in GoodComputeResource is skipped.
   /// </summary>
   private IHostValidator mHostValidator = new HostValidator();
   internal IHostValidator HostValidator { get { return mHostValidator ; } set { mHostValidator = value ; } }

   private NavView navHosts;
   private System.Windows.Forms.Label mLabelCompatibility;
   private MigrationCompatibilityUserControl mUserControlCompatibility;
   /// <summary>
   /// Set from the cluster's DRS configuration in clone or deploy modes; RunTests skips the
   /// validator for a cluster whose value is false.
   /// </summary>
   private bool mIsDrsEnabled;
   /// <summary>
   /// Last compute resource previewed; it persists across activations and is preferred over the
   /// wizard default when OutCluster is null.
   /// </summary>
   private Vmomi.ComputeResource mSelCluster;

   public NWzHostClusterPage()
      {
      // Required designer support.
      InitializeComponent();

      // OnActivate sets TreeFilter again, without VApps.
      this.navHosts.TreeFilter = NavView.TreeFilters.Datacenters | NavView.TreeFilters.HostClusters | NavView.TreeFilters.VApps;
      this.navHosts.ShowDomainSelector = false;
      this.navHosts.SelectionOnlyMode = true;
      }

   public NWzHostClusterPage(TocWizard myBoss)
      : base(myBoss)
      {
      // Required designer support.
      InitializeComponent();
      mNWz = (NWz)myBoss;

      mGroupDepth = 0;
      mTitle = Common.Localization.Resource.GetString("NWz.HostClusterPage.Title");
      mTocEntry = Common.Localization.Resource.GetString("NWz.HostClusterPage.TOCentry");
      if (mNWz.Mode == NWzModes.OvfImport)
         {
         mSubtitle = Common.Localization.Resource.GetString("NWz.HostClusterPage.ImportSubtitle");
         }
      else
         {
         mSubtitle = Common.Localization.Resource.GetString("NWz.HostClusterPage.Subtitle");
         }
      mPageContextID = 1141;
      }

   /// <summary>
   /// Chooses the selection in this order: the wizard's OutCluster, then the page's previous pick,
   /// then the wizard's default cluster. It rebuilds the tree under OutDatacenter, selects that
   /// resource and validates it.
   /// </summary>
   public override void OnActivate()
      {
      VpxDebug.Assert(!mNWz.mForceCluster, "Shouldn't get to this page if forced");
      VpxDebug.Assert(mNWz.OutDatacenter != null);

      navHosts.Service = Globals.Vmomi.Service;
      if (mNWz.OutCluster != null)
         {
         mSelCluster = mNWz.OutCluster;
         }
      else if (mSelCluster == null)
         {
         mSelCluster = mNWz.mDefaultCluster;
         }
      if (mNWz.Mode == NWzModes.OvfImport)
         {
         // hide compatibilty stuff:
         mLabelCompatibility.Visible = false;
         mUserControlCompatibility.Visible = false;
         Point loc = mUserControlCompatibility.Location;
         // Stretches the tree down to where the hidden control ended. Example: tree at Y 10,
         // control at Y 200 with height 100, so the new height is 290.
         int delta = loc.Y + mUserControlCompatibility.Size.Height - navHosts.Location.Y;
         navHosts.Size = new Size(navHosts.Size.Width, delta);
         }

      navHosts.ShowDomainSelector = false;
      this.navHosts.SelectionOnlyMode = true;
      this.navHosts.TreeFilter = NavView.TreeFilters.Datacenters | NavView.TreeFilters.HostClusters;
      // Clears the tree, then rebuilds it with the wizard's datacenter as the root node, which is
      // expanded next.
      this.navHosts.Clear();
      navHosts.InitTree(mNWz.OutDatacenter);

      TreeNode nodeDc = navHosts.NavTree.Nodes[0];
      if (nodeDc != null)
         {
         nodeDc.Expand();
         }

      navHosts.SelectedObject = null;
      navHosts.SelectedObject = mSelCluster;

      // Validates whatever the tree now has selected and sets NextEnabled from the outcome.
      UpdateSelection();
      navHosts.Focus();

      }

   /// <summary>
   /// Re-runs only the compute resource checks, not the compatibility tests, and commits the
   /// resource to the wizard on success. In OVF import, TestImport must also return a hardware
   /// section, which is stored on the wizard; otherwise forward navigation is refused.
   /// </summary>
   public override PageValidationResult ValidateData()
      {
      // Nothing selected is an error.
      Vmomi.ManagedEntity selection = navHosts.SelectedObject as Vmomi.ManagedEntity;
      Vmomi.ComputeResource computeResource = selection as Vmomi.ComputeResource;
      if (GoodComputeResource(computeResource))
         {
         mNWz.EstablishCluster(computeResource);

         if (mNWz.Mode == NWzModes.OvfImport && mNWz.Options != null && mNWz.Target != null)
            {
            VirtualInfrastructure.Ovf.OvfVirtualHardwareSection ovfVHS =
               NWzImportErrors.TestImport(mNWz.OvfImportEnvelope, mNWz.Options, mNWz.Target);

            if (ovfVHS == null)
               {
               return PageValidationResult.InvalidGoingForward;
               }
            else
               {
               mNWz.OvfImportHardware = ovfVHS;
               }
            }

         return PageValidationResult.Valid;
         }
      else
         {
         mNWz.EnvBrowser = null;
         return PageValidationResult.InvalidGoingForward;
         }
      }

   /// <summary>
   /// Depth-first search of the pool tree that stops at the first pool where the user may assign
   /// VMs. Example: with no privilege on the root pool but privilege on a grandchild, it returns
   /// true after descending two levels. Child nodes that are not resource pools are skipped.
   /// </summary>
   protected bool FindGoodPool(Vmomi.ResourcePool pool)
      {
      if (Common.Util.Helper.CheckPrivilegeOnEntity(pool, 
         VmomiSupport.PrivilegeIds.Resource.AssignVMToPool))
         {
         return true;
         }
      else
         {
         // We didn't have the privilege on the current pool, so find any subpools
         // that have it...
         VmomiSupport.InventoryTreeNode currentPoolNode = Globals.Vmomi.Service.Inventory.GetNode(pool);
         foreach (VmomiSupport.InventoryTreeNode subPoolNode in currentPoolNode.childNodes)
            {
            Vmomi.ResourcePool subPool = subPoolNode.ManagedObject as Vmomi.ResourcePool;
            if (subPool != null && FindGoodPool(subPool))
               {
               return true;
               }
            }
         return false;
         }
      }
   protected bool FindGoodPool(Vmomi.ComputeResource cr)
      {
      // Starts at the compute resource's root pool as mapped by the inventory.
      return FindGoodPool(Globals.Vmomi.Service.Inventory.ResourcePoolFor[cr]);
      }

   /// <summary>
   /// Runs the checks in order, and the first one that fails shows its message and returns false.
   /// As side effects it clears and may set EnvBrowser, sets the migration validator's host or
   /// cluster, and reads the DRS flag.
   /// </summary>
   protected virtual bool GoodComputeResource(Vmomi.ComputeResource computeResource)
      {
      mNWz.EnvBrowser = null;

      if (computeResource == null)
         {
         string msg = Common.Localization.Resource.GetString("VMConfig.NWzHostClusterPage.NullComputeResource");

         mUserControlCompatibility.ShowText(msg);
         if (DebugSpew)
            {
            Log.Trace(msg);
            }
         return false;
         }
      else if (! mNWz.IsDestinationTemplate && ! FindGoodPool(computeResource))
         {
         string msg = string.Format(Common.Localization.Resource.GetString(
            "VMConfig.NWzHostClusterPage.RejectingPrivileges"),
            Globals.Vmomi.Service.Inventory.GetName(computeResource));

         mUserControlCompatibility.ShowText(msg);
         if (DebugSpew)
            {
            Log.Trace(msg);
            }
         return false;
         }
      else if (computeResource is Vmomi.ClusterComputeResource)
         {
         mNWz.MigrationValidator.HostSystem = null;

         // A null browser is reported with the empty-cluster message, worded differently for clone
         // or deploy than for other modes.
         mNWz.EnvBrowser = computeResource.GetEnvironmentBrowser();

         if (mNWz.EnvBrowser == null)
            {
            string msg;

            if (mNWz.Mode == NWzModes.Clone || mNWz.Mode == NWzModes.Deploy)
               {
               msg = Common.Localization.Resource.GetString("NWz.CloneDeploy.EmptyCluster");
               }
            else
               {
               msg = Common.Localization.Resource.GetString("NWz.Startup.EmptyCluster");
               }
            
            mUserControlCompatibility.ShowText(msg);
            return false;
            }
         else
            {
            // Let us set the validation stuff....

            if (mNWz.Mode == NWzModes.Clone || mNWz.Mode == NWzModes.Deploy)
               {
               // Only clone and deploy modes hand the cluster to the migration validator;
               // HostSystem was cleared above, so the validator targets the cluster alone.
               mNWz.MigrationValidator.Cluster = (Vmomi.ClusterComputeResource)computeResource;
               VmomiSupport.ClusterNode node = (VmomiSupport.ClusterNode)Globals.Vmomi.Service.Inventory.GetNode(computeResource);
               mIsDrsEnabled = (bool)node.DrsConfig.Enabled;
               }
            }
         }
      else
         {
         // A compute resource that is not a cluster is resolved to its host through the inventory
         // map; a missing host rejects it.
         Vmomi.HostSystem hostSystem = Globals.Vmomi.Service.Inventory.HostFor[computeResource];
         if (hostSystem == null)
            {
            string msg = string.Format(Common.Localization.Resource.GetString(
               "VMConfig.NWzHostClusterPage.RejectingHostSystem"),
               Globals.Vmomi.Service.Inventory.GetName(computeResource));

            mUserControlCompatibility.ShowText(msg);
            if (DebugSpew)
               {
               Log.Trace(msg);
               }
            return false;
            }

         if (mHostValidator != null && !mHostValidator.Validate(hostSystem))
            {
            string msg = string.Format(Common.Localization.Resource.GetString(
               "VMConfig.NWzHostClusterPage.RejectingValidator"),
               Globals.Vmomi.Service.Inventory.GetName(computeResource));

            mUserControlCompatibility.ShowText(msg);
            if (DebugSpew)
               {
               Log.Trace(msg);
               } 
            return false;
            }

         if (mNWz.Mode == NWzModes.Clone || mNWz.Mode == NWzModes.Deploy)
            {
            // Setting the host and clearing Cluster makes RunTests call the validator rather than
            // take the DRS shortcut.
            mNWz.MigrationValidator.HostSystem = hostSystem;
            mNWz.MigrationValidator.Cluster = null;
            }
         }

      string msgOK = Common.Localization.Resource.GetString(
         "VMMigration.MigrationWizardDest.ValidationSucceeded");
      mUserControlCompatibility.ShowText(msgOK);
      return true;
      }

   /// <summary>
   /// The summary names the wizard's committed OutCluster, not the page's current tree selection.
   /// </summary>
   public override void AddSummaryItems(ListView list)
      {
      mSummaryOption = Common.Localization.Resource.GetString("NWz.Summary.HostCluster");
      mSummaryValue = Globals.Vmomi.Service.Inventory.GetName(mNWz.OutCluster);
      base.AddSummaryItems (list);
      }

   /// <summary>
   /// Next is enabled only for a compute resource that passes GoodComputeResource and RunTests. The
   /// wizard's PreviewCluster is called only when the selection differs from mSelCluster.
   /// </summary>
   private void UpdateSelection()
      {
      mUserControlCompatibility.Clear();

      Vmomi.ManagedEntity selection = navHosts.SelectedObject as Vmomi.ManagedEntity;
      if (selection == null || !(selection is Vmomi.ComputeResource))
         {
         mNWz.NextEnabled = false;
         return;
         }
      else
         {
         if (!this.GoodComputeResource(selection as Vmomi.ComputeResource))
            {
            mNWz.NextEnabled = false;
            return;
            }
         if (! RunTests(default(EnumTest), EnumTest.Compat))
            {
            mNWz.NextEnabled = false;
            return;
            }
         }

      mNWz.NextEnabled = true;

      if (selection != mSelCluster)
         {
         mSelCluster = selection as Vmomi.ComputeResource;
         mNWz.PreviewCluster(mSelCluster);
         }
      }

   #region Component Designer generated code
   /// <summary>
   /// Clean up any resources being used.
   /// </summary>
   protected override void Dispose(bool disposing)
      {
      base.Dispose(disposing);
      }

   private void InitializeComponent()
      {
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NWzHostClusterPage));
      this.navHosts = new VpxClientCommon.NavView();
      this.mLabelCompatibility = new System.Windows.Forms.Label();
      this.mUserControlCompatibility = new VpxClient.VMMigration.MigrationCompatibilityUserControl();
      this.SuspendLayout();
      // 
      // navHosts
      // 
      this.navHosts.Active = false;
      resources.ApplyResources(this.navHosts, "navHosts");
      this.navHosts.AutoArrangeButtons = false;
      this.navHosts.BackColor = System.Drawing.SystemColors.Control;
      this.navHosts.Behavior = VpxClientCommon.NavView.Options.Enable;
      this.navHosts.BorderColor = System.Drawing.SystemColors.ControlDark;
      this.navHosts.BottomSeparator = false;
      this.navHosts.ButtonsStartPosition = new System.Drawing.Point(4, 6);
      this.navHosts.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.ShowText;
      this.navHosts.CanHideToolbar = true;
      this.navHosts.CanShowButtonsTextOptions = true;
      this.navHosts.CanShowVMs = true;
      this.navHosts.ControlIndex = 0;
      this.navHosts.DockPaddingExtend = 6;
      this.navHosts.GapBetweenButtons = 4;
      this.navHosts.HasBorder = false;
      this.navHosts.InsertControl = false;
      this.navHosts.LeftSeparator = false;
      this.navHosts.Name = "navHosts";
      this.navHosts.RightSeparator = false;
      this.navHosts.SelectedObject = null;
      this.navHosts.SelectionOnlyMode = true;
      this.navHosts.Serializable = false;
      this.navHosts.Service = null;
      this.navHosts.ShowDomainSelector = false;
      this.navHosts.SlidingBtnText = "";
      this.navHosts.StyleEx = ((long)(0));
      this.navHosts.TabStyleButtons = false;
      this.navHosts.ToolbarProp = "";
      this.navHosts.TopSeparator = false;
      this.navHosts.TreeFilter = ((VpxClientCommon.NavView.TreeFilters)((VpxClientCommon.NavView.TreeFilters.DataCenterLevelTrees | VpxClientCommon.NavView.TreeFilters.DataCenterFolders)));
      this.navHosts.TreeStyle = ((VpxClientCommon.NavView.TreeStyles)((VpxClientCommon.NavView.TreeStyles.Shortcuts | VpxClientCommon.NavView.TreeStyles.Minimized)));
      this.navHosts.ViewID = EvteTo.CustomControls.ViewID.Hosts;
      this.navHosts.ViewType = EvteTo.CustomControls.ViewType.Unknown;
      this.navHosts.SelectionChanged += new VpxClientCommon.SelectionChangedEventHandler(this.navHosts_SelectionChanged);
      // 
      // mLabelCompatibility
      // 
      resources.ApplyResources(this.mLabelCompatibility, "mLabelCompatibility");
      this.mLabelCompatibility.Name = "mLabelCompatibility";
      // 
      // mUserControlCompatibility
      // 
      resources.ApplyResources(this.mUserControlCompatibility, "mUserControlCompatibility");
      this.mUserControlCompatibility.Name = "mUserControlCompatibility";
      // 
      // NWzHostClusterPage
      // 
      this.Controls.Add(this.mLabelCompatibility);
      this.Controls.Add(this.mUserControlCompatibility);
      this.Controls.Add(this.navHosts);
      resources.ApplyResources(this, "$this");
      this.Name = "NWzHostClusterPage";
      this.ResumeLayout(false);

      }
   #endregion

   private void navHosts_SelectionChanged(object sender)
      {
      // Keeps the designer from running validation that needs wizard state.
      if (!DesignMode)
         {
         UpdateSelection();
         }
      }

   /// <summary>
   /// Applies only to clone, or to deploy not from vmx; other modes return true without touching
   /// the control. A cluster without DRS passes without tests. Otherwise clone mode is flagged and
   /// the validator's result is returned, with the outcome shown either way.
   /// </summary>
   private bool RunTests(params EnumTest[] enums)
      {
      bool ret = true;
      //for now we are blocking this on drs only if it's a clone operation or a deploy operation and not from template
      if (mNWz.Mode == NWzModes.Clone || (mNWz.Mode == NWzModes.Deploy && !mNWz.DeployFromVmx))
         {
         mUserControlCompatibility.Clear();
         string msg = Common.Localization.Resource.GetString(
            "VMMigration.MigrationWizardDest.Validating");
         mUserControlCompatibility.ShowText(msg);
         // Repaints now so the validating message is visible before the validator call blocks the
         // UI thread.
         mUserControlCompatibility.Refresh();

         if(mNWz.MigrationValidator.Cluster != null && !mIsDrsEnabled)
         {
             ret = true;
         }
         else
         {
             if (mNWz.Mode == NWzModes.Clone)
             {
                 mNWz.MigrationValidator.IsCloneOperation = true;
             }

             ret = mNWz.MigrationValidator.RunTests(enums);
         }

         ShowValidationResults();
         }
      return ret;
      }

   /// <summary>
   /// Shows at most one outcome, in priority order: an exception message, else the fault events,
   /// else the success text.
   /// </summary>
   private void ShowValidationResults()
      {
      // NB: Don't need to ask for successes, just ask for last exception or events
      MigrationValidator validator = mNWz.MigrationValidator;
      validator.GetLastSucceeded();


      mUserControlCompatibility.Clear();

      Exception e = validator.GetLastException();
      Vmomi.Event.EventArray faults = validator.GetLastEventArray();
      if (e != null)
         {
         mUserControlCompatibility.ShowText(Common.Localization.Resource.GetString("VMCloneAndDeploy.ValidationException") + " - " + e.Message, false);
         return;
         }
      else if (faults != null && faults.Count > 0)
         {
         mUserControlCompatibility.ShowEventArray(faults);
         return;
         }

      // Else, all is well:
      string msg = Common.Localization.Resource.GetString("VMMigration.MigrationWizardDest.ValidationSucceeded");
      mUserControlCompatibility.ShowText(msg);
      }

   /// <summary>
   /// Static, so one setting gates the trace logging of rejection messages for every page instance.
   /// </summary>
   public static bool DebugSpew = true;
   }
}
