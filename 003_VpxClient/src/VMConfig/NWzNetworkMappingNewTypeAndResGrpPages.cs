/*
 * Provides three wizard pages used when creating a virtual machine. The network mapping page works
 * only in OVF import mode. It gathers the distinct networks named by the imported Ethernet
 * adapters, pairs each one with a host network, shows up to four rows, and rebuilds the pairs from
 * the visible rows when the page is validated. The type page lets the user pick typical or custom
 * and forwards the choice to the wizard only while the page is active. The resource pool page
 * shows the pools under the chosen cluster and enables Next only for a pool the user may assign
 * VMs to that also passes the migration tests, then hands that pool to the wizard.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text;
using System.Security.Cryptography.X509Certificates;

using VpxClientCommon;
using VpxClientCommon.WizardFramework;

using VpxClient.Common;
using VpxClient.Common.Util;
using VpxClient.Common.Localization;


namespace VpxClient.VMConfig {
   using Ovf = VirtualInfrastructure.Ovf;

   public class NWzNetworkMapping : TocWzPage {
      private NWz mNWz;
      
      /// <summary>
      /// There are four fixed label and combo rows, so only the first four distinct import networks
      /// can be shown and kept by ValidateData.
      /// </summary>
      private Label mImportNetwork1;
      private Label mImportNetwork2;
      private Label mImportNetwork3;
      private Label mImportNetwork4;
      private ComboBox mHostNetwork1;
      private ComboBox mHostNetwork2;
      private ComboBox mHostNetwork3;
      private ComboBox mHostNetwork4;
      private Label staticDescriptionLabel;

      private Ovf.OvfVm mOvfImportVm;

      private Vmomi.NetworkArray mHostNetworks;
      private System.Collections.Generic.List<String> mHostNetworkNames;
      private System.Collections.Generic.List<String> mImportNetworks;
      /// <summary>
      /// Set before Initialize runs and cleared by InvalidateNetworkMapping, so the mapping is
      /// rebuilt on the next activation or summary after the wizard's inputs change.
      /// </summary>
      private Boolean mInitialized;

      /// <summary>
      /// Keys are OVF connection names and values are host network names; each value is the empty
      /// string until Initialize assigns it.
      /// </summary>
      private System.Collections.Generic.Dictionary<String, String> mNetworkMapping;
      public System.Collections.Generic.Dictionary<String, String> NetworkMapping {
         get{ return mNetworkMapping; }
      }

      public NWzNetworkMapping(TocWizard myBoss)
         : base(myBoss) {

         InitializeComponent();
         mNWz= (NWz)myBoss;
         
         mOvfImportVm = null;

         mHostNetworks = null;
         mNetworkMapping = new System.Collections.Generic.Dictionary<System.String, System.String>();
         mHostNetworkNames = new System.Collections.Generic.List<System.String>();
         mImportNetworks = new System.Collections.Generic.List<System.String>();

         mTitle = Resource.GetString("NWz.NetworkMappingPage.Title");
         mSubtitle = Resource.GetString("NWz.NetworkMappingPage.Subtitle");
         mTocEntry = Resource.GetString("NWz.NetworkMappingPage.TOCentry");
         mPageContextID = 1220;
      }

      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NWzNetworkMapping));
         this.staticDescriptionLabel = new System.Windows.Forms.Label();
         this.mImportNetwork1 = new System.Windows.Forms.Label();
         this.mImportNetwork2 = new System.Windows.Forms.Label();
         this.mImportNetwork3 = new System.Windows.Forms.Label();
         this.mImportNetwork4 = new System.Windows.Forms.Label();
         this.mHostNetwork1 = new System.Windows.Forms.ComboBox();
         this.mHostNetwork2 = new System.Windows.Forms.ComboBox();
         this.mHostNetwork3 = new System.Windows.Forms.ComboBox();
         this.mHostNetwork4 = new System.Windows.Forms.ComboBox();
         this.SuspendLayout();
         // 
         // staticDescriptionLabel
         // 
         resources.ApplyResources(this.staticDescriptionLabel, "staticDescriptionLabel");
         this.staticDescriptionLabel.Name = "staticDescriptionLabel";
         resources.ApplyResources(this.mImportNetwork1, "mImportNetwork1");
         this.mImportNetwork1.Name = "mImportNetwork1";
         resources.ApplyResources(this.mImportNetwork2, "mImportNetwork2");
         this.mImportNetwork2.Name = "mImportNetwork2";
         resources.ApplyResources(this.mImportNetwork3, "mImportNetwork3");
         this.mImportNetwork3.Name = "mImportNetwork3";
         resources.ApplyResources(this.mImportNetwork4, "mImportNetwork4");
         this.mImportNetwork4.Name = "mImportNetwork4";
         this.mHostNetwork1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.mHostNetwork1.FormattingEnabled = true;
         resources.ApplyResources(this.mHostNetwork1, "mHostNetwork1");
         this.mHostNetwork1.Name = "mHostNetwork1";
         this.mHostNetwork2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.mHostNetwork2.FormattingEnabled = true;
         resources.ApplyResources(this.mHostNetwork2, "mHostNetwork2");
         this.mHostNetwork2.Name = "mHostNetwork2";
         this.mHostNetwork3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.mHostNetwork3.FormattingEnabled = true;
         resources.ApplyResources(this.mHostNetwork3, "mHostNetwork3");
         this.mHostNetwork3.Name = "mHostNetwork3";
         this.mHostNetwork4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
         this.mHostNetwork4.FormattingEnabled = true;
         resources.ApplyResources(this.mHostNetwork4, "mHostNetwork4");
         this.mHostNetwork4.Name = "mHostNetwork4";
         // 
         // NWzNetworkMapping
         // 
         this.Controls.Add(this.mHostNetwork4);
         this.Controls.Add(this.mHostNetwork3);
         this.Controls.Add(this.mHostNetwork2);
         this.Controls.Add(this.mHostNetwork1);
         this.Controls.Add(this.mImportNetwork4);
         this.Controls.Add(this.mImportNetwork3);
         this.Controls.Add(this.mImportNetwork2);
         this.Controls.Add(this.mImportNetwork1);
         this.Controls.Add(this.staticDescriptionLabel);
         this.Name = "NWzNetworkMapping";
         resources.ApplyResources(this, "$this");
         this.ResumeLayout(false);
         this.PerformLayout();

      }

      public void InvalidateNetworkMapping() {
         mInitialized = false;
      }

      /// <summary>
      /// Reads the wizard's host networks and imported hardware and rebuilds the lists, the mapping
      /// and the combos from scratch. Callers reach it only through the mInitialized checks.
      /// </summary>
      public void Initialize() {

         mOvfImportVm = mNWz.OvfImportVm;
         VpxDebug.Assert(mNWz.OvfImportHardware != null);
         VpxDebug.Assert(mNWz.OvfImportHardware.Items != null);

         mHostNetworks = mNWz.Networks;
         mHostNetworkNames = new System.Collections.Generic.List<string>();
         mNetworkMapping = new System.Collections.Generic.Dictionary<string, string>();
         mImportNetworks = new System.Collections.Generic.List<string>();

         foreach(Vmomi.Network network in mHostNetworks ) {
            mHostNetworkNames.Add(network.GetName());
         }

         // Only Ethernet adapters that have a connection count. Repeated connection names collapse
         // to one key, and mImportNetworks keeps them in first-seen order so the rows have a
         // stable order.
         foreach( Ovf.CimResourceAllocationSettingData di in mNWz.OvfImportHardware.Items ) {
            if( ( di.ResourceType == Ovf.CimResourceType.EthernetAdapter) && ( di.Connection.HasValue ) ) {
               string sImportNetwork = di.Connection.Value;
               if( !mNetworkMapping.ContainsKey(sImportNetwork) ) {
                  mNetworkMapping.Add(sImportNetwork, "");
                  mImportNetworks.Add(sImportNetwork);
               }
            }
         }

         {
            int hostIndex = 0;
            foreach( string sImportNetwork in mImportNetworks ) {
               // The default pairing is by position when the counts match, and otherwise every
               // import network goes to the first host network. For example, imports A,B with
               // hosts X,Y give A→X and B→Y, while imports A,B,C with hosts X,Y give all three →X.
               if( mNetworkMapping.Count == mHostNetworkNames.Count ) {
                  mNetworkMapping[sImportNetwork] = mHostNetworkNames[hostIndex];
               }
               else {
                  mNetworkMapping[sImportNetwork] = mHostNetworkNames[0];
               }
               hostIndex++;
            }

            // The combos are cleared first so that running Initialize again does not add the host
            // names twice.
            mHostNetwork1.Items.Clear();
            mHostNetwork2.Items.Clear();
            mHostNetwork3.Items.Clear();
            mHostNetwork4.Items.Clear();

            foreach( string sHostNetwork in mHostNetworkNames ) {
               mHostNetwork1.Items.Add(sHostNetwork);
               mHostNetwork2.Items.Add(sHostNetwork);
               mHostNetwork3.Items.Add(sHostNetwork);
               mHostNetwork4.Items.Add(sHostNetwork);
            }

            // Rows 0 to 3 take the import networks at those positions, and rows with no import
            // network are hidden.
            PopulateRow(0, mImportNetwork1, mHostNetwork1, mImportNetworks);
            PopulateRow(1, mImportNetwork2, mHostNetwork2, mImportNetworks);
            PopulateRow(2, mImportNetwork3, mHostNetwork3, mImportNetworks);
            PopulateRow(3, mImportNetwork4, mHostNetwork4, mImportNetworks);
         }
      }

      /// <summary>
      /// Shows the row when an import network exists at index and preselects its mapped host name,
      /// which is one of the combo's items. Otherwise it hides the row, and ValidateData relies on
      /// that to skip it.
      /// </summary>
      private void PopulateRow(
         int index, Label label, ComboBox combo,
         System.Collections.Generic.List<System.String> importNetworks )
      {
         if( importNetworks.Count > index ) {
            label.Text = importNetworks[index];
            label.Visible = true;
            combo.SelectedItem = mNetworkMapping[label.Text];
            combo.Visible = true;
         }
         else {
            label.Visible = false;
            combo.Visible = false;
         }
      }

      /// <summary>
      /// FocusNext runs in every mode, but the mapping is built only in OVF import mode.
      /// </summary>
      public override void OnActivate() {
         // Populate the network mapping on page activation in OVF mode. Visit from other page to
         // this initialize the network mapping when NWz.OvfImportVm has been processed.

         if (mNWz.Mode == NWzModes.OvfImport) {
            VpxDebug.Assert(mNWz.OvfImportVm != null);
            VpxDebug.Assert(mNWz.Networks != null);

            if (! mInitialized) {
               mInitialized = true;
               // One time init that only applies in OVF import mode.
               Initialize();
            }
         }

         mNWz.FocusNext();

         return;
      }

      /// <summary>
      /// The summary can be requested before the page was ever shown, so it initializes lazily here
      /// regardless of mode. It then adds one summary row per mapped import network.
      /// </summary>
      public override void AddSummaryItems(ListView list) {
         if (! mInitialized) {
            mInitialized = true;
            // One time init.
            Initialize();
         }

         foreach (string sImportNetwork in NetworkMapping.Keys) {
            string sSummaryOption = Resource.GetString("NWz.NetworkMappingPage.NetworkSummary");
            string sSummaryValue = String.Format(Resource.GetString("NWz.NetworkMappingPage.NetworkSummaryFromTo"), sImportNetwork, NetworkMapping[sImportNetwork]);
            ListViewItem li = new ListViewItem(sSummaryOption);
            li.SubItems.Add(sSummaryValue);
            list.Items.Add(li);
         }
      }

      /// <summary>
      /// Rebuilds the mapping from what the user left selected, with each visible label's text as
      /// the key and its combo's selection as the value. The labels come from the deduplicated
      /// list, so Add never sees a repeated key.
      /// </summary>
      public override PageValidationResult ValidateData() {
         mNetworkMapping.Clear();

         if( mImportNetwork1.Visible )
            mNetworkMapping.Add(mImportNetwork1.Text, mHostNetwork1.SelectedItem.ToString());

         if( mImportNetwork2.Visible )
            mNetworkMapping.Add(mImportNetwork2.Text, mHostNetwork2.SelectedItem.ToString());

         if( mImportNetwork3.Visible )
            mNetworkMapping.Add(mImportNetwork3.Text, mHostNetwork3.SelectedItem.ToString());

         if( mImportNetwork4.Visible )
            mNetworkMapping.Add(mImportNetwork4.Text, mHostNetwork4.SelectedItem.ToString());

         return PageValidationResult.Pass;
      }
   }

   public partial class NWzNewTypePage : TocWzPage {
      private RadioButton btnTypical;
      private RadioButton btnDetailed;
      private Label label2;
      private Label label3;
      private GroupBox staticVMType;

      private System.ComponentModel.Container components = null;

      /// <summary>
      /// Gates OnRadioChanged. Checked changes made by the constructor, or by OnActivate before
      /// this is set, are not forwarded to the wizard.
      /// </summary>
      private Boolean mActivated;
      public NWzNewTypePage() {
         InitializeComponent();
      }

      public NWzNewTypePage(TocWizard myBoss)
         : base(myBoss) {
         InitializeComponent();

         btnTypical.Checked = true;

         mTitle = Resource.GetString("NWz.NewTypePage.Title");
         mSubtitle = Resource.GetString("NWz.NewTypePage.Subtitle");
         mTocEntry = Resource.GetString("NWz.NewTypePage.TOCentry");
         mGroupDepth = 0;
         mSummaryOption = String.Empty;
         mSummaryValue = String.Empty;
         mPageContextID = 1001;
      }

      /// <summary>
      /// Scheduled creation allows only the typical path, so the custom option is disabled while
      /// scheduling.
      /// </summary>
      public override void OnActivate() {
         NWz wizard = mWizard as NWz;
         btnDetailed.Enabled = !wizard.IsScheduling; // Scheduled creation cannot do invasive interactive stuff.
         VpxDebug.Assert(!wizard.IsScheduling || wizard.IsTypical,
            "Custom scheduled VM creation not supported at this time");
         if (wizard != null) {
            // Syncs the radios to the wizard's current type. On entry mActivated is false, so
            // these changes do not call back into the wizard.
            if (wizard.IsTypical) {
               btnTypical.Checked = true;
               btnTypical.Focus();
            }
            else {
               btnDetailed.Checked = true;
               btnDetailed.Focus();
            }
            mActivated= true;
         }
      }

      /// <summary>
      /// Leaving the page stops radio changes from reaching the wizard until the next activation.
      /// </summary>
      public override PageValidationResult ValidateData() {
         mActivated = false;
         return base.ValidateData();
      }

      protected override void Dispose(bool disposing) {
         if (disposing) {
            if (components != null) {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent() {
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NWzNewTypePage));
         this.btnTypical = new System.Windows.Forms.RadioButton();
         this.btnDetailed = new System.Windows.Forms.RadioButton();
         this.label2 = new System.Windows.Forms.Label();
         this.label3 = new System.Windows.Forms.Label();
         this.staticVMType = new System.Windows.Forms.GroupBox();
         this.staticVMType.SuspendLayout();
         this.SuspendLayout();
         // 
         // btnTypical
         // 
         resources.ApplyResources(this.btnTypical, "btnTypical");
         this.btnTypical.Name = "btnTypical";
         this.btnTypical.CheckedChanged += new System.EventHandler(this.OnRadioChanged);
         // 
         // btnDetailed
         // 
         resources.ApplyResources(this.btnDetailed, "btnDetailed");
         this.btnDetailed.Name = "btnDetailed";
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, "label2");
         this.label2.Name = "label2";
         // 
         // label3
         // 
         resources.ApplyResources(this.label3, "label3");
         this.label3.Name = "label3";
         // 
         // staticVMType
         // 
         resources.ApplyResources(this.staticVMType, "staticVMType");
         this.staticVMType.Controls.Add(this.label2);
         this.staticVMType.Controls.Add(this.btnDetailed);
         this.staticVMType.Controls.Add(this.label3);
         this.staticVMType.Controls.Add(this.btnTypical);
         this.staticVMType.Name = "staticVMType";
         this.staticVMType.TabStop = false;
         // 
         // NWzNewTypePage
         // 
         this.Controls.Add(this.staticVMType);
         resources.ApplyResources(this, "$this");
         this.Name = "NWzNewTypePage";
         this.staticVMType.ResumeLayout(false);
         this.ResumeLayout(false);

      }

      /// <summary>
      /// Only btnTypical is wired, and because both radios sit in one group box, toggling either
      /// one fires this handler. It passes true for typical and false for custom.
      /// </summary>
      private void OnRadioChanged(object sender, System.EventArgs e) {
         if(mActivated) {
            NWz wizard = mWizard as NWz;
            wizard.ChangeNewType(btnTypical.Checked);
         }
      }
   }

   public partial class NWzResGrpPage : TocWzPage {
      private Label label1;
      private Label label2;
      private System.ComponentModel.IContainer components;
      private ImageList imgGroups;
      private NavView navGroups;

      private Label mLabelCompatibility;
      private VpxClient.VMMigration.MigrationCompatibilityUserControl mUserControlCompatibility;

      /// <summary>
      /// A format string whose {0} receives the original node text of a pool the user may not
      /// assign to.
      /// </summary>
      private String mGrayFlag;

      // Data

      private NWz mNWz;

      /// <summary>
      /// Kept across activations, so returning to the page restores the last choice when the wizard
      /// has no pool yet.
      /// </summary>
      private Vmomi.ResourcePool mSelGroup;

      /// <summary>
      /// Virtual so that derived pages can change which pools are selectable. Here, qualification
      /// depends only on the AssignVMToPool privilege.
      /// </summary>
      protected virtual Boolean QualifyPool(Vmomi.ResourcePool pool) {
         // Only pools the user may assign VMs to qualify.
         return Helper.CheckPrivilegeOnEntity(pool,
            VmomiSupport.PrivilegeIds.Resource.AssignVMToPool);
      }

      public NWzResGrpPage() {
         InitializeComponent();
      }

      public NWzResGrpPage(TocWizard myBoss)
         : base(myBoss) {
         InitializeComponent();

         navGroups.Service = Globals.Vmomi.Service;
         mGrayFlag = Resource.GetString("VMConfig.NWzResGrpPage.InsufficientPrivileges");

         mNWz = (NWz)myBoss;
         mGroupDepth = 0;
         mTitle = Resource.GetString("NWz.ResGrpPage.Title");
         mSubtitle = Resource.GetString("NWz.ResGrpPage.Subtitle");
         mTocEntry = Resource.GetString("NWz.ResGrpPage.TOCentry");
         mPageContextID = 1003;
      }

      /// <summary>
      /// The starting selection is chosen in this order: the wizard's established pool, then this
      /// page's previous choice, then the wizard's default pool.
      /// </summary>
      public override void OnActivate() {
         VpxDebug.Assert(! mNWz.mForceResourceGroup, "Shouldn't get to this page if forced");
         VpxDebug.Assert(mNWz.OutDatacenter != null);
         VpxDebug.Assert(mNWz.OutCluster != null);

         if (mNWz.OutResPool != null) {
            mSelGroup = mNWz.OutResPool;
         }
         else if (mSelGroup == null) {
            mSelGroup = mNWz.mDefaultResourceGroup;
         }

         navGroups.Service = Globals.Vmomi.Service;
         navGroups.ShowDomainSelector = false;
         navGroups.TreeFilter = NavView.TreeFilters.All_Pools;

         // The tree is rooted at the output cluster and filtered to show all pools.
         navGroups.InitTree(mNWz.OutCluster);

         {
            TreeNode root = navGroups.NavTree.Nodes[0];
            if (root != null) {
               root.Expand();
            }
         }

         // Gray out the pools the user may not assign VMs to.
         foreach (TreeNode node in navGroups.NavTree.Nodes) {
            NodeInfo ni = node.Tag as NodeInfo;
            if (ni != null && ni.node.ManagedObject != null
               && ni.node.ManagedObject is Vmomi.ResourcePool
               && !QualifyPool(ni.node.ManagedObject as Vmomi.ResourcePool)) {

               // A grayed node stays selectable, and AbleNext rejects it through QualifyPool.
               node.ForeColor = SystemColors.GrayText;
               node.Text = string.Format(mGrayFlag, node.Text);
            }
         }

         // Clears any selection left in the tree before applying mSelGroup.
         navGroups.SelectedObject = null;
         navGroups.SelectedObject = mSelGroup;

         // Next is evaluated directly here and does not wait for a selection event.
         AbleNext();
         // Focus on the navview for accessibility
         navGroups.Focus();
      }

      /// <summary>
      /// Sets mSelGroup as a side effect. A selected compute resource maps to its root pool, and
      /// any other object type disables Next. A pool must then qualify, and in Clone mode or in
      /// Deploy mode not from a VMX file it must also pass the resource pool tests.
      /// </summary>
      private void AbleNext() {
         VirtualInfrastructure.ManagedObject tmpSel = navGroups.SelectedObject;
         Boolean next = ( tmpSel != null );
         if( next ) {
            if( tmpSel is Vmomi.ResourcePool ) {
               mSelGroup = (Vmomi.ResourcePool)tmpSel;
            }
            else if( tmpSel is Vmomi.ComputeResource ) {
               // If they select a compute resource, go to its resource pool!
               Vmomi.ComputeResource cv = tmpSel as Vmomi.ComputeResource;
               if (cv != null) {
                  mSelGroup = Globals.Vmomi.Service.Inventory.ResourcePoolFor[cv];
               } else {
                  next = false;
               }
            }
            else {
               next = false;
            }  
         }
         if( next ) {
            next = QualifyPool(mSelGroup);
         }

         if( next ) {
            if (mNWz.Mode == NWzModes.Clone
               || (mNWz.Mode == NWzModes.Deploy && ! mNWz.DeployFromVmx) ) {

               mNWz.MigrationValidator.ResourcePool = mSelGroup;

               // Run Resource Pool tests.
               next = RunTests(VpxClient.VMMigration.EnumTest.Pool);
            }
         }

         // This is the only place on this page that sets NextEnabled, so Next reflects the latest
         // selection and test result.
         mNWz.NextEnabled = next;
      }

      /// <summary>
      /// Next is enabled only after AbleNext has stored a qualifying pool, so mSelGroup is set
      /// here.
      /// </summary>
      public override PageValidationResult ValidateData() {
         VpxDebug.Assert(mSelGroup != null);

         mNWz.EstablishResourceGroup(mSelGroup);
         return PageValidationResult.Pass;
      }

      public override void AddSummaryItems(ListView list) {
         mSummaryOption = Resource.GetString("NWz.Summary.ResGrp");
         // The summary names the wizard's OutResPool, not this page's mSelGroup.
         mSummaryValue = Globals.Vmomi.Service.Inventory.GetName(mNWz.OutResPool);
         base.AddSummaryItems(list);
      }

      protected override void Dispose(bool disposing) {
         if (disposing) {
            if (components != null) {
               components.Dispose();
            }
         }
         base.Dispose(disposing);
      }

      private void InitializeComponent() {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NWzResGrpPage));
         this.label1 = new System.Windows.Forms.Label();
         this.label2 = new System.Windows.Forms.Label();
         this.imgGroups = new System.Windows.Forms.ImageList(this.components);
         this.navGroups = new VpxClientCommon.NavView();
         this.mLabelCompatibility = new System.Windows.Forms.Label();
         this.mUserControlCompatibility = new VpxClient.VMMigration.MigrationCompatibilityUserControl();
         this.SuspendLayout();
         // 
         // label1
         // 
         resources.ApplyResources(this.label1, "label1");
         this.label1.Name = "label1";
         // 
         // label2
         // 
         resources.ApplyResources(this.label2, "label2");
         this.label2.Name = "label2";
         // 
         // imgGroups
         // 
         this.imgGroups.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imgGroups.ImageStream")));
         this.imgGroups.TransparentColor = System.Drawing.Color.Transparent;
         this.imgGroups.Images.SetKeyName(0, "");
         this.imgGroups.Images.SetKeyName(1, "");
         // 
         // navGroups
         // 
         this.navGroups.Active = false;
         resources.ApplyResources(this.navGroups, "navGroups");
         this.navGroups.AutoArrangeButtons = false;
         this.navGroups.BackColor = System.Drawing.SystemColors.Control;
         this.navGroups.Behavior = VpxClientCommon.NavView.Options.None;
         this.navGroups.BorderColor = System.Drawing.SystemColors.ControlDark;
         this.navGroups.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
         this.navGroups.BottomSeparator = false;
         this.navGroups.ButtonsStartPosition = new System.Drawing.Point(4, 6);
         this.navGroups.ButtonTextOptions = EvteTo.CustomControls.ButtonTextOptions.Hide;
         this.navGroups.CanHideToolbar = true;
         this.navGroups.CanShowButtonsTextOptions = true;
         this.navGroups.CanShowVMs = true;
         this.navGroups.ControlIndex = 0;
         this.navGroups.DockPaddingExtend = 6;
         this.navGroups.GapBetweenButtons = 4;
         this.navGroups.HasBorder = true;
         this.navGroups.InsertControl = false;
         this.navGroups.LeftSeparator = false;
         this.navGroups.Name = "navGroups";
         this.navGroups.RightSeparator = false;
         this.navGroups.SelectedObject = null;
         this.navGroups.SelectionOnlyMode = true;
         this.navGroups.Serializable = false;
         this.navGroups.Service = null;
         this.navGroups.ShowDomainSelector = false;
         this.navGroups.SlidingBtnText = "";
         this.navGroups.StyleEx = ((long)(0));
         this.navGroups.TabStyleButtons = false;
         this.navGroups.ToolbarProp = "";
         this.navGroups.TopSeparator = false;
         this.navGroups.TreeFilter = VpxClientCommon.NavView.TreeFilters.Pools_Only;
         this.navGroups.TreeStyle = VpxClientCommon.NavView.TreeStyles.ShowPoolsAndVMs;
         this.navGroups.ViewID = EvteTo.CustomControls.ViewID.None;
         this.navGroups.ViewType = EvteTo.CustomControls.ViewType.ViewEx;
         this.navGroups.SelectionChanged += new VpxClientCommon.SelectionChangedEventHandler(this.navGroups_SelectionChanged);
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
         // NWzResGrpPage
         // 
         this.Controls.Add(this.mLabelCompatibility);
         this.Controls.Add(this.mUserControlCompatibility);
         this.Controls.Add(this.navGroups);
         this.Controls.Add(this.label2);
         this.Controls.Add(this.label1);
         resources.ApplyResources(this, "$this");
         this.Name = "NWzResGrpPage";
         this.ResumeLayout(false);

      }

      private void navGroups_SelectionChanged(Object sender) {
         AbleNext();
      }

      /// <summary>
      /// Shows a validating message and forces a repaint before the tests, which run synchronously.
      /// With no validator it shows nothing further and returns true.
      /// </summary>
      private Boolean RunTests(params VpxClient.VMMigration.EnumTest[] enums) {

         Boolean ret = true;

         mUserControlCompatibility.Clear();
         String text = Resource.GetString("VMMigration.MigrationWizardDest.Validating");
         mUserControlCompatibility.ShowText(text);
         mUserControlCompatibility.Refresh();

         if (mNWz.MigrationValidator != null) {
            if (mNWz.Mode == NWzModes.Clone) {
               mNWz.MigrationValidator.IsCloneOperation = true;
            }
            ret = mNWz.MigrationValidator.RunTests(enums);
            ShowValidationResults();
         }

         return ret;
      }

      /// <summary>
      /// Shows the results in priority order: an exception message first, then any returned events,
      /// and otherwise the success text.
      /// </summary>
      private void ShowValidationResults() {

         mNWz.MigrationValidator.GetLastSucceeded();

         mUserControlCompatibility.Clear();

         Exception ex = mNWz.MigrationValidator.GetLastException();

         Vmomi.Event.EventArray eventArray = mNWz.MigrationValidator.GetLastEventArray();
         if (ex != null) {

            mUserControlCompatibility.ShowText(
               Resource.GetString("VMCloneAndDeploy.ValidationException") + " - " +
               ex.Message, false);
         }
         else if (eventArray != null && eventArray.Count > 0) {

            mUserControlCompatibility.ShowEventArray(eventArray);
         }
         else {

            String text = Resource.GetString("VMMigration.MigrationWizardDest.ValidationSucceeded");
            mUserControlCompatibility.ShowText(text);
         }
      }
   }
}
